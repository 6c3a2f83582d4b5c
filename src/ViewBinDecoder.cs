/*
 * Converts a binary data-log file picked by the user into a CSV file in the same folder, and
 * exposes progress and file details as bindable properties for a WPF view. ImportBinFile fills
 * FileNameComplete and enables StartConversionCmd. That command runs Decode, which checks for an
 * embedded name at the file start and reads the converter and sensor IDs. It then writes a header
 * and decodes each 34-byte record through LogLine into the shared DataLogLine row, appending one
 * CSV line per record with a non-zero year. Decode awaits a short delay per record so the UI
 * thread can refresh LogNumber and the start/stop times, and a second start is ignored while
 * ConvertBarVis is visible.
 */
using Garvavan.Protocols.StdCommands;
using System;
using System.Globalization;
using System.IO;

using System.Windows.Input;
using System.Diagnostics;

using Microsoft.Win32;
using System.Windows;
using System.Reflection;

using System.Windows.Controls;






using System.Windows.Resources;

using System.Windows.Shapes;

using System.Threading.Tasks;



namespace MC406_user_interface
{
    /// <summary>
    /// View model whose property setters raise OnPropertyChanged only when the value actually
    /// changes, so assigning the same value causes no view refresh.
    /// </summary>
    public class ViewBinDecoder : ObservableObject
    {
        #region prop

        /// <summary>
        /// Starts with the progress bar and log counters hidden and conversion disabled until a
        /// file is imported.
        /// </summary>
        public ViewBinDecoder()
        {
            var FwRevisionTemp = Fields.FwRevision.ValAsString;
            var FwVersionTemp = Fields.FwVersion.ValAsString;

            ConvertBarVis = System.Windows.Visibility.Hidden;
            LogNumbersVisibility = System.Windows.Visibility.Hidden;

            LogDataSelect = false;
            EnConversionCmd = false;
        }

        /// <summary>
        /// Returns the shared TargetVariablesFields instance on every read, so the view binds to
        /// that single object.
        /// </summary>
        public TargetVariablesFields Fields
        {
            get { return TargetVariablesFields.Instance; }
        }

        public Skin ActiveSkin
        {
            get { return Skin.Instance; }
        }

        private bool _logDataSelect;
        /// <summary>
        /// True when the opened file begins with an embedded name (see FileNameInFile); Decode sets
        /// it and uses it to choose the header layout and the CSV name.
        /// </summary>
        public bool LogDataSelect
        {
            get { return this._logDataSelect; }
            set
            {
                if (value != this._logDataSelect)
                {
                    this._logDataSelect = value;
                    base.OnPropertyChanged("LogDataSelect");
                }
            }
        }

        private string _FileNameComplete = null;
        /// <summary>
        /// Full path of the imported .bin file; StartConversionCmd decodes it and CsvFolderOpen
        /// opens its directory.
        /// </summary>
        public string FileNameComplete
        {
            get { return _FileNameComplete; }
            set
            {
                if (value != _FileNameComplete)
                {
                    _FileNameComplete = value;
                    base.OnPropertyChanged("FileNameComplete");
                }
            }
        }

        private string _binFileName = null;
        /// <summary>
        /// File-name part of FileNameComplete, set together with it on import.
        /// </summary>
        public string BinFileName
        {
            get { return _binFileName; }
            set
            {
                if (value != _binFileName)
                {
                    _binFileName = value;
                    base.OnPropertyChanged("BinFileName");
                }
            }
        }

        private string _csvFileName = null;
        /// <summary>
        /// Name of the CSV that Decode writes, built either from the embedded name or from the .bin
        /// name plus ".csv".
        /// </summary>
        public string CsvFileName
        {
            get { return _csvFileName; }
            set
            {
                if (value != _csvFileName)
                {
                    _csvFileName = value;
                    base.OnPropertyChanged("CsvFileName");
                }
            }
        }


        private string _convIdFile = null;
        /// <summary>
        /// Converter and sensor IDs are the 8 characters each that Decode reads before the records;
        /// they are shown here and written into the CSV header.
        /// </summary>
        public string ConvIdFile
        {
            get { return _convIdFile; }
            set
            {
                if (value != _convIdFile)
                {
                    _convIdFile = value;
                    base.OnPropertyChanged("ConvIdFile");
                }
            }
        }

        private string _sensIdFile = null;
        public string SensIdFile
        {
            get { return _sensIdFile; }
            set
            {
                if (value != _sensIdFile)
                {
                    _sensIdFile = value;
                    base.OnPropertyChanged("SensIdFile");
                }
            }
        }


