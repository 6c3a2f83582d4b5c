/*
 * WPF user control that loads its XAML layout and binds it to a new MainBoardViewModel for each
 * instance.
 */
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace MC406_user_interface
{
    /// <summary>
    /// Interaction logic for MainBoardTabPage.xaml
    /// </summary>
    public partial class MainBoardTabPage : UserControl
    {
        public MainBoardTabPage()
        {
            InitializeComponent();

            // Bindings declared in the XAML resolve against this object.
            DataContext = new MainBoardViewModel();

        }

        private void WindowsFormsHost_ChildChanged(object sender, ChildChangedEventArgs e)
        {
        }
    }

}
