using System;
using System.Windows.Forms;

namespace TEST.View.DriveBoard2
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmDriveBoard2());
        }
    }
}
