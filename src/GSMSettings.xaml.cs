using System.Windows;
using System.Windows.Controls;

namespace MC406_user_interface
{
    /// <summary>
    /// Interaction logic for GSMSettings.xaml
    /// </summary>
    public partial class GSMSettings : Window
    {
        /// <summary>
        /// All controls come from GSMSettings.xaml; the window sizes to fit them.
        /// </summary>
        public GSMSettings()
        {
            InitializeComponent();
        }
    }
}
