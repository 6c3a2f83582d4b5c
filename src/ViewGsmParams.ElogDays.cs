/*
 * Mirrors a 32-bit day-of-month mask onto per-day selection flags and cell brushes that a WPF view
 * can bind to, with day N mapped to bit N-1. ELOG_SetScheduleDayOfMonth walks an incoming mask and
 * switches on each day whose bit is set. Each select setter then paints its cell LightBlue and ORs
 * its bit into Loc_ELOG_DayOfMonth, or, on deselect, restores that day's resting brush and masks
 * the bit out. ELOG_DayOfMonthClear resets every cell to its resting brush and unselected state,
 * which through the same setters drops each bit that was selected. Each property shown stores and
 * raises OnPropertyChanged only when the assigned value differs from the current one, so repeated
 * assignments are silent.
 */
using System.Windows.Media;

namespace MC406_user_interface
{
    public partial class ViewGsmParams : ObservableObject
    {
        #region SCHEDULE DAY OF MONTH
        /// <summary>
        /// Selects the cell for each set bit among bits 0 to 30 of value, with day N testing bit
        /// N-1, then stores value in ELOG_Schedule.DayOfMonth. It never unselects, so a cell
        /// already selected stays selected even when its bit is 0; only ELOG_DayOfMonthClear or a
        /// direct false assignment turns a cell off. Example: value 0x00000005 has bits 0 and 2
        /// set, so Day1 and Day3 are selected, each setter ORing its own bit into
        /// Loc_ELOG_DayOfMonth, and every other cell keeps whatever state it had.
        /// </summary>
        private void ELOG_SetScheduleDayOfMonth(uint value)
        {
            // Each test isolates one bit with AND and compares it to that same bit. Assigning true
            // to a cell that is already selected reaches the setter, but the setter sees no
            // change, so it neither repaints nor notifies.
            if ((value & 0x00000001) == 0x00000001)
            {
                ELOG_Day1_cell_select = true;
            }

            if ((value & 0x00000002) == 0x00000002)
            {
                ELOG_Day2_cell_select = true;
            }

            if ((value & 0x00000004) == 0x00000004)
            {
                ELOG_Day3_cell_select = true;
            }

            if ((value & 0x00000008) == 0x00000008)
            {
                ELOG_Day4_cell_select = true;
            }

            // Bit 4 (0x10, decimal 16) belongs to Day5; each mask here is the previous one shifted
            // left by one bit.
            if ((value & 0x00000010) == 0x00000010)
            {
                ELOG_Day5_cell_select = true;
            }

            if ((value & 0x00000020) == 0x00000020)
            {
                ELOG_Day6_cell_select = true;
            }

            if ((value & 0x00000040) == 0x00000040)
            {
                ELOG_Day7_cell_select = true;
            }

            if ((value & 0x00000080) == 0x00000080)
            {
                ELOG_Day8_cell_select = true;
            }

            if ((value & 0x00000100) == 0x00000100)
            {
                ELOG_Day9_cell_select = true;
            }

            if ((value & 0x00000200) == 0x00000200)
            {
                ELOG_Day10_cell_select = true;
            }

            if ((value & 0x00000400) == 0x00000400)
            {
                ELOG_Day11_cell_select = true;
            }

            if ((value & 0x00000800) == 0x00000800)
            {
                ELOG_Day12_cell_select = true;
            }

            if ((value & 0x00001000) == 0x00001000)
            {
                ELOG_Day13_cell_select = true;
            }

            if ((value & 0x00002000) == 0x00002000)
            {
                ELOG_Day14_cell_select = true;
            }

            // Day15 tests bit 14: 1 shifted left 14 times is 0x4000, or 16384.
            if ((value & 0x00004000) == 0x00004000)
            {
                ELOG_Day15_cell_select = true;
            }

            if ((value & 0x00008000) == 0x00008000)
            {
                ELOG_Day16_cell_select = true;
            }

            if ((value & 0x00010000) == 0x00010000)
            {
                ELOG_Day17_cell_select = true;
            }

            if ((value & 0x00020000) == 0x00020000)
            {
                ELOG_Day18_cell_select = true;
            }

            if ((value & 0x00040000) == 0x00040000)
            {
                ELOG_Day19_cell_select = true;
            }

            if ((value & 0x00080000) == 0x00080000)
            {
                ELOG_Day20_cell_select = true;
            }

            if ((value & 0x00100000) == 0x00100000)
            {
                ELOG_Day21_cell_select = true;
            }

            if ((value & 0x00200000) == 0x00200000)
            {
                ELOG_Day22_cell_select = true;
            }

            if ((value & 0x00400000) == 0x00400000)
            {
                ELOG_Day23_cell_select = true;
            }

            if ((value & 0x00800000) == 0x00800000)
            {
                ELOG_Day24_cell_select = true;
            }

            if ((value & 0x01000000) == 0x01000000)
            {
                ELOG_Day25_cell_select = true;
            }

            if ((value & 0x02000000) == 0x02000000)
            {
                ELOG_Day26_cell_select = true;
            }

            if ((value & 0x04000000) == 0x04000000)
            {
                ELOG_Day27_cell_select = true;
            }

            if ((value & 0x08000000) == 0x08000000)
            {
                ELOG_Day28_cell_select = true;
            }

            if ((value & 0x10000000) == 0x10000000)
            {
                ELOG_Day29_cell_select = true;
            }

            if ((value & 0x20000000) == 0x20000000)
            {
                ELOG_Day30_cell_select = true;
            }

            // Day31 uses bit 30 (0x40000000). Bit 31 (0x80000000) is not tested, so that bit
            // selects no cell but still reaches DayOfMonth below.
            if ((value & 0x40000000) == 0x40000000)
            {
                ELOG_Day31_cell_select = true;
            }

            // The caller's value is stored as given rather than the rebuilt Loc_ELOG_DayOfMonth.
            // The two can therefore differ when cells were already selected before the call, or
            // when bit 31 is set.
            ELOG_Schedule.DayOfMonth = value;

            // This runs on every call, including value 0, where no cell changes at all.
            FileNameBackground = Brushes.Yellow; 

            return;
        }

