/*
 * Drives the main window of a flowmeter configuration program: it loads user settings from an XML
 * file, starts the serial connection, checks a web service for software and firmware updates, and
 * exposes commands the view binds to. Device parameters live in the shared TargetVariablesFields
 * singleton. A backup writes selected fields as an XML list of VariableImage entries in a fixed
 * order. A restore reads that list back by index, writes each field through WriteEepromVariable,
 * then re-reads the file to compare. That index order is the file format shared by
 * WriteBackupFile, ReadBackupFile, CheckConverterBackup and CheckParameters, while other commands
 * enter suspend mode, hand the port to an external verificator and compose an information mail.
 */
using Garvavan.Forms;
using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using WPFLocalizeExtension.Engine;
using System.Windows.Controls;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Globalization;

namespace MC406_user_interface
{
    /// <summary>
    /// Derives from ObservableObject, whose OnPropertyChanged the bindable properties call with
    /// their own names as string literals. A renamed property needs its string changed as well, or
    /// the view stops receiving updates for it.
    /// </summary>
    public class MainWindowViewModel : ObservableObject
    {
        /// <summary>
        /// Backing fields for the four bindable properties below. They are assigned only inside the
        /// property setters, never directly, so every change goes through the equality test and the
        /// change notification.
        /// </summary>
        private string _updateButtonTxt;
        private Visibility _updateButtonVis;
        private Visibility _downloadBarVis;
        private Visibility _updateFWvis;

        /// <summary>
        /// Command instances, each created on the first read of its property and returned unchanged
        /// on later reads, so the view always binds to one object per command.
        /// </summary>
        private ICommand _updateCmd;
        private ICommand _suspendMode;
        private ICommand _startVerificator;
        private ICommand _saveBackup;
        private ICommand _loadBackup;
        private ICommand _cloneConverter;
        private ICommand _sendInfo;

        /// <summary>
        /// Lets the firmware message box appear once. It is cleared after the box is shown and set
        /// again only when the firmware check reports Updated, so repeated revision changes while a
        /// newer firmware is still pending do not reopen the box.
        /// </summary>
        private bool UpdatePopup = true;

        public MainWindowViewModel()
        {
            // Called before LoadIniFile, which builds its file path from CommonResources.Instance
            // values such as DataSolutionPath and IniFileName.
            CommonResources.Instance.DataSolutionInit();
            // Must run before the port check below. On success it copies the stored port name into
            // Properties.Settings.Default.SerialPortName, so the connection starts only when a
            // port name is present in the settings at that point; a failed load leaves that
            // setting as it was.
            LoadIniFile();

            // A null or empty port name leaves the connection unstarted; nothing else in this
            // class calls ConnectionManager.Instance.Start.
            if (Properties.Settings.Default.SerialPortName != null && Properties.Settings.Default.SerialPortName != string.Empty)
            {
                ConnectionManager.Instance.Start();
            }

            // ActiveSkin returns Skin.Instance, so this initializes the shared skin object rather
            // than one owned by this view model.
            ActiveSkin.InitSkin();

            // The firmware notice starts hidden and only FwRevision_PropertyChanged shows it, once
            // a newer firmware is reported.
            UpdateFWvis = Visibility.Collapsed;

            // Each change of the shared firmware revision field re-runs the firmware update check.
            // The handler is attached here and never removed in this class, so it lives as long as
            // the field keeps a reference to this view model.
            Fields.FwRevision.PropertyChanged += FwRevision_PropertyChanged;

            // Both download controls start hidden; StartUpdate later collapses the button and
            // shows the progress area when the user clicks.
            UpdateButtonVis = Visibility.Collapsed;
            DownloadBarVis = Visibility.Collapsed;

            // The software check runs once, synchronously, inside the constructor. Only the
            // NewVerisonAvaiable state changes the UI: the button text joins the server version
            // and date and the button becomes visible. Any other state leaves the button
            // collapsed.
            if (UpdateService.CheckSoftwareUpdate() == WebUpdateService.UpdateState.NewVerisonAvaiable)
            {
                UpdateButtonTxt = "Version " + UpdateService.SWServerVersion + " ("
                                  + UpdateService.SWServerDate + ") avaiable. Click here to download. ";
                UpdateButtonVis = Visibility.Visible;
            }
        }

        /// <summary>
        /// Handles PropertyChanged from the shared firmware revision field with two separate tests.
        /// A newer firmware while UpdatePopup is still set shows the message once and reveals the
        /// notice; an Updated state hides the notice and re-arms the popup. Any other state leaves
        /// both untouched. CheckFirmwareUpdate is called once for each test, so twice per event.
        /// </summary>
        private void FwRevision_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //if firmware update available show info
            if (UpdateService.CheckFirmwareUpdate() == WebUpdateService.UpdateState.NewVerisonAvaiable && UpdatePopup) 
            {
                // The message box is modal: the handler waits here until the user presses OK, and
                // only then shows the notice and clears the flag.
                MessageBox.Show("Version " + UpdateService.FWServerVersion + " (" + UpdateService.FWServerDate + ") avaiable\n - Go to FW UPDATE tab to download -",
                                "New Firmware Avaiable", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                UpdateFWvis = Visibility.Visible;
                UpdatePopup = false;
            }

            //if firmware update not available hide info
            if (UpdateService.CheckFirmwareUpdate() == WebUpdateService.UpdateState.Updated)
            {
                // Reaching Updated re-arms UpdatePopup, so a later newer release raises the
                // message again instead of staying silent.
                UpdateFWvis = Visibility.Collapsed;
                UpdatePopup = true;
            }
        }

        /// <summary>
        /// Text of the software update button, set only by the constructor. Like the other bindable
        /// properties here, the setter raises PropertyChanged only when the new value differs, so
        /// assigning the same text twice produces one notification.
        /// </summary>
        public string UpdateButtonTxt
        {
            get
            {
                return _updateButtonTxt;
            }
            set
            {
                if (value != _updateButtonTxt)
                {
                    _updateButtonTxt = value;
                    OnPropertyChanged("UpdateButtonTxt");
                }
            }
        }

        /// <summary>
        /// Visibility of the software update button: made visible by the constructor when a newer
        /// version exists, collapsed by StartUpdate once the download begins.
        /// </summary>
        public Visibility UpdateButtonVis
        {
            get
            {
                return _updateButtonVis;
            }
            set
            {
                if (value != _updateButtonVis)
                {
                    _updateButtonVis = value;
                    OnPropertyChanged("UpdateButtonVis");
                }
            }
        }

        /// <summary>
        /// Visibility of the download progress area. StartUpdate makes it visible and nothing in
        /// this class collapses it again after the constructor.
        /// </summary>
        public Visibility DownloadBarVis
        {
            get
            {
                return _downloadBarVis;
            }
            set
            {
                if (value != _downloadBarVis)
                {
                    _downloadBarVis = value;
                    OnPropertyChanged("DownloadBarVis");
                }
            }
        }

        /// <summary>
        /// Visibility of the firmware update notice, toggled only by FwRevision_PropertyChanged
        /// after the constructor collapses it.
        /// </summary>
        public Visibility UpdateFWvis
        {
            get
            {
                return _updateFWvis;
            }
            set
            {
                if (value != _updateFWvis)
                {
                    _updateFWvis = value;
                    OnPropertyChanged("UpdateFWvis");
                }
            }
        }

