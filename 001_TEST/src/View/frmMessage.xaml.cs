/*
 * A message window that closes itself: a one-second DispatcherTimer counts down 30 seconds into
 * lblCountDown, a tap on the image closes it early, and closing the window stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for frmMessage.xaml
    /// </summary>
    public partial class frmMessage : Window
    {
        DispatcherTimer _timer;
        TimeSpan _time;

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        public frmMessage()
        {
            try {
                InitializeComponent();
                _time = TimeSpan.FromSeconds(30);

                _timer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
                {
                    // The first tick shows 00:00:30, and the tick that shows 00:00:00 closes the
                    // window, so it stays open for about 31 seconds.
                    this.lblCountDown.Content = _time.ToString("c");
                    if (_time == TimeSpan.Zero) Close();
                    _time = _time.Add(TimeSpan.FromSeconds(-1));
                }, Application.Current.Dispatcher);

                _timer.Start();
                Closed += delegate { _timer.Stop(); };
            }catch(Exception) { }
            
        }
    }
}