        /// <summary>
        /// Puts all 31 day cells back to their resting brush and unselected state, writing the
        /// brush first and then the flag. For a day that was selected, the flag's false branch
        /// assigns the same resting brush again and masks that day's bit out of
        /// Loc_ELOG_DayOfMonth. For a day already unselected, the flag assignment does nothing, so
        /// the brush written here is the one that stays. The resting brushes alternate between
        /// light gray ARGB(255,240,240,240) and White in a fixed per-day pattern that the false
        /// branches repeat; for example, Day1 is gray, Day2 white, and Day6 and Day7 both white.
        /// </summary>
        private void ELOG_DayOfMonthClear()
        {
            // A new SolidColorBrush is built on each call. The background setter compares with !=
            // and Brush defines no value equality, so this instance always counts as a change and
            // raises a notification even when the color matches.
            ELOG_Day1_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day1_cell_select = false;
            ELOG_Day2_cell_bkg = Brushes.White;
            ELOG_Day2_cell_select = false;
            ELOG_Day3_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day3_cell_select = false;
            ELOG_Day4_cell_bkg = Brushes.White;
            ELOG_Day4_cell_select = false;
            ELOG_Day5_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day5_cell_select = false;
            ELOG_Day6_cell_bkg = Brushes.White;
            ELOG_Day6_cell_select = false;
            ELOG_Day7_cell_bkg = Brushes.White;
            ELOG_Day7_cell_select = false;
            ELOG_Day8_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day8_cell_select = false;
            ELOG_Day9_cell_bkg = Brushes.White;
            ELOG_Day9_cell_select = false;
            ELOG_Day10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day10_cell_select = false;
            ELOG_Day11_cell_bkg = Brushes.White;
            ELOG_Day11_cell_select = false;
            ELOG_Day12_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day12_cell_select = false;
            ELOG_Day13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day13_cell_select = false;
            ELOG_Day14_cell_bkg = Brushes.White;
            ELOG_Day14_cell_select = false;
            ELOG_Day15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day15_cell_select = false;
            ELOG_Day16_cell_bkg = Brushes.White;
            ELOG_Day16_cell_select = false;
            ELOG_Day17_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day17_cell_select = false;
            ELOG_Day18_cell_bkg = Brushes.White;
            ELOG_Day18_cell_select = false;
            ELOG_Day19_cell_bkg = Brushes.White;
            ELOG_Day19_cell_select = false;
            ELOG_Day20_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day20_cell_select = false;
            ELOG_Day21_cell_bkg = Brushes.White;
            ELOG_Day21_cell_select = false;
            ELOG_Day22_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day22_cell_select = false;
            ELOG_Day23_cell_bkg = Brushes.White;
            ELOG_Day23_cell_select = false;
            ELOG_Day24_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day24_cell_select = false;
            ELOG_Day25_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day25_cell_select = false;
            ELOG_Day26_cell_bkg = Brushes.White;
            ELOG_Day26_cell_select = false;
            ELOG_Day27_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day27_cell_select = false;
            ELOG_Day28_cell_bkg = Brushes.White;
            ELOG_Day28_cell_select = false;
            ELOG_Day29_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            ELOG_Day29_cell_select = false;
            ELOG_Day30_cell_bkg = Brushes.White;
            ELOG_Day30_cell_select = false;
            ELOG_Day31_cell_bkg = Brushes.White;
            ELOG_Day31_cell_select = false;
        }

