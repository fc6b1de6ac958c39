using System.Windows;

namespace TEST.View
{
    /// <summary>
    /// Result window of the PayMe test tool: date, price, model and the reply's message.
    /// </summary>
    public partial class frmPayMeLiveTest3 : Window
    {
        public frmPayMeLiveTest3()
        {
            InitializeComponent();
        }
    }
}
