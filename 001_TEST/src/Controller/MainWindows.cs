using QRCoder;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using TEST.DAL;
using RestSharp;
using TEST.View;
using System.Windows.Media.TextFormatting;
using System;
using System.Windows.Input;
using TEST.Model;

namespace TEST.Controller
{
    /// <summary>
    /// Controller of MainWindow: every event of the main screen comes here. It creates its own
    /// SQLConn when constructed.
    /// </summary>
    public class MainWindows
    {
        MainWindow view;
        SQLConn dal;
        public string sqL = "";
        public DataSet ds = null;
        public SqlCommand cmd;
        public SqlDataReader dr;
        public SqlDataAdapter da;
        private CancellationTokenSource cts = null;
        TEST.DALv3.MainWindows setting = new TEST.DALv3.MainWindows();
        /// <summary>
        /// The tile being sold (its base id) and its product row: ProductCode, ProductName,
        /// UnitPrice, DrainNo.
        /// </summary>
        int tile;
        string[] product;
        public MainWindows()
        {
            dal = new SQLConn();
        }

        /// <summary>
        /// Keeps the view, selects page setting1 when none is selected yet, and lays the screen
        /// out from that page's settings.
        /// </summary>
        public MainWindows(MainWindow view) : this()
        {
            this.view = view;
            if (SettingTable._SettingTable == null)
                SettingTable._SettingTable = "setting1";
            new Relocation().relocatAll(view);
        }

        public void logo02a_MouseLeftButtonDown(MouseButtonEventArgs e)
        {
            new Relocation().relocatAll(view);
        }

        /// <summary>
        /// Page N is the layout table settingN.
        /// </summary>
        private void showPage(string page)
        {
            SettingTable._SettingTable = "setting" + page;
            new Relocation().relocatAll(view);
        }

        public void btn001_Click(RoutedEventArgs e) { showPage("1"); }
        public void btn002_Click(RoutedEventArgs e) { showPage("2"); }
        public void btn003_Click(RoutedEventArgs e) { showPage("3"); }
        public void btn005_Click(RoutedEventArgs e) { showPage("5"); }
        public void btn006_Click(RoutedEventArgs e) { showPage("6"); }

        public void Window_Deactivated()
        {
        }

        /// <summary>
        /// Enter shows the product whose barcode was typed or scanned, then clears the box.
        /// </summary>
        public void txtSearch_PreviewKeyUp(KeyEventArgs e)
        {
            if (e.Key != Key.Enter)
                return;
            string[] found = readProduct(view.txtSearch.Text);
            if (found != null)
                showProduct(found);
            view.txtSearch.Text = "";
        }

