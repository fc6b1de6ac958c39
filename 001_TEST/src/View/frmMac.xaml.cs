/*
 * Lets the user edit a key kept in row 7 of setting1, under the same five-minute auto-close
 * countdown. On open the stored value is read, unprotected and shown in a password box. On Save,
 * ProtectA protects the typed key and a parameterised UPDATE writes it through a connection from
 * CreateConnection. ProtectA wraps the text with Windows data protection for the current user,
 * Base64-encodes it and splices two random digits into the result.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Data.SQLite;
using System.Security.Cryptography;

namespace TEST.View
{
    /// <summary>
    /// frmMac.xaml 的互動邏輯
    /// </summary>
    public partial class frmMac : Window
    {
        private DispatcherTimer _timer;
        private TimeSpan _time;
        public string sqL;


        public frmMac()
        {
            InitializeComponent();
            MainWindow window = new MainWindow();

            this.txtMchID.Focus();
            // Countdown function
            _time = TimeSpan.FromSeconds(300);

            // Ticks once a second: shows the time left, closes the window on the tick that shows
            // zero, then steps down one second.
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
            {
                this.lblCountDown.Content = _time.ToString("c");
                if (_time == TimeSpan.Zero) this.Close();
                _time = _time.Add(TimeSpan.FromSeconds(-1));
            }, Application.Current.Dispatcher);
            _timer.Start();


            checkSetting();
        }

        

        /// <summary>
        /// Shows the stored key (setting 7), unprotected, in the key box.
        /// </summary>
        public void checkSetting()
        {
            try
            {
                txtKey.Password = DALv3.MainWindows.UnprotectA(new DALv3.MainWindows().readDBv3_setting("7", "vkey"));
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
                string ecnode_key = ProtectA(txtKey.Password);


                SQLiteConnection conn = CreateConnection();
                SQLiteCommand command = conn.CreateCommand();
                command.CommandText = "UPDATE setting1 SET vkey = @vkey WHERE id = 7";
                command.Parameters.AddWithValue("@vkey", ecnode_key);
                command.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private static SQLiteConnection CreateConnection()
        {
            SQLiteConnection sqlite_conn;
            sqlite_conn = new SQLiteConnection("Data Source=hksswvendor.db; Version = 3; New=True; Compress=True;");          
            try
            {
                sqlite_conn.Open();
            }
            catch (Exception ex)
            {
                // A failed open is only reported here, and the unopened connection is still
                // returned, so the caller's query fails and its own catch shows the error.
                MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
            return sqlite_conn;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public static string ProtectA(string str)
        {
            
            Random random = new Random();
            // The executing assembly's full name is used as entropy, so the same name must be
            // supplied again to unprotect the data.
            byte[] entropy = Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
            byte[] data = Encoding.ASCII.GetBytes(str);
            string enstr = Convert.ToBase64String(ProtectedData.Protect(data,
                                                  entropy, DataProtectionScope.CurrentUser));
            // Next(1, 9) yields a digit from 1 to 8. Inserting at index 9 first and then at index
            // 6 shifts the first digit to index 10, e.g. ABCDEFGHIJ with 5 and then 3 gives
            // ABCDEF3GHI5J.
            string st = random.Next(1, 9).ToString();
            enstr = enstr.Insert(9, st);
            st= random.Next(1, 9).ToString();
            enstr = enstr.Insert(6, st);
            return enstr;
        }



    }
}
