/*
 * Shows the About dialog and runs a manual update check. The constructor shows the update button
 * only when a connection is available. UpdateButton_Click fetches a semicolon-separated list from
 * a web service and compares the version listed for this brand with the running assembly's
 * version. DownloadBtn_Click then downloads the newer installer zip asynchronously. The server
 * version bytes stored by the check are reused to build the zip name, the extraction folder and
 * the setup executable name, so the check must run before the download. When the download
 * completes, the user can extract the zip and launch the setup, which also closes the application.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.IO.Compression;

namespace MC406_user_interface
{
    public partial class AboutWindow : Window
    {
        /// <summary>
        /// Version parts parsed by the update check. Convert.ToByte limits each part to 0–255, and
        /// a larger or non-numeric part throws into the catch of UpdateButton_Click.
        /// </summary>
        byte ServerSWVersion = 0;
        byte ServerSWRevisionH = 0;
        byte ServerSWRevisionL = 0;
        byte LocalSWVersion = 0;
        byte LocalSWRevisionH = 0;
        byte LocalSWRevisionL = 0;
        /// <summary>
        /// Set when the download starts and read back by UnzipFileAndRun to find the archive.
        /// </summary>
        string FileName;

        public AboutWindow()
        {
            InitializeComponent();
            DataContext = new AboutWindowInfo();

            // Start in the idle state, with only the current version text shown; the same layout
            // is restored after a declined or failed download.
            DownloadingGrid.Visibility = Visibility.Collapsed;
            UpdateBtn.Visibility = Visibility.Collapsed;
            DownloadBtn.Visibility = Visibility.Collapsed;
            UpdateMessage.Visibility = Visibility.Collapsed;
            ActVersion.Visibility = Visibility.Visible;

            if (InternetAvailability.IsInternetAvailable())
                UpdateBtn.Visibility = Visibility.Visible;
        }

        #region "Events"
        private void okButton_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e) {
            uint errIdx = 0;
            WebClient wc = new WebClient();
            try {
                // The response is split on ';' and the entry right after the first one containing
                // the brand's info key is taken as the server version, expected as three dotted
                // numbers.
                String[] files = wc.DownloadString("http://params.vendor.example/software_firmware_info/get_sw_fw_ver.php").Split(';');
                int counter = 0;
                for (int i = 0; i < files.Length; i++) {
                    if (files[i].Contains(Skin.Instance.BrandMainSwInfo)) {
                        counter = i;
                        break;
                    }
                }

                String[] Version = files[counter + 1].Split('.');
                // ToString(3) keeps only major.minor.build, so both sides have three parts to
                // compare.
                String[] LocalVersion = (System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3)).Split('.');
                ServerSWVersion = Convert.ToByte(Version[0]);
                ServerSWRevisionH = Convert.ToByte(Version[1]);
                ServerSWRevisionL = Convert.ToByte(Version[2]);

                LocalSWVersion = Convert.ToByte(LocalVersion[0]);
                LocalSWRevisionH = Convert.ToByte(LocalVersion[1]);
                LocalSWRevisionL = Convert.ToByte(LocalVersion[2]);

                // Packs each version into one comparable number, e.g. 2.5.13 gives 2*1000000 +
                // 5*1000 + 13 = 2005013; parts capped at 255 never spill into the next slot.
                int ServerVersionNumber = (ServerSWVersion * 1000000) + (ServerSWRevisionH * 1000) + ServerSWRevisionL;
                int LocalVersionNumber = (LocalSWVersion * 1000000) + (LocalSWRevisionH * 1000) + LocalSWRevisionL;

                if (ServerVersionNumber > LocalVersionNumber) {
                    UpdateMessage.Text = "New Version Avaiable: " + ServerSWVersion + "." + ServerSWRevisionH + "." + ServerSWRevisionL;
                    UpdateMessage.Visibility = Visibility.Visible;
                    ActVersion.Visibility = Visibility.Collapsed;
                    UpdateBtn.Visibility = Visibility.Collapsed;
                    DownloadBtn.Visibility = Visibility.Visible;
                }
                else {
                    UpdateMessage.Text = "Software is up to date";
                    UpdateMessage.Visibility = Visibility.Visible;
                    ActVersion.Visibility = Visibility.Collapsed;
                }
            }
            catch { MessageBox.Show("Errore: " + errIdx.ToString()); }
        }

        private void DownloadBtn_Click(object sender, RoutedEventArgs e) {
            DownloadingGrid.Visibility = Visibility.Visible;
            UpdateBtn.IsEnabled = false;
            WebClient wb = new WebClient();
            // The three bytes are joined without separators, so version 2.5.13 yields
            // MC_User_Interface_2513_Setup.zip.
            FileName = "MC_User_Interface_" + ServerSWVersion + ServerSWRevisionH + ServerSWRevisionL + "_Setup.zip";
            Uri URL = new Uri(Skin.Instance.BrandMainSwUri); 
            wb.DownloadFileAsync(URL, CommonResources.Instance.DownloadFolder + "\\" + FileName);
            wb.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
            wb.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Client_DownloadFileCompleted);
        }

        /// <summary>
        /// Raised by the WebClient during the download; the same percentage drives both the bar and
        /// the text.
        /// </summary>
        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
            DownloadBar.Value = e.ProgressPercentage;
            DownloadMsg.Text = "Downloading... " + e.ProgressPercentage.ToString() + "%";
        }

        private void Client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e) {
            // On error the message is shown first and the else branch then resets the window.
            // Declining the install also lands there, and either way the download folder is
            // opened.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
            if (e.Error == null && MessageBox.Show("Install now?", "Download Copleted",MessageBoxButton.YesNo,MessageBoxImage.Question) == MessageBoxResult.Yes)
                UnzipFileAndRun();
            else {
                DownloadingGrid.Visibility = Visibility.Collapsed;
                UpdateBtn.Visibility = Visibility.Visible;
                DownloadBtn.Visibility = Visibility.Collapsed;
                UpdateBtn.IsEnabled = true;
                UpdateMessage.Visibility = Visibility.Collapsed;
                ActVersion.Visibility = Visibility.Visible;
                try { System.Diagnostics.Process.Start(CommonResources.Instance.DownloadFolder); } catch { }
            }
        }

        private void UnzipFileAndRun() {
            string destination = CommonResources.Instance.DownloadFolder + "\\";
            // Appending the current ticks gives a fresh folder on each attempt, so extraction does
            // not collide with files from an earlier run.
            destination += ServerSWVersion.ToString() + ServerSWRevisionH + ServerSWRevisionL + DateTime.Now.Ticks.ToString();
            string source = CommonResources.Instance.DownloadFolder + "\\" + FileName;
            if (!Directory.Exists(destination)) Directory.CreateDirectory(destination);
            try {
                ZipFile.ExtractToDirectory(source, destination);
                // The setup executable inside the archive is expected to carry the same joined
                // version digits as the zip name.
                string SetupFile = "\\MC_User_Interface_" + ServerSWVersion + ServerSWRevisionH + ServerSWRevisionL + "_Setup.Exe";
                System.Diagnostics.Process.Start(destination + SetupFile);
                Application.Current.Shutdown();
            }
            catch (Exception ex) {
                // Any failure while extracting or launching shows the full exception and opens the
                // download folder so the zip can be handled by hand.
                MessageBox.Show(ex.ToString());
                System.Diagnostics.Process.Start(CommonResources.Instance.DownloadFolder);
            }
        }
        #endregion
    }
}
