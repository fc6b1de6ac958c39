/*
 * Drives a stock-count screen from an on-screen keypad with two fields: a barcode in txtCode and a
 * new quantity in txtAfter. The field with the yellow background is the active one. The focus
 * handlers swap the colours, and every digit, delete and enter button checks txtCode's background
 * to decide which field it acts on. Enter on the barcode looks up the product and moves focus to
 * txtAfter. Enter on the quantity writes it to the database and resets the form for the next
 * barcode.
 */
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TEST.View;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for frmStock.xaml
    /// </summary>
    public partial class frmStock : Window
    {
        public string sqL;
        public string Url;
        public frmStock()
        {
            InitializeComponent();
            // Starts in barcode mode; the buttons never read txtAfter's colour, so only txtCode
            // needs setting here.
            txtCode.Background = Brushes.Yellow;
        }
        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            // Compares brush references with Brushes.Yellow; this matches because the constructor
            // and the focus handlers assign that same property.
            if (txtCode.Background == Brushes.Yellow) 
                txtCode.Text = txtCode.Text + "1";
            else
                txtAfter.Text = txtAfter.Text + "1";
        }
        private void btn2_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
                txtCode.Text = txtCode.Text + "2";
            else
                txtAfter.Text = txtAfter.Text + "2";

        }
        private void btn3_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
                txtCode.Text = txtCode.Text + "3";
            else
                txtAfter.Text = txtAfter.Text + "3";
        }
        private void btn4_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
                txtCode.Text = txtCode.Text + "4";
            else
                txtAfter.Text = txtAfter.Text + "4";
        }
        private void btn5_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
                txtCode.Text = txtCode.Text + "5";
            else
                txtAfter.Text = txtAfter.Text + "5";
        }
        private void btn6_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
                txtCode.Text = txtCode.Text + "6";
            else
                txtAfter.Text = txtAfter.Text + "6";
        }
        private void btn7_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
                txtCode.Text = txtCode.Text + "7";
            else
                txtAfter.Text = txtAfter.Text + "7";
        }
        private void btn8_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
                txtCode.Text = txtCode.Text + "8";
            else
                txtAfter.Text = txtAfter.Text + "8";
        }
        private void btn9_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
                txtCode.Text = txtCode.Text + "9";
            else
                txtAfter.Text = txtAfter.Text + "9";
        }
        private void btn0_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
                txtCode.Text = txtCode.Text + "0";
            else
                txtAfter.Text = txtAfter.Text + "0";
        }
        /// <summary>
        /// Clears only the active field and gives it focus, leaving the other field as it is.
        /// </summary>
        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            if (txtCode.Background == Brushes.Yellow)
            {
                txtCode.Text = "";
                txtCode.Focus();
            }
            else
            {
                txtAfter.Text = "";
                txtAfter.Focus();
            }
        }
        /// <summary>
        /// Focus, from a tap or from code, is what switches the mode. These two handlers are the
        /// only places besides the constructor that change the colours.
        /// </summary>
        private void txtCode_GotFocus(object sender, RoutedEventArgs e)
        {
            txtCode.Background = Brushes.Yellow;
            txtAfter.Background = Brushes.Gray;
        }
        private void txtAfter_GotFocus(object sender, RoutedEventArgs e)
        {
            txtCode.Background = Brushes.Gray;
            txtAfter.Background = Brushes.Yellow;
        }
        private void btnEnter_Click(object sender, RoutedEventArgs e)
        {
            // In barcode mode, moving focus to txtAfter runs txtAfter_GotFocus and so switches the
            // keypad to quantity entry.
            if (txtCode.Background == Brushes.Yellow)
            {
                selectBarcode();
                txtAfter.Focus();
            }
            else
            {
                // Focus returns to txtCode before the fields are cleared, so the next key presses
                // go to a fresh barcode.
                updateQty();
                txtCode.Focus();
                txtCode.Text = "";
                lblBefore.Content = "";
                txtAfter.Text = "";
            }
        }

        /// <summary>
        /// Shows the name and current quantity of the product whose barcode is in txtCode.
        /// </summary>
        public void selectBarcode()
        {
            using (var cnn = new SQLiteConnection(new DALv3.MainWindows().connBuilderData()))
            {
                cnn.Open();
                sqL = "SELECT ProductName, Quantity FROM product WHERE Barcode = @Barcode ;";
                using (SQLiteCommand cmd = new SQLiteCommand(sqL, cnn))
                {
                    cmd.Parameters.AddWithValue("@Barcode", txtCode.Text);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is shown; with no match the labels keep
                        // whatever they held before.
                        if (reader.Read())
                        {
                            lblProductName.Content = reader["ProductName"].ToString();
                            lblBefore.Content = reader["Quantity"].ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens its own connection, like selectBarcode, so nothing is carried over from the lookup
        /// except the two text fields.
        /// </summary>
        public void updateQty()
        {
            using (var cnn = new SQLiteConnection(new DALv3.MainWindows().connBuilderData()))
            {
                cnn.Open();
                // Sets the quantity to the text in txtAfter for every row with the typed barcode.
                sqL = "UPDATE product SET Quantity = @Quantity WHERE Barcode = @Barcode ;";
                using (SQLiteCommand cmd = new SQLiteCommand(sqL, cnn))
                {
                    cmd.Parameters.AddWithValue("@Quantity", txtAfter.Text);
                    cmd.Parameters.AddWithValue("@Barcode", txtCode.Text);
                    cmd.ExecuteNonQuery();
                }
            }
            // Shown after the command returns, whatever number of rows it changed, including none.
            MessageBox.Show("Updated");

        }
    }
}
