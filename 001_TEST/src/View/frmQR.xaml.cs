/*
 * Closes the window once the password box holds a number equal to a value read through
 * TEST.DALv3.MainWindows, first reporting the sale to the controller that SetController supplied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Threading;



using System.Security.Cryptography;
using TEST.Controller;

namespace TEST.View
{
    /// <summary>
    /// frmQR.xaml 的互動邏輯
    /// </summary>
    public partial class frmQR : Window
    {

        #region Fields

        #endregion

        #region Constructor

        /// <summary>
        /// Stays null until SetController is called; the null-conditional call then skips reporting
        /// the sale, but the window still closes.
        /// </summary>
        TEST.Controller.MainWindows qr;
        public frmQR()
        {
            InitializeComponent();
        }

        #endregion

        #region Function

        public void autoUpdate()
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }
        private void txtNo_TextChanged(object sender, RoutedEventArgs e)
        {
            int qrnumber;
            // Empty, non-numeric or out-of-range input fails TryParse and skips the block. The
            // fixed password (setting 12) completes the sale.
            if (Int32.TryParse(txtNo.Password, out qrnumber))
            {
                // The setting is read again on each change that parses and is compared as text, so
                // leading zeros must match exactly.
                if (txtNo.Password == new TEST.DALv3.MainWindows().readDBv3_setting("12", "vkey"))
                {
                    qr?.CompleteSale("Fixed Password");
                    Close();
                }
            }
        }
        public void SetController(TEST.Controller.MainWindows _qr)
        {
            qr = _qr;
        }

        private void logo02b_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion
    }
}
