using Garvavan.Protocols.StdCommands;
using System.Globalization;
using System.IO.Ports;
using System.Windows;

namespace MC406_user_interface
{
    /// <summary>
    /// The options: it edits the persisted settings in CommonResources and saves them to the
    /// settings file that LoadIniFile reads at the next start.
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
            PortBox.ItemsSource = SerialPort.GetPortNames();
            LanguageBox.ItemsSource = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.MergedAvailableCultures;
            DataContext = CommonResources.Instance;
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CommonResources.Instance.SaveIniFile();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            Properties.Settings.Default.CurrentCulture = CultureInfo.GetCultureInfo(CommonResources.Instance.UserLanguage ?? "");
            Properties.Settings.Default.SerialPortName = CommonResources.Instance.UserCommPort;
            Properties.Settings.Default.Save();

            // The link is opened again on the port just chosen.
            ConnectionManager.Instance.Stop();
            if (!string.IsNullOrEmpty(CommonResources.Instance.UserCommPort))
                ConnectionManager.Instance.Start();
            Close();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
