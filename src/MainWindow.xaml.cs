/*
 * Runs the main window. At construction it reloads the user settings, chooses the UI culture and
 * keeps the localization engine in step with later culture changes, saving the settings after
 * every change. The menu handlers open the settings and zero-calibration windows as single owned
 * instances, open a new About window on every click, and launch the brand website and user manual
 * through the shell. Closing the window ends the whole process.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Garvavan.Protocols;
using ZedGraph;
using System.Diagnostics;
using Garvavan.Protocols.StdCommands;

namespace MC406_user_interface
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the shared connection singleton, assigned once in the constructor.
        /// </summary>
        private ConnectionManager manager;
        /// <summary>
        /// Remembers the open settings window so that a second click does not open a duplicate.
        /// </summary>
        private Window OptionsSet;
        /// <summary>
        /// Remembers the open zero-calibration window, for the same single-instance check.
        /// </summary>
        private Window Zero;
        
        public MainWindow()
        {
            InitializeComponent();
            
            // Settings run before the DataContext is created, so the culture is already set when
            // the view model is built.
            InitializeSettings();
            
            //Inintialize connectionManager Instance
            manager = ConnectionManager.Instance;

            this.DataContext = new MainWindowViewModel();
        }

        private void InitializeSettings()
        {
            // Reads the stored values again before they are changed and saved below.
            MC406_user_interface.Properties.Settings.Default.Reload();

            // Saved culture is the invariant one: use the system culture when it is available
            if (MC406_user_interface.Properties.Settings.Default.CurrentCulture.ThreeLetterWindowsLanguageName == "IVL")
            {
                // The invariant culture is replaced only when the localization dictionary has
                // resources for the thread culture; otherwise it is kept as stored.
                if (WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.MergedAvailableCultures.Contains(System.Threading.Thread.CurrentThread.CurrentCulture))
                {
                    MC406_user_interface.Properties.Settings.Default.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                }
            }

            // Every start applies the stored culture to the localization engine, whether or not it
            // changed above.
            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = MC406_user_interface.Properties.Settings.Default.CurrentCulture;

            // Saving here keeps a culture adopted from the system for later runs.
            MC406_user_interface.Properties.Settings.Default.Save();

            // The handler is subscribed only after setup, so the assignment above does not run it.
            MC406_user_interface.Properties.Settings.Default.PropertyChanged += Default_PropertyChanged;
        }

        void Default_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A culture change is pushed to the localization engine and stored by name in
                // CommonResources.
                case "CurrentCulture":
                    WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = MC406_user_interface.Properties.Settings.Default.CurrentCulture;
                    CommonResources.Instance.UserLanguage = MC406_user_interface.Properties.Settings.Default.CurrentCulture.Name;
                    break;
                default:
                    break;
            }

            // Settings are saved for any changed property, not only for the culture.
            MC406_user_interface.Properties.Settings.Default.Save();
        }

        private void SendOperationCommand(BoardOperation op)
        {
            Operation o = new Operation();
            o.OperationCode = op;
            o.Completed += new CommandCompletedEventHandler(OpCmd_Completed);
            ConnectionManager.Instance.AddCommand(o, ConnectionManager.CommandsIntervals.Once);
        }

        private void OpCmd_Completed(object sender, Garvavan.Protocols.CommandCompletedEventArgs e)
        {
            ConnectionManager.Instance.Stop();
            manager = null;
        }

        /// <summary>
        /// Exit(0) ends the process at once, which closes every other window too.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            System.Environment.Exit(0);
            base.OnClosing(e);
        }

        private void garvavansiteView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from the launch is caught and dropped, so a failed launch has no
                // visible effect.
                System.Diagnostics.Process.Start(Skin.Instance.BrandMainWebAddress);
            }
            catch
            {
            }
        }

        private void optionsView_Click(object sender, RoutedEventArgs e)
        {
            // A window that has been closed is no longer loaded, so a new one replaces it. A
            // window that is still open is left as it is and not brought to the front.
            if (OptionsSet == null)
            {
                OptionsSet = new SettingsWindow();

                OptionsSet.Owner = this;
                OptionsSet.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                OptionsSet.Show();
            }
            else
            {
                if (!OptionsSet.IsLoaded)
                {
                    OptionsSet = new SettingsWindow();

                    OptionsSet.Owner = this;
                    OptionsSet.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    OptionsSet.Show();
                }
            }
        }

        private void aboutView_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a new owned window, so several can be open at once.
            AboutWindow AbtWindow = new AboutWindow();
            AbtWindow.Owner = this;
            AbtWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            AbtWindow.Show();
        }

        private void zeroFindMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // This uses the same single-instance pattern as the settings window: create it on
            // first use or after it has closed.
            if (Zero == null)
            {
                Zero = new ZeroCalibration();

                Zero.Owner = this;
                Zero.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner; 
                Zero.Show();
            }
            else
            {
                if (!Zero.IsLoaded)
                {
                    Zero = new ZeroCalibration();

                    Zero.Owner = this;
                    Zero.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner; 
                    Zero.Show();
                }
            }
        }

        public void openManual_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The manual path comes from CommonResources. Launch failures are caught and
                // dropped, as for the website.
                System.Diagnostics.Process.Start(CommonResources.Instance.UserManual);
            }
            catch
            {
            }
        }
        
        //End of the class
    }
}
