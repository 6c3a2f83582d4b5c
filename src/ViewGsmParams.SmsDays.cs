/*
 * Ties the day-of-month grid cells for days 5 to 31 of the SMS schedule to a 32-bit day mask, and
 * loads the hour cells from an hour mask. Each SMS_DayN_cell_select setter acts only when the
 * value changes. It stores the flag, swaps the matching SMS_DayN_cell_bkg brush between LightBlue
 * and a deselected colour, sets or clears bit N-1 of Loc_SMS_DayOfMonth, and then raises its own
 * change notification. The SMS_DayN_cell_bkg properties only store a brush and notify, so within
 * these members colour and mask move together through the select setters. SMS_SetScheduleHour
 * works in the other direction: it turns on one hour cell for each set bit among the low 24 bits,
 * stores the whole value in SMS_Schedule.Hours, and paints FileNameBackground yellow.
 */
namespace MC406_user_interface
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;


    /// <summary>Single responsability: "View" logic of GSM connections tab</summary>
    public partial class ViewGsmParams : ObservableObject
    {
        //used to create the binding for each cell

        public bool SMS_Day5_cell_select
        {
            // Returns the backing flag for the day 5 cell. The setter below keeps this flag, the
            // cell brush and bit 4 of Loc_SMS_DayOfMonth in step.
            get
            {
                return _SMS_Day5_cell_select;
            }
            set
            {

                // The guard makes re-assigning the current value a no-op, so neither the brush nor
                // the mask is touched and no notification is raised.
                if (value != _SMS_Day5_cell_select)
                {

                    // The field is stored before the branch, so the branch tests the new state.
                    // The else-if on true catches every value the first branch does not, so
                    // exactly one branch runs.
                    _SMS_Day5_cell_select = value;

                    if (_SMS_Day5_cell_select == false)
                    {
                        // A deselected day 5 gets a new opaque light grey brush (RGB 240, 240,
                        // 240), not the stock White some other days use. Brushes are compared by
                        // reference, so a new instance always passes the background guard and
                        // raises its notification.
                        SMS_Day5_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // The UInt32 cast keeps the complement unsigned: ~0x00000010 is
                        // 0xFFFFFFEF, so the AND clears only bit 4 (day 5 minus one). For example,
                        // 0x00000030 becomes 0x00000020.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00000010;
                    }
                    else if (_SMS_Day5_cell_select == true)
                    {
                        SMS_Day5_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // The OR sets bit 4 and leaves the other days alone. Setting a bit that is
                        // already set changes nothing: 0x00000020 | 0x10 gives 0x00000030.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00000010;
                    }
                    // Raised last, after the brush and mask assignments have run, and only on an
                    // actual change.
                    OnPropertyChanged("SMS_Day5_cell_select");
                }
            }
        }

        /// <summary>
        /// Background brush bound to the day 6 cell. The setter stores the brush and notifies when
        /// the reference differs; it has no effect on the select flag or the mask.
        /// </summary>
        public Brush SMS_Day6_cell_bkg
        {
            get
            {
                return _SMS_Day6_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day6_cell_bkg)
                {
                    _SMS_Day6_cell_bkg = value;

                    OnPropertyChanged("SMS_Day6_cell_bkg");
                }
            }
        }

        public bool SMS_Day6_cell_select
        {
            // Returns the day 6 selection flag. The setter ties it to bit 5 (0x20) of
            // Loc_SMS_DayOfMonth.
            get
            {
                return _SMS_Day6_cell_select;
            }
            set
            {

                // The equality guard keeps repeated writes of the same state from recomputing the
                // mask or the brush.
                if (value != _SMS_Day6_cell_select)
                {
                    _SMS_Day6_cell_select = value;

                    if (_SMS_Day6_cell_select == false)
                    {
                        // A deselected day 6 reverts to the shared Brushes.White instance, unlike
                        // day 5's grey brush.
                        SMS_Day6_cell_bkg = System.Windows.Media.Brushes.White;

                        // ~0x20 is 0xFFFFFFDF, so only bit 5 is cleared. For example, 0x00000070
                        // (days 5 to 7) becomes 0x00000050.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00000020;
                    }
                    else if (_SMS_Day6_cell_select == true)
                    {
                        SMS_Day6_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 5. A mask of 0x00000010 (only day 5) becomes 0x00000030.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00000020;
                    }
                    OnPropertyChanged("SMS_Day6_cell_select");
                }
            }
        }

        /// <summary>
        /// Holds the brush shown for day 7. It is changed by the day 7 select setter, and its
        /// reference-equality guard skips a notification when the same brush instance is assigned
        /// again.
        /// </summary>
        public Brush SMS_Day7_cell_bkg
        {
            get
            {
                return _SMS_Day7_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day7_cell_bkg)
                {
                    _SMS_Day7_cell_bkg = value;

                    OnPropertyChanged("SMS_Day7_cell_bkg");
                }
            }
        }

        public bool SMS_Day7_cell_select
        {
            // Returns the day 7 flag. It maps to bit 6 (0x40) of the day mask.
            get
            {
                return _SMS_Day7_cell_select;
            }
            set
            {

                if (value != _SMS_Day7_cell_select)
                {
                    _SMS_Day7_cell_select = value;

                    // A deselected day 7 turns White. Selecting it turns LightBlue below.
                    if (_SMS_Day7_cell_select == false)
                    {
                        SMS_Day7_cell_bkg = System.Windows.Media.Brushes.White;

                        // The complement 0xFFFFFFBF drops bit 6 only. A mask of 0x00000040 becomes
                        // 0.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00000040;
                    }
                    else if (_SMS_Day7_cell_select == true)
                    {
                        SMS_Day7_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 6. With an empty mask the result is 0x00000040.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00000040;
                    }
                    OnPropertyChanged("SMS_Day7_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 8 background brush. It is written by the day 8 select setter with either a new grey
        /// brush or LightBlue.
        /// </summary>
        public Brush SMS_Day8_cell_bkg
        {
            get
            {
                return _SMS_Day8_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day8_cell_bkg)
                {
                    _SMS_Day8_cell_bkg = value;

                    OnPropertyChanged("SMS_Day8_cell_bkg");
                }
            }
        }

        public bool SMS_Day8_cell_select
        {
            // Returns the day 8 flag, which corresponds to bit 7 (0x80).
            get
            {
                return _SMS_Day8_cell_select;
            }
            set
            {

                // Only a real change runs the brush swap, the mask update and the notification.
                if (value != _SMS_Day8_cell_select)
                {
                    _SMS_Day8_cell_select = value;

                    if (_SMS_Day8_cell_select == false)
                    {
                        // A deselected day 8 gets a new light grey brush (240, 240, 240). Each
                        // deselection allocates a fresh instance.
                        SMS_Day8_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // ~0x80 is 0xFFFFFF7F. For example, 0x000000FF (days 1 to 8) becomes
                        // 0x0000007F.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00000080;
                    }
                    else if (_SMS_Day8_cell_select == true)
                    {
                        SMS_Day8_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 7, the highest bit of the low byte. Days 1 to 8 fill the mask's
                        // lowest byte.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00000080;
                    }


                    // Notifies after the background and mask for day 8 have been updated.
                    OnPropertyChanged("SMS_Day8_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 9 background. Like the other day brushes, it notifies only when a different
        /// reference is assigned.
        /// </summary>
        public Brush SMS_Day9_cell_bkg
        {
            get
            {
                return _SMS_Day9_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day9_cell_bkg)
                {
                    _SMS_Day9_cell_bkg = value;

                    OnPropertyChanged("SMS_Day9_cell_bkg");
                }
            }
        }

        public bool SMS_Day9_cell_select
        {
            // Returns the day 9 flag. Day 9 is bit 8 (0x100), the first bit of the mask's second
            // byte.
            get
            {
                return _SMS_Day9_cell_select;
            }
            set
            {

                if (value != _SMS_Day9_cell_select)
                {
                    _SMS_Day9_cell_select = value;

                    if (_SMS_Day9_cell_select == false)
                    {
                        // A deselected day 9 is painted with the stock White brush.
                        SMS_Day9_cell_bkg = System.Windows.Media.Brushes.White;

                        // The mask 0xFFFFFEFF clears bit 8. A mask of 0x00000180 becomes
                        // 0x00000080.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00000100;
                    }
                    else if (_SMS_Day9_cell_select == true)
                    {
                        SMS_Day9_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 8. For example, 0x00000080 becomes 0x00000180.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00000100;
                    }

                    OnPropertyChanged("SMS_Day9_cell_select");
                }
            }
        }

        /// <summary>
        /// Brush for the day 10 cell. The day 10 select setter below updates it.
        /// </summary>
        public Brush SMS_Day10_cell_bkg
        {
            get
            {
                return _SMS_Day10_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day10_cell_bkg)
                {
                    _SMS_Day10_cell_bkg = value;

                    OnPropertyChanged("SMS_Day10_cell_bkg");
                }
            }
        }

        public bool SMS_Day10_cell_select
        {
            // Returns the day 10 flag, tied to bit 9 (0x200).
            get
            {
                return _SMS_Day10_cell_select;
            }
            set
            {

                if (value != _SMS_Day10_cell_select)
                {
                    _SMS_Day10_cell_select = value;

                    if (_SMS_Day10_cell_select == false)
                    {
                        // A deselected day 10 uses a new light grey brush (240, 240, 240).
                        SMS_Day10_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // ~0x200 is 0xFFFFFDFF, so bit 9 alone is cleared. For example, 0x00000300
                        // becomes 0x00000100.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00000200;
                    }
                    else if (_SMS_Day10_cell_select == true)
                    {
                        SMS_Day10_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 9. Days 9 and 10 together give 0x00000300.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00000200;
                    }

                    OnPropertyChanged("SMS_Day10_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 11 background. The reference comparison means a new but identical-looking brush
        /// still counts as a change.
        /// </summary>
        public Brush SMS_Day11_cell_bkg
        {
            get
            {
                return _SMS_Day11_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day11_cell_bkg)
                {
                    _SMS_Day11_cell_bkg = value;

                    OnPropertyChanged("SMS_Day11_cell_bkg");
                }
            }
        }

        public bool SMS_Day11_cell_select
        {
            // Returns the day 11 flag, mapped to bit 10 (0x400).
            get
            {
                return _SMS_Day11_cell_select;
            }
            set
            {

                if (value != _SMS_Day11_cell_select)
                {
                    _SMS_Day11_cell_select = value;

                    // When the flag becomes false, the cell is reset to White and its bit is
                    // removed from the mask.
                    if (_SMS_Day11_cell_select == false)
                    {
                        SMS_Day11_cell_bkg = System.Windows.Media.Brushes.White;

                        // The mask 0xFFFFFBFF keeps every bit except bit 10. For example,
                        // 0x00000C00 becomes 0x00000800.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00000400;
                    }
                    else if (_SMS_Day11_cell_select == true)
                    {
                        SMS_Day11_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 10. Together with day 12, the result is 0x00000C00.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00000400;
                    }


                    // Notifies listeners of the day 11 selection after its brush and mask changes.
                    OnPropertyChanged("SMS_Day11_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 12 background brush, set by the day 12 select setter.
        /// </summary>
        public Brush SMS_Day12_cell_bkg
        {
            get
            {
                return _SMS_Day12_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day12_cell_bkg)
                {
                    _SMS_Day12_cell_bkg = value;

                    OnPropertyChanged("SMS_Day12_cell_bkg");
                }
            }
        }

        public bool SMS_Day12_cell_select
        {
            // Returns the day 12 flag. Day 12 is bit 11 (0x800).
            get
            {
                return _SMS_Day12_cell_select;
            }
            set
            {

                if (value != _SMS_Day12_cell_select)
                {
                    _SMS_Day12_cell_select = value;

                    if (_SMS_Day12_cell_select == false)
                    {
                        // A deselected day 12 gets a new light grey brush (240, 240, 240).
                        SMS_Day12_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // ~0x800 is 0xFFFFF7FF. A full mask for days 1 to 12, 0x00000FFF, becomes
                        // 0x000007FF.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00000800;
                    }
                    else if (_SMS_Day12_cell_select == true)
                    {
                        SMS_Day12_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 11. With days 1 to 11 already set, the mask becomes 0x00000FFF.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00000800;
                    }


                    OnPropertyChanged("SMS_Day12_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 13 background brush. It only stores and notifies.
        /// </summary>
        public Brush SMS_Day13_cell_bkg
        {
            get
            {
                return _SMS_Day13_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day13_cell_bkg)
                {
                    _SMS_Day13_cell_bkg = value;

                    OnPropertyChanged("SMS_Day13_cell_bkg");
                }
            }
        }

        public bool SMS_Day13_cell_select
        {
            // Returns the day 13 flag, tied to bit 12 (0x1000).
            get
            {
                return _SMS_Day13_cell_select;
            }
            set
            {

                if (value != _SMS_Day13_cell_select)
                {
                    _SMS_Day13_cell_select = value;

                    if (_SMS_Day13_cell_select == false)
                    {
                        // A deselected day 13 uses a new light grey brush, as day 12 does.
                        SMS_Day13_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // Clears bit 12 with 0xFFFFEFFF. For example, 0x00001001 (days 1 and 13)
                        // becomes 0x00000001.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00001000;
                    }
                    else if (_SMS_Day13_cell_select == true)
                    {
                        SMS_Day13_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 12. For example, 0x00000001 becomes 0x00001001.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00001000;
                    }


                    OnPropertyChanged("SMS_Day13_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 14 background brush.
        /// </summary>
        public Brush SMS_Day14_cell_bkg
        {
            get
            {
                return _SMS_Day14_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day14_cell_bkg)
                {
                    _SMS_Day14_cell_bkg = value;

                    OnPropertyChanged("SMS_Day14_cell_bkg");
                }
            }
        }

        public bool SMS_Day14_cell_select
        {
            // Returns the day 14 flag, which is bit 13 (0x2000).
            get
            {
                return _SMS_Day14_cell_select;
            }
            set
            {

                if (value != _SMS_Day14_cell_select)
                {
                    _SMS_Day14_cell_select = value;

                    if (_SMS_Day14_cell_select == false)
                    {
                        // A deselected day 14 is White.
                        SMS_Day14_cell_bkg = System.Windows.Media.Brushes.White;

                        // ~0x2000 is 0xFFFFDFFF, so only day 14 is dropped from the mask.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00002000;
                    }
                    else if (_SMS_Day14_cell_select == true)
                    {
                        SMS_Day14_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 13. An empty mask becomes 0x00002000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00002000;
                    }

                    OnPropertyChanged("SMS_Day14_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 15 background brush.
        /// </summary>
        public Brush SMS_Day15_cell_bkg
        {
            get
            {
                return _SMS_Day15_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day15_cell_bkg)
                {
                    _SMS_Day15_cell_bkg = value;

                    OnPropertyChanged("SMS_Day15_cell_bkg");
                }
            }
        }

        public bool SMS_Day15_cell_select
        {
            // Returns the day 15 flag, mapped to bit 14 (0x4000).
            get
            {
                return _SMS_Day15_cell_select;
            }
            set
            {

                if (value != _SMS_Day15_cell_select)
                {
                    _SMS_Day15_cell_select = value;

                    if (_SMS_Day15_cell_select == false)
                    {
                        // A deselected day 15 uses a new light grey brush (240, 240, 240).
                        SMS_Day15_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // The complement 0xFFFFBFFF clears bit 14. A mask of 0x00006000 (days 14
                        // and 15) becomes 0x00002000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00004000;
                    }
                    else if (_SMS_Day15_cell_select == true)
                    {
                        SMS_Day15_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Sets bit 14. For example, 0x00002000 becomes 0x00006000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00004000;
                    }

                    OnPropertyChanged("SMS_Day15_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 16 background brush.
        /// </summary>
        public Brush SMS_Day16_cell_bkg
        {
            get
            {
                return _SMS_Day16_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day16_cell_bkg)
                {
                    _SMS_Day16_cell_bkg = value;

                    OnPropertyChanged("SMS_Day16_cell_bkg");
                }
            }
        }

        public bool SMS_Day16_cell_select
        {
            // Returns the day 16 flag. Day 16 is bit 15 (0x8000), the top bit of the low 16-bit
            // half.
            get
            {
                return _SMS_Day16_cell_select;
            }
            set
            {

                if (value != _SMS_Day16_cell_select)
                {
                    _SMS_Day16_cell_select = value;

                    if (_SMS_Day16_cell_select == false)
                    {
                        // A deselected day 16 is White.
                        SMS_Day16_cell_bkg = System.Windows.Media.Brushes.White;

                        // ~0x8000 is 0xFFFF7FFF. For example, 0x0000FFFF becomes 0x00007FFF.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00008000;
                    }
                    else if (_SMS_Day16_cell_select == true)
                    {
                        SMS_Day16_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 15. With days 1 to 15 set, the mask becomes 0x0000FFFF.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00008000;
                    }

                    OnPropertyChanged("SMS_Day16_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 17 background brush.
        /// </summary>
        public Brush SMS_Day17_cell_bkg
        {
            get
            {
                return _SMS_Day17_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day17_cell_bkg)
                {
                    _SMS_Day17_cell_bkg = value;

                    OnPropertyChanged("SMS_Day17_cell_bkg");
                }
            }
        }

        public bool SMS_Day17_cell_select
        {
            // Returns the day 17 flag. Day 17 is bit 16 (0x10000), the first bit of the upper half
            // of the mask.
            get
            {
                return _SMS_Day17_cell_select;
            }
            set
            {

                if (value != _SMS_Day17_cell_select)
                {
                    _SMS_Day17_cell_select = value;

                    if (_SMS_Day17_cell_select == false)
                    {
                        // A deselected day 17 gets a new light grey brush.
                        SMS_Day17_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // Clears bit 16 with 0xFFFEFFFF. For example, 0x00018000 (days 16 and 17)
                        // becomes 0x00008000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00010000;
                    }
                    else if (_SMS_Day17_cell_select == true)
                    {

                        SMS_Day17_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 16. For example, 0x00008000 becomes 0x00018000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00010000;
                    }

                    OnPropertyChanged("SMS_Day17_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 18 background brush.
        /// </summary>
        public Brush SMS_Day18_cell_bkg
        {
            get
            {
                return _SMS_Day18_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day18_cell_bkg)
                {
                    _SMS_Day18_cell_bkg = value;

                    OnPropertyChanged("SMS_Day18_cell_bkg");
                }
            }
        }

        public bool SMS_Day18_cell_select
        {
            // Returns the day 18 flag, tied to bit 17 (0x20000).
            get
            {
                return _SMS_Day18_cell_select;
            }
            set
            {

                if (value != _SMS_Day18_cell_select)
                {
                    _SMS_Day18_cell_select = value;

                    if (_SMS_Day18_cell_select == false)
                    {
                        // A deselected day 18 is White.
                        SMS_Day18_cell_bkg = System.Windows.Media.Brushes.White;

                        // ~0x20000 is 0xFFFDFFFF, so only bit 17 is removed.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00020000;
                    }
                    else if (_SMS_Day18_cell_select == true)
                    {
                        SMS_Day18_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Sets bit 17. For example, 0x00010000 becomes 0x00030000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00020000;
                    }

                    OnPropertyChanged("SMS_Day18_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 19 background brush. It notifies only on a new reference.
        /// </summary>
        public Brush SMS_Day19_cell_bkg
        {
            get
            {
                return _SMS_Day19_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day19_cell_bkg)
                {
                    _SMS_Day19_cell_bkg = value;

                    OnPropertyChanged("SMS_Day19_cell_bkg"); ;
                }
            }
        }

        public bool SMS_Day19_cell_select
        {
            get
            {
                // Returns the day 19 flag, mapped to bit 18 (0x40000).
                return _SMS_Day19_cell_select;
            }
            set
            {

                if (value != _SMS_Day19_cell_select)
                {
                    _SMS_Day19_cell_select = value;

                    if (_SMS_Day19_cell_select == false)
                    {
                        // A deselected day 19 is White.
                        SMS_Day19_cell_bkg = System.Windows.Media.Brushes.White;

                        // Clears bit 18 via 0xFFFBFFFF. For example, 0x00070000 (days 17 to 19)
                        // becomes 0x00030000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00040000;
                    }
                    else if (_SMS_Day19_cell_select == true)
                    {
                        SMS_Day19_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Sets bit 18. For example, 0x00030000 becomes 0x00070000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00040000;
                    }
                    OnPropertyChanged("SMS_Day19_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 20 background brush.
        /// </summary>
        public Brush SMS_Day20_cell_bkg
        {
            get
            {
                return _SMS_Day20_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day20_cell_bkg)
                {
                    _SMS_Day20_cell_bkg = value;

                    OnPropertyChanged("SMS_Day20_cell_bkg");
                }
            }
        }

        public bool SMS_Day20_cell_select
        {
            // Returns the day 20 flag, which is bit 19 (0x80000).
            get
            {
                return _SMS_Day20_cell_select;
            }
            set
            {

                if (value != _SMS_Day20_cell_select)
                {
                    _SMS_Day20_cell_select = value;

                    if (_SMS_Day20_cell_select == false)
                    {
                        // A deselected day 20 gets a new light grey brush (240, 240, 240).
                        SMS_Day20_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240)); ;

                        // ~0x80000 is 0xFFF7FFFF. A mask of 0x000F0000 (days 17 to 20) becomes
                        // 0x00070000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00080000;
                    }
                    else if (_SMS_Day20_cell_select == true)
                    {
                        SMS_Day20_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 19. For example, 0x00070000 becomes 0x000F0000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00080000;
                    }

                    OnPropertyChanged("SMS_Day20_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 21 background brush.
        /// </summary>
        public Brush SMS_Day21_cell_bkg
        {
            get
            {
                return _SMS_Day21_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day21_cell_bkg)
                {
                    _SMS_Day21_cell_bkg = value;

                    OnPropertyChanged("SMS_Day21_cell_bkg");
                }
            }
        }

        public bool SMS_Day21_cell_select
        {
            // Returns the day 21 flag, tied to bit 20 (0x100000).
            get
            {
                return _SMS_Day21_cell_select;
            }
            set
            {

                if (value != _SMS_Day21_cell_select)
                {
                    _SMS_Day21_cell_select = value;

                    if (_SMS_Day21_cell_select == false)
                    {
                        // A deselected day 21 is White.
                        SMS_Day21_cell_bkg = System.Windows.Media.Brushes.White;

                        // The complement 0xFFEFFFFF clears bit 20 only.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00100000;
                    }
                    else if (_SMS_Day21_cell_select == true)
                    {
                        SMS_Day21_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 20. An empty mask becomes 0x00100000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00100000;
                    }
                    OnPropertyChanged("SMS_Day21_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 22 background brush.
        /// </summary>
        public Brush SMS_Day22_cell_bkg
        {
            get
            {
                return _SMS_Day22_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day22_cell_bkg)
                {
                    _SMS_Day22_cell_bkg = value;

                    OnPropertyChanged("SMS_Day22_cell_bkg");
                }
            }
        }

        public bool SMS_Day22_cell_select
        {
            // Returns the day 22 flag, mapped to bit 21 (0x200000).
            get
            {
                return _SMS_Day22_cell_select;
            }
            set
            {

                if (value != _SMS_Day22_cell_select)
                {
                    _SMS_Day22_cell_select = value;

                    if (_SMS_Day22_cell_select == false)
                    {
                        // A deselected day 22 gets a new light grey brush.
                        SMS_Day22_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // Clears bit 21 with 0xFFDFFFFF. For example, 0x00300000 (days 21 and 22)
                        // becomes 0x00100000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00200000;
                    }
                    else if (_SMS_Day22_cell_select == true)
                    {
                        SMS_Day22_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 21. For example, 0x00100000 becomes 0x00300000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00200000;
                    }

                    OnPropertyChanged("SMS_Day22_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 23 background brush.
        /// </summary>
        public Brush SMS_Day23_cell_bkg
        {
            get
            {
                return _SMS_Day23_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day23_cell_bkg)
                {
                    _SMS_Day23_cell_bkg = value;

                    OnPropertyChanged("SMS_Day23_cell_bkg");
                }
            }
        }

        public bool SMS_Day23_cell_select
        {
            // Returns the day 23 flag, which is bit 22 (0x400000).
            get
            {
                return _SMS_Day23_cell_select;
            }
            set
            {

                if (value != _SMS_Day23_cell_select)
                {
                    _SMS_Day23_cell_select = value;

                    if (_SMS_Day23_cell_select == false)
                    {
                        // A deselected day 23 is White.
                        SMS_Day23_cell_bkg = System.Windows.Media.Brushes.White;

                        // ~0x400000 is 0xFFBFFFFF, leaving every other day untouched.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00400000;
                    }
                    else if (_SMS_Day23_cell_select == true)
                    {
                        SMS_Day23_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 22. For example, 0x00300000 becomes 0x00700000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00400000;
                    }

                    OnPropertyChanged("SMS_Day23_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 24 background brush.
        /// </summary>
        public Brush SMS_Day24_cell_bkg
        {
            get
            {
                return _SMS_Day24_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day24_cell_bkg)
                {
                    _SMS_Day24_cell_bkg = value;

                    OnPropertyChanged("SMS_Day24_cell_bkg");
                }
            }
        }

        public bool SMS_Day24_cell_select
        {
            // Returns the day 24 flag. Day 24 is bit 23 (0x800000), the top bit of the third byte.
            get
            {
                return _SMS_Day24_cell_select;
            }
            set
            {

                if (value != _SMS_Day24_cell_select)
                {
                    _SMS_Day24_cell_select = value;

                    if (_SMS_Day24_cell_select == false)
                    {
                        // A deselected day 24 gets a new light grey brush.
                        SMS_Day24_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // Clears bit 23 with 0xFF7FFFFF. For example, 0x00FFFFFF (days 1 to 24)
                        // becomes 0x007FFFFF.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x00800000;
                    }
                    else if (_SMS_Day24_cell_select == true)
                    {
                        SMS_Day24_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 23. With days 1 to 23 set, the mask becomes 0x00FFFFFF.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x00800000;
                    }

                    OnPropertyChanged("SMS_Day24_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 25 background brush.
        /// </summary>
        public Brush SMS_Day25_cell_bkg
        {
            get
            {
                return _SMS_Day25_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day25_cell_bkg)
                {
                    _SMS_Day25_cell_bkg = value;

                    OnPropertyChanged("SMS_Day25_cell_bkg");
                }
            }
        }

        public bool SMS_Day25_cell_select
        {
            // Returns the day 25 flag. Day 25 is bit 24 (0x1000000), the first bit of the mask's
            // top byte.
            get
            {
                return _SMS_Day25_cell_select;
            }
            set
            {

                if (value != _SMS_Day25_cell_select)
                {
                    _SMS_Day25_cell_select = value;

                    if (_SMS_Day25_cell_select == false)
                    {
                        // A deselected day 25 gets a new light grey brush (240, 240, 240).
                        SMS_Day25_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // ~0x01000000 is 0xFEFFFFFF, so only bit 24 is cleared.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x01000000;
                    }
                    else if (_SMS_Day25_cell_select == true)
                    {
                        SMS_Day25_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 24. For example, 0x00800000 becomes 0x01800000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x01000000;
                    }

                    OnPropertyChanged("SMS_Day25_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 26 background brush.
        /// </summary>
        public Brush SMS_Day26_cell_bkg
        {
            get
            {
                return _SMS_Day26_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day26_cell_bkg)
                {
                    _SMS_Day26_cell_bkg = value;

                    OnPropertyChanged("SMS_Day26_cell_bkg");
                }
            }
        }

        public bool SMS_Day26_cell_select
        {
            // Returns the day 26 flag, tied to bit 25 (0x2000000).
            get
            {
                return _SMS_Day26_cell_select;
            }
            set
            {

                if (value != _SMS_Day26_cell_select)
                {
                    _SMS_Day26_cell_select = value;

                    if (_SMS_Day26_cell_select == false)
                    {
                        // A deselected day 26 is White.
                        SMS_Day26_cell_bkg = System.Windows.Media.Brushes.White;

                        // Clears bit 25 via 0xFDFFFFFF. For example, 0x03000000 (days 25 and 26)
                        // becomes 0x01000000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x02000000;
                    }
                    else if (_SMS_Day26_cell_select == true)
                    {
                        SMS_Day26_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 25. For example, 0x01000000 becomes 0x03000000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x02000000;
                    }

                    OnPropertyChanged("SMS_Day26_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 27 background brush.
        /// </summary>
        public Brush SMS_Day27_cell_bkg
        {
            get
            {
                return _SMS_Day27_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day27_cell_bkg)
                {
                    _SMS_Day27_cell_bkg = value;

                    OnPropertyChanged("SMS_Day27_cell_bkg");
                }
            }
        }

        public bool SMS_Day27_cell_select
        {
            // Returns the day 27 flag, mapped to bit 26 (0x4000000).
            get
            {
                return _SMS_Day27_cell_select;
            }
            set
            {

                if (value != _SMS_Day27_cell_select)
                {
                    _SMS_Day27_cell_select = value;

                    if (_SMS_Day27_cell_select == false)
                    {
                        // A deselected day 27 gets a new light grey brush.
                        SMS_Day27_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // ~0x04000000 is 0xFBFFFFFF, so bit 26 alone is removed.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x04000000;
                    }
                    else if (_SMS_Day27_cell_select == true)
                    {
                        SMS_Day27_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 26. For example, 0x03000000 becomes 0x07000000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x04000000;
                    }

                    OnPropertyChanged("SMS_Day27_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 28 background brush.
        /// </summary>
        public Brush SMS_Day28_cell_bkg
        {
            get
            {
                return _SMS_Day28_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day28_cell_bkg)
                {
                    _SMS_Day28_cell_bkg = value;

                    OnPropertyChanged("SMS_Day28_cell_bkg");
                }
            }
        }

        public bool SMS_Day28_cell_select
        {
            // Returns the day 28 flag, which is bit 27 (0x8000000).
            get
            {
                return _SMS_Day28_cell_select;
            }
            set
            {

                if (value != _SMS_Day28_cell_select)
                {
                    _SMS_Day28_cell_select = value;

                    if (_SMS_Day28_cell_select == false)
                    {
                        // A deselected day 28 is White.
                        SMS_Day28_cell_bkg = System.Windows.Media.Brushes.White;

                        // Clears bit 27 with 0xF7FFFFFF. For example, 0x0F000000 (days 25 to 28)
                        // becomes 0x07000000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x08000000;
                    }
                    else if (_SMS_Day28_cell_select == true)
                    {
                        SMS_Day28_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 27. For example, 0x07000000 becomes 0x0F000000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x08000000;
                    }
                    OnPropertyChanged("SMS_Day28_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 29 background brush.
        /// </summary>
        public Brush SMS_Day29_cell_bkg
        {
            get
            {
                return _SMS_Day29_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day29_cell_bkg)
                {
                    _SMS_Day29_cell_bkg = value;

                    OnPropertyChanged("SMS_Day29_cell_bkg");
                }
            }
        }

        public bool SMS_Day29_cell_select
        {
            // Returns the day 29 flag, tied to bit 28 (0x10000000).
            get
            {
                return _SMS_Day29_cell_select;
            }
            set
            {

                if (value != _SMS_Day29_cell_select)
                {
                    _SMS_Day29_cell_select = value;


                    if (_SMS_Day29_cell_select == false)
                    {
                        // A deselected day 29 gets a new light grey brush (240, 240, 240).
                        SMS_Day29_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));

                        // ~0x10000000 is 0xEFFFFFFF, so only day 29's bit is cleared.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x10000000;
                    }
                    else if (_SMS_Day29_cell_select == true)
                    {
                        SMS_Day29_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 28. An empty mask becomes 0x10000000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x10000000;
                    }

                    OnPropertyChanged("SMS_Day29_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 30 background brush.
        /// </summary>
        public Brush SMS_Day30_cell_bkg
        {
            get
            {
                return _SMS_Day30_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day30_cell_bkg)
                {
                    _SMS_Day30_cell_bkg = value;

                    OnPropertyChanged("SMS_Day30_cell_bkg");
                }
            }
        }

        public bool SMS_Day30_cell_select
        {
            // Returns the day 30 flag, mapped to bit 29 (0x20000000).
            get
            {
                return _SMS_Day30_cell_select;
            }
            set
            {

                if (value != _SMS_Day30_cell_select)
                {
                    _SMS_Day30_cell_select = value;

                    if (_SMS_Day30_cell_select == false)
                    {
                        // A deselected day 30 is White.
                        SMS_Day30_cell_bkg = System.Windows.Media.Brushes.White;

                        // Clears bit 29 via 0xDFFFFFFF. For example, 0x30000000 (days 29 and 30)
                        // becomes 0x10000000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x20000000;
                    }
                    else if (_SMS_Day30_cell_select == true)
                    {
                        SMS_Day30_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 29. For example, 0x10000000 becomes 0x30000000.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x20000000;
                    }
                    OnPropertyChanged("SMS_Day30_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 31 background brush, the last cell of the day grid.
        /// </summary>
        public Brush SMS_Day31_cell_bkg
        {
            get
            {
                return _SMS_Day31_cell_bkg;
            }
            set
            {
                if (value != _SMS_Day31_cell_bkg)
                {
                    _SMS_Day31_cell_bkg = value;

                    OnPropertyChanged("SMS_Day31_cell_bkg");
                }
            }
        }

        public bool SMS_Day31_cell_select
        {
            // Returns the day 31 flag. Day 31 is bit 30 (0x40000000), the highest bit any day
            // setter here uses. Bit 31 is never set or cleared by these properties.
            get
            {
                return _SMS_Day31_cell_select;
            }
            set
            {

                if (value != _SMS_Day31_cell_select)
                {
                    _SMS_Day31_cell_select = value;


                    // When day 31 becomes false, its cell is reset to White and bit 30 is removed
                    // from the mask.
                    if (_SMS_Day31_cell_select == false)
                    {
                        SMS_Day31_cell_bkg = System.Windows.Media.Brushes.White;

                        // ~0x40000000 is 0xBFFFFFFF. For example, 0x7FFFFFFF (days 1 to 31)
                        // becomes 0x3FFFFFFF.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth & ~(UInt32)0x40000000;
                    }
                    else if (_SMS_Day31_cell_select == true)
                    {
                        SMS_Day31_cell_bkg = System.Windows.Media.Brushes.LightBlue;

                        // Sets bit 30. With days 1 to 30 already set, the mask becomes 0x7FFFFFFF.
                        Loc_SMS_DayOfMonth = Loc_SMS_DayOfMonth | 0x40000000;
                    }


                    // Raised after the day 31 background and mask updates. This is the same order
                    // every day setter uses.
                    OnPropertyChanged("SMS_Day31_cell_select");
                }
            }
        }

        /// <summary>
        /// Loads an hour mask into the hour grid: bit k, for k from 0 to 23, selects cell
        /// SMS_HourKK. Bits that are clear never deselect a cell, so cells already on stay on. For
        /// example, 0x00000101 turns on hours 00 and 08 and leaves every other cell as it was.
        /// </summary>
        private void SMS_SetScheduleHour(UInt32 value)
        {
            // Each test isolates one bit; the comparison is true only when that exact bit is set.
            // Bit 0 belongs to hour 00.
            if ((value & 0x00000001) == 0x00000001)
            {
                SMS_Hour00_cell_select = true;
            }

            if ((value & 0x00000002) == 0x00000002)
            {
                // Bit 1 (0x2) selects hour 01. The tests are independent, so several hours can be
                // switched on in one call.
                SMS_Hour01_cell_select = true;
            }
            if ((value & 0x00000004) == 0x00000004)
            {
                SMS_Hour02_cell_select = true;
            }

            if ((value & 0x00000008) == 0x00000008)
            {
                // Bit 3 (0x8) selects hour 03. A value of 0x0000000F selects hours 00 to 03.
                SMS_Hour03_cell_select = true;
            }

            if ((value & 0x00000010) == 0x00000010)
            {
                SMS_Hour04_cell_select = true;
            }
            if ((value & 0x00000020) == 0x00000020)
            {
                SMS_Hour05_cell_select = true;
            }
            if ((value & 0x00000040) == 0x00000040)
            {
                // Bit 6 (0x40) selects hour 06. The hour number always equals the bit index.
                SMS_Hour06_cell_select = true;
            }
            if ((value & 0x00000080) == 0x00000080)
            {
                SMS_Hour07_cell_select = true;
            }

            if ((value & 0x00000100) == 0x00000100)
            {
                // Bit 8 (0x100) selects hour 08, the first bit of the second byte.
                SMS_Hour08_cell_select = true;
            }
            if ((value & 0x00000200) == 0x00000200)
            {
                SMS_Hour09_cell_select = true;
            }
            if ((value & 0x00000400) == 0x00000400)
            {
                SMS_Hour10_cell_select = true;
            }
            if ((value & 0x00000800) == 0x00000800)
            {
                SMS_Hour11_cell_select = true;
            }

            if ((value & 0x00001000) == 0x00001000)
            {
                // Bit 12 (0x1000) selects hour 12. A value of 0x00001000 turns on only this cell.
                SMS_Hour12_cell_select = true;
            }
            if ((value & 0x00002000) == 0x00002000)
            {
                SMS_Hour13_cell_select = true;
            }

            if ((value & 0x00004000) == 0x00004000)
            {
                SMS_Hour14_cell_select = true;
            }
            if ((value & 0x00008000) == 0x00008000)
            {
                SMS_Hour15_cell_select = true;
            }
            if ((value & 0x00010000) == 0x00010000)
            {
                // Bit 16 (0x10000) selects hour 16, the first hour taken from the upper half of
                // the value.
                SMS_Hour16_cell_select = true;
            }
            if ((value & 0x00020000) == 0x00020000)
            {
                SMS_Hour17_cell_select = true;
            }
            if ((value & 0x00040000) == 0x00040000)
            {
                SMS_Hour18_cell_select = true;
            }
            if ((value & 0x00080000) == 0x00080000)
            {
                SMS_Hour19_cell_select = true;
            }
            if ((value & 0x00100000) == 0x00100000)
            {
                // Bit 20 (0x100000) selects hour 20.
                SMS_Hour20_cell_select = true;
            }
            if ((value & 0x00200000) == 0x00200000)
            {
                SMS_Hour21_cell_select = true;
            }
            if ((value & 0x00400000) == 0x00400000)
            {
                SMS_Hour22_cell_select = true;
            }
            if ((value & 0x00800000) == 0x00800000)
            {
                // Bit 23 (0x800000) selects hour 23, the last hour cell. Bits 24 to 31 select no
                // cell.
                SMS_Hour23_cell_select = true;

            }
            // The whole value is stored, including any bits above 23, after the cell setters have
            // run. A value of 0 stores 0 and changes no cell.
            SMS_Schedule.Hours = value;

            // Marks the file name area yellow on every call, even when the value selects no hours.
            FileNameBackground = System.Windows.Media.Brushes.Yellow;



        }
    }
}
