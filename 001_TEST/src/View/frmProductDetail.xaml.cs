/*
 * Edits one row of the product table in a local SQLite file. Each key released in a search box
 * clears every detail field, then reloads them from the first row whose Barcode or DrainNo equals
 * the typed text. btnSave writes the fields back with an UPDATE keyed on txtDrainNo and clears the
 * form again. Every database call opens its own connection from connBuilderData and stores its SQL
 * text in the public sqL field. A one-second DispatcherTimer counts down from 3000 seconds in
 * lblCountDown and closes the window at zero.
 */
using System;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Win32;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for frmProductDetail.xaml
    /// </summary>
    public partial class frmProductDetail : Window
    {
        DispatcherTimer _timer;
        TimeSpan _time;
        /// <summary>
        /// Overwritten by each handler before use, so it holds the SQL of the most recent database
        /// call.
        /// </summary>
        public string sqL;
        public frmProductDetail()
        {
            InitializeComponent();

            // Keyboard focus starts in txtBarcode, so typing can begin without a click.
            txtBarcode.Focus();

            _time = TimeSpan.FromSeconds(3000);
            // At one tick per second from 3000 seconds, the label first shows 00:50:00 and the
            // window closes about 50 minutes after opening.
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
            {
                lblCountDown.Content = this._time.ToString("c");
                if (this._time == TimeSpan.Zero) this.Close();
                this._time = this._time.Add(TimeSpan.FromSeconds(-1));
            }, Application.Current.Dispatcher);
            _timer.Start();
            Closed += delegate { _timer.Stop(); };
        }

        /// <summary>
        /// Writes eleven edited fields back to the row whose DrainNo equals txtDrainNo. Each value
        /// is bound as a parameter and passed as the text box string. If no row matches, the
        /// statement changes nothing and raises no error. There is no catch here, so if the call
        /// fails the fields keep their contents.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)//Save
        {
            String connStr = connBuilderData();
            using (var cnn = new SQLiteConnection(connStr))
            {
                cnn.Open();

                sqL = "UPDATE product SET ProductCode = @ProductCode, ProductName = @ProductName, Barcode = @Barcode, UnitPrice = @UnitPrice, CostHK = @CostHK, StocksOnHand = @StocksOnHand, ToMail = @ToMail, Quantity = @Quantity, p01 = @p01, p02 = @p02, p03 = @p03 WHERE DrainNo = @DrainNo ;";
                using (SQLiteCommand cmd = new SQLiteCommand(sqL, cnn))
                {
                    cmd.Parameters.AddWithValue("@ProductCode", txtProductCode.Text);
                    cmd.Parameters.AddWithValue("@ProductName", txtProductName.Text);
                    cmd.Parameters.AddWithValue("@Barcode", txtBarcode.Text);
                    cmd.Parameters.AddWithValue("@UnitPrice", txtPrice.Text);
                    cmd.Parameters.AddWithValue("@CostHK", txtCost.Text);
                    cmd.Parameters.AddWithValue("@StocksOnHand", txtStocksOnHand.Text);
                    cmd.Parameters.AddWithValue("@ToMail", txtEmail.Text);
                    cmd.Parameters.AddWithValue("@Quantity", txtProductQty.Text);
                    cmd.Parameters.AddWithValue("@p01", txtfreeofcharge.Text);
                    cmd.Parameters.AddWithValue("@p02", txtPassword.Text);
                    cmd.Parameters.AddWithValue("@p03", txtfull.Text);
                    // DrainNo only selects the row to update; it is not itself written.
                    cmd.Parameters.AddWithValue("@DrainNo", txtDrainNo.Text);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }

                cnn.Close();
                cnn.Dispose();
            }
            // Clearing includes txtDrainNo, so a second Save without a new lookup would target
            // rows with an empty DrainNo.
            txtProductCode.Text = "";
            txtProductName.Text = "";
            txtDrainNo.Text = "";
            txtPrice.Text = "";
            txtCost.Text = "";
            txtStocksOnHand.Text = "";
            txtProductQty.Text = "";
            txtBarcode.Text = "";
            txtDrainNo.Text = "";
            txtPassword.Text = "";
            txtEmail.Text = "";
            txtfreeofcharge.Text = "";
            txtfull.Text = "";
        }

        /// <summary>
        /// Builds the connection string for hksswvendor.db, a relative path resolved against the
        /// process's working directory. It sets SQLite version 3, a 1024-byte page size and WAL
        /// journal mode each time.
        /// </summary>
        public string connBuilderData()
        {
            SQLiteConnectionStringBuilder strConn = new SQLiteConnectionStringBuilder();
            strConn.DataSource = "hksswvendor.db";
            strConn.Version = 3;
            strConn.PageSize = 1024;
            strConn.JournalMode = SQLiteJournalModeEnum.Wal;
            return strConn.ToString();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every key release, so the lookup repeats for each character typed. The match
        /// value comes from txtSearchBarcode; txtBarcode is blanked with the other fields before
        /// the query. Any failure is shown in a message box that starts with this method's name.
        /// </summary>
        private void txtBarcode_PreviewKeyUp(object sender, KeyEventArgs e)//Filter
        {
            try
            {
                txtProductCode.Text = "";
                txtProductName.Text = "";
                txtBarcode.Text = "";
                txtDrainNo.Text = "";
                txtPrice.Text = "";
                txtCost.Text = "";
                txtEmail.Text = "";
                txtStocksOnHand.Text = "";
                txtProductQty.Text = "";
                txtfreeofcharge.Text = "";
                txtPassword.Text = "";
                txtfull.Text = "";
                sqL = "SELECT ProductCode, ProductName, Barcode, DrainNo, UnitPrice, CostHK, ToMail, StocksOnHand, Quantity, p01, p02, p03 FROM product WHERE Barcode = @Barcode ;";
                SQLiteDataReader reader;
                String connStr = connBuilderData();
                using (var cnn = new SQLiteConnection(connStr))
                {
                    cnn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(sqL, cnn))
                    {
                        cmd.Parameters.AddWithValue("@Barcode", txtSearchBarcode.Text);
                        reader = cmd.ExecuteReader();
                        // Only the first matching row fills the form, and any later rows with the
                        // same barcode are ignored. If none match, the cleared fields stay empty.
                        if (reader.Read())
                        {
                            txtProductCode.Text = reader["ProductCode"].ToString();
                            txtProductName.Text = reader["ProductName"].ToString();
                            txtBarcode.Text = reader["Barcode"].ToString();
                            txtDrainNo.Text = reader["DrainNo"].ToString();
                            txtPrice.Text = reader["UnitPrice"].ToString();
                            txtCost.Text = reader["CostHK"].ToString();
                            txtEmail.Text = reader["ToMail"].ToString();
                            txtStocksOnHand.Text = reader["StocksOnHand"].ToString();
                            txtProductQty.Text = reader["Quantity"].ToString();
                            txtfreeofcharge.Text = reader["p01"].ToString();
                            txtPassword.Text = reader["p02"].ToString();
                            txtfull.Text = reader["p03"].ToString();
                        }
                        // The reader is closed before the command is used again on the same
                        // connection.
                        reader.Close();
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }

        /// <summary>
        /// Same clear-then-load sequence as the barcode lookup, but matched on DrainNo against
        /// txtSearchMotor. A found row also fills txtDrainNo, the key btnSave updates by.
        /// </summary>
        private void txtSearchMotor_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                txtProductCode.Text = "";
                txtProductName.Text = "";
                txtBarcode.Text = "";
                txtDrainNo.Text = "";
                txtPrice.Text = "";
                txtCost.Text = "";
                txtEmail.Text = "";
                txtStocksOnHand.Text = "";
                txtProductQty.Text = "";
                txtfreeofcharge.Text = "";
                txtPassword.Text = "";
                txtfull.Text = "";
                sqL = "SELECT ProductCode, ProductName, Barcode, DrainNo, UnitPrice, CostHK, ToMail, StocksOnHand, Quantity, p01, p02, p03 FROM product WHERE DrainNo = @DrainNo ;";
                SQLiteDataReader reader;
                String connStr = connBuilderData();
                using (var cnn = new SQLiteConnection(connStr))
                {
                    cnn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(sqL, cnn))
                    {
                        cmd.Parameters.AddWithValue("@DrainNo", txtSearchMotor.Text);
                        reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            txtProductCode.Text = reader["ProductCode"].ToString();
                            txtProductName.Text = reader["ProductName"].ToString();
                            txtBarcode.Text = reader["Barcode"].ToString();
                            txtDrainNo.Text = reader["DrainNo"].ToString();
                            txtPrice.Text = reader["UnitPrice"].ToString();
                            txtCost.Text = reader["CostHK"].ToString();
                            txtEmail.Text = reader["ToMail"].ToString();
                            txtStocksOnHand.Text = reader["StocksOnHand"].ToString();
                            txtProductQty.Text = reader["Quantity"].ToString();
                            txtfreeofcharge.Text = reader["p01"].ToString();
                            txtPassword.Text = reader["p02"].ToString();
                            txtfull.Text = reader["p03"].ToString();
                        }
                        reader.Close();
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch (Exception ex)
            {
                // GetCurrentMethod puts this handler's name in the message, which tells its errors
                // apart from the barcode lookup's.
                MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }
    }
}
