/*
 * Window that opens centred on screen and closes itself from three handlers: a click on button1,
 * any change to the txtNo text, or a left mouse release on frmImageClose.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using System.Windows.Media.Animation;
using QRCoder;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SQLite;
using static System.Resources.ResXFileRef;
using System.Security.Cryptography;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for FrmPrintReceipt.xaml
    /// </summary>
    public partial class frmPrintReceipt : Window
    {
        public string sqL;
        public string sqL2;
        string txtID;

        public frmPrintReceipt()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this value replaces any startup location assigned
            // while the XAML was loaded.
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// TextChanged also fires when code sets the text, so any edit to txtNo, typed or assigned,
        /// closes the window.
        /// </summary>
        private void txtNo_TextChanged(object sender, TextChangedEventArgs e)
        {
            Close();
        }

        private void frmImageClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        public void CreateBarcode(string data)
        {

        }
    }
}
