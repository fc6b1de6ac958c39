/*
 * Window that closes itself after five minutes and shows the time left as a live countdown. The
 * constructor focuses txtMchID and starts a one-second dispatcher timer that updates lblCountDown
 * and closes the window when the count reaches zero. The timer is stopped once the window has
 * closed, and checkSetting runs last. Errors in checkSetting and btnSave are shown in a message
 * box with the full exception text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Windows.Markup;
using System.Windows.Threading;

namespace TEST.View
{
    public partial class frmBankAccount : Window
    {
        DispatcherTimer _timer;
        TimeSpan _time;
        public string sqL;
        public string sqL2;

        public frmBankAccount()
        {
            InitializeComponent();

            txtMchID.Focus();
            // 300 seconds, so the first tick, one second after start, shows "00:05:00", and each
            // later tick shows one second less.
            _time = TimeSpan.FromSeconds(300);
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
            {
                this.lblCountDown.Content = _time.ToString("c");
                // Zero is tested after the label is updated, so "00:00:00" is displayed on the
                // same tick that calls Close.
                if (_time == TimeSpan.Zero)
                    this.Close();
                _time = _time.Add(TimeSpan.FromSeconds(-1));
            }, System.Windows.Application.Current.Dispatcher);
            _timer.Start();
            // Stopping the timer on Closed ends the ticks; without it the dispatcher would keep
            // running the tick after the window is gone.
            Closed += delegate { _timer.Stop(); };
            checkSetting();
        }
        public void  checkSetting()
        {
            try
            {
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
        }
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
