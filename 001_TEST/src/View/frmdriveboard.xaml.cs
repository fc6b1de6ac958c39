/*
 * Window for setting up and testing a device reached over a serial port. On construction it reads
 * the port name, baud rate and address from the DriveBoard table of a local SQLite database into
 * text boxes, and btnSave writes those values and the start and end slot numbers back. The button
 * handlers open the port through test_Serialportr with the values in the boxes. Each then sends
 * either one command to the address or one command per slot number from start to end, pauses
 * between slots on the UI thread, and closes the port. Progress goes to the console and errors to
 * a text log kept newest-first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LSD;
using System.Data.SQLite;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Windows.Threading;
using QRCoder;

namespace TEST.View
{
    public partial class frmDriveBoard : System.Windows.Window
    {
        /// <summary>
        /// Holds the last SQL text built by DriveBoard.
        /// </summary>
        public string sqL;
        /// <summary>
        /// Gives the process a console window so the Console.WriteLine output in the handlers has
        /// somewhere to appear; Form1_Load calls it.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool AllocConsole();
        /// <summary>
        /// A single port wrapper is shared by every handler, and each handler closes it again
        /// before it returns.
        /// </summary>
        private test_Serialportr t_com = new test_Serialportr();
        private Randomizer shui_ji = new Randomizer();
        public frmDriveBoard()
        {
            InitializeComponent();
            DriveBoard();
        }

        /// <summary>
        /// Busy-waits until ms milliseconds have passed, sleeping 1 ms between checks; the calling
        /// thread is blocked for the whole time, and for ms zero or below it returns at once.
        /// </summary>
        public void lsd_sleep(int ms)
        {
            DateTime currTime = DateTime.Now;
            currTime = currTime.AddMilliseconds(ms);
            while (DateTime.Now < currTime)
                System.Threading.Thread.Sleep(1);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            AllocConsole();
        }
        /// <summary>
        /// Copies the first DriveBoard row into textBox5, textBox2 and di_zi; if the table has no
        /// rows the boxes keep their XAML text. Any exception, such as a missing table, puts a
        /// fixed message into textBox5 and writes the exception to the log.
        /// </summary>
        private void DriveBoard()
        {
            try
            {
                String currMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // The three log calls pass only the method name; the compiler-filled line number
                // appended by Log2Txt is what tells these entries apart.
                Log2Txt(currMethod + " ");
                String cs = connBuilderData();
                using (var con = new SQLiteConnection(cs))
                {
                    con.Open();
                    Log2Txt(currMethod + " ");
                    sqL = "SELECT ComPort, Baud, Address FROM DriveBoard";
                    using (var cmd = new SQLiteCommand(sqL, con))
                    {
                        SQLiteDataReader dr = cmd.ExecuteReader();
                        if (dr.Read())
                        {
                            textBox5.Text = dr["ComPort"].ToString();
                            textBox2.Text = dr["Baud"].ToString();
                            di_zi.Text = dr["Address"].ToString();
                        }

                        dr.Close();
                    }
                    con.Close();
                    Log2Txt(currMethod + " ");
                }
            }
            catch (Exception ex)
            {
                textBox5.Text = "沒有資料";
                Log2Txt(System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
            finally
            {

            }
        }
        private void Log2Txt(string log, [CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            try
            {
                var logFilename = @".\logDelivery1.txt";

                var timestamp = "[" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "] ";

                log = timestamp + log + lineNumber;

                // A missing file is created holding just this entry, whichever mode was asked for.
                if (!System.IO.File.Exists(logFilename))
                {
                    using (var file = System.IO.File.CreateText(logFilename))
                    {
                        file.WriteLine(log);
                    }
                    return;
                }

                if (!isPrepend)
                {
                    using (var file = System.IO.File.AppendText(logFilename))
                    {
                        file.WriteLine(log);
                    }
                }
                else
                {
                    var list = new System.Collections.Generic.List<string>();

                    using (var file = System.IO.File.OpenText(logFilename))
                    {
                        var line = "";
                        while ((line = file.ReadLine()) != null)
                        {
                            if (line != null)
                                list.Add(line);
                        }
                    }

                    // CreateText truncates the existing file, so the read above must finish and
                    // release the file before this rewrite starts.
                    using (var file = System.IO.File.CreateText(logFilename))
                    {
                        file.WriteLine(log);
                        foreach (var item in list.ToArray())
                        {
                            file.WriteLine(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Log /n" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }
        /// <summary>
        /// Builds the connection string for hksswvendor.db, relative to the working directory, with
        /// SQLite version 3, 1024-byte pages and write-ahead journaling; each caller opens its own
        /// connection with it.
        /// </summary>
        public string connBuilderData()
        {
            SQLiteConnectionStringBuilder sqlite_conn_builder = new SQLiteConnectionStringBuilder();
            sqlite_conn_builder.DataSource = "hksswvendor.db";
            sqlite_conn_builder.Version = 3;
            sqlite_conn_builder.PageSize = 1024;
            sqlite_conn_builder.JournalMode = SQLiteJournalModeEnum.Wal;
            return sqlite_conn_builder.ToString();
        }

        /// <summary>
        /// Runs delivery1 on the UI thread, so the window freezes for two seconds per slot plus
        /// five seconds after the port is closed.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            delivery1();
        }

        /// <summary>
        /// Sends command byte 0x27 with the address from di_zi to each slot number from textBox8 to
        /// textBox10 inclusive, two seconds apart. If the start is greater than the end, nothing is
        /// sent, and any exception is swallowed after the port is closed.
        /// </summary>
        public void delivery1()
        {
            try
            {
                // The baud and range boxes are parsed inside the try. An exception anywhere in the
                // block skips the 5-second wait, and the catch closes the port.
                if (t_com.com_open(textBox5.Text, Convert.ToInt32(textBox2.Text), true, true))
                {
                    // The end bound in textBox10 is parsed again on every pass, so a non-numeric
                    // value there throws even after earlier slots were sent.
                    for (int i = Convert.ToInt32(textBox8.Text); i <= Convert.ToInt32(textBox10.Text); i++)
                    {
                        string slotLabel = "";
                        // The tens digit becomes a letter counted from 'A' (65), and the units
                        // digit is padded to two places. For i = 12, 12 / 10 + 65 = 66 gives 'B'
                        // and 12 % 10 = 2 formats as "02", so the label is "B02".
                        slotLabel += Convert.ToChar(i / 10 + 65).ToString();
                        slotLabel += (i % 10).ToString("0#");
                        Console.WriteLine(slotLabel + "出货");
                        // The (byte) cast keeps only the low 8 bits, so slot 256 would be sent as
                        // 0; Convert.ToByte throws for an address outside 0 to 255, which ends the
                        // loop through the catch.
                        t_com.m_huo_dao(Convert.ToByte(di_zi.Text), (byte)i, 0x27);
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                else
                {
                    Console.WriteLine("串口打开失败");
                }
                t_com.com_close();
                // This pause comes after the port is already closed and holds the calling thread
                // for five more seconds.
                System.Threading.Thread.Sleep(5000);
            }
            catch (Exception )
            {
                t_com.com_close();
            }
        }

        /// <summary>
        /// Sends command 40 (decimal) to each slot in the range, 100 ms apart. Exceptions are not
        /// caught here; they propagate after the finally has closed the port.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                if (t_com.com_open(textBox5.Text, Convert.ToInt32(textBox2.Text), true, true))
                {
                    for (int i = Convert.ToInt32(textBox8.Text); i <= Convert.ToInt32(textBox10.Text); i++)
                    {
                        string slotLabel = "";
                        slotLabel += Convert.ToChar(i / 10 + 65).ToString();
                        slotLabel += (i % 10).ToString("0#");
                        Console.WriteLine(slotLabel + "检测货道");
                        t_com.m_huo_dao(Convert.ToByte(di_zi.Text), (byte)i, 40);
                        System.Threading.Thread.Sleep(100);
                    }
                }
                else
                {
                    Console.WriteLine("串口打开失败");
                }
            }
            finally
            {
                t_com.com_close();
            }
        }

        /// <summary>
        /// Opens the port, makes one cha_xun call for the address in di_zi, and closes the port; a
        /// parse error in the baud or address box propagates after the finally runs com_close.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (t_com.com_open(textBox5.Text, Convert.ToInt32(textBox2.Text), true, true))
                {

                    t_com.cha_xun(Convert.ToByte(di_zi.Text));
                
                }
                else
                {
                    Console.WriteLine("串口打开失败");
                }
            }
            finally
            {
                t_com.com_close();
            }
        }

        /// <summary>
        /// Writes the five boxes into the row with DriveBoardID 1, each joined into the SQL text as
        /// a quoted string. If no such row exists, no row changes and no error is raised.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var querycommand = "Update driveboard set ComPort = '" + this.textBox5.Text + "',Baud = '" + this.textBox2.Text + "',Address = '" + this.di_zi.Text + "',StartCargo = '" + this.textBox8.Text + "',EndCargo = '" + this.textBox10.Text + "'" + "Where DriveBoardID = 1";
                using (var con = new SQLiteConnection(connBuilderData()))
                {
                    con.Open();
                    using (var cmd = new SQLiteCommand(querycommand, con))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                this.txtMessage.Text = ex.Message;
            }
            finally
            {
                // The finally runs after the catch, so txtMessage ends up showing "Saved" even
                // when the update failed, replacing the error text.
                this.txtMessage.Text = "Saved";
            }
        }

        /// <summary>
        /// The same exchange as button1_Click, with a message box that reports which branch ran.
        /// </summary>
        private void button1_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (t_com.com_open(textBox5.Text, Convert.ToInt32(textBox2.Text), true, true))
                {

                    t_com.cha_xun(Convert.ToByte(di_zi.Text));
                    System.Windows.MessageBox.Show("IF 1");
                }
                else
                {
                    System.Windows.MessageBox.Show("Else 2");
                }
            }
            finally
            {
                t_com.com_close();
            }
        }

        /// <summary>
        /// The slot loop from delivery1, sending 0x27 per slot two seconds apart, followed by a
        /// message box. This version has no five-second wait and no catch, so errors propagate
        /// after the port is closed.
        /// </summary>
        private void button7_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (t_com.com_open(textBox5.Text, Convert.ToInt32(textBox2.Text), true, true))
                {
                    for (int i = Convert.ToInt32(textBox8.Text); i <= Convert.ToInt32(textBox10.Text); i++)
                    {
                        string slotLabel = "";
                        slotLabel += Convert.ToChar(i / 10 + 65).ToString();
                        slotLabel += (i % 10).ToString("0#");
                        Console.WriteLine(slotLabel + "出货");
                        t_com.m_huo_dao(Convert.ToByte(di_zi.Text), (byte)i, 0x27);
                        System.Threading.Thread.Sleep(2000);
                    }
                    System.Windows.MessageBox.Show("IF 1");
                }
                else
                {
                    Console.WriteLine("串口打开失败");
                    System.Windows.MessageBox.Show("Else 2");
                }
            }
            finally
            {
                t_com.com_close();
            }
        }
    }
}
