using System.Windows;

namespace MC406_user_interface
{
    public partial class App : Application
    {
    }
}
