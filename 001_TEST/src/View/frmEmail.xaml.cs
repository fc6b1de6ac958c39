/*
 * Lets the user view and change one stored e-mail setting, the vkey of row 2 in table setting1, in
 * a window that closes itself after a five-minute countdown. The constructor starts the per-second
 * timer and then loads the current value through checkSetting. Save writes the edited text back.
 * Both go through readDB, which picks its SQL by a command string and runs it on a new connection.
 */
using System;
using System.Data.SQLite;
using System.Runtime.Remoting.Messaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using TEST;


namespace TEST.View
{
    /// <summary>
    /// frmEmail.xaml 的互動邏輯
    /// </summary>
    public partial class frmEmail : Window
    {
        private DispatcherTimer _timer;
        private TimeSpan _time;
        public string sqL;

        public frmEmail()
        {
            InitializeComponent();

            this.txtEmail1.Focus();
            // Countdown function
            _time = TimeSpan.FromSeconds(300);

            // Each one-second tick shows the time left in constant format, e.g. 00:04:59, closes
            // the window on the tick that shows 00:00:00, then counts down one second.
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
            {
                this.lblCountDown.Content = _time.ToString("c");
                if (_time == TimeSpan.Zero) this.Close();
                _time = _time.Add(TimeSpan.FromSeconds(-1));
            }, Application.Current.Dispatcher);
            _timer.Start();
            Closed += delegate { _timer.Stop(); };


            checkSetting();
        }

        public void checkSetting()
        {
            try
            {
                this.txtEmail1.Text = readDB("checkEmail1");

            }
            catch (Exception)
            {
                MessageBox.Show("2001 checkSetting");
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                readDB("saveEmail1");
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public string readDB(string val)
        {
            try
            {
                if (val == "checkEmail1")
                {
                   sqL = "SELECT vkey FROM setting1 WHERE id = 2";
                }
                else if (val == "saveEmail1")
                {
                    // Single quotes are doubled so typed text stays inside the SQL literal, e.g.
                    // O'Brien becomes 'O''Brien'.
                    sqL = "UPDATE setting1 SET vkey = '" + this.txtEmail1.Text.Replace("'", "''") + "' WHERE id = '2';";
                }
                else
                {
                    MessageBox.Show("2003 readDB unknow");
                    // Unknown commands run no SQL and return the command string unchanged.
                    return val;
                }

                // The check returns the stored address; the save writes the typed one.
                using (var conn = new SQLiteConnection(new DALv3.MainWindows().connBuilderData()))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(sqL, conn))
                    {
                        // ExecuteScalar gives null when no row matches, and Convert.ToString turns
                        // that into an empty string.
                        if (val == "checkEmail1")
                            val = Convert.ToString(cmd.ExecuteScalar());
                        else
                            cmd.ExecuteNonQuery();
                    }
                }


            }
            catch (Exception)
            {
                MessageBox.Show("2002 readDB error");
            }
            // On save, or when an error is caught before the read, the caller gets the command
            // string back as passed.
            return val;

        }



    }
}
