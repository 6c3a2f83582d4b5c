/*
 * View model for the device configuration page: it groups variables from the shared
 * TargetVariablesFields singleton into collections for data binding, and exposes commands that act
 * on the board. A password change takes two steps: CheckOldPassword unlocks NewPasswordEnabled,
 * then SetNewPassword writes the new value to EEPROM. Board operations and clock setting are
 * queued on ConnectionManager, and completion handlers may queue a reset. Configuration files are
 * XML lists of VariableImage in a fixed positional order. WriteParametersFile produces that list,
 * and LoadParametersFromFile reads entries back by index, gated by the Load* flags that the
 * constructor sets.
 */
using System; 
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;

using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;

using WPFLocalizeExtension.Engine;

namespace MC406_user_interface
{
    /// <summary>
    /// Change notification comes from ObservableObject. Every property here that has a setter
    /// raises OnPropertyChanged only when the new value differs from the stored one, so assigning
    /// the same value twice notifies once.
    /// </summary>
    public class ConfigParametersLists : ObservableObject
    {
        /// <summary>
        /// Text typed as the current password. CheckOldPassword parses it as a uint, and it is
        /// cleared to empty on a mismatch or after a successful change in normal mode.
        /// </summary>
        string _oldPassword;
        public string OldPassword
        {
            get { return _oldPassword; }
            set
            {
                if (value != _oldPassword)
                {
                    _oldPassword = value;
                    OnPropertyChanged("OldPassword");
                }
            }
        }

        string _newPassword;
        public string NewPassword
        {
            get { return _newPassword; }
            set
            {
                if (value != _newPassword)
                {
                    _newPassword = value;
                    OnPropertyChanged("NewPassword");
                }
            }
        }

        /// <summary>
        /// Gate for the new-password field. It is false after construction, becomes true only when
        /// CheckOldPassword matches, and returns to false after SetNewPassword stores a password.
        /// </summary>
        bool _newPasswordEnabled;
        public bool NewPasswordEnabled
        {
            get { return _newPasswordEnabled; }
            set
            {
                if (value != _newPasswordEnabled)
                {
                    _newPasswordEnabled = value;
                    OnPropertyChanged("NewPasswordEnabled");
                }
            }
        }
        /// <summary>
        /// Backing fields for the two-step password commands; each is created on first read of its
        /// property.
        /// </summary>
        ICommand _checkOldPasswordCmd;
        ICommand _setNewPasswordCmd;

        /// <summary>
        /// Created on first get and cached, so every binding receives the same command object; the
        /// command parameter is ignored.
        /// </summary>
        public ICommand CheckOldPasswordCmd
        {
            get
            {
                if (_checkOldPasswordCmd == null)
                {
                    _checkOldPasswordCmd = new RelayCommand((param) => this.CheckOldPassword());
                }
                return _checkOldPasswordCmd;
            }
        }

        /// <summary>
        /// Runs the same SetNewPassword as SetNewPasswordAdvCmd. Which text field is used is
        /// decided inside SetNewPassword by CommonResources.Instance.AdvancedMode, not by which
        /// command fired.
        /// </summary>
        public ICommand SetNewPasswordCmd
        {
            get
            {
                if (_setNewPasswordCmd == null)
                {
                    _setNewPasswordCmd = new RelayCommand((param) => this.SetNewPassword());
                }
                return _setNewPasswordCmd;
            }
        }


        /// <summary>
        /// Unlocks the new-password field only when the typed text equals the device password as
        /// a number. On a mismatch it shows the localized error and leaves the field disabled.
        /// </summary>
        void CheckOldPassword()
        { string strNotMatchingPassword = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("wrongPassword", null, LocalizeDictionary.Instance.Culture).ToString();
       
            // TryParse rejects empty, non-numeric and out-of-range text without throwing, so all
            // of those take the error branch. Leading zeros are accepted, e.g. "001234" parses to
            // 1234 and matches a stored password of 1234.
            uint typedPassword;
            if (uint.TryParse(OldPassword, out typedPassword) && typedPassword == Fields.Password.Value)
            { NewPasswordEnabled = true; }
            else
            {
                MessageBox.Show(strNotMatchingPassword);
                // Only the typed text is cleared here; NewPasswordEnabled is not touched in this
                // branch.
                OldPassword = "";
            }
        }

        /// <summary>
        /// Last value parsed by SetNewPassword. It is assigned before the length check, so it also
        /// holds rejected values such as 12345.
        /// </summary>
        public uint NewPassvordValue;
        /// <summary>
        /// Parses the pending text and accepts it when the text is exactly six characters long or
        /// parses to zero. It then stores the value in Fields.Password and pushes it to EEPROM.
        /// Examples: "123456" and "000000" are stored, and "0" is stored as 0. "12345" shows the
        /// length message. "12a456" and "-1" throw in Convert.ToUInt32 and show the conversion
        /// message. SetNewPassword itself does not test NewPasswordEnabled.
        /// </summary>
        void SetNewPassword()
        {
            // Messages are looked up on every call in the current culture, so a language switch
            // takes effect on the next click.
            string strIncorectLengthPassword = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("passwordLengh", null, LocalizeDictionary.Instance.Culture).ToString();
            string strConversionErrorPassword = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("passwordError", null, LocalizeDictionary.Instance.Culture).ToString(); 
            string strSuccessPasswordText = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("passwordSuccess", null, LocalizeDictionary.Instance.Culture).ToString();
            #region Advance Mode
            // The branch follows the shared CommonResources flag, not this class's own
            // AdvancedMode property, which the constructor sets to false.
            if (CommonResources.Instance.AdvancedMode)
            {
                try
                {
                    // A null text converts to 0 but then throws on Length in the next test, which
                    // lands in the catch and shows the conversion message.
                    NewPassvordValue = Convert.ToUInt32(NewPasswordAdv);
                    // Length is tested on the text, not on the number, so leading zeros count
                    // toward the six characters.
                    if ((NewPasswordAdv.Length == 6) || (NewPassvordValue == 0))
                    {
                        // The shared variable is updated before the write so that
                        // WriteEepromVariable sends the new value.
                        Fields.Password.Value = NewPassvordValue;
                        Fields.WriteEepromVariable(Fields.Password);
                        NewPasswordEnabled = false;
                        // Advanced mode clears only the new text; OldPasswordAdv mirrors the
                        // device value and is refreshed by Password_PropertyChanged.
                        NewPasswordAdv = "";
                        MessageBox.Show(strSuccessPasswordText);
                    }
                    else
                    {
                        MessageBox.Show(strIncorectLengthPassword);
                        NewPasswordAdv = "";

                    }
                }
                catch
                {
                    // Any exception inside the try, including one raised by WriteEepromVariable,
                    // ends here with the conversion message.
                    MessageBox.Show(strConversionErrorPassword);
                    NewPasswordAdv = "";

                }

            }
            #endregion
            else
            {
                try
                {
                    // Same rules as the advanced branch, applied to NewPassword.
                    NewPassvordValue = Convert.ToUInt32(NewPassword);
                    if ((NewPassword.Length == 6) || (NewPassvordValue == 0))
                    {
                        Fields.Password.Value = NewPassvordValue;
                        Fields.WriteEepromVariable(Fields.Password);
                        NewPasswordEnabled = false;
                        NewPassword = "";
                        // Normal mode also clears the old-password text, so the next change must
                        // pass CheckOldPassword again.
                        OldPassword = "";
                        MessageBox.Show(strSuccessPasswordText);
                    }
                    else
                    {
                        MessageBox.Show(strIncorectLengthPassword);
                        NewPassword = "";

                    }
                }
                catch
                {
                    // Conversion, overflow and null-text failures all end here; only the new text
                    // is cleared.
                    MessageBox.Show(strConversionErrorPassword);
                    NewPassword = "";

                }

            }
        


            
       }


        
        #region OldPasswordAdvFunction

       
        /// <summary>
        /// Shows the device's current password as text. Password_PropertyChanged overwrites it from
        /// Fields.Password whenever that variable raises PropertyChanged.
        /// </summary>
        string _oldPasswordAdv;
        public string OldPasswordAdv
        {
            get { return _oldPasswordAdv; }
            set
            {
                if (value != _oldPasswordAdv)
                {
                    _oldPasswordAdv = value;
                    OnPropertyChanged("OldPasswordAdv");
                }
            }
        }
        


