/*
 * Code-behind for a WPF window that loads its XAML layout and runs no code when tabs change.
 */
using System.Windows;
using System.Windows.Controls;

namespace MC406_user_interface
{
    /// <summary>
    /// Interaction logic for GSMTest.xaml
    /// </summary>
    public partial class GSMTest : Window
    {
        public GSMTest()
        {
            // Builds the controls declared in the XAML, so the window would show no content
            // without this call.
            InitializeComponent();
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
