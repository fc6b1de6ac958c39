/*
 * Control-panel window that serves as a launcher: its click handlers mostly open other windows,
 * and some of them write an id number into the settings window's text box or set the shared
 * setting-table name first. A one-second dispatcher timer counts down from an hour on a label and
 * closes the window at zero. The window also holds helpers: a message box that dismisses itself, a
 * logger that puts the newest entry at the top of a local text file, a value-to-text formatter,
 * and a pair of DPAPI string wrappers. Several handlers end the whole application after starting
 * another process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace TEST.View
{
    /// <summary>
    /// frmcontrolPanel.xaml 的互動邏輯
    /// </summary>
    public partial class frmcontrolPanel : Window
    {
        /// <summary>
        /// Drives the on-screen countdown; it is stopped by the Closed handler attached in the
        /// constructor.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _timer;
        /// <summary>
        /// Time left before the window closes itself; each tick lowers it by one second.
        /// </summary>
        private TimeSpan _time;

        public frmcontrolPanel()
        {
            // Runs before InitializeComponent, so it only writes to the log file and must not use
            // any XAML element.
            Log2Txt("frmcontrolPanel " + System.Reflection.MethodBase.GetCurrentMethod().Name + " ");
            InitializeComponent();

            // The countdown starts at one hour.
            _time = TimeSpan.FromMinutes(60.0);
            // Fires once per second on the application dispatcher, so the delegate can update the
            // label directly.
            _timer = new System.Windows.Threading.DispatcherTimer(new TimeSpan(0, 0, 1),
                System.Windows.Threading.DispatcherPriority.Normal,
                delegate
                {
                    // Shows the value before it is lowered, in "c" format: the first tick shows
                    // 01:00:00, and tick k shows 3600-(k-1) seconds, so zero appears on tick 3601.
                    lblCountDown.Content = _time.ToString("c");
                    // The window closes on the tick that shows zero. The decrement below still
                    // runs once more, but the timer is stopped by then.
                    if (_time == TimeSpan.Zero)
                        Close();

                    _time = _time.Add(TimeSpan.FromSeconds(-1));
                },//end of anonymous delegate
                Application.Current.Dispatcher);
            _timer.Start();
            // Stops the timer once the window has closed, so later ticks cannot act on a closed
            // window.
            Closed += delegate { _timer.Stop(); };
        }

        private void bankMac_Click(object sender, RoutedEventArgs e)
        {
            frmMac b = new frmMac();
            b.Show();
        }

        private void bankAccount_Click(object sender, RoutedEventArgs e)
        {
            frmBankAccount b = new frmBankAccount();
            b.Show();
        }

        private void clientEmail_Click(object sender, RoutedEventArgs e)
        {
            frmEmail b = new frmEmail();
            b.Show();
        }

        private void productDetail_Click(object sender, RoutedEventArgs e)
        {
            frmProductDetail b = new frmProductDetail();
            b.Show();
        }
        //Preview button
        private void btnQR_Click(object sender, RoutedEventArgs e)
        {
            frmQR_preview b = new frmQR_preview();
            b.Show();
        }
        //preview
        private void btnReceipt_Click(object sender, RoutedEventArgs e)
        {
            frmPrintReceipt_preview b = new frmPrintReceipt_preview();
            b.Show();
        }

        private void btnPayMeLive_Click(object sender, RoutedEventArgs e)
        {
            frmPayMeLiveTest b = new frmPayMeLiveTest();
            b.Show();
        }

        /// <summary>
        /// Fetches a downloader program, starts it and then ends this application.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    // Saves the same download twice, to the working folder and to its backup
                    // subfolder. If either download fails, control jumps to the catch block and
                    // nothing is started.
                    wc.DownloadFile("https://updates.example/telvanexVM/versionControl/downloader/downloader.exe", ".\\downloader.exe");
                    wc.DownloadFile("https://updates.example/telvanexVM/versionControl/downloader/downloader.exe", ".\\backup\\downloader.exe");

                    ProcessStartInfo proc = new ProcessStartInfo();
                    proc.FileName = ".\\downloader.exe";
                    // With shell execute on, the "runas" verb asks Windows to run the downloader
                    // with administrator rights.
                    proc.Verb = "runas";
                    proc.UseShellExecute = true;
                    Process.Start(proc);
                    // Shutdown comes only after Process.Start returns. If the launch throws, for
                    // example because the elevation prompt is refused, the catch block runs and
                    // the application stays open.
                    Application.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                // The error box closes itself after 20000 ms, which is 20 seconds, so an
                // unattended screen does not stay blocked.
                AutoClosingMessageBox.Show("LCP102 No network." + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString(),
                    "TELVANEX",
                    20000);
                Log2Txt("btnUpdate " + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }

        /// <summary>
        /// A modal message box that closes itself after a timeout. It finds the dialog by its
        /// caption from a thread-pool timer and sends it WM_CLOSE.
        /// </summary>
        public class AutoClosingMessageBox
        {
            System.Threading.Timer _timeoutTimer;
            string _caption;
            const int WM_CLOSE = 0x0010;
            [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
            static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);
            /// <summary>
            /// Blocks inside MessageBox.Show until the box closes, whether the user dismisses it or
            /// the timer does. The one-shot timer is set first so that it is already counting while
            /// the box is open.
            /// </summary>
            AutoClosingMessageBox(string text, string caption, int timeout)
            {
                _caption = caption;
                _timeoutTimer = new System.Threading.Timer(OnTimerElapsed,
                    null, timeout, System.Threading.Timeout.Infinite);
                // The using block disposes the timer when the box returns. If the user closes the
                // box before the timeout, the timer never fires.
                using (_timeoutTimer)
                    MessageBox.Show(text, caption);
            }
            /// <summary>
            /// The constructor does all the work, so this wrapper just creates the object and
            /// throws it away.
            /// </summary>
            public static void Show(string text, string caption, int timeout)
            {
                new AutoClosingMessageBox(text, caption, timeout);
            }

            /// <summary>
            /// Runs on a thread-pool thread once the timeout has passed.
            /// </summary>
            void OnTimerElapsed(object state)
            {
                // The match is by caption alone, so any standard dialog open with the same title
                // could be the one closed.
                IntPtr mbWnd = FindWindow("#32770", _caption); // lpClassName is #32770 for MessageBox
                // If the box has already closed, FindWindow returns zero and no message is sent.
                if (mbWnd != IntPtr.Zero)
                    SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                _timeoutTimer.Dispose();
            }

        }

        //logs
        private void Log2Txt(string log, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            // Every failure is swallowed, so logging can never break the calling code, and a lost
            // log line gives no sign.
            try
            {
                const string filePath = ".\\log.txt";
                // Each entry starts with a timestamp in brackets and ends with the caller's line
                // number, which is appended with no separator.
                string leading = "[" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "] ";
                log = leading + log + lineNumber.ToString();

                // The first write creates the file with just this entry, whatever isPrepend says.
                if (!File.Exists(filePath))
                {
                    using (var fs = File.CreateText(filePath))
                    {
                        //create file if file not exists
                        fs.WriteLine(log);
                    }
                    return;
                }

                // Appending is cheap. The default prepend mode, by contrast, rereads and rewrites
                // the whole file, so it slows down as the log grows.
                if (!isPrepend)
                {
                    using (var fs = File.AppendText(filePath))
                    {
                        //append text to file
                        fs.WriteLine(log);
                    }
                }
                else
                {
                    //Read all file to a string list
                    var oldLines = new List<string>();
                    // Loads every existing line into memory before the file is reopened for
                    // writing, because CreateText truncates it.
                    using (StreamReader sr = File.OpenText(filePath))
                    {
                        var oldLine = "";
                        while ((oldLine = sr.ReadLine()) != null)
                        {
                            oldLines.Add(oldLine);
                        }
                    }

                    // Writes the new entry first and then the old lines, so the log reads newest
                    // first.
                    using (StreamWriter sw = File.CreateText(filePath))
                    {
                        sw.WriteLine(log);
                        //Re-write other lines to file
                        foreach (var oldLine in oldLines.ToArray())
                        {
                            sw.WriteLine(oldLine);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Turns a value into text. Null stays null, and date types use the round-trip "O" format
        /// so they can be parsed back exactly.
        /// </summary>
        static private string FormatValue(object v)
        {
            if (v == null)
            {
                return null;
            }

            if (v is DateTime dateTime)
            {
                return dateTime.ToString("O");
            }

            if (v is DateTimeOffset dateTimeOffset)
            {
                return dateTimeOffset.ToString("O");
            }

            // Byte arrays become "0x" followed by two uppercase hex digits per byte, so { 0x0A,
            // 0xFF } gives "0x0AFF". The capacity 2 + 2n fits the result exactly.
            if (v is byte[] blob)
            {
                var hex = new StringBuilder(2 + blob.Length * 2);
                _ = hex.Append("0x");
                for (var i = 0; i < blob.Length; i++)
                {
                    _ = hex.Append(blob[i].ToString("X2"));
                }

                return hex.ToString();
            }
            return v.ToString();
        }

        private void btnPayMeSandBox_Click(object sender, RoutedEventArgs e)
        {
            frmPayMeSandboxTest b = new frmPayMeSandboxTest();
            b.Show();
        }

        /// <summary>
        /// Encrypts with Windows DPAPI for the current user, using the executing assembly's full
        /// name as extra entropy. Only the same user, running an assembly with the same full name,
        /// can decrypt the result.
        /// </summary>
        public static string ProtectA(string str)
        {
            Random rd = new Random();
            byte[] entropy = Encoding.ASCII.GetBytes(System.Reflection.Assembly.GetExecutingAssembly().FullName);
            // The input is encoded as ASCII, so a character outside ASCII becomes '?' before it is
            // encrypted.
            byte[] stringBytes = Encoding.ASCII.GetBytes(str);
            string output = Convert.ToBase64String(
                ProtectedData.Protect(stringBytes, entropy, DataProtectionScope.CurrentUser)
                );

            // Random.Next(1, 9) gives a digit from 1 to 8. One digit goes in at index 9 of the
            // Base64 text and another at index 6. For "ABCDEFGHIJ…" the steps give "ABCDEFGHI5J…"
            // and then "ABCDEF3GHI5J…".
            string rdd = rd.Next(1, 9).ToString();
            output = output.Insert(9, rdd);
            rdd = rd.Next(1, 9).ToString();
            output = output.Insert(6, rdd);
            return output;
        }

        /// <summary>
        /// Removes one character at index 5, then one at index 8 of the shorter string. It then
        /// decodes the Base64 and decrypts with the same assembly-name entropy and current-user
        /// scope, and reads the bytes as UTF-8.
        /// </summary>
        public static string UnprotectB(string str)
        {
            str = str.Remove(5, 1);
            str = str.Remove(8, 1);
            byte[] dataBytes = Convert.FromBase64String(str);
            byte[] entropy = Encoding.ASCII.GetBytes(System.Reflection.Assembly.GetExecutingAssembly().FullName);
            string output =
                Encoding.UTF8.GetString(ProtectedData.Unprotect(dataBytes, entropy, DataProtectionScope.CurrentUser));

            return output;
        }

        private void btnMac_Click(object sender, RoutedEventArgs e)
        {
            frmMac b = new frmMac();
            b.Show();
        }

        private void btnStock_Click(object sender, RoutedEventArgs e)
        {
            frmStock b = new frmStock();
            b.Show();
        }

        private void btnExpire_Click(object sender, RoutedEventArgs e)
        {
            frmExpire b = new frmExpire();
            b.Show();
        }

        private void btnPayMeID_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            // The id is written only after Show, so the settings window is already open when its
            // text box changes.
            b.txtID.Text = "15";
        }

        private void btnTesting_Click(object sender, RoutedEventArgs e)
        {
            frmDriveBoard b = new frmDriveBoard();
            b.Show();

            // The button opens two driver-board test windows at once.
            DriveBoard2.frmDriveBoard2 c = new DriveBoard2.frmDriveBoard2();
            c.Show();
        }

        /// <summary>
        /// Starts the main program from the working folder and then ends this application.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ProcessStartInfo pi = new ProcessStartInfo();
            pi.FileName = ".\\Telvanex.exe";
            Process.Start(pi);
            Application.Current.Shutdown();//Close application
        }

        private void btnqrlblCount_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            // Also hides the CBfrmMyID1 control on the settings window it opened.
            b.txtID.Text = "388";
            b.CBfrmMyID1.Visibility = Visibility.Hidden;
        }

        private void btnMessageBoxShow_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "501";
            b.CBfrmMyID1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Opens the log file with the program set for it and then ends the application. If the
        /// launch throws, only a message box appears and the application stays open.
        /// </summary>
        private void btnSystemLog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ProcessStartInfo pro = new ProcessStartInfo();
                pro.FileName = ".\\log.txt";
                Process.Start(pro);
                Application.Current.Shutdown();
            }
            catch(Exception ex)
            {
                _ = MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }

        /// <summary>
        /// Opens the link's URI in an outside process. Setting Handled stops WPF from also trying
        /// to navigate itself.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void btnLic_Click(object sender, RoutedEventArgs e)
        {
            frmLic b = new frmLic();
            b.Show();
        }

        private void btnDefaultMain_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "550";
        }

        /// <summary>
        /// The static table name is set before the preview window is built, so anything that reads
        /// it during construction sees "setting1". It stays set for later windows as well.
        /// </summary>
        private void btnMain1_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting1";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }
        /// <summary>
        /// Same sequence as the first preview button, with "setting2".
        /// </summary>
        private void btnMain2_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting2";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }

        private void btnMain3_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting3";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }

        private void btnMain4_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting4";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }

        private void btnMain5_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting5";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }

        private void btnMain6_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting6";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }

        private void btnMain7_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting7";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }

        private void btnMain8_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting8";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }

        private void btnMain9_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting9";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }

        private void btnMain10_Click(object sender, RoutedEventArgs e)
        {
            Model.SettingTable._SettingTable = "setting10";
            MainWindow_preview b = new MainWindow_preview();
            b.Show();
        }

        private void btnProductList_Click(object sender, RoutedEventArgs e)
        {
            frmProductList b = new frmProductList();
            b.Show();
        }

        private void btnPaymentMain_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "576";
        }

        private void btnReceiptMain_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "577";
        }

        private void btnFPSID_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "9";
        }

        private void btnAWBID_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "1";
        }

        /// <summary>
        /// Copies the database to a name stamped with the time down to the second. File.Copy does
        /// not overwrite, so a second click within the same second throws an IOException, which
        /// this handler does not catch.
        /// </summary>
        private void btnBackup_Click(object sender, RoutedEventArgs e)
        {
            File.Copy(".\\hksswvendor.db",
                    ".\\hksswvendor" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".db");
            MessageBox.Show("Backup Completed");
        }

        private void btnPW_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "12";
        }

        private void btnGetFocus_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "500";
        }

        /// <summary>
        /// Like the other settings shortcuts, this opens a new settings window each time and fills
        /// in its id after showing it.
        /// </summary>
        private void btnReboot_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "584";
        }

        private void btnYedPayID_Click(object sender, RoutedEventArgs e)
        {
            frmSettingTable b = new frmSettingTable();
            b.Show();
            b.txtID.Text = "587";
        }
    }
}