        #endregion

        #region NewPasswordAdvFunction

      
        /// <summary>
        /// Text that SetNewPassword uses instead of NewPassword when
        /// CommonResources.Instance.AdvancedMode is true; every attempt in that mode clears it,
        /// whatever the outcome.
        /// </summary>
        string _newPasswordAdv;
        public string NewPasswordAdv
        {
            get { return _newPasswordAdv; }
            set
            {
                if (value != _newPasswordAdv)
                {
                    _newPasswordAdv = value;
                    OnPropertyChanged("NewPasswordAdv");
                }
            }
        }

        
        ICommand _setNewPasswordAdvCmd;
        /// <summary>
        /// Bound to the advanced password control. It calls the same SetNewPassword as
        /// SetNewPasswordCmd, and the shared advanced flag picks the field.
        /// </summary>
        public ICommand SetNewPasswordAdvCmd
        {
            get
            {
                if (_setNewPasswordAdvCmd == null)
                {
                    _setNewPasswordAdvCmd = new RelayCommand((param) => this.SetNewPassword());
                }
                return _setNewPasswordAdvCmd;
            }
        }

        
        #endregion  

        // TargetVariablesFields
        public TargetVariablesFields Fields { get { return TargetVariablesFields.Instance; } }

        // Skin
        public Skin ActiveSkin { get { return Skin.Instance; } }

        /// <summary>
        /// Subscribes to password changes and sets the starting flags. Every Load* group consulted
        /// by LoadParametersFromFile starts enabled except LoadSensor. The file-action enables,
        /// AdvancedMode and NewPasswordEnabled start false.
        /// </summary>
        public ConfigParametersLists()
        {
            // Read invariant variables
            string fwRev = Fields.FwRevision.ValAsString;
            string fwVer = Fields.FwVersion.ValAsString;

            // When password changes we need to update OldPasswordAdv
            // otherwise we can't see its present value.
            Fields.Password.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Password_PropertyChanged);

