/*
 * Checks a remote text listing for newer software and firmware versions, exposes the results as
 * change-notifying properties, and can download, unpack and launch a software installer.
 * GetServerData fills the SW/FW version, date and availability properties. CheckFirmwareUpdate and
 * CheckSoftwareUpdate each call it again, then compare the server version with the local one.
 * DownloadSoftware parses SWServerVersion, so a successful software check must come first. It also
 * stores SW_FileName, which the completion path through UnzipFileAndRun reuses to find the
 * archive, and all of this state lives on one lazily created shared instance.
 */
using Garvavan.Protocols.StdCommands;
using System;
using System.Linq;
using System.Net;
using System.Windows;

namespace MC406_user_interface
{
    public class WebUpdateService : ObservableObject
    {
        private static WebUpdateService _instance;

        /// <summary>
        /// Returns one shared instance, created on the first read; later reads return that same
        /// object.
        /// </summary>
        public static WebUpdateService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WebUpdateService();
                }

                return _instance;
            }
        }

        /// <summary>
        /// True only when the last GetServerData call found a firmware entry in the listing.
        /// </summary>
        private bool _updateFWAvaiable;
        public bool UpdateFWAvaiable
        {
            get { return _updateFWAvaiable; }
            set
            {
                // Like every setter here, it raises PropertyChanged only when the value actually
                // changes.
                if (value != _updateFWAvaiable)
                {
                    _updateFWAvaiable = value;
                    this.OnPropertyChanged("UpdateFWAvaiable");
                }
            }
        }

        /// <summary>
        /// Firmware version text taken from the token right after the firmware marker, expected as
        /// "major.minor".
        /// </summary>
        private string _fwServerVersion;
        public string FWServerVersion
        {
            get { return _fwServerVersion; }
            set
            {
                if (value != _fwServerVersion)
                {
                    _fwServerVersion = value;
                    this.OnPropertyChanged("FWServerVersion");
                }
            }
        }

        private string _fwServerDate;
        public string FWServerDate
        {
            get { return _fwServerDate; }
            set
            {
                if (value != _fwServerDate)
                {
                    _fwServerDate = value;
                    this.OnPropertyChanged("FWServerDate");
                }
            }
        }

        /// <summary>
        /// Fetches the listing synchronously and splits it on ';' into a flat token list, where a
        /// marker token is followed by its version and date tokens. For example, with
        /// "FIRMWARE_MC406;3.7;D" the firmware version becomes "3.7" and the date "D". Returns true
        /// when the fetch and parse finish, or false when no connection is reported or anything
        /// throws. The flags say which entries were found. Matching uses Contains, and a later
        /// match overwrites an earlier one.
        /// </summary>
        public bool GetServerData()
        {
            // Cleared first so a missing entry in this fetch isn't reported with a value from an
            // earlier call.
            UpdateSWAvaiable = false;
            UpdateFWAvaiable = false;

            if (InternetAvailability.IsInternetAvailable())
            {
                WebClient client = new WebClient();

                try
                {
                    string result = client.DownloadString("http://updates.example/software_firmware_info/get_sw_fw_ver.php");
                    client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(Client_DownloadStringCompleted);

                    string[] infos = result.Split(';');

                    for (int i = 0; i < infos.Length; i++)
                    {
                        // The software marker comes from Skin, so it differs per brand, while the
                        // firmware marker is fixed.
                        if (infos[i].Contains(Skin.Instance.BrandMainSwInfo))
                        {
                            SWServerVersion = infos[i + 1];
                            SWServerDate = infos[i + 2];

                            UpdateSWAvaiable = true;
                        }

                        if (infos[i].Contains("FIRMWARE_MC406"))
                        {
                            FWServerVersion = infos[i + 1];
                            FWServerDate = infos[i + 2];

                            UpdateFWAvaiable = true;
                        }
                    }

                    // A marker with fewer than two tokens after it makes the indexing throw, and
                    // the catch below turns that into false.
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Only detaches itself from the client that raised the event and ignores the result.
        /// </summary>
        private void Client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            WebClient wc = sender as WebClient;
            wc.DownloadStringCompleted -= new DownloadStringCompletedEventHandler(Client_DownloadStringCompleted);
        }

        /// <summary>
        /// Updated means the server isn't newer, NewVerisonAvaiable means it is, Unavaiabled means
        /// the listing had no entry, and Error means the fetch or parse failed.
        /// </summary>
        public enum UpdateState
        {
            Updated,
            NewVerisonAvaiable,
            Unavaiabled,
            Error
        }

        /// <summary>
        /// Refetches the listing on every call. Encodes the version as major*100+minor, so server
        /// "3.7" gives 307 and a local 3.5 gives 305, which returns NewVerisonAvaiable.
        /// Convert.ToByte throws for non-numeric parts or parts over 255, and nothing here catches
        /// that.
        /// </summary>
        public UpdateState CheckFirmwareUpdate()
        {
            if (GetServerData())
            {
                if (UpdateFWAvaiable)
                {
                    string[] serverVer = FWServerVersion.Split('.');
                    byte serverFwVer = Convert.ToByte(serverVer[0]);
                    byte serverFwRev = Convert.ToByte(serverVer[1]);

                    int serverFwVerRevNumber = serverFwVer * 100 + serverFwRev;

                    // Local number built the same way from TargetVariablesFields' FwVersion and
                    // FwRevision values, so they must already hold current data.
                    int localFwVerRevNumber = TargetVariablesFields.Instance.FwVersion.Value * 100 + TargetVariablesFields.Instance.FwRevision.Value;

                    if (serverFwVerRevNumber > localFwVerRevNumber)
                    {
                        return UpdateState.NewVerisonAvaiable;
                    }
                    else
                    {
                        return UpdateState.Updated;
                    }
                }
                else
                    return UpdateState.Unavaiabled;
            }
            else
                return UpdateState.Error;
        }

        private bool _updateSWAvaiable;
        public bool UpdateSWAvaiable
        {
            get { return _updateSWAvaiable; }
            set
            {
                if (value != _updateSWAvaiable)
                {
                    _updateSWAvaiable = value;
                    this.OnPropertyChanged("UpdateSWAvaiable");
                }
            }
        }

        private string _swServerVersion;
        public string SWServerVersion
        {
            get { return _swServerVersion; }
            set
            {
                if (value != _swServerVersion)
                {
                    _swServerVersion = value;
                    this.OnPropertyChanged("SWServerVersion");
                }
            }
        }

        private string _swServerDate;
        public string SWServerDate
        {
            get { return _swServerDate; }
            set
            {
                if (value != _swServerDate)
                {
                    _swServerDate = value;
                    this.OnPropertyChanged("SWServerDate");
                }
            }
        }

        /// <summary>
        /// Refetches the listing, then weights the three parts by 1000000, 1000 and 1. Server
        /// "2.3.15" gives 2003015 and assembly 2.3.9 gives 2003009, which returns
        /// NewVerisonAvaiable. Version.ToString(3) yields major.minor.build of the running
        /// assembly. The server string needs three numeric parts of at most 255, or the conversion
        /// throws uncaught.
        /// </summary>
        public UpdateState CheckSoftwareUpdate()
        {
            if (GetServerData())
            {
                if (UpdateSWAvaiable)
                {
                    string[] serverVer = SWServerVersion.Split('.');
                    string[] assemblyVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3).Split('.');

                    byte serverSwVer = Convert.ToByte(serverVer[0]);
                    byte serverSwRev = Convert.ToByte(serverVer[1]);
                    byte serverSwSubRev = Convert.ToByte(serverVer[2]);

                    byte assemblySwVer = Convert.ToByte(assemblyVer[0]);
                    byte assemblySwRev = Convert.ToByte(assemblyVer[1]);
                    byte assemblySwSubRev = Convert.ToByte(assemblyVer[2]);

                    int serverSwVerRevNumber = serverSwVer * 1000000 + serverSwRev * 1000 + serverSwSubRev;
                    int assemblySwVerRevNumber = assemblySwVer * 1000000 + assemblySwRev * 1000 + assemblySwSubRev;

                    if (serverSwVerRevNumber > assemblySwVerRevNumber)
                    {
                        return UpdateState.NewVerisonAvaiable;
                    }
                    else
                    {
                        return UpdateState.Updated;
                    }
                }
                else
                    return UpdateState.Unavaiabled;
            }
            else
                return UpdateState.Error;
        }

        private string _swDownloadMessage;
        public string SWDownloadMessage
        {
            get { return _swDownloadMessage; }
            set
            {
                if (value != _swDownloadMessage)
                {
                    _swDownloadMessage = value;
                    this.OnPropertyChanged("SWDownloadMessage");
                }
            }
        }

        /// <summary>
        /// Percentage from 0 to 100, copied from the download progress events.
        /// </summary>
        private double _swDownloadPerc;
        public double SWDownloadPerc
        {
            get { return _swDownloadPerc; }
            set
            {
                if (value != _swDownloadPerc)
                {
                    _swDownloadPerc = value;
                    this.OnPropertyChanged("SWDownloadPerc");
                }
            }
        }

        /// <summary>
        /// Archive name set by DownloadSoftware and read back by UnzipFileAndRun to locate the
        /// downloaded file.
        /// </summary>
        private string SW_FileName;

        /// <summary>
        /// Starts an asynchronous download and returns at once, with progress and completion
        /// arriving through the events attached below. The parts are joined without separators
        /// after byte parsing, so "2.03.15" yields "MC_User_Interface_2315_Setup.zip". The source
        /// address comes from Skin and does not depend on the version.
        /// </summary>
        public void DownloadSoftware()
        {
            WebClient client = new WebClient();

            string[] serverVer = SWServerVersion.Split('.');

            byte serverSwVer = Convert.ToByte(serverVer[0]);
            byte serverSwRev = Convert.ToByte(serverVer[1]);
            byte serverSwSubRev = Convert.ToByte(serverVer[2]);

            SW_FileName = "MC_User_Interface_" + serverSwVer + serverSwRev + serverSwSubRev + "_Setup.zip";
            var Uri = new Uri(Skin.Instance.BrandMainSwUri);
            client.DownloadFileAsync(Uri, CommonResources.Instance.DownloadFolder + @"\" + SW_FileName);

            client.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(SoftwareDownloadProgressChanged);
            client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(SoftwareDownloadFileCompleted);
        }

        /// <summary>
        /// On error it shows the message plus any inner message and stops. Otherwise it unpacks and
        /// runs the installer.
        /// </summary>
        private void SoftwareDownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message + "\n" + (e.Error.InnerException != null ? e.Error.InnerException.Message : string.Empty));
                return;
            }

            UnzipFileAndRun();
        }

        /// <summary>
        /// Sets both properties so bound UI shows a bar and a text such as "Downloading... 42%".
        /// </summary>
        private void SoftwareDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            SWDownloadPerc = e.ProgressPercentage;
            SWDownloadMessage = "Downloading... " + e.ProgressPercentage.ToString() + "%";
        }

        /// <summary>
        /// Extracts into a folder named from the version digits plus the current tick count, so
        /// each run gets a fresh directory. It expects the archive root to hold an installer named
        /// with the same digits, such as "MC_User_Interface_2315_Setup.Exe". It starts that
        /// installer and then shuts the application down.
        /// </summary>
        private void UnzipFileAndRun()
        {
            string[] serverVer = SWServerVersion.Split('.');

            byte serverSwVer = Convert.ToByte(serverVer[0]);
            byte serverSwRev = Convert.ToByte(serverVer[1]);
            byte serverSwSubRev = Convert.ToByte(serverVer[2]);

            string ticks = serverSwVer.ToString() + serverSwRev.ToString() + serverSwSubRev.ToString() + System.DateTime.Now.Ticks.ToString();
            string directoryPath = CommonResources.Instance.DownloadFolder + @"\" + ticks;
            string filePath = CommonResources.Instance.DownloadFolder + @"\" + SW_FileName;

            // The tick suffix already makes the name new each time, so the existence check rarely
            // matters.
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }

            try
            {
                System.IO.Compression.ZipFile.ExtractToDirectory(filePath, directoryPath);

                string guitilityFilename = @"\MC_User_Interface_" + serverSwVer.ToString() + serverSwRev.ToString() + serverSwSubRev.ToString() + @"_Setup.Exe"; 
                System.Diagnostics.Process.Start(directoryPath + guitilityFilename);

            Application.Current.Shutdown();
          }
          catch (Exception ex)
          {
            // Any failure while extracting or starting shows the full exception and opens the
            // download folder, so the archive can be reached by hand.
            MessageBox.Show(ex.ToString());
            System.Diagnostics.Process.Start(CommonResources.Instance.DownloadFolder);
          }
      }
   }
}