        /// <summary>
        /// Bound to the software update button; the lambda ignores the command parameter and always
        /// runs StartUpdate.
        /// </summary>
        public ICommand UpdateCmd
        {
            get
            {
                if (_updateCmd == null)
                {
                    _updateCmd = new RelayCommand(param => StartUpdate());
                }
                return _updateCmd;
            }
        }

        /// <summary>
        /// Collapses the button and shows the progress area before DownloadSoftware is called, so
        /// the button cannot be clicked a second time while the download runs.
        /// </summary>
        private void StartUpdate()
        {
            UpdateButtonVis = Visibility.Collapsed;
            DownloadBarVis = Visibility.Visible;
            UpdateService.DownloadSoftware();
        }

        /// <summary>
        /// Nothing is cached here: each read returns the shared WebUpdateService instance, the same
        /// one the constructor and the firmware handler query.
        /// </summary>
        public WebUpdateService UpdateService
        {
            get
            {
                return WebUpdateService.Instance;
            }
        }

        /// <summary>
        /// The shared device parameter fields. Every backup, restore and comparison in this class
        /// reads or writes through this same singleton, so its values are what the device view
        /// shows.
        /// </summary>
        public TargetVariablesFields Fields
        {
            get
            {
                return TargetVariablesFields.Instance;
            }
        }

        /// <summary>
        /// The shared skin object, initialized in the constructor through this property.
        /// </summary>
        public Skin ActiveSkin
        {
            get
            {
                return Skin.Instance;
            }
        }

