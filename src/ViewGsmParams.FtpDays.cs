/*
 * Keeps the FTP schedule's calendar grid and two bitmasks in step. Each day cell has a background
 * Brush and a selection flag. Setting a flag repaints the cell and sets or clears that day's bit
 * in Loc_FTP_DayOfWeek or Loc_FTP_DayOfMonth, then raises PropertyChanged through ObservableObject
 * so bound controls refresh. FTP_SetScheduleDayOfMonth takes a day-of-month mask and turns on each
 * matching cell through those same setters. FTP_DayOfMonthClear turns every day-of-month cell off,
 * so calling it first lets a later load show exactly the loaded days.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.IO.Ports;
using System.Windows.Threading;
using MC406_user_interface;

namespace MC406_user_interface
{
    public partial class ViewGsmParams : ObservableObject
    {
        #region --- Day of week cells ----
        /// <summary>
        /// Background of the Wednesday cell. The setter raises a change only when a different Brush
        /// instance arrives, because != on Brush compares references. A newly built grey
        /// SolidColorBrush therefore always counts as a change, even when it has the same colour as
        /// the current brush.
        /// </summary>
        public Brush FTP_Wednesday_cell_bkg
        {
            get { return _FTP_wednesday_cell_bkg; }
            set
            {
                if (value != _FTP_wednesday_cell_bkg)
                {
                    _FTP_wednesday_cell_bkg = value;
                    OnPropertyChanged("FTP_Wednesday_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Wednesday flag, tied to bit 0x08 of Loc_FTP_DayOfWeek. Selecting paints the cell light
        /// blue and ORs the bit in. Deselecting paints it light grey (ARGB 255,240,240,240) and
        /// masks the bit out. Colour and mask change together only when they are set through this
        /// property.
        /// </summary>
        public bool FTP_Wednesday_cell_select
        {
            get { return _FTP_wednesday_cell_select; }
            set
                {
                    // Assigning the current value returns here without touching the colour, the
                    // mask or PropertyChanged, so selecting a day that is already selected changes
                    // nothing.
                    if (value != _FTP_wednesday_cell_select)
                    {
                        _FTP_wednesday_cell_select = value;
                        if (value == false)
                        {
                            FTP_Wednesday_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                            // 0x77 keeps every low bit except 0x08 and also drops the top bit
                            // 0x80. For example, 0x0C becomes 0x04 and 0x88 becomes 0x00.
                            Loc_FTP_DayOfWeek &= 0x77;
                        }
                        else if (value == true)
                        {
                            FTP_Wednesday_cell_bkg = Brushes.LightBlue;
                            // The OR leaves the other days' bits in place: 0x04 becomes 0x0C.
                            Loc_FTP_DayOfWeek |= 0x08;
                        }
                        // Raised after the background and the mask are updated, so a listener
                        // reacting to this change already sees both.
                        OnPropertyChanged("FTP_Wednesday_cell_select");
                    }
                }
        }
        /// <summary>
        /// Background of the Thursday cell. Its resting colour is Brushes.White, not the grey that
        /// Wednesday and Friday use.
        /// </summary>
        public Brush FTP_Thursday_cell_bkg
        {
            get { return _FTP_thursday_cell_bkg; }
            set
            {
                if (value != _FTP_thursday_cell_bkg)
                {
                    _FTP_thursday_cell_bkg = value;
                    OnPropertyChanged("FTP_Thursday_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Thursday flag, tied to bit 0x10 of Loc_FTP_DayOfWeek. It follows the same select and
        /// deselect steps as Wednesday, but the deselected colour is white.
        /// </summary>
        public bool FTP_Thursday_cell_select
        {
            get { return _FTP_thursday_cell_select; }
            set
            {
                if (value != _FTP_thursday_cell_select)
                {
                    _FTP_thursday_cell_select = value;
                    if (value == false)
                    {
                        FTP_Thursday_cell_bkg = Brushes.White;
                        // 0x6F drops 0x10 and, like the other weekday masks here, 0x80 as well.
                        // For example, 0x1C becomes 0x0C.
                        Loc_FTP_DayOfWeek &= 0x6F;
                    }
                    else if (value == true)
                    {
                        FTP_Thursday_cell_bkg = Brushes.LightBlue;
                        // 0x0C | 0x10 gives 0x1C.
                        Loc_FTP_DayOfWeek |= 0x10;
                    }
                    OnPropertyChanged("FTP_Thursday_cell_select");
                }
            }
        }
        /// <summary>
        /// Background of the Friday cell. Its deselected colour is the same light grey as
        /// Wednesday's.
        /// </summary>
        public Brush FTP_Friday_cell_bkg
        {
            get { return _FTP_friday_cell_bkg; }
            set
            {
                if (value != _FTP_friday_cell_bkg)
                {
                    _FTP_friday_cell_bkg = value;
                    OnPropertyChanged("FTP_Friday_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Friday flag, tied to bit 0x20 of Loc_FTP_DayOfWeek. Deselecting restores light grey and
        /// selecting paints it light blue.
        /// </summary>
        public bool FTP_Friday_cell_select
        {
            get { return _FTP_friday_cell_select; }
            set
            {
                if (value != _FTP_friday_cell_select)
                {
                    _FTP_friday_cell_select = value;
                    if (value == false)
                    {
                        FTP_Friday_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0x5F clears 0x20 and 0x80. For example, 0x3C becomes 0x1C.
                        Loc_FTP_DayOfWeek &= 0x5F;
                    }
                    else if (value == true)
                    {
                        FTP_Friday_cell_bkg = Brushes.LightBlue;
                        // 0x1C | 0x20 gives 0x3C.
                        Loc_FTP_DayOfWeek |= 0x20;
                    }
                    OnPropertyChanged("FTP_Friday_cell_select");
                }
            }
        }
        /// <summary>
        /// Background of the Saturday cell. Its deselected colour is white.
        /// </summary>
        public Brush FTP_Saturday_cell_bkg
        {
            get { return _FTP_saturday_cell_bkg; }
            set
            {
                if (value != _FTP_saturday_cell_bkg)
                {
                    _FTP_saturday_cell_bkg = value;
                    OnPropertyChanged("FTP_Saturday_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Saturday flag, tied to bit 0x40 of Loc_FTP_DayOfWeek. This is the highest bit that any
        /// of the weekday setters here ever sets.
        /// </summary>
        public bool FTP_Saturday_cell_select
        {
            get { return _FTP_saturday_cell_select; }
            set
            {
                if (value != _FTP_saturday_cell_select)
                {
                    _FTP_saturday_cell_select = value;
                    if (value == false)
                    {
                        FTP_Saturday_cell_bkg = Brushes.White;
                        // 0x3F clears 0x40 and 0x80. For example, 0x7C becomes 0x3C.
                        Loc_FTP_DayOfWeek &= 0x3F;
                    }
                    else if (value == true)
                    {
                        FTP_Saturday_cell_bkg = Brushes.LightBlue;
                        // 0x3C | 0x40 gives 0x7C.
                        Loc_FTP_DayOfWeek |= 0x40;
                    }
                    OnPropertyChanged("FTP_Saturday_cell_select");
                }
            }
        }
        #endregion 

        /// <summary>
        /// Loads a day-of-month mask into the grid, where bit n-1 stands for day n (0x00000001 is
        /// day 1 and 0x40000000 is day 31). Each set bit goes through the matching
        /// FTP_DayN_cell_select setter, which paints the cell and ORs the same bit into
        /// Loc_FTP_DayOfMonth. Clear bits cause no action, so cells selected before the call stay
        /// selected. FTP_DayOfMonthClear is needed first if the grid must show exactly this value.
        /// </summary>
        private void FTP_SetScheduleDayOfMonth(uint value)
        {
            // For example, value 0x00000205 has bits 0x1, 0x4 and 0x200 set, so days 1, 3 and 10
            // are selected and every other test in this method is false.
            if ((value & 0x00000001) == 0x00000001)
            {
                // If day 1 is already selected, this assignment returns early in the setter and
                // has no effect.
                FTP_Day1_cell_select = true;
            }
            if ((value & 0x00000002) == 0x00000002)
            {
                FTP_Day2_cell_select = true;
            }
            if ((value & 0x00000004) == 0x00000004)
            {
                FTP_Day3_cell_select = true;
            }
            if ((value & 0x00000008) == 0x00000008)
            {
                FTP_Day4_cell_select = true;
            }
            if ((value & 0x00000010) == 0x00000010)
            {
                FTP_Day5_cell_select = true;
            }
            if ((value & 0x00000020) == 0x00000020)
            {
                FTP_Day6_cell_select = true;
            }
            if ((value & 0x00000040) == 0x00000040)
            {
                FTP_Day7_cell_select = true;
            }
            if ((value & 0x00000080) == 0x00000080)
            {
                FTP_Day8_cell_select = true;
            }
            if ((value & 0x00000100) == 0x00000100)
            {
                FTP_Day9_cell_select = true;
            }
            if ((value & 0x00000200) == 0x00000200)
            {
                FTP_Day10_cell_select = true;
            }
            if ((value & 0x00000400) == 0x00000400)
            {
                FTP_Day11_cell_select = true;
            }
            if ((value & 0x00000800) == 0x00000800)
            {
                FTP_Day12_cell_select = true;
            }
            if ((value & 0x00001000) == 0x00001000)
            {
                FTP_Day13_cell_select = true;
            }
            if ((value & 0x00002000) == 0x00002000)
            {
                FTP_Day14_cell_select = true;
            }
            if ((value & 0x00004000) == 0x00004000)
            {
                FTP_Day15_cell_select = true;
            }
            if ((value & 0x00008000) == 0x00008000)
            {
                // 0x00008000 is bit 15, the last day (16) in the low half of the mask.
                FTP_Day16_cell_select = true;
            }
            // Day 17 is the first day whose bit lies in the upper 16 bits.
            if ((value & 0x00010000) == 0x00010000)
            {
                FTP_Day17_cell_select = true;
            }
            if ((value & 0x00020000) == 0x00020000)
            {
                FTP_Day18_cell_select = true;
            }
            if ((value & 0x00040000) == 0x00040000)
            {
                FTP_Day19_cell_select = true;
            }
            if ((value & 0x00080000) == 0x00080000)
            {
                FTP_Day20_cell_select = true;
            }
            if ((value & 0x00100000) == 0x00100000)
            {
                FTP_Day21_cell_select = true;
            }
            if ((value & 0x00200000) == 0x00200000)
            {
                FTP_Day22_cell_select = true;
            }
            if ((value & 0x00400000) == 0x00400000)
            {
                FTP_Day23_cell_select = true;
            }
            if ((value & 0x00800000) == 0x00800000)
            {
                FTP_Day24_cell_select = true;
            }
            if ((value & 0x01000000) == 0x01000000)
            {
                FTP_Day25_cell_select = true;
            }
            if ((value & 0x02000000) == 0x02000000)
            {
                FTP_Day26_cell_select = true;
            }
            if ((value & 0x04000000) == 0x04000000)
            {
                FTP_Day27_cell_select = true;
            }
            if ((value & 0x08000000) == 0x08000000)
            {
                FTP_Day28_cell_select = true;
            }
            if ((value & 0x10000000) == 0x10000000)
            {
                FTP_Day29_cell_select = true;
            }
            if ((value & 0x20000000) == 0x20000000)
            {
                FTP_Day30_cell_select = true;
            }
            // 0x40000000 is the last bit tested. Bit 0x80000000 has no day cell, so a value with
            // only that bit set selects nothing.
            if ((value & 0x40000000) == 0x40000000)
            {
                FTP_Day31_cell_select = true;
            }
            // The raw value is stored exactly as given, including any bit 0x80000000.
            // Loc_FTP_DayOfMonth changes only through the cell setters called above and may still
            // hold bits from cells selected earlier, so the two values can differ.
            FTP_Schedule.DayOfMonth = value;
            // Set on every call, whatever the value, including 0.
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Returns all 31 day-of-month cells to the unselected state. Each background is assigned
        /// before its flag because the select setter returns early for a cell that is already
        /// unselected and would then not repaint it. Cells that were selected also run their
        /// deselect branch, which for days 1 to 17 below masks the day's bit out of
        /// Loc_FTP_DayOfMonth. FTP_Schedule.DayOfMonth and the weekday cells are not touched here.
        /// </summary>
        private void FTP_DayOfMonthClear()
        {
            // Resting colours follow a fixed per-day pattern of light grey (240,240,240) and
            // white, not a strict alternation: days 6 and 7 are both white, and days 12 and 13 are
            // both grey. Each colour here must match the one its own select setter restores, or a
            // deselected cell would show a different shade depending on which path cleared it.
            FTP_Day1_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            // For a grey cell that was selected, the setter assigns another new grey brush, so the
            // background notification fires twice.
            FTP_Day1_cell_select = false;
            // Brushes.White is used both here and in the day 2 setter, so the colours stay
            // consistent.
            FTP_Day2_cell_bkg = Brushes.White;
            FTP_Day2_cell_select = false;
            FTP_Day3_cell_bkg =new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day3_cell_select = false;
            FTP_Day4_cell_bkg = Brushes.White;
            FTP_Day4_cell_select = false;
            FTP_Day5_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day5_cell_select = false;
            FTP_Day6_cell_bkg = Brushes.White;
            FTP_Day6_cell_select = false;
            // Day 7 is white like day 6, which breaks the alternation.
            FTP_Day7_cell_bkg = Brushes.White;
            FTP_Day7_cell_select = false;
            FTP_Day8_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day8_cell_select = false;
            FTP_Day9_cell_bkg = Brushes.White;
            FTP_Day9_cell_select = false;
            FTP_Day10_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day10_cell_select = false;
            FTP_Day11_cell_bkg = Brushes.White;
            FTP_Day11_cell_select = false;
            FTP_Day12_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day12_cell_select = false;
            // Day 13 is grey like day 12.
            FTP_Day13_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day13_cell_select = false;
            FTP_Day14_cell_bkg = Brushes.White;
            FTP_Day14_cell_select = false;
            FTP_Day15_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day15_cell_select = false;
            FTP_Day16_cell_bkg = Brushes.White;
            FTP_Day16_cell_select = false;
            FTP_Day17_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day17_cell_select = false;
            FTP_Day18_cell_bkg = Brushes.White;
            FTP_Day18_cell_select = false;
            // Day 19 is white like day 18.
            FTP_Day19_cell_bkg = Brushes.White;
            FTP_Day19_cell_select = false;
            FTP_Day20_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day20_cell_select = false;
            FTP_Day21_cell_bkg = Brushes.White;
            FTP_Day21_cell_select = false;
            FTP_Day22_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day22_cell_select = false;
            FTP_Day23_cell_bkg = Brushes.White;
            FTP_Day23_cell_select = false;
            FTP_Day24_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day24_cell_select = false;
            // Day 25 is grey like day 24.
            FTP_Day25_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day25_cell_select = false;
            FTP_Day26_cell_bkg = Brushes.White;
            FTP_Day26_cell_select = false;
            FTP_Day27_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day27_cell_select = false;
            FTP_Day28_cell_bkg = Brushes.White;
            FTP_Day28_cell_select = false;
            FTP_Day29_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            FTP_Day29_cell_select = false;
            FTP_Day30_cell_bkg = Brushes.White;
            FTP_Day30_cell_select = false;
            // Day 31 is the last cell cleared. The grid has no cell for bit 0x80000000.
            FTP_Day31_cell_bkg = Brushes.White;
            FTP_Day31_cell_select = false;
        }

        #region --- Day of Months cells ---
        /// <summary>
        /// Background of the day 1 cell. Its resting colour is light grey, both here and in
        /// FTP_DayOfMonthClear.
        /// </summary>
        public Brush FTP_Day1_cell_bkg
        {
            get { return _FTP_Day1_cell_bkg; }
            set
            {
                if (value != _FTP_Day1_cell_bkg)
                {
                    _FTP_Day1_cell_bkg = value;
                    OnPropertyChanged("FTP_Day1_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 1 flag, tied to bit 0x00000001 of Loc_FTP_DayOfMonth. Day N uses bit 1 &lt;&lt;
        /// (N-1), and the complement of that bit as its clearing mask. Selecting paints the cell
        /// light blue and ORs the bit in. Deselecting restores the cell's resting colour and ANDs
        /// the bit out.
        /// </summary>
        public bool FTP_Day1_cell_select
        {
            get { return _FTP_Day1_cell_select; }
            set
                {
                    // Returning on an unchanged value is what lets FTP_SetScheduleDayOfMonth set
                    // true on a day that is already selected without repainting it or raising a
                    // notification.
                    if (value != _FTP_Day1_cell_select)
                    {
                        _FTP_Day1_cell_select = value;
                        if (value == false)
                        {
                            FTP_Day1_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                            // 0xFFFFFFFE clears only bit 0. For example, 0x00000005 becomes
                            // 0x00000004.
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFFFE;
                        }
                        else if (value == true)
                        {
                            FTP_Day1_cell_bkg = Brushes.LightBlue;
                            // 0x00000004 | 0x00000001 gives 0x00000005.
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000001;
                        }
                        // Raised last, after the cell colour and the mask already reflect the new
                        // state.
                        OnPropertyChanged("FTP_Day1_cell_select");
                    }
                }
        }
        /// <summary>
        /// Background of the day 2 cell. Its resting colour is white.
        /// </summary>
        public Brush FTP_Day2_cell_bkg
        {
            get { return _FTP_Day2_cell_bkg; }
            set
            {
                if (value != _FTP_Day2_cell_bkg)
                {
                    _FTP_Day2_cell_bkg = value;
                    OnPropertyChanged("FTP_Day2_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 2 flag, tied to bit 0x00000002. Its deselected colour is white.
        /// </summary>
        public bool FTP_Day2_cell_select
        {
            get { return _FTP_Day2_cell_select; }
            set
            {
                if (value != _FTP_Day2_cell_select)
                {
                    _FTP_Day2_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day2_cell_bkg = Brushes.White;
                        // 0xFFFFFFFD clears bit 1 only. For example, 0x00000003 becomes
                        // 0x00000001.
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFFFD;
                    }
                    else if (value == true)
                    {
                        FTP_Day2_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000002;
                    }
                    OnPropertyChanged("FTP_Day2_cell_select");
                }
            }
        }
        public Brush FTP_Day3_cell_bkg
        {
            get { return _FTP_Day3_cell_bkg; }
            set
            {
                if (value != _FTP_Day3_cell_bkg)
                {
                    _FTP_Day3_cell_bkg = value;
                    OnPropertyChanged("FTP_Day3_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 3 flag, tied to bit 0x00000004. Its deselected colour is grey.
        /// </summary>
        public bool FTP_Day3_cell_select
        {
            get { return _FTP_Day3_cell_select; }
            set
                {
                    if (value != _FTP_Day3_cell_select)
                    {
                        _FTP_Day3_cell_select = value;
                        if (value == false)
                        {
                            FTP_Day3_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                            // 0xFFFFFFFB clears bit 2. For example, 0x00000007 becomes 0x00000003.
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFFFB;
                        }
                        else if (value == true)
                        {
                            FTP_Day3_cell_bkg = Brushes.LightBlue;
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000004;
                        }
                        OnPropertyChanged("FTP_Day3_cell_select");
                    }
                }
        }
        public Brush FTP_Day4_cell_bkg
        {
            get { return _FTP_Day4_cell_bkg; }
            set
            {
                if (value != _FTP_Day4_cell_bkg)
                {
                    _FTP_Day4_cell_bkg = value;
                    OnPropertyChanged("FTP_Day4_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 4 flag, tied to bit 0x00000008. Its deselected colour is white.
        /// </summary>
        public bool FTP_Day4_cell_select
        {
            get { return _FTP_Day4_cell_select; }
            set
                {
                    if (value != _FTP_Day4_cell_select)
                    {
                        _FTP_Day4_cell_select = value;
                        if (value == false)
                        {
                            FTP_Day4_cell_bkg = Brushes.White;
                            // 0xFFFFFFF7 clears bit 3. For example, 0x0000000F becomes 0x00000007.
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFFF7;
                        }
                        else if (value == true)
                        {
                            FTP_Day4_cell_bkg = Brushes.LightBlue;
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000008;
                        }
                        OnPropertyChanged("FTP_Day4_cell_select");
                    }
                }
        }
        public Brush FTP_Day5_cell_bkg
        {
            get { return _FTP_Day5_cell_bkg; }
            set
            {
                if (value != _FTP_Day5_cell_bkg)
                {
                    _FTP_Day5_cell_bkg = value;
                    OnPropertyChanged("FTP_Day5_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 5 flag, tied to bit 0x00000010. Its deselected colour is grey.
        /// </summary>
        public bool FTP_Day5_cell_select
        {
            get { return _FTP_Day5_cell_select; }
            set
                {
                    if (value != _FTP_Day5_cell_select)
                    {
                        _FTP_Day5_cell_select = value;
                        if (value == false)
                        {
                            FTP_Day5_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFFEF;
                        }
                        else if (value == true)
                        {
                            FTP_Day5_cell_bkg = Brushes.LightBlue;
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000010;
                        }
                        OnPropertyChanged("FTP_Day5_cell_select");
                    }
                }
        }
        public Brush FTP_Day6_cell_bkg
        {
            get { return _FTP_Day6_cell_bkg; }
            set
            {
                if (value != _FTP_Day6_cell_bkg)
                {
                    _FTP_Day6_cell_bkg = value;
                    OnPropertyChanged("FTP_Day6_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 6 flag, tied to bit 0x00000020. Its deselected colour is white.
        /// </summary>
        public bool FTP_Day6_cell_select
        {
            get { return _FTP_Day6_cell_select; }
            set
            {
                if (value != _FTP_Day6_cell_select)
                {
                    _FTP_Day6_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day6_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFFDF;
                    }
                    else if (value == true)
                    {
                        FTP_Day6_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000020;
                    }
                    OnPropertyChanged("FTP_Day6_cell_select");
                }
            }
        }
        public Brush FTP_Day7_cell_bkg
        {
            get { return _FTP_Day7_cell_bkg; }
            set
            {
                if (value != _FTP_Day7_cell_bkg)
                {
                    _FTP_Day7_cell_bkg = value;
                    OnPropertyChanged("FTP_Day7_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 7 flag, tied to bit 0x00000040. Its deselected colour is white, the same as day 6.
        /// </summary>
        public bool FTP_Day7_cell_select
        {
            get { return _FTP_Day7_cell_select; }
            set
            {
                if (value != _FTP_Day7_cell_select)
                {
                    _FTP_Day7_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day7_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFFBF;
                    }
                    else if (value == true)
                    {
                        FTP_Day7_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000040;
                    }
                    OnPropertyChanged("FTP_Day7_cell_select");
                }
            }
        }
        public Brush FTP_Day8_cell_bkg
        {
            get { return _FTP_Day8_cell_bkg; }
            set
            {
                if (value != _FTP_Day8_cell_bkg)
                {
                    _FTP_Day8_cell_bkg = value;
                    OnPropertyChanged("FTP_Day8_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 8 flag, tied to bit 0x00000080, the top bit of the lowest byte. Its deselected
        /// colour is grey.
        /// </summary>
        public bool FTP_Day8_cell_select
        {
            get { return _FTP_Day8_cell_select; }
            set
                {
                    if (value != _FTP_Day8_cell_select)
                    {
                        _FTP_Day8_cell_select = value;
                        if (value == false)
                        {
                            FTP_Day8_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                            // 0xFFFFFF7F clears bit 7. For example, 0x000000FF becomes 0x0000007F.
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFF7F;
                        }
                        else if (value == true)
                        {
                            FTP_Day8_cell_bkg = Brushes.LightBlue;
                            Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000080;
                        }
                        OnPropertyChanged("FTP_Day8_cell_select");
                    }
                }
        }
        public Brush FTP_Day9_cell_bkg
        {
            get { return _FTP_Day9_cell_bkg; }
            set
            {
                if (value != _FTP_Day9_cell_bkg)
                {
                    _FTP_Day9_cell_bkg = value;
                    OnPropertyChanged("FTP_Day9_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 9 flag, tied to bit 0x00000100. Its deselected colour is white.
        /// </summary>
        public bool FTP_Day9_cell_select
        {
            get { return _FTP_Day9_cell_select; }
            set
            {
                if (value != _FTP_Day9_cell_select)
                {
                    _FTP_Day9_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day9_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFEFF;
                    }
                    else if (value == true)
                    {
                        FTP_Day9_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000100;
                    }
                    OnPropertyChanged("FTP_Day9_cell_select");
                }
            }
        }
        public Brush FTP_Day10_cell_bkg
        {
            get { return _FTP_Day10_cell_bkg; }
            set
            {
                if (value != _FTP_Day10_cell_bkg)
                {
                    _FTP_Day10_cell_bkg = value;
                    OnPropertyChanged("FTP_Day10_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 10 flag, tied to bit 0x00000200. Its deselected colour is grey.
        /// </summary>
        public bool FTP_Day10_cell_select
        {
            get { return _FTP_Day10_cell_select; }
            set
            {
                if (value != _FTP_Day10_cell_select)
                {
                    _FTP_Day10_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day10_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFFFDFF clears bit 9. For example, 0x00000205 becomes 0x00000005.
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFDFF;
                    }
                    else if (value == true)
                    {
                        FTP_Day10_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000200;
                    }
                    OnPropertyChanged("FTP_Day10_cell_select");
                }
            }
        }
        public Brush FTP_Day11_cell_bkg
        {
            get { return _FTP_Day11_cell_bkg; }
            set
            {
                if (value != _FTP_Day11_cell_bkg)
                {
                    _FTP_Day11_cell_bkg = value;
                    OnPropertyChanged("FTP_Day11_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 11 flag, tied to bit 0x00000400. Its deselected colour is white.
        /// </summary>
        public bool FTP_Day11_cell_select
        {
            get { return _FTP_Day11_cell_select; }
            set
            {
                if (value != _FTP_Day11_cell_select)
                {
                    _FTP_Day11_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day11_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFFBFF;
                    }
                    else if (value == true)
                    {
                        FTP_Day11_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000400;
                    }
                    OnPropertyChanged("FTP_Day11_cell_select");
                }
            }
        }
        public Brush FTP_Day12_cell_bkg
        {
            get { return _FTP_Day12_cell_bkg; }
            set
            {
                if (value != _FTP_Day12_cell_bkg)
                {
                    _FTP_Day12_cell_bkg = value;
                    OnPropertyChanged("FTP_Day12_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 12 flag, tied to bit 0x00000800. Its deselected colour is grey.
        /// </summary>
        public bool FTP_Day12_cell_select
        {
            get { return _FTP_Day12_cell_select; }
            set
            {
                if (value != _FTP_Day12_cell_select)
                {
                    _FTP_Day12_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day12_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFF7FF;
                    }
                    else if (value == true)
                    {
                        FTP_Day12_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00000800;
                    }
                    OnPropertyChanged("FTP_Day12_cell_select");
                }
            }
        }
        public Brush FTP_Day13_cell_bkg
        {
            get { return _FTP_Day13_cell_bkg; }
            set
            {
                if (value != _FTP_Day13_cell_bkg)
                {
                    _FTP_Day13_cell_bkg = value;
                    OnPropertyChanged("FTP_Day13_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 13 flag, tied to bit 0x00001000. Its deselected colour is grey, the same as day 12.
        /// </summary>
        public bool FTP_Day13_cell_select
        {
            get { return _FTP_Day13_cell_select; }
            set
            {
                if (value != _FTP_Day13_cell_select)
                {
                    _FTP_Day13_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day13_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFEFFF;
                    }
                    else if (value == true)
                    {
                        FTP_Day13_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00001000;
                    }
                    OnPropertyChanged("FTP_Day13_cell_select");
                }
            }
        }
        public Brush FTP_Day14_cell_bkg
        {
            get { return _FTP_Day14_cell_bkg; }
            set
            {
                if (value != _FTP_Day14_cell_bkg)
                {
                    _FTP_Day14_cell_bkg = value;
                    OnPropertyChanged("FTP_Day14_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 14 flag, tied to bit 0x00002000. Its deselected colour is white.
        /// </summary>
        public bool FTP_Day14_cell_select
        {
            get { return _FTP_Day14_cell_select; }
            set
            {
                if (value != _FTP_Day14_cell_select)
                {
                    _FTP_Day14_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day14_cell_bkg = Brushes.White;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFDFFF;
                    }
                    else if (value == true)
                    {
                        FTP_Day14_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00002000;
                    }
                    OnPropertyChanged("FTP_Day14_cell_select");
                }
            }
        }
        public Brush FTP_Day15_cell_bkg
        {
            get { return _FTP_Day15_cell_bkg; }
            set
            {
                if (value != _FTP_Day15_cell_bkg)
                {
                    _FTP_Day15_cell_bkg = value;
                    OnPropertyChanged("FTP_Day15_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 15 flag, tied to bit 0x00004000. Its deselected colour is grey.
        /// </summary>
        public bool FTP_Day15_cell_select
        {
            get { return _FTP_Day15_cell_select; }
            set
            {
                if (value != _FTP_Day15_cell_select)
                {
                    _FTP_Day15_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day15_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFFBFFF;
                    }
                    else if (value == true)
                    {
                        FTP_Day15_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00004000;
                    }
                    OnPropertyChanged("FTP_Day15_cell_select");
                }
            }
        }
        public Brush FTP_Day16_cell_bkg
        {
            get { return _FTP_Day16_cell_bkg; }
            set
            {
                if (value != _FTP_Day16_cell_bkg)
                {
                    _FTP_Day16_cell_bkg = value;
                    OnPropertyChanged("FTP_Day16_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 16 flag, tied to bit 0x00008000. Its deselected colour is white.
        /// </summary>
        public bool FTP_Day16_cell_select
        {
            get { return _FTP_Day16_cell_select; }
            set
            {
                if (value != _FTP_Day16_cell_select)
                {
                    _FTP_Day16_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day16_cell_bkg = Brushes.White;
                        // 0xFFFF7FFF clears bit 15. For example, 0x00018000 becomes 0x00010000,
                        // and the day 17 bit survives.
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFF7FFF;
                    }
                    else if (value == true)
                    {
                        FTP_Day16_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00008000;
                    }
                    OnPropertyChanged("FTP_Day16_cell_select");
                }
            }
        }
        public Brush FTP_Day17_cell_bkg
        {
            get { return _FTP_Day17_cell_bkg; }
            set
            {
                if (value != _FTP_Day17_cell_bkg)
                {
                    _FTP_Day17_cell_bkg = value;
                    OnPropertyChanged("FTP_Day17_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Day 17 flag, tied to bit 0x00010000. Its deselected colour is grey.
        /// </summary>
        public bool FTP_Day17_cell_select
        {
            get { return _FTP_Day17_cell_select; }
            set
            {
                if (value != _FTP_Day17_cell_select)
                {
                    _FTP_Day17_cell_select = value;
                    if (value == false)
                    {
                        FTP_Day17_cell_bkg = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFEFFFF clears bit 16. For example, 0x00018000 becomes 0x00008000.
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth & 0xFFFEFFFF;
                    }
                    else if (value == true)
                    {
                        FTP_Day17_cell_bkg = Brushes.LightBlue;
                        // 0x00008000 | 0x00010000 gives 0x00018000.
                        Loc_FTP_DayOfMonth = Loc_FTP_DayOfMonth | 0x00010000;
                    }
                    OnPropertyChanged("FTP_Day17_cell_select");
                }
            }
        }
        /// <summary>
        /// Background of the day 18 cell. FTP_DayOfMonthClear gives it white as its resting colour.
        /// </summary>
        public Brush FTP_Day18_cell_bkg
        {
            get { return _FTP_Day18_cell_bkg; }
            set
            {
                if (value != _FTP_Day18_cell_bkg)
                {
                    _FTP_Day18_cell_bkg = value;
                    OnPropertyChanged("FTP_Day18_cell_bkg");
                }
            }
        }
        #endregion
    }
}
