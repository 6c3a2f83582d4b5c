using Garvavan.Protocols.StdCommands;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace MC406_user_interface
{
    /// <summary>
    /// The Configuration tab: ConfigParametersLists' parameter lists, password, board copies, clock
    /// and configuration file.
    /// </summary>
    public partial class ConfigurationTabPage : UserControl
    {
        public ConfigurationTabPage()
        {
            InitializeComponent();
            DataContext = new ConfigParametersLists();
        }

        private void DataGrid_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            WriteEditedValue(sender);
        }

        /// <summary>
        /// An edited value is written to the board once confirmed, as on the Variables page; the
        /// IO board page's grids use it too.
        /// </summary>
        internal static void WriteEditedValue(object sender)
        {
            IEEPROMvariable variable = ((DataGrid)sender).CurrentItem as IEEPROMvariable;
            if (variable == null) return;
            if (MessageBox.Show("Confermi?", "Scrittura Parametro", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                MessageBox.Show(TargetVariablesFields.Instance.WriteEepromVariable(variable) ? "Ok" : "Fail", "Risultato Scrittura");
            }
        }
    }
}