        public string Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
                
            }
        }

        /// <summary>
        /// Reads the XML settings file from the local application data folder and copies each entry
        /// into CommonResources and, for culture and port, into application settings. A missing or
        /// unreadable file is reported by the outer catch before anything is assigned. A failure
        /// while deserializing or assigning is reported by the inner catch after closing the
        /// reader, and every assignment after the failing one is skipped.
        /// </summary>
        public void LoadIniFile()
        {
            // The three parts are joined by plain concatenation with no separator added, so any
            // backslash between the folder, DataSolutionPath and IniFileName has to be part of
            // those values.
            string filePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + CommonResources.Instance.DataSolutionPath + CommonResources.Instance.IniFileName;
            CommonResources.ConfigFile settings = new CommonResources.ConfigFile();
            XmlSerializer serializer = new XmlSerializer(typeof(CommonResources.ConfigFile));

            try
            {
                // Opening throws when the file is absent or locked; the outer catch then shows the
                // message and every CommonResources value keeps what it already held.
                TextReader textReader = new StreamReader(filePath);

                try
                {
                    // The deserialized object replaces the default instance created above; the
                    // assignments below only run when this succeeds.
                    settings = (CommonResources.ConfigFile)serializer.Deserialize(textReader);

                    CommonResources.Instance.TempUnit = settings._TempUnit;
                    CommonResources.Instance.CommExcEnable = settings._CommExcEnable;
                    CommonResources.Instance.AdvancedMode = settings._AdvancedMode;
                    CommonResources.Instance.FactoryMode = settings._FactoryMode;
                    CommonResources.Instance.ViewEvents = settings._ViewEvents;
                    CommonResources.Instance.UserLanguage = settings._UserLanguage;

                    CommonResources.Instance.LogsUnit = settings._LogsUnit;
                    CommonResources.Instance.LogsFlowUnit = settings._LogsFlowUnit;
                    CommonResources.Instance.LogsFlowTimebase = settings._LogsFlowTimebase;

                    // GetCultureInfo throws for an unknown culture name. The inner catch then
                    // shows the error, and the interval, port, folder, file type and separator
                    // assignments below are not made. A valid culture is saved into application
                    // settings at once.
                    Properties.Settings.Default.CurrentCulture = CultureInfo.GetCultureInfo(settings._UserLanguage);
                    Properties.Settings.Default.Save();

                    CommonResources.Instance.ConnectionPingInterval = settings._ConnectionPingInterval;
                    CommonResources.Instance.ConnectionWorkingInterval = settings._ConnectionWorkingInterval;

                    CommonResources.Instance.UserCommPort = settings._UserCommPort;
                    // The port also goes into application settings, where the constructor's port
                    // check and GoToSuspendMode read it. It is assigned after the Save call above,
                    // so here it only changes the in-memory setting.
                    Properties.Settings.Default.SerialPortName = settings._UserCommPort;

                    CommonResources.Instance.BackupFolder = settings._BackupFolder;
                    CommonResources.Instance.ConfFolder = settings._ConfFolder;
                    CommonResources.Instance.LogsFolder = settings._LogsFolder;
                    CommonResources.Instance.EventsFolder = settings._EventsFolder;
                    CommonResources.Instance.GraphFolder = settings._GraphFolder;
                    CommonResources.Instance.FirmwareFolder = settings._FirmwareFolder;
                    CommonResources.Instance.DownloadFolder = settings._DownloadFolder;

                    CommonResources.Instance.LogsFileType = settings._LogsFileType;
                    CommonResources.Instance.EventsFileType = settings._EventsFileType;
                    CommonResources.Instance.GraphFileType = settings._GraphFileType;

                    CommonResources.Instance.LogsSeparator = settings._LogsSeparator;
                    CommonResources.Instance.EventsSeparator = settings._EventsSeparator;
                    CommonResources.Instance.GraphSeparator = settings._GraphSeparator;

                    // Cleared last, once every value above has been copied from the file.
                    CommonResources.Instance.DataChanged = false;
                    textReader.Close();
                }
                catch (Exception ex)
                {
                    textReader.Close();
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Bound to the suspend command; the parameter is ignored and GoToSuspendMode always runs.
        /// </summary>
        public ICommand SuspendMode
        {
            get
            {
                if (_suspendMode == null)
                {
                    _suspendMode = new RelayCommand(param => GoToSuspendMode());
                }
                return _suspendMode;
            }
        }

        /// <summary>
        /// Asks for confirmation with localized text, then sends the enter-suspend command on the
        /// configured port through a CommandDialog. Any answer other than Yes does nothing.
        /// </summary>
        private void GoToSuspendMode()
        {
            // Both strings are looked up by resource key in the localization dictionary for its
            // current culture, and ToString is called directly on the returned object.
            String question = LocalizeDictionary.Instance.GetLocalizedObject("enterSuspendQuestionMsg", null, LocalizeDictionary.Instance.Culture).ToString();
            String msgTitle = LocalizeDictionary.Instance.GetLocalizedObject("enterSuspendMsg", null, LocalizeDictionary.Instance.Culture).ToString();

            if (MessageBox.Show(question, msgTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                // Create the Enter Suspend MOde command and add it to command queue.
                Command pEnterSuspendCmd;
                // The port name comes from application settings, the same value the constructor
                // checks before starting the connection.
                pEnterSuspendCmd = new EnterSuspendMode(Properties.Settings.Default.SerialPortName);

                // Execute the command.
                CommandDialog m_cmdDlg;
                m_cmdDlg = new CommandDialog(pEnterSuspendCmd, CommandDialog.outMsgLevel.MSG_LEV_MINIMAL_COMM);
                // exec is called before ShowDialog; ShowDialog then blocks this method until the
                // dialog is closed.
                m_cmdDlg.exec();
                m_cmdDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Bound to the verificator command; the parameter is ignored.
        /// </summary>
        public ICommand StartVerificator
        {
            get
            {
                if (_startVerificator == null)
                {
                    _startVerificator = new RelayCommand(param => StartVerificatorApp());
                }
                return _startVerificator;
            }
        }
        /// <summary>
        /// Launches the external verificator and then releases the serial port. A failed launch
        /// shows its message and keeps the connection.
        /// </summary>
        private void StartVerificatorApp()
        {
            // Process.Start receives the configured path as it is; a missing or invalid path
            // throws and lands in the catch below, which returns before the connection is touched.
            try
            {
                //Start verificator executable
                Process.Start(CommonResources.Instance.VerificatorPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            //close port so verificator can access port
            ConnectionManager.Instance.Stop();
        }

        /// <summary>
        /// Bound to the save-backup command; the parameter is ignored.
        /// </summary>
        public ICommand SaveBackup
        {
            get
            {
                if (_saveBackup == null)
                {
                    _saveBackup = new RelayCommand(param => SaveBackupToFile());
                }
                return _saveBackup;
            }
        }

        /// <summary>
        /// Proposes a file in the backup folder named from the converter and sensor identifiers
        /// plus a timestamp, asks before overwriting an existing file, and writes only when the
        /// dialog returns true. Cancel or closing the dialog gives false or null and nothing is
        /// written.
        /// </summary>
        private void SaveBackupToFile()
        {
            // Configure save file dialog box
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.InitialDirectory = CommonResources.Instance.BackupFolder;
            dlg.OverwritePrompt = true;
            dlg.DefaultExt = ".bkp"; // Default file extension
            // The three parts are joined by underscores; yyyyMMddHHmmss gives a 14-digit stamp
            // from year down to second, so backups of one device made at different times get
            // distinct names that sort in time order.
            dlg.FileName = string.Format("{0}_{1}_{2}", TargetVariablesFields.Instance.ConverterId.ValAsString, TargetVariablesFields.Instance.SensorId.ValAsString, DateTime.Now.ToString("yyyyMMddHHmmss"));

            // Filter pairs are label and pattern separated by bars: two choices, with backup files
            // listed first and so selected by default.
            dlg.Filter = "Backup file (*.bkp)|*.bkp|All files (*.*)|*.*"; // Filter files by extension

            // Show save file dialog box
            var result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                WriteBackupFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Builds a list of 92 VariableImage entries from the shared fields and serializes it as
        /// XML. The position of each entry is the file format: ReadBackupFile, CheckParameters and
        /// CheckConverterBackup read entries by index, so a new parameter has to be appended after
        /// NegPulseOutMode, never inserted, or every later index shifts. Any exception, including a
        /// failure to open the file, is shown in a message box.
        /// </summary>
        private void WriteBackupFile(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<VariableImage>));

            try
            {
                TextWriter textWriter = new StreamWriter(filename);

                List<VariableImage> variables = new List<VariableImage>();

                // Indices 0 to 24 start here in this exact order. Numeric fields pass their
                // current Value; GetVariableParams also copies ValAsString, which the restore uses
                // for floats and text.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.FlowrateTechUnit, TargetVariablesFields.Instance.FlowrateTechUnit.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.FlowrateTimeBase, TargetVariablesFields.Instance.FlowrateTimeBase.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.AccumulatorsTechUnit, TargetVariablesFields.Instance.AccumulatorsTechUnit.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.FlowrateNdigit, TargetVariablesFields.Instance.FlowrateNdigit.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.AccumulatorNdigit, TargetVariablesFields.Instance.AccumulatorNdigit.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.ProcessLogPeriod, TargetVariablesFields.Instance.ProcessLogPeriod.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.LowPowerMeasurePeriod, TargetVariablesFields.Instance.LowPowerMeasurePeriod.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.ExcitationPause, TargetVariablesFields.Instance.ExcitationPause.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.OffsetReg, TargetVariablesFields.Instance.OffsetReg.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.AwakeMeasurePeriod, TargetVariablesFields.Instance.AwakeMeasurePeriod.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.MainsLineFrequency, TargetVariablesFields.Instance.MainsLineFrequency.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.AdcGain, TargetVariablesFields.Instance.AdcGain.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SD24SamplingIndex, TargetVariablesFields.Instance.SD24SamplingIndex.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.InputStageStabTime, TargetVariablesFields.Instance.InputStageStabTime.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Cutoff, TargetVariablesFields.Instance.Cutoff.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Damping, TargetVariablesFields.Instance.Damping.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.DampingSlow, TargetVariablesFields.Instance.DampingSlow.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Bypass, TargetVariablesFields.Instance.Bypass.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.BypassCount, TargetVariablesFields.Instance.BypassCount.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Peakcut, TargetVariablesFields.Instance.Peakcut.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.PeakcutCount, TargetVariablesFields.Instance.PeakcutCount.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.FlowrateFullscale, TargetVariablesFields.Instance.FlowrateFullscale.Value));
                // Float fields are cast to uint, which drops the fraction (2.75 becomes 2). The
                // exact number survives only in ValAsString, and ReadBackupFile parses that text
                // rather than Value for every float entry.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SensorOffset, (uint)TargetVariablesFields.Instance.SensorOffset.Value));
                // Entries passed 0, KaRatio here and the text fields below, are restored from
                // ValAsString alone; their stored Value is always 0 in the file.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.KaRatio, 0));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SensorDiameter, TargetVariablesFields.Instance.SensorDiameter.Value));
                // Indices 25 and 26, sensor model and ID. CheckConverterBackup compares them
                // before a normal restore, and only a clone writes them back.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SensorModel, 0));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SensorId, 0));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SensorIsInsertion, TargetVariablesFields.Instance.SensorIsInsertion.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Insertion_sA_HI, (uint)TargetVariablesFields.Instance.Insertion_sA_HI.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Insertion_sA_LO, (uint)TargetVariablesFields.Instance.Insertion_sA_LO.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Insertion_sB_HI, (uint)TargetVariablesFields.Instance.Insertion_sB_HI.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Insertion_sB_LO, (uint)TargetVariablesFields.Instance.Insertion_sB_LO.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Insertion_sC_HI, (uint)TargetVariablesFields.Instance.Insertion_sC_HI.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Insertion_sC_LO, (uint)TargetVariablesFields.Instance.Insertion_sC_LO.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Insertion_sD_HI, (uint)TargetVariablesFields.Instance.Insertion_sD_HI.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Insertion_sD_LO, (uint)TargetVariablesFields.Instance.Insertion_sD_LO.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Insertion_Interp_Th, (uint)TargetVariablesFields.Instance.Insertion_Interp_Th.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.AlignmentCalibrationFactor, (uint)TargetVariablesFields.Instance.AlignmentCalibrationFactor.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.AlignmentOffset, (uint)TargetVariablesFields.Instance.AlignmentOffset.Value));
                // If the field holds a negative integer such as -3, the unchecked conversion
                // stores 4294967293, and the (short) cast in ReadBackupFile turns that back into
                // -3.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.TemperatureOffset, (uint)TargetVariablesFields.Instance.TemperatureOffset.Value));
                // Indices 40 to 42 hold converter ID, serial number and device name; a normal
                // restore requires them to match the connected converter, a clone writes them.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.ConverterId, 0));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.ConverterSerialNumber, 0));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.DeviceName, 0));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.PulseLength, TargetVariablesFields.Instance.PulseLength.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.PulseOutputTechUnit, TargetVariablesFields.Instance.PulseOutputTechUnit.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.PulseOutputVolume, TargetVariablesFields.Instance.PulseOutputVolume.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.CalibrationTemperature, TargetVariablesFields.Instance.CalibrationTemperature.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.CalibrationVoltage, TargetVariablesFields.Instance.CalibrationVoltage.Value));
                // Indices 48 to 50, calibration date, manufacturer and other features, are text
                // fields handled like 40 to 42.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.CalibrationDate, 0));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Manufacturer, 0));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.OtherFeatures, 0));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.EmptyPipeCfg, TargetVariablesFields.Instance.EmptyPipeCfg.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.EmptyPipeThreshold, TargetVariablesFields.Instance.EmptyPipeThreshold.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.EmptyPipeRelease, TargetVariablesFields.Instance.EmptyPipeRelease.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.EmptyPipeFreq, TargetVariablesFields.Instance.EmptyPipeFreq.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.EmptyPipeFreqFast, TargetVariablesFields.Instance.EmptyPipeFreqFast.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.WaterDetectMeasEnable, TargetVariablesFields.Instance.WaterDetectMeasEnable.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.WaterDetectMeasThreshold, TargetVariablesFields.Instance.WaterDetectMeasThreshold.Value));
                // Indices 58 to 63, these running totals and battery values, are saved, but
                // ReadBackupFile does not write them back and CheckParameters does not compare
                // them.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.TotalTimeInLowPower, TargetVariablesFields.Instance.TotalTimeInLowPower.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.TotalMeasuresCount, TargetVariablesFields.Instance.TotalMeasuresCount.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.TotalTimeAwake, TargetVariablesFields.Instance.TotalTimeAwake.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.TotaluAh, TargetVariablesFields.Instance.TotaluAh.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.LeftuAh, TargetVariablesFields.Instance.LeftuAh.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.BatteryAutosave, TargetVariablesFields.Instance.BatteryAutosave.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.PressureOption, TargetVariablesFields.Instance.PressureOption.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.PressureMeasurePeriod, TargetVariablesFields.Instance.PressureMeasurePeriod.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.EnergyOption, TargetVariablesFields.Instance.EnergyOption.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.TemperatureMeasurePeriod, TargetVariablesFields.Instance.TemperatureMeasurePeriod.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.DeltaTempMin, TargetVariablesFields.Instance.DeltaTempMin.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SpecificHeatCoeffA, (uint)TargetVariablesFields.Instance.SpecificHeatCoeffA.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SpecificHeatCoeffB, (uint)TargetVariablesFields.Instance.SpecificHeatCoeffB.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SpecificHeatCoeffC, (uint)TargetVariablesFields.Instance.SpecificHeatCoeffC.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SpecificHeatCoeffD, (uint)TargetVariablesFields.Instance.SpecificHeatCoeffD.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.DensityCoeffA, (uint)TargetVariablesFields.Instance.DensityCoeffA.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.DensityCoeffB, (uint)TargetVariablesFields.Instance.DensityCoeffB.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.DensityCoeffC, (uint)TargetVariablesFields.Instance.DensityCoeffC.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.DensityCoeffD, (uint)TargetVariablesFields.Instance.DensityCoeffD.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.TimeoutToMain, TargetVariablesFields.Instance.TimeoutToMain.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.WakeupPoweroff, TargetVariablesFields.Instance.WakeupPoweroff.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.PasswordTimeout, TargetVariablesFields.Instance.PasswordTimeout.Value));
                // Password is passed with no cast, and both restore and comparison also use its
                // stored Value uncast.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.Password, TargetVariablesFields.Instance.Password.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.GSM_Installed, TargetVariablesFields.Instance.GSM_Installed.Value));
                // Index 82. Restore and comparison accept files that end before it by testing the
                // list count first.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.SpecialVisualization, TargetVariablesFields.Instance.SpecialVisualization.Value));

                // Indices 83 to 90, the 4-20 mA group; the float entries among them are again
                // restored from their text.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.CalLev4mA, (uint)TargetVariablesFields.Instance.CalLev4mA.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.CalLev20mA, (uint)TargetVariablesFields.Instance.CalLev20mA.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.MeasFor420mA, TargetVariablesFields.Instance.MeasFor420mA.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.EnableRevFlowOn420mA, TargetVariablesFields.Instance.EnableRevFlowOn420mA.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.VelLevFor4mA, (uint)TargetVariablesFields.Instance.VelLevFor4mA.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.VelLevFor20mA, (uint)TargetVariablesFields.Instance.VelLevFor20mA.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.OutLowerLimit420mA, (uint)TargetVariablesFields.Instance.OutLowerLimit420mA.Value));
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.OutUpperLimit420mA, (uint)TargetVariablesFields.Instance.OutUpperLimit420mA.Value));
                // Index 91, the last entry. ReadBackupFile applies it only when the file holds 92
                // or more entries, so shorter files still load and the device keeps its current
                // mode.
                variables.Add(GetVariableParams(TargetVariablesFields.Instance.NegPulseOutMode, TargetVariablesFields.Instance.NegPulseOutMode.Value));

                // XmlSerializer writes the list in order, so a list position becomes the element
                // position in the file and the index on reading.
                serializer.Serialize(textWriter, variables);
                textWriter.Close();
                MessageBox.Show("Backup Completed");
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Snapshots one field into a serializable VariableImage. Address, size, data type, name
        /// and display text come from the field itself; Value comes from the caller, because the
        /// fields' own Value types differ (the restore assigns bytes, ushorts, shorts, floats and
        /// strings) while the image holds a uint.
        /// </summary>
        private VariableImage GetVariableParams(IEEPROMvariable ParToSave, uint Value)
        {
            VariableImage ParPntr = new VariableImage();

            ParPntr.Address = ParToSave.Address;
            ParPntr.Size = ParToSave.Size;
            ParPntr.DataType = ParToSave.DataType;
            ParPntr.Name = ParToSave.Name;
            ParPntr.ValAsString = ParToSave.ValAsString;
            // The caller supplies this, so for float and text fields it can differ from what
            // ValAsString shows.
            ParPntr.Value = Value;

            return ParPntr;
        }

        /// <summary>
        /// Bound to the load-backup command; the parameter is ignored.
        /// </summary>
        public ICommand LoadBackup
        {
            get
            {
                if (_loadBackup == null)
                {
                    _loadBackup = new RelayCommand(param => LoadBackupFromFile());
                }
                return _loadBackup;
            }
        }

        /// <summary>
        /// Normal restore: after the user picks a file, CheckConverterBackup has to confirm that
        /// the file belongs to the connected sensor and converter. Only then is the file applied
        /// with options_clone false and re-read by CheckParameters. A mismatch shows its reason
        /// inside CheckConverterBackup and nothing is written.
        /// </summary>
        private void LoadBackupFromFile()
        {
            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.InitialDirectory = CommonResources.Instance.BackupFolder;
            dlg.DefaultExt = ".bkp"; // Default file extension
            dlg.Filter = "Backup file (*.bkp)|*.bkp|All files (*.*)|*.*"; // Filter files by extension

            // Show open file dialog box
            var result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                //Check Sensor ID and Converter ID
                if (CheckConverterBackup(dlg.FileName))
                {
                    // Open document
                    ReadBackupFile(dlg.FileName, false);

                    //Check backup is ok
                    if (CheckParameters(dlg.FileName))
                    {
                        // Success means every entry CheckParameters compares now equals the value
                        // held by the shared fields.
                        MessageBox.Show("Backup Loading Success!");
                    }
                    else
                    {
                        MessageBox.Show("Backup Loading Failed!");
                    }
                }
            }
        }

        /// <summary>
        /// Clonar converter e options
        /// </summary>
        public ICommand CloneConverter
        {
            get
            {
                if (_cloneConverter == null)
                {
                    // Bound to the clone command; the parameter is ignored.
                    _cloneConverter = new RelayCommand(param => LoadCloneFromFile());
                }
                return _cloneConverter;
            }
        }

        /// <summary>
        /// Same dialog as LoadBackupFromFile but without the identity check, and the file is
        /// applied with options_clone true, so sensor model and ID, converter ID, serial number,
        /// device name, calibration date, manufacturer and other features are written as well.
        /// CheckParameters then compares those identity fields against the values just written.
        /// </summary>
        private void LoadCloneFromFile()
        {
            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.InitialDirectory = CommonResources.Instance.BackupFolder;
            dlg.DefaultExt = ".bkp"; // Default file extension
            dlg.Filter = "Backup file (*.bkp)|*.bkp|All files (*.*)|*.*"; // Filter files by extension

            // Show open file dialog box
            var result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // Open document
                ReadBackupFile(dlg.FileName, true);

                //Check backup is ok
                if (CheckParameters(dlg.FileName))
                {
                    MessageBox.Show("Cloning Success!");
                }
                else
                {
                    MessageBox.Show("Cloning Failed!");
                }
            }
        }

        /// <summary>
        /// Check if the backup is from the same flowmeter
        /// </summary>
        bool CheckConverterBackup(string File)
        {
            // Reads the file and compares eight identity entries in turn, 25, 26, 40, 41, 42, 48,
            // 49 and 50, with the current fields' ValAsString. The first mismatch shows which
            // entry differs together with the value the file requires, and returns false without
            // checking the rest.
            bool result = false;

            List<VariableImage> variables = new List<VariableImage>();

            XmlSerializer serializer = new XmlSerializer(typeof(List<VariableImage>));

            TextReader textReader = new StreamReader(File);
            try
            {
                // Closed right after reading; the comparisons below use only the in-memory list.
                variables = (List<VariableImage>)serializer.Deserialize(textReader);
                textReader.Close();

                //compare sensor model and ID
                if (variables[25].ValAsString.Equals(TargetVariablesFields.Instance.SensorModel.ValAsString))
                {
                    // Indices follow the WriteBackupFile order: 25 is the sensor model, 26 the
                    // sensor ID.
                    result = true;
                }
                else
                {
                    // string.Equals is ordinal and case-sensitive, so a model that differs only in
                    // letter case is rejected with this message.
                    MessageBox.Show("Sensor Model is incorrect: required " + variables[25].ValAsString, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }

                if (variables[26].ValAsString.Equals(TargetVariablesFields.Instance.SensorId.ValAsString))
                {
                    result = true;
                }
                else
                {
                    MessageBox.Show("Sensor Part Number is incorrect: required " + variables[26].ValAsString, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }

                //Compare inverter Info
                if (variables[40].ValAsString.Equals(TargetVariablesFields.Instance.ConverterId.ValAsString))
                {
                    // Index 40 converter ID, then 41 serial number and 42 device name, all
                    // compared as text.
                    result = true;
                }
                else
                {
                    MessageBox.Show("Converter Part Number is incorrect: required " + variables[40].ValAsString, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }

                if (variables[41].ValAsString.Equals(TargetVariablesFields.Instance.ConverterSerialNumber.ValAsString))
                {
                    result = true;
                }
                else
                {
                    MessageBox.Show("Converter Serial Number is incorrect: required " + variables[41].ValAsString, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }

                if (variables[42].ValAsString.Equals(TargetVariablesFields.Instance.DeviceName.ValAsString))
                {
                    result = false;
                }
                else
                {
                    MessageBox.Show("Device Name is incorrect: required " + variables[42].ValAsString, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }

                //Calibration and Manufacturing date
                if (variables[48].ValAsString.Equals(TargetVariablesFields.Instance.CalibrationDate.ValAsString))
                {
                    // Indices 48 to 50: calibration date, manufacturer and other features.
                    result = true;
                }
                else
                {
                    MessageBox.Show("Calibration Date is incorrect: required " + variables[48].ValAsString, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                if (variables[49].ValAsString.Equals(TargetVariablesFields.Instance.Manufacturer.ValAsString))
                {
                    result = true;
                }
                else
                {
                    MessageBox.Show("Manufacturer is incorrect: required " + variables[49].ValAsString, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                if (variables[50].ValAsString.Equals(TargetVariablesFields.Instance.OtherFeatures.ValAsString))
                {
                    result = true;
                }
                else
                {
                    MessageBox.Show("Other Features is incorrect: required " + variables[50].ValAsString, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Reached on deserialization failures and on files with fewer than 51 entries,
                // where an index throws; the message shown is the exception's own text.
                textReader.Close();
                MessageBox.Show(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Load all the memory from the file.
        /// </summary>
        /// <param name="File"></param>
        /// <param name="options_clone">Clone options flag, set to true to clone converter and options, only for factory settings</param>
        private void ReadBackupFile(string File, bool options_clone)
        {
            // Applies the file in a fixed order: each field gets its Value from the entry at the
            // index WriteBackupFile used, then WriteEepromVariable is called for that field, so a
            // field is sent only after its new value is set. An exception stops the sequence
            // there: fields already written stay written and the rest keep their previous values.
            List<VariableImage> variables = new List<VariableImage>();

            XmlSerializer serializer = new XmlSerializer(typeof(List<VariableImage>));

            TextReader textReader = new StreamReader(File);

            try
            {
                variables = (List<VariableImage>)serializer.Deserialize(textReader);
                textReader.Close();

                // Integer entries are narrowed from the stored uint with no range check: a stored
                // 300 read into a byte field becomes 44, that is 300 minus 256.
                TargetVariablesFields.Instance.FlowrateTechUnit.Value = (byte)variables[0].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateTechUnit);

                TargetVariablesFields.Instance.FlowrateTimeBase.Value = (byte)variables[1].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateTimeBase);

                TargetVariablesFields.Instance.AccumulatorsTechUnit.Value = (byte)variables[2].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AccumulatorsTechUnit);

                TargetVariablesFields.Instance.FlowrateNdigit.Value = (byte)variables[3].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateNdigit);

                TargetVariablesFields.Instance.AccumulatorNdigit.Value = (byte)variables[4].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AccumulatorNdigit);

                TargetVariablesFields.Instance.ProcessLogPeriod.Value = (byte)variables[5].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.ProcessLogPeriod);

                TargetVariablesFields.Instance.LowPowerMeasurePeriod.Value = (byte)variables[6].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.LowPowerMeasurePeriod);

                TargetVariablesFields.Instance.ExcitationPause.Value = (byte)variables[7].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.ExcitationPause);

                TargetVariablesFields.Instance.OffsetReg.Value = (byte)variables[8].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.OffsetReg);

                // Index 9 is a ushort field; values above 65535 wrap in the same way.
                TargetVariablesFields.Instance.AwakeMeasurePeriod.Value = (ushort)variables[9].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AwakeMeasurePeriod);

                TargetVariablesFields.Instance.MainsLineFrequency.Value = (byte)variables[10].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.MainsLineFrequency);

                TargetVariablesFields.Instance.AdcGain.Value = (byte)variables[11].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AdcGain);

                TargetVariablesFields.Instance.SD24SamplingIndex.Value = (byte)variables[12].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SD24SamplingIndex);

                TargetVariablesFields.Instance.InputStageStabTime.Value = (ushort)variables[13].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.InputStageStabTime);

                TargetVariablesFields.Instance.Cutoff.Value = (ushort)variables[14].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Cutoff);

                TargetVariablesFields.Instance.Damping.Value = (ushort)variables[15].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Damping);

                TargetVariablesFields.Instance.DampingSlow.Value = (ushort)variables[16].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.DampingSlow);

                TargetVariablesFields.Instance.Bypass.Value = (byte)variables[17].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Bypass);

                TargetVariablesFields.Instance.BypassCount.Value = (byte)variables[18].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.BypassCount);

                TargetVariablesFields.Instance.Peakcut.Value = (byte)variables[19].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Peakcut);

                TargetVariablesFields.Instance.PeakcutCount.Value = (byte)variables[20].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PeakcutCount);

                TargetVariablesFields.Instance.FlowrateFullscale.Value = (byte)variables[21].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateFullscale);

                //SensorOffset
                TargetVariablesFields.Instance.SensorOffset.Value = (float)Convert.ToDouble(variables[22].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SensorOffset);

                // Floats come from the saved text, not from Value: commas become points and the
                // text is parsed with the invariant culture, so "0,125" and "0.125" both give
                // 0.125. KaRatio was saved with Value 0, so this parse is its only source. Text
                // that still fails to parse throws and ends the restore.
                TargetVariablesFields.Instance.KaRatio.Value = (float)Convert.ToDouble(variables[23].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.KaRatio);

                TargetVariablesFields.Instance.SensorDiameter.Value = (ushort)variables[24].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SensorDiameter);

                //Clone options
                if (options_clone)
                {
                    // Only a clone overwrites the sensor identity; a normal restore has already
                    // required these entries to match in CheckConverterBackup.
                    TargetVariablesFields.Instance.SensorModel.Value = variables[25].ValAsString;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SensorModel);

                    TargetVariablesFields.Instance.SensorId.Value = variables[26].ValAsString;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SensorId);
                }

                TargetVariablesFields.Instance.SensorIsInsertion.Value = (byte)variables[27].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SensorIsInsertion);

                // Indices 28 to 38 are floats and all go through the same text parse.
                TargetVariablesFields.Instance.Insertion_sA_HI.Value = (float)Convert.ToDouble(variables[28].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Insertion_sA_HI);

                TargetVariablesFields.Instance.Insertion_sA_LO.Value = (float)Convert.ToDouble(variables[29].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Insertion_sA_LO);

                TargetVariablesFields.Instance.Insertion_sB_HI.Value = (float)Convert.ToDouble(variables[30].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Insertion_sB_HI);

                TargetVariablesFields.Instance.Insertion_sB_LO.Value = (float)Convert.ToDouble(variables[31].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Insertion_sB_LO);

                TargetVariablesFields.Instance.Insertion_sC_HI.Value = (float)Convert.ToDouble(variables[32].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Insertion_sC_HI);

                TargetVariablesFields.Instance.Insertion_sC_LO.Value = (float)Convert.ToDouble(variables[33].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Insertion_sC_LO);

                TargetVariablesFields.Instance.Insertion_sD_HI.Value = (float)Convert.ToDouble(variables[34].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Insertion_sD_HI);

                TargetVariablesFields.Instance.Insertion_sD_LO.Value = (float)Convert.ToDouble(variables[35].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Insertion_sD_LO);

                TargetVariablesFields.Instance.Insertion_Interp_Th.Value = (float)Convert.ToDouble(variables[36].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Insertion_Interp_Th);

                TargetVariablesFields.Instance.AlignmentCalibrationFactor.Value = (float)Convert.ToDouble(variables[37].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AlignmentCalibrationFactor);

                TargetVariablesFields.Instance.AlignmentOffset.Value = (float)Convert.ToDouble(variables[38].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AlignmentOffset);

                // TemperatureOffset is the one field narrowed to short, reversing the uint
                // conversion done when saving.
                TargetVariablesFields.Instance.TemperatureOffset.Value = (short)variables[39].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.TemperatureOffset);

                //Clone Options
                if (options_clone)
                {
                    // Converter identity, indices 40 to 42, is written only for a clone.
                    TargetVariablesFields.Instance.ConverterId.Value = variables[40].ValAsString;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.ConverterId);

                    // The serial number is parsed from its text as an unsigned 32-bit integer;
                    // text with a sign, decimals or too many digits throws and ends the restore
                    // here.
                    TargetVariablesFields.Instance.ConverterSerialNumber.Value = Convert.ToUInt32(variables[41].ValAsString, CultureInfo.InvariantCulture);
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.ConverterSerialNumber);

                    TargetVariablesFields.Instance.DeviceName.Value = variables[42].ValAsString;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.DeviceName);
                }

                TargetVariablesFields.Instance.PulseLength.Value = (ushort)variables[43].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PulseLength);

                TargetVariablesFields.Instance.PulseOutputTechUnit.Value = (byte)variables[44].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PulseOutputTechUnit);

                TargetVariablesFields.Instance.PulseOutputVolume.Value = (ushort)variables[45].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PulseOutputVolume);

                // Stored last in the file at index 91 but applied here with the pulse settings;
                // files with fewer than 92 entries skip it.
                if (variables.Count >= 92)
                {
                    TargetVariablesFields.Instance.NegPulseOutMode.Value = (byte)variables[91].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.NegPulseOutMode);
                }

                // Indices 46 and 47, both narrowed to byte.
                TargetVariablesFields.Instance.CalibrationTemperature.Value = (byte)variables[46].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.CalibrationTemperature);

                TargetVariablesFields.Instance.CalibrationVoltage.Value = (byte)variables[47].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.CalibrationVoltage);

                // Calibration date, manufacturer and other features, indices 48 to 50, are written
                // only for a clone.
                if (options_clone)
                {
                    TargetVariablesFields.Instance.CalibrationDate.Value = variables[48].ValAsString;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.CalibrationDate);
                    TargetVariablesFields.Instance.Manufacturer.Value = variables[49].ValAsString;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Manufacturer);
                    TargetVariablesFields.Instance.OtherFeatures.Value = variables[50].ValAsString;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.OtherFeatures);
                }

                // Indices 51 to 57 follow; after them the restore jumps to 64, so entries 58 to 63
                // in the file are not applied.
                TargetVariablesFields.Instance.EmptyPipeCfg.Value = (byte)variables[51].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EmptyPipeCfg);
                TargetVariablesFields.Instance.EmptyPipeThreshold.Value = (ushort)variables[52].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EmptyPipeThreshold);
                TargetVariablesFields.Instance.EmptyPipeRelease.Value = (byte)variables[53].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EmptyPipeRelease);
                TargetVariablesFields.Instance.EmptyPipeFreq.Value = (ushort)variables[54].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EmptyPipeFreq);
                TargetVariablesFields.Instance.EmptyPipeFreqFast.Value = (byte)variables[55].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EmptyPipeFreqFast);

                TargetVariablesFields.Instance.WaterDetectMeasEnable.Value = (byte)variables[56].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.WaterDetectMeasEnable);
                TargetVariablesFields.Instance.WaterDetectMeasThreshold.Value = (ushort)variables[57].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.WaterDetectMeasThreshold);

                // Indices 64 to 68, each narrowed to byte.
                TargetVariablesFields.Instance.PressureOption.Value = (byte)variables[64].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PressureOption);
                TargetVariablesFields.Instance.PressureMeasurePeriod.Value = (byte)variables[65].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PressureMeasurePeriod);
                TargetVariablesFields.Instance.EnergyOption.Value = (byte)variables[66].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EnergyOption);
                TargetVariablesFields.Instance.TemperatureMeasurePeriod.Value = (byte)variables[67].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.TemperatureMeasurePeriod);
                TargetVariablesFields.Instance.DeltaTempMin.Value = (byte)variables[68].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.DeltaTempMin);


                // Heat and density coefficients, indices 69 to 76, parsed from their text like the
                // other floats.
                TargetVariablesFields.Instance.SpecificHeatCoeffA.Value = (float)Convert.ToDouble(variables[69].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SpecificHeatCoeffA);

                TargetVariablesFields.Instance.SpecificHeatCoeffB.Value = (float)Convert.ToDouble(variables[70].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SpecificHeatCoeffB);

                TargetVariablesFields.Instance.SpecificHeatCoeffC.Value = (float)Convert.ToDouble(variables[71].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SpecificHeatCoeffC);

                TargetVariablesFields.Instance.SpecificHeatCoeffD.Value = (float)Convert.ToDouble(variables[72].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SpecificHeatCoeffD);

                TargetVariablesFields.Instance.DensityCoeffA.Value = (float)Convert.ToDouble(variables[73].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.DensityCoeffA);

                TargetVariablesFields.Instance.DensityCoeffB.Value = (float)Convert.ToDouble(variables[74].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.DensityCoeffB);

                TargetVariablesFields.Instance.DensityCoeffC.Value = (float)Convert.ToDouble(variables[75].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.DensityCoeffC);

                TargetVariablesFields.Instance.DensityCoeffD.Value = (float)Convert.ToDouble(variables[76].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.DensityCoeffD);

                // Indices 77 to 81.
                TargetVariablesFields.Instance.TimeoutToMain.Value = (ushort)variables[77].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.TimeoutToMain);
                TargetVariablesFields.Instance.WakeupPoweroff.Value = (byte)variables[78].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.WakeupPoweroff);
                TargetVariablesFields.Instance.PasswordTimeout.Value = (ushort)variables[79].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PasswordTimeout);
                // Assigned with no narrowing cast, unlike the fields around it.
                TargetVariablesFields.Instance.Password.Value = variables[80].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Password);
                TargetVariablesFields.Instance.GSM_Installed.Value = (byte)variables[81].Value;
                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.GSM_Installed);
                // Files that end before index 82 skip this field and the device keeps its current
                // value.
                if (variables.Count >= 83)
                {
                    TargetVariablesFields.Instance.SpecialVisualization.Value = (byte)variables[82].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SpecialVisualization);
                }

                // The 4-20 mA group, indices 83 to 90: the floats are restored from their text, as
                // the other floats are.
                if (variables.Count >= 84)
                {
                    TargetVariablesFields.Instance.CalLev4mA.Value = (float)Convert.ToDouble(variables[83].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.CalLev4mA);
                    TargetVariablesFields.Instance.CalLev20mA.Value = (float)Convert.ToDouble(variables[84].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.CalLev20mA);
                    TargetVariablesFields.Instance.MeasFor420mA.Value = (byte)variables[85].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.MeasFor420mA);
                    TargetVariablesFields.Instance.EnableRevFlowOn420mA.Value = (byte)variables[86].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EnableRevFlowOn420mA);
                    TargetVariablesFields.Instance.VelLevFor4mA.Value = (float)Convert.ToDouble(variables[87].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.VelLevFor4mA);
                    TargetVariablesFields.Instance.VelLevFor20mA.Value = (float)Convert.ToDouble(variables[88].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.VelLevFor20mA);
                    TargetVariablesFields.Instance.OutLowerLimit420mA.Value = (float)Convert.ToDouble(variables[89].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.OutLowerLimit420mA);
                    TargetVariablesFields.Instance.OutUpperLimit420mA.Value = (float)Convert.ToDouble(variables[90].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.OutUpperLimit420mA);
                }

            }
            catch (Exception ex)
            {
                // Shows the first failure; nothing after it is written. Closing here covers
                // failures inside Deserialize, where the Close above was not reached.
                textReader.Close();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// To test if the parameters are Ok
        /// </summary>
        public bool CheckParameters(string File)
        {
            // Re-reads the file and compares it with what the shared fields hold after
            // ReadBackupFile, using the same casts and text parsing. A value narrowed on restore
            // therefore compares equal to its narrowed form: a byte field given 300 holds 44, and
            // (byte)300 is 44. The first difference returns false without a message; read, index
            // or parse errors show a message and also return false.
            List<VariableImage> variables = new List<VariableImage>();

            XmlSerializer serializer = new XmlSerializer(typeof(List<VariableImage>));

            try
            {
                TextReader textReader = new StreamReader(File);

                try
                {
                    variables = (List<VariableImage>)serializer.Deserialize(textReader);
                    textReader.Close();

                    // Each test mirrors a step of ReadBackupFile, index by index and with the same
                    // cast.
                    if (TargetVariablesFields.Instance.FlowrateTechUnit.Value != (byte)variables[0].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.FlowrateTimeBase.Value != (byte)variables[1].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.AccumulatorsTechUnit.Value != (byte)variables[2].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.FlowrateNdigit.Value != (byte)variables[3].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.AccumulatorNdigit.Value != (byte)variables[4].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.ProcessLogPeriod.Value != (byte)variables[5].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.LowPowerMeasurePeriod.Value != (byte)variables[6].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.ExcitationPause.Value != (byte)variables[7].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.OffsetReg.Value != (byte)variables[8].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.AwakeMeasurePeriod.Value != (ushort)variables[9].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.MainsLineFrequency.Value != (byte)variables[10].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.AdcGain.Value != (byte)variables[11].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.SD24SamplingIndex.Value != (byte)variables[12].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.InputStageStabTime.Value != (ushort)variables[13].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.Cutoff.Value != (ushort)variables[14].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.Damping.Value != (ushort)variables[15].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.DampingSlow.Value != (ushort)variables[16].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.Bypass.Value != (byte)variables[17].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.BypassCount.Value != (byte)variables[18].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.Peakcut.Value != (byte)variables[19].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.PeakcutCount.Value != (byte)variables[20].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.FlowrateFullscale.Value != (byte)variables[21].Value)
                    {
                        return false;
                    }

                    // Float comparison is exact, but both sides come from the same parse of the
                    // same text, so a field left as ReadBackupFile set it compares equal.
                    if (TargetVariablesFields.Instance.SensorOffset.Value != (float)Convert.ToDouble(variables[22].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.KaRatio.Value != (float)Convert.ToDouble(variables[23].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.SensorDiameter.Value != (ushort)variables[24].Value)
                    {
                        return false;
                    }

                    // String fields use ordinal Equals against the saved text; in both load paths
                    // these entries were matched or written earlier in the same load.
                    if (TargetVariablesFields.Instance.SensorModel.Value.Equals(variables[25].ValAsString) == false)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.SensorId.Value.Equals(variables[26].ValAsString) == false)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.SensorIsInsertion.Value != (byte)variables[27].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.Insertion_sA_HI.Value != (float)Convert.ToDouble(variables[28].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.Insertion_sA_LO.Value != (float)Convert.ToDouble(variables[29].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.Insertion_sB_HI.Value != (float)Convert.ToDouble(variables[30].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.Insertion_sB_LO.Value != (float)Convert.ToDouble(variables[31].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.Insertion_sC_HI.Value != (float)Convert.ToDouble(variables[32].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.Insertion_sC_LO.Value != (float)Convert.ToDouble(variables[33].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.Insertion_sD_HI.Value != (float)Convert.ToDouble(variables[34].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.Insertion_sD_LO.Value != (float)Convert.ToDouble(variables[35].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.Insertion_Interp_Th.Value != (float)Convert.ToDouble(variables[36].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.AlignmentCalibrationFactor.Value != (float)Convert.ToDouble(variables[37].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.AlignmentOffset.Value != (float)Convert.ToDouble(variables[38].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.TemperatureOffset.Value != (short)variables[39].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.ConverterId.Value.Equals(variables[40].ValAsString) == false)
                    {
                        return false;
                    }
                    // The serial number is compared through its text form, ValAsString, rather
                    // than through the number ReadBackupFile parsed.
                    if (TargetVariablesFields.Instance.ConverterSerialNumber.ValAsString.Equals(variables[41].ValAsString) == false)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.DeviceName.Value.Equals(variables[42].ValAsString) == false)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.PulseLength.Value != (ushort)variables[43].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.PulseOutputTechUnit.Value != (byte)variables[44].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.PulseOutputVolume.Value != (ushort)variables[45].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.CalibrationTemperature.Value != (byte)variables[46].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.CalibrationVoltage.Value != (byte)variables[47].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.CalibrationDate.Value.Equals(variables[48].ValAsString) == false)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.Manufacturer.Value.Equals(variables[49].ValAsString) == false)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.OtherFeatures.Value.Equals(variables[50].ValAsString) == false)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.EmptyPipeCfg.Value != (byte)variables[51].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.EmptyPipeThreshold.Value != (ushort)variables[52].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.EmptyPipeRelease.Value != (byte)variables[53].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.EmptyPipeFreq.Value != (ushort)variables[54].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.EmptyPipeFreqFast.Value != (byte)variables[55].Value)
                    {
                        return false;
                    }

                    if (TargetVariablesFields.Instance.WaterDetectMeasEnable.Value != (byte)variables[56].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.WaterDetectMeasThreshold.Value != (ushort)variables[57].Value)
                    {
                        return false;
                    }

                    // As in ReadBackupFile, entries 58 to 63 are skipped and comparison resumes at
                    // 64.
                    if (TargetVariablesFields.Instance.PressureOption.Value != (byte)variables[64].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.PressureMeasurePeriod.Value != (byte)variables[65].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.EnergyOption.Value != (byte)variables[66].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.TemperatureMeasurePeriod.Value != (byte)variables[67].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.DeltaTempMin.Value != (byte)variables[68].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.SpecificHeatCoeffA.Value != (float)Convert.ToDouble(variables[69].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.SpecificHeatCoeffB.Value != (float)Convert.ToDouble(variables[70].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.SpecificHeatCoeffC.Value != (float)Convert.ToDouble(variables[71].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.SpecificHeatCoeffD.Value != (float)Convert.ToDouble(variables[72].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.DensityCoeffA.Value != (float)Convert.ToDouble(variables[73].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.DensityCoeffB.Value != (float)Convert.ToDouble(variables[74].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.DensityCoeffC.Value != (float)Convert.ToDouble(variables[75].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.DensityCoeffD.Value != (float)Convert.ToDouble(variables[76].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture))
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.TimeoutToMain.Value != (ushort)variables[77].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.WakeupPoweroff.Value != (byte)variables[78].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.PasswordTimeout.Value != (ushort)variables[79].Value)
                    {
                        return false;
                    }
                    // Compared with no cast, matching how ReadBackupFile assigned it.
                    if (TargetVariablesFields.Instance.Password.Value != variables[80].Value)
                    {
                        return false;
                    }
                    if (TargetVariablesFields.Instance.GSM_Installed.Value != (byte)variables[81].Value)
                    {
                        return false;
                    }
                    // Comparison ends at index 82, so a true result says nothing about the 4-20 mA
                    // group or the entry at index 91.
                    if (variables.Count >= 83)
                    {
                        if (TargetVariablesFields.Instance.SpecialVisualization.Value != (byte)variables[82].Value)
                        {
                            return false;
                        }
                    }

                    
                    // Reached only when every comparison above matched.
                    return true;
                }
                catch (Exception ex)
                {
                    // Inner catch: a deserialization failure, a short list or a text that fails to
                    // parse. The reader is closed here because the Close above may not have run.
                    textReader.Close();
                    MessageBox.Show(ex.Message);
                    return false;
                }
            }
            catch (Exception e)
            {
                // Outer catch: the file could not be opened.
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Bound to the send-info command; the parameter is ignored.
        /// </summary>
        public ICommand SendInfo
        {
            get
            {
                if (_sendInfo == null)
                {
                    _sendInfo = new RelayCommand(param => SendFlowmeterInfo());
                }
                return _sendInfo;
            }
        }

        /// <summary>
        /// Builds a mailto link whose subject names the converter ID and whose body lists
        /// converter, sensor and calibration details plus this program's version, then hands it to
        /// Process.Start.
        /// </summary>
        private void SendFlowmeterInfo()
        {
            string mailAddress = "";
            string subject = "Flowmeter " + TargetVariablesFields.Instance.ConverterId.ValAsString
                             + " info";
            // %0D%0A and %09 are the percent-encoded carriage return plus line feed and tab, so
            // the body keeps its line breaks and column alignment once the mail program decodes
            // the link. Labels get one, two or three tabs depending on their length so that the
            // values line up.
            String LFEED = "%0D%0A";
            String HTAB = "%09";
            String HTAB2 = "%09%09";
            String HTAB3 = "%09%09%09";
            // The firmware version is FwVersion and FwRevision joined by a point, and the last
            // line appends the same three-part assembly version the Version property shows.
            String body = "CONVERTER -------------------------------------------------------" + LFEED +
                          "   Model: " + HTAB2 + TargetVariablesFields.Instance.DeviceName.ValAsString + LFEED +
                          "   Part N.: " + HTAB2 + TargetVariablesFields.Instance.ConverterId.ValAsString + LFEED +
                          "   Firmware Ver: " + HTAB +
                          TargetVariablesFields.Instance.FwVersion.ValAsString + "." +
                          TargetVariablesFields.Instance.FwRevision.ValAsString + LFEED +
                          "SENSOR ------------------------------------------------------------" + LFEED +
                          "   Model: " + HTAB2 + TargetVariablesFields.Instance.SensorModel.ValAsString + LFEED +
                          "   Part N.: " + HTAB2 + TargetVariablesFields.Instance.SensorId.ValAsString + LFEED +
                          "CALIBRATION INFO ----------------------------------------------" + LFEED +
                          "   KA: " + HTAB3 + TargetVariablesFields.Instance.KaRatio.ValAsString + LFEED +
                          "   Diameter: " + HTAB2 + TargetVariablesFields.Instance.SensorDiameter.ValAsString + LFEED +
                          "   Calibration Date: " + HTAB + TargetVariablesFields.Instance.CalibrationDate.Value + LFEED + LFEED +
                          "MC406 User Interface Version---------------------- " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);

            try
            {
                // If starting the mailto link fails, the catch shows the error with its own title
                // and nothing else happens.
                Process.Start("mailto:" + mailAddress + "?subject=" + subject + "&body=" + body);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Send Mail Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

        }
    }
}