            // These assignments go through the setters. The false ones match the field defaults,
            // so they raise no PropertyChanged.
            LoadFlowrateMeasOption = true;
            LoadVisualizationOptions = true;
            LoadFlowMeasAcquisitionSetup = true;
            LoadFlowMeasConditioning = true;
            LoadSensor = false;
            LoadPulseOutput = true;
            LoadEmptyPipeDetection = true;
            LoadBatteryEnergy = true;
            LoadTemperatureAndEnergyMeter = true;
            LoadTimeoutAndPassword = true;
            Load420mAd = true;
            EnableLoadDftEn = false;
            EnableSaveCfgEn = false;
            EnableLoadCfgEn = false;
            AdvancedMode = false;
            NewPasswordEnabled = false;
        }

        
        /// <summary>
        /// Copies the device password as text into OldPasswordAdv whenever Fields.Password raises
        /// PropertyChanged, whatever property name the event carries.
        /// </summary>
        void Password_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OldPasswordAdv = Fields.Password.ValAsString;
        }

        #region ObservableCollections
        /// <summary>
        /// Each collection is built on first read and then cached. It holds the shared
        /// TargetVariablesFields objects themselves, so editing an item in the UI edits the same
        /// variable that the file save and load use. The order of the Add calls is the display
        /// order.
        /// </summary>
        public ObservableCollection<ITargetWritable> FlowrateMeasOption
        {
            get
            {
                if (_flowrateMeasOption == null)
                {
                    _flowrateMeasOption = new ObservableCollection<ITargetWritable>();
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.FlowrateTechUnit);
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.FlowrateTimeBase);
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.AccumulatorsTechUnit); 
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.FlowrateNdigit);
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.AccumulatorNdigit);
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.ProcessLogPeriod);
                }
                return _flowrateMeasOption;
            }
        }
        ObservableCollection<ITargetWritable> _flowrateMeasOption;

        /// <summary>
        /// Holds one item; the same variable is file entry 28 and is restored under
        /// LoadVisualizationOptions.
        /// </summary>
        public ObservableCollection<ITargetWritable> VisualizationOption
        {
            get
            {
                if (_visualizationOption == null)
                {
                    _visualizationOption = new ObservableCollection<ITargetWritable>();
                    _visualizationOption.Add(TargetVariablesFields.Instance.SpecialVisualization);                   
                }
                return _visualizationOption;
            }
        }
        ObservableCollection<ITargetWritable> _visualizationOption;

        /// <summary>
        /// File entries 6 and 7, restored under LoadFlowMeasAcquisitionSetup.
        /// </summary>
        public ObservableCollection<ITargetWritable> FlowMeasAcquisitionSetup
        {
            get
            {
                if (_flowMeasAcquisitionSetup == null)
                {
                    _flowMeasAcquisitionSetup = new ObservableCollection<ITargetWritable>();
                    _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.LowPowerMeasurePeriod);
                    _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.MainsLineFrequency);
                   
                }
                return _flowMeasAcquisitionSetup;
            }
        }
        ObservableCollection<ITargetWritable> _flowMeasAcquisitionSetup;

        /// <summary>
        /// AdvancedMode is read only while the list is first built. A collection created in normal
        /// mode never gains BypassCount and PeakcutCount, and one created in advanced mode keeps
        /// them.
        /// </summary>
        public ObservableCollection<ITargetWritable> FlowMeasConditioning
        {
            get
            {
                if (_flowMeasConditioning == null)
                {
                    _flowMeasConditioning = new ObservableCollection<ITargetWritable>();
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.Cutoff);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.Damping);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.DampingSlow);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.Bypass);
                    if (CommonResources.Instance.AdvancedMode)
                    { _flowMeasConditioning.Add(TargetVariablesFields.Instance.BypassCount); }
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.Peakcut);
                    if (CommonResources.Instance.AdvancedMode)
                    { _flowMeasConditioning.Add(TargetVariablesFields.Instance.PeakcutCount); }
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.FlowrateFullscale);

                }
                return _flowMeasConditioning;
            }
        }
        ObservableCollection<ITargetWritable> _flowMeasConditioning;

        /// <summary>
        /// File entries 16 and 17; LoadParametersFromFile restores them only when LoadSensor and
        /// the shared advanced mode are both set.
        /// </summary>
        public ObservableCollection<ITargetWritable> Sensor
        {
            get
            {
                if (_sensor == null)
                {
                    _sensor = new ObservableCollection<ITargetWritable>();
                    _sensor.Add(TargetVariablesFields.Instance.KaRatio);
                    _sensor.Add(TargetVariablesFields.Instance.SensorDiameter);
                }
                return _sensor;
            }
        }
        ObservableCollection<ITargetWritable> _sensor;

        /// <summary>
        /// File entries 18 to 20, restored under LoadPulseOutput.
        /// </summary>
        public ObservableCollection<ITargetWritable> PulseOutput
        {
            get
            {
                if (_pulseOutput == null)
                {
                    _pulseOutput = new ObservableCollection<ITargetWritable>();
                    _pulseOutput.Add(TargetVariablesFields.Instance.PulseLength);
                    _pulseOutput.Add(TargetVariablesFields.Instance.PulseOutputTechUnit);
                    _pulseOutput.Add(TargetVariablesFields.Instance.PulseOutputVolume);
                }
                return _pulseOutput;
            }
        }

        /// <summary>
        /// Same items as PulseOutput plus NegPulseOutMode. Both collections hold the same variable
        /// objects, so a change made through one shows in the other.
        /// </summary>
        public ObservableCollection<ITargetWritable> PulseOutputNew
        {
            get
            {
                if (_pulseOutputNew == null)
                {
                    _pulseOutputNew = new ObservableCollection<ITargetWritable>();
                    _pulseOutputNew.Add(TargetVariablesFields.Instance.PulseLength);
                    _pulseOutputNew.Add(TargetVariablesFields.Instance.PulseOutputTechUnit);
                    _pulseOutputNew.Add(TargetVariablesFields.Instance.PulseOutputVolume);
                    _pulseOutputNew.Add(TargetVariablesFields.Instance.NegPulseOutMode);
                }
                return _pulseOutputNew;
            }
        }

        ObservableCollection<ITargetWritable> _pulseOutput;
        ObservableCollection<ITargetWritable> _pulseOutputNew;

        /// <summary>
        /// These eight variables are file entries 29 to 36. They are restored together only when
        /// Load420mAd is set and the file has at least 30 entries.
        /// </summary>
        public ObservableCollection<ITargetWritable> Out420mA
        {
            get
            {
                if (_out420mA == null)
                {
                    _out420mA = new ObservableCollection<ITargetWritable>();
                    _out420mA.Add(TargetVariablesFields.Instance.CalLev4mA);
                    _out420mA.Add(TargetVariablesFields.Instance.CalLev20mA);
                    _out420mA.Add(TargetVariablesFields.Instance.MeasFor420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.EnableRevFlowOn420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.VelLevFor4mA);
                    _out420mA.Add(TargetVariablesFields.Instance.VelLevFor20mA);
                    _out420mA.Add(TargetVariablesFields.Instance.OutLowerLimit420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.OutUpperLimit420mA);
                }
                return _out420mA;
            }
        }
        ObservableCollection<ITargetWritable> _out420mA;

        /// <summary>
        /// File entries 21 to 23, restored under LoadEmptyPipeDetection.
        /// </summary>
        public ObservableCollection<ITargetWritable> EmptyPipeDetection
        {
            get
            {
                if (_emptyPipeDetection == null)
                {
                    _emptyPipeDetection = new ObservableCollection<ITargetWritable>();
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.EmptyPipeCfg);
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.EmptyPipeThreshold);
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.WaterDetectMeasEnable);
                }
                return _emptyPipeDetection;
            }
        }
        ObservableCollection<ITargetWritable> _emptyPipeDetection;

        /// <summary>
        /// None of these variables is written to configuration files by WriteParametersFile.
        /// </summary>
        public ObservableCollection<ITargetWritable> BatteryEnergy
        {
            get
            {
                if (_batteryEnergy == null)
                {
                    _batteryEnergy = new ObservableCollection<ITargetWritable>();
                    _batteryEnergy.Add(TargetVariablesFields.Instance.TotalTimeInLowPower);
                    _batteryEnergy.Add(TargetVariablesFields.Instance.TotalMeasuresCount);
                    _batteryEnergy.Add(TargetVariablesFields.Instance.TotalTimeAwake);
                    _batteryEnergy.Add(TargetVariablesFields.Instance.TotaluAh);
                    _batteryEnergy.Add(TargetVariablesFields.Instance.LeftuAh);
                    _batteryEnergy.Add(TargetVariablesFields.Instance.BatteryAutosave);
                }
                return _batteryEnergy;
            }
        }
        ObservableCollection<ITargetWritable> _batteryEnergy;

        /// <summary>
        /// The getter adds no variables, so the collection is empty unless a caller adds to it.
        /// </summary>
        public ObservableCollection<ITargetWritable> TemperatureAndEnergyMeter
        {
            get
            {
                if (_temperatureAndEnergyMeter == null)
                {
                    _temperatureAndEnergyMeter = new ObservableCollection<ITargetWritable>();
                }
                return _temperatureAndEnergyMeter;
            }
        }
        ObservableCollection<ITargetWritable> _temperatureAndEnergyMeter;

        /// <summary>
        /// File entries 24 and 25; the password at entry 26 is restored with them only in advanced
        /// mode.
        /// </summary>
        public ObservableCollection<ITargetWritable> TimeoutAndPassword
        {
            get
            {
                if (_timeoutAndPassword == null)
                {
                    _timeoutAndPassword = new ObservableCollection<ITargetWritable>();
                    _timeoutAndPassword.Add(TargetVariablesFields.Instance.WakeupPoweroff);
                    _timeoutAndPassword.Add(TargetVariablesFields.Instance.PasswordTimeout);
                }
                return _timeoutAndPassword;
            }
        }
        ObservableCollection<ITargetWritable> _timeoutAndPassword;

        /// <summary>
        /// GSM_Installed is not written to configuration files by WriteParametersFile.
        /// </summary>
        public ObservableCollection<ITargetWritable> GsmParams
        {
            get
            {
                if (_gsmParams == null)
                {
                    _gsmParams = new ObservableCollection<ITargetWritable>();
                    _gsmParams.Add(TargetVariablesFields.Instance.GSM_Installed);
                }
                return _gsmParams;
            }
        }
        ObservableCollection<ITargetWritable> _gsmParams;

        #endregion
        
        /// <summary>
        /// Cached commands; the four copy commands each send one BoardOperation through
        /// SendOperationCommand.
        /// </summary>
        ICommand _saveUserCopy;
        ICommand _loadUserCopy;
        ICommand _loadFactoryCopy;
        ICommand _saveFactoryCopy;
        ICommand _setToNow;
        ICommand _updateClock;

        public ICommand SaveUserCopy
        {
            get
            {
                if (_saveUserCopy == null)
                {
                    // No reset follows a save; OpCmd_Completed only shows the completion message
                    // for it.
                    _saveUserCopy = new RelayCommand((param) => this.SendOperationCommand(BoardOperation.SAVE_USER_COPY));
                }
                return _saveUserCopy;
            }
        }

        public ICommand LoadUserCopy
        {
            get
            {
                if (_loadUserCopy == null)
                {
                    // After completion, OpCmd_Completed queues a TargetReset for this operation.
                    _loadUserCopy = new RelayCommand((param) => this.SendOperationCommand(BoardOperation.LOAD_USER_COPY));
                }
                return _loadUserCopy;
            }
        }

        public ICommand LoadFactoryCopy
        {
            get
            {
                if (_loadFactoryCopy == null)
                {
                    // Like LoadUserCopy, completion of this operation is followed by a queued
                    // TargetReset.
                    _loadFactoryCopy = new RelayCommand((param) => this.SendOperationCommand(BoardOperation.LOAD_FACTORY_COPY));
                }
                return _loadFactoryCopy;
            }
        }

        public ICommand SaveFactoryCopy
        {
            get
            {
                if (_saveFactoryCopy == null)
                {
                    _saveFactoryCopy = new RelayCommand((param) => this.SendOperationCommand(BoardOperation.SAVE_FACTORY_COPY));
                }
                return _saveFactoryCopy;
            }
        }

        /// <summary>
        /// Changes only the local DateTimeValue; nothing reaches the device until UpdateClock runs.
        /// </summary>
        public ICommand SetToNow
        {
            get
            {
                if (_setToNow == null)
                {
                    _setToNow = new RelayCommand((param) => this.DateTimeValue = DateTime.Now);
                }
                return _setToNow;
            }
        }

        /// <summary>
        /// Sends whatever DateTimeValue holds when it executes. SetToNow followed later by
        /// UpdateClock sets the clock to the moment SetToNow ran, not the moment of sending.
        /// </summary>
        public ICommand UpdateClock
        {
            get
            {
                if (_updateClock == null)
                {
                    _updateClock = new RelayCommand((param) => this.SendSetTimeCommand());
                }
                return _updateClock;
            }
        }


        DateTime _dateTimeValue;
        public DateTime DateTimeValue
        {
            get
            {
                // A default DateTime has zero ticks, so the first read returns the current time.
                // This lazy fill skips OnPropertyChanged, and an assigned DateTime.MinValue also
                // turns into Now on the next read.
                if (_dateTimeValue.Ticks == 0)
                {
                    _dateTimeValue = DateTime.Now;
                }
                return _dateTimeValue;
            }
            set
            {
                if (value != _dateTimeValue)
                {
                    _dateTimeValue = value;
                    OnPropertyChanged("DateTimeValue");
                }
            }
        }

        

        /// <summary>
        /// Sends an operation to the board 
        /// </summary>
        /// <param name="op"></param>
        void SendOperationCommand(BoardOperation op)
        {
            // A new Operation is built per call, so each click gets its own Completed subscription
            // instead of adding handlers to a shared object.
            Operation opCmd = new Operation();
            opCmd.OperationCode = op;
            opCmd.Completed += new CommandCompletedEventHandler(OpCmd_Completed);
            ConnectionManager.Instance.AddCommand(opCmd, ConnectionManager.CommandsIntervals.Once);
        }

        /// <summary>
        /// Handles completion of a queued Operation. Loading the factory or user copy is followed
        /// by a queued TargetReset, and saves are not. The localized completion message is shown
        /// for every operation code.
        /// </summary>
        void OpCmd_Completed(object sender, CommandCompletedEventArgs e)
        {          
            //Restart MC406 after back from factory, or from former User Configuration.
            Operation opCmd = sender as Operation;
            if ((opCmd.OperationCode == BoardOperation.LOAD_FACTORY_COPY) || (opCmd.OperationCode == BoardOperation.LOAD_USER_COPY))
            {              
                // The reset is queued from the completion handler, so it is added only after the
                // load operation has reported completion.
                ConnectionManager.Instance.AddCommand(new TargetReset(), ConnectionManager.CommandsIntervals.Once);             
            }

            MessageBox.Show(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("commandCompletedtext", null, LocalizeDictionary.Instance.Culture).ToString());
        }

        

        /// <summary>
        /// We went to change the RTC clock time of MC406.
        /// It copies the selected time into SetDateTime command.
        /// Then update sends it to MC406 by command line protocol.
        /// </summary>
        void SendSetTimeCommand()
        {
            // A new SetDateTime is built per call and receives a copy of DateTimeValue, since
            // DateTime is a value type; later edits to the picker do not change a command already
            // queued.
            SetDateTime sdt = new SetDateTime();
            sdt.DateTimeToSet = DateTimeValue;
            ConnectionManager.Instance.AddCommand(sdt, ConnectionManager.CommandsIntervals.Once);
        }
        /// <summary>
        /// Full path of the last file chosen in the save dialog. It is set after
        /// WriteParametersFile returns, even when that call caught an error and showed it.
        /// </summary>
        public string SavedFileName;
        //Save User Configuration to file
        ICommand _saveUserConfig;
        public ICommand SaveUserConfig
        {
            get
            {
                if (_saveUserConfig == null)
                {
                    _saveUserConfig = new RelayCommand((param) => this.SaveConfigToFile());
                }
                return _saveUserConfig;
            }
        }

        /// <summary>
        /// Cancelling the dialog writes nothing. On confirmation, the parameters are written and
        /// the chosen path is remembered.
        /// </summary>
        public void SaveConfigToFile()
          {
            SaveFileDialog SaveFile = new SaveFileDialog();
            SaveFile.InitialDirectory = CommonResources.Instance.ConfFolder;
            SaveFile.OverwritePrompt = true;
            SaveFile.DefaultExt = ".cfg";
            // The default name joins the converter id, device name, serial number and a
            // yyyyMMddHHmmss timestamp with underscores. For example, id "A1", name "M1" and
            // serial "77" give A1_M1_77_ followed by fourteen digits, and DefaultExt supplies
            // .cfg.
            SaveFile.FileName = string.Format("{0}_{1}_{2}_{3}", Fields.ConverterId.ValAsString, Fields.DeviceName.ValAsString, Fields.ConverterSerialNumber.ValAsString, DateTime.Now.ToString("yyyyMMddHHmmss"));

           SaveFile.Filter = "Configuration file (*.cfg)|*.cfg|All files (*.*)|*.*";
           if (SaveFile.ShowDialog() == true)
           {
            WriteParametersFile(SaveFile.FileName);
            SavedFileName = SaveFile.FileName;
           }
          }
       /// <summary>
       /// Reused header entry: each save overwrites its fields and adds this same object to the
       /// list at index 27.
       /// </summary>
       VariableImage dummyInfo = new VariableImage();
       //Write Parameters file
      private void WriteParametersFile(string filename)
        {

        // The list order is the file format. LoadParametersFromFile reads values back by position,
        // so inserting or moving an entry shifts every later index. Entries 0 to 26 are device
        // variables, 27 is the FileInfo header text, and 28 to 37 follow it.
        System.Xml.Serialization.XmlSerializer exch = new System.Xml.Serialization.XmlSerializer(typeof(List<VariableImage>));
        TextWriter tw = null;
        try
        {
            // StreamWriter on a path replaces any existing file; the dialog's OverwritePrompt has
            // already asked the user about that.
            tw = new StreamWriter(filename);
            List<VariableImage> tmwrite = new List<VariableImage>();

            // Indices 0 to 5: flowrate measurement options.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.FlowrateTechUnit, TargetVariablesFields.Instance.FlowrateTechUnit.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.FlowrateTimeBase, TargetVariablesFields.Instance.FlowrateTimeBase.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.AccumulatorsTechUnit, TargetVariablesFields.Instance.AccumulatorsTechUnit.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.FlowrateNdigit, TargetVariablesFields.Instance.FlowrateNdigit.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.AccumulatorNdigit, TargetVariablesFields.Instance.AccumulatorNdigit.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.ProcessLogPeriod, TargetVariablesFields.Instance.ProcessLogPeriod.Value));

            // Indices 6 and 7: acquisition setup.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.LowPowerMeasurePeriod, TargetVariablesFields.Instance.LowPowerMeasurePeriod.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.MainsLineFrequency, TargetVariablesFields.Instance.MainsLineFrequency.Value));

            // Indices 8 to 15: conditioning. BypassCount and PeakcutCount are written in every
            // mode, although the FlowMeasConditioning collection shows them only in advanced mode.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.Cutoff, TargetVariablesFields.Instance.Cutoff.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.Damping, TargetVariablesFields.Instance.Damping.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.DampingSlow, TargetVariablesFields.Instance.DampingSlow.Value));
            
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.Bypass, TargetVariablesFields.Instance.Bypass.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.BypassCount, TargetVariablesFields.Instance.BypassCount.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.Peakcut, TargetVariablesFields.Instance.Peakcut.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.PeakcutCount, TargetVariablesFields.Instance.PeakcutCount.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.FlowrateFullscale, TargetVariablesFields.Instance.FlowrateFullscale.Value));
            
            // Index 16 stores Value 0 for KaRatio, so the ratio survives only in the ValAsString
            // copied by GetVariableParams, which is what the loader parses.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.KaRatio, 0));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.SensorDiameter, TargetVariablesFields.Instance.SensorDiameter.Value));

            // Indices 18 to 20: pulse output; NegPulseOutMode is kept for index 37.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.PulseLength, TargetVariablesFields.Instance.PulseLength.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.PulseOutputTechUnit, TargetVariablesFields.Instance.PulseOutputTechUnit.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.PulseOutputVolume, TargetVariablesFields.Instance.PulseOutputVolume.Value));
            

            // Indices 21 to 23: empty pipe detection.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.EmptyPipeCfg, TargetVariablesFields.Instance.EmptyPipeCfg.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.EmptyPipeThreshold, TargetVariablesFields.Instance.EmptyPipeThreshold.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.WaterDetectMeasEnable, TargetVariablesFields.Instance.WaterDetectMeasEnable.Value));
           
            // Indices 24 and 25: timeouts.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.WakeupPoweroff, TargetVariablesFields.Instance.WakeupPoweroff.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.PasswordTimeout, TargetVariablesFields.Instance.PasswordTimeout.Value));
          
            // Index 26: the password is saved in every mode, but it is loaded back only in
            // advanced mode.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.Password, TargetVariablesFields.Instance.Password.Value));

            // A few dummy entries with device info

            dummyInfo.ValAsString = "CONVERTER -----------------------------------------" + '\r' +
                                    "   Model: "+'\t' + TargetVariablesFields.Instance.DeviceName.ValAsString + '\r' +
                                    "   Part N.: " + '\t' + TargetVariablesFields.Instance.ConverterId.ValAsString + '\r' +
                                    "   Firmware Ver: " + '\t' + TargetVariablesFields.Instance.FwVersion.ValAsString + "." + TargetVariablesFields.Instance.FwRevision.ValAsString + '\r' +
                                    "SENSOR ---------------------------------------------" + '\r' +
                                    "   Model: " + '\t' + TargetVariablesFields.Instance.SensorModel.ValAsString + '\r' +
                                      "   Part N.: " + '\t' + TargetVariablesFields.Instance.SensorId.ValAsString + '\r' +
                                    "FILE DATE -------------------------------------------" + '\r' +
                                    "   " + DateTime.Now.ToString("MM/dd/yyyy HH:mm.ss") + '\r' + 
                                    "MC406 User Interface version----------------------" + '\r' +
                                    "   " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3);

            // The header borrows the password's address and carries Value 0. The loader never
            // reads index 27, so only its text matters.
            dummyInfo.Address = TargetVariablesFields.Instance.Password.Address;
            dummyInfo.DataType = TargetDataType.String;
            dummyInfo.Name = "FileInfo";
            // Size is the character count of the header text.
            dummyInfo.Size = dummyInfo.ValAsString.Length;
            dummyInfo.Value = 0;
            tmwrite.Add(dummyInfo);

            // Index 28: visualization option.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.SpecialVisualization, TargetVariablesFields.Instance.SpecialVisualization.Value));

            // Indices 29 to 36: float values are cast to uint for Value, e.g. 4.7 becomes 4, while
            // ValAsString keeps the text. The loader restores these from ValAsString.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.CalLev4mA, (uint)TargetVariablesFields.Instance.CalLev4mA.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.CalLev20mA, (uint)TargetVariablesFields.Instance.CalLev20mA.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.MeasFor420mA, TargetVariablesFields.Instance.MeasFor420mA.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.EnableRevFlowOn420mA, TargetVariablesFields.Instance.EnableRevFlowOn420mA.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.VelLevFor4mA, (uint)TargetVariablesFields.Instance.VelLevFor4mA.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.VelLevFor20mA, (uint)TargetVariablesFields.Instance.VelLevFor20mA.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.OutLowerLimit420mA, (uint)TargetVariablesFields.Instance.OutLowerLimit420mA.Value));
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.OutUpperLimit420mA, (uint)TargetVariablesFields.Instance.OutUpperLimit420mA.Value));
            // Index 37 is the last entry, so a complete file has 38 items.
            tmwrite.Add(GetVariableParams(TargetVariablesFields.Instance.NegPulseOutMode, TargetVariablesFields.Instance.NegPulseOutMode.Value));

            // Serialization happens only after the whole list is built, so an exception while
            // reading a variable leaves the file created but empty.
            exch.Serialize(tw, tmwrite);
            // Closed before the message box so the data is flushed to disk while the dialog is
            // shown.
            tw.Close();
            MessageBox.Show(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("saveFileMessage", null, LocalizeDictionary.Instance.Culture).ToString());

        }
        catch (Exception ex)
        {
            // Closes the writer on failure. The exception text is shown and not rethrown, so
            // SaveConfigToFile goes on to record the path.
            if (tw != null) tw.Close();
            MessageBox.Show(ex.Message);
        }
    }
      /// <summary>
      /// Copies address, size, type, name and text from the live variable but takes Value from the
      /// argument. The caller therefore decides the stored number: 0 for KaRatio and a truncated
      /// uint for the float variables.
      /// </summary>
      private VariableImage GetVariableParams(IEEPROMvariable ParToSave, uint Value)
      {
          VariableImage _variable = new VariableImage();
          _variable.Address = ParToSave.Address;
          _variable.Size = ParToSave.Size;
          _variable.DataType = ParToSave.DataType;
          _variable.Name = ParToSave.Name;
          _variable.ValAsString = ParToSave.ValAsString;
          _variable.Value = Value;
          return _variable;
      }

       

       
        ICommand _editUserConfig;
        public ICommand EditUserConfig
        {
            get
            {
                if (_editUserConfig == null)
                {
                    _editUserConfig = new RelayCommand((param) => this.EditConfigFile());
                }
                return _editUserConfig;
            }
        }
        /// <summary>
        /// Holds a single editor window. A new FileEditor is made when none exists or the previous
        /// one is no longer loaded. While it is loaded the command does nothing, and it does not
        /// bring the window forward.
        /// </summary>
        Window EditWindow;
        private void EditConfigFile()
        {
            if (EditWindow == null)
            {
                // WindowStartupLocation is set before Show so that it applies when the window
                // first appears.
                EditWindow = new FileEditor();
                EditWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
               EditWindow.Show();
            }
            else if (!EditWindow.IsLoaded)
            {
                EditWindow = new FileEditor();
              EditWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                EditWindow.Show();
            }
        }
        /// <summary>
        /// Enable flags for the default, save and load file actions; all three start false in the
        /// constructor, and nothing in this class sets them true.
        /// </summary>
        bool _enableSaveCfgEn;
        public bool EnableSaveCfgEn
        {
            get { return _enableSaveCfgEn; }
            set
            {
                if (value != _enableSaveCfgEn)
                {
                    _enableSaveCfgEn = value;
                    OnPropertyChanged("EnableSaveCfgEn");
                }
            }
        }
        bool _enableLoadCfgEn;
        public bool EnableLoadCfgEn
        {
            get { return _enableLoadCfgEn; }
            set
            {
                if (value != _enableLoadCfgEn)
                {
                    _enableLoadCfgEn = value;
                    OnPropertyChanged("EnableLoadCfgEn");
                }
            }
        }
        bool _enableLoadDftEn;
        public bool EnableLoadDftEn
        {
            get { return _enableLoadDftEn; }
            set
            {
                if (value != _enableLoadDftEn)
                {
                    _enableLoadDftEn = value;
                    OnPropertyChanged("EnableLoadDftEn");
                }
            }
        }
        /// <summary>
        /// Gates file indices 0 to 5 in LoadParametersFromFile.
        /// </summary>
        bool _loadFlowrateMeasOption;
        public bool LoadFlowrateMeasOption
        {
            get { return _loadFlowrateMeasOption; }
            set
            {
                if (value != _loadFlowrateMeasOption)
                {
                    _loadFlowrateMeasOption = value;
                    OnPropertyChanged("LoadFlowrateMeasOption");
                }
            }
        }

        /// <summary>
        /// Gates file indices 6 and 7.
        /// </summary>
        bool _loadFlowMeasAcquisitionSetup;
        public bool LoadFlowMeasAcquisitionSetup
        {
            get { return _loadFlowMeasAcquisitionSetup; }
            set
            {
                if (value != _loadFlowMeasAcquisitionSetup)
                {
                    _loadFlowMeasAcquisitionSetup = value;
                    OnPropertyChanged("LoadFlowMeasAcquisitionSetup");
                }
            }
        }
        /// <summary>
        /// Gates file indices 8 to 15, which include BypassCount and PeakcutCount in any mode.
        /// </summary>
        bool _loadFlowMeasConditioning;
        public bool LoadFlowMeasConditioning
        {
            get { return _loadFlowMeasConditioning; }
            set
            {
                if (value != _loadFlowMeasConditioning)
                {
                    _loadFlowMeasConditioning = value;
                    OnPropertyChanged("LoadFlowMeasConditioning");
                }
            }
        }
        /// <summary>
        /// Gates file indices 16 and 17, and only together with
        /// CommonResources.Instance.AdvancedMode; it starts false.
        /// </summary>
        bool _loadSensor;
        public bool LoadSensor
        {
            get { return _loadSensor; }
            set
            {
                if (value != _loadSensor)
                {
                    _loadSensor = value;
                    OnPropertyChanged("LoadSensor");
                }
            }
        }
        bool _loadConverter;
        public bool LoadConverter
        {
            get { return _loadConverter; }
            set
            {
                if (value != _loadConverter)
                {
                    _loadConverter = value;
                    OnPropertyChanged("LoadConverter");
                }
            }
        }
        /// <summary>
        /// Gates file indices 18 to 20 and, when the file has 38 or more entries, index 37.
        /// </summary>
        bool _loadPulseOutput;
        public bool LoadPulseOutput
        {
            get { return _loadPulseOutput; }
            set
            {
                if (value != _loadPulseOutput)
                {
                    _loadPulseOutput = value;
                    OnPropertyChanged("LoadPulseOutput");
                }
            }
        }

        bool _loadCalibration;
        public bool LoadCalibration
        {
            get { return _loadCalibration; }
            set
            {
                if (value != _loadCalibration)
                {
                    _loadCalibration = value;
                    OnPropertyChanged("LoadCalibration");
                }
            }
        }
        /// <summary>
        /// Gates file indices 21 to 23.
        /// </summary>
        bool _loadEmptyPipeDetection;
        public bool LoadEmptyPipeDetection
        {
            get { return _loadEmptyPipeDetection; }
            set
            {
                if (value != _loadEmptyPipeDetection)
                {
                    _loadEmptyPipeDetection = value;
                    OnPropertyChanged("LoadEmptyPipeDetection");
                }
            }
        }
        bool _loadBatteryEnergy;
        public bool LoadBatteryEnergy
        {
            get { return _loadBatteryEnergy; }
            set
            {
                if (value != _loadBatteryEnergy)
                {
                    _loadBatteryEnergy = value;
                    OnPropertyChanged("LoadBatteryEnergy");
                }
            }
        }
        bool _loadPressureMeasure;
        public bool LoadPressureMeasure
        {
            get { return _loadPressureMeasure; }
            set
            {
                if (value != _loadPressureMeasure)
                {
                    _loadPressureMeasure = value;
                    OnPropertyChanged("LoadPressureMeasure");
                }
            }
        }
        bool _loadTemperatureAndEnergyMeter;
        public bool LoadTemperatureAndEnergyMeter
        {
            get { return _loadTemperatureAndEnergyMeter; }
            set
            {
                if (value != _loadTemperatureAndEnergyMeter)
                {
                    _loadTemperatureAndEnergyMeter = value;
                    OnPropertyChanged("LoadTemperatureAndEnergyMeter");
                }
            }
        }
        /// <summary>
        /// Gates file indices 24 and 25, plus the password at 26 in advanced mode.
        /// </summary>
        bool _loadTimeoutAndPassword;
        public bool LoadTimeoutAndPassword
        {
            get { return _loadTimeoutAndPassword; }
            set
            {
                if (value != _loadTimeoutAndPassword)
                {
                    _loadTimeoutAndPassword = value;
                    OnPropertyChanged("LoadTimeoutAndPassword");
                }
            }
        }
        /// <summary>
        /// Gates file indices 29 to 36, which also need a file of at least 30 entries.
        /// </summary>
        bool _load420mAd;
        public bool Load420mAd
        {
            get { return _load420mAd; }
            set
            {
                if (value != _load420mAd)
                {
                    _load420mAd = value;
                    OnPropertyChanged("Load420mAd");
                }
            }
        }
        /// <summary>
        /// Gates file index 28, which also needs a file of at least 29 entries.
        /// </summary>
        bool _loadVisualizationOptions;
        public bool LoadVisualizationOptions
        {
            get { return _loadVisualizationOptions; }
            set
            {
                if (value != _loadVisualizationOptions)
                {
                    _loadVisualizationOptions = value;
                    OnPropertyChanged("LoadVisualizationOptions");
                }
            }
        }

        /// <summary>
        /// This property is separate from CommonResources.Instance.AdvancedMode, which is the flag
        /// that SetNewPassword, FlowMeasConditioning and LoadParametersFromFile read.
        /// </summary>
        bool _advancedMode;
        public bool AdvancedMode
        {
            get { return _advancedMode; }
            set
            {
                if (value != _advancedMode)
                {
                    _advancedMode = value;
                    OnPropertyChanged("AdvancedMode");
                }
            }
        }
        ICommand _loadUserConfig;
        public ICommand LoadUserConfig
        {
            get
            {
                if (_loadUserConfig == null)
                {
                    _loadUserConfig = new RelayCommand((param) => this.LoadConfigFromFile());
                }
                return _loadUserConfig;
            }
        }

        /// <summary>
        /// Cancelling the dialog loads nothing; the chosen file goes straight to
        /// LoadParametersFromFile.
        /// </summary>
        private void LoadConfigFromFile()
        {
            OpenFileDialog OpenFile = new OpenFileDialog();
            OpenFile.InitialDirectory = CommonResources.Instance.ConfFolder;
            OpenFile.DefaultExt = ".cfg";
            OpenFile.Filter = "Configuration file (*.cfg)|*.cfg|All files (*.*)|*.*";
            if (OpenFile.ShowDialog() == true)
            {
                LoadParametersFromFile(OpenFile.FileName);
            }

        }

        /// <summary>
        /// Deserializes the list written by WriteParametersFile. For each enabled Load* group, it
        /// assigns the entries at fixed indices to the shared variables and calls
        /// WriteEepromVariable right after each assignment. Groups run in order, so an exception
        /// partway through (a short file or a bad number) leaves earlier variables already assigned
        /// and written. The inner catch shows the exception, and the success message is skipped.
        /// </summary>
        public void LoadParametersFromFile(string File)
        {
            List<VariableImage> tmread = new List<VariableImage>();
            System.Xml.Serialization.XmlSerializer exch = new System.Xml.Serialization.XmlSerializer(typeof(List<VariableImage>));
            try
            {
                // Failure to open the file (missing, locked or denied) throws here, before the
                // inner try, and reaches the outer catch.
                TextReader tr = new StreamReader(File);
                try
                {
                    // The reader refuses documents that contain a DTD and resolves no external
                    // resources.
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    tmread = (List<VariableImage>)exch.Deserialize(XmlReader.Create(tr, readerSettings));
                    // The reader is closed right after deserializing, before any device writes
                    // start.
                    tr.Close();

                    if (LoadFlowrateMeasOption)
                    {
                        // Values are narrowed with casts to each variable's type; in an unchecked
                        // context a stored 300 cast to byte becomes 44.
                        TargetVariablesFields.Instance.FlowrateTechUnit.Value = (byte)tmread[0].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateTechUnit);

                        TargetVariablesFields.Instance.FlowrateTimeBase.Value = (byte)tmread[1].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateTimeBase);

                        TargetVariablesFields.Instance.AccumulatorsTechUnit.Value = (byte)tmread[2].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AccumulatorsTechUnit);

                        TargetVariablesFields.Instance.FlowrateNdigit.Value = (byte)tmread[3].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateNdigit);

                        TargetVariablesFields.Instance.AccumulatorNdigit.Value = (byte)tmread[4].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AccumulatorNdigit);

                        TargetVariablesFields.Instance.ProcessLogPeriod.Value = (byte)tmread[5].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.ProcessLogPeriod);
                    }
                    if (LoadFlowMeasAcquisitionSetup)
                    { 
                    TargetVariablesFields.Instance.LowPowerMeasurePeriod.Value = (byte)tmread[6].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.LowPowerMeasurePeriod);
                    
                    TargetVariablesFields.Instance.MainsLineFrequency.Value = (byte)tmread[7].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.MainsLineFrequency);
                    }
                    if (LoadFlowMeasConditioning)
                    { 
                    TargetVariablesFields.Instance.Cutoff.Value = (ushort)tmread[8].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Cutoff);

                    TargetVariablesFields.Instance.Damping.Value = (ushort)tmread[9].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Damping);

                    TargetVariablesFields.Instance.DampingSlow.Value = (ushort)tmread[10].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.DampingSlow);

                    TargetVariablesFields.Instance.Bypass.Value = (byte)tmread[11].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Bypass);

                    TargetVariablesFields.Instance.BypassCount.Value = (byte)tmread[12].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.BypassCount);

                    TargetVariablesFields.Instance.Peakcut.Value = (byte)tmread[13].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Peakcut);

                    TargetVariablesFields.Instance.PeakcutCount.Value = (byte)tmread[14].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PeakcutCount);

                    TargetVariablesFields.Instance.FlowrateFullscale.Value = (byte)tmread[15].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateFullscale);
                    }
                    // Sensor values load only when LoadSensor is set and the shared advanced mode
                    // is on.
                    if (LoadSensor && CommonResources.Instance.AdvancedMode)
                    { 
                    // KaRatio is restored from text because its saved Value is 0. Commas become
                    // dots before invariant parsing, so "1,25" and "1.25" both give 1.25.
                    TargetVariablesFields.Instance.KaRatio.Value = (float)Convert.ToDouble ( tmread[16].ValAsString.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.KaRatio);

                    TargetVariablesFields.Instance.SensorDiameter.Value = (ushort)tmread[17].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SensorDiameter);
                    }
                    if (LoadPulseOutput)
                    { 
                    TargetVariablesFields.Instance.PulseLength.Value = (ushort)tmread[18].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PulseLength);

                    TargetVariablesFields.Instance.PulseOutputTechUnit.Value = (byte)tmread[19].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PulseOutputTechUnit);

                    TargetVariablesFields.Instance.PulseOutputVolume.Value = (ushort)tmread[20].Value;
                    TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PulseOutputVolume);

                    // NegPulseOutMode sits at index 37, so it is read only from files with at
                    // least 38 entries; shorter files skip it without error.
                    if (tmread.Count >= 38)
                    {
                        TargetVariablesFields.Instance.NegPulseOutMode.Value = (byte)tmread[37].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.NegPulseOutMode);
                    }
                    }

                    if (LoadEmptyPipeDetection)
                    { 
                   
                        // Threshold is narrowed to ushort and the two flags to byte, matching the
                        // casts used for the other groups.
                        TargetVariablesFields.Instance.EmptyPipeCfg.Value = (byte)tmread[21].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EmptyPipeCfg);

                        TargetVariablesFields.Instance.EmptyPipeThreshold.Value = (ushort)tmread[22].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EmptyPipeThreshold);

                        TargetVariablesFields.Instance.WaterDetectMeasEnable.Value = (byte)tmread[23].Value;
                        TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.WaterDetectMeasEnable);
                       
                    }

                        if (LoadTimeoutAndPassword)
                        {

                            TargetVariablesFields.Instance.WakeupPoweroff.Value = (byte)tmread[24].Value;
                            TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.WakeupPoweroff);

                            TargetVariablesFields.Instance.PasswordTimeout.Value = (ushort)tmread[25].Value;
                            TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PasswordTimeout);

                            // The password is applied only in advanced mode, although every saved
                            // file stores it at index 26.
                            if (CommonResources.Instance.AdvancedMode)
                            {
                                TargetVariablesFields.Instance.Password.Value = tmread[26].Value;
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Password);
                            }
                        }

                        if (LoadVisualizationOptions)
                        {
                            // Index 28 follows the FileInfo header at 27, which is never read
                            // back.
                            if (tmread.Count >= 29)
                            {
                                TargetVariablesFields.Instance.SpecialVisualization.Value = (byte)tmread[28].Value;
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SpecialVisualization);
                            }
                        }

                        if (Load420mAd)
                        {
                            if (tmread.Count >= 30) 
                            
                            {
                                // Entries 29 to 36 are parsed from ValAsString with the same
                                // comma-to-dot rule as KaRatio, because their saved Value fields
                                // hold only truncated integers.
                                TargetVariablesFields.Instance.CalLev4mA.Value = (float)Convert.ToDouble(tmread[29].ValAsString.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.CalLev4mA);

                                TargetVariablesFields.Instance.CalLev20mA.Value = (float)Convert.ToDouble(tmread[30].ValAsString.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.CalLev20mA);

                                TargetVariablesFields.Instance.MeasFor420mA.Value = (byte)tmread[31].Value;
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.MeasFor420mA);

                                TargetVariablesFields.Instance.EnableRevFlowOn420mA.Value = (byte)tmread[32].Value;
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EnableRevFlowOn420mA);

                                TargetVariablesFields.Instance.VelLevFor4mA.Value = (float)Convert.ToDouble(tmread[33].ValAsString.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.VelLevFor4mA);

                                TargetVariablesFields.Instance.VelLevFor20mA.Value = (float)Convert.ToDouble(tmread[34].ValAsString.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.VelLevFor20mA);

                                TargetVariablesFields.Instance.OutLowerLimit420mA.Value = (float)Convert.ToDouble(tmread[35].ValAsString.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.OutLowerLimit420mA);

                                TargetVariablesFields.Instance.OutUpperLimit420mA.Value = (float)Convert.ToDouble(tmread[36].ValAsString.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                                TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.OutUpperLimit420mA);
                            }
                        }
                    // Shown only when every enabled group was applied without an exception.
                    MessageBox.Show(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("loadFileMessage", null, LocalizeDictionary.Instance.Culture).ToString());
                }
                catch (Exception ex)
                {
                    // Closes the reader on the error path as well; closing an already closed
                    // StreamReader again does not throw.
                    tr.Close();
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception ex1)
            {
                // Reached when the file cannot be opened; in that case nothing has been written to
                // the device.
                MessageBox.Show(ex1.Message);
            }
           
        }
    }



}
