using System.Windows;

namespace TEST
{
    public partial class App : Application
    {
    }
}
