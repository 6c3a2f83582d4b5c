using System.Windows.Controls;
using System.Windows.Data;

namespace MC406_user_interface
{
    /// <summary>
    /// The IO board tab: ViewIOParametersLists' status, task resets, firmware update, micro-SD
    /// configuration and files, virtual keys and parameter lists.
    /// </summary>
    public partial class IOBoardTabPage : UserControl
    {
        public IOBoardTabPage()
        {
            InitializeComponent();
            DataContext = new ViewIOParametersLists();
        }

        private void DataGrid_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            ConfigurationTabPage.WriteEditedValue(sender);
        }
    }
}
