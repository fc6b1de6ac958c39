/*
 * Shows every row of the product table in a grid when the load button is pressed, in a window that
 * closes itself after a 3000-second countdown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.SQLite;
using Microsoft.Win32;
using TEST.View;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for frmProductList.xaml
    /// </summary>
    public partial class frmProductList : Window
    {
        private System.Windows.Threading.DispatcherTimer _timer;
        private TimeSpan _time;
        public string sqL;

        public frmProductList()
        {
            InitializeComponent();

            _time = TimeSpan.FromSeconds(3000);
            // Each one-second tick shows the remaining time, closes the window at zero, then
            // counts down; 3000 seconds first shows as 00:50:00.
            _timer = new System.Windows.Threading.DispatcherTimer(new TimeSpan(0, 0, 1), System.Windows.Threading.DispatcherPriority.Normal, delegate
            {
                lblCountDown.Content = _time.ToString("c");
                if (_time == TimeSpan.Zero) this.Close();
                _time = _time.Add(TimeSpan.FromSeconds(-1));
            }, Application.Current.Dispatcher);
            _timer.Start();
            // Stops the ticks once the window is closed, whether by the countdown or by the user.
            Closed += delegate { _timer.Stop(); };
        }
        private void btnloaddata_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (var cnn = new SQLiteConnection(new DALv3.MainWindows().connBuilderData()))
                {
                    sqL = "SELECT * FROM product";
                    var table = new System.Data.DataTable();
                    // Fill opens and closes the connection itself, so no explicit Open is needed
                    // here.
                    new SQLiteDataAdapter(sqL, cnn).Fill(table);
                    dataGridCustomers.ItemsSource = table.DefaultView;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the handler's name in front.
                MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }
    }
}
