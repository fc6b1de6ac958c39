/*
 * A numeric keypad form for entering a password twice into two boxes. Whichever box has the yellow
 * brush as its background is the active one: each digit button appends to it, the delete button
 * empties it, and clicking either box makes it yellow and turns the other gray. The enter button
 * compares the two texts. On a match it passes txtCode's text and the password to the data layer
 * and closes the form. Otherwise it opens a topmost message window and leaves both boxes as typed.
 */
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Reflection;
using static TEST.Module;

namespace TEST.View
{
    /// <summary>
    /// frmDeliveryPW.xaml 的互動邏輯
    /// </summary>
    public partial class frmDeliveryPW : Window
    {
        public string sqL;
        public string Url;
        private TEST.DALv3.MainWindows dal;

        public frmDeliveryPW()
        {
            InitializeComponent();
            // txtPW1 starts as the active box, so digits pressed before any box is clicked go into
            // txtPW1.
            txtPW1.Background = Brushes.Yellow;
            dal = new TEST.DALv3.MainWindows();
        }

        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            // This is a reference comparison with the shared Brushes.Yellow instance, the same one
            // the mouse handlers assign. Any other brush on txtPW1, such as the gray set when
            // txtPW2 is clicked, sends the digit to txtPW2. Every digit handler below follows this
            // same test.
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "1";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "1";
            }
        }

        private void btn2_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "2";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "2";
            }
        }

        private void btn3_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "3";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "3";
            }
        }

        private void btn4_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "4";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "4";
            }
        }

        private void btn5_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "5";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "5";
            }
        }

        private void btn6_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "6";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "6";
            }
        }

        private void btn7_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "7";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "7";
            }
        }

        private void btn8_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "8";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "8";
            }
        }

        private void btn9_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "9";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "9";
            }
        }

        private void btn0_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                txtPW1.Text = txtPW1.Text + "0";
            }
            else
            {
                txtPW2.Text = txtPW2.Text + "0";
            }
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            if (txtPW1.Background == Brushes.Yellow)
            {
                // Empties the whole active box rather than removing the last digit, then gives it
                // keyboard focus so typing can restart there.
                txtPW1.Text = "";
                txtPW1.Focus();
            }
            else
            {
                txtPW2.Text = "";
                txtPW2.Focus();
            }
        }


        private void btnEnter_Click(object sender, RoutedEventArgs e)
        {
            // This is a plain string comparison, so two empty boxes count as a match and an empty
            // password is passed on.
            if (txtPW1.Text != txtPW2.Text)
            {
                // The message window is shown without blocking, so this form stays open with both
                // entries kept for correction.
                frmMessage fM = new frmMessage();
                fM.Show();
                fM.lblMessage.Content = "密碼不一致";
                fM.Topmost = true;
            }
            else
            {
                // txtCode's current text is sent as it stands together with the agreed password.
                // The form closes only after this call returns, so an exception thrown here leaves
                // the form open.
                dal.updateDBv3_pw1_product1(txtCode.Text, txtPW1.Text);
                this.Close();
            }
        }

        private void txtPW1_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Making txtPW1 yellow is what redirects later digit and delete clicks to it. Setting
            // the other box gray keeps exactly one box matching the yellow test.
            txtPW2.Background = Brushes.Gray;
            txtPW1.Background = Brushes.Yellow;
        }

        private void txtPW2_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            txtPW1.Background = Brushes.Gray;
            txtPW2.Background = Brushes.Yellow;
        }

        private void mainImageClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Closes without saving anything, whatever the boxes hold.
            this.Close();
        }
    }
}
