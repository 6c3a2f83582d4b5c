/*
 * Keeps the GSM page's shared state and most of its repetitive bindings. The constructor builds an
 * empty GSM_Configuration, a one-second DispatcherTimer, the contact rows and four schedulers.
 * New, load and save route through ShowConfiguration and StoreContacts, which move values between
 * the bound properties and Configuration, and XmlSerializer reads and writes the .gsm file. Each
 * scheduler keeps bit masks (Loc_* for weekday, day of month and hour). Cell properties and the
 * SetSchedule methods keep these masks in step by setting or clearing one bit per cell and copying
 * the result into the schedule object. A change not yet saved turns FileNameBackground yellow;
 * save, load and new turn it white.
 */
using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace MC406_user_interface
{
    /// <summary>
    /// The GSM view model: the constructor, the GSM configuration and its file, the contacts 1
    /// to 4, the EMAIL and ELOG schedulers, the SMS and FTP hour cells, the rest of the EMAIL
    /// hour and FTP day cells, and the helpers.
    /// </summary>
    public partial class ViewGsmParams : ObservableObject
    {
        /// <summary>
        /// The object that is serialized. ShowConfiguration replaces it as a whole, so the Phone1
        /// to FTP_Schedule getters must be read again after a load rather than kept.
        /// </summary>
        private GSM_Configuration Configuration;
        /// <summary>
        /// Full path of the file last loaded or saved. It is null for a new file, which makes Save
        /// open the Save-as dialog.
        /// </summary>
        private string OpenedFilePath;

        /// <summary>
        /// Builds the view model in a fixed order: the configuration first, then the timer and the
        /// page flags, then the contact rows and schedulers that write into the configuration.
        /// </summary>
        public ViewGsmParams()
        {
            // Configuration must exist before the init calls below, because they write into its
            // contacts and schedules through the pass-through getters.
            Configuration = NewConfiguration();
            // A DispatcherTimer ticks on the thread that created it, so the tick handler can
            // update bound properties directly. It is not started here; UploadParamFile_Cmd starts
            // it, and each write's Completed handler starts it again.
            DataDownloadTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            DataDownloadTimer.Tick += (sender, e) => WriteGSMidentificationParams();
            DownloadBarVis = Visibility.Hidden;
            DataTabEnabled = true;
            LoadingVisibility = Visibility.Collapsed;

            // The contact inits and the four scheduler inits run here with FirstInit true, so each
            // CommonResources list handler is attached once for this instance.
            InitContacts();
            SMS_Init(true);
            EMAIL_Init(true);
            ELOG_Init(true);
            FTP_Init(true);
            // A new instance shows no file name, and the white background marks that nothing is
            // waiting to be saved.
            OpenedFileName = "New file";
            FileNameBackground = Brushes.White;
        }

        /// <summary>
        /// Passes the shared TargetVariablesFields.Instance through for bindings.
        /// </summary>
        public TargetVariablesFields Fields { get { return TargetVariablesFields.Instance; } }

        #region Configuration objects
        /// <summary>
        /// Pass-through getters into the current Configuration. After ShowConfiguration swaps the
        /// configuration they return the new objects, but no PropertyChanged is raised for them.
        /// </summary>
        public GSM_Phone_Contact Phone1 { get { return Configuration.Phone1; } }
        public GSM_Phone_Contact Phone2 { get { return Configuration.Phone2; } }
        public GSM_Phone_Contact Phone3 { get { return Configuration.Phone3; } }
        public GSM_Phone_Contact Phone4 { get { return Configuration.Phone4; } }
        public GSM_Phone_Contact Phone5 { get { return Configuration.Phone5; } }
        public GSM_Email_Contact Email1 { get { return Configuration.Email1; } }
        public GSM_Email_Contact Email2 { get { return Configuration.Email2; } }
        public GSM_Email_Contact Email3 { get { return Configuration.Email3; } }
        public GSM_Email_Contact Email4 { get { return Configuration.Email4; } }
        public GSM_Email_Contact Email5 { get { return Configuration.Email5; } }
        public GSM_Schedule SMS_Schedule { get { return Configuration.SMS_Schedule; } }
        public GSM_Schedule EMAIL_Schedule { get { return Configuration.EMAIL_Schedule; } }
        public GSM_Schedule ELOG_Schedule { get { return Configuration.ELOG_Schedule; } }
        public GSM_Schedule FTP_Schedule { get { return Configuration.FTP_Schedule; } }

        /// <summary>
        /// Builds a configuration with every contact and schedule present, so none of the getters
        /// above returns null. ShowConfiguration also uses it as the template into which a loaded
        /// file is copied.
        /// </summary>
        private static GSM_Configuration NewConfiguration()
        {
            return new GSM_Configuration
            {
                Phone1 = new GSM_Phone_Contact(), Phone2 = new GSM_Phone_Contact(), Phone3 = new GSM_Phone_Contact(),
                Phone4 = new GSM_Phone_Contact(), Phone5 = new GSM_Phone_Contact(),
                Email1 = new GSM_Email_Contact(), Email2 = new GSM_Email_Contact(), Email3 = new GSM_Email_Contact(),
                Email4 = new GSM_Email_Contact(), Email5 = new GSM_Email_Contact(),
                SMS_Schedule = new GSM_Schedule(), EMAIL_Schedule = new GSM_Schedule(),
                ELOG_Schedule = new GSM_Schedule(), FTP_Schedule = new GSM_Schedule()
            };
        }

        /// <summary>
        /// Resets all ten contact rows, then runs EnablePhones once more. Each phone init locks its
        /// own row after its clear has already run EnablePhones, so this final pass decides which
        /// rows open. Row 1 of each kind ends enabled.
        /// </summary>
        private void InitContacts()
        {
            Phone1_Init(); Phone2_Init(); Phone3_Init(); Phone4_Init(); Phone5_Init();
            Email1_Init(); Email2_Init(); Email3_Init(); Email4_Init(); Email5_Init();
            EnablePhones();
        }
        #endregion

        #region GSM configuration file
        public string OpenedFileName
        {
            // File name shown on the page; "New file" when nothing has been loaded or saved.
            get { return _openedFileName; }
            set
            {
                if (value != _openedFileName)
                {
                    _openedFileName = value;
                    OnPropertyChanged("OpenedFileName");
                }
            }
        }

        /// <summary>Yellow while the settings differ from the saved file.</summary>
        public Brush FileNameBackground
        {
            // The setter compares brush references, so only a different brush object raises
            // PropertyChanged.
            get { return _fileNameBackground; }
            set
            {
                if (value != _fileNameBackground)
                {
                    _fileNameBackground = value;
                    OnPropertyChanged("FileNameBackground");
                }
            }
        }

        /// <summary>
        /// Each file command is created on first read through ?? and cached in its field.
        /// </summary>
        public ICommand Gsm_NewUserConfig
        {
            get { return _gsm_newUserConfig ?? (_gsm_newUserConfig = new RelayCommand(param => NewUserConfig())); }
        }

        public ICommand Gsm_LoadUserConfig
        {
            get { return _gsm_loadUserConfig ?? (_gsm_loadUserConfig = new RelayCommand(param => LoadUserConfig())); }
        }

        /// <summary>
        /// Save passes the open path. For a new file that path is null and SaveUserConfig falls
        /// back to the dialog.
        /// </summary>
        public ICommand Gsm_SaveUserConfig
        {
            get { return _gsm_saveUserConfig ?? (_gsm_saveUserConfig = new RelayCommand(param => SaveUserConfig(OpenedFilePath))); }
        }

        /// <summary>
        /// Save-as passes null to force the dialog even when a file is open.
        /// </summary>
        public ICommand Gsm_SaveAsUserConfig
        {
            get { return _gsm_saveAsUserConfig ?? (_gsm_saveAsUserConfig = new RelayCommand(param => SaveUserConfig(null))); }
        }

        /// <summary>
        /// Shows a fresh, empty configuration and forgets the file. ShowConfiguration ends by
        /// turning the background white, so a new file starts with nothing unsaved.
        /// </summary>
        private void NewUserConfig()
        {
            ShowConfiguration(NewConfiguration());
            // The path is cleared so that the next Save asks for a file name instead of
            // overwriting the previous one.
            OpenedFilePath = null;
            OpenedFileName = "New file";
        }

        /// <summary>
        /// Lets the user pick a .gsm file in ConfFolder and shows its content; cancelling the
        /// dialog leaves everything unchanged.
        /// </summary>
        private void LoadUserConfig()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = CommonResources.Instance.ConfFolder;
            dlg.Filter = "GSM configuration (*.gsm)|*.gsm";
            // ShowDialog returns bool?, and anything but true (false or null) counts as a cancel.
            if (dlg.ShowDialog() != true) return;
            try
            {
                // The using block closes the reader even when deserialization throws.
                using (TextReader reader = new StreamReader(dlg.FileName))
                {
                    // The deserialized object goes through ShowConfiguration, which replaces any
                    // member the file lacked with a fresh empty one.
                    ShowConfiguration((GSM_Configuration)new XmlSerializer(typeof(GSM_Configuration)).Deserialize(reader));
                }
                // Path and name change only after reading and showing succeed. If reading throws,
                // the previous file stays current.
                OpenedFilePath = dlg.FileName;
                OpenedFileName = Path.GetFileName(dlg.FileName);
            }
            catch (Exception ex)
            {
                // Any failure, such as malformed XML or an unreadable file, is shown only as a
                // message box with the exception text.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>Saves to the file opened, or asks for one when there is none (Save as).</summary>
        private void SaveUserConfig(string fileName)
        {
            // A null name means Save-as, or Save for a file that has never been saved.
            if (fileName == null)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.InitialDirectory = CommonResources.Instance.ConfFolder;
                dlg.Filter = "GSM configuration (*.gsm)|*.gsm";
                // Suggests the current file name, or GSM_configuration.gsm for a new file.
                dlg.FileName = OpenedFilePath == null ? "GSM_configuration.gsm" : Path.GetFileName(OpenedFilePath);
                // A cancelled dialog returns before anything is written, and the background keeps
                // its colour.
                if (dlg.ShowDialog() != true) return;
                fileName = dlg.FileName;
            }
            try
            {
                // Contacts are copied from the page first because confirmed edits exist only in
                // the bound properties until now. The schedule setters write straight into the
                // schedule objects, so schedules need no copy.
                StoreContacts();
                // StreamWriter creates or overwrites the file, and the using block flushes and
                // closes it even on an error.
                using (TextWriter writer = new StreamWriter(fileName))
                {
                    // Serializes the whole Configuration, including the four schedules as last set
                    // through the Loc properties.
                    new XmlSerializer(typeof(GSM_Configuration)).Serialize(writer, Configuration);
                }
                // Path, name and white background are updated only after a successful write, so a
                // failed save keeps the yellow mark.
                OpenedFilePath = fileName;
                OpenedFileName = Path.GetFileName(fileName);
                FileNameBackground = Brushes.White;
            }
            catch (Exception ex)
            {
                // Errors such as a read-only or locked file reach the user only as this message.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>Copies the contacts as the page shows them into the configuration.</summary>
        private void StoreContacts()
        {
            // Area codes are read from CommonResources, where the page keeps them, not from this
            // view model. Text copied here includes rows still in edit mode, since no confirm
            // state is checked.
            Phone1.Name = Phone1_Name; Phone1.Prefix = CommonResources.Instance.AreaCode1; Phone1.Number = Phone1_Number;
            Phone2.Name = Phone2_Name; Phone2.Prefix = CommonResources.Instance.AreaCode2; Phone2.Number = Phone2_Number;
            Phone3.Name = Phone3_Name; Phone3.Prefix = CommonResources.Instance.AreaCode3; Phone3.Number = Phone3_Number;
            Phone4.Name = Phone4_Name; Phone4.Prefix = CommonResources.Instance.AreaCode4; Phone4.Number = Phone4_Number;
            Phone5.Name = Phone5_Name; Phone5.Prefix = CommonResources.Instance.AreaCode5; Phone5.Number = Phone5_Number;
            Email1.Name = Email1_Name; Email1.Address = Email1_Address;
            Email2.Name = Email2_Name; Email2.Address = Email2_Address;
            Email3.Name = Email3_Name; Email3.Address = Email3_Address;
            Email4.Name = Email4_Name; Email4.Address = Email4_Address;
            Email5.Name = Email5_Name; Email5.Address = Email5_Address;
        }

        /// <summary>Shows a configuration: its contacts and its four schedules.</summary>
        private void ShowConfiguration(GSM_Configuration loaded)
        {
            // A fresh configuration is filled from the loaded one. A member the file lacked, which
            // is null after deserialization, keeps an empty object instead of null.
            GSM_Configuration saved = NewConfiguration();
            // GetFields returns public fields only, so a member of GSM_Configuration declared as a
            // property would not be copied by this loop.
            foreach (var field in typeof(GSM_Configuration).GetFields())
            {
                // Each non-null field of the loaded configuration replaces the matching fresh one.
                if (field.GetValue(loaded) != null) field.SetValue(saved, field.GetValue(loaded));
            }
            // The four schedules are copied before the inits below, which zero the schedule fields
            // inside the new Configuration (as SMS_Init, EMAIL_Init and ELOG_Init do). The copies
            // keep the loaded masks so they can be applied again afterwards.
            GSM_Schedule sms = Copy(saved.SMS_Schedule), email = Copy(saved.EMAIL_Schedule), elog = Copy(saved.ELOG_Schedule), ftp = Copy(saved.FTP_Schedule);
            // From here on, the pass-through getters read the new configuration.
            Configuration = saved;

            // Page fields are set from the loaded contacts, and each prefix goes to the matching
            // AreaCode in CommonResources.
            Phone1_Name = Phone1.Name; CommonResources.Instance.AreaCode1 = Phone1.Prefix; Phone1_Number = Phone1.Number;
            Phone2_Name = Phone2.Name; CommonResources.Instance.AreaCode2 = Phone2.Prefix; Phone2_Number = Phone2.Number;
            Phone3_Name = Phone3.Name; CommonResources.Instance.AreaCode3 = Phone3.Prefix; Phone3_Number = Phone3.Number;
            Phone4_Name = Phone4.Name; CommonResources.Instance.AreaCode4 = Phone4.Prefix; Phone4_Number = Phone4.Number;
            Phone5_Name = Phone5.Name; CommonResources.Instance.AreaCode5 = Phone5.Prefix; Phone5_Number = Phone5.Number;
            Email1_Name = Email1.Name; Email1_Address = Email1.Address;
            Email2_Name = Email2.Name; Email2_Address = Email2.Address;
            Email3_Name = Email3.Name; Email3_Address = Email3.Address;
            Email4_Name = Email4.Name; Email4_Address = Email4.Address;
            Email5_Name = Email5.Name; Email5_Address = Email5.Address;
            // EnablePhones and EnableEmails switch on row 1 and the rows next to loaded entries.
            EnablePhones();
            EnableEmails();

            // Each scheduler is reset, then its loaded masks are assigned through the Loc setters.
            // For EMAIL and ELOG these setters select the matching cells and write the masks back
            // into the schedule object. Example: an EMAIL DayOfWeek of 0x22 selects the Monday
            // cell (bit 1) and the Friday cell (bit 5).
            SMS_Init(false);
            Loc_SMS_DayOfWeek = sms.DayOfWeek; Loc_SMS_DayOfMonth = sms.DayOfMonth; Loc_SMS_Hour = sms.Hours;
            EMAIL_Init(false);
            Loc_EMAIL_DayOfWeek = email.DayOfWeek; Loc_EMAIL_DayOfMonth = email.DayOfMonth; Loc_EMAIL_Hour = email.Hours;
            ELOG_Init(false);
            Loc_ELOG_DayOfWeek = elog.DayOfWeek; Loc_ELOG_DayOfMonth = elog.DayOfMonth; Loc_ELOG_Hour = elog.Hours;
            FTP_Init(false);
            Loc_FTP_DayOfWeek = ftp.DayOfWeek; Loc_FTP_DayOfMonth = ftp.DayOfMonth; Loc_FTP_Hour = ftp.Hours;
            // White comes last because the SetSchedule methods run above turn the background
            // yellow.
            FileNameBackground = Brushes.White;
        }

        /// <summary>
        /// A separate object holding the three mask values, so the resets in ShowConfiguration do
        /// not change the copy.
        /// </summary>
        private static GSM_Schedule Copy(GSM_Schedule schedule)
        {
            return new GSM_Schedule { DayOfWeek = schedule.DayOfWeek, DayOfMonth = schedule.DayOfMonth, Hours = schedule.Hours };
        }
        #endregion

        #region Windows
        /// <summary>
        /// Opens the bin decoder window, or brings it forward if it is already open, through
        /// ShowWindow.
        /// </summary>
        public ICommand ImportBinFile
        {
            get { return _importBinFile ?? (_importBinFile = new RelayCommand(param => ShowWindow(ref GsmBinConverterWindow, () => new BinDecoderWindow()))); }
        }

        /// <summary>
        /// Same behaviour for the GSM test window, kept in GsmTestWindow.
        /// </summary>
        public ICommand GsmTestCmd
        {
            get { return _gsmTestCmd ?? (_gsmTestCmd = new RelayCommand(param => ShowWindow(ref GsmTestWindow, () => new GSMTest()))); }
        }

        /// <summary>Writes the four GSM identification parameters, one at each tick of DataDownloadTimer.</summary>
        public ICommand UploadParamFile_Cmd
        {
            // Resets the progress to 0 of 4, shows the bar, disables the data tab and starts the
            // timer. The first write happens on the first tick, one Interval (one second) later,
            // and the tick handler is WriteGSMidentificationParams.
            get
            {
                return _uploadParamFile_Cmd ?? (_uploadParamFile_Cmd = new RelayCommand(param =>
                {
                    PAR_Read_Index = 0;
                    PAR_Read_MaxIndex = 4;
                    DownloadBarVis = Visibility.Visible;
                    DataTabEnabled = false;
                    DataDownloadTimer.Start();
                }));
            }
        }

        /// <summary>One window of each kind: a new one once the previous was closed.</summary>
        private static void ShowWindow(ref Window window, Func<Window> create)
        {
            // IsLoaded turns false once a window is closed. A closed WPF window cannot be shown
            // again, so it is replaced by a new one from the factory.
            if (window == null || !window.IsLoaded)
            {
                window = create();
                // An owned window stays above the main window and closes with it.
                window.Owner = Application.Current.MainWindow;
                window.Show();
            }
            // Activate also runs for a window that is already open, bringing it to the front
            // instead of opening a second one.
            window.Activate();
        }
        #endregion

        #region Loading and identification parameters
        /// <summary>
        /// Visibility of the loading overlay, collapsed at construction.
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { if (value != _loadingVisibility) { _loadingVisibility = value; OnPropertyChanged("LoadingVisibility"); } }
        }

        /// <summary>
        /// Text of the loading overlay.
        /// </summary>
        public string LoadingMessage
        {
            get { return _loadingMessage; }
            set { if (value != _loadingMessage) { _loadingMessage = value; OnPropertyChanged("LoadingMessage"); } }
        }

        /// <summary>
        /// Progress bar visibility: hidden at construction and made visible by UploadParamFile_Cmd.
        /// </summary>
        public Visibility DownloadBarVis
        {
            get { return _downloadBarVis; }
            set { if (value != _downloadBarVis) { _downloadBarVis = value; OnPropertyChanged("DownloadBarVis"); } }
        }

        /// <summary>
        /// Enabled at construction and disabled by UploadParamFile_Cmd while the parameters are
        /// written.
        /// </summary>
        public bool DataTabEnabled
        {
            get { return _dataTabEnabled; }
            set { if (value != _dataTabEnabled) { _dataTabEnabled = value; OnPropertyChanged("DataTabEnabled"); } }
        }

        /// <summary>
        /// Current progress of the identification write, from 0 up to PAR_Read_MaxIndex. It is a
        /// double, the type of a ProgressBar value.
        /// </summary>
        public double PAR_Read_Index
        {
            get { return _par_read_index; }
            set { if (value != _par_read_index) { _par_read_index = value; OnPropertyChanged("PAR_Read_Index"); } }
        }

        /// <summary>
        /// Upper end of the progress, set to 4 by UploadParamFile_Cmd.
        /// </summary>
        public double PAR_Read_MaxIndex
        {
            get { return _par_read_maxindex; }
            set { if (value != _par_read_maxindex) { _par_read_maxindex = value; OnPropertyChanged("PAR_Read_MaxIndex"); } }
        }

        /// <summary>Paces the identification writes: each tick writes the next parameter.</summary>
        private DispatcherTimer DataDownloadTimer;

        /// <summary>Queues the write of one GSM parameter; its answer paces the next one.</summary>
        private void WriteGSMParamCmd(IEEPROMvariable variable)
        {
            // The serial port name is read from the user settings at call time, so a changed port
            // applies to the next write.
            WriteEEPROM cmd = new WriteEEPROM(Properties.Settings.Default.SerialPortName) { Variable = variable };
            // Completed starts the timer again, so the next tick follows the device's answer.
            cmd.Completed += (sender, e) => DataDownloadTimer.Start();
            // Queued with the Once interval in the shared ConnectionManager.
            ConnectionManager.Instance.AddCommand(cmd, ConnectionManager.CommandsIntervals.Once);
        }
        #endregion

        #region Contacts helpers
        /// <summary>Shows the area code fields when set.</summary>
        public bool PrefixEnabled
        {
            // Read only when a phone row enters edit mode, so changing it later does not affect a
            // row already in edit mode.
            get { return _prefixEnabled; }
            set { if (value != _prefixEnabled) { _prefixEnabled = value; OnPropertyChanged("PrefixEnabled"); } }
        }

        /// <summary>
        /// Phone fields unlock one after another, as the e-mail fields do: field 1 is always
        /// editable and a filled number unlocks the next one.
        /// </summary>
        private void EnablePhones()
        {
            // Example: with numbers 1 and 3 filled and the rest empty, rows 1, 2, 3 and 4 end
            // enabled, and row 5 keeps whatever flag it had.
            Phone1_IsEnabled = true;
            if (Phone1_Number != string.Empty) Phone2_IsEnabled = true;
            if (Phone2_Number != string.Empty) { Phone2_IsEnabled = true; Phone3_IsEnabled = true; }
            if (Phone3_Number != string.Empty) { Phone2_IsEnabled = true; Phone3_IsEnabled = true; Phone4_IsEnabled = true; }
            if (Phone4_Number != string.Empty) { Phone3_IsEnabled = true; Phone4_IsEnabled = true; Phone5_IsEnabled = true; }
            if (Phone5_Number != string.Empty) { Phone4_IsEnabled = true; Phone5_IsEnabled = true; }
        }

        /// <summary>While one phone is edited, the others are locked.</summary>
        private void EditPhonesOff(int edit_Phone)
        {
            // Each flag is set from a comparison, so exactly one row stays enabled for 1 to 5, and
            // any other value locks all five.
            Phone1_IsEnabled = edit_Phone == 1;
            Phone2_IsEnabled = edit_Phone == 2;
            Phone3_IsEnabled = edit_Phone == 3;
            Phone4_IsEnabled = edit_Phone == 4;
            Phone5_IsEnabled = edit_Phone == 5;
        }

        /// <summary>
        /// True for a non-empty text made only of decimal digits; char.IsDigit also accepts decimal
        /// digits of other scripts. "0612" passes, while "06 12", "+3906" and "" fail.
        /// </summary>
        private static bool IsNumeric(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(char.IsDigit);
        }

        private static bool IsMailAddress(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>The text of a scheduler list entry from its value.</summary>
        private static string KeyByValueUint32(Dictionary<string, uint> list, uint value)
        {
            // Linear search in dictionary order. With no matching value, FirstOrDefault yields a
            // default pair whose Key is null, which becomes an empty string. If two keys share a
            // value, the first one met wins.
            return list.FirstOrDefault(entry => entry.Value == value).Key ?? string.Empty;
        }

        /// <summary>
        /// The same lookup for byte-valued lists, used with DayOfWeekList.
        /// </summary>
        private static string KeyByValueByte(Dictionary<string, byte> list, byte value)
        {
            return list.FirstOrDefault(entry => entry.Value == value).Key ?? string.Empty;
        }
        #endregion

        #region EMAIL schedule

        /// <summary>
        /// Weekday mask of the EMAIL schedule, bit 0 for Sunday through bit 6 for Saturday, as the
        /// cell setters below use it.
        /// </summary>
        public byte Loc_EMAIL_DayOfWeek
        {
            get { return _loc_EMAIL_DayOfWeek; }
            set
            {
                if (value != _loc_EMAIL_DayOfWeek)
                {
                    // Stored before EMAIL_SetScheduleDayOfWeek runs. The cell setters it triggers
                    // then find their bit already set, make no further change, and the chain ends
                    // after one pass.
                    _loc_EMAIL_DayOfWeek = value;
                    EMAIL_SetScheduleDayOfWeek(value);
                    OnPropertyChanged("Loc_EMAIL_DayOfWeek");
                }
            }
        }

        /// <summary>
        /// Day-of-month mask of the EMAIL schedule: bit 0 for day 1 through bit 30 for day 31,
        /// following EMAIL_SetScheduleDayOfMonth.
        /// </summary>
        public uint Loc_EMAIL_DayOfMonth
        {
            get
            {
                return _loc_EMAIL_DayOfMonth;
            }
            set
            {
                if (value != _loc_EMAIL_DayOfMonth)
                {
                    // Assigned before EMAIL_SetScheduleDayOfMonth, so cell setters reached from it
                    // see the new mask and stop.
                    _loc_EMAIL_DayOfMonth = value;
                    EMAIL_SetScheduleDayOfMonth(value);
                    OnPropertyChanged("Loc_EMAIL_DayOfMonth");
                }
            }
        }

        /// <summary>
        /// Hour mask of the EMAIL schedule, with bit n for hour n; the hour 18 cell, for instance,
        /// uses bit 18.
        /// </summary>
        public uint Loc_EMAIL_Hour
        {
            get
            {
                return _loc_EMAIL_Hour;
            }
            set
            {
                if (value != _loc_EMAIL_Hour)
                {
                    // Stored first, then handed to EMAIL_SetScheduleHour, and only then announced.
                    _loc_EMAIL_Hour = value;
                    EMAIL_SetScheduleHour(value);
                    OnPropertyChanged("Loc_EMAIL_Hour");
                }
            }
        }

        /// <summary>
        /// Resets the EMAIL scheduler to "no schedule" and, on the first call only, subscribes to
        /// the five EMAIL list views in CommonResources, so the handlers are not attached twice by
        /// Reset or by a load.
        /// </summary>
        private void EMAIL_Init(bool FirstInit)
        {
            if (FirstInit)
            {
                CommonResources.Instance.EMAIL_SchedulerTypes.CurrentChanged += new EventHandler(EMAIL_SchedulerTypes_CurrentChanged);
                CommonResources.Instance.EMAIL_HourlyIntervals.CurrentChanged += new EventHandler(EMAIL_HourlyIntervals_CurrentChanged);

                CommonResources.Instance.EMAIL_DayOfWeeks.CurrentChanged += new EventHandler(EMAIL_DayOfWeeks_CurrentChanged);
                CommonResources.Instance.EMAIL_DayOfMonths.CurrentChanged += new EventHandler(EMAIL_DayOfMonths_CurrentChanged);
                CommonResources.Instance.EMAIL_Hours.CurrentChanged += new EventHandler(EMAIL_Hours_CurrentChanged);
            }
            // Cells are cleared first because EMAIL_SetScheduleDayOfWeek and
            // EMAIL_SetScheduleDayOfMonth only turn cells on. Deselecting a selected cell is what
            // removes its bit, through its setter.
            EMAIL_WeekDayClear();
            EMAIL_DayOfMonthClear();
            EMAIL_HoursClear();
            // These setters ignore a value equal to the current one, which is the usual case once
            // the cells above have cleared every bit.
            Loc_EMAIL_DayOfWeek = 0;
            Loc_EMAIL_DayOfMonth = 0;
            Loc_EMAIL_Hour = 0;
            // Direct writes make EMAIL_Schedule zero even when the Loc setters above skipped an
            // unchanged value.
            EMAIL_Schedule.DayOfWeek = 0;
            EMAIL_Schedule.DayOfMonth = 0;
            EMAIL_Schedule.Hours = 0;

            // Every option panel and the add button are collapsed, as for scheduler type 0.
            CommonResources.Instance.EMAIL_HourlyInterval_Visibility = Visibility.Collapsed;
            CommonResources.Instance.EMAIL_DayOfWeek_Visibility = Visibility.Collapsed;
            CommonResources.Instance.EMAIL_DayOfMonth_Visibility = Visibility.Collapsed;
            CommonResources.Instance.EMAIL_Hour_Visibility = Visibility.Collapsed;
            EMAIL_Add_Schedule_Visibility = Visibility.Collapsed;
            // Part texts are emptied, so EMAIL_SetScheduleTypeCmd finds no pending part until a
            // type is picked.
            CommonResources.Instance.EMAIL_HourlyIntervalTxt = string.Empty;
            CommonResources.Instance.EMAIL_HourTxt = string.Empty;
            CommonResources.Instance.EMAIL_DayOfWeekTxt = string.Empty;
            CommonResources.Instance.EMAIL_DayOfMonthTxt = string.Empty;
            CommonResources.Instance.EMAIL_ScheduleInfoBox=string.Empty;
            // Default selections. As masks, weekday 2 is bit 1 (Monday), and a day or hour value
            // of 1 is bit 0 (day 1, hour 00). These are the values added when the user presses add
            // without changing a list.
            CommonResources.Instance.EMAIL_SchedulerType = 0;
            CommonResources.Instance.EMAIL_HourlyInterval = 0x00FFFFFF;
            CommonResources.Instance.EMAIL_DayOfWeek = 2;
            CommonResources.Instance.EMAIL_DayOfMonth = 1;
            CommonResources.Instance.EMAIL_Hour = 1;
        }

        /// <summary>
        /// Visibility of the add button: visible for types 1 to 4, collapsed for type 0 and after
        /// init.
        /// </summary>
        public Visibility EMAIL_Add_Schedule_Visibility
        {
            get
            {
                return _EMAIL_add_Schedule_Visibility;
            }
            set
            {
                if (value != _EMAIL_add_Schedule_Visibility)
                {
                    _EMAIL_add_Schedule_Visibility = value;
                    OnPropertyChanged("EMAIL_Add_Schedule_Visibility");
                }
            }
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand EMAIL_SetScheduleType
        {
            get
            {
                if (_EMAIL_SetScheduleType == null)
                    _EMAIL_SetScheduleType = new RelayCommand(param => EMAIL_SetScheduleTypeCmd());
                return _EMAIL_SetScheduleType;
            }
        }

        /// <summary>
        /// Adds the part chosen in the lists to the EMAIL masks and shows a readable summary. Each
        /// part is read from the text prepared by the CurrentChanged handlers, and a non-empty text
        /// means the current type uses that part.
        /// </summary>
        private void EMAIL_SetScheduleTypeCmd()
        {
            // The info box shows only the latest add, while the masks below accumulate over
            // repeated adds.
            CommonResources.Instance.EMAIL_ScheduleInfoBox =  CommonResources.Instance.EMAIL_SchedulerTypeTxt +
                                                            CommonResources.Instance.EMAIL_HourlyIntervalTxt +
                                                            CommonResources.Instance.EMAIL_DayOfWeekTxt +
                                                            CommonResources.Instance.EMAIL_DayOfMonthTxt +
                                                            CommonResources.Instance.EMAIL_HourTxt;
            // Weekly: the chosen weekday bit is ORed in, so earlier weekdays stay selected.
            if(CommonResources.Instance.EMAIL_DayOfWeekTxt != string.Empty )
            {
                Loc_EMAIL_DayOfWeek |= CommonResources.Instance.EMAIL_DayOfWeek;
            }
            // Monthly: the chosen day bit is ORed in the same way; a day value of 0x4, for
            // example, adds day 3.
            if (CommonResources.Instance.EMAIL_DayOfMonthTxt != string.Empty)
            {
                Loc_EMAIL_DayOfMonth |= CommonResources.Instance.EMAIL_DayOfMonth;
            }
            // Hour text is set for types 2, 3 and 4.
            if (CommonResources.Instance.EMAIL_HourTxt != string.Empty)
            {
                // Daily: every day of month (0x7FFFFFFF, bits 0 to 30) and every weekday (0x7F,
                // bits 0 to 6) is selected before the hour is added.
                if (CommonResources.Instance.EMAIL_SchedulerType == 2)
                {
                    Loc_EMAIL_DayOfMonth = 0x7FFFFFFF;
                    Loc_EMAIL_DayOfWeek = 0x7F;
                }
                // The hour is ORed in. Hour values 0x40 and then 0x40000, for example, leave bits
                // 6 and 18 set, so both hours stay in the schedule.
                Loc_EMAIL_Hour |= CommonResources.Instance.EMAIL_Hour;
            }
            // Interval: every day as above, and the hour mask is replaced, not ORed, by the
            // interval value.
            if (CommonResources.Instance.EMAIL_HourlyIntervalTxt != string.Empty)
            {
                Loc_EMAIL_DayOfMonth = 0x7FFFFFFF;
                Loc_EMAIL_DayOfWeek = 0x7F;
                // Because this assignment comes last, it overrides any hour bits ORed in above.
                Loc_EMAIL_Hour = CommonResources.Instance.EMAIL_HourlyInterval;
            }
        }

        /// <summary>
        /// Runs when the current item of the type list changes. It clears all four part texts, then
        /// for the chosen type sets the label, shows only the lists that type uses and fills in
        /// their texts from the current list selections. Add therefore works at once, without
        /// touching the other lists.
        /// </summary>
        private void EMAIL_SchedulerTypes_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.EMAIL_HourlyIntervalTxt = string.Empty;
            CommonResources.Instance.EMAIL_HourTxt = string.Empty;
            CommonResources.Instance.EMAIL_DayOfWeekTxt = string.Empty;
            CommonResources.Instance.EMAIL_DayOfMonthTxt = string.Empty;

            // Types 0 to 4 are none, hourly interval, daily, weekly by weekday and monthly by day.
            // Any other value leaves the texts empty and the panels as they were.
            switch (CommonResources.Instance.EMAIL_SchedulerType)
            {
                case 0:
                    // Type 0 has nothing to add, so every list and the add button are hidden.
                    CommonResources.Instance.EMAIL_SchedulerTypeTxt = "None";
                    CommonResources.Instance.EMAIL_HourlyInterval_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_DayOfWeek_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_DayOfMonth_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_Hour_Visibility = Visibility.Collapsed;

                    EMAIL_Add_Schedule_Visibility = Visibility.Collapsed;

                    break;
                case 1:
                    // Only the interval list is shown, and its text is filled from
                    // HourlyIntervalList using the current interval value.
                    CommonResources.Instance.EMAIL_SchedulerTypeTxt = "Hourly Interval, starting from 00:00, every ";
                    CommonResources.Instance.EMAIL_HourlyInterval_Visibility = Visibility.Visible;

                    CommonResources.Instance.EMAIL_DayOfWeek_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_DayOfMonth_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_Hour_Visibility = Visibility.Collapsed;

                    EMAIL_Add_Schedule_Visibility = Visibility.Visible;

                    CommonResources.Instance.EMAIL_HourlyIntervalTxt = KeyByValueUint32(CommonResources.Instance.HourlyIntervalList, CommonResources.Instance.EMAIL_HourlyInterval);

                    break;
                case 2:
                    // Daily needs only an hour, so only the hour list and its text are prepared.
                    CommonResources.Instance.EMAIL_SchedulerTypeTxt = "Daily @ ";
                    CommonResources.Instance.EMAIL_HourlyInterval_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_DayOfWeek_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_DayOfMonth_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_Hour_Visibility = Visibility.Visible;

                    EMAIL_Add_Schedule_Visibility = Visibility.Visible;
                    CommonResources.Instance.EMAIL_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.EMAIL_Hour);
                    break;
                case 3:
                    // Weekly shows the weekday and hour lists. The weekday text ends with " @ " so
                    // that the summary reads "Every <day> @ <hour>".
                    CommonResources.Instance.EMAIL_SchedulerTypeTxt = "Every ";
                    CommonResources.Instance.EMAIL_HourlyInterval_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_DayOfWeek_Visibility = Visibility.Visible;

                    CommonResources.Instance.EMAIL_DayOfMonth_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_Hour_Visibility = Visibility.Visible;

                    EMAIL_Add_Schedule_Visibility = Visibility.Visible;

                    CommonResources.Instance.EMAIL_DayOfWeekTxt = KeyByValueByte(CommonResources.Instance.DayOfWeekList, CommonResources.Instance.EMAIL_DayOfWeek) + " @ ";
                    CommonResources.Instance.EMAIL_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.EMAIL_Hour);
                    break;
                case 4:
                    // Monthly shows the day and hour lists. The day text gets "th of month @ " so
                    // that the summary reads "Every <day>th of month @ <hour>".
                    CommonResources.Instance.EMAIL_SchedulerTypeTxt = "Every ";
                    CommonResources.Instance.EMAIL_HourlyInterval_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_DayOfWeek_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.EMAIL_DayOfMonth_Visibility = Visibility.Visible;

                    CommonResources.Instance.EMAIL_Hour_Visibility = Visibility.Visible;

                    EMAIL_Add_Schedule_Visibility = Visibility.Visible;

                    CommonResources.Instance.EMAIL_DayOfMonthTxt = KeyByValueUint32(CommonResources.Instance.DayOfMonthList, CommonResources.Instance.EMAIL_DayOfMonth) + "th of month @ ";
                    CommonResources.Instance.EMAIL_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.EMAIL_Hour);
                    break;
                // Unknown types do nothing beyond the cleared texts.
                default:
                    break;
            }
        }

        /// <summary>
        /// Refreshes only the interval text; the masks change only when the user adds.
        /// </summary>
        private void EMAIL_HourlyIntervals_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.EMAIL_HourlyIntervalTxt = KeyByValueUint32(CommonResources.Instance.HourlyIntervalList, CommonResources.Instance.EMAIL_HourlyInterval);
        }

        /// <summary>
        /// Refreshes the weekday text with its " @ " separator.
        /// </summary>
        private void EMAIL_DayOfWeeks_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.EMAIL_DayOfWeekTxt = KeyByValueByte(CommonResources.Instance.DayOfWeekList, CommonResources.Instance.EMAIL_DayOfWeek) + " @ ";
        }

        /// <summary>
        /// Refreshes the day-of-month text with its suffix.
        /// </summary>
        private void EMAIL_DayOfMonths_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.EMAIL_DayOfMonthTxt = KeyByValueUint32(CommonResources.Instance.DayOfMonthList, CommonResources.Instance.EMAIL_DayOfMonth) + "th of month @ ";
        }

        /// <summary>
        /// Refreshes the hour text from HoursList.
        /// </summary>
        private void EMAIL_Hours_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.EMAIL_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.EMAIL_Hour);
        }

        /// <summary>
        /// Selects the weekday cell of each set bit and stores the mask in EMAIL_Schedule. It never
        /// deselects; EMAIL_WeekDayClear and the cell setters do that. Example: 0x41 selects Sunday
        /// (bit 0) and Saturday (bit 6).
        /// </summary>
        private void EMAIL_SetScheduleDayOfWeek(byte value)
        {
            if ((value & 1) == 1)
            {
                EMAIL_Sunday_cell_select = true;
            }
            if ((value & 2) == 2)
            {
                EMAIL_Monday_cell_select = true;
            }
            if ((value & 4) == 4)
            {
                EMAIL_Tuesday_cell_select = true;
            }
            if ((value & 8) == 8)
            {
                EMAIL_Wednesday_cell_select = true;
            }
            if ((value & 16) == 16)
            {
                EMAIL_Thursday_cell_select = true;
            }
            if ((value & 32) == 32)
            {
                EMAIL_Friday_cell_select = true;
            }
            if ((value & 64) == 64)
            {
                EMAIL_Saturday_cell_select = true;
            }
            // Written on every call, so the schedule object always matches the mask last passed
            // in; the page is then marked unsaved.
            EMAIL_Schedule.DayOfWeek = value;
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Returns the seven weekday cells to their resting colours and deselects them. The
        /// background is set first because the select setter skips a value that is already false
        /// and would otherwise leave the colour unchanged.
        /// </summary>
        private void EMAIL_WeekDayClear()
        {
            EMAIL_Monday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // Deselecting a selected cell also clears its bit in Loc_EMAIL_DayOfWeek through the
            // setter.
            EMAIL_Monday_cell_select = false;

            EMAIL_Tuesday_cell_bkg = Brushes.White;
            EMAIL_Tuesday_cell_select = false;

            EMAIL_Wednesday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Wednesday_cell_select = false;

            EMAIL_Thursday_cell_bkg = Brushes.White;
            EMAIL_Thursday_cell_select = false;

            EMAIL_Friday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Friday_cell_select = false;

            EMAIL_Saturday_cell_bkg = Brushes.White;
            EMAIL_Saturday_cell_select = false;

            EMAIL_Sunday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Sunday_cell_select = false;
        }

        /// <summary>
        /// Selects the day cell for each set bit, with bit k selecting day k+1: 0x1 is day 1 and
        /// 0x40000000 is day 31. Example: 0x00010001 selects days 1 and 17. Like the weekday
        /// version it only turns cells on.
        /// </summary>
        private void EMAIL_SetScheduleDayOfMonth(uint value)
        {
            if ((value & 1) == 1)
            {
                EMAIL_Day1_cell_select = true;
            }
            if ((value & 2) == 2)
            {
                EMAIL_Day2_cell_select = true;
            }
            if ((value & 4) == 4)
            {
                EMAIL_Day3_cell_select = true;
            }
            if ((value & 8) == 8)
            {
                EMAIL_Day4_cell_select = true;
            }
            if ((value & 16) == 16)
            {
                EMAIL_Day5_cell_select = true;
            }
            if ((value & 32) == 32)
            {
                EMAIL_Day6_cell_select = true;
            }
            if ((value & 64) == 64)
            {
                EMAIL_Day7_cell_select = true;
            }
            if ((value & 128) == 128)
            {
                EMAIL_Day8_cell_select = true;
            }
            if ((value & 256) == 256)
            {
                EMAIL_Day9_cell_select = true;
            }
            if ((value & 512) == 512)
            {
                EMAIL_Day10_cell_select = true;
            }
            if ((value & 1024) == 1024)
            {
                EMAIL_Day11_cell_select = true;
            }
            if ((value & 2048) == 2048)
            {
                EMAIL_Day12_cell_select = true;
            }
            if ((value & 4096) == 4096)
            {
                EMAIL_Day13_cell_select = true;
            }
            if ((value & 8192) == 8192)
            {
                EMAIL_Day14_cell_select = true;
            }
            if ((value & 16384) == 16384)
            {
                EMAIL_Day15_cell_select = true;
            }
            if ((value & 32768) == 32768)
            {
                EMAIL_Day16_cell_select = true;
            }
            // 65536 is bit 16, which is day 17.
            if ((value & 65536) == 65536)
            {
                EMAIL_Day17_cell_select = true;
            }
            if ((value & 131072) == 131072)
            {
                EMAIL_Day18_cell_select = true;
            }
            if ((value & 262144) == 262144)
            {
                EMAIL_Day19_cell_select = true;
            }
            if ((value & 524288) == 524288)
            {
                EMAIL_Day20_cell_select = true;
            }
            if ((value & 1048576) == 1048576)
            {
                EMAIL_Day21_cell_select = true;
            }
            if ((value & 2097152) == 2097152)
            {
                EMAIL_Day22_cell_select = true;
            }
            if ((value & 4194304) == 4194304)
            {
                EMAIL_Day23_cell_select = true;
            }
            if ((value & 8388608) == 8388608)
            {
                EMAIL_Day24_cell_select = true;
            }
            if ((value & 16777216) == 16777216)
            {
                EMAIL_Day25_cell_select = true;
            }
            if ((value & 33554432) == 33554432)
            {
                EMAIL_Day26_cell_select = true;
            }
            if ((value & 67108864) == 67108864)
            {
                EMAIL_Day27_cell_select = true;
            }
            if ((value & 134217728) == 134217728)
            {
                EMAIL_Day28_cell_select = true;
            }
            if ((value & 268435456) == 268435456)
            {
                EMAIL_Day29_cell_select = true;
            }
            if ((value & 536870912) == 536870912)
            {
                EMAIL_Day30_cell_select = true;
            }
            // 1073741824 is bit 30, the last day cell; the value is stored below in full.
            if ((value & 1073741824) == 1073741824)
            {
                EMAIL_Day31_cell_select = true;
            }
            // The whole value goes into the schedule, including bit 31, which has no cell.
            EMAIL_Schedule.DayOfMonth = value;
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Sets the resting colour of each of the 31 day cells and deselects it. As with the
        /// weekdays, the colour is set explicitly because an already-false select does not run its
        /// setter body.
        /// </summary>
        private void EMAIL_DayOfMonthClear()
        {
            EMAIL_Day1_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day1_cell_select = false;

            EMAIL_Day2_cell_bkg = Brushes.White;
            EMAIL_Day2_cell_select = false;

            EMAIL_Day3_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day3_cell_select = false;

            EMAIL_Day4_cell_bkg = Brushes.White;
            EMAIL_Day4_cell_select = false;

            EMAIL_Day5_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day5_cell_select = false;

            EMAIL_Day6_cell_bkg = Brushes.White;
            EMAIL_Day6_cell_select = false;

            EMAIL_Day7_cell_bkg = Brushes.White;
            EMAIL_Day7_cell_select = false;

            EMAIL_Day8_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day8_cell_select = false;

            EMAIL_Day9_cell_bkg = Brushes.White;
            EMAIL_Day9_cell_select = false;

            EMAIL_Day10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day10_cell_select = false;

            EMAIL_Day11_cell_bkg = Brushes.White;
            EMAIL_Day11_cell_select = false;

            EMAIL_Day12_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day12_cell_select = false;

            EMAIL_Day13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day13_cell_select = false;

            EMAIL_Day14_cell_bkg = Brushes.White;
            EMAIL_Day14_cell_select = false;

            EMAIL_Day15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day15_cell_select = false;

            EMAIL_Day16_cell_bkg = Brushes.White;
            EMAIL_Day16_cell_select = false;

            EMAIL_Day17_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day17_cell_select = false;

            EMAIL_Day18_cell_bkg = Brushes.White;
            EMAIL_Day18_cell_select = false;

            EMAIL_Day19_cell_bkg = Brushes.White;
            EMAIL_Day19_cell_select = false;

            EMAIL_Day20_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day20_cell_select = false;

            EMAIL_Day21_cell_bkg = Brushes.White;
            EMAIL_Day21_cell_select = false;

            EMAIL_Day22_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day22_cell_select = false;

            EMAIL_Day23_cell_bkg = Brushes.White;
            EMAIL_Day23_cell_select = false;

            EMAIL_Day24_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day24_cell_select = false;

            EMAIL_Day25_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day25_cell_select = false;

            EMAIL_Day26_cell_bkg = Brushes.White;
            EMAIL_Day26_cell_select = false;

            EMAIL_Day27_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day27_cell_select = false;

            EMAIL_Day28_cell_bkg = Brushes.White;
            EMAIL_Day28_cell_select = false;

            EMAIL_Day29_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            EMAIL_Day29_cell_select = false;

            EMAIL_Day30_cell_bkg = Brushes.White;
            EMAIL_Day30_cell_select = false;

            EMAIL_Day31_cell_bkg = Brushes.White;
            EMAIL_Day31_cell_select = false;
        }

        /// <summary>
        /// Background of the Sunday cell, set by its select setter and by EMAIL_WeekDayClear.
        /// </summary>
        public Brush EMAIL_Sunday_cell_bkg
        {
            get { return _EMAIL_sunday_cell_bkg; }
            set
            {
                if (value != _EMAIL_sunday_cell_bkg)
                {
                    _EMAIL_sunday_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Sunday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Toggles the Sunday cell. Off gives a grey background and clears bit 0; on gives light
        /// blue and sets it. The change goes through Loc_EMAIL_DayOfWeek, so
        /// EMAIL_Schedule.DayOfWeek follows. Example: mask 0x03 with Sunday turned off becomes
        /// 0x02.
        /// </summary>
        public bool EMAIL_Sunday_cell_select
        {
            get { return _EMAIL_sunday_cell_select; }
            set
            {
                if (value != _EMAIL_sunday_cell_select)
                {
                    _EMAIL_sunday_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Sunday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // 0x7F & ~1 = 0x7E keeps the seven weekday bits and drops Sunday; the
                        // compound assignment converts the result back to byte.
                        Loc_EMAIL_DayOfWeek &= 0x7F & ~(1 << 0);
                    }
                    else if (value == true) { EMAIL_Sunday_cell_bkg = Brushes.LightBlue;
                        // Setting bit 0 goes through the Loc setter, which stores the mask in the
                        // schedule and marks the page yellow.
                        Loc_EMAIL_DayOfWeek |= 1 << 0;
                    }
                    OnPropertyChanged("EMAIL_Sunday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the Monday cell.
        /// </summary>
        public Brush EMAIL_Monday_cell_bkg
        {
            get { return _EMAIL_monday_cell_bkg; }
            set
            {
                if (value != _EMAIL_monday_cell_bkg)
                {
                    _EMAIL_monday_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Monday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Monday is bit 1 (value 2); turning it off uses the mask 0x7F &amp; ~2 = 0x7D.
        /// </summary>
        public bool EMAIL_Monday_cell_select
        {
            get { return _EMAIL_monday_cell_select; }
            set
            {
                if (value != _EMAIL_monday_cell_select)
                {
                    _EMAIL_monday_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Monday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_EMAIL_DayOfWeek &= 0x7F & ~(1 << 1);
                    }
                    else if (value == true) { EMAIL_Monday_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_DayOfWeek |= 1 << 1;
                    }
                    OnPropertyChanged("EMAIL_Monday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the Tuesday cell, white when it is not selected.
        /// </summary>
        public Brush EMAIL_Tuesday_cell_bkg
        {
            get { return _EMAIL_tuesday_cell_bkg; }
            set
            {
                if (value != _EMAIL_tuesday_cell_bkg)
                {
                    _EMAIL_tuesday_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Tuesday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Tuesday is bit 2 (value 4). Its resting colour is white, matching EMAIL_WeekDayClear.
        /// </summary>
        public bool EMAIL_Tuesday_cell_select
        {
            get { return _EMAIL_tuesday_cell_select; }
            set
            {
                if (value != _EMAIL_tuesday_cell_select)
                {
                    _EMAIL_tuesday_cell_select = value;
                    if(value == false)
                    {
                       EMAIL_Tuesday_cell_bkg = Brushes.White;
                       // 0x7F & ~4 = 0x7B clears only Tuesday.
                       Loc_EMAIL_DayOfWeek &= 0x7F & ~(1 << 2);
                    }
                    else if (value == true) { EMAIL_Tuesday_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_DayOfWeek |= 1 << 2;
                    }
                    OnPropertyChanged("EMAIL_Tuesday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the Wednesday cell.
        /// </summary>
        public Brush EMAIL_Wednesday_cell_bkg
        {
            get { return _EMAIL_wednesday_cell_bkg; }
            set
            {
                if (value != _EMAIL_wednesday_cell_bkg)
                {
                    _EMAIL_wednesday_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Wednesday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Wednesday is bit 3 (value 8); the clear mask is 0x77.
        /// </summary>
        public bool EMAIL_Wednesday_cell_select
        {
            get { return _EMAIL_wednesday_cell_select; }
            set
            {
                if (value != _EMAIL_wednesday_cell_select)
                {
                    _EMAIL_wednesday_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Wednesday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_EMAIL_DayOfWeek &= 0x7F & ~(1 << 3);
                    }
                    else if (value == true) { EMAIL_Wednesday_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_DayOfWeek |= 1 << 3;
                    }
                    OnPropertyChanged("EMAIL_Wednesday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the Thursday cell.
        /// </summary>
        public Brush EMAIL_Thursday_cell_bkg
        {
            get { return _EMAIL_thursday_cell_bkg; }
            set
            {
                if (value != _EMAIL_thursday_cell_bkg)
                {
                    _EMAIL_thursday_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Thursday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Thursday is bit 4 (value 16); the clear mask is 0x6F and the resting colour is white.
        /// </summary>
        public bool EMAIL_Thursday_cell_select
        {
            get { return _EMAIL_thursday_cell_select; }
            set
            {
                if (value != _EMAIL_thursday_cell_select)
                {
                    _EMAIL_thursday_cell_select = value;
                    if (value == false)
                    {
                       EMAIL_Thursday_cell_bkg = Brushes.White;
                       Loc_EMAIL_DayOfWeek &= 0x7F & ~(1 << 4);
                    }
                    else if (value == true) { EMAIL_Thursday_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_DayOfWeek |= 1 << 4;
                    }
                    OnPropertyChanged("EMAIL_Thursday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the Friday cell.
        /// </summary>
        public Brush EMAIL_Friday_cell_bkg
        {
            get { return _EMAIL_friday_cell_bkg; }
            set
            {
                if (value != _EMAIL_friday_cell_bkg)
                {
                    _EMAIL_friday_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Friday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Friday is bit 5 (value 32); the clear mask is 0x5F.
        /// </summary>
        public bool EMAIL_Friday_cell_select
        {
            get { return _EMAIL_friday_cell_select; }
            set
            {
                if (value != _EMAIL_friday_cell_select)
                {
                    _EMAIL_friday_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Friday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_EMAIL_DayOfWeek &= 0x7F & ~(1 << 5);
                    }
                    else if (value == true) { EMAIL_Friday_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_DayOfWeek |= 1 << 5;
                    }
                    OnPropertyChanged("EMAIL_Friday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the Saturday cell.
        /// </summary>
        public Brush EMAIL_Saturday_cell_bkg
        {
            get { return _EMAIL_saturday_cell_bkg; }
            set
            {
                if (value != _EMAIL_saturday_cell_bkg)
                {
                    _EMAIL_saturday_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Saturday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Saturday is bit 6 (value 64), the top bit the 0x7F mask keeps; turning it off uses 0x3F.
        /// </summary>
        public bool EMAIL_Saturday_cell_select
        {
            get { return _EMAIL_saturday_cell_select; }
            set
            {
                if (value != _EMAIL_saturday_cell_select)
                {
                    _EMAIL_saturday_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Saturday_cell_bkg = Brushes.White;
                        Loc_EMAIL_DayOfWeek &= 0x7F & ~(1 << 6);
                    }
                    else if (value == true) { EMAIL_Saturday_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_DayOfWeek |= 1 << 6;
                    }
                    OnPropertyChanged("EMAIL_Saturday_cell_select");
                }
            }
        }

        #endregion

        #region ELOG schedule

        /// <summary>
        /// Weekday mask of the ELOG schedule, with the same bit layout as EMAIL: bit 0 Sunday to
        /// bit 6 Saturday.
        /// </summary>
        public byte Loc_ELOG_DayOfWeek
        {
            get { return _loc_ELOG_DayOfWeek; }
            set
            {
                if (value != _loc_ELOG_DayOfWeek)
                {
                    // Stored before ELOG_SetScheduleDayOfWeek runs, so the nested cell setters see
                    // their bit already present and stop.
                    _loc_ELOG_DayOfWeek = value;
                    ELOG_SetScheduleDayOfWeek(value);
                    OnPropertyChanged("Loc_ELOG_DayOfWeek");
                }
            }
        }

        /// <summary>
        /// Day-of-month mask of the ELOG schedule, bit k for day k+1.
        /// </summary>
        public uint Loc_ELOG_DayOfMonth
        {
            get
            {
                return _loc_ELOG_DayOfMonth;
            }
            set
            {
                if (value != _loc_ELOG_DayOfMonth)
                {
                    _loc_ELOG_DayOfMonth = value;
                    ELOG_SetScheduleDayOfMonth(value);
                    OnPropertyChanged("Loc_ELOG_DayOfMonth");
                }
            }
        }

        /// <summary>
        /// Hour mask of the ELOG schedule, handed to ELOG_SetScheduleHour after being stored.
        /// </summary>
        public uint Loc_ELOG_Hour
        {
            get
            {
                return _loc_ELOG_Hour;
            }
            set
            {
                if (value != _loc_ELOG_Hour)
                {
                    _loc_ELOG_Hour = value;
                    ELOG_SetScheduleHour(value);
                    OnPropertyChanged("Loc_ELOG_Hour");
                }
            }
        }

        /// <summary>
        /// Resets the ELOG scheduler in the same order as EMAIL_Init. The handlers are attached
        /// only when FirstInit is true.
        /// </summary>
        private void ELOG_Init(bool FirstInit)
        {
            if (FirstInit)
            {
                CommonResources.Instance.ELOG_SchedulerTypes.CurrentChanged += new EventHandler(ELOG_SchedulerTypes_CurrentChanged);
                CommonResources.Instance.ELOG_HourlyIntervals.CurrentChanged += new EventHandler(ELOG_HourlyIntervals_CurrentChanged);

                CommonResources.Instance.ELOG_DayOfWeeks.CurrentChanged += new EventHandler(ELOG_DayOfWeeks_CurrentChanged);
                CommonResources.Instance.ELOG_DayOfMonths.CurrentChanged += new EventHandler(ELOG_DayOfMonths_CurrentChanged);
                CommonResources.Instance.ELOG_Hours.CurrentChanged += new EventHandler(ELOG_Hours_CurrentChanged);
            }
            // Cells are deselected first so that their setters clear the mask bits;
            // ELOG_SetScheduleDayOfWeek can only add cells.
            ELOG_WeekDayClear();
            ELOG_DayOfMonthClear();
            ELOG_HoursClear();
            Loc_ELOG_DayOfWeek = 0;
            Loc_ELOG_DayOfMonth = 0;
            Loc_ELOG_Hour = 0;
            // Forces the stored ELOG schedule to zero even when the Loc setters skipped an
            // unchanged value.
            ELOG_Schedule.DayOfWeek = 0;
            ELOG_Schedule.DayOfMonth = 0;
            ELOG_Schedule.Hours = 0;

            // Panels and the add button are collapsed, as for type 0.
            CommonResources.Instance.ELOG_HourlyInterval_Visibility = Visibility.Collapsed;
            CommonResources.Instance.ELOG_DayOfWeek_Visibility = Visibility.Collapsed;
            CommonResources.Instance.ELOG_DayOfMonth_Visibility = Visibility.Collapsed;
            CommonResources.Instance.ELOG_Hour_Visibility = Visibility.Collapsed;
            ELOG_Add_Schedule_Visibility = Visibility.Collapsed;
            CommonResources.Instance.ELOG_HourlyIntervalTxt = string.Empty;
            CommonResources.Instance.ELOG_HourTxt = string.Empty;
            CommonResources.Instance.ELOG_DayOfWeekTxt = string.Empty;
            CommonResources.Instance.ELOG_DayOfMonthTxt = string.Empty;
            CommonResources.Instance.ELOG_ScheduleInfoBox=string.Empty;
            // The default selections match the EMAIL ones: type 0, interval 0x00FFFFFF, weekday
            // mask 2 (Monday), day 1 and hour value 1.
            CommonResources.Instance.ELOG_SchedulerType = 0;
            CommonResources.Instance.ELOG_HourlyInterval = 0x00FFFFFF;
            CommonResources.Instance.ELOG_DayOfWeek = 2;
            CommonResources.Instance.ELOG_DayOfMonth = 1;
            CommonResources.Instance.ELOG_Hour = 1;
        }

        /// <summary>
        /// ELOG add button: shown for types 1 to 4.
        /// </summary>
        public Visibility ELOG_Add_Schedule_Visibility
        {
            get
            {
                return _ELOG_add_Schedule_Visibility;
            }
            set
            {
                if (value != _ELOG_add_Schedule_Visibility)
                {
                    _ELOG_add_Schedule_Visibility = value;
                    OnPropertyChanged("ELOG_Add_Schedule_Visibility");
                }
            }
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand ELOG_SetScheduleType
        {
            get
            {
                if (_ELOG_SetScheduleType == null)
                    _ELOG_SetScheduleType = new RelayCommand(param => ELOG_SetScheduleTypeCmd());
                return _ELOG_SetScheduleType;
            }
        }

        /// <summary>
        /// Adds the current ELOG selection to the masks and refreshes the ELOG summary text, with
        /// the same rules as EMAIL_SetScheduleTypeCmd.
        /// </summary>
        private void ELOG_SetScheduleTypeCmd()
        {
            CommonResources.Instance.ELOG_ScheduleInfoBox =  CommonResources.Instance.ELOG_SchedulerTypeTxt +
                                                            CommonResources.Instance.ELOG_HourlyIntervalTxt +
                                                            CommonResources.Instance.ELOG_DayOfWeekTxt +
                                                            CommonResources.Instance.ELOG_DayOfMonthTxt +
                                                            CommonResources.Instance.ELOG_HourTxt;
            // A weekday is ORed in, so several weekdays can be collected by repeated adds.
            if(CommonResources.Instance.ELOG_DayOfWeekTxt != string.Empty )
            {
                Loc_ELOG_DayOfWeek |= CommonResources.Instance.ELOG_DayOfWeek;
            }
            if (CommonResources.Instance.ELOG_DayOfMonthTxt != string.Empty)
            {
                // A chosen day is ORed into the day mask; 0x10000, for example, adds day 17.
                Loc_ELOG_DayOfMonth |= CommonResources.Instance.ELOG_DayOfMonth;
            }
            if (CommonResources.Instance.ELOG_HourTxt != string.Empty)
            {
                // Daily selects every day and weekday before adding the hour.
                if (CommonResources.Instance.ELOG_SchedulerType == 2)
                {
                    Loc_ELOG_DayOfMonth = 0x7FFFFFFF;
                    Loc_ELOG_DayOfWeek = 0x7F;
                }
                // Hours accumulate through OR, so each added hour keeps the earlier ones.
                Loc_ELOG_Hour |= CommonResources.Instance.ELOG_Hour;
            }
            // An interval selects every day and replaces the whole hour mask.
            if (CommonResources.Instance.ELOG_HourlyIntervalTxt != string.Empty)
            {
                Loc_ELOG_DayOfMonth = 0x7FFFFFFF;
                Loc_ELOG_DayOfWeek = 0x7F;
                Loc_ELOG_Hour = CommonResources.Instance.ELOG_HourlyInterval;
            }
        }

        /// <summary>
        /// Runs when the ELOG type changes. It empties the part texts and, for the chosen type,
        /// shows its lists and fills in their texts from the current selections.
        /// </summary>
        private void ELOG_SchedulerTypes_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.ELOG_HourlyIntervalTxt = string.Empty;
            CommonResources.Instance.ELOG_HourTxt = string.Empty;
            CommonResources.Instance.ELOG_DayOfWeekTxt = string.Empty;
            CommonResources.Instance.ELOG_DayOfMonthTxt = string.Empty;

            switch (CommonResources.Instance.ELOG_SchedulerType)
            {
                case 0:
                    // Type 0: no lists and no add button.
                    CommonResources.Instance.ELOG_SchedulerTypeTxt = "None";
                    CommonResources.Instance.ELOG_HourlyInterval_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_DayOfWeek_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_DayOfMonth_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_Hour_Visibility = Visibility.Collapsed;

                    ELOG_Add_Schedule_Visibility = Visibility.Collapsed;

                    break;
                case 1:
                    // Type 1: only the interval list, with its text filled in.
                    CommonResources.Instance.ELOG_SchedulerTypeTxt = "Hourly Interval, starting from 00:00, every ";
                    CommonResources.Instance.ELOG_HourlyInterval_Visibility = Visibility.Visible;

                    CommonResources.Instance.ELOG_DayOfWeek_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_DayOfMonth_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_Hour_Visibility = Visibility.Collapsed;

                    ELOG_Add_Schedule_Visibility = Visibility.Visible;

                    CommonResources.Instance.ELOG_HourlyIntervalTxt = KeyByValueUint32(CommonResources.Instance.HourlyIntervalList, CommonResources.Instance.ELOG_HourlyInterval);

                    break;
                case 2:
                    // Type 2: only the hour list.
                    CommonResources.Instance.ELOG_SchedulerTypeTxt = "Daily @ ";
                    CommonResources.Instance.ELOG_HourlyInterval_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_DayOfWeek_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_DayOfMonth_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_Hour_Visibility = Visibility.Visible;

                    ELOG_Add_Schedule_Visibility = Visibility.Visible;
                    CommonResources.Instance.ELOG_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.ELOG_Hour);
                    break;
                case 3:
                    // Type 3: weekday and hour lists; the weekday text ends with " @ ".
                    CommonResources.Instance.ELOG_SchedulerTypeTxt = "Every ";
                    CommonResources.Instance.ELOG_HourlyInterval_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_DayOfWeek_Visibility = Visibility.Visible;

                    CommonResources.Instance.ELOG_DayOfMonth_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_Hour_Visibility = Visibility.Visible;

                    ELOG_Add_Schedule_Visibility = Visibility.Visible;

                    CommonResources.Instance.ELOG_DayOfWeekTxt = KeyByValueByte(CommonResources.Instance.DayOfWeekList, CommonResources.Instance.ELOG_DayOfWeek) + " @ ";
                    CommonResources.Instance.ELOG_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.ELOG_Hour);
                    break;
                case 4:
                    // Type 4: day-of-month and hour lists; the day text ends with "th of month @
                    // ".
                    CommonResources.Instance.ELOG_SchedulerTypeTxt = "Every ";
                    CommonResources.Instance.ELOG_HourlyInterval_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_DayOfWeek_Visibility = Visibility.Collapsed;

                    CommonResources.Instance.ELOG_DayOfMonth_Visibility = Visibility.Visible;

                    CommonResources.Instance.ELOG_Hour_Visibility = Visibility.Visible;

                    ELOG_Add_Schedule_Visibility = Visibility.Visible;

                    CommonResources.Instance.ELOG_DayOfMonthTxt = KeyByValueUint32(CommonResources.Instance.DayOfMonthList, CommonResources.Instance.ELOG_DayOfMonth) + "th of month @ ";
                    CommonResources.Instance.ELOG_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.ELOG_Hour);
                    break;
                // Other values change nothing beyond the cleared texts.
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the interval text in step with the interval list.
        /// </summary>
        private void ELOG_HourlyIntervals_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.ELOG_HourlyIntervalTxt = KeyByValueUint32(CommonResources.Instance.HourlyIntervalList, CommonResources.Instance.ELOG_HourlyInterval);
        }

        /// <summary>
        /// Keeps the weekday text in step with the weekday list.
        /// </summary>
        private void ELOG_DayOfWeeks_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.ELOG_DayOfWeekTxt = KeyByValueByte(CommonResources.Instance.DayOfWeekList, CommonResources.Instance.ELOG_DayOfWeek) + " @ ";
        }

        /// <summary>
        /// Keeps the day-of-month text in step with its list.
        /// </summary>
        private void ELOG_DayOfMonths_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.ELOG_DayOfMonthTxt = KeyByValueUint32(CommonResources.Instance.DayOfMonthList, CommonResources.Instance.ELOG_DayOfMonth) + "th of month @ ";
        }

        /// <summary>
        /// Keeps the hour text in step with the hour list.
        /// </summary>
        private void ELOG_Hours_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.ELOG_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.ELOG_Hour);
        }

        /// <summary>
        /// Selects the ELOG weekday cell for each set bit, stores the mask and marks the page
        /// unsaved. Example: 0x0A selects Monday (bit 1) and Wednesday (bit 3). Cells whose bit is
        /// clear are left as they are.
        /// </summary>
        private void ELOG_SetScheduleDayOfWeek(byte value)
        {
            if ((value & 1) == 1)
            {
                ELOG_Sunday_cell_select = true;
            }
            if ((value & 2) == 2)
            {
                ELOG_Monday_cell_select = true;
            }
            if ((value & 4) == 4)
            {
                ELOG_Tuesday_cell_select = true;
            }
            if ((value & 8) == 8)
            {
                ELOG_Wednesday_cell_select = true;
            }
            if ((value & 16) == 16)
            {
                ELOG_Thursday_cell_select = true;
            }
            if ((value & 32) == 32)
            {
                ELOG_Friday_cell_select = true;
            }
            if ((value & 64) == 64)
            {
                ELOG_Saturday_cell_select = true;
            }
            // The schedule object receives the full mask on every call.
            ELOG_Schedule.DayOfWeek = value;
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Sets each ELOG weekday cell's resting colour before deselecting it, since an unchanged
        /// select value skips the setter body.
        /// </summary>
        private void ELOG_WeekDayClear()
        {
            ELOG_Monday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Monday_cell_select = false;

            ELOG_Tuesday_cell_bkg = Brushes.White;
            ELOG_Tuesday_cell_select = false;

            ELOG_Wednesday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Wednesday_cell_select = false;

            ELOG_Thursday_cell_bkg = Brushes.White;
            ELOG_Thursday_cell_select = false;

            ELOG_Friday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Friday_cell_select = false;

            ELOG_Saturday_cell_bkg = Brushes.White;
            ELOG_Saturday_cell_select = false;

            ELOG_Sunday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Sunday_cell_select = false;
        }

        /// <summary>
        /// Background of the ELOG Sunday cell.
        /// </summary>
        public Brush ELOG_Sunday_cell_bkg
        {
            get { return _ELOG_sunday_cell_bkg; }
            set
            {
                if (value != _ELOG_sunday_cell_bkg)
                {
                    _ELOG_sunday_cell_bkg = value;
                    OnPropertyChanged("ELOG_Sunday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// ELOG Sunday is bit 0. Off gives grey and clears the bit; on gives light blue and sets
        /// it. Example: 0x41 with Sunday off becomes 0x40.
        /// </summary>
        public bool ELOG_Sunday_cell_select
        {
            get { return _ELOG_sunday_cell_select; }
            set
            {
                if (value != _ELOG_sunday_cell_select)
                {
                    _ELOG_sunday_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Sunday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // 0x7F & ~1 = 0x7E; the result is converted back to byte by the compound
                        // assignment.
                        Loc_ELOG_DayOfWeek &= 0x7F & ~(1 << 0);
                    }
                    else if (value == true) { ELOG_Sunday_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfWeek |= 1 << 0;
                    }
                    OnPropertyChanged("ELOG_Sunday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the ELOG Monday cell.
        /// </summary>
        public Brush ELOG_Monday_cell_bkg
        {
            get { return _ELOG_monday_cell_bkg; }
            set
            {
                if (value != _ELOG_monday_cell_bkg)
                {
                    _ELOG_monday_cell_bkg = value;
                    OnPropertyChanged("ELOG_Monday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// ELOG Monday is bit 1; mask 0x03 with Monday off becomes 0x01.
        /// </summary>
        public bool ELOG_Monday_cell_select
        {
            get { return _ELOG_monday_cell_select; }
            set
            {
                if (value != _ELOG_monday_cell_select)
                {
                    _ELOG_monday_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Monday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfWeek &= 0x7F & ~(1 << 1);
                    }
                    else if (value == true) { ELOG_Monday_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfWeek |= 1 << 1;
                    }
                    OnPropertyChanged("ELOG_Monday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the ELOG Tuesday cell.
        /// </summary>
        public Brush ELOG_Tuesday_cell_bkg
        {
            get { return _ELOG_tuesday_cell_bkg; }
            set
            {
                if (value != _ELOG_tuesday_cell_bkg)
                {
                    _ELOG_tuesday_cell_bkg = value;
                    OnPropertyChanged("ELOG_Tuesday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// ELOG Tuesday is bit 2, with white as its resting colour.
        /// </summary>
        public bool ELOG_Tuesday_cell_select
        {
            get { return _ELOG_tuesday_cell_select; }
            set
            {
                if (value != _ELOG_tuesday_cell_select)
                {
                    _ELOG_tuesday_cell_select = value;
                    if(value == false)
                    {
                       ELOG_Tuesday_cell_bkg = Brushes.White;
                       Loc_ELOG_DayOfWeek &= 0x7F & ~(1 << 2);
                    }
                    else if (value == true) { ELOG_Tuesday_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfWeek |= 1 << 2;
                    }
                    OnPropertyChanged("ELOG_Tuesday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the ELOG Wednesday cell.
        /// </summary>
        public Brush ELOG_Wednesday_cell_bkg
        {
            get { return _ELOG_wednesday_cell_bkg; }
            set
            {
                if (value != _ELOG_wednesday_cell_bkg)
                {
                    _ELOG_wednesday_cell_bkg = value;
                    OnPropertyChanged("ELOG_Wednesday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// ELOG Wednesday is bit 3 (value 8).
        /// </summary>
        public bool ELOG_Wednesday_cell_select
        {
            get { return _ELOG_wednesday_cell_select; }
            set
            {
                if (value != _ELOG_wednesday_cell_select)
                {
                    _ELOG_wednesday_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Wednesday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfWeek &= 0x7F & ~(1 << 3);
                    }
                    else if (value == true) { ELOG_Wednesday_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfWeek |= 1 << 3;
                    }
                    OnPropertyChanged("ELOG_Wednesday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the ELOG Thursday cell.
        /// </summary>
        public Brush ELOG_Thursday_cell_bkg
        {
            get { return _ELOG_thursday_cell_bkg; }
            set
            {
                if (value != _ELOG_thursday_cell_bkg)
                {
                    _ELOG_thursday_cell_bkg = value;
                    OnPropertyChanged("ELOG_Thursday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// ELOG Thursday is bit 4 (value 16), with white as its resting colour.
        /// </summary>
        public bool ELOG_Thursday_cell_select
        {
            get { return _ELOG_thursday_cell_select; }
            set
            {
                if (value != _ELOG_thursday_cell_select)
                {
                    _ELOG_thursday_cell_select = value;
                    if (value == false)
                    {
                       ELOG_Thursday_cell_bkg = Brushes.White;
                       Loc_ELOG_DayOfWeek &= 0x7F & ~(1 << 4);
                    }
                    else if (value == true) { ELOG_Thursday_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfWeek |= 1 << 4;
                    }
                    OnPropertyChanged("ELOG_Thursday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the ELOG Friday cell.
        /// </summary>
        public Brush ELOG_Friday_cell_bkg
        {
            get { return _ELOG_friday_cell_bkg; }
            set
            {
                if (value != _ELOG_friday_cell_bkg)
                {
                    _ELOG_friday_cell_bkg = value;
                    OnPropertyChanged("ELOG_Friday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// ELOG Friday is bit 5 (value 32).
        /// </summary>
        public bool ELOG_Friday_cell_select
        {
            get { return _ELOG_friday_cell_select; }
            set
            {
                if (value != _ELOG_friday_cell_select)
                {
                    _ELOG_friday_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Friday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfWeek &= 0x7F & ~(1 << 5);
                    }
                    else if (value == true) { ELOG_Friday_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfWeek |= 1 << 5;
                    }
                    OnPropertyChanged("ELOG_Friday_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the ELOG Saturday cell.
        /// </summary>
        public Brush ELOG_Saturday_cell_bkg
        {
            get { return _ELOG_saturday_cell_bkg; }
            set
            {
                if (value != _ELOG_saturday_cell_bkg)
                {
                    _ELOG_saturday_cell_bkg = value;
                    OnPropertyChanged("ELOG_Saturday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// ELOG Saturday is bit 6 (value 64), with white as its resting colour; mask 0x7F with
        /// Saturday off becomes 0x3F.
        /// </summary>
        public bool ELOG_Saturday_cell_select
        {
            get { return _ELOG_saturday_cell_select; }
            set
            {
                if (value != _ELOG_saturday_cell_select)
                {
                    _ELOG_saturday_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Saturday_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfWeek &= 0x7F & ~(1 << 6);
                    }
                    else if (value == true) { ELOG_Saturday_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfWeek |= 1 << 6;
                    }
                    OnPropertyChanged("ELOG_Saturday_cell_select");
                }
            }
        }

        #endregion

        #region SMS hours

        /// <summary>
        /// Background of the SMS hour 00 cell, set by its select setter and by SMS_HoursClear.
        /// </summary>
        public Brush SMS_Hour00_cell_bkg
        {
            get { return _SMS_Hour00_cell_bkg; }
            set
            {
                if (value != _SMS_Hour00_cell_bkg)
                {
                    _SMS_Hour00_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour00_cell_bkg");
                }
            }
        }

        /// <summary>
        /// SMS hour cells use bit n for hour n; hour 00 is bit 0 (0x1). Off gives grey and clears
        /// the bit, on gives light blue and sets it, both through Loc_SMS_Hour.
        /// </summary>
        public bool SMS_Hour00_cell_select
        {
            get { return _SMS_Hour00_cell_select; }
            set
            {
                if (value != _SMS_Hour00_cell_select)
                {
                    _SMS_Hour00_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour00_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // The cast to uint before ~ keeps the mask unsigned. ~ on the int 1 << 0
                        // would be negative, and a negative int constant cannot be converted to
                        // the uint mask.
                        Loc_SMS_Hour &= ~((uint)(1 << 0));
                    }
                    else if (value == true)
                    {
                        SMS_Hour00_cell_bkg = Brushes.LightBlue;
                        // The constant 1 << 0 converts to uint implicitly, so no cast is needed
                        // for setting a bit.
                        Loc_SMS_Hour |= 1 << 0;
                    }
                    OnPropertyChanged("SMS_Hour00_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 01 cell.
        /// </summary>
        public Brush SMS_Hour01_cell_bkg
        {
            get { return _SMS_Hour01_cell_bkg; }
            set
            {
                if (value != _SMS_Hour01_cell_bkg)
                {
                    _SMS_Hour01_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour01_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 01 is bit 1 (0x2); its resting colour is white.
        /// </summary>
        public bool SMS_Hour01_cell_select
        {
            get { return _SMS_Hour01_cell_select; }
            set
            {
                if (value != _SMS_Hour01_cell_select)
                {
                    _SMS_Hour01_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour01_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 1));
                    }
                    else if (value == true)
                    {
                        SMS_Hour01_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 1;
                    }
                    OnPropertyChanged("SMS_Hour01_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 02 cell.
        /// </summary>
        public Brush SMS_Hour02_cell_bkg
        {
            get { return _SMS_Hour02_cell_bkg; }
            set
            {
                if (value != _SMS_Hour02_cell_bkg)
                {
                    _SMS_Hour02_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour02_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 02 is bit 2 (0x4). Mask 0x7 with hour 02 off becomes 0x3.
        /// </summary>
        public bool SMS_Hour02_cell_select
        {
            get { return _SMS_Hour02_cell_select; }
            set
            {
                if (value != _SMS_Hour02_cell_select)
                {
                    _SMS_Hour02_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour02_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 2));
                    }
                    else if (value == true)
                    {
                        SMS_Hour02_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 2;
                    }
                    OnPropertyChanged("SMS_Hour02_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 03 cell.
        /// </summary>
        public Brush SMS_Hour03_cell_bkg
        {
            get { return _SMS_Hour03_cell_bkg; }
            set
            {
                if (value != _SMS_Hour03_cell_bkg)
                {
                    _SMS_Hour03_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour03_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 03 is bit 3 (0x8), white at rest.
        /// </summary>
        public bool SMS_Hour03_cell_select
        {
            get { return _SMS_Hour03_cell_select; }
            set
            {
                if (value != _SMS_Hour03_cell_select)
                {
                    _SMS_Hour03_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour03_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 3));
                    }
                    else if (value == true)
                    {
                        SMS_Hour03_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 3;
                    }
                    OnPropertyChanged("SMS_Hour03_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 04 cell.
        /// </summary>
        public Brush SMS_Hour04_cell_bkg
        {
            get { return _SMS_Hour04_cell_bkg; }
            set
            {
                if (value != _SMS_Hour04_cell_bkg)
                {
                    _SMS_Hour04_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour04_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 04 is bit 4 (0x10), white at rest.
        /// </summary>
        public bool SMS_Hour04_cell_select
        {
            get { return _SMS_Hour04_cell_select; }
            set
            {
                if (value != _SMS_Hour04_cell_select)
                {
                    _SMS_Hour04_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour04_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 4));
                    }
                    else if (value == true)
                    {
                        SMS_Hour04_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 4;
                    }
                    OnPropertyChanged("SMS_Hour04_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 05 cell.
        /// </summary>
        public Brush SMS_Hour05_cell_bkg
        {
            get { return _SMS_Hour05_cell_bkg; }
            set
            {
                if (value != _SMS_Hour05_cell_bkg)
                {
                    _SMS_Hour05_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour05_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 05 is bit 5 (0x20).
        /// </summary>
        public bool SMS_Hour05_cell_select
        {
            get { return _SMS_Hour05_cell_select; }
            set
            {
                if (value != _SMS_Hour05_cell_select)
                {
                    _SMS_Hour05_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour05_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 5));
                    }
                    else if (value == true)
                    {
                        SMS_Hour05_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 5;
                    }
                    OnPropertyChanged("SMS_Hour05_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 06 cell.
        /// </summary>
        public Brush SMS_Hour06_cell_bkg
        {
            get { return _SMS_Hour06_cell_bkg; }
            set
            {
                if (value != _SMS_Hour06_cell_bkg)
                {
                    _SMS_Hour06_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour06_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 06 is bit 6 (0x40), white at rest.
        /// </summary>
        public bool SMS_Hour06_cell_select
        {
            get { return _SMS_Hour06_cell_select; }
            set
            {
                if (value != _SMS_Hour06_cell_select)
                {
                    _SMS_Hour06_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour06_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 6));
                    }
                    else if (value == true)
                    {
                        SMS_Hour06_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 6;
                    }
                    OnPropertyChanged("SMS_Hour06_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 07 cell.
        /// </summary>
        public Brush SMS_Hour07_cell_bkg
        {
            get { return _SMS_Hour07_cell_bkg; }
            set
            {
                if (value != _SMS_Hour07_cell_bkg)
                {
                    _SMS_Hour07_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour07_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 07 is bit 7 (0x80).
        /// </summary>
        public bool SMS_Hour07_cell_select
        {
            get { return _SMS_Hour07_cell_select; }
            set
            {
                if (value != _SMS_Hour07_cell_select)
                {
                    _SMS_Hour07_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour07_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 7));
                    }
                    else if (value == true)
                    {
                        SMS_Hour07_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 7;
                    }
                    OnPropertyChanged("SMS_Hour07_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 08 cell.
        /// </summary>
        public Brush SMS_Hour08_cell_bkg
        {
            get { return _SMS_Hour08_cell_bkg; }
            set
            {
                if (value != _SMS_Hour08_cell_bkg)
                {
                    _SMS_Hour08_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour08_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 08 is bit 8 (0x100). Selecting it on an empty mask gives 0x100.
        /// </summary>
        public bool SMS_Hour08_cell_select
        {
            get { return _SMS_Hour08_cell_select; }
            set
            {
                if (value != _SMS_Hour08_cell_select)
                {
                    _SMS_Hour08_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour08_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 8));
                    }
                    else if (value == true)
                    {
                        SMS_Hour08_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 8;
                    }
                    OnPropertyChanged("SMS_Hour08_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 09 cell.
        /// </summary>
        public Brush SMS_Hour09_cell_bkg
        {
            get { return _SMS_Hour09_cell_bkg; }
            set
            {
                if (value != _SMS_Hour09_cell_bkg)
                {
                    _SMS_Hour09_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour09_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 09 is bit 9 (0x200), white at rest.
        /// </summary>
        public bool SMS_Hour09_cell_select
        {
            get { return _SMS_Hour09_cell_select; }
            set
            {
                if (value != _SMS_Hour09_cell_select)
                {
                    _SMS_Hour09_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour09_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 9));
                    }
                    else if (value == true)
                    {
                        SMS_Hour09_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 9;
                    }
                    OnPropertyChanged("SMS_Hour09_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 10 cell.
        /// </summary>
        public Brush SMS_Hour10_cell_bkg
        {
            get { return _SMS_Hour10_cell_bkg; }
            set
            {
                if (value != _SMS_Hour10_cell_bkg)
                {
                    _SMS_Hour10_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour10_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 10 is bit 10 (0x400).
        /// </summary>
        public bool SMS_Hour10_cell_select
        {
            get { return _SMS_Hour10_cell_select; }
            set
            {
                if (value != _SMS_Hour10_cell_select)
                {
                    _SMS_Hour10_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 10));
                    }
                    else if (value == true)
                    {
                        SMS_Hour10_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 10;
                    }
                    OnPropertyChanged("SMS_Hour10_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 11 cell.
        /// </summary>
        public Brush SMS_Hour11_cell_bkg
        {
            get { return _SMS_Hour11_cell_bkg; }
            set
            {
                if (value != _SMS_Hour11_cell_bkg)
                {
                    _SMS_Hour11_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour11_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 11 is bit 11 (0x800), white at rest.
        /// </summary>
        public bool SMS_Hour11_cell_select
        {
            get { return _SMS_Hour11_cell_select; }
            set
            {
                if (value != _SMS_Hour11_cell_select)
                {
                    _SMS_Hour11_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour11_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 11));
                    }
                    else if (value == true)
                    {
                        SMS_Hour11_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 11;
                    }
                    OnPropertyChanged("SMS_Hour11_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 12 cell.
        /// </summary>
        public Brush SMS_Hour12_cell_bkg
        {
            get { return _SMS_Hour12_cell_bkg; }
            set
            {
                if (value != _SMS_Hour12_cell_bkg)
                {
                    _SMS_Hour12_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour12_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 12 is bit 12 (0x1000), white at rest. With hours 00 and 12 selected the mask is
        /// 0x1001.
        /// </summary>
        public bool SMS_Hour12_cell_select
        {
            get { return _SMS_Hour12_cell_select; }
            set
            {
                if (value != _SMS_Hour12_cell_select)
                {
                    _SMS_Hour12_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour12_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 12));
                    }
                    else if (value == true)
                    {
                        SMS_Hour12_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 12;
                    }
                    OnPropertyChanged("SMS_Hour12_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 13 cell.
        /// </summary>
        public Brush SMS_Hour13_cell_bkg
        {
            get { return _SMS_Hour13_cell_bkg; }
            set
            {
                if (value != _SMS_Hour13_cell_bkg)
                {
                    _SMS_Hour13_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour13_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 13 is bit 13 (0x2000).
        /// </summary>
        public bool SMS_Hour13_cell_select
        {
            get { return _SMS_Hour13_cell_select; }
            set
            {
                if (value != _SMS_Hour13_cell_select)
                {
                    _SMS_Hour13_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 13));
                    }
                    else if (value == true)
                    {
                        SMS_Hour13_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 13;
                    }
                    OnPropertyChanged("SMS_Hour13_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 14 cell.
        /// </summary>
        public Brush SMS_Hour14_cell_bkg
        {
            get { return _SMS_Hour14_cell_bkg; }
            set
            {
                if (value != _SMS_Hour14_cell_bkg)
                {
                    _SMS_Hour14_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour14_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 14 is bit 14 (0x4000), white at rest.
        /// </summary>
        public bool SMS_Hour14_cell_select
        {
            get { return _SMS_Hour14_cell_select; }
            set
            {
                if (value != _SMS_Hour14_cell_select)
                {
                    _SMS_Hour14_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour14_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 14));
                    }
                    else if (value == true)
                    {
                        SMS_Hour14_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 14;
                    }
                    OnPropertyChanged("SMS_Hour14_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 15 cell.
        /// </summary>
        public Brush SMS_Hour15_cell_bkg
        {
            get { return _SMS_Hour15_cell_bkg; }
            set
            {
                if (value != _SMS_Hour15_cell_bkg)
                {
                    _SMS_Hour15_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour15_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 15 is bit 15 (0x8000).
        /// </summary>
        public bool SMS_Hour15_cell_select
        {
            get { return _SMS_Hour15_cell_select; }
            set
            {
                if (value != _SMS_Hour15_cell_select)
                {
                    _SMS_Hour15_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 15));
                    }
                    else if (value == true)
                    {
                        SMS_Hour15_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 15;
                    }
                    OnPropertyChanged("SMS_Hour15_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 16 cell.
        /// </summary>
        public Brush SMS_Hour16_cell_bkg
        {
            get { return _SMS_Hour16_cell_bkg; }
            set
            {
                if (value != _SMS_Hour16_cell_bkg)
                {
                    _SMS_Hour16_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour16_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 16 is bit 16 (0x10000).
        /// </summary>
        public bool SMS_Hour16_cell_select
        {
            get { return _SMS_Hour16_cell_select; }
            set
            {
                if (value != _SMS_Hour16_cell_select)
                {
                    _SMS_Hour16_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour16_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 16));
                    }
                    else if (value == true)
                    {
                        SMS_Hour16_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 16;
                    }
                    OnPropertyChanged("SMS_Hour16_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 17 cell.
        /// </summary>
        public Brush SMS_Hour17_cell_bkg
        {
            get { return _SMS_Hour17_cell_bkg; }
            set
            {
                if (value != _SMS_Hour17_cell_bkg)
                {
                    _SMS_Hour17_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour17_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 17 is bit 17 (0x20000), white at rest.
        /// </summary>
        public bool SMS_Hour17_cell_select
        {
            get { return _SMS_Hour17_cell_select; }
            set
            {
                if (value != _SMS_Hour17_cell_select)
                {
                    _SMS_Hour17_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour17_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 17));
                    }
                    else if (value == true)
                    {
                        SMS_Hour17_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 17;
                    }
                    OnPropertyChanged("SMS_Hour17_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 18 cell.
        /// </summary>
        public Brush SMS_Hour18_cell_bkg
        {
            get { return _SMS_Hour18_cell_bkg; }
            set
            {
                if (value != _SMS_Hour18_cell_bkg)
                {
                    _SMS_Hour18_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour18_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 18 is bit 18 (0x40000).
        /// </summary>
        public bool SMS_Hour18_cell_select
        {
            get { return _SMS_Hour18_cell_select; }
            set
            {
                if (value != _SMS_Hour18_cell_select)
                {
                    _SMS_Hour18_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour18_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 18));
                    }
                    else if (value == true)
                    {
                        SMS_Hour18_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 18;
                    }
                    OnPropertyChanged("SMS_Hour18_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 19 cell.
        /// </summary>
        public Brush SMS_Hour19_cell_bkg
        {
            get { return _SMS_Hour19_cell_bkg; }
            set
            {
                if (value != _SMS_Hour19_cell_bkg)
                {
                    _SMS_Hour19_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour19_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 19 is bit 19 (0x80000), white at rest.
        /// </summary>
        public bool SMS_Hour19_cell_select
        {
            get { return _SMS_Hour19_cell_select; }
            set
            {
                if (value != _SMS_Hour19_cell_select)
                {
                    _SMS_Hour19_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour19_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 19));
                    }
                    else if (value == true)
                    {
                        SMS_Hour19_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 19;
                    }
                    OnPropertyChanged("SMS_Hour19_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 20 cell.
        /// </summary>
        public Brush SMS_Hour20_cell_bkg
        {
            get { return _SMS_Hour20_cell_bkg; }
            set
            {
                if (value != _SMS_Hour20_cell_bkg)
                {
                    _SMS_Hour20_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour20_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 20 is bit 20 (0x100000), white at rest.
        /// </summary>
        public bool SMS_Hour20_cell_select
        {
            get { return _SMS_Hour20_cell_select; }
            set
            {
                if (value != _SMS_Hour20_cell_select)
                {
                    _SMS_Hour20_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour20_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 20));
                    }
                    else if (value == true)
                    {
                        SMS_Hour20_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 20;
                    }
                    OnPropertyChanged("SMS_Hour20_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 21 cell.
        /// </summary>
        public Brush SMS_Hour21_cell_bkg
        {
            get { return _SMS_Hour21_cell_bkg; }
            set
            {
                if (value != _SMS_Hour21_cell_bkg)
                {
                    _SMS_Hour21_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour21_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 21 is bit 21 (0x200000).
        /// </summary>
        public bool SMS_Hour21_cell_select
        {
            get { return _SMS_Hour21_cell_select; }
            set
            {
                if (value != _SMS_Hour21_cell_select)
                {
                    _SMS_Hour21_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour21_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 21));
                    }
                    else if (value == true)
                    {
                        SMS_Hour21_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 21;
                    }
                    OnPropertyChanged("SMS_Hour21_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 22 cell.
        /// </summary>
        public Brush SMS_Hour22_cell_bkg
        {
            get { return _SMS_Hour22_cell_bkg; }
            set
            {
                if (value != _SMS_Hour22_cell_bkg)
                {
                    _SMS_Hour22_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour22_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 22 is bit 22 (0x400000), white at rest.
        /// </summary>
        public bool SMS_Hour22_cell_select
        {
            get { return _SMS_Hour22_cell_select; }
            set
            {
                if (value != _SMS_Hour22_cell_select)
                {
                    _SMS_Hour22_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour22_cell_bkg = Brushes.White;
                        Loc_SMS_Hour &= ~((uint)(1 << 22));
                    }
                    else if (value == true)
                    {
                        SMS_Hour22_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 22;
                    }
                    OnPropertyChanged("SMS_Hour22_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the SMS hour 23 cell.
        /// </summary>
        public Brush SMS_Hour23_cell_bkg
        {
            get { return _SMS_Hour23_cell_bkg; }
            set
            {
                if (value != _SMS_Hour23_cell_bkg)
                {
                    _SMS_Hour23_cell_bkg = value;
                    OnPropertyChanged("SMS_Hour23_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Hour 23 is bit 23 (0x800000), the highest hour bit; with all 24 cells selected the mask
        /// is 0x00FFFFFF.
        /// </summary>
        public bool SMS_Hour23_cell_select
        {
            get { return _SMS_Hour23_cell_select; }
            set
            {
                if (value != _SMS_Hour23_cell_select)
                {
                    _SMS_Hour23_cell_select = value;
                    if (value == false)
                    {
                        SMS_Hour23_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_SMS_Hour &= ~((uint)(1 << 23));
                    }
                    else if (value == true)
                    {
                        SMS_Hour23_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_Hour |= 1 << 23;
                    }
                    OnPropertyChanged("SMS_Hour23_cell_select");
                }
            }
        }

        #endregion

        #region FTP hours

        /// <summary>
        /// Background of the FTP hour 00 cell, set by its setter and by FTP_HoursClear.
        /// </summary>
        public Brush FTP_Hour00_cell_bkg
        {
            get { return _FTP_Hour00_cell_bkg; }
            set
            {
                if (value != _FTP_Hour00_cell_bkg)
                {
                    _FTP_Hour00_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour00_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour cells follow the SMS layout, with bit n for hour n; hour 00 is bit 0. Changes
        /// go through Loc_FTP_Hour.
        /// </summary>
        public bool FTP_Hour00_cell_select
        {
            get { return _FTP_Hour00_cell_select; }
            set
            {
                if (value != _FTP_Hour00_cell_select)
                {
                    _FTP_Hour00_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour00_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // The uint cast before ~ keeps the clear mask unsigned, as in the SMS
                        // cells.
                        Loc_FTP_Hour &= ~((uint)(1 << 0));
                    }
                    else if (value == true)
                    {
                        FTP_Hour00_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 0;
                    }
                    OnPropertyChanged("FTP_Hour00_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 01 cell.
        /// </summary>
        public Brush FTP_Hour01_cell_bkg
        {
            get { return _FTP_Hour01_cell_bkg; }
            set
            {
                if (value != _FTP_Hour01_cell_bkg)
                {
                    _FTP_Hour01_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour01_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 01 is bit 1 (0x2), white at rest.
        /// </summary>
        public bool FTP_Hour01_cell_select
        {
            get { return _FTP_Hour01_cell_select; }
            set
            {
                if (value != _FTP_Hour01_cell_select)
                {
                    _FTP_Hour01_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour01_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 1));
                    }
                    else if (value == true)
                    {
                        FTP_Hour01_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 1;
                    }
                    OnPropertyChanged("FTP_Hour01_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 02 cell.
        /// </summary>
        public Brush FTP_Hour02_cell_bkg
        {
            get { return _FTP_Hour02_cell_bkg; }
            set
            {
                if (value != _FTP_Hour02_cell_bkg)
                {
                    _FTP_Hour02_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour02_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 02 is bit 2 (0x4).
        /// </summary>
        public bool FTP_Hour02_cell_select
        {
            get { return _FTP_Hour02_cell_select; }
            set
            {
                if (value != _FTP_Hour02_cell_select)
                {
                    _FTP_Hour02_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour02_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 2));
                    }
                    else if (value == true)
                    {
                        FTP_Hour02_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 2;
                    }
                    OnPropertyChanged("FTP_Hour02_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 03 cell.
        /// </summary>
        public Brush FTP_Hour03_cell_bkg
        {
            get { return _FTP_Hour03_cell_bkg; }
            set
            {
                if (value != _FTP_Hour03_cell_bkg)
                {
                    _FTP_Hour03_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour03_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 03 is bit 3 (0x8), white at rest.
        /// </summary>
        public bool FTP_Hour03_cell_select
        {
            get { return _FTP_Hour03_cell_select; }
            set
            {
                if (value != _FTP_Hour03_cell_select)
                {
                    _FTP_Hour03_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour03_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 3));
                    }
                    else if (value == true)
                    {
                        FTP_Hour03_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 3;
                    }
                    OnPropertyChanged("FTP_Hour03_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 04 cell.
        /// </summary>
        public Brush FTP_Hour04_cell_bkg
        {
            get { return _FTP_Hour04_cell_bkg; }
            set
            {
                if (value != _FTP_Hour04_cell_bkg)
                {
                    _FTP_Hour04_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour04_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 04 is bit 4 (0x10), white at rest.
        /// </summary>
        public bool FTP_Hour04_cell_select
        {
            get { return _FTP_Hour04_cell_select; }
            set
            {
                if (value != _FTP_Hour04_cell_select)
                {
                    _FTP_Hour04_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour04_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 4));
                    }
                    else if (value == true)
                    {
                        FTP_Hour04_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 4;
                    }
                    OnPropertyChanged("FTP_Hour04_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 05 cell.
        /// </summary>
        public Brush FTP_Hour05_cell_bkg
        {
            get { return _FTP_Hour05_cell_bkg; }
            set
            {
                if (value != _FTP_Hour05_cell_bkg)
                {
                    _FTP_Hour05_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour05_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 05 is bit 5 (0x20).
        /// </summary>
        public bool FTP_Hour05_cell_select
        {
            get { return _FTP_Hour05_cell_select; }
            set
            {
                if (value != _FTP_Hour05_cell_select)
                {
                    _FTP_Hour05_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour05_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 5));
                    }
                    else if (value == true)
                    {
                        FTP_Hour05_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 5;
                    }
                    OnPropertyChanged("FTP_Hour05_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 06 cell.
        /// </summary>
        public Brush FTP_Hour06_cell_bkg
        {
            get { return _FTP_Hour06_cell_bkg; }
            set
            {
                if (value != _FTP_Hour06_cell_bkg)
                {
                    _FTP_Hour06_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour06_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 06 is bit 6 (0x40), white at rest.
        /// </summary>
        public bool FTP_Hour06_cell_select
        {
            get { return _FTP_Hour06_cell_select; }
            set
            {
                if (value != _FTP_Hour06_cell_select)
                {
                    _FTP_Hour06_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour06_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 6));
                    }
                    else if (value == true)
                    {
                        FTP_Hour06_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 6;
                    }
                    OnPropertyChanged("FTP_Hour06_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 07 cell.
        /// </summary>
        public Brush FTP_Hour07_cell_bkg
        {
            get { return _FTP_Hour07_cell_bkg; }
            set
            {
                if (value != _FTP_Hour07_cell_bkg)
                {
                    _FTP_Hour07_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour07_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 07 is bit 7 (0x80).
        /// </summary>
        public bool FTP_Hour07_cell_select
        {
            get { return _FTP_Hour07_cell_select; }
            set
            {
                if (value != _FTP_Hour07_cell_select)
                {
                    _FTP_Hour07_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour07_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 7));
                    }
                    else if (value == true)
                    {
                        FTP_Hour07_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 7;
                    }
                    OnPropertyChanged("FTP_Hour07_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 08 cell.
        /// </summary>
        public Brush FTP_Hour08_cell_bkg
        {
            get { return _FTP_Hour08_cell_bkg; }
            set
            {
                if (value != _FTP_Hour08_cell_bkg)
                {
                    _FTP_Hour08_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour08_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 08 is bit 8 (0x100).
        /// </summary>
        public bool FTP_Hour08_cell_select
        {
            get { return _FTP_Hour08_cell_select; }
            set
            {
                if (value != _FTP_Hour08_cell_select)
                {
                    _FTP_Hour08_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour08_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 8));
                    }
                    else if (value == true)
                    {
                        FTP_Hour08_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 8;
                    }
                    OnPropertyChanged("FTP_Hour08_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 09 cell.
        /// </summary>
        public Brush FTP_Hour09_cell_bkg
        {
            get { return _FTP_Hour09_cell_bkg; }
            set
            {
                if (value != _FTP_Hour09_cell_bkg)
                {
                    _FTP_Hour09_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour09_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 09 is bit 9 (0x200), white at rest.
        /// </summary>
        public bool FTP_Hour09_cell_select
        {
            get { return _FTP_Hour09_cell_select; }
            set
            {
                if (value != _FTP_Hour09_cell_select)
                {
                    _FTP_Hour09_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour09_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 9));
                    }
                    else if (value == true)
                    {
                        FTP_Hour09_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 9;
                    }
                    OnPropertyChanged("FTP_Hour09_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 10 cell.
        /// </summary>
        public Brush FTP_Hour10_cell_bkg
        {
            get { return _FTP_Hour10_cell_bkg; }
            set
            {
                if (value != _FTP_Hour10_cell_bkg)
                {
                    _FTP_Hour10_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour10_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 10 is bit 10 (0x400).
        /// </summary>
        public bool FTP_Hour10_cell_select
        {
            get { return _FTP_Hour10_cell_select; }
            set
            {
                if (value != _FTP_Hour10_cell_select)
                {
                    _FTP_Hour10_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 10));
                    }
                    else if (value == true)
                    {
                        FTP_Hour10_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 10;
                    }
                    OnPropertyChanged("FTP_Hour10_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 11 cell.
        /// </summary>
        public Brush FTP_Hour11_cell_bkg
        {
            get { return _FTP_Hour11_cell_bkg; }
            set
            {
                if (value != _FTP_Hour11_cell_bkg)
                {
                    _FTP_Hour11_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour11_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 11 is bit 11 (0x800), white at rest.
        /// </summary>
        public bool FTP_Hour11_cell_select
        {
            get { return _FTP_Hour11_cell_select; }
            set
            {
                if (value != _FTP_Hour11_cell_select)
                {
                    _FTP_Hour11_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour11_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 11));
                    }
                    else if (value == true)
                    {
                        FTP_Hour11_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 11;
                    }
                    OnPropertyChanged("FTP_Hour11_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 12 cell.
        /// </summary>
        public Brush FTP_Hour12_cell_bkg
        {
            get { return _FTP_Hour12_cell_bkg; }
            set
            {
                if (value != _FTP_Hour12_cell_bkg)
                {
                    _FTP_Hour12_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour12_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 12 is bit 12 (0x1000), white at rest.
        /// </summary>
        public bool FTP_Hour12_cell_select
        {
            get { return _FTP_Hour12_cell_select; }
            set
            {
                if (value != _FTP_Hour12_cell_select)
                {
                    _FTP_Hour12_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour12_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 12));
                    }
                    else if (value == true)
                    {
                        FTP_Hour12_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 12;
                    }
                    OnPropertyChanged("FTP_Hour12_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 13 cell.
        /// </summary>
        public Brush FTP_Hour13_cell_bkg
        {
            get { return _FTP_Hour13_cell_bkg; }
            set
            {
                if (value != _FTP_Hour13_cell_bkg)
                {
                    _FTP_Hour13_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour13_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 13 is bit 13 (0x2000).
        /// </summary>
        public bool FTP_Hour13_cell_select
        {
            get { return _FTP_Hour13_cell_select; }
            set
            {
                if (value != _FTP_Hour13_cell_select)
                {
                    _FTP_Hour13_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 13));
                    }
                    else if (value == true)
                    {
                        FTP_Hour13_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 13;
                    }
                    OnPropertyChanged("FTP_Hour13_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 14 cell.
        /// </summary>
        public Brush FTP_Hour14_cell_bkg
        {
            get { return _FTP_Hour14_cell_bkg; }
            set
            {
                if (value != _FTP_Hour14_cell_bkg)
                {
                    _FTP_Hour14_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour14_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 14 is bit 14 (0x4000), white at rest.
        /// </summary>
        public bool FTP_Hour14_cell_select
        {
            get { return _FTP_Hour14_cell_select; }
            set
            {
                if (value != _FTP_Hour14_cell_select)
                {
                    _FTP_Hour14_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour14_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 14));
                    }
                    else if (value == true)
                    {
                        FTP_Hour14_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 14;
                    }
                    OnPropertyChanged("FTP_Hour14_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 15 cell.
        /// </summary>
        public Brush FTP_Hour15_cell_bkg
        {
            get { return _FTP_Hour15_cell_bkg; }
            set
            {
                if (value != _FTP_Hour15_cell_bkg)
                {
                    _FTP_Hour15_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour15_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 15 is bit 15 (0x8000).
        /// </summary>
        public bool FTP_Hour15_cell_select
        {
            get { return _FTP_Hour15_cell_select; }
            set
            {
                if (value != _FTP_Hour15_cell_select)
                {
                    _FTP_Hour15_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 15));
                    }
                    else if (value == true)
                    {
                        FTP_Hour15_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 15;
                    }
                    OnPropertyChanged("FTP_Hour15_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 16 cell.
        /// </summary>
        public Brush FTP_Hour16_cell_bkg
        {
            get { return _FTP_Hour16_cell_bkg; }
            set
            {
                if (value != _FTP_Hour16_cell_bkg)
                {
                    _FTP_Hour16_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour16_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 16 is bit 16 (0x10000).
        /// </summary>
        public bool FTP_Hour16_cell_select
        {
            get { return _FTP_Hour16_cell_select; }
            set
            {
                if (value != _FTP_Hour16_cell_select)
                {
                    _FTP_Hour16_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour16_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 16));
                    }
                    else if (value == true)
                    {
                        FTP_Hour16_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 16;
                    }
                    OnPropertyChanged("FTP_Hour16_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 17 cell.
        /// </summary>
        public Brush FTP_Hour17_cell_bkg
        {
            get { return _FTP_Hour17_cell_bkg; }
            set
            {
                if (value != _FTP_Hour17_cell_bkg)
                {
                    _FTP_Hour17_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour17_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 17 is bit 17 (0x20000), white at rest.
        /// </summary>
        public bool FTP_Hour17_cell_select
        {
            get { return _FTP_Hour17_cell_select; }
            set
            {
                if (value != _FTP_Hour17_cell_select)
                {
                    _FTP_Hour17_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour17_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 17));
                    }
                    else if (value == true)
                    {
                        FTP_Hour17_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 17;
                    }
                    OnPropertyChanged("FTP_Hour17_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 18 cell.
        /// </summary>
        public Brush FTP_Hour18_cell_bkg
        {
            get { return _FTP_Hour18_cell_bkg; }
            set
            {
                if (value != _FTP_Hour18_cell_bkg)
                {
                    _FTP_Hour18_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour18_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 18 is bit 18 (0x40000).
        /// </summary>
        public bool FTP_Hour18_cell_select
        {
            get { return _FTP_Hour18_cell_select; }
            set
            {
                if (value != _FTP_Hour18_cell_select)
                {
                    _FTP_Hour18_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour18_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 18));
                    }
                    else if (value == true)
                    {
                        FTP_Hour18_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 18;
                    }
                    OnPropertyChanged("FTP_Hour18_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 19 cell.
        /// </summary>
        public Brush FTP_Hour19_cell_bkg
        {
            get { return _FTP_Hour19_cell_bkg; }
            set
            {
                if (value != _FTP_Hour19_cell_bkg)
                {
                    _FTP_Hour19_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour19_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 19 is bit 19 (0x80000), white at rest.
        /// </summary>
        public bool FTP_Hour19_cell_select
        {
            get { return _FTP_Hour19_cell_select; }
            set
            {
                if (value != _FTP_Hour19_cell_select)
                {
                    _FTP_Hour19_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour19_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 19));
                    }
                    else if (value == true)
                    {
                        FTP_Hour19_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 19;
                    }
                    OnPropertyChanged("FTP_Hour19_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 20 cell.
        /// </summary>
        public Brush FTP_Hour20_cell_bkg
        {
            get { return _FTP_Hour20_cell_bkg; }
            set
            {
                if (value != _FTP_Hour20_cell_bkg)
                {
                    _FTP_Hour20_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour20_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 20 is bit 20 (0x100000), white at rest.
        /// </summary>
        public bool FTP_Hour20_cell_select
        {
            get { return _FTP_Hour20_cell_select; }
            set
            {
                if (value != _FTP_Hour20_cell_select)
                {
                    _FTP_Hour20_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour20_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 20));
                    }
                    else if (value == true)
                    {
                        FTP_Hour20_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 20;
                    }
                    OnPropertyChanged("FTP_Hour20_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 21 cell.
        /// </summary>
        public Brush FTP_Hour21_cell_bkg
        {
            get { return _FTP_Hour21_cell_bkg; }
            set
            {
                if (value != _FTP_Hour21_cell_bkg)
                {
                    _FTP_Hour21_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour21_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 21 is bit 21 (0x200000).
        /// </summary>
        public bool FTP_Hour21_cell_select
        {
            get { return _FTP_Hour21_cell_select; }
            set
            {
                if (value != _FTP_Hour21_cell_select)
                {
                    _FTP_Hour21_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour21_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 21));
                    }
                    else if (value == true)
                    {
                        FTP_Hour21_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 21;
                    }
                    OnPropertyChanged("FTP_Hour21_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 22 cell.
        /// </summary>
        public Brush FTP_Hour22_cell_bkg
        {
            get { return _FTP_Hour22_cell_bkg; }
            set
            {
                if (value != _FTP_Hour22_cell_bkg)
                {
                    _FTP_Hour22_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour22_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 22 is bit 22 (0x400000), white at rest.
        /// </summary>
        public bool FTP_Hour22_cell_select
        {
            get { return _FTP_Hour22_cell_select; }
            set
            {
                if (value != _FTP_Hour22_cell_select)
                {
                    _FTP_Hour22_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour22_cell_bkg = Brushes.White;
                        Loc_FTP_Hour &= ~((uint)(1 << 22));
                    }
                    else if (value == true)
                    {
                        FTP_Hour22_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 22;
                    }
                    OnPropertyChanged("FTP_Hour22_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP hour 23 cell.
        /// </summary>
        public Brush FTP_Hour23_cell_bkg
        {
            get { return _FTP_Hour23_cell_bkg; }
            set
            {
                if (value != _FTP_Hour23_cell_bkg)
                {
                    _FTP_Hour23_cell_bkg = value;
                    OnPropertyChanged("FTP_Hour23_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP hour 23 is bit 23 (0x800000), the last bit with a cell.
        /// </summary>
        public bool FTP_Hour23_cell_select
        {
            get { return _FTP_Hour23_cell_select; }
            set
            {
                if (value != _FTP_Hour23_cell_select)
                {
                    _FTP_Hour23_cell_select = value;
                    if (value == false)
                    {
                        FTP_Hour23_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_Hour &= ~((uint)(1 << 23));
                    }
                    else if (value == true)
                    {
                        FTP_Hour23_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_Hour |= 1 << 23;
                    }
                    OnPropertyChanged("FTP_Hour23_cell_select");
                }
            }
        }

        #endregion

        #region EMAIL hours

        /// <summary>
        /// EMAIL hour 18 is bit 18 (0x40000). Off gives grey and clears the bit in Loc_EMAIL_Hour;
        /// on gives light blue and sets it.
        /// </summary>
        public bool EMAIL_Hour18_cell_select
        {
            get { return _EMAIL_Hour18_cell_select; }
            set
            {
                if (value != _EMAIL_Hour18_cell_select)
                {
                    _EMAIL_Hour18_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Hour18_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // Cast to uint before ~ so that the clear mask stays unsigned and can be
                        // combined with the uint hour mask.
                        Loc_EMAIL_Hour &= ~((uint)(1 << 18));
                    }
                    else if (value == true)
                    {
                        EMAIL_Hour18_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_Hour |= 1 << 18;
                    }
                    OnPropertyChanged("EMAIL_Hour18_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the EMAIL hour 19 cell.
        /// </summary>
        public Brush EMAIL_Hour19_cell_bkg
        {
            get { return _EMAIL_Hour19_cell_bkg; }
            set
            {
                if (value != _EMAIL_Hour19_cell_bkg)
                {
                    _EMAIL_Hour19_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Hour19_cell_bkg");
                }
            }
        }

        /// <summary>
        /// EMAIL hour 19 is bit 19 (0x80000), white at rest.
        /// </summary>
        public bool EMAIL_Hour19_cell_select
        {
            get { return _EMAIL_Hour19_cell_select; }
            set
            {
                if (value != _EMAIL_Hour19_cell_select)
                {
                    _EMAIL_Hour19_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Hour19_cell_bkg = Brushes.White;
                        Loc_EMAIL_Hour &= ~((uint)(1 << 19));
                    }
                    else if (value == true)
                    {
                        EMAIL_Hour19_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_Hour |= 1 << 19;
                    }
                    OnPropertyChanged("EMAIL_Hour19_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the EMAIL hour 20 cell.
        /// </summary>
        public Brush EMAIL_Hour20_cell_bkg
        {
            get { return _EMAIL_Hour20_cell_bkg; }
            set
            {
                if (value != _EMAIL_Hour20_cell_bkg)
                {
                    _EMAIL_Hour20_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Hour20_cell_bkg");
                }
            }
        }

        /// <summary>
        /// EMAIL hour 20 is bit 20 (0x100000), white at rest.
        /// </summary>
        public bool EMAIL_Hour20_cell_select
        {
            get { return _EMAIL_Hour20_cell_select; }
            set
            {
                if (value != _EMAIL_Hour20_cell_select)
                {
                    _EMAIL_Hour20_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Hour20_cell_bkg = Brushes.White;
                        Loc_EMAIL_Hour &= ~((uint)(1 << 20));
                    }
                    else if (value == true)
                    {
                        EMAIL_Hour20_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_Hour |= 1 << 20;
                    }
                    OnPropertyChanged("EMAIL_Hour20_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the EMAIL hour 21 cell.
        /// </summary>
        public Brush EMAIL_Hour21_cell_bkg
        {
            get { return _EMAIL_Hour21_cell_bkg; }
            set
            {
                if (value != _EMAIL_Hour21_cell_bkg)
                {
                    _EMAIL_Hour21_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Hour21_cell_bkg");
                }
            }
        }

        /// <summary>
        /// EMAIL hour 21 is bit 21 (0x200000).
        /// </summary>
        public bool EMAIL_Hour21_cell_select
        {
            get { return _EMAIL_Hour21_cell_select; }
            set
            {
                if (value != _EMAIL_Hour21_cell_select)
                {
                    _EMAIL_Hour21_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Hour21_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_EMAIL_Hour &= ~((uint)(1 << 21));
                    }
                    else if (value == true)
                    {
                        EMAIL_Hour21_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_Hour |= 1 << 21;
                    }
                    OnPropertyChanged("EMAIL_Hour21_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the EMAIL hour 22 cell.
        /// </summary>
        public Brush EMAIL_Hour22_cell_bkg
        {
            get { return _EMAIL_Hour22_cell_bkg; }
            set
            {
                if (value != _EMAIL_Hour22_cell_bkg)
                {
                    _EMAIL_Hour22_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Hour22_cell_bkg");
                }
            }
        }

        /// <summary>
        /// EMAIL hour 22 is bit 22 (0x400000), white at rest.
        /// </summary>
        public bool EMAIL_Hour22_cell_select
        {
            get { return _EMAIL_Hour22_cell_select; }
            set
            {
                if (value != _EMAIL_Hour22_cell_select)
                {
                    _EMAIL_Hour22_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Hour22_cell_bkg = Brushes.White;
                        Loc_EMAIL_Hour &= ~((uint)(1 << 22));
                    }
                    else if (value == true)
                    {
                        EMAIL_Hour22_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_Hour |= 1 << 22;
                    }
                    OnPropertyChanged("EMAIL_Hour22_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the EMAIL hour 23 cell.
        /// </summary>
        public Brush EMAIL_Hour23_cell_bkg
        {
            get { return _EMAIL_Hour23_cell_bkg; }
            set
            {
                if (value != _EMAIL_Hour23_cell_bkg)
                {
                    _EMAIL_Hour23_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Hour23_cell_bkg");
                }
            }
        }

        /// <summary>
        /// EMAIL hour 23 is bit 23 (0x800000). With hours 18 and 23 selected the mask is 0x840000.
        /// </summary>
        public bool EMAIL_Hour23_cell_select
        {
            get { return _EMAIL_Hour23_cell_select; }
            set
            {
                if (value != _EMAIL_Hour23_cell_select)
                {
                    _EMAIL_Hour23_cell_select = value;
                    if (value == false)
                    {
                        EMAIL_Hour23_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_EMAIL_Hour &= ~((uint)(1 << 23));
                    }
                    else if (value == true)
                    {
                        EMAIL_Hour23_cell_bkg = Brushes.LightBlue;
                        Loc_EMAIL_Hour |= 1 << 23;
                    }
                    OnPropertyChanged("EMAIL_Hour23_cell_select");
                }
            }
        }

        #endregion

            /// <summary>
            /// Returns all 24 SMS hour cells to their resting colour and deselects them, grey cells
            /// first and then white ones. Each colour matches what the cell's own setter uses when
            /// turned off. Deselecting a selected cell clears its bit in Loc_SMS_Hour, so after
            /// this call no hour bit set by a cell remains.
            /// </summary>
            private void SMS_HoursClear()
        {
          // The background is set explicitly because a select that is already false skips its
          // setter body and would keep an old colour.
          SMS_Hour00_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour00_cell_select = false;
          SMS_Hour02_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour02_cell_select = false;
          SMS_Hour05_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour05_cell_select = false;
          SMS_Hour07_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour07_cell_select = false;
          SMS_Hour08_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour08_cell_select = false;
          SMS_Hour10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour10_cell_select = false;
          SMS_Hour13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour13_cell_select = false;
          SMS_Hour15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour15_cell_select = false;
          SMS_Hour16_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour16_cell_select = false;
          SMS_Hour18_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour18_cell_select = false;
          SMS_Hour21_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour21_cell_select = false;
          SMS_Hour23_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          SMS_Hour23_cell_select = false;
          // The white cells follow: hours 01, 03, 04, 06, 09, 11, 12, 14, 17, 19, 20 and 22.
          SMS_Hour01_cell_bkg = Brushes.White;
          SMS_Hour01_cell_select = false;
          SMS_Hour03_cell_bkg = Brushes.White;
          SMS_Hour03_cell_select = false;
          SMS_Hour04_cell_bkg = Brushes.White;
          SMS_Hour04_cell_select = false;
          SMS_Hour06_cell_bkg = Brushes.White;
          SMS_Hour06_cell_select = false;
          SMS_Hour09_cell_bkg = Brushes.White;
          SMS_Hour09_cell_select = false;
          SMS_Hour11_cell_bkg = Brushes.White;
          SMS_Hour11_cell_select = false;
          SMS_Hour12_cell_bkg = Brushes.White;
          SMS_Hour12_cell_select = false;
          SMS_Hour14_cell_bkg = Brushes.White;
          SMS_Hour14_cell_select = false;
          SMS_Hour17_cell_bkg = Brushes.White;
          SMS_Hour17_cell_select = false;
          SMS_Hour19_cell_bkg = Brushes.White;
          SMS_Hour19_cell_select = false;
          SMS_Hour20_cell_bkg = Brushes.White;
          SMS_Hour20_cell_select = false;
          SMS_Hour22_cell_bkg = Brushes.White;
          SMS_Hour22_cell_select = false;
        }

            /// <summary>
            /// Same reset for the 24 FTP hour cells, grouped in the same way; each deselect clears
            /// the cell's bit in Loc_FTP_Hour through its setter.
            /// </summary>
            private void FTP_HoursClear()
        {
          FTP_Hour00_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour00_cell_select = false;
          FTP_Hour02_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour02_cell_select = false;
          FTP_Hour05_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour05_cell_select = false;
          FTP_Hour07_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour07_cell_select = false;
          FTP_Hour08_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour08_cell_select = false;
          FTP_Hour10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour10_cell_select = false;
          FTP_Hour13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour13_cell_select = false;
          FTP_Hour15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour15_cell_select = false;
          FTP_Hour16_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour16_cell_select = false;
          FTP_Hour18_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour18_cell_select = false;
          FTP_Hour21_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour21_cell_select = false;
          FTP_Hour23_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
          FTP_Hour23_cell_select = false;
          // White resting cells of the FTP grid, matching the colours the FTP setters use.
          FTP_Hour01_cell_bkg = Brushes.White;
          FTP_Hour01_cell_select = false;
          FTP_Hour03_cell_bkg = Brushes.White;
          FTP_Hour03_cell_select = false;
          FTP_Hour04_cell_bkg = Brushes.White;
          FTP_Hour04_cell_select = false;
          FTP_Hour06_cell_bkg = Brushes.White;
          FTP_Hour06_cell_select = false;
          FTP_Hour09_cell_bkg = Brushes.White;
          FTP_Hour09_cell_select = false;
          FTP_Hour11_cell_bkg = Brushes.White;
          FTP_Hour11_cell_select = false;
          FTP_Hour12_cell_bkg = Brushes.White;
          FTP_Hour12_cell_select = false;
          FTP_Hour14_cell_bkg = Brushes.White;
          FTP_Hour14_cell_select = false;
          FTP_Hour17_cell_bkg = Brushes.White;
          FTP_Hour17_cell_select = false;
          FTP_Hour19_cell_bkg = Brushes.White;
          FTP_Hour19_cell_select = false;
          FTP_Hour20_cell_bkg = Brushes.White;
          FTP_Hour20_cell_select = false;
          FTP_Hour22_cell_bkg = Brushes.White;
          FTP_Hour22_cell_select = false;
        }

        /// <summary>
        /// Selects the FTP hour cell for each of bits 0 to 23 and stores the whole value in
        /// FTP_Schedule.Hours, including any higher bits, which have no cell. Cells whose bit is
        /// clear are not deselected here. Example: 0x00800001 selects hours 00 and 23.
        /// </summary>
        private void FTP_SetScheduleHour(UInt32 value)
        {
            if ((value & 0x00000001) == 0x00000001)
            {
                FTP_Hour00_cell_select = true;
            }

            if ((value & 0x00000002) == 0x00000002)
            {
                FTP_Hour01_cell_select = true;
            }
            if ((value & 0x00000004) == 0x00000004)
            {
                FTP_Hour02_cell_select = true;
            }

            if ((value & 0x00000008) == 0x00000008)
            {
                FTP_Hour03_cell_select = true;
            }

            if ((value & 0x00000010) == 0x00000010)
            {
                FTP_Hour04_cell_select = true;
            }
            if ((value & 0x00000020) == 0x00000020)
            {
                FTP_Hour05_cell_select = true;
            }
            if ((value & 0x00000040) == 0x00000040)
            {
                FTP_Hour06_cell_select = true;
            }
            if ((value & 0x00000080) == 0x00000080)
            {
                FTP_Hour07_cell_select = true;
            }

            if ((value & 0x00000100) == 0x00000100)
            {
                FTP_Hour08_cell_select = true;
            }
            if ((value & 0x00000200) == 0x00000200)
            {
                FTP_Hour09_cell_select = true;
            }
            if ((value & 0x00000400) == 0x00000400)
            {
                FTP_Hour10_cell_select = true;
            }
            if ((value & 0x00000800) == 0x00000800)
            {
                FTP_Hour11_cell_select = true;
            }

            if ((value & 0x00001000) == 0x00001000)
            {
                FTP_Hour12_cell_select = true;
            }
            if ((value & 0x00002000) == 0x00002000)
            {
                FTP_Hour13_cell_select = true;
            }

            if ((value & 0x00004000) == 0x00004000)
            {
                FTP_Hour14_cell_select = true;
            }
            if ((value & 0x00008000) == 0x00008000)
            {
                FTP_Hour15_cell_select = true;
            }
            // 0x00010000 is bit 16, which is hour 16.
            if ((value & 0x00010000) == 0x00010000)
            {
                FTP_Hour16_cell_select = true;
            }
            if ((value & 0x00020000) == 0x00020000)
            {
                FTP_Hour17_cell_select = true;
            }
            if ((value & 0x00040000) == 0x00040000)
            {
                FTP_Hour18_cell_select = true;
            }
            if ((value & 0x00080000) == 0x00080000)
            {
                FTP_Hour19_cell_select = true;
            }
            if ((value & 0x00100000) == 0x00100000)
            {
                FTP_Hour20_cell_select = true;
            }
            if ((value & 0x00200000) == 0x00200000)
            {
                FTP_Hour21_cell_select = true;
            }
            if ((value & 0x00400000) == 0x00400000)
            {
                FTP_Hour22_cell_select = true;
            }
            if ((value & 0x00800000) == 0x00800000)
            {
                FTP_Hour23_cell_select = true;

            }
            // The full value is stored and the page is marked unsaved.
            FTP_Schedule.Hours = value;

            FileNameBackground = System.Windows.Media.Brushes.Yellow;

        }

        /// <summary>
        /// Background of the EMAIL day 1 cell, given its resting grey by EMAIL_DayOfMonthClear.
        /// </summary>
        public Brush EMAIL_Day1_cell_bkg
        {
            get { return _EMAIL_Day1_cell_bkg; }
            set
            {
                if (value != _EMAIL_Day1_cell_bkg)
                {
                    _EMAIL_Day1_cell_bkg = value;
                    OnPropertyChanged("EMAIL_Day1_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day k uses bit k-1, so day 18 is bit 17 (0x20000). Off gives white and clears the
        /// bit in Loc_FTP_DayOfMonth; on gives light blue and sets it.
        /// </summary>
        public bool FTP_Day18_cell_select
        {
            get { return _FTP_Day18_cell_select; }
            set
            {
                if (value != _FTP_Day18_cell_select)
                {
                    _FTP_Day18_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day18_cell_bkg = Brushes.White;
                        // The uint cast before ~ keeps the clear mask unsigned for the uint day
                        // mask.
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 17));
                    }
                    else if (value == true)
                    {
                        FTP_Day18_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 17;
                    }
                    OnPropertyChanged("FTP_Day18_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 19 cell.
        /// </summary>
        public Brush FTP_Day19_cell_bkg
        {
            get { return _FTP_Day19_cell_bkg; }
            set
            {
                if (value != _FTP_Day19_cell_bkg)
                {
                    _FTP_Day19_cell_bkg = value;
                    OnPropertyChanged("FTP_Day19_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 19 is bit 18 (0x40000), white at rest.
        /// </summary>
        public bool FTP_Day19_cell_select
        {
            get { return _FTP_Day19_cell_select; }
            set
            {
                if (value != _FTP_Day19_cell_select)
                {
                    _FTP_Day19_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day19_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 18));
                    }
                    else if (value == true)
                    {
                        FTP_Day19_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 18;
                    }
                    OnPropertyChanged("FTP_Day19_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 20 cell.
        /// </summary>
        public Brush FTP_Day20_cell_bkg
        {
            get { return _FTP_Day20_cell_bkg; }
            set
            {
                if (value != _FTP_Day20_cell_bkg)
                {
                    _FTP_Day20_cell_bkg = value;
                    OnPropertyChanged("FTP_Day20_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 20 is bit 19 (0x80000), grey at rest.
        /// </summary>
        public bool FTP_Day20_cell_select
        {
            get { return _FTP_Day20_cell_select; }
            set
            {
                if (value != _FTP_Day20_cell_select)
                {
                    _FTP_Day20_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day20_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 19));
                    }
                    else if (value == true)
                    {
                        FTP_Day20_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 19;
                    }
                    OnPropertyChanged("FTP_Day20_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 21 cell.
        /// </summary>
        public Brush FTP_Day21_cell_bkg
        {
            get { return _FTP_Day21_cell_bkg; }
            set
            {
                if (value != _FTP_Day21_cell_bkg)
                {
                    _FTP_Day21_cell_bkg = value;
                    OnPropertyChanged("FTP_Day21_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 21 is bit 20 (0x100000), white at rest.
        /// </summary>
        public bool FTP_Day21_cell_select
        {
            get { return _FTP_Day21_cell_select; }
            set
            {
                if (value != _FTP_Day21_cell_select)
                {
                    _FTP_Day21_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day21_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 20));
                    }
                    else if (value == true)
                    {
                        FTP_Day21_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 20;
                    }
                    OnPropertyChanged("FTP_Day21_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 22 cell.
        /// </summary>
        public Brush FTP_Day22_cell_bkg
        {
            get { return _FTP_Day22_cell_bkg; }
            set
            {
                if (value != _FTP_Day22_cell_bkg)
                {
                    _FTP_Day22_cell_bkg = value;
                    OnPropertyChanged("FTP_Day22_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 22 is bit 21 (0x200000), grey at rest.
        /// </summary>
        public bool FTP_Day22_cell_select
        {
            get { return _FTP_Day22_cell_select; }
            set
            {
                if (value != _FTP_Day22_cell_select)
                {
                    _FTP_Day22_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day22_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 21));
                    }
                    else if (value == true)
                    {
                        FTP_Day22_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 21;
                    }
                    OnPropertyChanged("FTP_Day22_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 23 cell.
        /// </summary>
        public Brush FTP_Day23_cell_bkg
        {
            get { return _FTP_Day23_cell_bkg; }
            set
            {
                if (value != _FTP_Day23_cell_bkg)
                {
                    _FTP_Day23_cell_bkg = value;
                    OnPropertyChanged("FTP_Day23_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 23 is bit 22 (0x400000), white at rest.
        /// </summary>
        public bool FTP_Day23_cell_select
        {
            get { return _FTP_Day23_cell_select; }
            set
            {
                if (value != _FTP_Day23_cell_select)
                {
                    _FTP_Day23_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day23_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 22));
                    }
                    else if (value == true)
                    {
                        FTP_Day23_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 22;
                    }
                    OnPropertyChanged("FTP_Day23_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 24 cell.
        /// </summary>
        public Brush FTP_Day24_cell_bkg
        {
            get { return _FTP_Day24_cell_bkg; }
            set
            {
                if (value != _FTP_Day24_cell_bkg)
                {
                    _FTP_Day24_cell_bkg = value;
                    OnPropertyChanged("FTP_Day24_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 24 is bit 23 (0x800000), grey at rest.
        /// </summary>
        public bool FTP_Day24_cell_select
        {
            get { return _FTP_Day24_cell_select; }
            set
            {
                if (value != _FTP_Day24_cell_select)
                {
                    _FTP_Day24_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day24_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 23));
                    }
                    else if (value == true)
                    {
                        FTP_Day24_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 23;
                    }
                    OnPropertyChanged("FTP_Day24_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 25 cell.
        /// </summary>
        public Brush FTP_Day25_cell_bkg
        {
            get { return _FTP_Day25_cell_bkg; }
            set
            {
                if (value != _FTP_Day25_cell_bkg)
                {
                    _FTP_Day25_cell_bkg = value;
                    OnPropertyChanged("FTP_Day25_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 25 is bit 24 (0x1000000), grey at rest.
        /// </summary>
        public bool FTP_Day25_cell_select
        {
            get { return _FTP_Day25_cell_select; }
            set
            {
                if (value != _FTP_Day25_cell_select)
                {
                    _FTP_Day25_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day25_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 24));
                    }
                    else if (value == true)
                    {
                        FTP_Day25_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 24;
                    }
                    OnPropertyChanged("FTP_Day25_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 26 cell.
        /// </summary>
        public Brush FTP_Day26_cell_bkg
        {
            get { return _FTP_Day26_cell_bkg; }
            set
            {
                if (value != _FTP_Day26_cell_bkg)
                {
                    _FTP_Day26_cell_bkg = value;
                    OnPropertyChanged("FTP_Day26_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 26 is bit 25 (0x2000000), white at rest.
        /// </summary>
        public bool FTP_Day26_cell_select
        {
            get { return _FTP_Day26_cell_select; }
            set
            {
                if (value != _FTP_Day26_cell_select)
                {
                    _FTP_Day26_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day26_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 25));
                    }
                    else if (value == true)
                    {
                        FTP_Day26_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 25;
                    }
                    OnPropertyChanged("FTP_Day26_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 27 cell.
        /// </summary>
        public Brush FTP_Day27_cell_bkg
        {
            get { return _FTP_Day27_cell_bkg; }
            set
            {
                if (value != _FTP_Day27_cell_bkg)
                {
                    _FTP_Day27_cell_bkg = value;
                    OnPropertyChanged("FTP_Day27_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 27 is bit 26 (0x4000000), grey at rest.
        /// </summary>
        public bool FTP_Day27_cell_select
        {
            get { return _FTP_Day27_cell_select; }
            set
            {
                if (value != _FTP_Day27_cell_select)
                {
                    _FTP_Day27_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day27_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 26));
                    }
                    else if (value == true)
                    {
                        FTP_Day27_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 26;
                    }
                    OnPropertyChanged("FTP_Day27_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 28 cell.
        /// </summary>
        public Brush FTP_Day28_cell_bkg
        {
            get { return _FTP_Day28_cell_bkg; }
            set
            {
                if (value != _FTP_Day28_cell_bkg)
                {
                    _FTP_Day28_cell_bkg = value;
                    OnPropertyChanged("FTP_Day28_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 28 is bit 27 (0x8000000), white at rest.
        /// </summary>
        public bool FTP_Day28_cell_select
        {
            get { return _FTP_Day28_cell_select; }
            set
            {
                if (value != _FTP_Day28_cell_select)
                {
                    _FTP_Day28_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day28_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 27));
                    }
                    else if (value == true)
                    {
                        FTP_Day28_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 27;
                    }
                    OnPropertyChanged("FTP_Day28_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 29 cell.
        /// </summary>
        public Brush FTP_Day29_cell_bkg
        {
            get { return _FTP_Day29_cell_bkg; }
            set
            {
                if (value != _FTP_Day29_cell_bkg)
                {
                    _FTP_Day29_cell_bkg = value;
                    OnPropertyChanged("FTP_Day29_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 29 is bit 28 (0x10000000), grey at rest.
        /// </summary>
        public bool FTP_Day29_cell_select
        {
            get { return _FTP_Day29_cell_select; }
            set
            {
                if (value != _FTP_Day29_cell_select)
                {
                    _FTP_Day29_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day29_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 28));
                    }
                    else if (value == true)
                    {
                        FTP_Day29_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 28;
                    }
                    OnPropertyChanged("FTP_Day29_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 30 cell.
        /// </summary>
        public Brush FTP_Day30_cell_bkg
        {
            get { return _FTP_Day30_cell_bkg; }
            set
            {
                if (value != _FTP_Day30_cell_bkg)
                {
                    _FTP_Day30_cell_bkg = value;
                    OnPropertyChanged("FTP_Day30_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 30 is bit 29 (0x20000000), white at rest.
        /// </summary>
        public bool FTP_Day30_cell_select
        {
            get { return _FTP_Day30_cell_select; }
            set
            {
                if (value != _FTP_Day30_cell_select)
                {
                    _FTP_Day30_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day30_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 29));
                    }
                    else if (value == true)
                    {
                        FTP_Day30_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 29;
                    }
                    OnPropertyChanged("FTP_Day30_cell_select");
                }
            }
        }

        /// <summary>
        /// Background of the FTP day 31 cell.
        /// </summary>
        public Brush FTP_Day31_cell_bkg
        {
            get { return _FTP_Day31_cell_bkg; }
            set
            {
                if (value != _FTP_Day31_cell_bkg)
                {
                    _FTP_Day31_cell_bkg = value;
                    OnPropertyChanged("FTP_Day31_cell_bkg");
                }
            }
        }

        /// <summary>
        /// FTP day 31 is bit 30 (0x40000000), the highest day bit; with every day selected the mask
        /// is 0x7FFFFFFF.
        /// </summary>
        public bool FTP_Day31_cell_select
        {
            get { return _FTP_Day31_cell_select; }
            set
            {
                if (value != _FTP_Day31_cell_select)
                {
                    _FTP_Day31_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day31_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth &= ~((uint)(1 << 30));
                    }
                    else if (value == true)
                    {
                        FTP_Day31_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth |= 1 << 30;
                    }
                    OnPropertyChanged("FTP_Day31_cell_select");
                }
            }
        }

        /// <summary>
        /// Created on first read and cached; the lambda's return statement has no effect.
        /// </summary>
        public ICommand Reset_SMS_ScheduleCmd
        {
            get
            {
                if (_reset_SMS_ScheduleCmd == null)
                {
                    _reset_SMS_ScheduleCmd = new RelayCommand
                    (
                        param => { Reset_SMS_Schedule(); return; }
                    );
                }
                return _reset_SMS_ScheduleCmd;
            }
        }

        /// <summary>
        /// SMS_Init(false) clears the SMS masks and texts without attaching the handlers again. The
        /// page turns yellow because the cleared schedule is not saved yet.
        /// </summary>
        private void Reset_SMS_Schedule()
        {
            SMS_Init(false);
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Reset_EMAIL_ScheduleCmd
        {
            get
            {
                if (_reset_EMAIL_ScheduleCmd == null)
                {
                    _reset_EMAIL_ScheduleCmd = new RelayCommand
                    (
                        param => { Reset_EMAIL_Schedule(); return; }
                    );
                }
                return _reset_EMAIL_ScheduleCmd;
            }
        }

        /// <summary>
        /// Clears the EMAIL schedule through EMAIL_Init(false) and marks the page unsaved.
        /// </summary>
        private void Reset_EMAIL_Schedule()
        {
            EMAIL_Init(false);
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Reset_FTP_ScheduleCmd
        {
            get
            {
                if (_reset_FTP_ScheduleCmd == null)
                {
                    _reset_FTP_ScheduleCmd = new RelayCommand
                    (
                        param => { Reset_FTP_Schedule(); return; }
                    );
                }
                return _reset_FTP_ScheduleCmd;
            }
        }

        /// <summary>
        /// Clears the FTP schedule through FTP_Init(false) and marks the page unsaved.
        /// </summary>
        private void Reset_FTP_Schedule()
        {
            FTP_Init(false);
            FileNameBackground = Brushes.Yellow;
        }

        #region Phone 1

        /// <summary>
        /// Lock flag of phone row 1. Phone1_Init and every EnablePhones call set it to true;
        /// EditPhonesOff sets it to false while another row is edited.
        /// </summary>
        public bool Phone1_IsEnabled
        {
            get { return _phone1_IsEnabled; }
            set
            {
                if (value != _phone1_IsEnabled)
                {
                    _phone1_IsEnabled = value;
                    OnPropertyChanged("Phone1_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Row 1 starts enabled so that the first number can be typed; rows 2 to 5 start locked.
        /// </summary>
        private void Phone1_Init()
        {
            Phone1_Clear();
            Phone1_Edit_Visibility = Visibility.Visible;
            Phone1_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area1_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area1_Confirm_Visibility = Visibility.Hidden;
            // Set after Phone1_Clear and before the other rows exist in their start state.
            Phone1_IsEnabled = true;
        }

        /// <summary>
        /// Name of phone contact 1, copied into Phone1.Name by StoreContacts and Phone1_Clear.
        /// </summary>
        public string Phone1_Name
        {
            get { return _Phone1_Name; }
            set
            {
                if (value != _Phone1_Name)
                {
                    _Phone1_Name = value;
                    OnPropertyChanged("Phone1_Name");
                }
            }
        }

        /// <summary>
        /// Number of row 1. When filled, it opens row 2 in EnablePhones; Phone1_Confirm requires it
        /// to be all digits.
        /// </summary>
        public string Phone1_Number
        {
            get { return _Phone1_Number; }
            set
            {
                if (value != _Phone1_Number)
                {
                    _Phone1_Number = value;
                    OnPropertyChanged("Phone1_Number");
                }
            }
        }

        /// <summary>
        /// Edit button of row 1, hidden during its edit.
        /// </summary>
        public Visibility Phone1_Edit_Visibility
        {
            get { return _phone1_Edit_Visibility; }
            set
            {
                if (value != _phone1_Edit_Visibility)
                {
                    _phone1_Edit_Visibility = value;
                    OnPropertyChanged("Phone1_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Confirm and Cancel of row 1, visible only during its edit.
        /// </summary>
        public Visibility Phone1_Confirm_Visibility
        {
            get { return _phone1_Confirm_Visibility; }
            set
            {
                if (value != _phone1_Confirm_Visibility)
                {
                    _phone1_Confirm_Visibility = value;
                    OnPropertyChanged("Phone1_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone1_Edit_Cmd
        {
            get
            {
                if (_phone1_Edit_Cmd == null)
                {
                    _phone1_Edit_Cmd = new RelayCommand(param => this.Phone1_Edit());
                }
                return _phone1_Edit_Cmd;
            }
        }

        /// <summary>
        /// Starts editing row 1. It swaps the buttons, snapshots name, area code and number into
        /// the shared Phone_Edit fields, and locks rows 2 to 5 so that the snapshot stays intact.
        /// </summary>
        private void Phone1_Edit()
        {
            Phone1_Edit_Visibility = Visibility.Hidden;
            Phone1_Confirm_Visibility = Visibility.Visible;
            CommonResources.Instance.Area1_Edit_Visibility = Visibility.Hidden;
            // The area code confirm button appears only if PrefixEnabled is set at this moment.
            if (PrefixEnabled) CommonResources.Instance.Area1_Confirm_Visibility = Visibility.Visible;
            Phone_Edit = Phone1_Name;
            Phone_Edit_Prefix = CommonResources.Instance.AreaCode1;
            Phone_Edit_Number = Phone1_Number;
            EditPhonesOff(1);
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone1_Confirm_Cmd
        {
            get
            {
                if (_phone1_Confirm_Cmd == null)
                {
                    _phone1_Confirm_Cmd = new RelayCommand(param => this.Phone1_Confirm());
                }
                return _phone1_Confirm_Cmd;
            }
        }

        /// <summary>
        /// Leaves edit mode only for an all-digit, non-empty number, such as "0451234"; "045 1234"
        /// fails and keeps the row in edit mode with a message.
        /// </summary>
        private void Phone1_Confirm()
        {
            if (IsNumeric(Phone1_Number))
            {
                Phone1_Edit_Visibility = Visibility.Visible;
                Phone1_Confirm_Visibility = Visibility.Hidden;
                CommonResources.Instance.Area1_Edit_Visibility = Visibility.Visible;
                CommonResources.Instance.Area1_Confirm_Visibility = Visibility.Hidden;
                // Reopens row 1 and the rows next to filled numbers; the page turns yellow until
                // the next save.
                EnablePhones();
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Number is incorrect");
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone1_Cancel_Cmd
        {
            get
            {
                if (_Phone1_Cancel_Cmd == null)
                {
                    _Phone1_Cancel_Cmd = new RelayCommand(param => this.Phone1_Cancel());
                }
                return _Phone1_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Restores row 1, including its area code in CommonResources, from the snapshot, then
        /// reopens rows through EnablePhones.
        /// </summary>
        private void Phone1_Cancel()
        {
            Phone1_Name = Phone_Edit;
            CommonResources.Instance.AreaCode1 = Phone_Edit_Prefix;
            Phone1_Number = Phone_Edit_Number;
            Phone1_Edit_Visibility = Visibility.Visible;
            Phone1_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area1_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area1_Confirm_Visibility = Visibility.Hidden;
            EnablePhones();
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone1_Delete_Cmd
        {
            get
            {
                if (_Phone1_Delete_Cmd == null)
                {
                    _Phone1_Delete_Cmd = new RelayCommand(param => this._Phone1_Delete());
                }
                return _Phone1_Delete_Cmd;
            }
        }

        /// <summary>
        /// Clears row 1 and marks the file as changed.
        /// </summary>
        private void _Phone1_Delete()
        {
            Phone1_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties row 1 on the page, its area code, and the Phone1 contact. Phone1_Init uses it at
        /// start-up.
        /// </summary>
        private void Phone1_Clear()
        {
            Phone1_Name = string.Empty;
            Phone1_Number = string.Empty;
            CommonResources.Instance.AreaCode1 = "";
            Phone1.Name = Phone1_Name;
            Phone1.Prefix = CommonResources.Instance.AreaCode1;
            Phone1.Number = Phone1_Number;
            EnablePhones();
        }

        #endregion

        #region Phone 2

        /// <summary>
        /// Lock flag of row 2. EnablePhones sets it true when number 1, 2 or 3 is filled.
        /// </summary>
        public bool Phone2_IsEnabled
        {
            get { return _phone2_IsEnabled; }
            set
            {
                if (value != _phone2_IsEnabled)
                {
                    _phone2_IsEnabled = value;
                    OnPropertyChanged("Phone2_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Start state of row 2: empty, buttons at rest, locked.
        /// </summary>
        private void Phone2_Init()
        {
            Phone2_Clear();
            Phone2_Edit_Visibility = Visibility.Visible;
            Phone2_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area2_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area2_Confirm_Visibility = Visibility.Hidden;
            // Locked after Phone2_Clear, whose EnablePhones call could otherwise open it.
            Phone2_IsEnabled = false;
        }

        /// <summary>
        /// Name of phone contact 2.
        /// </summary>
        public string Phone2_Name
        {
            get { return _Phone2_Name; }
            set
            {
                if (value != _Phone2_Name)
                {
                    _Phone2_Name = value;
                    OnPropertyChanged("Phone2_Name");
                }
            }
        }

        /// <summary>
        /// Number of row 2. When filled, it keeps rows 2 and 3 open.
        /// </summary>
        public string Phone2_Number
        {
            get { return _Phone2_Number; }
            set
            {
                if (value != _Phone2_Number)
                {
                    _Phone2_Number = value;
                    OnPropertyChanged("Phone2_Number");
                }
            }
        }

        /// <summary>
        /// Edit button of row 2.
        /// </summary>
        public Visibility Phone2_Edit_Visibility
        {
            get { return _phone2_Edit_Visibility; }
            set
            {
                if (value != _phone2_Edit_Visibility)
                {
                    _phone2_Edit_Visibility = value;
                    OnPropertyChanged("Phone2_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Confirm and Cancel of row 2.
        /// </summary>
        public Visibility Phone2_Confirm_Visibility
        {
            get { return _phone2_Confirm_Visibility; }
            set
            {
                if (value != _phone2_Confirm_Visibility)
                {
                    _phone2_Confirm_Visibility = value;
                    OnPropertyChanged("Phone2_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone2_Edit_Cmd
        {
            get
            {
                if (_phone2_Edit_Cmd == null)
                {
                    _phone2_Edit_Cmd = new RelayCommand(param => this.Phone2_Edit());
                }
                return _phone2_Edit_Cmd;
            }
        }

        /// <summary>
        /// Snapshots row 2 into the shared fields and leaves only row 2 enabled.
        /// </summary>
        private void Phone2_Edit()
        {
            Phone2_Edit_Visibility = Visibility.Hidden;
            Phone2_Confirm_Visibility = Visibility.Visible;
            CommonResources.Instance.Area2_Edit_Visibility = Visibility.Hidden;
            if (PrefixEnabled) CommonResources.Instance.Area2_Confirm_Visibility = Visibility.Visible;
            Phone_Edit = Phone2_Name;
            Phone_Edit_Prefix = CommonResources.Instance.AreaCode2;
            Phone_Edit_Number = Phone2_Number;
            EditPhonesOff(2);
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone2_Confirm_Cmd
        {
            get
            {
                if (_phone2_Confirm_Cmd == null)
                {
                    _phone2_Confirm_Cmd = new RelayCommand(param => this.Phone2_Confirm());
                }
                return _phone2_Confirm_Cmd;
            }
        }

        /// <summary>
        /// Accepts only a non-empty digit string; on failure the row stays in edit mode.
        /// </summary>
        private void Phone2_Confirm()
        {
            if (IsNumeric(Phone2_Number))
            {
                Phone2_Edit_Visibility = Visibility.Visible;
                Phone2_Confirm_Visibility = Visibility.Hidden;
                CommonResources.Instance.Area2_Edit_Visibility = Visibility.Visible;
                CommonResources.Instance.Area2_Confirm_Visibility = Visibility.Hidden;
                EnablePhones();
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Number is incorrect");
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone2_Cancel_Cmd
        {
            get
            {
                if (_Phone2_Cancel_Cmd == null)
                {
                    _Phone2_Cancel_Cmd = new RelayCommand(param => this.Phone2_Cancel());
                }
                return _Phone2_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Restores row 2 and its area code from the snapshot taken by Phone2_Edit.
        /// </summary>
        private void Phone2_Cancel()
        {
            Phone2_Name = Phone_Edit;
            CommonResources.Instance.AreaCode2 = Phone_Edit_Prefix;
            Phone2_Number = Phone_Edit_Number;
            Phone2_Edit_Visibility = Visibility.Visible;
            Phone2_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area2_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area2_Confirm_Visibility = Visibility.Hidden;
            EnablePhones();
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone2_Delete_Cmd
        {
            get
            {
                if (_Phone2_Delete_Cmd == null)
                {
                    _Phone2_Delete_Cmd = new RelayCommand(param => this._Phone2_Delete());
                }
                return _Phone2_Delete_Cmd;
            }
        }

        /// <summary>
        /// Clears row 2 and flags the file as changed.
        /// </summary>
        private void _Phone2_Delete()
        {
            Phone2_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties row 2 on the page, in AreaCode2 and in the Phone2 contact.
        /// </summary>
        private void Phone2_Clear()
        {
            Phone2_Name = string.Empty;
            Phone2_Number = string.Empty;
            CommonResources.Instance.AreaCode2 = "";
            Phone2.Name = Phone2_Name;
            Phone2.Prefix = CommonResources.Instance.AreaCode2;
            Phone2.Number = Phone2_Number;
            EnablePhones();
        }

        #endregion

        #region Phone 3

        /// <summary>
        /// Lock flag of row 3. EnablePhones sets it true when number 2, 3 or 4 is filled.
        /// </summary>
        public bool Phone3_IsEnabled
        {
            get { return _phone3_IsEnabled; }
            set
            {
                if (value != _phone3_IsEnabled)
                {
                    _phone3_IsEnabled = value;
                    OnPropertyChanged("Phone3_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Start state of row 3: empty and locked.
        /// </summary>
        private void Phone3_Init()
        {
            Phone3_Clear();
            Phone3_Edit_Visibility = Visibility.Visible;
            Phone3_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area3_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area3_Confirm_Visibility = Visibility.Hidden;
            // Locked after the clear, for the same reason as in the other rows.
            Phone3_IsEnabled = false;
        }

        /// <summary>
        /// Name of phone contact 3.
        /// </summary>
        public string Phone3_Name
        {
            get { return _Phone3_Name; }
            set
            {
                if (value != _Phone3_Name)
                {
                    _Phone3_Name = value;
                    OnPropertyChanged("Phone3_Name");
                }
            }
        }

        /// <summary>
        /// Number of row 3. When filled, it opens rows 2, 3 and 4.
        /// </summary>
        public string Phone3_Number
        {
            get { return _Phone3_Number; }
            set
            {
                if (value != _Phone3_Number)
                {
                    _Phone3_Number = value;
                    OnPropertyChanged("Phone3_Number");
                }
            }
        }

        /// <summary>
        /// Edit button of row 3.
        /// </summary>
        public Visibility Phone3_Edit_Visibility
        {
            get { return _phone3_Edit_Visibility; }
            set
            {
                if (value != _phone3_Edit_Visibility)
                {
                    _phone3_Edit_Visibility = value;
                    OnPropertyChanged("Phone3_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Confirm and Cancel of row 3.
        /// </summary>
        public Visibility Phone3_Confirm_Visibility
        {
            get { return _phone3_Confirm_Visibility; }
            set
            {
                if (value != _phone3_Confirm_Visibility)
                {
                    _phone3_Confirm_Visibility = value;
                    OnPropertyChanged("Phone3_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone3_Edit_Cmd
        {
            get
            {
                if (_phone3_Edit_Cmd == null)
                {
                    _phone3_Edit_Cmd = new RelayCommand(param => this.Phone3_Edit());
                }
                return _phone3_Edit_Cmd;
            }
        }

        /// <summary>
        /// Snapshots row 3 and locks rows 1, 2, 4 and 5 during the edit.
        /// </summary>
        private void Phone3_Edit()
        {
            Phone3_Edit_Visibility = Visibility.Hidden;
            Phone3_Confirm_Visibility = Visibility.Visible;
            CommonResources.Instance.Area3_Edit_Visibility = Visibility.Hidden;
            if (PrefixEnabled) CommonResources.Instance.Area3_Confirm_Visibility = Visibility.Visible;
            Phone_Edit = Phone3_Name;
            Phone_Edit_Prefix = CommonResources.Instance.AreaCode3;
            Phone_Edit_Number = Phone3_Number;
            EditPhonesOff(3);
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone3_Confirm_Cmd
        {
            get
            {
                if (_phone3_Confirm_Cmd == null)
                {
                    _phone3_Confirm_Cmd = new RelayCommand(param => this.Phone3_Confirm());
                }
                return _phone3_Confirm_Cmd;
            }
        }

        /// <summary>
        /// Number check for row 3: digits only, at least one.
        /// </summary>
        private void Phone3_Confirm()
        {
            if (IsNumeric(Phone3_Number))
            {
                Phone3_Edit_Visibility = Visibility.Visible;
                Phone3_Confirm_Visibility = Visibility.Hidden;
                CommonResources.Instance.Area3_Edit_Visibility = Visibility.Visible;
                CommonResources.Instance.Area3_Confirm_Visibility = Visibility.Hidden;
                EnablePhones();
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Number is incorrect");
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone3_Cancel_Cmd
        {
            get
            {
                if (_Phone3_Cancel_Cmd == null)
                {
                    _Phone3_Cancel_Cmd = new RelayCommand(param => this.Phone3_Cancel());
                }
                return _Phone3_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Restores row 3 from the shared snapshot.
        /// </summary>
        private void Phone3_Cancel()
        {
            Phone3_Name = Phone_Edit;
            CommonResources.Instance.AreaCode3 = Phone_Edit_Prefix;
            Phone3_Number = Phone_Edit_Number;
            Phone3_Edit_Visibility = Visibility.Visible;
            Phone3_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area3_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area3_Confirm_Visibility = Visibility.Hidden;
            EnablePhones();
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone3_Delete_Cmd
        {
            get
            {
                if (_Phone3_Delete_Cmd == null)
                {
                    _Phone3_Delete_Cmd = new RelayCommand(param => this._Phone3_Delete());
                }
                return _Phone3_Delete_Cmd;
            }
        }

        /// <summary>
        /// Clears row 3 and marks the page as unsaved.
        /// </summary>
        private void _Phone3_Delete()
        {
            Phone3_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties row 3 on the page, in AreaCode3 and in Phone3.
        /// </summary>
        private void Phone3_Clear()
        {
            Phone3_Name = string.Empty;
            Phone3_Number = string.Empty;
            CommonResources.Instance.AreaCode3 = "";
            Phone3.Name = Phone3_Name;
            Phone3.Prefix = CommonResources.Instance.AreaCode3;
            Phone3.Number = Phone3_Number;
            EnablePhones();
        }

        #endregion

        #region Phone 4

        /// <summary>
        /// Lock flag of row 4. EnablePhones sets it true when number 3, 4 or 5 is filled.
        /// </summary>
        public bool Phone4_IsEnabled
        {
            get { return _phone4_IsEnabled; }
            set
            {
                if (value != _phone4_IsEnabled)
                {
                    _phone4_IsEnabled = value;
                    OnPropertyChanged("Phone4_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Start state of row 4: empty and locked; the clear it runs is the same one used by
        /// Delete, without the yellow mark.
        /// </summary>
        private void Phone4_Init()
        {
            Phone4_Clear();
            Phone4_Edit_Visibility = Visibility.Visible;
            Phone4_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area4_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area4_Confirm_Visibility = Visibility.Hidden;
            Phone4_IsEnabled = false;
        }

        /// <summary>
        /// Name of phone contact 4.
        /// </summary>
        public string Phone4_Name
        {
            get { return _Phone4_Name; }
            set
            {
                if (value != _Phone4_Name)
                {
                    _Phone4_Name = value;
                    OnPropertyChanged("Phone4_Name");
                }
            }
        }

        /// <summary>
        /// Number of row 4. When filled, it opens rows 3, 4 and 5.
        /// </summary>
        public string Phone4_Number
        {
            get { return _Phone4_Number; }
            set
            {
                if (value != _Phone4_Number)
                {
                    _Phone4_Number = value;
                    OnPropertyChanged("Phone4_Number");
                }
            }
        }

        /// <summary>
        /// Edit button of row 4.
        /// </summary>
        public Visibility Phone4_Edit_Visibility
        {
            get { return _phone4_Edit_Visibility; }
            set
            {
                if (value != _phone4_Edit_Visibility)
                {
                    _phone4_Edit_Visibility = value;
                    OnPropertyChanged("Phone4_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Confirm and Cancel of row 4.
        /// </summary>
        public Visibility Phone4_Confirm_Visibility
        {
            get { return _phone4_Confirm_Visibility; }
            set
            {
                if (value != _phone4_Confirm_Visibility)
                {
                    _phone4_Confirm_Visibility = value;
                    OnPropertyChanged("Phone4_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone4_Edit_Cmd
        {
            get
            {
                if (_phone4_Edit_Cmd == null)
                {
                    _phone4_Edit_Cmd = new RelayCommand(param => this.Phone4_Edit());
                }
                return _phone4_Edit_Cmd;
            }
        }

        /// <summary>
        /// Snapshots row 4 into the shared fields and leaves only row 4 enabled.
        /// </summary>
        private void Phone4_Edit()
        {
            Phone4_Edit_Visibility = Visibility.Hidden;
            Phone4_Confirm_Visibility = Visibility.Visible;
            CommonResources.Instance.Area4_Edit_Visibility = Visibility.Hidden;
            if (PrefixEnabled) CommonResources.Instance.Area4_Confirm_Visibility = Visibility.Visible;
            Phone_Edit = Phone4_Name;
            Phone_Edit_Prefix = CommonResources.Instance.AreaCode4;
            Phone_Edit_Number = Phone4_Number;
            EditPhonesOff(4);
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone4_Confirm_Cmd
        {
            get
            {
                if (_phone4_Confirm_Cmd == null)
                {
                    _phone4_Confirm_Cmd = new RelayCommand(param => this.Phone4_Confirm());
                }
                return _phone4_Confirm_Cmd;
            }
        }

        /// <summary>
        /// Number check for row 4; an empty or non-digit number keeps the row in edit mode.
        /// </summary>
        private void Phone4_Confirm()
        {
            if (IsNumeric(Phone4_Number))
            {
                Phone4_Edit_Visibility = Visibility.Visible;
                Phone4_Confirm_Visibility = Visibility.Hidden;
                CommonResources.Instance.Area4_Edit_Visibility = Visibility.Visible;
                CommonResources.Instance.Area4_Confirm_Visibility = Visibility.Hidden;
                EnablePhones();
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Number is incorrect");
        }

        /// <summary>
        /// Created on first read and cached.
        /// </summary>
        public ICommand Phone4_Cancel_Cmd
        {
            get
            {
                if (_Phone4_Cancel_Cmd == null)
                {
                    _Phone4_Cancel_Cmd = new RelayCommand(param => this.Phone4_Cancel());
                }
                return _Phone4_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Restores row 4 and its area code from the snapshot.
        /// </summary>
        private void Phone4_Cancel()
        {
            Phone4_Name = Phone_Edit;
            CommonResources.Instance.AreaCode4 = Phone_Edit_Prefix;
            Phone4_Number = Phone_Edit_Number;
            Phone4_Edit_Visibility = Visibility.Visible;
            Phone4_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area4_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area4_Confirm_Visibility = Visibility.Hidden;
            EnablePhones();
        }

        /// <summary>
        /// Created on first read and cached; it runs _Phone4_Delete.
        /// </summary>
        public ICommand Phone4_Delete_Cmd
        {
            get
            {
                if (_Phone4_Delete_Cmd == null)
                {
                    _Phone4_Delete_Cmd = new RelayCommand(param => this._Phone4_Delete());
                }
                return _Phone4_Delete_Cmd;
            }
        }

        #endregion
    }
}
