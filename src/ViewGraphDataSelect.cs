/*
 * Scans a graph log file once, when the view model is built, to find the time span, row count and
 * units it holds, and exposes these with the import options as bindable properties for a
 * data-selection view. GraphCommand<T> is a separate, delegate-based ICommand. The constructor
 * starts CheckGraphFile without awaiting it, so the scan goes on after construction and updates
 * the progress-bar properties as rows are read. When the scan ends or fails, the bar is hidden and
 * the selection panel shown. The chosen data type, the start and stop times and the totalizer sign
 * flag are written through to the shared CommonResources.Instance.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ZedGraph;
using System.Windows.Forms.Integration;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using static System.Net.Mime.MediaTypeNames;
using System.Linq;
using static System.Net.WebRequestMethods;
using System.Security.Policy;
using System.Windows.Controls;

namespace MC406_user_interface
{
    /// <summary>
    /// Gets all of its behaviour from the two delegates, which are set after construction. The
    /// object parameter is cast to T on each call, so a parameter of another type throws
    /// InvalidCastException, while null passes the cast.
    /// </summary>
    public class GraphCommand<T> : ICommand where T : class
    {
        #region Relative Commands Properties
        public Predicate<T> CanExecuteDelegate { get; set; }
        public Action<T> ExecuteDelegate { get; set; }
        #endregion Relative Commands Properties

        #region Relative Command Methods
        /// <summary>
        /// Returns true when no predicate is set, so a command that has only ExecuteDelegate is
        /// always enabled.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return (CanExecuteDelegate == null || CanExecuteDelegate((T)parameter));
        }

        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested rather than stored, so WPF
        /// re-queries CanExecute on its own input and focus events, and this class never raises the
        /// event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Does nothing when ExecuteDelegate is null.
        /// </summary>
        public void Execute(object parameter)
        {
            if (ExecuteDelegate != null)
                ExecuteDelegate((T)parameter);
        }
        #endregion Relative Command Methods
    }

    /// <summary>
    /// Every property setter here ignores a value equal to the current one, so PropertyChanged is
    /// raised only on a real change and assigning the current value has no side effects.
    /// </summary>
    public class ViewGraphDataSelect : ObservableObject
    {
        #region Constructors
        /// <summary>
        /// Puts the view into its scanning state before CheckGraphFile runs. All four times start
        /// at now so the pickers hold a valid value, the progress bar is shown, and the selection
        /// panel stays hidden until the scan finishes.
        /// </summary>
        public ViewGraphDataSelect()
        {
            // The string is discarded; only the effect of reading Fields.FwRevision remains.
            string tmp = Fields.FwRevision.ToString();
            StartDateTime = DateTime.Now;
            StopDateTime = DateTime.Now;
            MinDateTime = DateTime.Now;
            MaxDateTime = DateTime.Now;
            // Only the file-name part is shown; the full path stays in CommonResources and is the
            // one the scan opens.
            ImportFileName = System.IO.Path.GetFileName(CommonResources.Instance.ImportGraphFileName);
            // Cleared each time this view model is built; nothing in this class sets it back to
            // true.
            CommonResources.Instance.ImportGraphDataOk = false;
            // The field starts false, so this assignment runs the setter, which clears the
            // totalizer and board-temperature flags and records FlowrateData as the import type.
            FlowrateDataImport = true;
            GraphBarVis = Visibility.Visible;
            SelectDataVisibility = Visibility.Collapsed;
            // The field is already false, so this setter does not fire its side effect, and the
            // shared flag is reset directly on the next line instead.
            ImportTotalizerNeg = false;
            CommonResources.Instance.ImportTotNeg = false;
            // Not awaited, because a constructor cannot await. The method runs synchronously until
            // its first pending read and then resumes on the captured context, so the constructor
            // may return before the scan completes.
            CheckGraphFile(CommonResources.Instance.ImportGraphFileName);
        }
        #endregion Constructors

        #region Variables
        /// <summary>
        /// The row count shown to the user: taken from the file header when the header gives a
        /// nonzero count, otherwise counted while scanning.
        /// </summary>
        private long _logRowNumber;
        private string _flowUnit;
        private string _totalizerUnit;
        private string _tempUnit;
        private string _importFileName;
        private bool _flowrateDataImport;
        private bool _totalizersDataImport;
        private bool _importTotalizerNeg;
        private bool _importTotNegEn;
        private bool _boardtempDataImport;
        private bool _temperatureT1DataImport;
        private Visibility _t1SelectVis;
        private bool _temperatureT2DataImport;
        private Visibility _t2SelectVis;
        private bool _pressureDataImport;
        private Visibility _pressureVis;
        private DateTime _startDateTime;
        private DateTime _stopDateTime;
        private DateTime _minDateTime;
        private DateTime _maxDateTime;
        /// <summary>
        /// _graphDataMax and _graphData drive the progress bar; depending on the file, they hold
        /// either characters read against file length or rows read against the stated row count.
        /// </summary>
        private long _graphDataMax;
        private long _graphData;
        private bool _graphBarIndeterminated;
        private Visibility _graphBarVis;
        private Visibility _selectDataVisibility;
        #endregion Variables

        #region Properties
        public TargetVariablesFields Fields
        {
            get
            {
                return TargetVariablesFields.Instance;
            }
        }

        public Skin ActiveSkin
        {
            get
            {
                return Skin.Instance;
            }
        }
        public long LogRowNumber
        {
            get { return _logRowNumber; }
            set
            {
                if (value != _logRowNumber)
                {
                    _logRowNumber = value;
                    OnPropertyChanged("LogRowNumber");
                }
            }
        }
        public string FlowUnit
        {
            get { return _flowUnit; }
            set
            {
                if (value != _flowUnit)
                {
                    _flowUnit = value;
                    OnPropertyChanged("FlowUnit");
                }
            }
        }
        public string TotalizerUnit
        {
            get { return _totalizerUnit; }
            set
            {
                if (value != _totalizerUnit)
                {
                    _totalizerUnit = value;
                    OnPropertyChanged("TotalizerUnit");
                }
            }
        }
        public string TempUnit
        {
            get { return _tempUnit; }
            set
            {
                if (value != _tempUnit)
                {
                    _tempUnit = value;
                    OnPropertyChanged("TempUnit");
                }
            }
        }
        public string ImportFileName
        {
            get { return _importFileName; }
            set
            {
                if (value != _importFileName)
                {
                    _importFileName = value;
                    OnPropertyChanged("ImportFileName");
                }
            }
        }
        /// <summary>
        /// Setting any import flag to true clears some of the others and records its own type in
        /// ImportGraphDataType. Setting a flag to false only stores the value and leaves the
        /// recorded type unchanged. This one clears the totalizer and board-temperature flags; the
        /// T1, T2 and pressure flags keep their values.
        /// </summary>
        public bool FlowrateDataImport
        {
            get { return _flowrateDataImport; }
            set
            {
                if (value != _flowrateDataImport)
                {
                    _flowrateDataImport = value;
                    if (value == true)
                    {
                        // The cleared setters receive false, so they only store it and do not
                        // cascade back into this setter.
                        TotalizersDataImport = false;
                        BoardtempDataImport = false;
                        // The sign option is disabled for every type except totalizers. Disabling
                        // it does not reset ImportTotalizerNeg, so a sign chosen earlier stays in
                        // CommonResources.ImportTotNeg.
                        ImportTotNegEn = false;
                        CommonResources.Instance.ImportGraphDataType = CommonResources.GraphImportType.FlowrateData;
                    }
                    OnPropertyChanged("FlowrateDataImport");
                }
            }
        }
        public bool TotalizersDataImport
        {
            get { return _totalizersDataImport; }
            set
            {
                if (value != _totalizersDataImport)
                {
                    _totalizersDataImport = value;
                    if (value == true)
                    {
                        FlowrateDataImport = false;
                        BoardtempDataImport = false;
                        // Only selecting totalizer data enables the negation option.
                        ImportTotNegEn = true;
                        CommonResources.Instance.ImportGraphDataType = CommonResources.GraphImportType.TotalizerData;
                    }
                    OnPropertyChanged("TotalizersDataImport");
                }
            }
        }
        public bool ImportTotalizerNeg
        {
            get { return _importTotalizerNeg; }
            set
            {
                if (value != _importTotalizerNeg)
                {
                    _importTotalizerNeg = value;
                    // Mirrored into the shared flag on every change, whether or not the option is
                    // currently enabled.
                    CommonResources.Instance.ImportTotNeg = value;
                    OnPropertyChanged("ImportTotalizerNeg");
                }
            }
        }
        public bool ImportTotNegEn
        {
            get { return _importTotNegEn; }
            set
            {
                if (value != _importTotNegEn)
                {
                    _importTotNegEn = value;
                    OnPropertyChanged("ImportTotNegEn");
                }
            }
        }
        /// <summary>
        /// Clears the flowrate and totalizer flags; the T1, T2 and pressure flags keep their
        /// values.
        /// </summary>
        public bool BoardtempDataImport
        {
            get { return _boardtempDataImport; }
            set
            {
                if (value != _boardtempDataImport)
                {
                    _boardtempDataImport = value;
                    if (value == true)
                    {
                        FlowrateDataImport = false;
                        TotalizersDataImport = false;
                        ImportTotNegEn = false;
                        CommonResources.Instance.ImportGraphDataType = CommonResources.GraphImportType.BoardTempData;
                    }
                    OnPropertyChanged("BoardtempDataImport");
                }
            }
        }
        /// <summary>
        /// Clears the flowrate and totalizer flags, but not the board-temperature, T2 or pressure
        /// flags.
        /// </summary>
        public bool TemperatureT1DataImport
        {
            get { return _temperatureT1DataImport; }
            set
            {
                if (value != _temperatureT1DataImport)
                {
                    _temperatureT1DataImport = value;
                    if (value == true)
                    {
                        FlowrateDataImport = false;
                        TotalizersDataImport = false;
                        ImportTotNegEn = false;
                        CommonResources.Instance.ImportGraphDataType = CommonResources.GraphImportType.Aux1Data;
                    }
                    OnPropertyChanged("TemperatureT1DataImport");
                }
            }
        }
        /// <summary>
        /// In the single-character-delimiter layout, T1SelectVis, T2SelectVis and PressureVis start
        /// collapsed and are shown only for a software reference of 22 or more. In the semicolon
        /// layouts they are never set, so they keep the enum default, Visible.
        /// </summary>
        public Visibility T1SelectVis
        {
            get { return _t1SelectVis; }
            set
            {
                if (value != _t1SelectVis)
                {
                    _t1SelectVis = value;
                    OnPropertyChanged("T1SelectVis");
                }
            }
        }
        /// <summary>
        /// Clears the flowrate and totalizer flags, but not the board-temperature, T1 or pressure
        /// flags.
        /// </summary>
        public bool TemperatureT2DataImport
        {
            get { return _temperatureT2DataImport; }
            set
            {
                if (value != _temperatureT2DataImport)
                {
                    _temperatureT2DataImport = value;
                    if (value == true)
                    {
                        FlowrateDataImport = false;
                        TotalizersDataImport = false;
                        ImportTotNegEn = false;
                        CommonResources.Instance.ImportGraphDataType = CommonResources.GraphImportType.Aux2Data;
                    }
                    OnPropertyChanged("TemperatureT2DataImport");
                }
            }
        }
        public Visibility T2SelectVis
        {
            get { return _t2SelectVis; }
            set
            {
                if (value != _t2SelectVis)
                {
                    _t2SelectVis = value;
                    OnPropertyChanged("T2SelectVis");
                }
            }
        }
        /// <summary>
        /// Clears the flowrate and totalizer flags, but not the board-temperature, T1 or T2 flags.
        /// </summary>
        public bool PressureDataImport
        {
            get { return _pressureDataImport; }
            set
            {
                if (value != _pressureDataImport)
                {
                    _pressureDataImport = value;
                    if (value == true)
                    {
                        FlowrateDataImport = false;
                        TotalizersDataImport = false;
                        ImportTotNegEn = false;
                        CommonResources.Instance.ImportGraphDataType = CommonResources.GraphImportType.PressureData;
                    }
                    OnPropertyChanged("PressureDataImport");
                }
            }
        }
        public Visibility PressureVis
        {
            get { return _pressureVis; }
            set
            {
                if (value != _pressureVis)
                {
                    _pressureVis = value;
                    OnPropertyChanged("PressureVis");
                }
            }
        }
        /// <summary>
        /// Written through to CommonResources.StartGraphTime on every change, including each new
        /// minimum the scan finds.
        /// </summary>
        public DateTime StartDateTime
        {
            get { return _startDateTime; }
            set
            {
                if (value != _startDateTime)
                {
                    _startDateTime = value;
                    CommonResources.Instance.StartGraphTime = value;
                    OnPropertyChanged("StartDateTime");
                }
            }
        }
        /// <summary>
        /// Mirrored to CommonResources.StopGraphTime; the scan assigns it only once, after reading
        /// ends.
        /// </summary>
        public DateTime StopDateTime
        {
            get { return _stopDateTime; }
            set
            {
                if (value != _stopDateTime)
                {
                    _stopDateTime = value;
                    CommonResources.Instance.StopGraphTime = value;
                    OnPropertyChanged("StopDateTime");
                }
            }
        }
        /// <summary>
        /// MinDateTime and MaxDateTime are the bounds found in the file; unlike the start and stop
        /// values, they are not copied to CommonResources.
        /// </summary>
        public DateTime MinDateTime
        {
            get { return _minDateTime; }
            set
            {
                if (value != _minDateTime)
                {
                    _minDateTime = value;
                    OnPropertyChanged("MinDateTime");
                }
            }
        }
        public DateTime MaxDateTime
        {
            get { return _maxDateTime; }
            set
            {
                if (value != _maxDateTime)
                {
                    _maxDateTime = value;
                    OnPropertyChanged("MaxDateTime");
                }
            }
        }
        public long GraphDataMax
        {
            get { return _graphDataMax; }
            set
            {
                if (value != _graphDataMax)
                {
                    _graphDataMax = value;
                    OnPropertyChanged("GraphDataMax");
                }
            }
        }
        public long GraphData
        {
            get { return _graphData; }
            set
            {
                if (value != _graphData)
                {
                    _graphData = value;
                    OnPropertyChanged("GraphData");
                }
            }
        }
        /// <summary>
        /// The scan sets this false before reading, so the bar shows determinate progress.
        /// </summary>
        public bool GraphBarIndeterminated
        {
            get { return _graphBarIndeterminated; }
            set
            {
                if (value != _graphBarIndeterminated)
                {
                    _graphBarIndeterminated = value;
                    OnPropertyChanged("GraphBarIndeterminated");
                }
            }
        }
        /// <summary>
        /// GraphBarVis and SelectDataVisibility are swapped at the end of every scan, whether it
        /// succeeded or not.
        /// </summary>
        public Visibility GraphBarVis
        {
            get { return _graphBarVis; }
            set
            {
                if (value != _graphBarVis)
                {
                    _graphBarVis = value;
                    OnPropertyChanged("GraphBarVis");
                }
            }
        }
        public Visibility SelectDataVisibility
        {
            get { return _selectDataVisibility; }
            set
            {
                if (value != _selectDataVisibility)
                {
                    _selectDataVisibility = value;
                    OnPropertyChanged("SelectDataVisibility");
                }
            }
        }
        #endregion Properties

        #region Relative Commands Methods
        /// <summary>
        /// Reads the file line by line and picks a parser from the first line. A line of exactly
        /// one character names the field delimiter for the C layout, while an empty or longer first
        /// line means semicolon-separated rows. In both layouts the parsed timestamps set the time
        /// properties, and rows whose fields are missing or fail to parse are skipped silently.
        /// </summary>
        private async void CheckGraphFile(string file)
        {
            string csvLine;
            // In the C layout, this stays at now unless a second row parses, and it is copied to
            // StopDateTime after the try. So a single-row file, or a read that fails early, ends
            // with the current time as the stop.
            DateTime Loc_StopDateTime = DateTime.Now;

            // Reset so that a file with no parseable rows reports now for both bounds.
            MinDateTime = DateTime.Now;
            MaxDateTime = DateTime.Now;

            try
            {
                // A missing or unreadable file throws here, and the outer catch reports it.
                using (StreamReader csvReader = new StreamReader(file))
                {
                    csvLine = await csvReader.ReadLineAsync();      // Read Header data
                    char[] Delimiter;

                    // True only for a length of exactly one, and that character becomes the
                    // delimiter. An empty file makes csvLine null, so .Length throws and the outer
                    // catch reports it.
                    if (csvLine.Length > 0 && csvLine.Length < 2)   // C CSV File format
                    {
                        Delimiter = new char[csvLine.Length];       // Field delimiter                                    
                        using (StringReader myReader = new StringReader(csvLine))
                        {
                            myReader.Read(Delimiter, 0, 1);
                        }
                        csvLine = await csvReader.ReadLineAsync();    // Log file Date of Creation
                        // The software reference is the two characters just before the first ']'
                        // after the second '['; Index2 + (Index3 - Index2 - 2) reduces to Index3 -
                        // 2. For example, if the second bracket pair is "[AB22]", LogSWRef is
                        // "22". With fewer than two '[', Index2 is -1 and IndexOf(']', -1) throws,
                        // which the outer catch reports.
                        int Index1 = csvLine.IndexOf('[');
                        int Index2 = csvLine.IndexOf('[', Index1 + 1);
                        int Index3 = csvLine.IndexOf(']', Index2);
                        string LogSWRef = csvLine.Substring(Index2 + (Index3 - Index2 - 2), 2);
                        // The extra channels start hidden. A non-numeric reference leaves them
                        // hidden, because the conversion error is swallowed below.
                        T1SelectVis = Visibility.Collapsed;
                        T2SelectVis = Visibility.Collapsed;
                        PressureVis = Visibility.Collapsed;
                        try
                        {
                            if(Convert.ToInt16(LogSWRef) >= 22)
                            {
                                T1SelectVis = Visibility.Visible;
                                T2SelectVis = Visibility.Visible;
                                PressureVis = Visibility.Visible;
                            }
                        } 
                        catch { }
                        // Skips two lines, then splits the logs-data row. Field 1 must exist,
                        // otherwise the outer catch reports the error, and it is converted with
                        // the current culture.
                        csvLine = await csvReader.ReadLineAsync();                  // Datalogger configuration
                        csvLine = await csvReader.ReadLineAsync();                  // Header data
                        string[] HeaderRow = (await csvReader.ReadLineAsync()).Split(Delimiter[0]);      // Logs Data
                        double LogNumbers = Convert.ToDouble(HeaderRow[1]);         // Number of logs
                        // Units sit in fields 3, 5 and 7, with defaults when the row is shorter.
                        // For example, a 6-field row has indexes 0 to 5, so it supplies the flow
                        // and totalizer units, and the temperature unit falls back to °C.
                        if (HeaderRow.Count() > 3)                                   // Flow units
                        { 
                            FlowUnit = "[ " + HeaderRow[3] + " ]";
                        }
                        else
                        {
                            FlowUnit = "[ m³/h ]";
                        }
                        if (HeaderRow.Count() > 5)                                    // Totalizer units
                        {
                            TotalizerUnit = "[ " + HeaderRow[5] + " ]";
                        }
                        else
                        {
                            TotalizerUnit = "[ m³ ]";
                        }
                        if (HeaderRow.Count() > 7)                                    // Temperature units
                        {
                            TempUnit = "[ " + HeaderRow[7] + " ]";
                        }
                        else
                        {
                            TempUnit = "[ °C ]";
                        }
                        GraphBarIndeterminated = false;
                        // Starting GraphData at 1 is also how the loop below recognises its first
                        // parsed row.
                        GraphData = 1;                        // Progress progress bar reading
                        // A count of zero switches progress to characters read against the file
                        // length, with rows counted as they are read. Otherwise, progress counts
                        // rows against the stated total, which also becomes LogRowNumber.
                        if (LogNumbers == 0)        // Read all log data
                        {
                            GraphDataMax = new FileInfo(file).Length;
                        }
                        else
                        {
                            GraphDataMax = (long)LogNumbers;
                            LogRowNumber = GraphDataMax;
                        }
                        // Skips the column header line so the loop starts at the first log row.
                        csvLine = await csvReader.ReadLineAsync();      // Read data header
                        while ((csvLine = await csvReader.ReadLineAsync()) != null) // Read Logs
                        {
                            string[] csvValue = csvLine.Split(Delimiter[0]);    // Logs data
                            try
                            {
                                // Only field 0 is parsed, with the invariant culture. A failed
                                // parse skips the row without advancing progress, so the next good
                                // row may still be treated as the first.
                                DateTime LogDtTime = DateTime.Parse(csvValue[0], System.Globalization.CultureInfo.InvariantCulture);    // Log's DateTime
                                // No comparison is made in this layout: the first parsed row sets
                                // start and minimum, and each later one overwrites stop and
                                // maximum, so the last parseable row sets the end.
                                if (GraphData == 1)     // First Log
                                {
                                    StartDateTime = LogDtTime;
                                    MinDateTime = LogDtTime;
                                }
                                else                     // It isn't the first log
                                {
                                    Loc_StopDateTime = LogDtTime;
                                    MaxDateTime = LogDtTime;
                                }
                                if (LogNumbers == 0)
                                {
                                    // With a 1000-byte file and a 40-character row, each parsed
                                    // row adds 40. After the first row, GraphData is above 1, so
                                    // later rows take the else branch above.
                                    GraphData += csvLine.Length;    // Progress bar
                                    LogRowNumber++;
                                }
                                else
                                {
                                    GraphData++;         // Progress bar
                                }
                            }
                            catch { }
                        }
                    }
                    else 
                    {
                        // The semicolon layouts carry no unit fields, so fixed defaults are used.
                        string[] HeaderRow;              // Header data
                        int DataIndex;                   // Logs Date data
                        FlowUnit = "[ m³/h ]";
                        TotalizerUnit = "[ m³ ]";
                        TempUnit = "[ °C ]";
                        // An empty first line means the header is on the next line, and rows are
                        // split on any of '"', ';' and '\\', which leaves the timestamp in field
                        // 19. Otherwise, the first line is itself the header and rows split on ';'
                        // alone. If the file ends right after an empty line, Split on null throws
                        // outside the inner try and reaches the outer catch.
                        if (csvLine.Length == 0)
                        {
                            HeaderRow = (await csvReader.ReadLineAsync()).Split(';');
                            Delimiter = new char[4];
                            // Split treats the array as a set of separators, so the repeated '"'
                            // adds nothing, and adjacent separators yield empty fields that count
                            // toward index 19.
                            Delimiter[0] = '"';
                            Delimiter[1] = ';';
                            Delimiter[2] = '\\';
                            Delimiter[3] = '"';
                            DataIndex = 19;
                        }
                        else
                        {
                            Delimiter = new char[1];
                            Delimiter[0] = ';';
                            HeaderRow = csvLine.Split(Delimiter);
                            DataIndex = 4;
                        }
                        try
                        {
                            if (HeaderRow.Length > 0)                      // Log File
                            {
                                GraphBarIndeterminated = false;
                                GraphData = 1;                        // Progress bar
                                // In this layout no log count is read, so progress is always
                                // measured in characters against the file length.
                                GraphDataMax = new FileInfo(file).Length;
                                while ((csvLine = await csvReader.ReadLineAsync()) != null) // Read data
                                {
                                    string[] csvValue = csvLine.Split(Delimiter);
                                    try
                                    {
                                        DateTime LogDtTime;
                                        // A single delimiter means the plain ';' layout, where
                                        // date and time sit in separate fields; csvValue[4] + " "
                                        // + csvValue[3] joins them into one string for parsing.
                                        if (Delimiter.Length == 1)
                                        {
                                            LogDtTime = DateTime.Parse(csvValue[DataIndex] + " " + csvValue[DataIndex - 1], System.Globalization.CultureInfo.InvariantCulture);   // Log's DateTime
                                        }
                                        else
                                        {
                                            LogDtTime = DateTime.Parse(csvValue[DataIndex], System.Globalization.CultureInfo.InvariantCulture);   // Log's DateTime
                                        }

                                        if (GraphData == 1)     // First Log
                                        {
                                            StartDateTime = LogDtTime;
                                            MinDateTime = LogDtTime;
                                            Loc_StopDateTime = LogDtTime;
                                            MaxDateTime = LogDtTime;
                                        }
                                        else                     // It isn't the first row
                                        {
                                            // Here the bounds are found by comparison, so rows may
                                            // come in any order. For example, rows stamped 10:00,
                                            // 09:00 and 11:00 leave the start at 09:00 and the
                                            // stop at 11:00.
                                            if (LogDtTime > Loc_StopDateTime)
                                            {
                                                Loc_StopDateTime = LogDtTime;
                                                MaxDateTime = LogDtTime;
                                            }
                                            // Compares against StartDateTime itself, so each new
                                            // minimum also writes CommonResources.StartGraphTime
                                            // during the scan.
                                            if (LogDtTime < StartDateTime)
                                            {
                                                StartDateTime = LogDtTime;
                                                MinDateTime = LogDtTime;
                                            }
                                        }
                                        // Only parsed rows advance progress and LogRowNumber; rows
                                        // caught below are neither counted nor shown.
                                        GraphData += csvLine.Length;    // Progress bar
                                        LogRowNumber++;
                                    }
                                    catch { }
                                }
                            }                                    
                        }
                        catch
                        { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the panel and the error text. Execution then continues below, so
                // StopDateTime is still assigned from whatever was read before the failure.
                GraphBarVis = Visibility.Collapsed;
                SelectDataVisibility = Visibility.Visible;
                System.Windows.MessageBox.Show(ex.Message);
            }

            // Runs after a success and after a caught error alike; StopDateTime is written only
            // here, which also sets CommonResources.StopGraphTime.
            StopDateTime = Loc_StopDateTime;
            GraphBarVis = Visibility.Collapsed;
            SelectDataVisibility = Visibility.Visible;
        }        
        #endregion Relative Commands Methods
    }
}
