/*
 * Shows a 15-minute countdown in lblCount that ticks once a second on the application dispatcher,
 * pops a "Scan" message when 30 seconds remain and closes the window at zero. Stopping the timer
 * on Closed keeps it from ticking after the window is gone. Log2Txt writes timestamped lines to a
 * text file in the working directory, newest first by default.
 */
using QRCoder;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using System.Windows.Threading;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;



using System.Security.Cryptography;

using System.Windows.Controls.Primitives;

namespace TEST.View
{
    /// <summary>
    /// frmPayMeLiveTest2.xaml 的互動邏輯
    /// </summary>
    public partial class frmPayMeLiveTest2 : Window
    {
        #region Fields

        private DispatcherTimer _timer;
        private TimeSpan _time;


        #endregion


        #region Constructor

        public frmPayMeLiveTest2()
        {
            InitializeComponent();

            // 900 seconds is 15 minutes, which the "c" format shows as 00:15:00.
            _time = TimeSpan.FromSeconds(900);

            _timer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
            {
                // The label shows the value before it is reduced, so the first tick, one second
                // after start, shows 00:15:00, and the zero check sees the value just shown.
                lblCount.Content = _time.ToString("c");
                // Matching the formatted text makes the message fire on exactly one tick, when 30
                // seconds remain.
                if (lblCount.Content.ToString() == "00:00:30")
                {
                    MessageBox.Show("Scan");
                }

                if (_time == TimeSpan.Zero)
                {
                    Close();
                }
                _time = _time.Subtract(TimeSpan.FromSeconds(1));
            }, Application.Current.Dispatcher);

            _timer.Start();
            Closed += delegate { _timer.Stop(); };

        }
        #endregion


        #region Function
        private void Log2Txt(string log, [CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            try
            {
                var path = @".\log.txt";

                var ln = "[" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "] ";

                log = ln + log + lineNumber;

                if (!File.Exists(path))
                {
                    // Create a file to write to.
                    using (StreamWriter sw = File.CreateText(path))
                    {
                        sw.WriteLine(log);
                    }
                    // A new file gets the single line, whatever isPrepend is.
                    return;
                }

                if (!isPrepend)
                {
                    // This text is always added, making the file longer over time
                    // if it is not deleted.
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        sw.WriteLine(log);
                    }
                }
                else
                {
                    // Prepending reads the whole file into memory and rewrites it with the new
                    // line first, so each call costs time in proportion to the file size.
                    List<string> lines = new List<string>();

                    // Open the file to read from.
                    using (StreamReader sr = File.OpenText(path))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            lines.Add(s);
                        }
                    }

                    // clear current text first
                    using (StreamWriter sw = File.CreateText(path))
                    {
                        // Write new line
                        sw.WriteLine(log);

                        // Write current lines
                        foreach (var line in lines.ToArray())
                        {
                            sw.WriteLine(line);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any I/O failure is shown to the user instead of being thrown to the caller.
                MessageBox.Show(e.Message);
            }
        }

        private void logo02b_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion
    }
}
