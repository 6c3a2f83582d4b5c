/*
 * Drives a ZedGraph chart of live converter readings and lets the user record them to a delimited
 * file, reload such recordings, or import log files filtered by a time range. Live data arrives
 * through PropertyChanged events of TargetVariablesFields. UpdateGraphData throttles these to one
 * point per board read, appends it to every curve and, while CommonResources.GraphRecording is
 * set, writes it as a row to saveFilePath. Three one-second DispatcherTimers run alongside:
 * RefreshTimer rewrites the max/min/delta labels, RecordTimer blinks the record mark and closes a
 * recording once the flag drops, and ImportFileTimer starts an import when
 * CommonResources.ImportGraphDataOk turns true. The static flags AcquireEnabled, GraphStarted,
 * GraphLoaded and RecordingPaused, together with the button enable states, form the live, paused,
 * recording and loaded states that the click handlers move between.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft;
using System.Reflection;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Timers;
using System.Globalization;

using Garvavan.Protocols.StdCommands;
using ZedGraph;
using System.Configuration;
using Microsoft.Win32;
using System.Windows.Media;

using WPFLocalizeExtension.Engine;

namespace MC406_user_interface
{
    /// <summary>
    /// Logica di interazione per GraphTabPage.xaml
    /// </summary>
    public partial class GraphTabPage : UserControl
    {
        /*Timer and variables for refresh screen graph*/
        /*------------------------------------------------------*/
        public DispatcherTimer RecordTimer = new DispatcherTimer();
        /// <summary>
        /// Ticks every second from InitGraph onward to rewrite the max/min/delta labels.
        /// LoadGraphFromFile and ImportGraphFromFile stop it so the labels they set at the end
        /// stay, and GraphStart starts it again.
        /// </summary>
        public DispatcherTimer RefreshTimer = new DispatcherTimer();
        /// <summary>
        /// Polls once per second for the import confirmation flag. Nothing in this class stops it,
        /// so an import can start whatever state the graph is in.
        /// </summary>
        public DispatcherTimer ImportFileTimer = new DispatcherTimer();

        /*Graph Controls*/
        public static bool GraphStarted;
        /// <summary>
        /// Gate for UpdateGraphData: while false, no points are plotted and no rows are recorded.
        /// Pause, zoom-out with a time window, load and import clear it. GraphStart, resuming a
        /// paused recording and starting a recording set it.
        /// </summary>
        public static bool AcquireEnabled;
        /// <summary>
        /// Set only when Pause is pressed during a recording; graphRec_Click then treats the next
        /// Rec press as a resume rather than a stop.
        /// </summary>
        public static bool RecordingPaused;
        public static bool RecordingOn;
        /// <summary>
        /// True after a file was loaded or imported; GraphStart uses it to clear the file's curves
        /// before live points resume.
        /// </summary>
        public static bool GraphLoaded;

        public char LogsDelimiter;

        /// <summary>
        /// These six flags hold the user's curve choice apart from each curve's IsVisible, so
        /// ShowSelectedCurve can reapply the choice after a start, a load or a selection change.
        /// Being static, they are shared by every GraphTabPage instance.
        /// </summary>
        public static bool flowMSCurveVisible;
        public static bool flowTUCurveVisible;
        public static bool flowPERCCurveVisible;
        public static bool tempT1CurveVisible;
        public static bool tempT2CurveVisible;
        public static bool pressureCurveVisible;
        /// <summary>
        /// When true, the next accepted live point pins the X axis start and GraphStartTime.
        /// InitGraph sets it, GraphStart sets it again after a load, and graphRestart_Click sets it
        /// too.
        /// </summary>
        public static bool GraphFirstPoint;
        /// <summary>
        /// Running extremes of the primary value: the TU flow rate for live and reloaded data, or
        /// the chosen column for imports. They are zeroed on a reset, and the first point after
        /// MaxFlow/MinFlow is emptied seeds them again.
        /// </summary>
        public static float MaxFlowValue;
        public static float MinFlowValue;
        /// <summary>
        /// Always recomputed as MaxFlowValue minus MinFlowValue after each point.
        /// </summary>
        public static float DeltaFlowValue;
        public static float FullScaleValue;

        /// <summary>
        /// Cleared only when RecordTimer_Tick stops the connection at the end of a recording.
        /// GraphStart and restartConn_Click restart the connection and set it back.
        /// </summary>
        private bool ConnEnabled;
        public bool ConnDisabled
        {
            get
            {
                return !ConnEnabled;
            }
        }
        /*Record*/
        private bool RecordCircleShow;
        /// <summary>
        /// Elapsed recording time, recomputed from StartTime on each RecordTimer tick while
        /// recording.
        /// </summary>
        public TimeSpan RecTimer;

        /*open logs file*/
        public string OpenedGraph = string.Empty;
        /// <summary>
        /// Longest integer part, in characters before the dot, for which AccUnitConverter keeps
        /// decimals; longer integer parts are cut at the dot. FlowMaxDigit plays the same role in
        /// FlowUnitConverter.
        /// </summary>
        public int TotalizerMaxDigit = 8;
        public int FlowMaxDigit = 5;

        /*Recording and Loading*/
        public int samplingRate;
        /// <summary>
        /// Position 1 to 4 in the cycle that thins recorded rows by samplingPercentSet;
        /// graphRec_Click resets it to 1 when a recording starts.
        /// </summary>
        public static int samplingCount;

        /*Clocks*/
        public static double GraphStartTime;
        /// <summary>
        /// Time of the last accepted live point. Its default DateTime.MinValue lets the first event
        /// through the throttle in UpdateGraphData.
        /// </summary>
        private DateTime LastGraphPoint;
        /// <summary>
        /// Width in minutes of the scrolling time window, taken from the GraphTimeInterval slider;
        /// 0 keeps the X axis start fixed so all history stays in view. GraphStartTime holds the
        /// ticks of the first plotted point as a double and is turned back into a DateTime when the
        /// window is computed.
        /// </summary>
        public static double GInterval;

        /*Flow simulation Test*/
        private bool FlowSimdirection;
        /// <summary>
        /// State of the random walk in GraphTU_Simulation: FlowTU_Value is the last simulated
        /// value, and FlowSimdirection is the direction of the next in-range step.
        /// </summary>
        private float FlowTU_Value;

        /*Graph*/
        private GraphPane readingsPane;
        /// <summary>
        /// One curve per measured quantity, each backed by its own PointPairList. In live mode
        /// MaxFlow, MinFlow and FullScale get a point at every sample, so these reference lines
        /// span the same time range as the data. During imports flowTUCurve carries the chosen
        /// column and flowMSCurve the negative totalizer.
        /// </summary>
        private LineItem flowMSCurve;
        private LineItem flowTUCurve;
        private LineItem flowPERCCurve;
        private LineItem TempT1Curve;
        private LineItem TempT2Curve;
        private LineItem PressureCurve;
        private LineItem MaxFlow;
        private LineItem MinFlow;
        private LineItem FullScale;

        //Culture
        public CultureInfo graphCulture = new CultureInfo("en-US");
        /// <summary>
        /// Used for the dates and numbers of graph and log files, so those parse the same whatever
        /// the user's regional settings.
        /// </summary>
        public CultureInfo graphInvariantCulture = CultureInfo.InvariantCulture;

        /// <summary>
        /// InitGraph needs the XAML controls created by InitializeComponent, and it ends by
        /// entering live mode, so the pane, curves and event subscriptions exist before any reading
        /// is handled. InitGraphTime fills the recording-time and sampling lists afterwards.
        /// </summary>
        public GraphTabPage()
        {
            InitializeComponent();
            this.DataContext = new GraphViewModel();
            InitGraph();
            InitGraphTime();

            // InitSkin is called before the brand colour fields are read; the resulting brush is
            // applied to four buttons.
            Skin.Instance.InitSkin();
            Brush buttonsBackground = new SolidColorBrush(Color.FromArgb(Skin.Instance.BrandMainColorAlfa, Skin.Instance.BrandMainColorRed, Skin.Instance.BrandMainColorGreen, Skin.Instance.BrandMainColorBlue));
            ResetMaxMin.Background = buttonsBackground;
            FlowTUbox.Background = buttonsBackground;
            FlowMSbox.Background = buttonsBackground;
            FlowPERbox.Background = buttonsBackground;
        }

        /// <summary>
        /// Planned recording length in seconds. It is also the maximum of loadingBar, which
        /// RecordTimer_Tick advances by one each second.
        /// </summary>
        public double RecordTimeSec;
        /// <summary>
        /// File chosen in graphRec_Click. graphRec_Click writes its header, and UpdateGraphData
        /// appends one row per kept sample.
        /// </summary>
        public string saveFilePath;
        /// <summary>
        /// Unit text appended to the max, min and delta labels at the end of an import. It is set
        /// per import type and, for temperatures, per row.
        /// </summary>
        public string FlowUnit;

        /*TIMER*/
        public double graphTimeSet;
        /// <summary>
        /// graphTimeSet (hours) and graphTimeSetMin (minutes) come from the two combo boxes and
        /// together set StopTime; with both at 0 a recording cannot start. samplingPercentSet is
        /// 100, 75, 50 or 25.
        /// </summary>
        public double graphTimeSetMin;
        public int samplingPercentSet;
        /// <summary>
        /// Recording bounds. UpdateGraphData ends the recording on the first accepted point at or
        /// after StopTime, so the end falls on a sample rather than exactly at StopTime.
        /// </summary>
        public DateTime StartTime;
        public DateTime StopTime;

        //Units
        private const double UT_ml = 1000;//ml
        private const double UT_l = 1;//l
        private const double UT_m3 = 0.001;//m³
        private const double UT_Ml = 0.000001;//Ml

        private const double UT_gal = 0.264172;//gal

        private const double UT_ft3 = 0.0353147;//ft³
        private const double UT_bbl = 0.0062898107;//bbl
        private const double UT_aft = 0.0000008107085;//af
        private const double UT_ain = 0.0000097285582;//ain

        public double kUT;
        public double kTB;
        public const double PGRECO = 3.1415926535897932384626433832795;

        /// <summary>
        /// Builds the pane, curves and control states, subscribes to live data, starts the refresh
        /// and import timers, and finally calls GraphStart. It runs once, from the constructor;
        /// each further call would add another set of curves and another subscription to the four
        /// events.
        /// </summary>
        private void InitGraph()
        {
            readingsPane = this.graphControl.GraphPane;

            GraphFirstPoint = true;
            // The X axis starts at the current time until the first point arrives and
            // UpdateGraphData moves it.
            XDate xdate = new XDate(DateTime.Now);

            readingsPane.XAxis.Title.Text = "Time";
            // Values on the Date axis are XDate doubles; the format shows month, day and time to
            // the second.
            readingsPane.XAxis.Type = AxisType.Date;
            readingsPane.XAxis.Scale.Format = "MMM dd HH:mm:ss";
            readingsPane.XAxis.MajorGrid.IsVisible = true;
            readingsPane.XAxis.Scale.Min = xdate;

            readingsPane.YAxis.Title.Text = "Values";
            readingsPane.YAxis.Scale.MajorStepAuto = true;
            readingsPane.YAxis.Scale.MinorStepAuto = true;
            readingsPane.YAxis.MajorGrid.IsVisible = true;
            readingsPane.YAxis.Scale.MaxAuto = true;
            readingsPane.YAxis.Scale.MinAuto = true;
            readingsPane.YAxis.Scale.MagAuto = true;
            readingsPane.YAxis.Scale.FormatAuto = true;
            readingsPane.YAxis.CrossAuto = true;
            readingsPane.YAxis.Type = AxisType.Linear;

            readingsPane.Title.Text = "Realtime Graph";

            /*Create lines*/
            flowMSCurve = readingsPane.AddCurve("Flow rate [m/s]", new PointPairList(), System.Drawing.Color.Red, SymbolType.None);
            // Each curve starts empty and hidden, with a 75-alpha fill of its line colour; the
            // small legend swatches get matching brushes. ShowSelectedCurve later decides
            // visibility from the static flags.
            flowMSCurve.IsVisible = false;
            flowMSCurve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 210, 35, 43));
            msCurveColor.Fill = Brushes.Red;

            flowTUCurve = readingsPane.AddCurve("Flow rate tu", new PointPairList(), System.Drawing.Color.Blue, SymbolType.None);
            flowTUCurve.IsVisible = false;
            flowTUCurve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 0, 105, 180));
            tuCurveColor.Fill = Brushes.Blue;

            flowPERCCurve = readingsPane.AddCurve("Flow rate [ % ]", new PointPairList(), System.Drawing.Color.Yellow, SymbolType.None);
            flowPERCCurve.IsVisible = false;
            flowPERCCurve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 255, 203, 6));
            perCurveColor.Fill = Brushes.Yellow;

            TempT1Curve = readingsPane.AddCurve("Temperature T1 [°C]", new PointPairList(), System.Drawing.Color.BlueViolet, SymbolType.None);
            TempT1Curve.IsVisible = false;
            TempT1Curve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 138, 43, 226));
            TempT1curveColor.Fill = new SolidColorBrush(Color.FromArgb(75, 138, 43, 226));

            TempT2Curve = readingsPane.AddCurve("Temperature T2 [°C]", new PointPairList(), System.Drawing.Color.LawnGreen, SymbolType.None);
            TempT2Curve.IsVisible = false;
            TempT2Curve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 124, 252, 0));
            TempT2curveColor.Fill = new SolidColorBrush(Color.FromArgb(75, 124, 252, 0));

            PressureCurve = readingsPane.AddCurve("Pressure [bar]", new PointPairList(), System.Drawing.Color.DarkSlateGray, SymbolType.None);
            PressureCurve.IsVisible = false;
            PressureCurve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 47, 79, 79));
            PressureCurveColor.Fill = new SolidColorBrush(Color.FromArgb(75, 47, 79, 79));

            // The reference lines start hidden with their legend entries off; the Show checkboxes
            // toggle them.
            MaxFlow = readingsPane.AddCurve("Max Flow", new PointPairList(), System.Drawing.Color.DarkGreen, SymbolType.None);
            MinFlow = readingsPane.AddCurve("Min Flow", new PointPairList(), System.Drawing.Color.DarkRed, SymbolType.None);
            FullScale = readingsPane.AddCurve("Full Scale", new PointPairList(), System.Drawing.Color.Red, SymbolType.None);

            MaxFlow.IsVisible = false;
            MaxFlow.Label.IsVisible = false;
            ShowMaxValue.IsChecked = false;
            MaxFlow.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            MaxFlowValue = 0;

            MinFlow.IsVisible = false;
            MinFlow.Label.IsVisible = false;
            ShowMinValue.IsChecked = false;
            MinFlow.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            MinFlowValue = 0;
            DeltaFlowValue = 0;

            FullScale.IsVisible = false;
            FullScale.Label.IsVisible = false;
            ShowFullScale.IsChecked = false;
            FullScale.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            FullScale.Line.Width = 1.7f;
            FullScaleValue = 0;

            // Fill on and point symbols off match the state InitGraph has just given the curves.
            FillCurves.IsChecked = true;
            ShowPoints.IsChecked = false;

            flowMSCurve.Label.IsVisible = false;
            flowTUCurve.Label.IsVisible = false;
            flowPERCCurve.Label.IsVisible = false;
            TempT1Curve.Label.IsVisible = false;
            TempT2Curve.Label.IsVisible = false;
            PressureCurve.Label.IsVisible = false;

            // In live mode RealTimeTU is shown. GraphTU, the unit read from a loaded file, is
            // shown only after a load.
            RealTimeTU.Visibility = Visibility.Visible;
            GraphTU.Visibility = Visibility.Hidden;
            FlowMSLabel.Visibility = Visibility.Visible;
            FlowTULabel.Visibility = Visibility.Visible;
            FlowPERLabel.Visibility = Visibility.Visible;

            FlowBox.Visibility = Visibility.Visible;
            FlowMSbox.Visibility = Visibility.Hidden;
            FlowTUbox.Visibility = Visibility.Visible;
            FlowPERbox.Visibility = Visibility.Hidden;

            ResetMaxMin.Visibility = Visibility.Visible;
            ShowFullScale.Visibility = Visibility.Visible;
            SelectUnit.Visibility = Visibility.Visible;
            Settings.Visibility = Visibility.Visible;
            GraphInterval.Visibility = Visibility.Visible;

            // Refresh and AxisChange let the empty pane lay out its axes before data arrives.
            this.graphControl.Refresh();
            this.graphControl.AxisChange();

            /*Handling the data*/
            TargetVariablesFields.Instance.FlowRateTU.PropertyChanged += UpdateGraphData;
            // Four sources fire PropertyChanged into the same handler. That handler ignores
            // property names other than Value, and it ignores the extra events that come from the
            // same read.
            TargetVariablesFields.Instance.TemperatureT1.PropertyChanged += UpdateGraphData;
            TargetVariablesFields.Instance.TemperatureT2.PropertyChanged += UpdateGraphData;
            TargetVariablesFields.Instance.PressureProbe.PropertyChanged += UpdateGraphData;

            /*Vars*/
            FlowSimdirection = true;
            FlowTU_Value = 0;

            graphControl.IsShowHScrollBar = false;
            graphControl.IsShowVScrollBar = false;
            graphControl.IsAutoScrollRange = true;

            /*Graph Controls*/
            AcquireEnabled = true;
            // Initial state before GraphStart: acquisition is allowed, nothing is recording, and
            // the connection counts as running, so GraphStart will not call
            // ConnectionManager.Start.
            GraphStarted = false;
            GraphLoaded = false;
            CommonResources.Instance.GraphRecording = false;
            RecordingPaused = false;
            RecordingOn = false;
            ConnEnabled = true;

            /*rec circle visibility*/
            RecordCircle.Visibility = Visibility.Hidden;
            RecordCircleShow = false;

            /*Button Visibility*/
            graphStart.IsEnabled = false;
            // Button states for live mode; GraphStart sets the same set again.
            graphPause.IsEnabled = true;
            graphStop.IsEnabled = false;
            graphRec.IsEnabled = true;
            graphLoad.IsEnabled = true;
            graphImport.IsEnabled = true;
            graphRestart.IsEnabled = true;

            // By default, when a recording ends other than by the Stop button, RecordTimer_Tick
            // stops the connection. restartConn stays collapsed until that happens.
            closeConnStop.IsChecked = true;
            restartConn.Visibility = Visibility.Collapsed;

            /*Recording Setting Defaults*/
            graphTimeSet = 0;
            recordDataBox.IsEnabled = false;
            StartLoadRecTime.Content = "";
            StopLoadRecTime.Content = "";

            /*Timer Rec*/
            RecordTimer.Tick += new EventHandler(RecordTimer_Tick);
            // The record timer is wired but idle; graphRec_Click starts it when a recording
            // begins.
            RecordTimer.Interval = new TimeSpan(0, 0, 1);
            RecordTimer.Stop();

            RefreshTimer.Tick += new EventHandler(RefreshTimer_Tick);
            RefreshTimer.Interval = new TimeSpan(0, 0, 1);
            RefreshTimer.Start();

            /*Timer Import file*/
            ImportFileTimer.Tick += new EventHandler(ImportFileTimer_Tick);
            ImportFileTimer.Interval = new TimeSpan(0, 0, 1);
            ImportFileTimer.Start();

            /*Label*/
            graphStateBox.Content = "STOP";

            /*Graph Box*/
            graphControlsBox.Visibility = Visibility.Visible;
            recordDataBox.Visibility = Visibility.Hidden;

            // A slider value of 0 means no time window; the label shows the value followed by the
            // localized unit text.
            GraphTimeInterval.Value = 0;
            GraphTimeIntervalValue.Content = GraphTimeInterval.Value.ToString() + " " + LocalizeDictionary.Instance.GetLocalizedObject("graphTimWinUnit", null, LocalizeDictionary.Instance.Culture).ToString();
            GInterval = 0;
            // Default selection: the TU flow curve, with flow selected and no temperature or
            // pressure curves.
            tuSelect.IsChecked = true;
            FlowSelect.IsChecked = true;
            TempT1Selected.IsChecked = false;
            TempT2Selected.IsChecked = false;
            PressureSelected.IsChecked = false;
            // Switches straight into live mode, so the page plots as soon as data arrives.
            GraphStart();
        }

        /// <summary>
        /// Returns the text between the first '[' and the following ']'. For "Litres [l]", the
        /// lookbehind and lookahead leave "l" in group 1. Without brackets the match fails and
        /// group 1's Value is empty. Null or empty input returns null, which concatenates as
        /// nothing.
        /// </summary>
        private string DescriptionToUnit(string val)
        {
            if (string.IsNullOrEmpty(val)) return null;
            Regex regex = new Regex("(?<=\\[)(.*?)(?=\\])");
            Match m = regex.Match(val);
            return m.Groups[1].Value;
        }

        /// <summary>
        /// Prefixes the max, min and delta strings kept in CommonResources with a unit built from
        /// the tech-unit and time-base descriptions; for example "[m³]" and "[h]" give "m³/h".
        /// RefreshTimer runs this every second, so in live mode the labels follow the latest
        /// extremes.
        /// </summary>
        public void WriteMinMaxLabels()
        {
            MaxValueLabel.Content = CommonResources.Instance.FlowMaxStr + " " + DescriptionToUnit(TargetVariablesFields.Instance.FlowrateTechUnit.ValAsString) + "/" + DescriptionToUnit(TargetVariablesFields.Instance.FlowrateTimeBase.ValAsString);
            MinValueLabel.Content = CommonResources.Instance.FlowMinStr + " " + DescriptionToUnit(TargetVariablesFields.Instance.FlowrateTechUnit.ValAsString) + "/" + DescriptionToUnit(TargetVariablesFields.Instance.FlowrateTimeBase.ValAsString);
            DeltaValueLabel.Content = CommonResources.Instance.FlowDeltaStr + " " + DescriptionToUnit(TargetVariablesFields.Instance.FlowrateTechUnit.ValAsString) + "/" + DescriptionToUnit(TargetVariablesFields.Instance.FlowrateTimeBase.ValAsString);
        }
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            WriteMinMaxLabels();
        }
        /// <summary>
        /// Runs once per second while recording. Toggling RecordCircle on each tick makes it blink
        /// with a two-second period. The same tick notices when GraphRecording has been cleared and
        /// performs the end-of-recording steps. The flag can be cleared by UpdateGraphData at
        /// StopTime or on a write error, by the Rec button, or by GraphStart and the loaders.
        /// </summary>
        private void RecordTimer_Tick(object sender, EventArgs e)
        {
            if (RecordCircleShow)
            {
                RecordCircle.Visibility = Visibility.Hidden;
                RecordCircleShow = false;
            }
            else
            {
                RecordCircle.Visibility = Visibility.Visible;
                RecordCircleShow = true;
            }

            // The end branch stops the timer itself, so it runs only once per recording.
            if (CommonResources.Instance.GraphRecording == false)
            {
                graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("graphStateRecEnd", null, LocalizeDictionary.Instance.Culture).ToString();
                RecordTimer.Stop();
                RecordCircle.Visibility = Visibility.Hidden;
                RecordCircleShow = false;
                // With closeConnStop ticked, the connection is stopped and restartConn is shown;
                // GraphStart or restartConn_Click restarts it.
                if (closeConnStop.IsChecked == true)
                {
                    ConnEnabled = false;
                    ConnectionManager.Instance.Stop();
                    restartConn.Visibility = Visibility.Visible;
                }
                graphTime.IsEnabled = true;
                graphTimeMin.IsEnabled = true;
                samplingPercent.IsEnabled = true;
                SelectUnit.IsEnabled = true;

                graphStart.IsEnabled = false;
                graphPause.IsEnabled = true;
                graphStop.IsEnabled = false;
                graphRec.IsEnabled = true;
                graphLoad.IsEnabled = true;
                graphImport.IsEnabled = true;
                graphRestart.IsEnabled = true;

                loadingBar.Visibility = Visibility.Collapsed;
            }

            else {
                // loadingBar.Maximum is RecordTimeSec, so one step per tick fills the bar over the
                // planned length.
                loadingBar.Value += 1;
                RecTimer = (System.DateTime.Now - StartTime);
                graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("graphStateRecord", null, LocalizeDictionary.Instance.Culture).ToString();
                // Elapsed time is shown as hours:minutes.seconds; 1 h 2 min 3 s shows as 01:02.03.
                graphStateBox.Content = graphStateBox.Content + " " + RecTimer.ToString(@"hh\:mm\.ss");
            }
        }

        /// <summary>
        /// Turns one board read into one point on every curve. It updates the extremes and the X
        /// range, redraws, and while recording appends a row to the file. GraphTU_Value is read
        /// before the filter, so every TU-dependent step of the call uses the same value.
        /// </summary>
        private void UpdateGraphData(object sender, PropertyChangedEventArgs e)
        {
            float GraphTU_Value = TargetVariablesFields.Instance.FlowRateTU.Value;

            // The four variables change in the same read of the board: the first change of a read
            // adds the points and the record row, the others of that read are skipped.
            if (e.PropertyName == "Value" && AcquireEnabled && (DateTime.Now - LastGraphPoint).TotalMilliseconds >= ConnectionManager.Instance.WorkingInterval / 2)
            {
                // LastGraphPoint is stamped only after the test passes. With a WorkingInterval of
                // 1000, compared against TotalMilliseconds, the next point is accepted only 500 ms
                // or more later, so the other events of the same read fall inside the gap.
                LastGraphPoint = DateTime.Now;
                XDate xdate = new XDate(LastGraphPoint);
                // The TU curve's legend follows the current unit settings on every point.
                flowTUCurve.Label.Text = "Flow rate [ " + CommonResources.Instance.ParDescriptionToUnitConverter(TargetVariablesFields.Instance.FlowrateTechUnit.ValAsString) + "/" +
                CommonResources.Instance.ParDescriptionToUnitConverter(TargetVariablesFields.Instance.FlowrateTimeBase.ValAsString) + " ]";

                // The first point after a clear pins the axis start and records GraphStartTime in
                // ticks.
                if (GraphFirstPoint)
                {
                    readingsPane.XAxis.Scale.Min = xdate;
                    GraphFirstPoint = false;
                    GraphStartTime = xdate.DateTime.Ticks;
                }
                else if (GInterval != 0)
                {
                    // Scrolling window: once GInterval minutes have passed since GraphStartTime,
                    // the axis start follows now minus the window. With GInterval 5 and a start at
                    // 10:00, a point at 10:06 moves the start to 10:01. The (int) cast drops
                    // fractions of a minute from the subtracted span only.
                    DateTime graphStart = new DateTime((long)GraphStartTime);
                    if (DateTime.Now.CompareTo(graphStart.AddMinutes(GInterval)) > 0)
                    {
                        readingsPane.XAxis.Scale.Min = new XDate(DateTime.Now.Subtract(new TimeSpan(0, (int)GInterval, 0)));
                    }
                }
                else {
                    // Without a window, the start is set back to GraphStartTime, so returning the
                    // slider to 0 brings the whole history back into view.
                    DateTime graphStart = new DateTime((long)GraphStartTime);
                    readingsPane.XAxis.Scale.Min = new XDate(graphStart);
                }
                // Every curve gets a point even while hidden, so making a curve visible later
                // shows its full history.
                flowMSCurve.AddPoint(xdate, TargetVariablesFields.Instance.FlowRateMS.Value);
                flowTUCurve.AddPoint(xdate, GraphTU_Value);
                flowPERCCurve.AddPoint(xdate, TargetVariablesFields.Instance.FlowRatePERC.Value);
                TempT1Curve.AddPoint(xdate, TargetVariablesFields.Instance.TemperatureT1.Value);
                TempT2Curve.AddPoint(xdate, TargetVariablesFields.Instance.TemperatureT2.Value);
                PressureCurve.AddPoint(xdate, TargetVariablesFields.Instance.PressureProbe.Value);

                //max min value
                if (MaxFlow.Points.Count == 0)
                {
                    // An empty MaxFlow list marks the first point since a clear or ResetMaxMin, so
                    // the current value seeds the maximum instead of being compared with an old
                    // one. FlowMaxStr copies FlowTUStr whenever the maximum changes.
                    MaxFlowValue = GraphTU_Value;
                    CommonResources.Instance.FlowMaxStr = CommonResources.Instance.FlowTUStr;
                }
                if (MaxFlowValue < GraphTU_Value)
                {
                    MaxFlowValue = GraphTU_Value;
                    CommonResources.Instance.FlowMaxStr = CommonResources.Instance.FlowTUStr;
                }
                // Adding the running maximum at each time gives a step line that only rises;
                // values 3, 5, 4 plot as 3, 5, 5.
                MaxFlow.AddPoint(xdate, MaxFlowValue);

                if (MinFlow.Points.Count == 0)
                {
                    // The minimum follows the same seeding rule; values 3, 5, 2 plot as 3, 3, 2.
                    MinFlowValue = GraphTU_Value;
                    CommonResources.Instance.FlowMinStr = CommonResources.Instance.FlowTUStr;
                }
                if (MinFlowValue > GraphTU_Value)
                {
                    MinFlowValue = GraphTU_Value;
                    CommonResources.Instance.FlowMinStr = CommonResources.Instance.FlowTUStr;
                }
                MinFlow.AddPoint(xdate, MinFlowValue);
                DeltaFlowValue = MaxFlowValue - MinFlowValue;
                // The delta string is formatted by FlowUnitConverter to the device's flow decimal
                // count.
                CommonResources.Instance.FlowDeltaStr = FlowUnitConverter(DeltaFlowValue);

                // FullScale follows CommonResources.FlowFullScale at each point, so a change of
                // full scale shows as a step.
                FullScale.AddPoint(xdate, CommonResources.Instance.FlowFullScale);

                // The axis end follows the newest point; AxisChange recomputes the scales and
                // Invalidate schedules the repaint.
                readingsPane.XAxis.Scale.Max = xdate;

                this.graphControl.AxisChange();
                this.graphControl.Invalidate();

                if (CommonResources.Instance.GraphRecording == true)
                {
                    try
                    {
                        // The file is opened and closed for each row, so rows already written are
                        // on disk even if the recording is cut short.
                        using (StreamWriter writer = File.AppendText(saveFilePath))
                        {
                            // Thinning: SamplingSkip is 4, 3, 2 or 1 for 100, 75, 50 or 25
                            // percent, and samplingCount cycles 1, 2, 3, 4. A row is written when
                            // samplingCount is at most SamplingSkip. At 50 % that writes accepted
                            // points 1 and 2 of every four and skips 3 and 4.
                            int SamplingSkip = samplingPercentSet / 25;
                            /*save only data count = 100% or 75% or 50% or 25%*/
                            if (samplingCount <= SamplingSkip)
                            {
                                // The row layout matches the header from WriteGraphHeader:
                                // invariant date, then m/s, TU, %, T1, T2 and pressure. Commas
                                // become dots so LoadGraphFromFile can parse the values with the
                                // invariant culture.
                                writer.WriteLine(String.Join(Convert.ToString(CommonResources.Instance.GraphSeparator), DateTime.Now.ToString(graphInvariantCulture),
                                    TargetVariablesFields.Instance.FlowRateMS.ValAsString.Replace(",", "."),
                                    TargetVariablesFields.Instance.FlowRateTU.ValAsString.Replace(",", "."),
                                    TargetVariablesFields.Instance.FlowRatePERC.ValAsString.Replace(",", "."),
                                    TargetVariablesFields.Instance.TemperatureT1.ValAsString.Replace(",", "."),
                                    TargetVariablesFields.Instance.TemperatureT2.ValAsString.Replace(",", "."),
                                    TargetVariablesFields.Instance.PressureProbe.ValAsString.Replace(",", ".")
                                ));
                            }
                            // The counter wraps from 4 back to 1 after the write decision.
                            samplingCount++;
                            if (samplingCount >= 5) samplingCount = 1;
                        }
                    }

                    catch (Exception err)
                    {
                        // A failed write ends the recording; RecordTimer_Tick performs the end
                        // steps on its next tick.
                        CommonResources.Instance.GraphRecording = false;
                        MessageBox.Show(err.Message);
                    }
                    // This check runs only on accepted points. While paused (AcquireEnabled
                    // false), the recording therefore does not end until acquisition resumes and a
                    // point arrives.
                    if (DateTime.Now.CompareTo(StopTime) >= 0)
                    {
                        CommonResources.Instance.GraphRecording = false;
                    }
                }
            }
        }

        /// <summary>
        /// Produces a random walk for testing without a board. Inside ±FlowFullScale, each call
        /// steps by up to a tenth of full scale, alternating up and down; outside that band it
        /// steps back toward zero. With full scale 100 and a random ratio of 0.4 the step is 4.
        /// When full scale is 0, the value is returned unchanged.
        /// </summary>
        private float GraphTU_Simulation()
        {
            Random newNumber = new Random();
            double randomRatio = newNumber.NextDouble();

            if (CommonResources.Instance.FlowFullScale != 0)
            {
                if (FlowTU_Value <= (float)CommonResources.Instance.FlowFullScale && FlowTU_Value >= -(float)CommonResources.Instance.FlowFullScale)
                {
                    if (FlowSimdirection == true)
                    {
                        FlowTU_Value += (float)(CommonResources.Instance.FlowFullScale * randomRatio) / 10f;
                        FlowSimdirection = false;
                    }
                    else
                    {
                        FlowTU_Value -= (float)(CommonResources.Instance.FlowFullScale * randomRatio) / 10f;
                        FlowSimdirection = true;
                    }
                }
                else if (FlowTU_Value > 0)
                {
                    // Above +full scale the walk turns down, and below -full scale it turns up.
                    // FlowSimdirection is set so that the next in-range step continues away from
                    // the limit.
                    FlowTU_Value -= (float)(CommonResources.Instance.FlowFullScale * randomRatio) / 10f;
                    FlowSimdirection = false;
                }
                else
                {
                    FlowTU_Value += (float)(CommonResources.Instance.FlowFullScale * randomRatio) / 10f;
                    FlowSimdirection = true;
                }
            }
            return FlowTU_Value;
        }

        /// <summary>
        /// Hands both axes back to ZedGraph's automatic scaling and recomputes them. This undoes
        /// manual zoom and the fixed X limits set by UpdateGraphData and the loaders; the next
        /// accepted live point sets those limits again.
        /// </summary>
        public void AutoZoom()
        {
            readingsPane.XAxis.Scale.MinAuto = true;
            readingsPane.XAxis.Scale.MaxAuto = true;
            readingsPane.XAxis.Scale.MajorStepAuto = true;
            readingsPane.XAxis.Scale.MinorStepAuto = true;
            readingsPane.XAxis.Scale.MagAuto = true;
            readingsPane.XAxis.CrossAuto = true;

            readingsPane.YAxis.Scale.MinAuto = true;
            readingsPane.YAxis.Scale.MaxAuto = true;
            readingsPane.YAxis.Scale.MajorStepAuto = true;
            readingsPane.YAxis.Scale.MinorStepAuto = true;
            readingsPane.YAxis.Scale.MagAuto = true;
            readingsPane.YAxis.Scale.FormatAuto = true;
            readingsPane.YAxis.CrossAuto = true;

            this.graphControl.AxisChange();
            this.graphControl.Refresh();
        }

        /// <summary>
        /// Makes the m/s curve the only flow curve. msChecked, tuChecked and percChecked act like
        /// radio buttons over the three flow flags. The null test skips the work when the handler
        /// runs before InitGraph has created the curves.
        /// </summary>
        private void msChecked(object sender, RoutedEventArgs e)
        {
            if (flowMSCurve != null)
            {
                // Nothing changes while FlowSelect is unticked; FlowSelect_Checked later reads
                // msSelect, tuSelect and percSelect.
                if (FlowSelect.IsChecked == true)
                {
                    flowMSCurveVisible = true;
                    flowTUCurveVisible = false;
                    flowPERCCurveVisible = false;

                    FlowMSbox.Visibility = Visibility.Visible;
                    FlowTUbox.Visibility = Visibility.Hidden;
                    FlowPERbox.Visibility = Visibility.Hidden;
                    // The full-scale line is hidden for m/s; tuChecked and percChecked show it
                    // again.
                    ShowFullScale.Visibility = Visibility.Hidden;
                    // With no file loaded, the new choice applies at once in live mode. With a
                    // loaded file, the curves come from that file, so the user is asked whether to
                    // reload it, and LoadGraphFromFile reapplies the flags.
                    if (OpenedGraph.Equals(string.Empty))
                    {
                        if (GraphStarted)
                        {
                            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
                        }
                        graphRec.IsEnabled = true;
                    }
                    else
                    {
                        String question = LocalizeDictionary.Instance.GetLocalizedObject("graphReloadQuestion", null, LocalizeDictionary.Instance.Culture).ToString();
                        String message = LocalizeDictionary.Instance.GetLocalizedObject("graphReloadMessage", null, LocalizeDictionary.Instance.Culture).ToString();

                        if (MessageBox.Show(question, message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        {
                            LoadGraphFromFile(OpenedGraph);
                        }
                    }
                    graphStart.IsEnabled = true;
                    graphLoad.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Clears only the flag and the value box. The curve stays visible until the next
        /// ShowSelectedCurve call, which comes from the Checked handler of the newly chosen curve.
        /// </summary>
        private void msUnchecked(object sender, RoutedEventArgs e)
        {
            if (flowMSCurve != null)
            {
                flowMSCurveVisible = false;
                FlowMSbox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same steps as msChecked for the TU curve, except that the full-scale line stays
        /// available.
        /// </summary>
        private void tuChecked(object sender, RoutedEventArgs e)
        {
            if (flowTUCurve != null)
            {
                if (FlowSelect.IsChecked == true)
                {
                    flowMSCurveVisible = false;
                    flowTUCurveVisible = true;
                    flowPERCCurveVisible = false;

                    FlowMSbox.Visibility = Visibility.Hidden;
                    FlowTUbox.Visibility = Visibility.Visible;
                    FlowPERbox.Visibility = Visibility.Hidden;

                    ShowFullScale.Visibility = Visibility.Visible;

                    if (OpenedGraph.Equals(string.Empty))
                    {
                        if (GraphStarted)
                        {
                            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
                        }
                        graphRec.IsEnabled = true;
                    }
                    else
                    {
                        String question = LocalizeDictionary.Instance.GetLocalizedObject("graphReloadQuestion", null, LocalizeDictionary.Instance.Culture).ToString();
                        String message = LocalizeDictionary.Instance.GetLocalizedObject("graphReloadMessage", null, LocalizeDictionary.Instance.Culture).ToString();

                        if (MessageBox.Show(question, message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        {
                            LoadGraphFromFile(OpenedGraph);
                        }
                    }
                    graphStart.IsEnabled = true;
                    graphLoad.IsEnabled = true;
                }
            }
        }

        private void tuUnchecked(object sender, RoutedEventArgs e)
        {
            if (flowTUCurve != null)
            {
                flowTUCurveVisible = false;
                FlowTUbox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same steps as tuChecked for the percent curve.
        /// </summary>
        private void percChecked(object sender, RoutedEventArgs e)
        {
            if (flowPERCCurve != null)
            {
                if (FlowSelect.IsChecked == true)
                {
                    flowMSCurveVisible = false;
                    flowTUCurveVisible = false;
                    flowPERCCurveVisible = true;

                    FlowMSbox.Visibility = Visibility.Hidden;
                    FlowTUbox.Visibility = Visibility.Hidden;
                    FlowPERbox.Visibility = Visibility.Visible;

                    ShowFullScale.Visibility = Visibility.Visible;

                    if (OpenedGraph.Equals(string.Empty))
                    {
                        if (GraphStarted)
                        {
                            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
                        }
                        graphRec.IsEnabled = true;
                    }
                    else
                    {
                        String question = LocalizeDictionary.Instance.GetLocalizedObject("graphReloadQuestion", null, LocalizeDictionary.Instance.Culture).ToString();
                        String message = LocalizeDictionary.Instance.GetLocalizedObject("graphReloadMessage", null, LocalizeDictionary.Instance.Culture).ToString();

                        if (MessageBox.Show(question, message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        {
                            LoadGraphFromFile(OpenedGraph);
                        }
                    }
                    graphStart.IsEnabled = true;
                    graphLoad.IsEnabled = true;
                }
            }
        }

        private void percUnchecked(object sender, RoutedEventArgs e)
        {
            if (flowPERCCurve != null)
            {
                flowPERCCurveVisible = false;
                FlowPERbox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Applies the six flags to both curve and legend visibility. The method itself does not
        /// redraw; the change appears on the next Invalidate or Refresh, for example from the next
        /// live point or from AutoZoom.
        /// </summary>
        private void ShowSelectedCurve(bool MS, bool TU, bool PER, bool T1, bool T2, bool PRS)
        {
            flowMSCurve.Label.IsVisible = MS;
            flowMSCurve.IsVisible = MS;

            flowTUCurve.Label.IsVisible = TU;
            flowTUCurve.IsVisible = TU;

            flowPERCCurve.Label.IsVisible = PER;
            flowPERCCurve.IsVisible = PER;

            TempT1Curve.Label.IsVisible = T1;
            TempT1Curve.IsVisible = T1;

            TempT2Curve.Label.IsVisible = T2;
            TempT2Curve.IsVisible = T2;

            PressureCurve.Label.IsVisible = PRS;
            PressureCurve.IsVisible = PRS;
        }

        /// <summary>
        /// Enters live mode. It restarts the connection if this page stopped it, restores the live
        /// layout and titles, and clears a loaded file's data so live points do not mix with it. It
        /// also clears GraphRecording, so calling it during a recording ends that recording at the
        /// next RecordTimer tick.
        /// </summary>
        private void GraphStart() {
            if (ConnDisabled)
            {
                ConnEnabled = true;
                ConnectionManager.Instance.Start();
                restartConn.Visibility = Visibility.Collapsed;
            }
            graphControlsBox.Visibility = Visibility.Visible;
            recordDataBox.Visibility = Visibility.Hidden;
            FlowBox.Visibility = Visibility.Visible;
            ResetMaxMin.Visibility = Visibility.Visible;
            ShowFullScale.Visibility = Visibility.Visible;
            SelectUnit.Visibility = Visibility.Visible;
            Settings.Visibility = Visibility.Visible;
            GraphInterval.Visibility = Visibility.Visible;

            readingsPane.Title.Text = "Realtime Graph";
            readingsPane.YAxis.Title.Text = "Values";
            // Imports relabel flowMSCurve as a totalizer curve, so the live label is restored
            // here.
            flowMSCurve.Label.Text = "Flow rate [m/s]";

            AcquireEnabled = true;
            GraphStarted = true;
            // After a load or import, the file's points and extremes are cleared and
            // GraphFirstPoint is set, so the next live point starts a fresh axis.
            if (GraphLoaded)
            {
                MinFlowValue = 0;
                MaxFlowValue = 0;
                DeltaFlowValue = 0;

                flowMSCurve.Clear();
                flowPERCCurve.Clear();
                flowTUCurve.Clear();
                TempT1Curve.Clear();
                TempT2Curve.Clear();
                PressureCurve.Clear();
                MaxFlow.Clear();
                MinFlow.Clear();
                GraphFirstPoint = true;

                GraphLoaded = false;
                SelectUnit.IsEnabled = true;
            }
            CommonResources.Instance.GraphRecording = false;
            RealTimeTU.Visibility = Visibility.Visible;
            GraphTU.Visibility = Visibility.Hidden;
            FlowMSLabel.Visibility = Visibility.Visible;
            FlowTULabel.Visibility = Visibility.Visible;
            FlowPERLabel.Visibility = Visibility.Visible;

            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
            // AutoZoom removes any fixed X range left by a loaded file.
            AutoZoom();
            graphStart.IsEnabled = false;
            graphPause.IsEnabled = true;
            graphStop.IsEnabled = false;
            graphRec.IsEnabled = true;
            graphLoad.IsEnabled = true;
            graphImport.IsEnabled = true;
            graphRestart.IsEnabled = true;

            graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("graphStateRun", null, LocalizeDictionary.Instance.Culture).ToString();
            recordDataBox.IsEnabled = false;
            StartLoadRecTime.Content = "";
            StopLoadRecTime.Content = "";
            StartRecTime.Content = "";
            StopRecTime.Content = "";
            // Restarts the label refresh that loading stopped.
            RefreshTimer.Start();
        }

        private void graphStart_Click(object sender, RoutedEventArgs e)
        {
            GraphStart();
        }

        /// <summary>
        /// Stops acquisition. During a recording it marks the pause so that Rec resumes;
        /// RecordTimer keeps ticking and StopTime is unchanged, so paused time counts toward the
        /// planned length. Outside a recording, Start becomes the resume button.
        /// </summary>
        private void graphPause_Click(object sender, RoutedEventArgs e)
        {
            AcquireEnabled = false;
            if (CommonResources.Instance.GraphRecording == true)
            {
                RecordingPaused = true;
                graphRec.IsEnabled = true;
                graphStart.IsEnabled = false;
                graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("graphStateRecPause", null, LocalizeDictionary.Instance.Culture).ToString();
            }
            else
            {
                SelectUnit.IsEnabled = true;
                graphRec.IsEnabled = false;
                graphStart.IsEnabled = true;
                graphLoad.IsEnabled = true;
                graphImport.IsEnabled = true;
                graphRestart.IsEnabled = false;
                graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("graphStatePause", null, LocalizeDictionary.Instance.Culture).ToString();
            }
            graphPause.IsEnabled = false;
        }

        /// <summary>
        /// Ends a recording after confirmation. It stops RecordTimer itself, so the end branch of
        /// RecordTimer_Tick, including the optional connection stop, does not run on this path.
        /// Acquisition is left as it was.
        /// </summary>
        private void graphStop_Click(object sender, RoutedEventArgs e)
        {
            if (CommonResources.Instance.GraphRecording == true)
                if (MessageBox.Show("Are you sure?", "Stop Recording", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No) return;

            CommonResources.Instance.GraphRecording = false;

            RecordCircle.Visibility = Visibility.Hidden;
            RecordCircleShow = false;

            RecordTimer.Stop();
            graphStart.IsEnabled = false;
            graphLoad.IsEnabled = true;
            graphPause.IsEnabled = true;
            graphStop.IsEnabled = false;
            graphRec.IsEnabled = true;
            graphLoad.IsEnabled = true;
            graphImport.IsEnabled = true;
            graphRestart.IsEnabled = true;
            loadingBar.Visibility = Visibility.Collapsed;
            graphTime.IsEnabled = true;
            graphTimeMin.IsEnabled = true;
            samplingPercent.IsEnabled = true;
            recordDataBox.IsEnabled = false;
            StartLoadRecTime.Content = "";
            StopLoadRecTime.Content = "";
            graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("graphStateRun", null, LocalizeDictionary.Instance.Culture).ToString();
        }

        /// <summary>
        /// Rec has three roles: resume a paused recording, end a running one, or start a new one.
        /// Ending only clears GraphRecording and sets StopRecTime; RecordTimer_Tick finishes the
        /// job on its next tick.
        /// </summary>
        private void graphRec_Click(object sender, RoutedEventArgs e)
        {
            if (CommonResources.Instance.GraphRecording == true) {
                if (RecordingPaused)
                {
                    SelectUnit.IsEnabled = false;
                    graphRec.IsEnabled = false;
                    RecordingPaused = false;
                    AcquireEnabled = true;
                    graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("graphStateRecord", null, LocalizeDictionary.Instance.Culture).ToString();
                }
                else
                {
                    StopRecTime.Content = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm.ss");
                    CommonResources.Instance.GraphRecording = false;
                    SelectUnit.IsEnabled = true;
                    graphTime.IsEnabled = true;
                    graphTimeMin.IsEnabled = true;
                    samplingPercent.IsEnabled = true;
                }
                
                graphStart.IsEnabled = false;
                graphPause.IsEnabled = true;
            }
            else
            {
                // A recording needs a nonzero length from the hour box or the minute box.
                if (graphTimeSet == 0 && graphTimeSetMin == 0)
                {
                    MessageBox.Show("Please Select Recording Time");
                }
                else {
                    AcquireEnabled = true;
                    GraphStarted = true;

                    RealTimeTU.Visibility = Visibility.Visible;
                    GraphTU.Visibility = Visibility.Hidden;
                    FlowMSLabel.Visibility = Visibility.Visible;
                    FlowTULabel.Visibility = Visibility.Visible;
                    FlowPERLabel.Visibility = Visibility.Visible;
                    // Only flow curves whose flag is set are made visible; nothing is hidden here.
                    if (flowMSCurveVisible == true)
                    {
                        flowMSCurve.IsVisible = true; 
                    }
                    if (flowTUCurveVisible == true)
                    {
                        flowTUCurve.IsVisible = true;
                    }
                    if(flowPERCCurveVisible == true)
                    {
                        flowPERCCurve.IsVisible = true;
                    }

                    // The suggested name joins "Graph_", the converter serial number and the
                    // current time as yyyyMMddHHmmss.
                    SaveFileDialog saveDlg = new SaveFileDialog();
                    saveDlg.OverwritePrompt = true;
                    saveDlg.InitialDirectory = CommonResources.Instance.GraphFolder;
                    saveDlg.DefaultExt = "." + CommonResources.Instance.GraphFileType;
                    saveDlg.FileName = "Graph_" + TargetVariablesFields.Instance.ConverterSerialNumber.ValAsString + "_" +System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    saveDlg.Filter = CommonResources.Instance.GraphFileType + " file (*." + CommonResources.Instance.GraphFileType + ")| *." + CommonResources.Instance.GraphFileType + "| All files (*.*)|*.*";
                    if (saveDlg.ShowDialog() == true)
                    {
                        saveFilePath = saveDlg.FileName;

                        // StopTime is StartTime plus the hours plus the minutes. For 2 h and 15
                        // min, RecordTimeSec is 7200 + 900 = 8100, which becomes the loadingBar
                        // maximum.
                        StartTime = System.DateTime.Now;
                        StopTime = StartTime.AddHours(graphTimeSet);
                        StopTime = StopTime.AddMinutes(graphTimeSetMin);
                        RecordTimeSec = (graphTimeSet * 3600) + (graphTimeSetMin * 60);

                        loadingBar.Visibility = Visibility.Visible;
                        loadingBar.IsIndeterminate = false;
                        loadingBar.Value = 1;
                        loadingBar.Maximum = RecordTimeSec;

                        StartRecTime.Content = StartTime.ToString("MM/dd/yyyy HH:mm.ss");
                        StopRecTime.Content = StopTime.ToString("MM/dd/yyyy HH:mm.ss");

                        try
                        {
                            // new StreamWriter creates or overwrites the file and writes the five
                            // header lines; UpdateGraphData appends rows after them. A failure
                            // here only shows a message, and the steps below still run and start
                            // the recording.
                            using (StreamWriter writer = new StreamWriter(saveFilePath))
                            {
                                WriteGraphHeader(writer);
                            }
                        }

                        catch (Exception err)
                        {
                            MessageBox.Show(err.Message);
                        }

                        SelectUnit.IsEnabled = false;
                        graphStart.IsEnabled = false;
                        graphPause.IsEnabled = true;
                        graphStop.IsEnabled = true;
                        graphRec.IsEnabled = false;
                        graphLoad.IsEnabled = false;
                        graphImport.IsEnabled = false;
                        graphRestart.IsEnabled = false;
                        graphTime.IsEnabled = false;
                        graphTimeMin.IsEnabled = false;
                        samplingPercent.IsEnabled = false;

                        // The thinning cycle starts at 1, so the first accepted point is written
                        // whenever samplingPercentSet is at least 25.
                        samplingCount = 1;
                        // GraphRecording is set after the header has been written, so the header
                        // is in place before UpdateGraphData appends rows.
                        CommonResources.Instance.GraphRecording = true;

                        RecordTimer.Start();
                        graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("graphStateRecord", null, LocalizeDictionary.Instance.Culture).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the five lines LoadGraphFromFile expects. First comes the separator alone, whose
        /// first character the loader takes as the delimiter. Then come the converter, sensor and
        /// creation lines, which the loader skips. Last is the column header, whose third field is
        /// the flow unit shown after loading. Firmware version and revision are zero-padded to two
        /// digits, so 3 becomes 03.
        /// </summary>
        private void WriteGraphHeader(StreamWriter writer)
        {
            TargetVariablesFields target = TargetVariablesFields.Instance;

            writer.WriteLine("" + CommonResources.Instance.GraphSeparator + "");
            writer.WriteLine("Converter {0} [s/n:{1}] [fw v.{2}.{3}].", target.DeviceName.ValAsString, target.ConverterSerialNumber.ValAsString, target.FwVersion.Value.ToString("D2"), target.FwRevision.Value.ToString("D2"));
            writer.WriteLine("Sensor {0} [s/n:{1}].", target.SensorModel.ValAsString, target.SensorId.ValAsString);

            // Version.ToString(3) keeps major, minor and build.
            writer.WriteLine("File created on {0} by {1} v.{2}.", DateTime.Now, Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
            writer.WriteLine("Date" + CommonResources.Instance.GraphSeparator + "m/s" + CommonResources.Instance.GraphSeparator + CommonResources.Instance.ParDescriptionToUnitConverter(target.FlowrateTechUnit.ValAsString) + "/" +
                CommonResources.Instance.ParDescriptionToUnitConverter(target.FlowrateTimeBase.ValAsString)+ CommonResources.Instance.GraphSeparator + "%" + CommonResources.Instance.GraphSeparator + "T1 [°C]" +
                CommonResources.Instance.GraphSeparator + "T2 [°C]" + CommonResources.Instance.GraphSeparator + "Pressure [bar]");
        }

        /// <summary>
        /// Remembers the chosen file in OpenedGraph so that a later flow-curve change can reload
        /// it, then starts the load. LoadGraphFromFile is async void and returns here at its first
        /// await that does not complete at once, so the lines after the call can run while the file
        /// is still being read.
        /// </summary>
        private void graphLoad_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.InitialDirectory = CommonResources.Instance.GraphFolder;
            openDlg.DefaultExt = "." + CommonResources.Instance.GraphFileType;
            openDlg.Filter = "Graph Files(*.csv;*.txt)|*.csv;*.txt|All files(*.*)|*.*";
            if (openDlg.ShowDialog() == true)
            {
                OpenedGraph = (openDlg.FileName);
                LoadGraphFromFile(OpenedGraph);
                loadingBar.Visibility = Visibility.Visible;
                loadingBar.IsIndeterminate = true;
                OpenedFileName.Content = System.IO.Path.GetFileName(OpenedGraph);
                readingsPane.Title.Text = System.IO.Path.GetFileName(OpenedGraph);
            }
            else
            {
                graphStateBox.Content = "";
            }
        }

        private async void LoadGraphFromFile(string file)
        {
            // Disabling acquisition first keeps live events from adding points while the file is
            // plotted.
            AcquireEnabled = false;
            GraphLoaded = true;
            CommonResources.Instance.GraphRecording = false;
            SelectUnit.IsEnabled = true;
            graphControlsBox.Visibility = Visibility.Visible;
            recordDataBox.Visibility = Visibility.Collapsed;
            ResetMaxMin.Visibility = Visibility.Hidden;
            GraphInterval.Visibility = Visibility.Hidden;
            SelectUnit.Visibility = Visibility.Visible;
            ShowFullScale.Visibility = Visibility.Visible;
            Settings.Visibility = Visibility.Hidden;
            graphStart.IsEnabled = true;
            graphPause.IsEnabled = false;
            graphRec.IsEnabled = false;
            graphStop.IsEnabled = false;
            graphLoad.IsEnabled = true;
            graphImport.IsEnabled = true;
            graphRestart.IsEnabled = false;

            /*Clear Graph*/
            flowMSCurve.Clear();
            flowPERCCurve.Clear();
            flowTUCurve.Clear();
            TempT1Curve.Clear();
            TempT2Curve.Clear();
            PressureCurve.Clear();
            MaxFlow.Clear();
            MinFlow.Clear();

            MaxFlowValue = 0;
            MinFlowValue = 0;
            DeltaFlowValue = 0;

            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
            /*Clear Graph end*/

            /*clear undo edit*/
            recordDataBox.IsEnabled = true;
            StartLoadRecTime.Content = "";
            StopLoadRecTime.Content = "";

            graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("loadingMsg", null, LocalizeDictionary.Instance.Culture).ToString();
            // Stopping the refresh timer keeps WriteMinMaxLabels from overwriting the max/min
            // labels set at the end of the load.
            RefreshTimer.Stop();
            try
            {
                using (var reader = new StreamReader(file))
                {
                    StartLoadRecTime.Content = "";
                    string line = await reader.ReadLineAsync();

                    char[] Delimiter = new char[line.Length];
                    using (StringReader TabReader = new StringReader(line))
                    {
                        TabReader.Read(Delimiter, 0, 1);
                    }

                    await reader.ReadLineAsync();//row2
                    await reader.ReadLineAsync();//row3
                    await reader.ReadLineAsync();//row4
                    var lineFU = await reader.ReadLineAsync();//row5
                    RealTimeTU.Visibility = Visibility.Hidden;
                    GraphTU.Visibility = Visibility.Visible;
                    FlowMSLabel.Visibility = Visibility.Collapsed;
                    FlowTULabel.Visibility = Visibility.Collapsed;
                    FlowPERLabel.Visibility = Visibility.Collapsed;

                    MaxFlowValue = 0;
                    MinFlowValue = 0;
                    DeltaFlowValue = 0;

                    GraphTU.Content = "-/-";
                    // An empty header line leaves GraphTU at "-/-"; otherwise field 2 is the unit
                    // column written by WriteGraphHeader. A file shorter than five lines fails
                    // here, and the outer catch reports it.
                    var FUvalues = lineFU.Equals(string.Empty) ? null : lineFU.Split(Delimiter[0]);
                    if (FUvalues != null) GraphTU.Content = FUvalues[2];

                    flowTUCurve.Label.Text = "Flow rate [ " + GraphTU.Content.ToString() + " ]";

                    while ((line = await reader.ReadLineAsync()) != null)
                    {
                        string[] stringSeparators = line.Split(Delimiter[0]);
                        if (stringSeparators[0] != null && stringSeparators[0] != string.Empty && stringSeparators[0] != "")
                        {
                            try
                            {
                                // Dates are parsed with the invariant culture, matching the way
                                // UpdateGraphData wrote them. A row that fails to parse at any
                                // step is dropped by the empty catch below, and reading continues.
                                DateTime graphTime = Convert.ToDateTime(stringSeparators[0], graphInvariantCulture);
                                XDate GraphFileTime = new XDate(graphTime);

                                // The first parsed row sets the start label. Every row overwrites
                                // the stop label, so it ends as the last row's time.
                                if (StartLoadRecTime.Content.Equals(""))
                                {
                                    StartLoadRecTime.Content = (graphTime.ToShortDateString() + " " + graphTime.ToShortTimeString());
                                }
                                StopLoadRecTime.Content = (graphTime.ToShortDateString() + " " + graphTime.ToShortTimeString());

                                double curveMS_Value = System.Convert.ToDouble(stringSeparators[1], graphInvariantCulture);
                                double curveTU_Value = System.Convert.ToDouble(stringSeparators[2], graphInvariantCulture);
                                double curvePERC_Value = System.Convert.ToDouble(stringSeparators[3], graphInvariantCulture);

                                flowMSCurve.AddPoint(GraphFileTime, curveMS_Value);
                                flowTUCurve.AddPoint(GraphFileTime, curveTU_Value);
                                flowPERCCurve.AddPoint(GraphFileTime, curvePERC_Value);

                                // Rows with seven or more fields also carry T1, T2 and pressure;
                                // shorter rows add only the three flow values.
                                if (stringSeparators.Length > 6)
                                {
                                    double curveTempT1_Value = System.Convert.ToDouble(stringSeparators[4], graphInvariantCulture);
                                    double curveTempT2_Value = System.Convert.ToDouble(stringSeparators[5], graphInvariantCulture);
                                    double curvePressure_Value = System.Convert.ToDouble(stringSeparators[6], graphInvariantCulture);
                                    TempT1Curve.AddPoint(GraphFileTime, curveTempT1_Value);
                                    TempT2Curve.AddPoint(GraphFileTime, curveTempT2_Value);
                                    PressureCurve.AddPoint(GraphFileTime, curvePressure_Value);
                                }

                                //max min value
                                if (MaxFlow.Points.Count == 0)
                                {
                                    // The running max/min works as in UpdateGraphData, on the TU
                                    // column, but the CommonResources strings are not updated; the
                                    // labels are written directly after the loop.
                                    MaxFlowValue = (float)curveTU_Value;
                                }
                                if (MaxFlowValue < (float)curveTU_Value)
                                {
                                    MaxFlowValue = (float)curveTU_Value;
                                }
                                MaxFlow.AddPoint(GraphFileTime, MaxFlowValue);

                                if (MinFlow.Points.Count == 0)
                                {
                                    MinFlowValue = (float)curveTU_Value;
                                }
                                if (MinFlowValue > (float)curveTU_Value)
                                {
                                    MinFlowValue = (float)curveTU_Value;
                                }
                                MinFlow.AddPoint(GraphFileTime, MinFlowValue);
                                DeltaFlowValue = MaxFlowValue - MinFlowValue;

                                readingsPane.XAxis.Scale.Max = GraphFileTime;
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            this.graphControl.Invalidate();
            AutoZoom();
            // The state box shows the path from the first "Graph" onward, so C:\data\Graph_x.csv
            // gives Graph_x.csv. When the path does not contain "Graph", the box shows "Graph
            // File".
            int index = file.IndexOf("Graph");
            if (index == -1)
            {
                graphStateBox.Content = "Graph File";
            }
            else
            {
                graphStateBox.Content = file.Substring(index);
            }
            // The labels use the plain float ToString and the unit from the file header.
            MaxValueLabel.Content = MaxFlowValue.ToString() + " " + GraphTU.Content.ToString(); ;
            MinValueLabel.Content = MinFlowValue.ToString() + " " + GraphTU.Content.ToString();
            DeltaValueLabel.Content = DeltaFlowValue.ToString() + " " + GraphTU.Content.ToString();
            loadingBar.Visibility = Visibility.Collapsed;
            // Swaps the live controls for the record-data box that shows the file's start and stop
            // times.
            graphControlsBox.Visibility = Visibility.Hidden;
            recordDataBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Stores the log file name and opens the data-selection window with Show, which returns at
        /// once. The import itself starts from ImportFileTimer_Tick once ImportGraphDataOk becomes
        /// true, and it reads the type, time range and totalizer option from CommonResources.
        /// </summary>
        private void graphImport_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.InitialDirectory = CommonResources.Instance.LogsFolder;
            openDlg.DefaultExt = "." + CommonResources.Instance.LogsFileType;
            openDlg.Filter = "Log Files(*.csv;*.txt)|*.csv;*.txt|All files(*.*)|*.*";
            if (openDlg.ShowDialog() == true)
            {
                CommonResources.Instance.ImportGraphFileName = (openDlg.FileName);
                GraphDataSelect graphDataSelect = new GraphDataSelect();
                graphDataSelect.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                graphDataSelect.Show();
            }
            else
            {
                graphStateBox.Content = "";
            }
        }

        /// <summary>
        /// Clearing the flag after the call makes each confirmation import only once.
        /// ImportGraphFromFile returns at its first pending await, so the flag may be cleared while
        /// the import is still reading.
        /// </summary>
        private void ImportFileTimer_Tick(object sender, EventArgs e)
        {
            if (CommonResources.Instance.ImportGraphDataOk == true)
            {
                ImportGraphFromFile(CommonResources.Instance.ImportGraphFileName);
                CommonResources.Instance.ImportGraphDataOk = false;
            }
        }

        /// <summary>
        /// Plots one chosen column of a log file on flowTUCurve, plus the negative totalizer on
        /// flowMSCurve when ImportTotNeg is set. Only rows between StartGraphTime and StopGraphTime
        /// are kept. The first line picks the format: a single character is the delimiter of a file
        /// with a five-line header, while an empty or longer first line selects a semicolon layout
        /// handled in the else branch. Max/min tracking and axis handling follow LoadGraphFromFile.
        /// </summary>
        private async void ImportGraphFromFile(string file)
        {
            loadingBar.Visibility = Visibility.Visible;

            OpenedFileName.Content = System.IO.Path.GetFileName(file);
            readingsPane.Title.Text = System.IO.Path.GetFileName(file);
            AcquireEnabled = false;
            GraphLoaded = true;
            CommonResources.Instance.GraphRecording = false;
            graphControlsBox.Visibility = Visibility.Visible;
            recordDataBox.Visibility = Visibility.Collapsed;
            FlowBox.Visibility = Visibility.Hidden;
            ResetMaxMin.Visibility = Visibility.Hidden;
            ShowFullScale.Visibility = Visibility.Hidden;
            SelectUnit.Visibility = Visibility.Hidden;
            Settings.Visibility = Visibility.Hidden;
            GraphInterval.Visibility = Visibility.Hidden;
            // Clearing OpenedGraph keeps flow-curve changes from offering to reload a graph file
            // over the import.
            OpenedGraph = string.Empty;

            SelectUnit.IsEnabled = false;
            /*clear undo edit*/
            recordDataBox.IsEnabled = true;
            StartLoadRecTime.Content = "";
            StopLoadRecTime.Content = "";

            graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("loadingMsg", null, LocalizeDictionary.Instance.Culture).ToString();

            // Only the curves the import writes to, the percent curve and the max/min lines are
            // emptied.
            flowMSCurve.Clear();
            flowPERCCurve.Clear();
            flowTUCurve.Clear();
            MaxFlow.Clear();
            MinFlow.Clear();
            MaxFlowValue = 0;
            MinFlowValue = 0;
            RealTimeTU.Visibility = Visibility.Visible;
            GraphTU.Visibility = Visibility.Hidden;
            FlowMSLabel.Visibility = Visibility.Collapsed;
            FlowTULabel.Visibility = Visibility.Collapsed;
            FlowPERLabel.Visibility = Visibility.Collapsed;

            graphStart.IsEnabled = true;
            graphPause.IsEnabled = false;
            graphRec.IsEnabled = false;
            graphStop.IsEnabled = false;
            graphLoad.IsEnabled = true;
            graphImport.IsEnabled = true;
            graphRestart.IsEnabled = false;

            flowPERCCurve.IsVisible = false;
            flowPERCCurve.Label.IsVisible = false;
            RefreshTimer.Stop();
            try
            {
                using (var reader = new StreamReader(file))
                {
                    StartLoadRecTime.Content = "";
                    string line = await reader.ReadLineAsync();
                    char[] Delimiter;
                    // A first line of exactly one character is taken as the delimiter of the
                    // headed format. An empty file gives a null line, which throws here and is
                    // reported by the outer catch.
                    if ((line.Length > 0) && (line.Length < 2))
                    {
                        flowMSCurve.IsVisible = false;
                        flowMSCurve.Label.IsVisible = false;
                        flowTUCurve.IsVisible = true;
                        flowTUCurve.Label.IsVisible = true;

                        Delimiter = new char[line.Length];
                        using (StringReader TabReader = new StringReader(line))
                        {
                            TabReader.Read(Delimiter, 0, 1);
                        }

                        await reader.ReadLineAsync();//row2
                        await reader.ReadLineAsync();//row3
                        await reader.ReadLineAsync();//row4
                        var lineFU = await reader.ReadLineAsync();//row5

                        string[] LineSeparators = lineFU.Split(Delimiter[0]);

                        double LogNumbers = Convert.ToDouble(LineSeparators[1]);

                        if (LogNumbers == 0)
                        {
                            loadingBar.IsIndeterminate = false;
                            loadingBar.Value = 1;

                            long length = new System.IO.FileInfo(file).Length;
                            loadingBar.Maximum = length;
                        }
                        else
                        {
                            loadingBar.IsIndeterminate = false;
                            loadingBar.Value = 1;

                            loadingBar.Maximum = LogNumbers;
                        }

                        switch (CommonResources.Instance.ImportGraphDataType)
                        {
                            case CommonResources.GraphImportType.FlowrateData:
                                if (LineSeparators.Length > 3)
                                {
                                    FlowUnit = LineSeparators[3];
                                }
                                else { 
                                    FlowUnit = "m³/h"; 
                                }
                                flowTUCurve.Label.Text = "Flow rate [ " + FlowUnit + " ]";
                                readingsPane.YAxis.Title.Text = "Flow rate";
                                break;
                            case CommonResources.GraphImportType.TotalizerData:
                                if (LineSeparators.Length > 5)
                                {
                                    FlowUnit = LineSeparators[5];
                                }
                                else{
                                    FlowUnit = "m³";
                                }
                                flowTUCurve.Label.Text = "Totalizer Positive [ " + FlowUnit + " ]";
                                readingsPane.YAxis.Title.Text = "Totalizers";
                                if (CommonResources.Instance.ImportTotNeg)
                                {
                                    flowMSCurve.IsVisible = true;
                                    flowMSCurve.Label.IsVisible = true;
                                    flowMSCurve.Label.Text = "Totalizer Negative [ " + FlowUnit + " ]";
                                }
                                break;
                            case CommonResources.GraphImportType.BoardTempData:
                                flowTUCurve.Label.Text = "Board Temperature";
                                readingsPane.YAxis.Title.Text = "Board Temperature";
                                break;
                            case CommonResources.GraphImportType.Aux1Data:
                                flowTUCurve.Label.Text = "Temperature T1";
                                readingsPane.YAxis.Title.Text = "Temperature T1";
                                break;
                            case CommonResources.GraphImportType.Aux2Data:
                                flowTUCurve.Label.Text = "Temperature T2";
                                readingsPane.YAxis.Title.Text = "Temperature T2";
                                break;
                            case CommonResources.GraphImportType.PressureData:
                                flowTUCurve.Label.Text = "Pressure [bar]";
                                readingsPane.YAxis.Title.Text = "Pressure";
                                FlowUnit = "bar";
                                break;
                        }

                        // One more line after the header is read and dropped before the data rows
                        // begin.
                        line = await reader.ReadLineAsync();//eliminate empty double line

                        bool ImportRun = true;
                        // ReadLineAsync runs before ImportRun is tested, so after the first row
                        // past StopGraphTime one more line is read and then the loop ends. Rows
                        // before StartGraphTime are skipped with ImportRun left true.
                        while (((line = await reader.ReadLineAsync()) != null) && (ImportRun))
                        {
                            string[] stringSeparators = line.Split(Delimiter[0]);
                            {
                                try
                                {
                                    DateTime graphTime = DateTime.Parse(stringSeparators[0], graphInvariantCulture);
                                    if (graphTime < CommonResources.Instance.StartGraphTime)
                                    {
                                        ImportRun = true;
                                        continue;
                                    }
                                    else if (graphTime > CommonResources.Instance.StopGraphTime)
                                    {
                                        ImportRun = false;
                                        continue;
                                    }
                                    XDate GraphFileTime = new XDate(graphTime);
                                    if (StartLoadRecTime.Content.Equals(""))
                                    {
                                        StartLoadRecTime.Content = (graphTime.ToShortDateString() + " " + graphTime.ToShortTimeString());
                                    }
                                    StopLoadRecTime.Content = (graphTime.ToShortDateString() + " " + graphTime.ToShortTimeString());

                                    double graph_Value = 0;
                                    double negativeTot_Value = 0;
                                    //Reading Acquitision Temperature
                                    string[] UnitSplit;
                                    // Rows with more than 11 fields carry the temperature cell at
                                    // index 9, others at index 8. The cell holds a value and a
                                    // unit separated by a space: "23.5 C" splits into "23.5" and
                                    // "C", and the temperature types show "°C". A row shorter than
                                    // nine fields, or a temperature cell without a space, throws
                                    // and is dropped by the catch.
                                    if (stringSeparators.Length > 11)
                                    {
                                        UnitSplit = stringSeparators[9].Split(' ');
                                    }
                                    else
                                    {
                                        UnitSplit = stringSeparators[8].Split(' ');
                                    }
                                    if (CommonResources.Instance.ImportGraphDataType == CommonResources.GraphImportType.BoardTempData ||
                                        CommonResources.Instance.ImportGraphDataType == CommonResources.GraphImportType.Aux1Data ||
                                        CommonResources.Instance.ImportGraphDataType == CommonResources.GraphImportType.Aux2Data)
                                        FlowUnit = "°" + UnitSplit[1];
                                    // Column per type: flow 2, positive totalizer 3, negative
                                    // totalizer 4, T1 6, T2 7, pressure 8. Board temperature takes
                                    // the number from the split cell. An empty T1 or T2 cell plots
                                    // 0.
                                    switch (CommonResources.Instance.ImportGraphDataType)
                                    {
                                        case CommonResources.GraphImportType.FlowrateData:
                                            graph_Value = System.Convert.ToDouble(stringSeparators[2], graphInvariantCulture);
                                            break;
                                        case CommonResources.GraphImportType.TotalizerData:
                                            graph_Value = System.Convert.ToDouble(stringSeparators[3], graphInvariantCulture);
                                            if (CommonResources.Instance.ImportTotNeg)
                                            {
                                                negativeTot_Value = System.Convert.ToDouble(stringSeparators[4], graphInvariantCulture);
                                            }
                                            break;
                                        case CommonResources.GraphImportType.BoardTempData:
                                            graph_Value = System.Convert.ToDouble(UnitSplit[0], graphInvariantCulture);
                                            flowTUCurve.Label.Text = "Board Temperature [ " + FlowUnit + " ]";
                                            break;
                                        case CommonResources.GraphImportType.Aux1Data:
                                            if (stringSeparators[6] != "")
                                            {
                                                graph_Value = System.Convert.ToDouble(stringSeparators[6], graphInvariantCulture);
                                            }
                                            flowTUCurve.Label.Text = "Temperature T1 [ " + FlowUnit + " ]";
                                            break;
                                        case CommonResources.GraphImportType.Aux2Data:
                                            if (stringSeparators[7] != "")
                                            {
                                                graph_Value = System.Convert.ToDouble(stringSeparators[7], graphInvariantCulture);
                                            }
                                            flowTUCurve.Label.Text = "Temperature T2 [ " + FlowUnit + " ]";
                                            break;
                                        case CommonResources.GraphImportType.PressureData:
                                            graph_Value = System.Convert.ToDouble(stringSeparators[8], graphInvariantCulture);
                                            flowTUCurve.Label.Text = "Pressure [ bar ]";
                                            break;
                                    }

                                    // Extremes are tracked as in LoadGraphFromFile, but FlowMaxStr
                                    // and FlowMinStr receive the invariant text of the value.
                                    String StrValue = graph_Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                    //Max Min Value
                                    if (MaxFlow.Points.Count == 0)
                                    {
                                        MaxFlowValue = (float)graph_Value;
                                        CommonResources.Instance.FlowMaxStr = StrValue;
                                    }
                                    if (MaxFlowValue < (float)graph_Value)
                                    {
                                        MaxFlowValue = (float)graph_Value;
                                        CommonResources.Instance.FlowMaxStr = StrValue;
                                    }
                                    MaxFlow.AddPoint(GraphFileTime, MaxFlowValue);

                                    if (MinFlow.Points.Count == 0)
                                    {
                                        MinFlowValue = (float)graph_Value;
                                        CommonResources.Instance.FlowMinStr = StrValue;
                                    }
                                    if (MinFlowValue > (float)graph_Value)
                                    {
                                        MinFlowValue = (float)graph_Value;
                                        CommonResources.Instance.FlowMinStr = StrValue;
                                    }
                                    MinFlow.AddPoint(GraphFileTime, MinFlowValue);
                                    DeltaFlowValue = MaxFlowValue - MinFlowValue;
                                    //Point add
                                    flowTUCurve.AddPoint(GraphFileTime, graph_Value);
                                    if (CommonResources.Instance.ImportTotNeg)
                                    {
                                        flowMSCurve.AddPoint(GraphFileTime, negativeTot_Value);
                                    }
                                    readingsPane.XAxis.Scale.Max = GraphFileTime;
                                    // Progress advances by one per row when a row count is known;
                                    // otherwise it advances by the line length toward the file
                                    // size.
                                    if (LogNumbers != 0)
                                    {
                                        loadingBar.Value += 1;
                                    }
                                    else
                                    {
                                        loadingBar.Value += line.Length;
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                    else
                    {
                        // Headerless-format branch: flowTUCurve carries the value, and the
                        // extremes start from zero.
                        flowMSCurve.IsVisible = false;
                        flowMSCurve.Label.IsVisible = false;
                        flowTUCurve.IsVisible = true;
                        flowTUCurve.Label.IsVisible = true;
                        MaxFlowValue = 0;
                        MinFlowValue = 0;
                        int DataIndex;
                        int FlowIndex;
                        int TotPosIndex;
                        int TotNegIndex;
                        int TempIndex;
                        string[] LineSeparators;
                        if (line.Length == 0)
                        {
                            var lineFU = await reader.ReadLineAsync();
                            LineSeparators = lineFU.Split(';');
                            Delimiter = new char[] { '"', ';', '\\', '"' };
                            DataIndex = 19;
                            FlowIndex = 10;
                            TotPosIndex = 13;
                            TotNegIndex = 16;
                            TempIndex = 22;
                        }
                        else
                        {
                            LineSeparators = line.Split(';');
                            Delimiter = new char[] { ';' };
                            DataIndex = 4;
                            FlowIndex = 0;
                            TotPosIndex = 1;
                            TotNegIndex = 2;
                            TempIndex = 5;
                        }

                        // In this format, only flow rate, totalizer and board temperature get a
                        // label, a unit and a value column.
                        switch (CommonResources.Instance.ImportGraphDataType)
                        {
                            case CommonResources.GraphImportType.FlowrateData:
                                flowTUCurve.Label.Text = "Flow rate [ m³/h ]";
                                FlowUnit = "m³/h";
                                readingsPane.YAxis.Title.Text = "Flow rate";
                                break;
                            case CommonResources.GraphImportType.TotalizerData:
                                flowTUCurve.Label.Text = "Totalizer Positive [ m³ ]";
                                FlowUnit = "m³";
                                readingsPane.YAxis.Title.Text = "Totalizers";
                                if (CommonResources.Instance.ImportTotNeg)
                                {
                                    flowMSCurve.IsVisible = true;
                                    flowMSCurve.Label.IsVisible = true;
                                    flowMSCurve.Label.Text = "Totalizer Negative [ m³ ]";
                                }
                                break;
                            case CommonResources.GraphImportType.BoardTempData:
                                flowTUCurve.Label.Text = "Board Temperature [ °C ]";
                                FlowUnit = "°C";
                                readingsPane.YAxis.Title.Text = "Board temperature";
                                break;
                        }

                        try
                        {
                            if (LineSeparators.Length != 0)
                            {
                                loadingBar.IsIndeterminate = false;
                                loadingBar.Value = 1;

                                long length = new System.IO.FileInfo(file).Length;
                                loadingBar.Maximum = length;
                                bool ImportRun = true;
                                while (((line = await reader.ReadLineAsync()) != null) && (ImportRun))
                                {
                                    string[] stringSeparators = line.Split(Delimiter);
                                    try
                                    {
                                        DateTime graphTime;
                                        // A one-character delimiter means the semicolon-only
                                        // layout. There the timestamp is built from field 4, a
                                        // space and field 3; in the other layout a single field
                                        // holds it.
                                        if (Delimiter.Length == 1)
                                        {
                                            graphTime = DateTime.Parse(stringSeparators[DataIndex] + " " + stringSeparators[DataIndex - 1], graphInvariantCulture);
                                        }
                                        else
                                        {
                                            graphTime = DateTime.Parse(stringSeparators[DataIndex], graphInvariantCulture);
                                        }
                                        if (graphTime < CommonResources.Instance.StartGraphTime)
                                        {
                                            ImportRun = true;
                                            continue;
                                        }
                                        else if (graphTime > CommonResources.Instance.StopGraphTime)
                                        {
                                            ImportRun = false;
                                            continue;
                                        }
                                        XDate GraphFileTime = new XDate(graphTime);
                                        if (StartLoadRecTime.Content.Equals(""))
                                        {
                                            StartLoadRecTime.Content = (graphTime.ToShortDateString() + " " + graphTime.ToShortTimeString());
                                        }
                                        StopLoadRecTime.Content = (graphTime.ToShortDateString() + " " + graphTime.ToShortTimeString());

                                        double Graph_Value = 0;
                                        double NegativeTot_Value = 0;
                                        switch (CommonResources.Instance.ImportGraphDataType)
                                        {
                                            case CommonResources.GraphImportType.FlowrateData:
                                                // Commas are turned into dots before invariant
                                                // parsing, so values written with either decimal
                                                // mark read the same.
                                                Graph_Value = System.Convert.ToDouble(stringSeparators[FlowIndex].Replace(',', '.'), graphInvariantCulture);
                                                break;
                                            case CommonResources.GraphImportType.TotalizerData:
                                                Graph_Value = System.Convert.ToDouble(stringSeparators[TotPosIndex].Replace(',', '.'), graphInvariantCulture);
                                                if (CommonResources.Instance.ImportTotNeg)
                                                {
                                                    NegativeTot_Value = System.Convert.ToDouble(stringSeparators[TotNegIndex].Replace(',', '.'), graphInvariantCulture);
                                                }
                                                break;
                                            case CommonResources.GraphImportType.BoardTempData:
                                                Graph_Value = System.Convert.ToDouble(stringSeparators[TempIndex].Replace(',', '.'), graphInvariantCulture);
                                                break;
                                        }
                                        String StrValue = Graph_Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        //Max Min Value
                                        if (MaxFlow.Points.Count == 0)
                                        {
                                            MaxFlowValue = (float)Graph_Value;
                                            CommonResources.Instance.FlowMaxStr = StrValue;
                                        }
                                        if (MaxFlowValue < (float)Graph_Value)
                                        {
                                            MaxFlowValue = (float)Graph_Value;
                                            CommonResources.Instance.FlowMaxStr = StrValue;
                                        }
                                        MaxFlow.AddPoint(GraphFileTime, MaxFlowValue);

                                        if (MinFlow.Points.Count == 0)
                                        {
                                            MinFlowValue = (float)Graph_Value;
                                            CommonResources.Instance.FlowMinStr = StrValue;
                                        }
                                        if (MinFlowValue > (float)Graph_Value)
                                        {
                                            MinFlowValue = (float)Graph_Value;
                                            CommonResources.Instance.FlowMinStr = StrValue;
                                        }
                                        MinFlow.AddPoint(GraphFileTime, MinFlowValue);
                                        DeltaFlowValue = MaxFlowValue - MinFlowValue;
                                        //Point add
                                        flowTUCurve.AddPoint(GraphFileTime, Graph_Value);
                                        if (CommonResources.Instance.ImportTotNeg)
                                        {
                                            flowMSCurve.AddPoint(GraphFileTime, NegativeTot_Value);
                                        }
                                        readingsPane.XAxis.Scale.Max = GraphFileTime;
                                        // In this format, progress always advances by line length
                                        // against the file size.
                                        loadingBar.Value += line.Length;
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            this.graphControl.Invalidate();
            AutoZoom();
            // The state box shows the path from the first "Log" onward, or "Log File" when the
            // path does not contain it.
            int index = file.IndexOf("Log");
            if (index == -1)
            {
                graphStateBox.Content = "Log File";
            }
            else
            {
                graphStateBox.Content = file.Substring(index);
            }
            // The labels use the unit chosen during the import.
            MaxValueLabel.Content = MaxFlowValue.ToString() + " " + FlowUnit;
            MinValueLabel.Content = MinFlowValue.ToString() + " " + FlowUnit;
            DeltaValueLabel.Content = DeltaFlowValue.ToString() + " " + FlowUnit;
            loadingBar.Visibility = Visibility.Collapsed;
            graphControlsBox.Visibility = Visibility.Hidden;
            recordDataBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Resets the zoom to automatic scaling. With a time window active and no recording, it
        /// also pauses acquisition as graphPause_Click does, because UpdateGraphData would
        /// otherwise set the axis limits again on the next point and undo the zoom-out.
        /// </summary>
        private void graphZoomOut_Click(object sender, RoutedEventArgs e)
        {
            AutoZoom();
            if ((GInterval != 0) && (!CommonResources.Instance.GraphRecording))
            {
                AcquireEnabled = false;
                SelectUnit.IsEnabled = true;
                graphRec.IsEnabled = false;
                graphStart.IsEnabled = true;
                graphLoad.IsEnabled = true;
                graphImport.IsEnabled = true;
                graphRestart.IsEnabled = false;
                graphStateBox.Content = LocalizeDictionary.Instance.GetLocalizedObject("graphStatePause", null, LocalizeDictionary.Instance.Culture).ToString();
                graphPause.IsEnabled = false;
            }
        }

        /// <summary>
        /// Fills the recording-length lists (hours 0 to 12, minutes 0 to 45) and the sampling list;
        /// selecting index 0 of the sampling list picks 100.
        /// </summary>
        private void InitGraphTime()
        {
            /*graph time*/
            double[] graphTimeValues = new double[6] { 0, 1, 2, 3, 6, 12 };
            graphTime.Items.Add(graphTimeValues[0]);
            graphTime.Items.Add(graphTimeValues[1]);
            graphTime.Items.Add(graphTimeValues[2]);
            graphTime.Items.Add(graphTimeValues[3]);
            graphTime.Items.Add(graphTimeValues[4]);
            graphTime.Items.Add(graphTimeValues[5]);

            double[] graphTimeValuesMin = new double[7] { 0, 1, 5, 10, 15, 30, 45 };
            graphTimeMin.Items.Add(graphTimeValuesMin[0]);
            graphTimeMin.Items.Add(graphTimeValuesMin[1]);
            graphTimeMin.Items.Add(graphTimeValuesMin[2]);
            graphTimeMin.Items.Add(graphTimeValuesMin[3]);
            graphTimeMin.Items.Add(graphTimeValuesMin[4]);
            graphTimeMin.Items.Add(graphTimeValuesMin[5]);
            graphTimeMin.Items.Add(graphTimeValuesMin[6]);

            int[] samplingPercentValues = new int[4] { 100, 75, 50, 25 };
            samplingPercent.Items.Add(samplingPercentValues[0]);
            samplingPercent.Items.Add(samplingPercentValues[1]);
            samplingPercent.Items.Add(samplingPercentValues[2]);
            samplingPercent.Items.Add(samplingPercentValues[3]);
            samplingPercent.SelectedIndex = 0;
        }

        /// <summary>
        /// 12 hours is the top choice. It forces the minutes to 0 and hides the minute box, while
        /// the box keeps its own selection, which is read again only when it changes.
        /// </summary>
        private void graphTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unboxing as double works because the items were added as double.
            graphTimeSet = (double)graphTime.SelectedItem;

            if (graphTimeSet == 12)
            {
                graphTimeSetMin = 0;
                graphTimeMin.Visibility = Visibility.Hidden;
                minLabel.Visibility = Visibility.Hidden;
            } else
            {
                graphTimeMin.Visibility = Visibility.Visible;
                minLabel.Visibility = Visibility.Visible;
            }
        }

        private void samplingPercent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unboxed as int, matching the int items; the value feeds SamplingSkip in
            // UpdateGraphData.
            samplingPercentSet = (int)samplingPercent.SelectedItem;
        }

        /// <summary>
        /// Same restart as at the beginning of GraphStart, without leaving the current mode.
        /// </summary>
        private void restartConn_Click(object sender, RoutedEventArgs e)
        {
            if (ConnDisabled)
            {
                ConnEnabled = true;
                ConnectionManager.Instance.Start();
                restartConn.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// After confirmation, empties the three flow curves and the max/min lines and resets the
        /// extremes. GraphFirstPoint makes the next live point the new axis start and
        /// GraphStartTime. The T1, T2, pressure and full-scale curves keep their points.
        /// </summary>
        private void graphRestart_Click(object sender, RoutedEventArgs e)
        {
            String question = LocalizeDictionary.Instance.GetLocalizedObject("gphRestartQuestion", null, LocalizeDictionary.Instance.Culture).ToString();
            if (MessageBox.Show(LocalizeDictionary.Instance.GetLocalizedObject("gphRestart", null, LocalizeDictionary.Instance.Culture).ToString(), question, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                MinFlowValue = 0;
                MaxFlowValue = 0;
                DeltaFlowValue = 0;

                flowMSCurve.Clear();
                flowPERCCurve.Clear();
                flowTUCurve.Clear();
                MaxFlow.Clear();
                MinFlow.Clear();
                GraphFirstPoint = true;
            }
        }

        private void graphTimeMin_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            graphTimeSetMin = (double)graphTimeMin.SelectedItem;
        }

        /// <summary>
        /// UpdateGraphData reads GInterval on the next accepted point; no redraw happens here.
        /// </summary>
        private void GraphTimeInterval_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            GInterval = GraphTimeInterval.Value;
            GraphTimeIntervalValue.Content = GraphTimeInterval.Value.ToString() + " " + LocalizeDictionary.Instance.GetLocalizedObject("graphTimWinUnit", null, LocalizeDictionary.Instance.Culture).ToString();
        }

        /// <summary>
        /// Restores the same 75-alpha fills that InitGraph sets; unchecking assigns an empty Fill,
        /// which draws no area.
        /// </summary>
        private void FillCurves_Checked(object sender, RoutedEventArgs e)
        {
            flowMSCurve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 210, 35, 43));
            flowTUCurve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 0, 105, 180));
            flowPERCCurve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 255, 203, 6));
            TempT1Curve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 138, 43, 226));
            TempT2Curve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 124, 252, 0));
            PressureCurve.Line.Fill = new Fill(System.Drawing.Color.FromArgb(75, 47, 79, 79));
        }

        private void FillCurves_Unchecked(object sender, RoutedEventArgs e)
        {
            flowMSCurve.Line.Fill = new Fill();
            flowTUCurve.Line.Fill = new Fill();
            flowPERCCurve.Line.Fill = new Fill();
            TempT1Curve.Line.Fill = new Fill();
            TempT2Curve.Line.Fill = new Fill();
            PressureCurve.Line.Fill = new Fill();
        }

        private void ShowPoints_Unchecked(object sender, RoutedEventArgs e)
        {
            flowMSCurve.Symbol.Type = SymbolType.None;
            flowTUCurve.Symbol.Type = SymbolType.None;
            flowPERCCurve.Symbol.Type = SymbolType.None;
            TempT1Curve.Symbol.Type = SymbolType.None;
            TempT2Curve.Symbol.Type = SymbolType.None;
            PressureCurve.Symbol.Type = SymbolType.None;
        }

        /// <summary>
        /// Flow curves get circles, and the other curves get triangles or diamonds, all of size 4,
        /// so overlapping curves stay distinguishable; unchecking removes every symbol.
        /// </summary>
        private void ShowPoints_Checked(object sender, RoutedEventArgs e)
        {
            flowMSCurve.Symbol.Type = SymbolType.Circle;
            flowMSCurve.Symbol.Size = 4;
            flowTUCurve.Symbol.Type = SymbolType.Circle;
            flowTUCurve.Symbol.Size = 4;
            flowPERCCurve.Symbol.Type = SymbolType.Circle;
            flowPERCCurve.Symbol.Size = 4;
            TempT1Curve.Symbol.Type = SymbolType.TriangleDown;
            TempT1Curve.Symbol.Size = 4;
            TempT2Curve.Symbol.Type = SymbolType.Triangle;
            TempT2Curve.Symbol.Size = 4;
            PressureCurve.Symbol.Type = SymbolType.Diamond;
            PressureCurve.Symbol.Size = 4;
        }

        /// <summary>
        /// The Show toggles change both the line and its legend entry; the line keeps collecting
        /// points while hidden.
        /// </summary>
        private void ShowMaxValue_Unchecked(object sender, RoutedEventArgs e)
        {
            MaxFlow.IsVisible = false;
            MaxFlow.Label.IsVisible = false;
        }

        private void ShowMaxValue_Checked(object sender, RoutedEventArgs e)
        {
            MaxFlow.IsVisible = true;
            MaxFlow.Label.IsVisible = true;
        }

        private void ShowMinValue_Unchecked(object sender, RoutedEventArgs e)
        {
            MinFlow.IsVisible = false;
            MinFlow.Label.IsVisible = false;
        }

        private void ShowMinValue_Checked(object sender, RoutedEventArgs e)
        {
            MinFlow.IsVisible = true;
            MinFlow.Label.IsVisible = true;
        }

        private void ShowFullScale_Unchecked(object sender, RoutedEventArgs e)
        {
            FullScale.IsVisible = false;
            FullScale.Label.IsVisible = false;
        }

        private void ShowFullScale_Checked(object sender, RoutedEventArgs e)
        {
            FullScale.IsVisible = true;
            FullScale.Label.IsVisible = true;
        }

        /// <summary>
        /// Emptying MaxFlow and MinFlow makes the next point seed the extremes again, because
        /// UpdateGraphData and the loaders test for an empty list.
        /// </summary>
        private void ResetMaxMin_Click(object sender, RoutedEventArgs e)
        {
            MaxFlowValue = 0;
            MaxFlow.Clear();
            MinFlowValue = 0;
            MinFlow.Clear();
            DeltaFlowValue = 0;
        }
        /// <summary>
        /// Scales Value by a multiplier chosen from CommonResources.LogsUnit, with 1 for unlisted
        /// codes. It then formats the result with the accumulator decimal count, truncating rather
        /// than rounding. The formatting steps are the same as in FlowUnitConverter, with
        /// TotalizerMaxDigit as the integer-length limit.
        /// </summary>
        private string AccUnitConverter(float Value)
        {
            float accValue;
            float Multiplier;
            string Representation = "";
            switch (CommonResources.Instance.LogsUnit)
            {
                case 2:
                    Multiplier = 1f;
                    break;
                case 3:
                    Multiplier = 1000f;
                    break;
                case 4:
                    Multiplier = 0.001f;
                    break;
                case 5:
                    Multiplier = 35.3147f;
                    break;
                case 6:
                    Multiplier = 264.172f;
                    break;
                case 7:
                    Multiplier = 6.2898107f;
                    break;
                case 8:
                    Multiplier = 0.0008107085f;
                    break;
                case 9:
                    Multiplier = 0.009728558f;
                    break;
                default:
                    Multiplier = 1f;
                    break;
            }
            accValue = (Value * Multiplier);

            String FlowStrVal = accValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            byte decDigit = TargetVariablesFields.Instance.AccumulatorNdigit.Value;
            // A zero prints without a dot, so the requested decimals are padded by hand: 2 digits
            // give "0.00". A digit count above 3 returns the empty string.
            if (accValue == 0)
            {
                switch (decDigit)
                {
                    case 0:
                        Representation = FlowStrVal;
                        break;
                    case 1:
                        Representation = FlowStrVal + ".0";
                        break;
                    case 2:
                        Representation = FlowStrVal + ".00";
                        break;
                    case 3:
                        Representation = FlowStrVal + ".000";
                        break;
                }
                return Representation;
            }
            // Values that print without a dot, such as whole numbers, are returned as printed.
            int indPunto = FlowStrVal.IndexOf(".");
            if (indPunto < 0)
            {
                return FlowStrVal;
            }
            // With 0 decimals, everything from the dot onward is cut.
            if (decDigit == 0)
            {
                Representation = FlowStrVal.Substring(0, indPunto);
                return Representation;
            }
            byte decimaliTot = (byte)(FlowStrVal.Length - indPunto - 1);
            decDigit = decimaliTot < decDigit ? decimaliTot : decDigit;
            // Integer parts of up to TotalizerMaxDigit characters keep the decimals; longer
            // integer parts are cut at the dot.
            if (indPunto <= TotalizerMaxDigit)
            {
                Representation = FlowStrVal.Substring(0, indPunto + 1 + decDigit);
            }
            else
            {
                Representation = FlowStrVal.Substring(0, indPunto);
            }
            return Representation;
        }
        /// <summary>
        /// Formats a flow value for the delta label, truncating to FlowrateNdigit decimals.
        /// Widening the float to double before printing can add trailing digits from the float's
        /// binary value, and the truncation removes them.
        /// </summary>
        private string FlowUnitConverter(float value)
        {
            Double accValue;
            String Representation = "";

            accValue = value;

            String FlowStrVal = accValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            byte decDigit = TargetVariablesFields.Instance.FlowrateNdigit.Value;
            if (accValue == 0)
            {
                switch (decDigit)
                {
                    case 0:
                        Representation = FlowStrVal;
                        break;
                    case 1:
                        Representation = FlowStrVal + ".0";
                        break;
                    case 2:
                        Representation = FlowStrVal + ".00";
                        break;
                    case 3:
                        Representation = FlowStrVal + ".000";
                        break;
                }
                return Representation;
            }
            // Values that print without a dot, such as whole numbers, are returned as printed.
            int indPunto = FlowStrVal.IndexOf(".");
            if (indPunto < 0)
            {
                return FlowStrVal;
            }
            if (decDigit == 0)
            {
                Representation = FlowStrVal.Substring(0, indPunto);
                return Representation;
            }
            // decDigit is capped at the number of decimals present, so 2.5 with 3 digits gives
            // "2.5". 12.375 with 2 digits is cut to "12.37", with no rounding.
            byte decimaliTot = (byte)(FlowStrVal.Length - indPunto - 1);
            decDigit = decimaliTot < decDigit ? decimaliTot : decDigit;
            // An integer part longer than FlowMaxDigit drops all decimals: 123456.5 gives
            // "123456".
            if (indPunto <= FlowMaxDigit)
            {
                Representation = FlowStrVal.Substring(0, indPunto + 1 + decDigit);
            }
            else
            {
                Representation = FlowStrVal.Substring(0, indPunto);
            }
            return Representation;
        }

        /// <summary>
        /// Restores the flag of whichever flow radio is checked and applies all six flags.
        /// FlowSelect_Unchecked clears the three flow flags, so unticking hides every flow curve
        /// while temperature and pressure keep their own flags.
        /// </summary>
        private void FlowSelect_Checked(object sender, RoutedEventArgs e)
        {
            if (msSelect.IsChecked == true)
            {
                flowMSCurveVisible = true;
            }
            if (tuSelect.IsChecked == true)
            {
                flowTUCurveVisible = true;
            }
            if (percSelect.IsChecked == true)
            {
                flowPERCCurveVisible = true;
            }
            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
        }

        private void FlowSelect_Unchecked(object sender, RoutedEventArgs e)
        {
            flowMSCurveVisible = false;
            flowTUCurveVisible = false;
            flowPERCCurveVisible = false;
            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
        }

        /// <summary>
        /// Each temperature and pressure checkbox sets its own flag and applies all six at once;
        /// these curves can be shown alongside the single flow choice.
        /// </summary>
        private void TempT1Selected_Checked(object sender, RoutedEventArgs e)
        {
            tempT1CurveVisible = true;
            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
        }

        private void TempT1Selected_Unchecked(object sender, RoutedEventArgs e)
        {
            tempT1CurveVisible = false;
            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
        }

        private void TempT2Selected_Checked(object sender, RoutedEventArgs e)
        {
            tempT2CurveVisible = true;
            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
        }

        private void TempT2Selected_Unchecked(object sender, RoutedEventArgs e)
        {
            tempT2CurveVisible = false;
            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
        }

        private void PressureSelected_Checked(object sender, RoutedEventArgs e)
        {
            pressureCurveVisible = true;
            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
        }

        private void PressureSelected_Unchecked(object sender, RoutedEventArgs e)
        {
            pressureCurveVisible = false;
            ShowSelectedCurve(flowMSCurveVisible, flowTUCurveVisible, flowPERCCurveVisible, tempT1CurveVisible, tempT2CurveVisible, pressureCurveVisible);
        }
    }
}
