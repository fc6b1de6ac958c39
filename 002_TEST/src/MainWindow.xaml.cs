/*
 * Backs up a local SQLite settings database, adds and relabels rows in its ten parallel setting
 * tables, and replaces a running executable with a build downloaded over HTTP. Each version button
 * follows the same path. dataBase applies its inserts and updates through insertDBv3 and
 * updateDBv3. kill then ends the running process by name and hands DownloadAndStart to Retry, so
 * the delete, download and launch are repeated until they succeed or run out of attempts. Other
 * buttons fetch sample images, helper executables or driver files into the working folder. Errors
 * go either to a message box or to a local log written by Log2Txt. All file paths are relative, so
 * everything depends on the process working directory.
 */
using System.Data.Odbc;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Shapes;
using System.Threading;
using System.Runtime.Remoting.Channels;
using System.Windows.Controls;
using System.Runtime.Remoting.Messaging;
using System.Net.Mail;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Net.NetworkInformation;
using Path = System.IO.Path;

using System;
using System.Windows.Documents;

namespace TEST
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs a delegate up to a fixed number of times, pausing between attempts, and gives up
        /// with every collected failure.
        /// </summary>
        public static class Retry
        {
            public static void Do(
                Action action,
                TimeSpan retryInterval,
                int maxAttemptCount = 10)
            {
                // Wraps the void action in a Func<object> that returns null, so both overloads
                // share one loop. The non-generic default of 10 attempts is passed through,
                // overriding the generic default of 3.
                Do<object>(() =>
                {
                    action();
                    return null;
                }, retryInterval, maxAttemptCount);
            }

            public static T Do<T>(
                Func<T> action,
                TimeSpan retryInterval,
                int maxAttemptCount = 3)
            {
                // Keeps every failure in order, so the final AggregateException shows each attempt
                // and not just the last.
                var exceptions = new List<Exception>();

                // If maxAttemptCount is zero or negative, the loop never runs and an
                // AggregateException with no inner exceptions is thrown at once.
                for (int attempted = 0; attempted < maxAttemptCount; attempted++)
                {
                    try
                    {
                        // The sleep is skipped before the first attempt, so N attempts wait N-1
                        // intervals. With 10 attempts at one second, that is at most about nine
                        // seconds of waiting plus the work itself.
                        if (attempted > 0)
                        {
                            System.Threading.Thread.Sleep(retryInterval);
                        }
                        // The first attempt that returns without throwing ends the method, and the
                        // failures already collected are discarded.
                        return action();
                    }
                    catch (Exception ex)
                    {
                        // Every exception type is caught and retried, including ones that will
                        // fail the same way each time.
                        exceptions.Add(ex);
                    }
                }
                // Reached only when every attempt threw.
                throw new AggregateException(exceptions);
            }
        }
        /// <summary>
        /// The startup steps run in order inside one try block. If the database copy throws
        /// (missing source file, missing backup folder), the vc.exe download is skipped too and
        /// only a log entry records it.
        /// </summary>
        public MainWindow()
        {
            try
            {
                InitializeComponent();
                // Makes a timestamped copy of the settings database before any button can change
                // it. The name has one-second resolution, so two starts within the same second
                // would collide and File.Copy would throw.
                System.IO.File.Copy(".\\hksswvendor.db", ".\\backup\\hksswvendor" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".db");
                WebClient client = new WebClient();
                // Saves another timestamped copy of the remote vc.exe into the backup folder. It
                // is only saved, never started here.
                client.DownloadFile("https://telvanex.example/telvanexVM/versionControl/auto/vc.exe", ".\\backup\\vc" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".exe");
            }
            catch (Exception ex)
            {
                Log2Txt("MainWindow " + MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }
        /// <summary>
        /// Applies a fixed sequence of row inserts and label updates to all ten setting tables,
        /// then shows a completion message. Each call throws on its own failure. The first one that
        /// fails skips everything after it, including the message, and earlier calls stay applied.
        /// The error is logged rather than thrown, so callers continue regardless.
        /// </summary>
        public void dataBase()
        {
            try
            {
                // UPDATE Report


                insertDBv3(610, "Report", "Report Enable", "0");

                // Ids 611 to 618 all get the same name and label and differ only by id.
                insertDBv3(611, "Report", "Report Time Repeat", "0");
                insertDBv3(612, "Report", "Report Time Repeat", "0");
                insertDBv3(613, "Report", "Report Time Repeat", "0");
                insertDBv3(614, "Report", "Report Time Repeat", "0");
                insertDBv3(615, "Report", "Report Time Repeat", "0");
                insertDBv3(616, "Report", "Report Time Repeat", "0");
                insertDBv3(617, "Report", "Report Time Repeat", "0");
                insertDBv3(618, "Report", "Report Time Repeat", "0");


                // UPDATE Email

                insertDBv3(604, "Email", "fromEmailEnable", "0");
                insertDBv3(605, "Email", "fromEmail", "0");
                insertDBv3(606, "Email", "fromPassword", "0");
                insertDBv3(607, "Email", "fromSmtp", "0");
                insertDBv3(608, "Email", "fromSmtpPort", "0");
                insertDBv3(609, "Email", "toEmail", "0");


                // INSERT XCODE Setting

                insertDBv3(602, "XCODE", "XCODE", "0");
                // Ids 602 and 603 share the same name and label.
                insertDBv3(603, "XCODE", "XCODE", "0");


                // UPDATE Reboot


                insertDBv3(594, "Reboot", "Reboot Time Repeat", "0");
                // Ids 594 to 601, and 590 to 593 below, repeat the same Reboot label row for each
                // id.
                insertDBv3(595, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(596, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(597, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(598, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(599, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(600, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(601, "Reboot", "Reboot Time Repeat", "0");


                insertDBv3(590, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(591, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(592, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(593, "Reboot", "Reboot Time Repeat", "0");



                // Runs for a = 21100 and a = 21200 only. Each pass writes the enable flag at a+57
                // (for example 21157) and the image geometry at a+1 to a+5 (21101 to 21105). This
                // extends the 20100 to 21000 block written further down.
                for (int a = 21100; a <= 21200; a += 100)
                {
                    // Enable flags default to "1" here, while the geometry values are empty
                    // strings.
                    insertDBv3(a + 57, a.ToString() + " enable", "已啟用", "1");
                    insertDBv3(a + 1, a.ToString() + " image x", "X軸", "");
                    insertDBv3(a + 2, a.ToString() + " image y", "Y軸", "");
                    insertDBv3(a + 3, a.ToString() + " image z", "Z軸", "");
                    insertDBv3(a + 4, a.ToString() + " image height", "高度", "");
                    insertDBv3(a + 5, a.ToString() + " image width", "寬度", "");
                }


                // yedpay
                insertDBv3(587, "Yedpay", "yedpayEnable", "0");
                // The key and store id start empty and need to be filled in afterwards. The enable
                // flag starts at "0".
                insertDBv3(588, "Yedpay", "yedpayAPIkey", "");
                insertDBv3(589, "Yedpay", "yedpayStoreID", "");


                // These updates run before the inserts of 584 and 585 below. Where the rows do not
                // exist yet, they change nothing. Either way the inserts write the same group1
                // text, so the end labels match.
                updateDBv3(584, "Reboot Time Enable");
                updateDBv3(585, "Reboot Time Repeat");

                // The focus repeat value is stored as the text "20000". Like every vkey, it is
                // kept as a string.
                insertDBv3(582, "Focus", "Focus Time Repeat", "20000");
                insertDBv3(583, "Focus", "Focus Time Message", "Welcome");

                insertDBv3(584, "Reboot", "Reboot Time Enable", "0");
                insertDBv3(585, "Reboot", "Reboot Time Repeat", "0");
                insertDBv3(586, "Reboot", "Reboot Time Message", "系統現在重啟");


                // Thirty passes (30100 to 33000 step 100) write one focus row per block at a+53,
                // for example 30153 up to 33053.
                for (int a = 30100; a <= 33000; a += 100)
                {
                    insertDBv3(a + 53, a.ToString() + " focus", "開始位置", "0");
                }

                // Same thirty-pass layout for the 40100 to 43000 range, giving ids 40153 to 43053.
                for (int a = 40100; a <= 43000; a += 100)
                {
                    insertDBv3(a + 53, a.ToString() + " focus", "開始位置", "0");
                }

                // Relabels the focus rows just inserted. The update comes after the insert, so the
                // new group1 text overwrites the insert's label.
                for (int a = 30100; a <= 33000; a += 100)
                {
                    updateDBv3(a + 53, "Put focus on this TextBox");
                }

                for (int a = 40100; a <= 43000; a += 100)
                {
                    updateDBv3(a + 53, "Put focus on this TextBox");
                }




                // Changes only the label of id 386. Its stored value is left as it is.
                updateDBv3(386, "Email Password");

                insertDBv3(581, "Login", "Login Password", "0000");

                // Relabels the a+1 to a+3 rows of thirty image blocks (20101 to 23003). This goes
                // beyond the 20100 to 21200 range that this method inserts.
                for (int a = 20100; a <= 23000; a += 100)
                {
                    updateDBv3(a + 1, "左右");
                    updateDBv3(a + 2, "上下");
                    updateDBv3(a + 3, "層級");
                }

                // For each of the thirty button blocks (10100 to 13000), rewrites the labels of
                // offsets 51 to 60. The label texts document what each offset means.
                for (int a = 10100; a <= 13000; a += 100)
                {
                    updateDBv3(a + 51, "button id, 對應產品編號, 你可以在 Product 內找到 Barcode, 即這個 button 對應那個 barcode 推動那個 Motor");
                    updateDBv3(a + 52, "keypad in enable, 這是 locker 密碼鎖沒有支付功能, 當需要放入物件時加入密碼, 設置 0 代表失效, 設置 1 代表生效");
                    updateDBv3(a + 53, "留作預用");
                    updateDBv3(a + 54, "keypad out enable, 這是 locker 密碼鎖沒有支付功能, 當需要取出物件時輸入早前密碼, 設置 0 代表失效, 設置 1 代表生效");
                    updateDBv3(a + 55, "setting page enable, 這是按 button 時會跳到另一個 Form 頁面是否生效, 設置 0 代表失效, 設置 1 代表生效");
                    updateDBv3(a + 56, "setting page id, 這是按 button 時會跳到那一個 Form 頁面的編號");
                    updateDBv3(a + 57, "button enable, 這是此 button 是否顯示或消失, 設置 0 代表 消失, 設置 1 代表 顯示");
                    updateDBv3(a + 58, "這是 locker 用的 \"存放\" 行李及顯示支付 Form 頁面, 但輸入固定密碼, 並其後收據 Form 頁面, 設置 0 代表失效, 設置 1 代表生效");
                    updateDBv3(a + 59, "留作預用");
                    updateDBv3(a + 60, "跳到收據 Form 頁面, 不作什麼, 設置 0 代表失效, 設置 1 代表生效");
                }



                // Thirty label blocks (30100 to 33000), each with an enable flag at a+57
                // defaulting to "0", plus nine layout and text fields at a+1 to a+9. Note that
                // offset 53 in this range is also used by the focus rows written above.
                for (int a = 30100; a <= 33000; a += 100)
                {
                    insertDBv3(a + 57, a.ToString() + " enable", "已啟用", "0");
                    insertDBv3(a + 1, a.ToString() + " label x", "X軸", "");
                    insertDBv3(a + 2, a.ToString() + " label y", "Y軸", "");
                    insertDBv3(a + 3, a.ToString() + " label z", "Z軸", "");
                    insertDBv3(a + 4, a.ToString() + " label height", "高度", "");
                    insertDBv3(a + 5, a.ToString() + " label width", "寬度", "");
                    insertDBv3(a + 6, a.ToString() + " label content", "文字", "");
                    insertDBv3(a + 7, a.ToString() + " label fontsize", "大小", "");
                    insertDBv3(a + 8, a.ToString() + " label fontground", "字體顏色", "");
                    insertDBv3(a + 9, a.ToString() + " lable background", "背景顏色", "");
                }


                // Ten passes (20100 to 21000) write an enabled flag and empty image geometry for
                // each image block.
                for (int a = 20100; a <= 21000; a += 100)
                {
                    insertDBv3(a + 57, a.ToString() + " enable", "已啟用", "1");
                    insertDBv3(a + 1, a.ToString() + " image x", "X軸", "");
                    insertDBv3(a + 2, a.ToString() + " image y", "Y軸", "");
                    insertDBv3(a + 3, a.ToString() + " image z", "Z軸", "");
                    insertDBv3(a + 4, a.ToString() + " image height", "高度", "");
                    insertDBv3(a + 5, a.ToString() + " image width", "寬度", "");
                }

                // Adds payment, receipt and vending flags at a+58 to a+60 of each button block,
                // all off. For a = 10100 these are ids 10158, 10159 and 10160, the same ids whose
                // labels were just rewritten above.
                for (int a = 10100; a <= 13000; a += 100)
                {
                    insertDBv3(a + 58, a.ToString() + " payment enable", "Payment Enable", "0");
                    insertDBv3(a + 59, a.ToString() + " reciept enable", "Receipt Enable", "0");
                    insertDBv3(a + 60, a.ToString() + " vm enable", "Vending Machine Enable", "0");
                }


                insertDBv3(576, "Payment", "Payment Form", "");
                insertDBv3(577, "Receipt", "Receipt Form", "");

                // Adds two extra image path slots at a+7 and a+8, plus a selector at a+9
                // defaulting to "1", for each button block.
                for (int a = 10100; a <= 13000; a += 100)
                {
                    insertDBv3(a + 7, a.ToString() + " image path2", "檔案位置2", "");
                    insertDBv3(a + 8, a.ToString() + " image path3", "檔案位置3", "");
                    insertDBv3(a + 9, a.ToString() + " image select", "檔案選擇", "1");
                }



                // Sets each button block's enable flag at a+57 to "1". For a = 10100 that is id
                // 10157.
                for (int a = 10100; a <= 13000; a += 100)
                {
                    insertDBv3(a + 57, a.ToString() + " enable", "已啟用", "1");
                }



                // Shown only when every step above finished without throwing.
                System.Windows.MessageBox.Show("Database Updated Completed.");
            }
            catch (Exception ex)
            {
                Log2Txt("MainWindows " + MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }
        /// <summary>
        /// Inserts the same row (id, name, group1, vkey) into each of the tables setting1 to
        /// setting10, in that order. Each table gets its own connection in WAL mode. If one insert
        /// throws, the tables before it keep the row and the rest are never reached.
        /// </summary>
        public void insertDBv3(int id, string name, string group1, string vkey)
        {
            SQLiteConnectionStringBuilder connStringBuilder = new SQLiteConnectionStringBuilder();
            connStringBuilder.DataSource = "hksswvendor.db";
            connStringBuilder.Version = 3;
            connStringBuilder.JournalMode = SQLiteJournalModeEnum.Wal;

            // The loop runs a = 1 to 10, which builds the table names setting1 through setting10.
            for (int a = 1; a < 11; a++)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connStringBuilder.ToString()))
                {
                    conn.Open();

                    // Only the table number is concatenated into the SQL. The four values are
                    // bound as parameters.
                    string sql = "INSERT INTO setting" + a + " (id, name, group1, vkey) VALUES (@id, @name, @group1, @vkey)";

                    using (SQLiteCommand command = new SQLiteCommand(sql, conn))
                    {
                        // The id is bound as text here. updateDBv3 binds it as an integer.
                        command.Parameters.AddWithValue("@id", id.ToString());
                        command.Parameters.AddWithValue("@name", name);
                        command.Parameters.AddWithValue("@group1", group1);
                        command.Parameters.AddWithValue("@vkey", vkey);
                        command.ExecuteNonQuery();
                    }
                    // Close and Dispose repeat what the enclosing using block does anyway when it
                    // ends.
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
        /// <summary>
        /// Sets group1 for a given id in each of the ten setting tables. A table with no matching
        /// row is left unchanged without error. A failure stops the loop and leaves earlier tables
        /// already updated.
        /// </summary>
        public void updateDBv3(int id, string group1)
        {
            SQLiteConnectionStringBuilder connStringBuilder = new SQLiteConnectionStringBuilder();
            connStringBuilder.DataSource = "hksswvendor.db";
            connStringBuilder.Version = 3;
            connStringBuilder.JournalMode = SQLiteJournalModeEnum.Wal;

            for (int a = 1; a < 11; a++)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connStringBuilder.ToString()))
                {
                    conn.Open();

                    string sql = "UPDATE setting" + a + "  SET group1 = @group1 WHERE id = @id";

                    using (SQLiteCommand command = new SQLiteCommand(sql, conn))
                    {
                        command.Parameters.AddWithValue("@group1", group1);
                        command.Parameters.AddWithValue("@id", id);
                        command.ExecuteNonQuery();
                    }
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes the row with a given id from each of the ten tables. Both the table number and
        /// the id are integers concatenated into the SQL text.
        /// </summary>
        public void deleteDBv3(int id)
        {
            SQLiteConnectionStringBuilder connStringBuilder = new SQLiteConnectionStringBuilder();
            connStringBuilder.DataSource = "hksswvendor.db";
            connStringBuilder.Version = 3;
            connStringBuilder.JournalMode = SQLiteJournalModeEnum.Wal;

            for (int a = 1; a < 11; a++)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connStringBuilder.ToString()))
                {
                    conn.Open();

                    string sql = "DELETE FROM setting" + a + " WHERE id = " + id;

                    using (SQLiteCommand command = new SQLiteCommand(sql, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
        /// <summary>
        /// Stops every running process with the given name, then downloads and starts the
        /// executable at the given address. version is a URL, not a version number.
        /// </summary>
        public void kill(string processName, string version)
        {
            Process[] myprocess;
            myprocess = Process.GetProcessesByName(processName);
            foreach (Process openfiles in myprocess)
            {
                // Kill does not wait for the process to exit. The executable file can still be
                // locked when DownloadAndStart first tries to delete it, which is one reason that
                // call goes through Retry.
                openfiles.Kill();
            }

            try
            {
                // This binds to the Action overload, so it makes up to 10 attempts one second
                // apart. When all fail, only the AggregateException's summary message is shown,
                // not the individual inner errors.
                Retry.Do(() => DownloadAndStart(version), TimeSpan.FromSeconds(1));
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Replaces the local executable with the download and launches it. The old file is deleted
        /// before the download, so if every attempt fails no executable is left in place.
        /// </summary>
        public void DownloadAndStart(string version)
        {
            WebClient client = new WebClient();

            if (System.IO.File.Exists(".\\Telvanex.exe"))
            {
                // File.Delete throws while the file is still in use. The exception goes up to
                // Retry, which tries the whole sequence again.
                System.IO.File.Delete(".\\Telvanex.exe");
            }

            // Overwrites the target path. If the download fails partway, the next attempt starts
            // again from the delete.
            client.DownloadFile(version, ".\\Telvanex.exe");

            Process proc = new Process();
            proc.StartInfo.FileName = ".\\Telvanex.exe";
            // The window is closed before the new process starts. Any exception from Start still
            // reaches Retry and triggers another attempt.
            Close();
            proc.Start();
        }
        /// <summary>
        /// Writes a timestamped entry to the log file, by default putting it above all existing
        /// lines. lineNumber is filled at each call site by CallerLineNumber, so the entry ends
        /// with the position of the call, right after the caller's trailing "Exception Row " text.
        /// </summary>
        private void Log2Txt(string log, [CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            try
            {
                string Logname = ".\\logvc.txt";
                string temp = "[" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "] ";

                log = temp + log + lineNumber;

                // The first entry creates the file and returns, because there is nothing to
                // prepend to.
                if (!File.Exists(Logname))
                {
                    using (StreamWriter sw = File.CreateText(Logname))
                    {
                        sw.WriteLine(log);
                    }
                    return;
                }
                // Appending is the cheap path. It is used only when a caller passes isPrepend as
                // false, and no call in this class does.
                if (!isPrepend)
                {
                    using (StreamWriter sw = File.AppendText(Logname))
                    {
                        sw.WriteLine(log);
                    }
                }
                else
                {
                    // Prepending reads the whole log into memory and rewrites it, so the cost
                    // grows with the log's size on every entry.
                    List<String> lines = new List<String>();
                    using (StreamReader sr = File.OpenText(Logname))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            lines.Add(s);
                        }
                    }

                    // CreateText truncates the file. The new entry is written first, then the old
                    // lines in their original order.
                    using (StreamWriter sw = File.CreateText(Logname))
                    {
                        sw.WriteLine(log);

                        for (int i = 0; i <= lines.Count - 1; i++)
                        {
                            sw.WriteLine(lines[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If logging itself fails, a message box is shown instead. The original entry is
                // lost.
                MessageBox.Show("Log /n" + MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }
        /// <summary>
        /// Every version button follows the same pattern: apply the settings changes, replace and
        /// restart the executable from a fixed build URL, then shut this application down. dataBase
        /// catches its own errors, so the download runs even when the settings step fails.
        /// </summary>
        private void Ver1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241002/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            // Runs whether or not the update succeeded, so after any failure the app exits once
            // the error message is dismissed.
            Application.Current.Shutdown();
        }

        private void Ver2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241006/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        private void Ver3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241011/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        private void Ver5_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241014a/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        private void Ver6_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241014b/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        private void Ver7_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241016/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        private void Ver8_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241017/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        private void Ver9_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241022/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        private void Ver10_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241025/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        private void Ver11_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20241207/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        /// <summary>
        /// Downloads the images 1.jpg to 9.jpg into Image\Example, overwriting existing files. The
        /// first failure stops the loop, and the files already saved stay. A missing Image\Example
        /// folder makes the first download fail.
        /// </summary>
        private void btnPicture_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WebClient client = new WebClient();

                for (int i = 1; i <= 9; i++)
                {
                    client.DownloadFile("https://telvanex.example/telvanexVM/versionControl/Image/Example/" + i + ".jpg", ".\\Image\\Example\\" + i + ".jpg");
                }
                System.Windows.MessageBox.Show("Completed");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }

        /// <summary>
        /// Opens the link's URI as a new process. Marking the event handled stops the default
        /// navigation inside the window.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Applies only the settings changes, without killing or replacing the executable. dataBase
        /// reports its own errors.
        /// </summary>
        private void btnDatabase_Click(object sender, RoutedEventArgs e)
        {
            dataBase();
        }

        /// <summary>
        /// Same sequence as the other version buttons, with a different build URL.
        /// </summary>
        private void Ver12_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20250113/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        /// <summary>
        /// Same sequence, but it fetches the build from a fixed uat path instead of a dated one.
        /// </summary>
        private void VerUAT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/uat/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        private void Ver12ud_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20250211/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }


        private void Ver14ud_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();
                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20250305/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

        /// <summary>
        /// Saves the helper executable to the working folder, overwriting any copy. It is not
        /// started here. This button and btnCV9290_Click write the same file name from different
        /// source folders, so the later click wins. Errors go to the log, not to the screen.
        /// </summary>
        private void btnCV11582_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WebClient client = new WebClient();

                client.DownloadFile("https://telvanex.example/telvanexVM/versionControl/delivery/4/telvanexDelivery.exe", "telvanexDelivery.exe");

                System.Windows.MessageBox.Show("Completed");
            }
            catch (Exception ex)
            {
                Log2Txt("MainWindow " + MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }

        private void btnCV9290_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WebClient client = new WebClient();

                client.DownloadFile("https://telvanex.example/telvanexVM/versionControl/delivery/3/telvanexDelivery.exe", "telvanexDelivery.exe");

                System.Windows.MessageBox.Show("Completed");
            }
            catch (Exception ex)
            {
                Log2Txt("MainWindow " + MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }

        /// <summary>
        /// Fetches four DriverInterface files into the working folder, in order. A failure stops
        /// the sequence and leaves any files already fetched in place. The error is shown on
        /// screen.
        /// </summary>
        private void btnDriveInterface_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WebClient client = new WebClient();

                client.DownloadFile("https://telvanex.example/telvanexVM/versionControl/driverinterface/linux/DriverInterface.dll", "DriverInterface.dll");
                client.DownloadFile("https://telvanex.example/telvanexVM/versionControl/driverinterface/linux/DriverInterface.exp", "DriverInterface.exp");
                client.DownloadFile("https://telvanex.example/telvanexVM/versionControl/driverinterface/linux/DriverInterface.lib", "DriverInterface.lib");
                client.DownloadFile("https://telvanex.example/telvanexVM/versionControl/driverinterface/linux/DriverInterface.pdb", "DriverInterface.pdb");

                System.Windows.MessageBox.Show("Completed");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }

        /// <summary>
        /// Same sequence as the other version buttons, with its own build URL.
        /// </summary>
        private void Ver15_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataBase();

                kill("Telvanex", "https://telvanex.example/telvanexVM/versionControl/20250525/Telvanex.exe");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }

            Application.Current.Shutdown();
        }

    }
}
