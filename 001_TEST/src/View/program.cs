/*
 * Static method that turns on Windows Forms visual styles, then shows frmDriveBoard modally and
 * returns when that window closes.
 */
using System;
using System.Windows.Forms;

namespace TEST.View
{
    static class Program
    {
        /// <summary>
        /// WPF windows need a single-threaded apartment thread, which this attribute asks for.
        /// </summary>
        [STAThread]
        static void Main2()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var frm = new frmDriveBoard();
            frm.ShowDialog();
        }
    }
}
