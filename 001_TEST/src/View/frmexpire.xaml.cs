/*
 * Shows a stored setting, decrypted, in txtExpire and lets the user replace it with an encrypted
 * date, inside a window that closes itself after 300 seconds. The constructor starts the countdown
 * and calls checkSetting, which creates dal and reads the value. btnSave_Click writes through that
 * same dal, so checkSetting must run first.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using TEST.DALv3;
using TEST.View;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for frmExpire.xaml
    /// </summary>
    public partial class frmExpire : Window
    {
        private System.Windows.Threading.DispatcherTimer _timer;
        private TimeSpan _time;
        public string sqL;
        private MainWindows dal;
        public frmExpire()
        {
            InitializeComponent();
            MainWindow file_menu = new MainWindow();
            txtExpire.Focus();
            _time = TimeSpan.FromSeconds(300);
            // The label update and zero check come before the decrement, so the window closes on
            // the tick that shows 00:00:00.
            _timer = new System.Windows.Threading.DispatcherTimer(new TimeSpan(0, 0, 1), System.Windows.Threading.DispatcherPriority.Normal, delegate
            {
                lblCountDown.Content = _time.ToString("c");
                if (_time == TimeSpan.Zero) this.Close();
                _time = _time.Add(TimeSpan.FromSeconds(-1));
            }, Application.Current.Dispatcher);
            _timer.Start();
            checkSetting();
        }
        public void checkSetting()
        {
            // Assigned outside the try so that btnSave_Click still has dal when the read or the
            // decrypt fails.
            dal = new MainWindows();
            try
            {
                txtExpire.Text = UnprotectA(dal.readDBv3_setting("362", "vkey"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no date picked, Value throws and the catch keeps the window open; the text
                // uses the current culture's short date format.
                string str = ProtectA(dateXstop.SelectedDate.Value.ToShortDateString());
                dal.updateDBv3_setting("362", str);
                this.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        public static string ProtectA(string str)
        {
            Random rnd = new Random();
            // Create byte array of the string
            byte[] keyArray = UTF8Encoding.ASCII.GetBytes(System.Reflection.Assembly.GetExecutingAssembly().FullName);
            byte[] toEncryptArray = UTF8Encoding.ASCII.GetBytes(str);
            string base64 = Convert.ToBase64String(ProtectedData.Protect(toEncryptArray, keyArray, DataProtectionScope.CurrentUser));
            // Add some junk in string
            string randi = rnd.Next(1, 9).ToString();
            // Inserting at 9 first and then at 6 pushes the first digit to index 10, so UnprotectA
            // undoes this by removing index 6 and then index 9.
            base64 = base64.Insert(9, randi);
            randi = rnd.Next(1, 9).ToString();
            base64 = base64.Insert(6, randi);
            return base64;
        }
        public static string UnprotectA(string str)
        {
            // Remove junks
            str = str.Remove(6, 1);
            str = str.Remove(9, 1);
            byte[] keyArray = Convert.FromBase64String(str);
            byte[] pkeyArray = UTF8Encoding.ASCII.GetBytes(System.Reflection.Assembly.GetExecutingAssembly().FullName);
            // Decrypting needs the same Windows user and the same assembly full name that ProtectA
            // used, otherwise Unprotect throws.
            string fstr = UTF8Encoding.ASCII.GetString(ProtectedData.Unprotect(keyArray, pkeyArray, DataProtectionScope.CurrentUser));

            return fstr;
        }
    }
}
