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

        /// <summary>An edited value is written to the board once confirmed, as on the Variables page.</summary>
        private void DataGrid_SourceUpdated(object sender, DataTransferEventArgs e)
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
