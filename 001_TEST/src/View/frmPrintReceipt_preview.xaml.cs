/*
 * A receipt preview window that closes itself when a countdown runs out, when button1 is clicked,
 * or when the txtNo text changes. A DispatcherTimer on the application dispatcher ticks every
 * three seconds. Each tick shows the remaining time in lblCount and takes one second off _time.
 * Clicking frmRecImage01 or label002 to label011 opens a new frmSettingTable, sets its txtID to a
 * fixed number for that control, runs checkSetting("setting1") and shows CBfrmMyID3. Log2Txt
 * writes timestamped lines to a text file in the working directory and reports its own failures in
 * lblMessage.
 */
using QRCoder;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for frmPrintReceipt_preview.xaml
    /// </summary>
    public partial class frmPrintReceipt_preview : Window
    {
        /// <summary>
        /// Created and started in the constructor, and stopped by the Closed handler, so its ticks
        /// end when the window goes away.
        /// </summary>
        DispatcherTimer _timer;
        /// <summary>
        /// Remaining countdown: the tick handler shows it, closes the window once it equals zero,
        /// and then lowers it by one second.
        /// </summary>
        TimeSpan _time;

        public frmPrintReceipt_preview()
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _time = TimeSpan.FromSeconds(1000);
            
            // With one tick every three seconds and a start of 1000 seconds, the first tick shows
            // 00:16:40. The 1001st tick, about 3003 seconds after opening, finds zero and closes
            // the window.
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 3), DispatcherPriority.Normal, delegate
            {
                lblCount.Content = this._time.ToString("c");
                if (this._time == TimeSpan.Zero) this.Close();
                this._time = this._time.Add(TimeSpan.FromSeconds(-1));
            }, Application.Current.Dispatcher);
            _timer.Start();
            // Ties the timer's life to this window; without it the delegate would keep firing on
            // the shared dispatcher after Close.
            Closed += delegate { _timer.Stop(); };
        }

        private void Log2Txt(string log, [CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            try
            {
                string path = ".\\log.txt";
                string template = "[" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "] ";
                log = template + log + lineNumber.ToString();

                // A missing file is created holding just this line, so the append and prepend
                // paths below only run against a file that already exists.
                if (!File.Exists(path))
                {
                    using (StreamWriter sw = File.CreateText(path))
                    {
                        sw.WriteLine(log);
                    }
                    return;
                }


                // Append mode adds the entry at the end; the default prepend mode keeps the newest
                // entry at the top.
                if (isPrepend == false)
                {
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        sw.WriteLine(log);
                    }
                }
                else
                {
                    // Prepending reads every existing line into memory, then rewrites the whole
                    // file with the new line first. Its cost therefore grows with the size of the
                    // log.
                    List<string> lines = new List<string>();
                    using (StreamReader sr = File.OpenText(path))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            lines.Add(s);
                        }
                    }

                    using (StreamWriter sw = File.CreateText(path))
                    {
                        sw.WriteLine(log);
                        foreach (string line in lines.ToArray())
                        {
                            sw.WriteLine(line);
                        }
                    }
                }

            }
            catch (Exception e)
            {

                // The exception is not rethrown; its message is shown in lblMessage and the call
                // returns normally.
                this.lblMessage.Content = e.Message;
            }
        }


        private void button1_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Any change to txtNo's text, including one made from code, closes this window.
        /// </summary>
        private void txtNo_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each click builds a separate frmSettingTable, so repeated clicks open several windows.
        /// Show runs first; the ID is then written to txtID and checkSetting("setting1") is called
        /// on the visible window before CBfrmMyID3 is made visible.
        /// </summary>
        private void frmRecImage01_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "23";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;
        }

        private void frmRecImage02_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void frmRecImage03_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void frmRecImage05_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void frmRecImage06_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void frmRecImage07_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Same sequence as frmRecImage01 with ID 87; label003 through label011 repeat it, each
        /// with its own fixed ID.
        /// </summary>
        private void label002_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "87";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;

        }

        private void label003_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "90";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;

        }

        private void label005_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "93";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;
        }

        private void label006_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "97";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;
        }

        private void label007_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "100";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;
        }

        private void label008_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "103";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;

        }

        private void label009_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "107";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;

        }

        private void label010_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "110";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;
        }

        private void label011_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            frmSettingTable frmRecSave = new frmSettingTable();
            frmRecSave.Show();
            frmRecSave.txtID.Text = "113";
            frmRecSave.checkSetting("setting1");
            frmRecSave.CBfrmMyID3.Visibility = System.Windows.Visibility.Visible;
        }

        private void lblPrice_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void txtDate_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void txtPrice_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void txtModel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void txtinVoice_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
