/*
 * Screen-saver window that any key release dismisses, while it counts down two hours on the
 * application dispatcher and, at zero, starts shutdown.exe to restart the machine at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using System.Xml.Serialization;
using System.Runtime.Serialization.Json;


using System.Security.Cryptography;


namespace TEST.View
{
    /// <summary>
    /// frmScreenSaver.xaml 的互動邏輯
    /// </summary>
    public partial class frmScreenSaver : Window
    {
        #region fields

        private DispatcherTimer _timerReboot;
        private TimeSpan _timeReboot;

        #endregion

        #region Constructor

        public frmScreenSaver()
        {
            InitializeComponent();
            // The timer must exist before the Closed handler or a key release can reach
            // _timerReboot.
            startReboot();
            // A dispatcher timer outlives its window, so closing by any means stops the reboot.
            Closed += delegate { _timerReboot.Stop(); };

            // Focusing the text box lets key presses reach its PreviewKeyUp handler.
            txtSS.Focus();
        }

        #endregion

        #region Function

        private void txtSS_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Stop the timer first, so the reboot cannot fire while the window closes.
            _timerReboot.Stop();

            Close();
        }

        public void startReboot()
        {
            _timeReboot = TimeSpan.FromHours(2);

            _timerReboot = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
            {
                txtCountDown.Text = _timeReboot.ToString("c");

                if (_timeReboot == TimeSpan.Zero)
                {
                    // -r restarts and -t 0 sets no delay.
                    System.Diagnostics.Process.Start("shutdown.exe", "-r -t 0");
                }
                // Subtracting after the check means zero is shown and acted on in the same tick,
                // about two hours after start.
                _timeReboot = _timeReboot.Add(TimeSpan.FromSeconds(-1));
            }, Application.Current.Dispatcher);

            _timerReboot.Start();
        }

        #endregion
    }
}