        /// <summary>
        /// Background brush for the Day1 cell. The guard compares references, so a brush is stored
        /// and announced only when it is a different object from the current one.
        /// </summary>
        public Brush ELOG_Day1_cell_bkg
        {
            get { return _ELOG_Day1_cell_bkg; }
            set
            {
                if (value != _ELOG_Day1_cell_bkg)
                {
                    _ELOG_Day1_cell_bkg = value;
                    // The property name is passed as a literal string, so renaming the property
                    // without updating this text would leave bindings listening for the old name.
                    OnPropertyChanged("ELOG_Day1_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Selection flag for Day1, tied to bit 0 (0x00000001) of Loc_ELOG_DayOfMonth. The body
        /// runs only on an actual change: the brush is updated first, raising its own notification,
        /// and the bit changes before the selection notification is raised.
        /// </summary>
        public bool ELOG_Day1_cell_select
        {
            get { return _ELOG_Day1_cell_select; }
            set
            {
                if (value != _ELOG_Day1_cell_select)
                {
                    _ELOG_Day1_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day1_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // ANDing with 0xfffffffe, the complement of 0x00000001, clears only bit 0.
                        // For example, 0x00000007 becomes 0x00000006.
                        Loc_ELOG_DayOfMonth &= 0xfffffffe;
                    }
                    else if (value == true)
                    {
                        ELOG_Day1_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000001;
                    }

                    // Raised last, so a handler reacting to the selection already sees the new
                    // brush and the updated Loc_ELOG_DayOfMonth.
                    OnPropertyChanged("ELOG_Day1_cell_select");
                }
            }
        }

        /// <summary>
        /// Background brush for the Day2 cell, using the same reference-guarded store and notify as
        /// Day1.
        /// </summary>
        public Brush ELOG_Day2_cell_bkg
        {
            get { return _ELOG_Day2_cell_bkg; }
            set
            {
                if (value != _ELOG_Day2_cell_bkg)
                {
                    _ELOG_Day2_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day2_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Day2 maps to bit 1 (0x00000002), and its resting brush is White rather than gray.
        /// Example: deselecting with Loc_ELOG_DayOfMonth at 0x00000003 gives 0x00000003 &amp;
        /// 0xfffffffd = 0x00000001.
        /// </summary>
        public bool ELOG_Day2_cell_select
        {
            get { return _ELOG_Day2_cell_select; }
            set
            {
                if (value != _ELOG_Day2_cell_select)
                {
                    _ELOG_Day2_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day2_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xfffffffd;
                    }
                    else if (value == true)
                    {
                        ELOG_Day2_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000002;
                    }

                    OnPropertyChanged("ELOG_Day2_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day3 cell; ELOG_DayOfMonthClear rests it on light gray.
        /// </summary>
        public Brush ELOG_Day3_cell_bkg
        {
            get { return _ELOG_Day3_cell_bkg; }
            set
            {
                if (value != _ELOG_Day3_cell_bkg)
                {
                    _ELOG_Day3_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day3_cell_bkg");
                }
            }
        }
    
        /// <summary>
        /// Day3 maps to bit 2 (0x00000004), with clear mask 0xfffffffb. Selecting it while
        /// Loc_ELOG_DayOfMonth is 0x00000001 gives 0x00000005, and the existing Day1 bit is kept.
        /// </summary>
        public bool ELOG_Day3_cell_select
        {
            get { return _ELOG_Day3_cell_select; }
            set
            {
                if (value != _ELOG_Day3_cell_select)
                {
                    _ELOG_Day3_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day3_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfMonth &= 0xfffffffb;
                    }
                    else if (value == true)
                    {
                        ELOG_Day3_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000004;
                    }

                    OnPropertyChanged("ELOG_Day3_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day4 cell; its resting brush is White.
        /// </summary>
        public Brush ELOG_Day4_cell_bkg
        {
            get { return _ELOG_Day4_cell_bkg; }
            set
            {
                if (value != _ELOG_Day4_cell_bkg)
                {
                    _ELOG_Day4_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day4_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Day4 maps to bit 3 (0x00000008), with clear mask 0xfffffff7. With Day1 through Day4 all
        /// selected, the low nibble is 0xF; deselecting Day4 leaves 0x7.
        /// </summary>
        public bool ELOG_Day4_cell_select
        {
            get { return _ELOG_Day4_cell_select; }
            set
            {
                if (value != _ELOG_Day4_cell_select)
                {
                    _ELOG_Day4_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day4_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xfffffff7;
                    }
                    else if (value == true)
                    {
                        ELOG_Day4_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000008;
                    }

                    OnPropertyChanged("ELOG_Day4_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day5 cell; its resting brush is light gray.
        /// </summary>
        public Brush ELOG_Day5_cell_bkg
        {
            get { return _ELOG_Day5_cell_bkg; }
            set
            {
                if (value != _ELOG_Day5_cell_bkg)
                {
                    _ELOG_Day5_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day5_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day5 maps to bit 4 (0x00000010), the first bit of the second hex digit. Deselecting it
        /// when Loc_ELOG_DayOfMonth is 0x0000001F gives 0x0000001F &amp; 0xffffffef = 0x0000000F.
        /// </summary>
        public bool ELOG_Day5_cell_select
        {
            get { return _ELOG_Day5_cell_select; }
            set
            {
                if (value != _ELOG_Day5_cell_select)
                {
                    _ELOG_Day5_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day5_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfMonth &= 0xffffffef;
                    }
                    else if (value == true)
                    {
                        ELOG_Day5_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000010;
                    }

                    OnPropertyChanged("ELOG_Day5_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day6 cell; its resting brush is White.
        /// </summary>
        public Brush ELOG_Day6_cell_bkg
        {
            get { return _ELOG_Day6_cell_bkg; }
            set
            {
                if (value != _ELOG_Day6_cell_bkg)
                {
                    _ELOG_Day6_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day6_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day6 maps to bit 5 (0x00000020), with clear mask 0xffffffdf. Selecting it on 0x00000010
        /// gives 0x00000030.
        /// </summary>
        public bool ELOG_Day6_cell_select
        {
            get { return _ELOG_Day6_cell_select; }
            set
            {
                if (value != _ELOG_Day6_cell_select)
                {
                    _ELOG_Day6_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day6_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xffffffdf;
                    }
                    else if (value == true)
                    {
                        ELOG_Day6_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000020;
                    }

                    OnPropertyChanged("ELOG_Day6_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day7 cell. It rests on White like Day6, so the gray/white
        /// pattern does not strictly alternate here.
        /// </summary>
        public Brush ELOG_Day7_cell_bkg
        {
            get { return _ELOG_Day7_cell_bkg; }
            set
            {
                if (value != _ELOG_Day7_cell_bkg)
                {
                    _ELOG_Day7_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day7_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day7 maps to bit 6 (0x00000040), with clear mask 0xffffffbf. Selecting Day6 and Day7
        /// together sets 0x00000060.
        /// </summary>
        public bool ELOG_Day7_cell_select
        {
            get { return _ELOG_Day7_cell_select; }
            set
            {
                if (value != _ELOG_Day7_cell_select)
                {
                    _ELOG_Day7_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day7_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xffffffbf;
                    }
                    else if (value == true)
                    {
                        ELOG_Day7_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000040;
                    }

                    OnPropertyChanged("ELOG_Day7_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day8 cell; its resting brush is light gray.
        /// </summary>
        public Brush ELOG_Day8_cell_bkg
        {
            get { return _ELOG_Day8_cell_bkg; }
            set
            {
                if (value != _ELOG_Day8_cell_bkg)
                {
                    _ELOG_Day8_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day8_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day8 maps to bit 7 (0x00000080), the top bit of the lowest byte. With every day from 1
        /// to 8 selected, the low byte reads 0xFF; deselecting Day8 leaves 0x7F.
        /// </summary>
        public bool ELOG_Day8_cell_select
        {
            get { return _ELOG_Day8_cell_select; }
            set
            {
                if (value != _ELOG_Day8_cell_select)
                {
                    _ELOG_Day8_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day8_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfMonth &= 0xffffff7f;
                    }
                    else if (value == true)
                    {
                        ELOG_Day8_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000080;
                    }

                    OnPropertyChanged("ELOG_Day8_cell_select");
                }
            }
        }

        /// <summary>
        /// Background brush for the Day9 cell; its resting brush is White.
        /// </summary>
        public Brush ELOG_Day9_cell_bkg
        {
            get { return _ELOG_Day9_cell_bkg; }
            set
            {
                if (value != _ELOG_Day9_cell_bkg)
                {
                    _ELOG_Day9_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day9_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Day9 maps to bit 8 (0x00000100), the lowest bit of the second byte, with clear mask
        /// 0xfffffeff. Selecting it on 0x000000FF gives 0x000001FF.
        /// </summary>
        public bool ELOG_Day9_cell_select
        {
            get { return _ELOG_Day9_cell_select; }
            set
            {
                if (value != _ELOG_Day9_cell_select)
                {
                    _ELOG_Day9_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day9_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xfffffeff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day9_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000100;
                    }

                    OnPropertyChanged("ELOG_Day9_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day10 cell; its resting brush is light gray.
        /// </summary>
        public Brush ELOG_Day10_cell_bkg
        {
            get { return _ELOG_Day10_cell_bkg; }
            set
            {
                if (value != _ELOG_Day10_cell_bkg)
                {
                    _ELOG_Day10_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day10_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Day10 maps to bit 9 (0x00000200), with clear mask 0xfffffdff. Deselecting it from
        /// 0x00000300 leaves 0x00000100, the Day9 bit.
        /// </summary>
        public bool ELOG_Day10_cell_select
        {
            get { return _ELOG_Day10_cell_select; }
            set
            {
                if (value != _ELOG_Day10_cell_select)
                {
                    _ELOG_Day10_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfMonth &= 0xfffffdff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day10_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000200;
                    }

                    OnPropertyChanged("ELOG_Day10_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day11 cell; its resting brush is White.
        /// </summary>
        public Brush ELOG_Day11_cell_bkg
        {
            get { return _ELOG_Day11_cell_bkg; }
            set
            {
                if (value != _ELOG_Day11_cell_bkg)
                {
                    _ELOG_Day11_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day11_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Day11 maps to bit 10 (0x00000400), with clear mask 0xfffffbff. As with every day, only
        /// this one bit is touched, whatever the other bits hold.
        /// </summary>
        public bool ELOG_Day11_cell_select
        {
            get { return _ELOG_Day11_cell_select; }
            set
            {
                if (value != _ELOG_Day11_cell_select)
                {
                    _ELOG_Day11_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day11_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xfffffbff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day11_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000400;
                    }

                    OnPropertyChanged("ELOG_Day11_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day12 cell; its resting brush is light gray.
        /// </summary>
        public Brush ELOG_Day12_cell_bkg
        {
            get { return _ELOG_Day12_cell_bkg; }
            set
            {
                if (value != _ELOG_Day12_cell_bkg)
                {
                    _ELOG_Day12_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day12_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Day12 maps to bit 11 (0x00000800), with clear mask 0xfffff7ff. Selecting Days 9 to 12
        /// sets 0x00000F00.
        /// </summary>
        public bool ELOG_Day12_cell_select
        {
            get { return _ELOG_Day12_cell_select; }
            set
            {
                if (value != _ELOG_Day12_cell_select)
                {
                    _ELOG_Day12_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day12_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfMonth &= 0xfffff7ff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day12_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00000800;
                    }

                    OnPropertyChanged("ELOG_Day12_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day13 cell. It rests on light gray like Day12, so two
        /// neighbouring cells share a resting brush here.
        /// </summary>
        public Brush ELOG_Day13_cell_bkg
        {
            get { return _ELOG_Day13_cell_bkg; }
            set
            {
                if (value != _ELOG_Day13_cell_bkg)
                {
                    _ELOG_Day13_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day13_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day13 maps to bit 12 (0x00001000), with clear mask 0xffffefff. Selecting it on
        /// 0x00000800 gives 0x00001800.
        /// </summary>
        public bool ELOG_Day13_cell_select
        {
            get { return _ELOG_Day13_cell_select; }
            set
            {
                if (value != _ELOG_Day13_cell_select)
                {
                    _ELOG_Day13_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfMonth &= 0xffffefff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day13_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00001000;
                    }

                    OnPropertyChanged("ELOG_Day13_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day14 cell; its resting brush is White.
        /// </summary>
        public Brush ELOG_Day14_cell_bkg
        {
            get { return _ELOG_Day14_cell_bkg; }
            set
            {
                if (value != _ELOG_Day14_cell_bkg)
                {
                    _ELOG_Day14_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day14_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day14 maps to bit 13 (0x00002000), with clear mask 0xffffdfff. Deselecting it from
        /// 0x00003000 leaves 0x00001000.
        /// </summary>
        public bool ELOG_Day14_cell_select
        {
            get { return _ELOG_Day14_cell_select; }
            set
            {
                if (value != _ELOG_Day14_cell_select)
                {
                    _ELOG_Day14_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day14_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xffffdfff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day14_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00002000;
                    }

                    OnPropertyChanged("ELOG_Day14_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day15 cell; its resting brush is light gray.
        /// </summary>
        public Brush ELOG_Day15_cell_bkg
        {
            get { return _ELOG_Day15_cell_bkg; }
            set
            {
                if (value != _ELOG_Day15_cell_bkg)
                {
                    _ELOG_Day15_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day15_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day15 maps to bit 14 (0x00004000), with clear mask 0xffffbfff. This matches the 16384
        /// bit tested for Day15 in ELOG_SetScheduleDayOfMonth.
        /// </summary>
        public bool ELOG_Day15_cell_select
        {
            get { return _ELOG_Day15_cell_select; }
            set
            {
                if (value != _ELOG_Day15_cell_select)
                {
                    _ELOG_Day15_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfMonth &= 0xffffbfff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day15_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00004000;
                    }

                    OnPropertyChanged("ELOG_Day15_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day16 cell; its resting brush is White.
        /// </summary>
        public Brush ELOG_Day16_cell_bkg
        {
            get { return _ELOG_Day16_cell_bkg; }
            set
            {
                if (value != _ELOG_Day16_cell_bkg)
                {
                    _ELOG_Day16_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day16_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day16 maps to bit 15 (0x00008000), the top bit of the low 16 bits. With Days 1 to 16 all
        /// selected, the low half reads 0xFFFF.
        /// </summary>
        public bool ELOG_Day16_cell_select
        {
            get { return _ELOG_Day16_cell_select; }
            set
            {
                if (value != _ELOG_Day16_cell_select)
                {
                    _ELOG_Day16_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day16_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xffff7fff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day16_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00008000;
                    }

                    OnPropertyChanged("ELOG_Day16_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day17 cell; its resting brush is light gray.
        /// </summary>
        public Brush ELOG_Day17_cell_bkg
        {
            get { return _ELOG_Day17_cell_bkg; }
            set
            {
                if (value != _ELOG_Day17_cell_bkg)
                {
                    _ELOG_Day17_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day17_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day17 maps to bit 16 (0x00010000), the first bit of the upper half. Example: deselecting
        /// it from 0x00018000 gives 0x00018000 &amp; 0xfffeffff = 0x00008000.
        /// </summary>
        public bool ELOG_Day17_cell_select
        {
            get { return _ELOG_Day17_cell_select; }
            set
            {
                if (value != _ELOG_Day17_cell_select)
                {
                    _ELOG_Day17_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day17_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfMonth &= 0xfffeffff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day17_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00010000;
                    }

                    OnPropertyChanged("ELOG_Day17_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day18 cell; its resting brush is White.
        /// </summary>
        public Brush ELOG_Day18_cell_bkg
        {
            get { return _ELOG_Day18_cell_bkg; }
            set
            {
                if (value != _ELOG_Day18_cell_bkg)
                {
                    _ELOG_Day18_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day18_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day18 maps to bit 17 (0x00020000), with clear mask 0xfffdffff. Selecting it on
        /// 0x00010000 gives 0x00030000.
        /// </summary>
        public bool ELOG_Day18_cell_select
        {
            get { return _ELOG_Day18_cell_select; }
            set
            {
                if (value != _ELOG_Day18_cell_select)
                {
                    _ELOG_Day18_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day18_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xfffdffff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day18_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00020000;
                    }

                    OnPropertyChanged("ELOG_Day18_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day19 cell. It rests on White like Day18, another pair of
        /// neighbouring cells with the same resting brush.
        /// </summary>
        public Brush ELOG_Day19_cell_bkg
        {
            get { return _ELOG_Day19_cell_bkg; }
            set
            {
                if (value != _ELOG_Day19_cell_bkg)
                {
                    _ELOG_Day19_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day19_cell_bkg");
                }
            }
        }


        /// <summary>
        /// Day19 maps to bit 18 (0x00040000), with clear mask 0xfffbffff. Selecting Days 17 to 19
        /// sets 0x00070000.
        /// </summary>
        public bool ELOG_Day19_cell_select
        {
            get { return _ELOG_Day19_cell_select; }
            set
            {
                if (value != _ELOG_Day19_cell_select)
                {
                    _ELOG_Day19_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day19_cell_bkg = Brushes.White;
                        Loc_ELOG_DayOfMonth &= 0xfffbffff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day19_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00040000;
                    }

                    OnPropertyChanged("ELOG_Day19_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day20 cell; its resting brush is light gray.
        /// </summary>
        public Brush ELOG_Day20_cell_bkg
        {
            get { return _ELOG_Day20_cell_bkg; }
            set
            {
                if (value != _ELOG_Day20_cell_bkg)
                {
                    _ELOG_Day20_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day20_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Day20 maps to bit 19 (0x00080000), with clear mask 0xfff7ffff. Deselecting it from
        /// 0x000F0000 leaves 0x00070000.
        /// </summary>
        public bool ELOG_Day20_cell_select
        {
            get { return _ELOG_Day20_cell_select; }
            set
            {
                if (value != _ELOG_Day20_cell_select)
                {
                    _ELOG_Day20_cell_select = value;

                    if (value == false)
                    {
                        ELOG_Day20_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_DayOfMonth &= 0xfff7ffff;
                    }
                    else if (value == true)
                    {
                        ELOG_Day20_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_DayOfMonth |= 0x00080000;
                    }

                    OnPropertyChanged("ELOG_Day20_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the Day21 cell, which ELOG_DayOfMonthClear rests on White. It uses
        /// the same reference-guarded store and notify, so assigning the brush it already holds
        /// raises nothing.
        /// </summary>
        public Brush ELOG_Day21_cell_bkg
        {
            get { return _ELOG_Day21_cell_bkg; }
            set
            {
                if (value != _ELOG_Day21_cell_bkg)
                {
                    _ELOG_Day21_cell_bkg = value;
                    OnPropertyChanged("ELOG_Day21_cell_bkg");
                }
            }
        }
        #endregion
    }
}
