/*
 * Edits a device configuration file and sends it to the device. The file is an XML-serialized
 * List<VariableImage> whose entries are found purely by position, 0 to 37. LoadParametersFromFile
 * fills the controls from a chosen .cfg, from a template beside the executable, or from a freshly
 * saved device configuration. WriteParametersFile reads the controls back and turns combo display
 * strings into option indices with the converter methods, which briefly change and then restore
 * shared TargetVariablesFields variables. Edit handlers call SaveFileEnabledFromChangingValue,
 * which paints the file name yellow as the unsaved marker and disables Upload until a load or save
 * calls EnableControls. Upload reads the saved file, not the controls: UploadParametersFile writes
 * the groups picked by the Load flags through WriteEepromVariable, and CheckParameters reads the
 * file again and compares, so all four methods must keep one index layout.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Globalization;
using Microsoft.Win32;

namespace MC406_user_interface
{
    /// <summary>
    /// Lógica de interacción para FileEditor.xaml
    /// </summary>
    public partial class FileEditor : Window
    {
        public string filter;

        /// <summary>
        /// Each flag read by UploadParametersFile and CheckParameters switches one parameter group
        /// on or off for the upload; a group whose flag is false is neither written nor compared.
        /// </summary>
        public bool LoadFlowrateMeasOption;
        public bool LoadFlowMeasAcquisitionSetup;
        public bool LoadVisualizationOptions;
        public bool LoadFlowMeasConditioning;
        public bool LoadSensor;
        public bool LoadConverter;
        public bool LoadPulseOutput;
        public bool LoadCalibration;
        public bool LoadEmptyPipeDetection;
        public bool LoadBatteryEnergy;
        public bool LoadPressureMeasure;
        public bool LoadTemperatureAndEnergyMeter;
        public bool LoadTimeoutAndPassword;
        // Set by UploadParametersFile: true while every write of the upload was taken.
        private bool OpCompleted;

        /// <summary>
        /// Holds the number last parsed from the password box by changePassword_Click; the device
        /// password itself only changes through a saved file and an upload.
        /// </summary>
        public uint NewPassvordValue;

        /// <summary>
        /// One shared VariableImage that WriteParametersFile overwrites on every save and adds as
        /// entry 27, the free user info text.
        /// </summary>
        public VariableImage dummyInfo = new VariableImage();
        public FileEditor()
        {
            // InitializeComponent has to run first, because it creates every named control the
            // rest of the constructor touches.
            InitializeComponent();

            //SET COMBOBOX OPTIONS

            FlowrateTUbox.ItemsSource = TargetVariablesFields.Instance.FlowrateTechUnit.Options.Values;
            // Each combo lists the display strings of its variable's Options, so SelectedItem is a
            // string; the load code selects by that string, and the save code maps it back to an
            // option index through the converters.
            FlowrateTBbox.ItemsSource = TargetVariablesFields.Instance.FlowrateTimeBase.Options.Values;
            TotalizerTUbox.ItemsSource = TargetVariablesFields.Instance.AccumulatorsTechUnit.Options.Values;
            Frequencybox.ItemsSource = TargetVariablesFields.Instance.MainsLineFrequency.Options.Values;
            SpecVisualizationsBox.ItemsSource = TargetVariablesFields.Instance.SpecialVisualization.Options.Values;
            PulseVolumeTUbox.ItemsSource = TargetVariablesFields.Instance.PulseOutputTechUnit.Options.Values;
            EmptyConfigbox.ItemsSource = TargetVariablesFields.Instance.EmptyPipeCfg.Options.Values;
            DryCondbox.ItemsSource = TargetVariablesFields.Instance.WaterDetectMeasEnable.Options.Values;
            WakeupPoweroffBox.ItemsSource = TargetVariablesFields.Instance.WakeupPoweroff.Options.Values;
            MeasFor420mABox.ItemsSource = TargetVariablesFields.Instance.MeasFor420mA.Options.Values;
            NegPulseOutModebox.ItemsSource = TargetVariablesFields.Instance.NegPulseOutMode.Options.Values;

            // Save, Save As and Upload start disabled on both the menu and the toolbar; the menu
            // entries also get a gray foreground set by hand next to IsEnabled.
            SaveFile.IsEnabled = false;
            SaveFile.Foreground = Brushes.Gray;

            SaveFileAs.IsEnabled = false;
            SaveFileAs.Foreground = Brushes.Gray;

            UploadFile.IsEnabled = false;
            UploadFile.Foreground = Brushes.Gray;

            fileUpload.IsEnabled = false;
            fileSave.IsEnabled = false;
            fileSaveAs.IsEnabled = false;
 
            // These three flags have no checkbox set here, so they are assigned directly.
            LoadBatteryEnergy = false;
            LoadCalibration = false;
            LoadConverter = false;
            // Setting IsChecked raises the checkbox Checked event, and the matching handlers
            // further down set the Load flags that the upload reads.
            En_LoadEmptyPipeDetection.IsChecked = true;
            En_LoadFlowMeasAcquisitionSetup.IsChecked = true;
            En_LoadVisualizationOptions.IsChecked = true;
            En_LoadFlowMeasConditioning.IsChecked = true;
            En_LoadFlowrateMeasOption.IsChecked = true;
            LoadPressureMeasure = false;
            En_LoadPulseOutput.IsChecked = true;
            En_LoadSensor.IsChecked = false;
            LoadTemperatureAndEnergyMeter = false;
            En_LoadTimeoutAndPassword.IsChecked = true;

            // Proposes a default name of the form ConverterId_DeviceName_timestamp inside the
            // configuration folder, with a 14-digit yyyyMMddHHmmss stamp and no extension.
            // SaveFileAsCmd later offers the part after the last backslash as the dialog file
            // name.
            OpenFileName = CommonResources.Instance.ConfFolder + "/" + string.Format("{0}_{1}_{2}", TargetVariablesFields.Instance.ConverterId.ValAsString, TargetVariablesFields.Instance.DeviceName.ValAsString, DateTime.Now.ToString("yyyyMMddHHmmss"));

        }

        /// <summary>
        /// The path that Save writes to and Upload reads from; open, new, save-as and download each
        /// replace it.
        /// </summary>
        public string OpenFileName { get; set; }    

        //MENU AND TOOLBAR OPTIONS
        private void OpenFile_Click(object sender, RoutedEventArgs e)
        {
            // A yellow background is the unsaved-changes marker set by
            // SaveFileEnabledFromChangingValue. Answering No drops those edits, and the open goes
            // on whether or not the Save As dialog is confirmed.
            if (OpenedFileName.Background == Brushes.Yellow)
            { 
                string str = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("unsFileMessage", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString();

                if (MessageBox.Show(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("unsFileQuestion", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString(), str, MessageBoxButton.YesNo, MessageBoxImage.Warning)
                == MessageBoxResult.Yes)
                {
                    SaveFileAsCmd();              
                }
            }
            // The open dialog starts in the configuration folder and shows .cfg files by default,
            // with an all-files choice.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = CommonResources.Instance.ConfFolder;

            dlg.DefaultExt = ".cfg";
            dlg.Filter = "Configuration file (*.cfg)|*.cfg|All files (*.*)|*.*";
 
            bool? result = dlg.ShowDialog();
           
            // ShowDialog returns a nullable bool, and only an explicit true from OK goes on;
            // cancel gives false.
            if (result == true)
            {
 
                // LoadParametersFromFile reports its own errors in a message box, so this handler
                // carries on and switches to the chosen name either way.
                LoadParametersFromFile(dlg.FileName, false);

                OpenFileName = dlg.FileName;
                OpenedFileName.Text = OpenFileName;

                // Upload is not touched here, because a load that succeeds has already enabled it
                // through EnableControls.
                SaveFile.IsEnabled = true;
                SaveFile.Foreground = Brushes.Black;

                SaveFileAs.IsEnabled = true;
                SaveFileAs.Foreground = Brushes.Black;

                fileSave.IsEnabled = true;
                fileSaveAs.IsEnabled = true;
            }

        }

        private void LoadParametersFromFile(string File, bool isNewFile)
        {
            // Reads the file back in the layout WriteParametersFile produces. Entries 0 to 27 are
            // required, 28 is read only if present, and 29 to 37 are read when the list has at
            // least 30 entries. With isNewFile true the stored info text is replaced by a
            // generated header. If an exception occurs, the controls filled before it keep their
            // new values and EnableControls is not reached.
            List<VariableImage> DeviceSettings = new List<VariableImage>();
            // The serializer type, List<VariableImage>, has to match the one WriteParametersFile
            // and UploadParametersFile use, or the XML will not round-trip.
            System.Xml.Serialization.XmlSerializer textReader = new System.Xml.Serialization.XmlSerializer(typeof(List<VariableImage>));

            try
            {
                // The outer try catches failures to open the file, such as a missing template. The
                // inner try catches bad XML and an index past the end of a short list.
                TextReader reader = new StreamReader(File);
                try
                {
                    // The reader is closed as soon as the list is in memory, before any control is
                    // filled.
                    DeviceSettings = (List<VariableImage>)textReader.Deserialize(reader);
                    reader.Close();
    
                    //Flowrate Meas Option
                    FlowrateTUbox.SelectedItem = DeviceSettings[0].ValAsString; //Unit
                    // Combos are restored by matching their display text, the same string the save
                    // stored as ValAsString, not by the numeric Value.
                    FlowrateTBbox.SelectedItem = DeviceSettings[1].ValAsString; //Interval
                    TotalizerTUbox.SelectedItem = DeviceSettings[2].ValAsString; //Unit of Accumulator
                    // Text boxes take ValAsString rather than Value, so they show exactly the text
                    // that was saved.
                    FlowrateNdigitBox.Text = DeviceSettings[3].ValAsString; //No. of digits of flowrate
                    AccumulatorNdigitBox.Text = DeviceSettings[4].ValAsString; //No. of digits of accumulators
                    ProcessLogPeriodBox.Text = DeviceSettings[5].ValAsString; //Interval of process log save
                    //Flow meas acquisition Setup
                    LowPowerMeasurePeriodBox.Text = DeviceSettings[6].ValAsString; //In low power mode, flow measuring cycle time
                    Frequencybox.SelectedItem = DeviceSettings[7].ValAsString; //Mains line frequency
                    //Flow meas conditioning
                    CutoffBox.Text = DeviceSettings[8].ValAsString; //Cut off is the limit of low flow volume
                    DampingBox.Text = DeviceSettings[9].ValAsString; //Damping filter
                    DampingSlowBox.Text = DeviceSettings[10].ValAsString; //Damping slow filter
                    BypassBox.Text = DeviceSettings[11].ValAsString; //Bypass filter
                    BypassCountBox.Text = DeviceSettings[12].ValAsString; //Number of samples to apply bypass filter
                    PeakcutBox.Text = DeviceSettings[13].ValAsString; //Peak cut filter
                    PeakcutCountBox.Text = DeviceSettings[14].ValAsString; //Number of samples to apply peak cut filter
                    FlowrateFullscaleBox.Text = DeviceSettings[15].ValAsString; //Full scale of flowrate unit
                    //Sensor Parameters
                    KaRatioBox.Text = DeviceSettings[16].ValAsString; //Ka ratio value
                    // Entry 16, KaRatio, above, comes back from its text alone, because
                    // WriteParametersFile stores it with Value 0 and UploadParametersFile parses
                    // the text.
                    SensorDiameterBox.Text = DeviceSettings[17].ValAsString; //measurement pipe ID
                    //Pulse output
                    PulseLengthBox.Text = DeviceSettings[18].ValAsString; //Length in miliseconds of pulse output
                    PulseVolumeTUbox.SelectedItem = DeviceSettings[19].ValAsString; //Unit of pulse output
                    PulseOutputVolumeBox.Text = DeviceSettings[20].ValAsString; //Volume of one pulse output
                    //Empty pipe detection
                    EmptyConfigbox.SelectedItem = DeviceSettings[21].ValAsString; //Configuration
                    EmptyPipeThresholdBox.Text = DeviceSettings[22].ValAsString; //Threshold value
                    DryCondbox.SelectedItem = DeviceSettings[23].ValAsString; //Dry condition check
                    //Timeout and password
                    WakeupPoweroffBox.SelectedItem = DeviceSettings[24].ValAsString; //Power off timeout after wakeup
                    PasswordTimeoutBox.Text = DeviceSettings[25].ValAsString; //Timeout for entering the password
                    PasswordAccessBox.Text = DeviceSettings[26].ValAsString; //Password value
                    // For a new file built from the template, entry 27 of the template is ignored
                    // and a fresh header is shown instead.
                    if (isNewFile)
                    {
                        // Character 13 is a bare carriage return, so the header lines are
                        // separated by CR alone, not CR+LF.
                        char newLine = (char)(13);
                        string tester = "FILE DATE -------------------------------------------" + newLine +
                                        "   " + DateTime.Now.ToString("MM/dd/yyyy HH:mm.ss") + newLine +
                                        "MC406 User Interface version----------------------" + newLine +
                                        "   " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3); 
                        infoBox.Text = tester;
                    }
                    else
                    {
                        // For an opened file, entry 27 holds the info text saved from infoBox.
                        infoBox.Text = DeviceSettings[27].ValAsString; //User info
                    }

                    // A file with only 28 entries leaves the special visualization combo as it
                    // was.
                    if (DeviceSettings.Count >= 29) SpecVisualizationsBox.SelectedItem = DeviceSettings[28].ValAsString;
                    // This block reads through index 37, so it needs all 38 entries that
                    // WriteParametersFile writes.
                    if (DeviceSettings.Count >= 30)
                    {
                        CalLev4mABox.Text = DeviceSettings[29].ValAsString; // calibration level for 4mA
                        CalLev20mABox.Text = DeviceSettings[30].ValAsString; //calibration level for 20mA
                        MeasFor420mABox.SelectedItem = DeviceSettings[31].ValAsString; //measurement for 4-20mA output
                        EnableRevFlowOn420mABox.Text = DeviceSettings[32].ValAsString; //enable reverse flow in 4-20mA output
                        VelLevFor4mABox.Text = DeviceSettings[33].ValAsString; //velocity level for 4mA
                        VelLevFor20mABox.Text = DeviceSettings[34].ValAsString; //velocity level for 20mA
                        OutLowerLimit420mABox.Text = DeviceSettings[35].ValAsString; //output lower limit on 4-20mA
                        OutUpperLimit420mABox.Text = DeviceSettings[36].ValAsString; //output upper limit on 4-20mA
                        NegPulseOutModebox.SelectedItem = DeviceSettings[37].ValAsString; //negative pulse output mode
                    }

                    // EnableControls has to run after every control is filled: any change handler
                    // raised during the fill turned the name yellow, and EnableControls sets it
                    // back to white and enables Upload.
                    EnableControls();

                }
                catch (Exception E)
                {
                    // The reader was already closed when the failure came after deserialization;
                    // here it is closed again before the message.
                    reader.Close();
                    MessageBox.Show(E.Message);
                }
            }
            catch (Exception E)
            {
                // Reached when the StreamReader cannot open the path; nothing in the form has
                // changed yet.
                MessageBox.Show(E.Message); 
            }
        }

        private void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            // Writes to the current name with no dialog; after New this is New.cfg in the
            // configuration folder.
            WriteParametersFile(OpenFileName);
        }
        private void SaveFileAs_Click(object sender, RoutedEventArgs e)
        {
            SaveFileAsCmd();
        }

        /// <summary>
        /// Shared by the Save As command and by the unsaved-change prompts in the open, new and
        /// download handlers. The file is written and OpenFileName changes only when the user
        /// confirms the dialog.
        /// </summary>
        private void SaveFileAsCmd()
        {
            // Configure save file dialog box
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.InitialDirectory = CommonResources.Instance.ConfFolder;

            // With OverwritePrompt the dialog asks before replacing an existing file.
            dlg.OverwritePrompt = true;
            dlg.DefaultExt = ".cfg";
            // Proposes the last backslash-separated part of the current name: C:\cfg\pump.cfg
            // gives pump.cfg.
            string[] SplitText = OpenFileName.Split('\\');
            dlg.FileName = SplitText[SplitText.GetLength(0) - 1];
            dlg.Filter = "Configuration file (*.cfg)|*.cfg|All files (*.*)|*.*";

            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                WriteParametersFile(dlg.FileName);

                // The name switches even when WriteParametersFile reported an error, since that
                // method catches its own exceptions.
                OpenedFileName.Text = dlg.FileName;
                OpenFileName = dlg.FileName;

            }  
            
        }

        /// <summary>
        /// Builds the 38-entry list in fixed order and serializes it: 0 to 26 device parameters, 27
        /// the info text, 28 special visualization, 29 to 37 the 4-20 mA and negative pulse
        /// settings. Combo entries carry the option index as Value, numeric boxes the parsed
        /// number, and text-only entries 0. The positions must match LoadParametersFromFile,
        /// UploadParametersFile and CheckParameters.
        /// </summary>
        private void WriteParametersFile(string filename)
        {
            System.Xml.Serialization.XmlSerializer text = new System.Xml.Serialization.XmlSerializer(typeof(List<VariableImage>));
            try
            {
                // The list is built fully before the file is opened, so a parse error in any box
                // leaves the existing file untouched.
                List<VariableImage> DeviceSettings = new List<VariableImage>();

                //Flowrate Meas Option
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.FlowrateTechUnit, FlowrateTechUnitConverter((string)FlowrateTUbox.SelectedItem), (string)FlowrateTUbox.SelectedItem));
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.FlowrateTimeBase, FlowrateTimeBaseConverter((string)FlowrateTBbox.SelectedItem), (string)FlowrateTBbox.SelectedItem));
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.AccumulatorsTechUnit, AccumulatorsTechUnitConverter((string)TotalizerTUbox.SelectedItem), (string)TotalizerTUbox.SelectedItem));
                // Convert.ToUInt32 throws on empty text, letters, a minus sign or anything above
                // 4294967295. The catch below then shows the message, and the name stays yellow
                // because EnableControls is skipped.
                uint Value = Convert.ToUInt32(FlowrateNdigitBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.FlowrateNdigit, Value, FlowrateNdigitBox.Text));
                Value = Convert.ToUInt32(AccumulatorNdigitBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.AccumulatorNdigit, Value, AccumulatorNdigitBox.Text));
                Value = Convert.ToUInt32(ProcessLogPeriodBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.ProcessLogPeriod, Value, ProcessLogPeriodBox.Text));
                //Flow meas acquisition Setup
                Value = Convert.ToUInt32(LowPowerMeasurePeriodBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.LowPowerMeasurePeriod, Value, LowPowerMeasurePeriodBox.Text));
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.MainsLineFrequency, MainsLineFrequencyConverter((string)Frequencybox.SelectedItem), (string)Frequencybox.SelectedItem));
                //Flow meas conditioning
                Value = Convert.ToUInt32(CutoffBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.Cutoff, Value, CutoffBox.Text));
                Value = Convert.ToUInt32(DampingBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.Damping, Value, DampingBox.Text));
                Value = Convert.ToUInt32(DampingSlowBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.DampingSlow, Value, DampingSlowBox.Text));
                Value = Convert.ToUInt32(BypassBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.Bypass, Value, BypassBox.Text));
                Value = Convert.ToUInt32(BypassCountBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.BypassCount, Value, BypassCountBox.Text));
                Value = Convert.ToUInt32(PeakcutBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.Peakcut, Value, PeakcutBox.Text));
                Value = Convert.ToUInt32(PeakcutCountBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.PeakcutCount, Value, PeakcutCountBox.Text));
                Value = Convert.ToUInt32(FlowrateFullscaleBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.FlowrateFullscale, Value, FlowrateFullscaleBox.Text));
                //Sensor Parameters
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.KaRatio, 0, KaRatioBox.Text));
                // The KaRatio entry just added keeps only its text with Value 0, so a decimal such
                // as 1,25 or 1.25 is saved as typed and no number parse can fail on it.
                Value = Convert.ToUInt32(SensorDiameterBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.SensorDiameter, Value, SensorDiameterBox.Text));
                //Pulse output
                Value = Convert.ToUInt32(PulseLengthBox.Text); 
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.PulseLength, Value, PulseLengthBox.Text));
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.PulseOutputTechUnit, PulseOutputTechUnitConverter((string)PulseVolumeTUbox.SelectedItem), (string)PulseVolumeTUbox.SelectedItem));
                Value = Convert.ToUInt32(PulseOutputVolumeBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.PulseOutputVolume, Value, PulseOutputVolumeBox.Text));
                //Empty pipe detection
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.EmptyPipeCfg, EmptyPipeCfgConverter((string)EmptyConfigbox.SelectedItem), (string)EmptyConfigbox.SelectedItem));
                Value = Convert.ToUInt32(EmptyPipeThresholdBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.EmptyPipeThreshold, Value, EmptyPipeThresholdBox.Text));
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.WaterDetectMeasEnable, WaterDetectMeasEnableConverter((string)DryCondbox.SelectedItem), (string)DryCondbox.SelectedItem));
                //Timeout and password
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.WakeupPoweroff, WakeupPoweroffConverter((string)WakeupPoweroffBox.SelectedItem), (string)WakeupPoweroffBox.SelectedItem));
                Value = Convert.ToUInt32(PasswordTimeoutBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.PasswordTimeout, Value, PasswordTimeoutBox.Text));
                Value = Convert.ToUInt32(PasswordAccessBox.Text);
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.Password, Value, PasswordAccessBox.Text));

                string CA = infoBox.Text;
                if (infoBox.Text.Equals(String.Empty))
                {
                    CA = "";
                }
                // The info entry borrows the Password variable's address and has String type and
                // the name FileInfo. UploadParametersFile never reads index 27, so this entry only
                // lives in the file.
                dummyInfo.ValAsString = CA;
                dummyInfo.Address = TargetVariablesFields.Instance.Password.Address;
                dummyInfo.DataType = Garvavan.Protocols.StdCommands.TargetDataType.String;
                dummyInfo.Name = "FileInfo";
                // Size is the text length in UTF-16 characters: "abc" gives 3, and an empty box
                // gives 0.
                dummyInfo.Size = infoBox.Text.Length;
                dummyInfo.Value = 0;
                // The same dummyInfo object is added on every save after its fields have been
                // overwritten.
                DeviceSettings.Add(dummyInfo);

                // Index 28 is the entry that LoadParametersFromFile and UploadParametersFile
                // accept only when the list has at least 29 entries.
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.SpecialVisualization, SpecialVisualizationOptionsConverter((string)SpecVisualizationsBox.SelectedItem), (string)SpecVisualizationsBox.SelectedItem));

                // The 4-20 mA and negative-pulse entries, indices 29 to 37, are kept as text with
                // Value 0, except the two selector combos and the reverse flow number. Upload does
                // not send them.
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.CalLev4mA, 0, CalLev4mABox.Text));// calibration level for 4mA
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.CalLev20mA, 0, CalLev20mABox.Text)); //calibration level for 20mA
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.MeasFor420mA, MeasFor420mAConverter((string)MeasFor420mABox.SelectedItem), (string)MeasFor420mABox.SelectedItem)); //measurement for 4-20mA output
                // Unlike its text-only neighbours, this entry is parsed as a number, so
                // non-numeric text here aborts the whole save.
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.EnableRevFlowOn420mA, Convert.ToUInt32(EnableRevFlowOn420mABox.Text), EnableRevFlowOn420mABox.Text)); //enable reverse flow in 4-20mA output
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.VelLevFor4mA, 0, VelLevFor4mABox.Text)); //velocity level for 4mA
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.VelLevFor20mA, 0, VelLevFor20mABox.Text)); //velocity level for 20mA
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.OutLowerLimit420mA, 0, OutLowerLimit420mABox.Text)); //output lower limit on 4-20mA
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.OutUpperLimit420mA, 0, OutUpperLimit420mABox.Text)); //output upper limit on 4-20mA
                DeviceSettings.Add(SetVariableParams(TargetVariablesFields.Instance.NegPulseOutMode, NegPulseOutModeConverter((string)NegPulseOutModebox.SelectedItem), (string)NegPulseOutModebox.SelectedItem)); //negative pulse output mode



                //Wrie in file
                TextWriter Writer = new StreamWriter(filename);
                // Opening the StreamWriter replaces any existing file of that name. The finally
                // block closes the writer even when Serialize throws, and the outer catch then
                // reports the error.
                try
                {
                    text.Serialize(Writer, DeviceSettings);
                }
                finally
                {
                    Writer.Close();
                }
                
                // The file on disk now matches the controls, so the marker is cleared and Upload,
                // which reads this file, is allowed.
                EnableControls();

                MessageBox.Show("Saving File Success!");

            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }

        }

        /// <summary>
        /// Copies address, size, data type and name from the device variable definition, then
        /// attaches the numeric Value and the display text given by the caller. The result is a
        /// separate VariableImage, so later changes to the list entry do not touch the live
        /// variable.
        /// </summary>
        private VariableImage SetVariableParams(Garvavan.Protocols.StdCommands.IEEPROMvariable ParToSave, uint Value, string ValAsString)
        {
            VariableImage TempVariable = new VariableImage();
            TempVariable.Address = ParToSave.Address;
            TempVariable.Size = ParToSave.Size;
            TempVariable.DataType = ParToSave.DataType;
            TempVariable.Name = ParToSave.Name;
            TempVariable.ValAsString = ValAsString;
            TempVariable.Value = Value;

            return TempVariable;
        }

        /// <summary>
        /// Maps a display string back to its option index by trying index values on the shared
        /// FlowrateTechUnit variable and comparing its ValAsString. Indices 0 to Options.Count are
        /// tried, and exceptions from indices the variable rejects are ignored. On a match the
        /// variable's previous Value is restored before returning. When nothing matches, the
        /// previous Value is restored too and the result is 0. All the converters below follow
        /// this same pattern.
        /// </summary>
        private uint FlowrateTechUnitConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.FlowrateTechUnit.Value;
            int NumOfOptions = TargetVariablesFields.Instance.FlowrateTechUnit.Options.Count;
            for (int i = 0; i <= NumOfOptions; i++)
            {
                try
                {
                    // Writing an index the variable rejects throws, and the empty catch moves on
                    // to the next index.
                    TargetVariablesFields.Instance.FlowrateTechUnit.Value = (byte)i;
                    if (TargetVariablesFields.Instance.FlowrateTechUnit.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.FlowrateTechUnit.Value = TempValue;
                        // Example: options 0, 1 and 2 show A, B and C; passing "C" fails at 0 and
                        // 1, matches at 2, restores the old Value and returns 2.
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            // Text that matches no index returns 0, the same result as a match on the first
            // option, so a caller cannot tell the two apart.
            TargetVariablesFields.Instance.FlowrateTechUnit.Value = TempValue;
            return 0;
        }

        /// <summary>
        /// Same search as FlowrateTechUnitConverter, on FlowrateTimeBase; WriteParametersFile uses
        /// it for entry 1.
        /// </summary>
        private uint FlowrateTimeBaseConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.FlowrateTimeBase.Value;
            int NumOfOptions = TargetVariablesFields.Instance.FlowrateTimeBase.Options.Count;
            for (int i = 0; i <= NumOfOptions; i++)
            {
                try
                {
                    TargetVariablesFields.Instance.FlowrateTimeBase.Value = (byte)i;
                    if (TargetVariablesFields.Instance.FlowrateTimeBase.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.FlowrateTimeBase.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.FlowrateTimeBase.Value = TempValue;
            return 0;
        }

        /// <summary>
        /// Same search on AccumulatorsTechUnit, used for entry 2.
        /// </summary>
        private uint AccumulatorsTechUnitConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.AccumulatorsTechUnit.Value;
            int NumOfOptions = TargetVariablesFields.Instance.AccumulatorsTechUnit.Options.Count;
            // This loop tries one index more than its sibling converters, 0 through Count+1.
            for (int i = 0; i <= (NumOfOptions+1); i++)
            {
                try
                {
                    TargetVariablesFields.Instance.AccumulatorsTechUnit.Value = (byte)i;
                    if (TargetVariablesFields.Instance.AccumulatorsTechUnit.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.AccumulatorsTechUnit.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.AccumulatorsTechUnit.Value = TempValue;
            return 0;
        }

        /// <summary>
        /// Same search on MainsLineFrequency, used for entry 7.
        /// </summary>
        private uint MainsLineFrequencyConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.MainsLineFrequency.Value;
            int NumOfOptions = TargetVariablesFields.Instance.MainsLineFrequency.Options.Count;
            for (int i = 0; i <= NumOfOptions ; i++)
            {
                try
                {
                    TargetVariablesFields.Instance.MainsLineFrequency.Value = (byte)i;
                    if (TargetVariablesFields.Instance.MainsLineFrequency.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.MainsLineFrequency.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.MainsLineFrequency.Value = TempValue;
            return 0;
        }

        /// <summary>
        /// Same search on SpecialVisualization, used for entry 28.
        /// </summary>
        private uint SpecialVisualizationOptionsConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.SpecialVisualization.Value;
            int NumOfOptions = TargetVariablesFields.Instance.SpecialVisualization.Options.Count;
            for (int i = 0; i <= (NumOfOptions) ; i++)
            {
                try
                {
                    TargetVariablesFields.Instance.SpecialVisualization.Value = (byte)i;
                    if (TargetVariablesFields.Instance.SpecialVisualization.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.SpecialVisualization.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.SpecialVisualization.Value = TempValue;
            return 0;
        }
        /// <summary>
        /// Same search on PulseOutputTechUnit, used for entry 19.
        /// </summary>
        private uint PulseOutputTechUnitConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.PulseOutputTechUnit.Value;
            int NumOfOptions = TargetVariablesFields.Instance.PulseOutputTechUnit.Options.Count;
            for (int i = 0; i <= NumOfOptions; i++)
            {
                try
                {
                    TargetVariablesFields.Instance.PulseOutputTechUnit.Value = (byte)i;
                    if (TargetVariablesFields.Instance.PulseOutputTechUnit.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.PulseOutputTechUnit.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.PulseOutputTechUnit.Value = TempValue;
            return 0;
        }
        /// <summary>
        /// Same search on EmptyPipeCfg, used for entry 21.
        /// </summary>
        private uint EmptyPipeCfgConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.EmptyPipeCfg.Value;
            int NumOfOptions = TargetVariablesFields.Instance.EmptyPipeCfg.Options.Count;
            for (int i = 0; i <= NumOfOptions; i++)
            {
                try
                {
                    TargetVariablesFields.Instance.EmptyPipeCfg.Value = (byte)i;
                    if (TargetVariablesFields.Instance.EmptyPipeCfg.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.EmptyPipeCfg.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.EmptyPipeCfg.Value = TempValue;
            return 0;
        }

        /// <summary>
        /// Same search on WaterDetectMeasEnable, used for entry 23, the dry condition combo.
        /// </summary>
        private uint WaterDetectMeasEnableConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.WaterDetectMeasEnable.Value;
            int NumOfOptions = TargetVariablesFields.Instance.WaterDetectMeasEnable.Options.Count;
            for (int i = 0; i <= NumOfOptions; i++)
            {
                try
                {
                    TargetVariablesFields.Instance.WaterDetectMeasEnable.Value = (byte)i;
                    if (TargetVariablesFields.Instance.WaterDetectMeasEnable.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.WaterDetectMeasEnable.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.WaterDetectMeasEnable.Value = TempValue;
            return 0;
        }

        /// <summary>
        /// Same search on WakeupPoweroff, used for entry 24.
        /// </summary>
        private uint WakeupPoweroffConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.WakeupPoweroff.Value;
            int NumOfOptions = TargetVariablesFields.Instance.WakeupPoweroff.Options.Count;
            for (int i = 0; i <= NumOfOptions; i++)
            {
                try
                {
                    TargetVariablesFields.Instance.WakeupPoweroff.Value = (byte)i;
                    if (TargetVariablesFields.Instance.WakeupPoweroff.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.WakeupPoweroff.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.WakeupPoweroff.Value = TempValue;
            return 0;
        }

        /// <summary>
        /// Same search on MeasFor420mA, used for entry 31.
        /// </summary>
        private uint MeasFor420mAConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.MeasFor420mA.Value;
            int NumOfOptions = TargetVariablesFields.Instance.MeasFor420mA.Options.Count;
            for (int i = 0; i <= NumOfOptions; i++)
            {
                try
                {
                    TargetVariablesFields.Instance.MeasFor420mA.Value = (byte)i;
                    if (TargetVariablesFields.Instance.MeasFor420mA.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.MeasFor420mA.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.MeasFor420mA.Value = TempValue;
            return 0;
        }
        /// <summary>
        /// Same search on NegPulseOutMode, used for entry 37.
        /// </summary>
        private uint NegPulseOutModeConverter(string ValAsString)
        {
            byte TempValue = TargetVariablesFields.Instance.NegPulseOutMode.Value;
            int NumOfOptions = TargetVariablesFields.Instance.NegPulseOutMode.Options.Count;
            for (int i = 0; i <= NumOfOptions; i++)
            {
                try
                {
                    TargetVariablesFields.Instance.NegPulseOutMode.Value = (byte)i;
                    if (TargetVariablesFields.Instance.NegPulseOutMode.ValAsString.Equals(ValAsString))
                    {
                        TargetVariablesFields.Instance.NegPulseOutMode.Value = TempValue;
                        return ((uint)i);
                    }
                }
                catch
                {

                }
            }

            TargetVariablesFields.Instance.NegPulseOutMode.Value = TempValue;
            return 0;
        }

       
        /// <summary>
        /// Starts a new configuration from the template that sits beside the executable. It offers
        /// to save unsaved edits first, as opening a file does.
        /// </summary>
        private void NewFile_Click(object sender, RoutedEventArgs e)
        {
            if (OpenedFileName.Background == Brushes.Yellow)
            {
                string str = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("unsFileMessage", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString();

                if (MessageBox.Show(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("unsFileQuestion", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString(), str, MessageBoxButton.YesNo, MessageBoxImage.Warning)
                == MessageBoxResult.Yes)
                {
                    SaveFileAsCmd();
                }
            }
            // The template path comes from the running process's main module directory, not the
            // working directory, so it holds wherever the program is started from.
            string TemplateFilename = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\template\\Cfg_DEFAULT.cfg";

            // isNewFile true swaps the template's info text for a generated date and version
            // header.
            LoadParametersFromFile(TemplateFilename, true);

            // New.cfg is only a proposed name; nothing is written until Save or Save As.
            OpenFileName = CommonResources.Instance.ConfFolder + "\\New.cfg";
            OpenedFileName.Text = OpenFileName;

            SaveFile.IsEnabled = true;
            SaveFile.Foreground = Brushes.Black;
            fileSave.IsEnabled = true;

            SaveFileAs.IsEnabled = true;
            SaveFileAs.Foreground = Brushes.Black;
            fileSaveAs.IsEnabled = true;

            // Upload is disabled again after the load had enabled it, because it reads
            // OpenFileName from disk and New.cfg holds no saved data yet.
            UploadFile.IsEnabled = false;
            UploadFile.Foreground = Brushes.Gray;

            fileUpload.IsEnabled = false;

        }

        /// <summary>
        /// Offers to save unsaved edits, then calls ConfigParametersLists.SaveConfigToFile and
        /// loads the file named by its SavedFileName into the editor.
        /// </summary>
        private void DowloadFile_Click(object sender, RoutedEventArgs e)
        {
            if (OpenedFileName.Background == Brushes.Yellow)
            {
                string str = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("unsFileMessage", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString();

                if (MessageBox.Show(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("unsFileQuestion", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString(), str, MessageBoxButton.YesNo, MessageBoxImage.Warning)
                == MessageBoxResult.Yes)
                {
                    SaveFileAsCmd();
                }
            }
            ConfigParametersLists CPL = new ConfigParametersLists();
            CPL.SaveConfigToFile();

            // The loaded file becomes the current file, so Save and Upload then act on it.
            LoadParametersFromFile(CPL.SavedFileName, false);

            OpenedFileName.Text = CPL.SavedFileName;
            OpenFileName = CPL.SavedFileName;
        }

        //FILE OPTIONS 
        
        private void EnableControls()
        {
            //Enable menu options for: Save, Save As, Upload
            SaveFile.IsEnabled = true;
            // Called after a successful load or save, when the controls match the file on disk: it
            // enables Save, Save As and Upload on the menu and the toolbar.
            SaveFile.Foreground = Brushes.Black;

            SaveFileAs.IsEnabled = true;
            SaveFileAs.Foreground = Brushes.Black;

            UploadFile.IsEnabled = true;
            UploadFile.Foreground = Brushes.Black;

            //Enable toolbar options for: Save, Save As, Upload
            fileSave.IsEnabled = true;
            fileSaveAs.IsEnabled = true;
            fileUpload.IsEnabled = true;

            // White clears the unsaved marker that the open, new and download handlers test.
            OpenedFileName.Background = Brushes.White;
        }

        /// <summary>
        /// Called by each edit handler. Upload is disabled because it sends the saved file, so
        /// edits have to be saved before they can reach the device.
        /// </summary>
        private void SaveFileEnabledFromChangingValue()
        {
            //Enable menu options for: Save, Save As; disable Upload
            SaveFile.IsEnabled = true;
            SaveFile.Foreground = Brushes.Black;

            SaveFileAs.IsEnabled = true;
            SaveFileAs.Foreground = Brushes.Black;

            UploadFile.IsEnabled = false;
            UploadFile.Foreground = Brushes.Gray;

            //Enable toolbar options for: Save, Save As; disable Upload
            fileSave.IsEnabled = true;
            fileSaveAs.IsEnabled = true;
            fileUpload.IsEnabled = false;

            // Yellow is the unsaved marker that the open, new and download handlers test before
            // they replace the contents.
            OpenedFileName.Background = Brushes.Yellow;
        }
        //Flowrate Meas Option
        private void FlowrateTUbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each change handler below only marks the file as edited. None of them checks the new
            // value; numeric text is checked when saving, where a bad value aborts the save.
            SaveFileEnabledFromChangingValue();
        }

        private void FlowrateTBbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void TotalizerTUbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void FlowrateNdigitBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void AccumulatorNdigitBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void ProcessLogPeriodBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }
        //Flow meas acquisition Setup
        private void LowPowerMeasurePeriodBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void Frequencybox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }
        //Special visualizations
        private void SpecVisualizationsBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Entry 28 is written to the device only when its upload group is checked and the file
            // holds at least 29 entries.
            SaveFileEnabledFromChangingValue();
 
        }
        //Flow meas conditioning
        private void CutoffBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void DampingBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void DampingSlowBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void BypassBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void BypassCountBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void PeakcutCountBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void PeakcutBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void FlowrateFullscaleBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }
        //Sensor parameters
        private void KaRatioBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // KaRatio is free text: it is saved as typed and only parsed at upload, where both
            // comma and dot work as the decimal separator.
            SaveFileEnabledFromChangingValue();
        }

        private void SensorDiameterBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }
        //Pulse output
        private void PulseLengthBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void PulseVolumeTUbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void PulseOutputVolumeBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }
        //Password and timeout
        private void PasswordTimeoutBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void WakeupPoweroffBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }
        //Empty Pipe detect
        private void EmptyConfigbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void EmptyPipeThresholdBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void DryCondbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }
        //User Info
        private void infoBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Editing the info text counts as a change too, so even a comment edit disables Upload
            // until the file is saved.
            SaveFileEnabledFromChangingValue();
        }

        //-------
        //4-20 options
        //-------

        private void MeasFor420mABox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        /// <summary>
        /// Checking or unchecking the 4-20 mA output box both count as an edit.
        /// </summary>
        private void En_420mAOut_Checked(object sender, RoutedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void En_420mAOut_Unchecked(object sender, RoutedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void CalLev4mABox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void CalLev20mABox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void EnableRevFlowOn420mABox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void VelLevFor4mABox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void VelLevFor20mABox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void OutLowerLimit420mABox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void OutUpperLimit420mABox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }

        private void NegPulseOutModebox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveFileEnabledFromChangingValue();
        }
       //Upload File
       private void UploadFile_Click(object sender, RoutedEventArgs e)
        {
              // Upload then check always run together. The check fails if a write was refused, then
              // re-reads the same file and compares it with the values just set.
              UploadParametersFile(OpenFileName);

              // The messages come from localized resources under the keys loadFileMessage and
              // loadFileFailMessage.
              if (CheckParameters(OpenFileName))
              {
                  MessageBox.Show(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("loadFileMessage", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString());
              }
              else
              {
                  MessageBox.Show(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("loadFileFailMessage", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString());
              }
         }
        //End file options
            
        
        //Upload Config Properties

        private void En_LoadFlowrateMeasOption_Checked(object sender, RoutedEventArgs e)
        {
            // Each Checked/Unchecked pair copies one upload-group checkbox into its flag. The flag
            // is read at upload time, so changing a box later does not affect an upload that has
            // already run.
            LoadFlowrateMeasOption = true ;
        }

        private void En_LoadFlowrateMeasOption_Unchecked(object sender, RoutedEventArgs e)
        {
            LoadFlowrateMeasOption = false;
        }

        private void En_LoadFlowMeasAcquisitionSetup_Checked(object sender, RoutedEventArgs e)
        {
            LoadFlowMeasAcquisitionSetup = true;
        }

        private void En_LoadFlowMeasAcquisitionSetup_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadFlowMeasAcquisitionSetup = false;
    }

        /// <summary>
        /// Besides this flag, the visualization write also needs a file with at least 29 entries.
        /// </summary>
        private void En_LoadVisualizationOptions_Checked(object sender, RoutedEventArgs e)
    { 
             LoadVisualizationOptions = true;
    }

        private void En_LoadVisualizationOptions_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadVisualizationOptions = false;
    }

        private void En_LoadFlowMeasConditioning_Checked(object sender, RoutedEventArgs e)
    {
             LoadFlowMeasConditioning = true;
    }

        private void En_LoadFlowMeasConditioning_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadFlowMeasConditioning = false;
    }

        /// <summary>
        /// The sensor group is written and compared only when advanced mode is also on.
        /// </summary>
        private void En_LoadSensor_Checked(object sender, RoutedEventArgs e)
    {
             LoadSensor = true;
    }

        private void En_LoadSensor_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadSensor = false;
    }

        private void En_LoadConverter_Checked(object sender, RoutedEventArgs e)
    {
             LoadConverter = true;
    }

        private void En_LoadConverter_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadConverter = false;
    }

        private void En_LoadPulseOutput_Checked(object sender, RoutedEventArgs e)
    {
             LoadPulseOutput = true;
    }

        private void En_LoadPulseOutput_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadPulseOutput = false;
    }

        private void En_LoadCalibration_Checked(object sender, RoutedEventArgs e)
    {
             LoadCalibration = true;
    }

        private void En_LoadCalibration_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadCalibration = false;
    }

        private void En_LoadEmptyPipeDetection_Checked(object sender, RoutedEventArgs e)
    {
             LoadEmptyPipeDetection = true;
    }

        private void En_LoadEmptyPipeDetection_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadEmptyPipeDetection = false;
    }

        private void En_LoadBatteryEnergy_Checked(object sender, RoutedEventArgs e)
    {
             LoadBatteryEnergy = true;
    }

        private void En_LoadBatteryEnergy_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadBatteryEnergy = false;
    }

        private void En_LoadPressureMeasure_Checked(object sender, RoutedEventArgs e)
    {
             LoadPressureMeasure = true;
    }

        private void En_LoadPressureMeasure_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadPressureMeasure = false;
    }

        private void En_LoadTemperatureAndEnergyMeter_Checked(object sender, RoutedEventArgs e)
    {
             LoadTemperatureAndEnergyMeter = true;
    }

        private void En_LoadTemperatureAndEnergyMeter_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadTemperatureAndEnergyMeter = false;
    }

        /// <summary>
        /// Within this group the password itself is written only in advanced mode; the two timeouts
        /// are written either way.
        /// </summary>
        private void En_LoadTimeoutAndPassword_Checked(object sender, RoutedEventArgs e)
    {
             LoadTimeoutAndPassword = true;
    }

        private void En_LoadTimeoutAndPassword_Unchecked(object sender, RoutedEventArgs e)
    {
             LoadTimeoutAndPassword = false;
    }

        /// <summary>
        /// Sends the saved file, not the controls, to the device, group by group in fixed order.
        /// For each entry it sets the shared variable's Value and calls WriteEepromVariable. An
        /// exception stops the remaining writes, and the writes already made stay on the device.
        /// </summary>
        public void UploadParametersFile(string File)
        {
            List<VariableImage> DeviceSettings = new List<VariableImage>();
            // Reset on each call so a failure from an earlier upload does not carry over.
            OpCompleted = true;

#region Load Configuration

            System.Xml.Serialization.XmlSerializer textReader = new System.Xml.Serialization.XmlSerializer(typeof(List<VariableImage>));

            try
            {
                // The outer try catches a file that cannot be opened; in that case nothing is
                // written and OpCompleted stays true.
                TextReader reader = new StreamReader(File);
                try
                {
                    DeviceSettings = (List<VariableImage>)textReader.Deserialize(reader);
                    reader.Close();
 
                    //Flowrate Meas Option
                    if (LoadFlowrateMeasOption)
                    {
                        // The casts truncate to the variable's width: a stored Value of 300
                        // becomes 44 as a byte, and 70000 becomes 4464 as a ushort. No range check
                        // is made first.
                        TargetVariablesFields.Instance.FlowrateTechUnit.Value = (byte)DeviceSettings[0].Value;
                        // Each write's result is ANDed into OpCompleted, which CheckParameters
                        // tests first, so a refused or unanswered write fails the upload.
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateTechUnit);

                        TargetVariablesFields.Instance.FlowrateTimeBase.Value = (byte)DeviceSettings[1].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateTimeBase);

                        TargetVariablesFields.Instance.AccumulatorsTechUnit.Value = (byte)DeviceSettings[2].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AccumulatorsTechUnit);

                        TargetVariablesFields.Instance.FlowrateNdigit.Value = (byte)DeviceSettings[3].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateNdigit);

                        TargetVariablesFields.Instance.AccumulatorNdigit.Value = (byte)DeviceSettings[4].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.AccumulatorNdigit);

                        TargetVariablesFields.Instance.ProcessLogPeriod.Value = (byte)DeviceSettings[5].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.ProcessLogPeriod);
                    }
                    // Acquisition group: entries 6 and 7.
                    if (LoadFlowMeasAcquisitionSetup) 
                        {
                        TargetVariablesFields.Instance.LowPowerMeasurePeriod.Value = (byte)DeviceSettings[6].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.LowPowerMeasurePeriod);

                        TargetVariablesFields.Instance.MainsLineFrequency.Value = (byte)DeviceSettings[7].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.MainsLineFrequency);
                    }
                    if (LoadFlowMeasConditioning)
                        {
                        // Conditioning group, entries 8 to 15: Cutoff, Damping and DampingSlow are
                        // written as ushort, the other five as byte.
                        TargetVariablesFields.Instance.Cutoff.Value = (ushort)DeviceSettings[8].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Cutoff);

                        TargetVariablesFields.Instance.Damping.Value = (ushort)DeviceSettings[9].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Damping);

                        TargetVariablesFields.Instance.DampingSlow.Value = (ushort)DeviceSettings[10].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.DampingSlow);

                        TargetVariablesFields.Instance.Bypass.Value = (byte)DeviceSettings[11].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Bypass);

                        TargetVariablesFields.Instance.BypassCount.Value = (byte)DeviceSettings[12].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.BypassCount);

                        TargetVariablesFields.Instance.Peakcut.Value = (byte)DeviceSettings[13].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Peakcut);

                        TargetVariablesFields.Instance.PeakcutCount.Value = (byte)DeviceSettings[14].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PeakcutCount);

                        TargetVariablesFields.Instance.FlowrateFullscale.Value = (byte)DeviceSettings[15].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.FlowrateFullscale);
                    }
                    // Sensor group: entries 16 and 17, written only in advanced mode.
                    if (LoadSensor && CommonResources.Instance.AdvancedMode)
                    {
                        // KaRatio comes from its saved text: commas become dots and the text is
                        // parsed in invariant culture, so "1,25" and "1.25" both give 1.25. Text
                        // such as "1.234,5" becomes "1.234.5", which fails to parse and stops the
                        // upload.
                        TargetVariablesFields.Instance.KaRatio.Value = (float)Convert.ToDouble(DeviceSettings[16].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture);
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.KaRatio);

                        TargetVariablesFields.Instance.SensorDiameter.Value = (ushort)DeviceSettings[17].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SensorDiameter);
                    }
                    if (LoadPulseOutput)
                    {
                        // Pulse group: entries 18 to 20.
                        TargetVariablesFields.Instance.PulseLength.Value = (ushort)DeviceSettings[18].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PulseLength);

                        TargetVariablesFields.Instance.PulseOutputTechUnit.Value = (byte)DeviceSettings[19].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PulseOutputTechUnit);

                        TargetVariablesFields.Instance.PulseOutputVolume.Value = (ushort)DeviceSettings[20].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PulseOutputVolume);
                    }
                    if (LoadEmptyPipeDetection)
                    {
                        // Empty pipe group: entries 21 to 23.
                        TargetVariablesFields.Instance.EmptyPipeCfg.Value = (byte)DeviceSettings[21].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EmptyPipeCfg);

                        TargetVariablesFields.Instance.EmptyPipeThreshold.Value = (ushort)DeviceSettings[22].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.EmptyPipeThreshold);

                        TargetVariablesFields.Instance.WaterDetectMeasEnable.Value = (byte)DeviceSettings[23].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.WaterDetectMeasEnable);
                    }
                    if (LoadTimeoutAndPassword)
                    {
                        // Timeout and password group: entries 24 to 26.
                        TargetVariablesFields.Instance.WakeupPoweroff.Value = (byte)DeviceSettings[24].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.WakeupPoweroff);

                        TargetVariablesFields.Instance.PasswordTimeout.Value = (ushort)DeviceSettings[25].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.PasswordTimeout);

                        if (CommonResources.Instance.AdvancedMode)
                        {
                            // The password takes the stored Value without a cast, the number
                            // WriteParametersFile parsed from the password box.
                            TargetVariablesFields.Instance.Password.Value = DeviceSettings[26].Value;
                            OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.Password);
                        }
                    }
                    // The count check lets files with 28 entries upload without touching special
                    // visualization.
                    if (LoadVisualizationOptions && DeviceSettings.Count >= 29)
                    {
                        TargetVariablesFields.Instance.SpecialVisualization.Value = (byte)DeviceSettings[28].Value;
                        OpCompleted &= TargetVariablesFields.Instance.WriteEepromVariable(TargetVariablesFields.Instance.SpecialVisualization);
                    }
                }
                catch (Exception E)
                {
                    // The message shows the exception text, and OpCompleted keeps whatever the
                    // writes before the failure produced.
                    reader.Close();
                    MessageBox.Show(E.Message);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }
#endregion
        }

        /// <summary>
        /// Returns true only when every write of the last upload was taken and every value in the
        /// checked groups equals the matching file entry.
        /// It uses the same casts and indices as UploadParametersFile, so any change there must be
        /// mirrored here. It compares against the Value fields held by
        /// TargetVariablesFields.Instance.
        /// </summary>
        public bool CheckParameters(string File)
        {
            List<VariableImage> DeviceSettings = new List<VariableImage>();
            // A write refused during the upload fails the check at once, before the file is read
            // again.
            if (!OpCompleted) return false;

#region Check Parameters

            System.Xml.Serialization.XmlSerializer textReader = new System.Xml.Serialization.XmlSerializer(typeof(List<VariableImage>));

            try
            {
                // The file is read again from the same path, so a file changed on disk since the
                // upload would be compared with its new content.
                TextReader reader = new StreamReader(File);
                try
                {
                    DeviceSettings = (List<VariableImage>)textReader.Deserialize(reader);
                    reader.Close();

                    //Flowrate Meas Option
                    if (LoadFlowrateMeasOption)
                    {
                        // Each comparison casts the file value the same way the upload did, so a
                        // truncated value still compares equal to what was assigned.
                        if (TargetVariablesFields.Instance.FlowrateTechUnit.Value != (byte)DeviceSettings[0].Value) return false;
                        if (TargetVariablesFields.Instance.FlowrateTimeBase.Value != (byte)DeviceSettings[1].Value) return false;
                        if (TargetVariablesFields.Instance.AccumulatorsTechUnit.Value != (byte)DeviceSettings[2].Value) return false;
                        if (TargetVariablesFields.Instance.FlowrateNdigit.Value != (byte)DeviceSettings[3].Value) return false;
                        if (TargetVariablesFields.Instance.AccumulatorNdigit.Value != (byte)DeviceSettings[4].Value) return false;
                        if (TargetVariablesFields.Instance.ProcessLogPeriod.Value != (byte)DeviceSettings[5].Value) return false;                  }
                    if (LoadFlowMeasAcquisitionSetup)
                    {
                        if (TargetVariablesFields.Instance.LowPowerMeasurePeriod.Value != (byte)DeviceSettings[6].Value) return false;
                        if (TargetVariablesFields.Instance.MainsLineFrequency.Value != (byte)DeviceSettings[7].Value) return false;
                    }
                    if (LoadFlowMeasConditioning)
                    {
                        // Ushort and byte widths here must match the casts used in
                        // UploadParametersFile for the same indices.
                        if (TargetVariablesFields.Instance.Cutoff.Value != (ushort)DeviceSettings[8].Value) return false;
                        if (TargetVariablesFields.Instance.Damping.Value != (ushort)DeviceSettings[9].Value) return false;
                        if (TargetVariablesFields.Instance.DampingSlow.Value != (ushort)DeviceSettings[10].Value) return false;
                        if (TargetVariablesFields.Instance.Bypass.Value != (byte)DeviceSettings[11].Value) return false;
                        if (TargetVariablesFields.Instance.BypassCount.Value != (byte)DeviceSettings[12].Value) return false;
                        if (TargetVariablesFields.Instance.Peakcut.Value != (byte)DeviceSettings[13].Value) return false;
                        if (TargetVariablesFields.Instance.PeakcutCount.Value != (byte)DeviceSettings[14].Value) return false;
                        if (TargetVariablesFields.Instance.FlowrateFullscale.Value != (byte)DeviceSettings[15].Value) return false;
                    }
                    // Sensor values are compared only in advanced mode, where the upload writes them.
                    if (LoadSensor && CommonResources.Instance.AdvancedMode)
                    {
                        // Parsed with the same replace, culture and float cast as the upload, so
                        // identical text gives an identical float and exact equality holds.
                        if (TargetVariablesFields.Instance.KaRatio.Value != (float)Convert.ToDouble(DeviceSettings[16].ValAsString.Replace(',', '.'), CultureInfo.InvariantCulture)) return false;
                        if (TargetVariablesFields.Instance.SensorDiameter.Value != (ushort)DeviceSettings[17].Value) return false;
                    }
                    if (LoadPulseOutput)
                    {
                        if (TargetVariablesFields.Instance.PulseLength.Value != (ushort)DeviceSettings[18].Value) return false;
                        if (TargetVariablesFields.Instance.PulseOutputTechUnit.Value != (byte)DeviceSettings[19].Value) return false;
                        if (TargetVariablesFields.Instance.PulseOutputVolume.Value != (ushort)DeviceSettings[20].Value) return false;
                    }
                    if (LoadEmptyPipeDetection)
                    {
                        if (TargetVariablesFields.Instance.EmptyPipeCfg.Value != (byte)DeviceSettings[21].Value) return false;
                        if (TargetVariablesFields.Instance.EmptyPipeThreshold.Value != (ushort)DeviceSettings[22].Value) return false;
                        if (TargetVariablesFields.Instance.WaterDetectMeasEnable.Value != (byte)DeviceSettings[23].Value) return false;
                    }
                    if (LoadTimeoutAndPassword)
                    {
                        if (TargetVariablesFields.Instance.WakeupPoweroff.Value != (byte)DeviceSettings[24].Value) return false;
                        if (TargetVariablesFields.Instance.PasswordTimeout.Value != (ushort)DeviceSettings[25].Value) return false;
                        // The password is compared only in advanced mode, where the upload writes it.
                        if (CommonResources.Instance.AdvancedMode && TargetVariablesFields.Instance.Password.Value != DeviceSettings[26].Value) return false;
                    }

                    // Reached when every checked group matches, including the case where no group
                    // flag is set at all.
                    return true;

                }
                catch (Exception E)
                {
                    // Parse or index errors during the check count as a failed upload.
                    reader.Close();
                    MessageBox.Show(E.Message);
                    return false;
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
                return false;
            }
#endregion
        }

        //CHANGE PASSWORD BUTTON
        private void changePassword_Click(object sender, RoutedEventArgs e)
        {
            // Both messages come from localized resources: one for a wrong length, one for text
            // that is not a number.
            string str = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("passwordLengh", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString();
            string str2 = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("passwordError", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString();

            try
            {
                // Convert.ToUInt32 rejects empty text, letters and negatives, and the catch below
                // handles those.
                NewPassvordValue = Convert.ToUInt32(PasswordAccessBox.Text);
                // The text must be exactly 6 characters, or the value must be 0. "012345" passes
                // with value 12345, "123" is rejected, and "0" or "000" passes as 0.
                if (PasswordAccessBox.Text.Length == 6 || NewPassvordValue == 0)
                {
                    // An accepted password only marks the file as edited; it reaches the device
                    // after a save and an upload with advanced mode on.
                    SaveFileEnabledFromChangingValue();
                }
                else
                {
                    MessageBox.Show(str);
                    // A rejected password clears the box, and clearing it counts as an edit.
                    PasswordAccessBox.Text = "";
                }
            }
            catch
            {
                // Non-numeric or out-of-range text clears the box the same way.
                MessageBox.Show(str2);
                PasswordAccessBox.Text = ""; ;
            }

        }
    }
}
