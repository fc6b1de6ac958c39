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

namespace TEST.DAL
{
    /// <summary>
    /// Data-access wrapper that creates its own SQLConn when constructed.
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
        public MainWindows()
        {
            dal = new SQLConn();
        }
        /// <summary>
        /// Clears the transaction. It sets sqL to the TRUNCATE statement, calls ConnDB, then blanks
        /// the five product text boxes on view.
        /// </summary>
        public void DeleteTrans()
        {
                sqL = "TRUNCATE TABLE TransactionDetails";
                dal.ConnDB();

            view.txtNo.Text = "";
            view.txtModel.Text = "";
            view.txtProduct.Text = "";
            view.txtBarCode.Text = "";
            view.txtPrice.Text = "";


        }
    }
}
