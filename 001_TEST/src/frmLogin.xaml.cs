/*
 * Checks the typed password against a stored setting. A match opens the control panel and closes
 * the login window; anything else shows a message window in front of the others and leaves the
 * login open for another try.
 */
using System.Windows;
using TEST.View;

namespace TEST
{
    /// <summary>
    /// Admin login: the password is setting 581 (Login Password). It opens the control panel.
    /// </summary>
    public partial class frmLogin : Window
    {
        public frmLogin()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            // The password box's text is compared with the value that readDBv3_setting gives for
            // key 581 and column vkey, using ordinary string equality, so the comparison is exact
            // and case-sensitive.
            if (txtPassword.Password == new DALv3.MainWindows().readDBv3_setting("581", "vkey"))
            {
                frmcontrolPanel frm = new frmcontrolPanel();
                frm.Show();
                Close();
            }
            else
            {
                frmMessage frm = new frmMessage();
                frm.Show();
                frm.lblMessage.Content = "密碼不正確";
                frm.Topmost = true;
            }
        }
    }
}
