/*
 * A numeric keypad window that releases a locker item once the right code is typed. The opener
 * puts the item's barcode in txtCode before showing it, digit buttons append to txtPW1, and Del
 * empties it. Enter compares the typed digits with what readDBv3_pw2_product2 returns for that
 * barcode and the p02 field. On a match, deliveryV3 stamps the Product row in hksswvendor.db and
 * starts the delivery program, updateDBv3_product is then called with p03, an empty value and the
 * barcode, and the window closes. Otherwise a message box says the code is wrong.
 */
using TEST.DALv3;
using System;
using System.Windows;
using System.Windows.Input;
using System.Data.SQLite;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Media.Animation;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for frmDeliveryPW2.xaml
    /// </summary>
    public partial class frmDeliveryPW2 : Window
    {
        public string sqL = "";
        public string Url = "";
        private string txtID = "";
        private string mac = "";
        MainWindow view;
        MainWindows dal;
        public frmDeliveryPW2()
        {
            InitializeComponent();
            this.txtPW1.Background = System.Windows.Media.Brushes.Yellow;
            dal = new MainWindows();
        }

        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "1";
        }
        private void btn2_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "2";
        }

        private void btn3_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "3";
        }

        private void btn4_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "4";
        }

        private void btn5_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "5";
        }

        private void btn6_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "6";
        }

        private void btn7_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "7";
        }

        private void btn8_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "8";
        }

        private void btn9_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "9";
        }

        private void btn0_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text += "0";
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            this.txtPW1.Text = "";
            this.txtPW1.Focus();
        }

        private void btnEnter_Click(object sender, RoutedEventArgs e)
        {
            // This is an exact text comparison, so the digits must match the stored value
            // character for character, leading zeros included.
            if (this.txtPW1.Text == dal.readDBv3_pw2_product2(this.txtCode.Text, "p02"))
            {
                // deliveryV3 records the delivery and starts the delivery program itself.
                deliveryV3();
                // This runs after deliveryV3 whether or not its update succeeded, because
                // deliveryV3 catches its own errors.
                dal.updateDBv3_product("p03","", this.txtCode.Text);
                Close();
            }
            else
            {
                System.Windows.MessageBox.Show("密碼不正確");
            }


        }

        /// <summary>
        /// The text is set after Show, and the window is then kept above the others; frmMessage
        /// closes itself when its countdown ends.
        /// </summary>
        public void messageBoxLarge(string message)
        {
            frmMessage frm = new frmMessage();
            frm.Show();
            frm.lblMessage.Content = message;
            frm.Topmost = true;

        }

        private void mainImageClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        public void deliveryV3()
        {
            try
            {
                // The database file is opened by a relative name, so it is found relative to the
                // process working directory; WAL journal mode is requested on open.
                var connectionStringBuilder = new SQLiteConnectionStringBuilder { DataSource = "hksswvendor.db", Version = 3, JournalMode = SQLiteJournalModeEnum.Wal };
                string myDateStr = DateTime.Now.ToString("yyyyMMddHHmmss");

                // The timestamp goes into the statement unquoted as a 14-digit number, while the
                // barcode is passed as a parameter.
                var sqL = $"Update Product SET OrderDate = {myDateStr}, Delivery = 1 WHERE Barcode = @barcode";

                using (var connection = new SQLiteConnection(connectionStringBuilder.ToString()))
                {
                    connection.Open();

                    using (var cmd = new SQLiteCommand(sqL, connection))
                    {
                        cmd.Parameters.AddWithValue("@barcode", this.txtCode.Text);
                        cmd.ExecuteNonQuery();
                    }
                    connection.Close();
                    connection.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
            // This call sits outside the try, so the delivery program still starts after a failed
            // update and its error box.
            OpenDelivery();
        }

        public void OpenDelivery()
        {

            try
            {
                ProcessStartInfo startInf = new ProcessStartInfo();
                startInf.FileName = "telvanexDelivery.exe";


                // Any failure to start the program is swallowed, so nothing tells the user that it
                // did not run.
                Process.Start(startInf);
            }
            catch (System.Exception) { }
        }
    }
}
