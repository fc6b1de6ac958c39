/*
 * Code-behind for the main WPF window that holds almost no logic itself: most XAML event handlers
 * pass their event arguments to a controller object kept in one field. The controller is built in
 * the constructor with a reference back to this window and can be swapped through SetController.
 * Only a few handlers act on their own: they close the window, open a login form, or start an
 * executable beside this program and then shut the application down. Every forwarding handler
 * dereferences the controller field, so that field must not be null when events arrive.
 */
using RestSharp;
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TEST.Controller;
using TEST.Model;
using TEST.View;
using Timer = System.Timers.Timer;

namespace TEST
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Receives every forwarded event; whichever instance is stored here when an event fires is
        /// the one that handles it.
        /// </summary>
        MainWindows cntr;
        public string sqL;
        public string Url;
        public MainWindow()
        {
            // InitializeComponent runs first so the elements named in XAML already exist when the
            // window is handed to the controller.
            InitializeComponent();
            cntr = new MainWindows(this);
        }

        /// <summary>
        /// Replaces the controller built in the constructor; later events go to the new instance,
        /// and nothing here detaches the old one.
        /// </summary>
        public void SetController(MainWindows _cntr)
        {
            cntr = _cntr;
        }

        private void txtSearch_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Passes only the key event arguments, so the controller sees no sender and must find
            // the text box through the window it was given.
            cntr.txtSearch_PreviewKeyUp(e);
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
        private void txtSearch_LostFocus(object sender, RoutedEventArgs e)
        {

        }
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Calls the same controller method as the preview handler; if XAML wires both events
            // to the search box, one key release runs it twice, tunneling first and bubbling
            // second.
            cntr.txtSearch_PreviewKeyUp(e);
        }
        private void btn001_Click(object sender, RoutedEventArgs e)
        {
            // The numbered buttons follow one pattern: each click goes to the controller method
            // with the matching name, with nothing done here.
            cntr.btn001_Click(e);
        }
        private void btn002_Click(object sender, RoutedEventArgs e)
        {
            cntr.btn002_Click(e);
        }
        private void btn003_Click(object sender, RoutedEventArgs e)
        {
            cntr.btn003_Click(e);
        }
        private void btn005_Click(object sender, RoutedEventArgs e)
        {
            cntr.btn005_Click(e);
        }
        private void btn006_Click(object sender, RoutedEventArgs e)
        {
            cntr.btn006_Click(e);
        }
        private void logo02a_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The same image also has a button-up handler below, so one click runs this controller
            // call on press and then opens a login form on release.
            cntr.logo02a_MouseLeftButtonDown(e);
        }

        //2022/1/13 Exeの中止処理のコード「×」マーク
        private void mainImageClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Close raises Closing, whose handler above is empty, so nothing here cancels the
            // close.
            Close();
        }



        #region ボタン処理関連

        #region 棚BTN選択時の処理
        private void mainImage30_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each numbered image handler in this region forwards to the controller method with
            // the same number; adding an image means adding both a handler here and a matching
            // controller method.
            cntr.mainImage30_MouseLeftButtonDown(e);
        }

        private void mainImage29_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage29_MouseLeftButtonDown(e);
        }

        private void mainImage28_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage28_MouseLeftButtonDown(e);
        }

        private void mainImage27_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage27_MouseLeftButtonDown(e);
        }

        private void mainImage26_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage26_MouseLeftButtonDown(e);
        }

        private void mainImage25_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage25_MouseLeftButtonDown(e);
        }

        private void mainImage24_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage24_MouseLeftButtonDown(e);
        }

        private void mainImage23_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage23_MouseLeftButtonDown(e);
        }

        private void mainImage22_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage22_MouseLeftButtonDown(e);
        }

        private void mainImage21_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage21_MouseLeftButtonDown(e);
        }

        private void mainImage20_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage20_MouseLeftButtonDown(e);
        }

        private void mainImage19_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage19_MouseLeftButtonDown(e);
        }

        private void mainImage18_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage18_MouseLeftButtonDown(e);
        }

        private void mainImage17_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage17_MouseLeftButtonDown(e);
        }

        private void mainImage16_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage16_MouseLeftButtonDown(e);
        }

        private void mainImage15_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage15_MouseLeftButtonDown(e);
        }

        private void mainImage14_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage14_MouseLeftButtonDown(e);
        }

        private void mainImage13_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage13_MouseLeftButtonDown(e);
        }

        private void mainImage12_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage12_MouseLeftButtonDown(e);
        }

        private void mainImage11_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage11_MouseLeftButtonDown(e);
        }

        private void mainImage10_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage10_MouseLeftButtonDown(e);
        }

        private void mainImage09_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage09_MouseLeftButtonDown(e);
        }

        private void mainImage08_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage08_MouseLeftButtonDown(e);
        }

        private void mainImage04_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage04_MouseLeftButtonDown(e);
        }

        private void mainImage01_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage01_MouseLeftButtonDown(e);
        }

        private void mainImage02_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage02_MouseLeftButtonDown(e);
        }

        private void mainImage03_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage03_MouseLeftButtonDown(e);
        }

        private void mainImage05_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage05_MouseLeftButtonDown(e);
        }

        private void mainImage06_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage06_MouseLeftButtonDown(e);
        }

        private void mainImage07_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cntr.mainImage07_MouseLeftButtonDown(e);
        }
        #endregion

        #endregion

        private void mainImageRestart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            // The program is started from the folder that holds this executable, whatever the
            // working directory.
            startInfo.FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Telvanex.exe");
            // If Process.Start throws, for example because the file is absent, the exception
            // leaves the handler and the Shutdown below is never reached.
            System.Diagnostics.Process.Start(startInfo);

            // The new process is started before this one shuts down, so for a moment both
            // instances are running.
            Application.Current.Shutdown();
        }

        #region テストキー
        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Forwards with no arguments, so the controller reacts to the loss of focus without
            // any event data.
            cntr.Window_Deactivated();
        }

        private void txtPassword_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every text change, so the check repeats with each character typed; text that
            // does not parse as an int, such as "abc" or an empty box, does nothing.
            if (int.TryParse(txtPassword.Text, out int intCode))
            {
                // Any parsed value below 9 triggers the restart: "5" or "0" restart, "12" does
                // not, and "-3" also parses and is below 9.
                if (intCode < 9)
                {
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                    // Same launch-then-shutdown sequence as the restart image handler, with the
                    // file resolved from the application base directory.
                    startInfo.FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Telvanex.exe");
                    System.Diagnostics.Process.Start(startInfo);

                    Application.Current.Shutdown();
                }
            }
        }
        #endregion
        //2021/12/17 Adoe認証
        private void logo02a_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Builds a new form on each button release and shows it without blocking, so repeated
            // clicks can leave several login forms open at once.
            frmLogin frmlogin = new frmLogin();
            frmlogin.Show();
        }
    }
}
