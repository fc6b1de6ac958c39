/*
 * Settings window whose code only loads its XAML-defined layout.
 */
using System.IO.Ports;
using System.Windows;

namespace TEST.View
{
    public partial class frmSetting : System.Windows.Window
    {
        public frmSetting()
        {
            InitializeComponent();
        }
    }
}