        public void mainImage01_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(10100); }
        public void mainImage02_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(10200); }
        public void mainImage03_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(10300); }
        public void mainImage04_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(10400); }
        public void mainImage05_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(10500); }
        public void mainImage06_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(10600); }
        public void mainImage07_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(10700); }
        public void mainImage08_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(10800); }
        public void mainImage09_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(10900); }
        public void mainImage10_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11000); }
        public void mainImage11_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11100); }
        public void mainImage12_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11200); }
        public void mainImage13_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11300); }
        public void mainImage14_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11400); }
        public void mainImage15_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11500); }
        public void mainImage16_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11600); }
        public void mainImage17_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11700); }
        public void mainImage18_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11800); }
        public void mainImage19_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(11900); }
        public void mainImage20_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12000); }
        public void mainImage21_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12100); }
        public void mainImage22_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12200); }
        public void mainImage23_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12300); }
        public void mainImage24_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12400); }
        public void mainImage25_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12500); }
        public void mainImage26_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12600); }
        public void mainImage27_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12700); }
        public void mainImage28_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12800); }
        public void mainImage29_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(12900); }
        public void mainImage30_MouseLeftButtonDown(MouseButtonEventArgs e) { tileClick(13000); }

        /// <summary>
        /// A tile's rows (offsets from its base id): +51 barcode, +52 locker store, +54 locker take
        /// out, +55/+56 jump to page, +58 payment page, +59 receipt, +60 vending.
        /// </summary>
        private void tileClick(int id)
        {
            string barcode = setting.readDBv3_setting((id + 51).ToString(), "vkey");
            if (setting.readDBv3_setting((id + 55).ToString(), "vkey") == "1")
            {
                showPage(setting.readDBv3_setting((id + 56).ToString(), "vkey"));
            }
            else if (setting.readDBv3_setting((id + 52).ToString(), "vkey") == "1")
            {
                frmDeliveryPW frm = new frmDeliveryPW();
                frm.txtCode.Text = barcode;
                frm.Show();
            }
            else if (setting.readDBv3_setting((id + 54).ToString(), "vkey") == "1")
            {
                frmDeliveryPW2 frm = new frmDeliveryPW2();
                frm.txtCode.Text = barcode;
                frm.Show();
            }
            else
            {
                // Sold out by the same test that Relocation uses for the sold-out picture.
                if (setting.readDBv3_product("p03", barcode) == "1" || setting.readDBv3_product("Quantity", barcode) == "0")
                    return;
                string[] found = readProduct(barcode);
                if (found == null)
                    return;
                tile = id;
                showProduct(found);
                if (setting.readDBv3_setting((id + 58).ToString(), "vkey") == "1")
                {
                    frmQR frm = new frmQR();
                    frm.SetController(this);
                    frm.lblModel.Content = product[1];
                    frm.lblPrice.Content = product[2];
                    frm.Show();
                }
                else
                    CompleteSale("Free");
            }
        }

        /// <summary>
        /// Dispenses when the tile vends, records the sale, shows the receipt when the tile has
        /// one, and clears the product boxes. frmQR calls this once the payment page is passed.
        /// </summary>
        public void CompleteSale(string paymentMethod)
        {
            if (setting.readDBv3_setting((tile + 60).ToString(), "vkey") == "1")
            {
                TEST.View.DriveBoard3.frmDriveBoard3 board = new TEST.View.DriveBoard3.frmDriveBoard3();
                board.numericUpDown1.Value = Convert.ToDecimal(product[3]);
                board.delivery3();
            }
            setting.AddInvoiceV3(product[1], product[1], product[0], "1", product[2], paymentMethod);
            if (setting.readDBv3_setting((tile + 59).ToString(), "vkey") == "1")
            {
                frmPrintReceipt receipt = new frmPrintReceipt();
                receipt.txtDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                receipt.txtModel.Text = product[1];
                receipt.txtPrice.Text = product[2];
                receipt.Show();
            }
            DeleteTrans();
        }

        private void showProduct(string[] found)
        {
            product = found;
            view.txtNo.Text = product[0];
            view.txtModel.Text = product[1];
            view.txtPrice.Text = product[2];
        }

        /// <summary>
        /// ProductCode, ProductName, UnitPrice and DrainNo of the product with this barcode, or
        /// null when there is none.
        /// </summary>
        private string[] readProduct(string barcode)
        {
            using (var conn = new SQLiteConnection(setting.connBuilderData()))
            {
                conn.Open();
                using (var command = new SQLiteCommand("SELECT ProductCode, ProductName, UnitPrice, DrainNo FROM product WHERE Barcode = @Barcode", conn))
                {
                    command.Parameters.AddWithValue("@Barcode", barcode);
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                            return null;
                        return new[] { reader["ProductCode"].ToString(), reader["ProductName"].ToString(), reader["UnitPrice"].ToString(), reader["DrainNo"].ToString() };
                    }
                }
            }
        }
        /// <summary>
        /// Clears the transaction. It sets sqL to the statement that empties TransactionDetails
        /// (SQLite's form of TRUNCATE), runs it through ConnDB, then blanks the five product text
        /// boxes on view.
        /// </summary>
        public void DeleteTrans()
        {
                sqL = "DELETE FROM TransactionDetails";
                dal.ConnDB(sqL);

            view.txtNo.Text = "";
            view.txtModel.Text = "";
            view.txtProduct.Text = "";
            view.txtBarCode.Text = "";
            view.txtPrice.Text = "";


        }
    }
}