        private long _logNumbers = 0;
        /// <summary>
        /// Number of records the file can hold, (length - header bytes) / 34; records later skipped
        /// for a zero year still count here, so it can exceed LogNumber.
        /// </summary>
        public long LogNumbers
        {
            get { return _logNumbers; }
            set
            {
                if (value != _logNumbers)
                {
                    _logNumbers = value;
                    base.OnPropertyChanged("LogNumbers");
                }
            }
        }

        /// <summary>
        /// Accessor pair over LogNumber; writes go through the property, so a change still raises
        /// notification.
        /// </summary>
        public long GetLogNumber()
        {
            return LogNumber;
        }
        public void SetLogNumber(long value)
        {
            if (value != LogNumber)
            {
                LogNumber = value;
            }
        }

        private long _logNumber = 0;
        /// <summary>
        /// Running count of rows written to the CSV by the current conversion; Decode resets it to
        /// 0 before reading any record.
        /// </summary>
        public long LogNumber
        {
            get { return _logNumber; }
            set
            {
                if (value != _logNumber)
                {
                    _logNumber = value;
                    base.OnPropertyChanged("LogNumber");
                }
            }
        }

        private string _startLogsDateTime = null;
        /// <summary>
        /// Short date and time of the first written record, formatted in the current culture.
        /// </summary>
        public string StartLogsDateTime
        {
            get { return _startLogsDateTime; }
            set
            {
                if (value != _startLogsDateTime)
                {
                    _startLogsDateTime = value;
                    base.OnPropertyChanged("StartLogsDateTime");
                }
            }
        }

        private string _stopLogsDateTime = null;
        /// <summary>
        /// Date and time of the last written record; it equals the start when only one record is
        /// written.
        /// </summary>
        public string StopLogsDateTime
        {
            get { return _stopLogsDateTime; }
            set
            {
                if (value != _stopLogsDateTime)
                {
                    _stopLogsDateTime = value;
                    base.OnPropertyChanged("StopLogsDateTime");
                }
            }
        }

        private System.Windows.Visibility _convertBarVis;
        /// <summary>
        /// Set Visible once the file passes the length check, and Hidden when the loop ends or when
        /// the header cannot be written.
        /// </summary>
        public System.Windows.Visibility ConvertBarVis
        {
            get { return _convertBarVis; }
            set
            {
                if (value != _convertBarVis)
                {
                    _convertBarVis = value;
                    base.OnPropertyChanged("ConvertBarVis");
                }
            }
        }

        private System.Windows.Visibility _logNumbersVisibility;
        /// <summary>
        /// Turned Visible at the start of every Decode, including one that rejects a short file; in
        /// this class only the constructor hides it.
        /// </summary>
        public System.Windows.Visibility LogNumbersVisibility
        {
            get { return _logNumbersVisibility; }
            set
            {
                if (value != _logNumbersVisibility)
                {
                    _logNumbersVisibility = value;
                    base.OnPropertyChanged("LogNumbersVisibility");
                }
            }
        }

        private bool _EnConversionCmd;
        /// <summary>
        /// Becomes true after a file is picked and is not reset when a conversion ends, so the same
        /// file can be converted again.
        /// </summary>
        public bool EnConversionCmd
        {
            get { return this._EnConversionCmd; }
            set
            {
                if (value != this._EnConversionCmd)
                {
                    this._EnConversionCmd = value;
                    base.OnPropertyChanged("EnConversionCmd");
                }
            }
        }

        private ICommand _importBinFile;
        /// <summary>
        /// Created on first read and then cached, so every binding gets the same command instance.
        /// </summary>
        public ICommand ImportBinFile
        {
            get
            {
                if (_importBinFile == null)
                {
                    _importBinFile = new RelayCommand(param => this.ImportLogBinFile());
                }
                return _importBinFile;
            }
        }

        /// <summary>
        /// A cancelled dialog leaves the previous file, its name and the enable flag unchanged.
        /// </summary>
        private void ImportLogBinFile()
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.InitialDirectory = CommonResources.Instance.LogsFolder;
            openFileDlg.DefaultExt = ".bin";     // Default file extension
            openFileDlg.Filter = "Binary file (*.bin)|*.bin|All files (*.*)|*.*";   // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = openFileDlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                FileNameComplete = openFileDlg.FileName;
                BinFileName = System.IO.Path.GetFileName(FileNameComplete);

                EnConversionCmd = true;
            }
        }

        private ICommand _StartConversionCmd;
        /// <summary>
        /// The lambda reads FileNameComplete when the command executes, not when it is created, so
        /// it always decodes the most recently imported file.
        /// </summary>
        public ICommand StartConversionCmd
        {
            get
            {
                if (_StartConversionCmd == null)
                {
                    _StartConversionCmd = new RelayCommand(param => this.DecodeLogBin(FileNameComplete));
                }
                return _StartConversionCmd;
            }
        }

        /// <summary>
        /// async void lets the command start it without awaiting; an exception thrown by Decode is
        /// raised on the UI synchronization context rather than returned to the caller.
        /// </summary>
        private async void DecodeLogBin(string FileName)
        {
            // The bar is shown while a conversion runs: a second start waits for its end.
            if (ConvertBarVis == Visibility.Visible) return;
            await Decode(FileName);
        }

        private ICommand _OpenConvertedFileFolderCmd;
        public ICommand OpenConvertedFileFolderCmd
        {
            get
            {
                if (_OpenConvertedFileFolderCmd == null)
                {
                    _OpenConvertedFileFolderCmd = new RelayCommand(param => CsvFolderOpen());
                }
                return _OpenConvertedFileFolderCmd;
            }
        }

        /// <summary>
        /// Both naming branches in Decode put the CSV beside the .bin, so this folder holds the
        /// output. Process.Start on a directory path lets the Windows shell open it.
        /// </summary>
        public void CsvFolderOpen()
        {
            string path = System.IO.Path.GetDirectoryName(FileNameComplete);
            try
            {
                Process.Start(path);
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is shown in a Windows Forms
                // message box.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the first 29 characters with BinaryReader's default UTF-8 decoding and reports
        /// whether characters 25–28 spell ".bin", that is, whether the file starts with a
        /// 29-character name ending in that extension.
        /// </summary>
        private bool FileNameInFile(string LogBin)
        {
            FileStream fileBin = new FileStream(LogBin, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(fileBin);
            char[] readCharData = new char[29];
            readCharData = reader.ReadChars(29);
            string NameData = new string(readCharData);
            // Substring(25) of a 29-character string leaves exactly 4 characters to compare with
            // ".bin"; a file shorter than that has no name in it.
            string ExtCheck = NameData.Substring(Math.Min(25, NameData.Length));
            fileBin.Close();
            reader.Close();

            // The comparison is case-sensitive, so a name ending in ".BIN" is treated as no
            // embedded name.
            if (String.Compare(ExtCheck, ".bin") == 0)
            {

                return true;
            }
            else
            {
                return false;

            }

        }

        /// <summary>
        /// Returns false only when the CSV header cannot be written; a too-short file still returns
        /// true after its message box.
        /// </summary>
        private async Task<bool> Decode(string LogBin)
        {
            LogDataSelect = FileNameInFile(LogBin);
            // The file is reopened from the start, because FileNameInFile closed its own stream.
            FileStream fileBin = new FileStream(LogBin, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(fileBin);

            // Get the Length of the file in bytes
            long lengthFile = fileBin.Length;
            // countPos counts bytes consumed. Each header char is counted as one byte, which holds
            // for single-byte ASCII header text under UTF-8 decoding.
            long countPos = 0;

            LogNumbersVisibility = System.Windows.Visibility.Visible;

            LogLine logPositionData = new LogLine();

            // Files under 50 bytes are rejected: nothing is written, the bar stays hidden and
            // control drops to the closing lines.
            if (lengthFile < 50)
            {
                MessageBox.Show("File Lenght Incorrect");
                }
            else
            {
                // Reset so a count left from a previous file does not carry over.
                LogNumber = 0;

                ConvertBarVis = Visibility.Visible;
                char[] readCharData = new char[29];
                char[] convIdTemp = new char[8];
                char[] sensIdTemp = new char[8];

                if (LogDataSelect)
                {
                    // Reads again the name block that FileNameInFile checked, then the two chars
                    // after it; 29 + 2 puts countPos at 31 before the IDs.
                    readCharData = reader.ReadChars(29);

                    // ToFileNameOnly replaces characters a file name can't hold with '_'. For
                    // example, "a:b.bin" becomes "a_b.bin", giving "a_b.bin.csv" in the .bin's
                    // folder.
                    CsvFileName = ToFileNameOnly(new string(readCharData)) + ".csv";
                    LongFileName = System.IO.Path.GetDirectoryName(LogBin) + "\\" + CsvFileName;
                    char[] CrtLfData = reader.ReadChars(2);
                    countPos += 31;

                }
                else
                {
                    // Without an embedded name, the CSV is named after the .bin with ".csv"
                    // appended: "data.bin" gives "data.bin.csv" in the same folder.
                    CsvFileName = System.IO.Path.GetFileName(LogBin) + ".csv";

                    LongFileName = LogBin + ".csv";

                }
                // The converter ID and then the sensor ID follow at offset 31 or 0; after them
                // countPos is 47 or 16, where the records begin.
                convIdTemp = reader.ReadChars(8);
                sensIdTemp = reader.ReadChars(8);
                countPos += 16;

                try
                {
                    // Opening a StreamWriter on a path creates or overwrites the file, so
                    // converting again replaces an earlier CSV instead of appending to it.
                    using (StreamWriter sw = new StreamWriter(LongFileName))
                    {
                        SensIdFile = new string(sensIdTemp);
                        ConvIdFile = new string(convIdTemp);
                        // Integer division drops a trailing partial record. A 400-byte file with a
                        // name header gives (400 - 47) / 34 = 10.
                        LogNumbers = (lengthFile - countPos) / (LOGROW_SIZE_DATA);

                        WriteDataLogHeader(sw, ConvIdFile, SensIdFile, LogNumbers);
                    }
                }
                catch (Exception mess)
                {
                    // Only a header failure aborts the conversion: the bar is hidden so a new
                    // start is accepted again, and both readers are closed.
                    MessageBox.Show(mess.Message);
                    ConvertBarVis = Visibility.Hidden;
                    reader.Close();
                    fileBin.Close();
                    return false;
                }

                byte[] Flowrate = new byte[4];
                byte[] AccPos = new byte[4];
                byte[] AccNeg = new byte[4];

                // Emptied before the loop, because the loop recognises the first dated record by
                // the empty start value.
                StartLogsDateTime = string.Empty;
                StopLogsDateTime = string.Empty;

                // One pass decodes one 34-byte record: 3 floats (12), 8 single bytes (20), Int16
                // (22), 2 UInt32 (30), 4 single bytes (34). A trailing partial record is left out.
                while ((countPos + LOGROW_SIZE_DATA) <= lengthFile)
                {
                    // BitConverter reads in the machine's byte order, while BinaryReader's own
                    // numeric reads are always little-endian; the two agree on little-endian
                    // hosts.
                    Flowrate = reader.ReadBytes(4);
                    logPositionData.Flowrate = BitConverter.ToSingle(Flowrate, 0);

                    AccPos = reader.ReadBytes(4);
                    logPositionData.AccPos = BitConverter.ToSingle(AccPos, 0);

                    AccNeg = reader.ReadBytes(4);
                    logPositionData.AccNeg = BitConverter.ToSingle(AccNeg, 0);

                    logPositionData.Hour = reader.ReadByte();
                    logPositionData.Minute = reader.ReadByte();
                    logPositionData.Day = reader.ReadByte();
                    logPositionData.Month = reader.ReadByte();
                    logPositionData.Year = reader.ReadByte();
                    logPositionData.Temp = reader.ReadByte();
                    logPositionData.Voltage = reader.ReadByte();
                    logPositionData.Errors = reader.ReadByte();
                    logPositionData.Free16 = reader.ReadInt16();
                    // The UInt32 is converted by value, not reinterpreted as float bits: 1000
                    // becomes 1000.0, and values above 16,777,216 may lose their low digits.
                    logPositionData.EXP2 = Convert.ToSingle(reader.ReadUInt32());
                    logPositionData.EXP3 = Convert.ToSingle(reader.ReadUInt32());
                    logPositionData.BatteryPerc = reader.ReadByte();
                    logPositionData.ExpType = reader.ReadByte();
                    logPositionData.TempUnit = reader.ReadByte();
                    logPositionData.Free8 = reader.ReadByte();
                    countPos += LOGROW_SIZE_DATA;

                    try
                    {
                        // Year holds years since 2000, so 24 gives 2024. An impossible date, such
                        // as month 0 or 31 April, throws, and the catch stores the default
                        // DateTime, 01/01/0001 00:00.
                        row.Timestamp = new System.DateTime(2000 + logPositionData.Year, 
                                                            logPositionData.Month,
                                                            logPositionData.Day,
                                                            logPositionData.Hour,
                                                            logPositionData.Minute,
                                                            0,
                                                            0,
                                                            DateTimeKind.Utc);
                    }
                    catch
                    {
                        row.Timestamp = new DateTime();
                    }

                    // The single row field is reused for each record, but every field that
                    // DataRowToString prints is assigned again on each pass, so no value carries
                    // over from the previous record.
                    row.Flow = logPositionData.Flowrate;
                    row.TotalPositive = logPositionData.AccPos;
                    row.TotalNegative = logPositionData.AccNeg;
                    // The Errors and ExpType bytes are cast straight to the enums, so a value
                    // without a matching member prints as its number.
                    row.Errors = (DataLogLine.DataLogError)logPositionData.Errors;

                    row.LogType = (DataLogLine.DataLogType)logPositionData.ExpType;
                    row.AuxFloat1 = logPositionData.EXP2;
                    row.AuxFloat2 = logPositionData.EXP3;
                    // Temperature is stored with an offset of 50: byte 75 gives 25 and byte 30
                    // gives -20.
                    row.PCBtemperature = logPositionData.Temp - 50;

                    // When the TempUnit setting is true, the value goes through
                    // CelsiusToFahrenheit here, so DataRowToString receives the converted number.
                    // The record's own TempUnit byte is not consulted.
                    if (CommonResources.Instance.TempUnit == true)
                    {
                        row.PCBtemperature = CommonResources.Instance.CelsiusToFahrenheit(row.PCBtemperature);
                    }

                    row.BatteryVoltage = logPositionData.Voltage;
                    row.BatteryEnergy = logPositionData.BatteryPerc;

                    // Records with year 0 are decoded but are not written, not counted and don't
                    // move the start/stop times; they are still included in LogNumbers.
                    if (logPositionData.Year != 0)
                    {
                        if (StartLogsDateTime == string.Empty)
                        {
                            StartLogsDateTime = row.Timestamp.ToShortDateString() +
                            " " + row.Timestamp.ToShortTimeString();
                            StopLogsDateTime = StartLogsDateTime;

                        }
                        else
                        {
                            StopLogsDateTime = row.Timestamp.ToShortDateString() +
                            " " + row.Timestamp.ToShortTimeString();
                        }

                        try
                        {
                            // Each row opens the CSV in append mode after the header and closes it
                            // again, so rows already written stay on disk if the loop stops.
                            using (StreamWriter streamWriter = File.AppendText(LongFileName))
                            {
                                streamWriter.WriteLine(DataRowToString(row));
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed row write is reported and the loop goes on; LogNumber still
                            // increases for that row.
                            MessageBox.Show("Formato log errato: " + ex.Message);
                        }
                        LogNumber++;
                    }

                    // Yields to the UI thread after each record so bindings such as LogNumber
                    // refresh. It also sets a floor on run time: 1,000 records take at least 10
                    // seconds.
                    await Task.Delay(10);

                }
                MessageBox.Show("Conversion success");
                // Hiding the bar lets DecodeLogBin accept a new start.
                ConvertBarVis = Visibility.Hidden;
            }

            reader.Close();
            fileBin.Close();
            return true;
            
        }

        /// <summary>
        /// Keeps the length and every valid char; each char listed by Path.GetInvalidFileNameChars,
        /// including the null character, becomes '_'.
        /// </summary>
        private static string ToFileNameOnly(string name)
        {
            char[] chars = name.ToCharArray();
            char[] invalid = System.IO.Path.GetInvalidFileNameChars();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalid, chars[i]) >= 0)
                {
                    chars[i] = '_';
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// Writes six lines: a separator line, the converter ID, the sensor ID, the creation time
        /// with this assembly's name and three-part version, the record count, and the column
        /// names.
        /// </summary>
        private void WriteDataLogHeader(StreamWriter writer, string ConverterID,
                                 string SensorID, long size)
        {
            TargetVariablesFields Raw = TargetVariablesFields.Instance;

            writer.WriteLine(CommonResources.Instance.LogsSeparator);
            writer.WriteLine("Converter ID: {0}", ConverterID);
            writer.WriteLine("Sensor ID: {0} ", SensorID);
            writer.WriteLine("File created on {0} by {1} v.{2}.",
                            DateTime.Now,
                            Assembly.GetExecutingAssembly().GetName().Name,
                            Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
            // The label and the count are joined by LogsSeparator, e.g. "Logs number:;10" when the
            // separator is ';'.
            writer.WriteLine("Logs number:"+CommonResources.Instance.LogsSeparator + size);
            DataLogLine logline = new DataLogLine();
            // Column names come from a fresh DataLogLine's fieldNames; their order has to match
            // the field order built by DataRowToString.
            writer.WriteLine(string.Join(Convert.ToString(CommonResources.Instance.LogsSeparator), logline.fieldNames.ToArray()));
        }

        /// <summary>
        /// Builds one CSV line in header column order, formatting most numbers with the invariant
        /// culture so decimals use '.' whatever the user's locale.
        /// </summary>
        private string DataRowToString(DataLogLine row)
        {
            string temper;
            char[] LSDChar = new char[2];

            // The temperature gets a space and the unit text that TemperatureUnitConverter returns
            // for the current TempUnit setting.
            if (CommonResources.Instance.TempUnit == true)
            {
                temper = row.PCBtemperature.ToString()
                    + " " + CommonResources.Instance.TemperatureUnitConverter(CommonResources.Instance.TempUnit);
            }
            else
            {
                temper = row.PCBtemperature.ToString()
                + " " + CommonResources.Instance.TemperatureUnitConverter(CommonResources.Instance.TempUnit);
            }
            // Battery voltage is printed from its first two digits with a point between them: 36
            // gives "3.6", 7 gives "7.0" and 123 gives "1.2".
            LSDChar = row.BatteryVoltage.ToString(CultureInfo.InvariantCulture).ToCharArray();
            string LsdRes;
            if (LSDChar.Length > 1)
            {
                LsdRes = LSDChar[0].ToString() + "." + LSDChar[1].ToString();
            }
            else
            {
                LsdRes = LSDChar[0].ToString() + ".0";
            }

            // The invariant timestamp reads MM/dd/yyyy HH:mm:ss. Commas and spaces in the error
            // text become '-', so "A, B" gives "A--B" and a combined value stays in one field.
            return
            row.Timestamp.ToString(CultureInfo.InvariantCulture) + CommonResources.Instance.LogsSeparator +
            row.Errors.ToString().Replace(',', '-').Replace(' ', '-') + CommonResources.Instance.LogsSeparator +
            row.Flow.ToString(CultureInfo.InvariantCulture) + CommonResources.Instance.LogsSeparator +
            row.TotalPositive.ToString(CultureInfo.InvariantCulture) + CommonResources.Instance.LogsSeparator +
            row.TotalNegative.ToString(CultureInfo.InvariantCulture) + CommonResources.Instance.LogsSeparator +
            row.LogType.ToString() + CommonResources.Instance.LogsSeparator +
            row.AuxFloat1.ToString(CultureInfo.InvariantCulture) + CommonResources.Instance.LogsSeparator +
            row.AuxFloat2.ToString(CultureInfo.InvariantCulture) + CommonResources.Instance.LogsSeparator +
            temper + CommonResources.Instance.LogsSeparator +
            LsdRes + CommonResources.Instance.LogsSeparator +
            row.BatteryEnergy.ToString();
        }

        #endregion prop
        #region file

        /// <summary>
        /// Bytes per record, matching the reads in Decode's loop; if it differs from them, every
        /// record after the first is read from the wrong offset.
        /// </summary>
        private const long LOGROW_SIZE_DATA = 34;
        private const long LOGROW_SIZE_LOG = 33;
        /// <summary>
        /// Full path of the CSV for the current conversion, set in Decode before the header is
        /// written and reused for every appended row.
        /// </summary>
        private string LongFileName;
        /// <summary>
        /// One DataLogLine reused for every record and overwritten on each pass.
        /// </summary>
        DataLogLine row = new DataLogLine();
       
        #endregion file
    }
    #region class

    /// <summary>
    /// In-memory copy of one 34-byte record, with fields in the order Decode reads them. EXP2 and
    /// EXP3 hold UInt32 values converted to float, and Free16 and Free8 are read but not printed.
    /// </summary>
    public class LogLine
    {
        public float Flowrate;
        public float AccPos;
        public float AccNeg;

        public byte Hour;
        public byte Minute;
        public byte Day;
        public byte Month;
        public byte Year;

        public byte Temp;
        public byte Voltage;
        public byte Errors;
        public Int16 Free16;
        public float EXP2;
        public float EXP3;
        public byte BatteryPerc;
        public byte ExpType;
        public byte TempUnit;    //unità di misura temperatura
        public byte Free8;

        public LogLine()
        {
        }
    }

    #endregion class

}
