/*
 * Keeps an e-mail day-of-month selection for days 1 to 28, where each day has a bindable flag, a
 * cell brush and one bit of the shared Loc_EMAIL_DayOfMonth mask. Setting a day's _cell_select
 * flag to a new value follows a fixed order. It stores the flag, switches that day's _cell_bkg
 * brush to LightBlue when selected or to White or light grey when cleared, sets or clears bit (day
 * − 1) of the mask, and then raises the flag's own notification. Each _cell_bkg setter raises its
 * own notification, so a flag change normally notifies the brush before the flag. Writing a flag
 * with the value it already holds changes nothing.
 */
using System.Windows;


namespace MC406_user_interface
{
    public partial class ViewGsmParams : ObservableObject
    {
        /// <summary>
        /// Calendar day 1 uses bit 0 (value 0x01) of Loc_EMAIL_DayOfMonth. The brush and the bit
        /// are written only inside the change check, so assigning the value already held leaves
        /// both as they are, even if the bit and the flag disagree at that moment.
        /// </summary>
        public bool EMAIL_Day1_cell_select
        {
            get { return _EMAIL_Day1_cell_select; }
            set
            {
                if (value != _EMAIL_Day1_cell_select)
                {
                    // The backing field is written before the brush and the mask, so a handler of
                    // the brush notification that reads this flag already gets the new value.
                    _EMAIL_Day1_cell_select = value;

                    if (value == false)
                    {
                        // A cleared day 1 gets a newly built opaque grey brush (alpha 255; red,
                        // green and blue 240). Because it is a new object, it never equals the
                        // stored reference, so the brush setter always stores it and notifies.
                        EMAIL_Day1_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // ANDing with a mask that has every bit set except bit 0 clears day 1
                        // alone. For example, 0x05 (days 1 and 3) becomes 0x04.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFFFE;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day1_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // ORing sets bit 0 and leaves every other day alone. Repeating it gives
                        // the same mask, so 0x04 becomes 0x05 and stays 0x05.
                        Loc_EMAIL_DayOfMonth |= 0x01;
                    }
                    // This is raised last, after the mask already holds the new bit, so listeners
                    // of the flag see the flag, the brush and the mask in agreement.
                    OnPropertyChanged("EMAIL_Day1_cell_select");
                }
            }
        }

        /// <summary>
        /// This is the colour of the day 2 cell. The check compares brush references, not colours,
        /// so a different brush object of the same colour still counts as a change and raises the
        /// notification; a null value is stored and notified the same way.
        /// </summary>
        public System.Windows.Media.Brush EMAIL_Day2_cell_bkg
        {
            get { return _EMAIL_Day2_cell_bkg; }
            set { if (value != _EMAIL_Day2_cell_bkg) { _EMAIL_Day2_cell_bkg = value; OnPropertyChanged("EMAIL_Day2_cell_bkg"); } }
        }

        /// <summary>
        /// Day 2 uses bit 1 (0x02). When cleared, the cell returns to the shared Brushes.White
        /// instead of a newly built brush.
        /// </summary>
        public bool EMAIL_Day2_cell_select
        {
            get { return _EMAIL_Day2_cell_select; }
            set
            {
                if (value != _EMAIL_Day2_cell_select)
                {
                    _EMAIL_Day2_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day2_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // Mask 0xFFFFFFFD keeps every bit but bit 1. For example, 0x07 (days 1 to
                        // 3) becomes 0x05.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFFFD;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day2_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // With only day 1 selected, 0x01 OR 0x02 gives 0x03.
                        Loc_EMAIL_DayOfMonth |= 0x02;
                    }
                    OnPropertyChanged("EMAIL_Day2_cell_select");
                }
            }
        }


        /// <summary>
        /// Normally the day 3 flag setter writes this brush. Writing it from elsewhere changes only
        /// the cell colour, not the flag or bit 2 of the mask.
        /// </summary>
        public System.Windows.Media.Brush EMAIL_Day3_cell_bkg
        {
            get { return _EMAIL_Day3_cell_bkg; }
            set { if (value != _EMAIL_Day3_cell_bkg) { _EMAIL_Day3_cell_bkg = value; OnPropertyChanged("EMAIL_Day3_cell_bkg"); } }
        }

        /// <summary>
        /// Day 3 uses bit 2 (0x04). When cleared, the cell is painted with a new light grey brush
        /// (240, 240, 240).
        /// </summary>
        public bool EMAIL_Day3_cell_select
        {
            get { return _EMAIL_Day3_cell_select; }
            set
            {
                if (value != _EMAIL_Day3_cell_select)
                {
                    _EMAIL_Day3_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day3_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFFFFFB has only bit 2 clear. For example, 0x0C (days 3 and 4)
                        // becomes 0x08.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFFFB;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day3_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // With days 1 and 2 selected, 0x03 OR 0x04 gives 0x07.
                        Loc_EMAIL_DayOfMonth |= 0x04;
                    }
                    OnPropertyChanged("EMAIL_Day3_cell_select");
                }
            }
        }


        public System.Windows.Media.Brush EMAIL_Day4_cell_bkg
        {
            get { return _EMAIL_Day4_cell_bkg; }
            set { if (value != _EMAIL_Day4_cell_bkg) { _EMAIL_Day4_cell_bkg = value; OnPropertyChanged("EMAIL_Day4_cell_bkg"); } }
        }

        /// <summary>
        /// Day 4 uses bit 3 (0x08). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day4_cell_select
        {
            get { return _EMAIL_Day4_cell_select; }
            set
            {
                if (value != _EMAIL_Day4_cell_select)
                {
                    _EMAIL_Day4_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day4_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFFFFFF7 clears bit 3 only. For example, 0x0F (days 1 to 4) becomes
                        // 0x07.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFFF7;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day4_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Setting day 4 while days 1 and 2 are selected turns 0x03 into 0x0B.
                        Loc_EMAIL_DayOfMonth |= 0x08;
                    }
                    OnPropertyChanged("EMAIL_Day4_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day5_cell_bkg
        {
            get { return _EMAIL_Day5_cell_bkg; }
            set { if (value != _EMAIL_Day5_cell_bkg) { _EMAIL_Day5_cell_bkg = value; OnPropertyChanged("EMAIL_Day5_cell_bkg"); } }
        }

        /// <summary>
        /// Day 5 uses bit 4 (0x10). When cleared, the cell is painted with a new light grey brush.
        /// </summary>
        public bool EMAIL_Day5_cell_select
        {
            get { return _EMAIL_Day5_cell_select; }
            set
            {
                if (value != _EMAIL_Day5_cell_select)
                {
                    _EMAIL_Day5_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day5_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFFFFEF clears bit 4. For example, 0x1F (days 1 to 5) becomes 0x0F.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFFEF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day5_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Setting day 5 while days 1 to 4 are selected turns 0x0F into 0x1F.
                        Loc_EMAIL_DayOfMonth |= 0x10;
                    }
                    OnPropertyChanged("EMAIL_Day5_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day6_cell_bkg
        {
            get { return _EMAIL_Day6_cell_bkg; }
            set { if (value != _EMAIL_Day6_cell_bkg) { _EMAIL_Day6_cell_bkg = value; OnPropertyChanged("EMAIL_Day6_cell_bkg"); } }
        }

        /// <summary>
        /// Day 6 uses bit 5 (0x20). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day6_cell_select
        {
            get { return _EMAIL_Day6_cell_select; }
            set
            {
                if (value != _EMAIL_Day6_cell_select)
                {
                    _EMAIL_Day6_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day6_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFFFFFDF clears bit 5. For example, 0x3F (days 1 to 6) becomes 0x1F.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFFDF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day6_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x20;
                    }
                    OnPropertyChanged("EMAIL_Day6_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day7_cell_bkg
        {
            get { return _EMAIL_Day7_cell_bkg; }
            set { if (value != _EMAIL_Day7_cell_bkg) { _EMAIL_Day7_cell_bkg = value; OnPropertyChanged("EMAIL_Day7_cell_bkg"); } }
        }

        /// <summary>
        /// Day 7 uses bit 6 (0x40). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day7_cell_select
        {
            get { return _EMAIL_Day7_cell_select; }
            set
            {
                if (value != _EMAIL_Day7_cell_select)
                {
                    _EMAIL_Day7_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day7_cell_bkg = System.Windows.Media.Brushes.White;  // clWhite 
                        // 0xFFFFFFBF clears bit 6. For example, 0x7F (days 1 to 7) becomes 0x3F.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFFBF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day7_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Setting day 7 while days 1 and 2 are selected turns 0x03 into 0x43.
                        Loc_EMAIL_DayOfMonth |= 0x40;
                    }
                    OnPropertyChanged("EMAIL_Day7_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day8_cell_bkg
        {
            get { return _EMAIL_Day8_cell_bkg; }
            set { if (value != _EMAIL_Day8_cell_bkg) { _EMAIL_Day8_cell_bkg = value; OnPropertyChanged("EMAIL_Day8_cell_bkg"); } }
        }

        /// <summary>
        /// Day 8 uses bit 7 (0x80), the top bit of the lowest byte. When cleared, the cell is
        /// painted with a new light grey brush.
        /// </summary>
        public bool EMAIL_Day8_cell_select
        {
            get { return _EMAIL_Day8_cell_select; }
            set
            {
                if (value != _EMAIL_Day8_cell_select)
                {
                    _EMAIL_Day8_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day8_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFFFF7F clears bit 7. For example, 0xFF (days 1 to 8) becomes 0x7F.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFF7F;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day8_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Setting day 8 while days 1 to 7 are selected turns 0x7F into 0xFF.
                        Loc_EMAIL_DayOfMonth |= 0x80;
                    }
                    OnPropertyChanged("EMAIL_Day8_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day9_cell_bkg
        {
            get { return _EMAIL_Day9_cell_bkg; }
            set { if (value != _EMAIL_Day9_cell_bkg) { _EMAIL_Day9_cell_bkg = value; OnPropertyChanged("EMAIL_Day9_cell_bkg"); } }
        }

        /// <summary>
        /// Day 9 uses bit 8 (0x100), the first day beyond the lowest byte of the mask.
        /// </summary>
        public bool EMAIL_Day9_cell_select
        {
            get { return _EMAIL_Day9_cell_select; }
            set
            {
                if (value != _EMAIL_Day9_cell_select)
                {
                    _EMAIL_Day9_cell_select = value;

                    if (value == false)
                    {
                        // The brush goes through EMAIL_Day9_cell_bkg, so the notification raised is
                        // "EMAIL_Day9_cell_bkg". Bindings for this cell's colour must use that
                        // name.
                        EMAIL_Day9_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFFFFEFF clears bit 8. For example, 0x1FF (days 1 to 9) becomes 0xFF.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFEFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day9_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Setting day 9 on a mask of 0xFF gives 0x1FF.
                        Loc_EMAIL_DayOfMonth |= 0x100;
                    }
                    OnPropertyChanged("EMAIL_Day9_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day10_cell_bkg
        {
            get { return _EMAIL_Day10_cell_bkg; }
            set { if (value != _EMAIL_Day10_cell_bkg) { _EMAIL_Day10_cell_bkg = value; OnPropertyChanged("EMAIL_Day10_cell_bkg"); } }
        }

        /// <summary>
        /// Day 10 uses bit 9 (0x200). When cleared, the cell is painted with a new light grey
        /// brush.
        /// </summary>
        public bool EMAIL_Day10_cell_select
        {
            get { return _EMAIL_Day10_cell_select; }
            set
            {
                if (value != _EMAIL_Day10_cell_select)
                {
                    _EMAIL_Day10_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day10_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFFFDFF clears bit 9. For example, 0x300 (days 9 and 10) becomes
                        // 0x100.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFDFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day10_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Setting day 10 while only day 1 is selected turns 0x01 into 0x201.
                        Loc_EMAIL_DayOfMonth |= 0x200;
                    }
                    OnPropertyChanged("EMAIL_Day10_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day11_cell_bkg
        {
            get { return _EMAIL_Day11_cell_bkg; }
            set { if (value != _EMAIL_Day11_cell_bkg) { _EMAIL_Day11_cell_bkg = value; OnPropertyChanged("EMAIL_Day11_cell_bkg"); } }
        }

        /// <summary>
        /// Day 11 uses bit 10 (0x400). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day11_cell_select
        {
            get { return _EMAIL_Day11_cell_select; }
            set
            {
                if (value != _EMAIL_Day11_cell_select)
                {
                    _EMAIL_Day11_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day11_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFFFFBFF clears bit 10. For example, 0x7FF (days 1 to 11) becomes
                        // 0x3FF.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFFBFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day11_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x400;
                    }
                    OnPropertyChanged("EMAIL_Day11_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day12_cell_bkg
        {
            get { return _EMAIL_Day12_cell_bkg; }
            set { if (value != _EMAIL_Day12_cell_bkg) { _EMAIL_Day12_cell_bkg = value; OnPropertyChanged("EMAIL_Day12_cell_bkg"); } }
        }

        /// <summary>
        /// Day 12 uses bit 11 (0x800). When cleared, the cell is painted with a new light grey
        /// brush.
        /// </summary>
        public bool EMAIL_Day12_cell_select
        {
            get { return _EMAIL_Day12_cell_select; }
            set
            {
                if (value != _EMAIL_Day12_cell_select)
                {
                    _EMAIL_Day12_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day12_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFFF7FF clears bit 11. For example, 0xFFF (days 1 to 12) becomes
                        // 0x7FF.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFF7FF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day12_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x800;
                    }
                    OnPropertyChanged("EMAIL_Day12_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day13_cell_bkg
        {
            get { return _EMAIL_Day13_cell_bkg; }
            set { if (value != _EMAIL_Day13_cell_bkg) { _EMAIL_Day13_cell_bkg = value; OnPropertyChanged("EMAIL_Day13_cell_bkg"); } }
        }

        /// <summary>
        /// Day 13 uses bit 12 (0x1000). When cleared, the cell is painted with a new light grey
        /// brush.
        /// </summary>
        public bool EMAIL_Day13_cell_select
        {
            get { return _EMAIL_Day13_cell_select; }
            set
            {
                if (value != _EMAIL_Day13_cell_select)
                {
                    _EMAIL_Day13_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day13_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFFEFFF clears bit 12. For example, 0x1800 (days 12 and 13) becomes
                        // 0x0800.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFEFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day13_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Setting day 13 on an empty mask gives 0x1000.
                        Loc_EMAIL_DayOfMonth |= 0x1000;
                    }
                    OnPropertyChanged("EMAIL_Day13_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day14_cell_bkg
        {
            get { return _EMAIL_Day14_cell_bkg; }
            set { if (value != _EMAIL_Day14_cell_bkg) { _EMAIL_Day14_cell_bkg = value; OnPropertyChanged("EMAIL_Day14_cell_bkg"); } }
        }

        /// <summary>
        /// Day 14 uses bit 13 (0x2000). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day14_cell_select
        {
            get { return _EMAIL_Day14_cell_select; }
            set
            {
                if (value != _EMAIL_Day14_cell_select)
                {
                    _EMAIL_Day14_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day14_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFFFDFFF clears bit 13. For example, 0x3FFF (days 1 to 14) becomes
                        // 0x1FFF.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFDFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day14_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x2000;
                    }
                    OnPropertyChanged("EMAIL_Day14_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day15_cell_bkg
        {
            get { return _EMAIL_Day15_cell_bkg; }
            set { if (value != _EMAIL_Day15_cell_bkg) { _EMAIL_Day15_cell_bkg = value; OnPropertyChanged("EMAIL_Day15_cell_bkg"); } }
        }

        /// <summary>
        /// Day 15 uses bit 14 (0x4000). When cleared, the cell is painted with a new light grey
        /// brush.
        /// </summary>
        public bool EMAIL_Day15_cell_select
        {
            get { return _EMAIL_Day15_cell_select; }
            set
            {
                if (value != _EMAIL_Day15_cell_select)
                {
                    _EMAIL_Day15_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day15_cell_bkg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFFBFFF clears bit 14. For example, 0x7FFF (days 1 to 15) becomes
                        // 0x3FFF.
                        Loc_EMAIL_DayOfMonth &= 0xFFFFBFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day15_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x4000;
                    }
                    OnPropertyChanged("EMAIL_Day15_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day16_cell_bkg
        {
            get { return _EMAIL_Day16_cell_bkg; }
            set { if (value != _EMAIL_Day16_cell_bkg) { _EMAIL_Day16_cell_bkg = value; OnPropertyChanged("EMAIL_Day16_cell_bkg"); } }
        }

        /// <summary>
        /// Day 16 uses bit 15 (0x8000), the top bit of the low 16 bits. Selecting days 1 to 16
        /// therefore gives 0xFFFF.
        /// </summary>
        public bool EMAIL_Day16_cell_select
        {
            get { return _EMAIL_Day16_cell_select; }
            set
            {
                if (value != _EMAIL_Day16_cell_select)
                {
                    _EMAIL_Day16_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day16_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFFF7FFF clears bit 15. For example, 0xFFFF becomes 0x7FFF.
                        Loc_EMAIL_DayOfMonth &= 0xFFFF7FFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day16_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Setting day 16 while days 1 to 15 are selected turns 0x7FFF into 0xFFFF.
                        Loc_EMAIL_DayOfMonth |= 0x8000;
                    }
                    OnPropertyChanged("EMAIL_Day16_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day17_cell_bkg
        {
            get { return _EMAIL_Day17_cell_bkg; }
            set { if (value != _EMAIL_Day17_cell_bkg) { _EMAIL_Day17_cell_bkg = value; OnPropertyChanged("EMAIL_Day17_cell_bkg"); } }
        }

        /// <summary>
        /// Day 17 uses bit 16 (0x10000), the first bit above the low 16. When cleared, the cell is
        /// painted with a new light grey brush.
        /// </summary>
        public bool EMAIL_Day17_cell_select
        {
            get { return _EMAIL_Day17_cell_select; }
            set
            {
                if (value != _EMAIL_Day17_cell_select)
                {
                    _EMAIL_Day17_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day17_cell_bkg =
                      new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFFEFFFF clears bit 16. For example, 0x1FFFF (days 1 to 17) becomes
                        // 0xFFFF.
                        Loc_EMAIL_DayOfMonth &= 0xFFFEFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day17_cell_bkg =
                        System.Windows.Media.Brushes.LightBlue;
                        // Setting day 17 on a mask of 0xFFFF gives 0x1FFFF.
                        Loc_EMAIL_DayOfMonth |= 0x10000;
                    }
                    OnPropertyChanged("EMAIL_Day17_cell_select");
                }
            }
        }


        public System.Windows.Media.Brush EMAIL_Day18_cell_bkg
        {
            get { return _EMAIL_Day18_cell_bkg; }
            set { if (value != _EMAIL_Day18_cell_bkg) { _EMAIL_Day18_cell_bkg = value; OnPropertyChanged("EMAIL_Day18_cell_bkg"); } }
        }

        /// <summary>
        /// Day 18 uses bit 17 (0x20000). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day18_cell_select
        {
            get { return _EMAIL_Day18_cell_select; }
            set
            {
                if (value != _EMAIL_Day18_cell_select)
                {
                    _EMAIL_Day18_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day18_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFFDFFFF clears bit 17. For example, 0x30000 (days 17 and 18) becomes
                        // 0x10000.
                        Loc_EMAIL_DayOfMonth &= 0xFFFDFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day18_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x20000;
                    }
                    OnPropertyChanged("EMAIL_Day18_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day19_cell_bkg
        {
            get { return _EMAIL_Day19_cell_bkg; }
            set { if (value != _EMAIL_Day19_cell_bkg) { _EMAIL_Day19_cell_bkg = value; OnPropertyChanged("EMAIL_Day19_cell_bkg"); } }
        }

        /// <summary>
        /// Day 19 uses bit 18 (0x40000). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day19_cell_select
        {
            get { return _EMAIL_Day19_cell_select; }
            set
            {
                if (value != _EMAIL_Day19_cell_select)
                {
                    _EMAIL_Day19_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day19_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFFBFFFF clears bit 18. For example, 0x7FFFF (days 1 to 19) becomes
                        // 0x3FFFF.
                        Loc_EMAIL_DayOfMonth &= 0xFFFBFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day19_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x40000;
                    }
                    OnPropertyChanged("EMAIL_Day19_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day20_cell_bkg
        {
            get { return _EMAIL_Day20_cell_bkg; }
            set { if (value != _EMAIL_Day20_cell_bkg) { _EMAIL_Day20_cell_bkg = value; OnPropertyChanged("EMAIL_Day20_cell_bkg"); } }
        }

        /// <summary>
        /// Day 20 uses bit 19 (0x80000). When cleared, the cell is painted with a new light grey
        /// brush.
        /// </summary>
        public bool EMAIL_Day20_cell_select
        {
            get { return _EMAIL_Day20_cell_select; }
            set
            {
                if (value != _EMAIL_Day20_cell_select)
                {
                    _EMAIL_Day20_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day20_cell_bkg =
                        new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFF7FFFF clears bit 19. For example, 0xFFFFF (days 1 to 20) becomes
                        // 0x7FFFF.
                        Loc_EMAIL_DayOfMonth &= 0xFFF7FFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day20_cell_bkg =
                       System.Windows.Media.Brushes.LightBlue;
                        // Setting day 20 while only day 1 is selected turns 0x01 into 0x80001.
                        Loc_EMAIL_DayOfMonth |= 0x80000;
                    }
                    OnPropertyChanged("EMAIL_Day20_cell_select");
                }
            }
        }


        public System.Windows.Media.Brush EMAIL_Day21_cell_bkg
        {
            get { return _EMAIL_Day21_cell_bkg; }
            set { if (value != _EMAIL_Day21_cell_bkg) { _EMAIL_Day21_cell_bkg = value; OnPropertyChanged("EMAIL_Day21_cell_bkg"); } }
        }

        /// <summary>
        /// Day 21 uses bit 20 (0x100000). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day21_cell_select
        {
            get { return _EMAIL_Day21_cell_select; }
            set
            {
                if (value != _EMAIL_Day21_cell_select)
                {
                    _EMAIL_Day21_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day21_cell_bkg =
                       System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFEFFFFF clears bit 20. For example, 0x1FFFFF (days 1 to 21) becomes
                        // 0xFFFFF.
                        Loc_EMAIL_DayOfMonth &= 0xFFEFFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day21_cell_bkg =
                      System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x100000;
                    }
                    OnPropertyChanged("EMAIL_Day21_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day22_cell_bkg
        {
            get { return _EMAIL_Day22_cell_bkg; }
            set { if (value != _EMAIL_Day22_cell_bkg) { _EMAIL_Day22_cell_bkg = value; OnPropertyChanged("EMAIL_Day22_cell_bkg"); } }
        }

        /// <summary>
        /// Day 22 uses bit 21 (0x200000). When cleared, the cell is painted with a new light grey
        /// brush.
        /// </summary>
        public bool EMAIL_Day22_cell_select
        {
            get { return _EMAIL_Day22_cell_select; }
            set
            {
                if (value != _EMAIL_Day22_cell_select)
                {
                    _EMAIL_Day22_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day22_cell_bkg =
                        new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFFDFFFFF clears bit 21. For example, 0x300000 (days 21 and 22) becomes
                        // 0x100000.
                        Loc_EMAIL_DayOfMonth &= 0xFFDFFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day22_cell_bkg =
                      System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x200000;
                    }
                    OnPropertyChanged("EMAIL_Day22_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day23_cell_bkg
        {
            get { return _EMAIL_Day23_cell_bkg; }
            set { if (value != _EMAIL_Day23_cell_bkg) { _EMAIL_Day23_cell_bkg = value; OnPropertyChanged("EMAIL_Day23_cell_bkg"); } }
        }

        /// <summary>
        /// Day 23 uses bit 22 (0x400000). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day23_cell_select
        {
            get { return _EMAIL_Day23_cell_select; }
            set
            {
                if (value != _EMAIL_Day23_cell_select)
                {
                    _EMAIL_Day23_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day23_cell_bkg =
                      System.Windows.Media.Brushes.White; // clWhite
                        // 0xFFBFFFFF clears bit 22. For example, 0x7FFFFF (days 1 to 23) becomes
                        // 0x3FFFFF.
                        Loc_EMAIL_DayOfMonth &= 0xFFBFFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day23_cell_bkg =
                        System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x400000;
                    }
                    OnPropertyChanged("EMAIL_Day23_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day24_cell_bkg
        {
            get { return _EMAIL_Day24_cell_bkg; }
            set { if (value != _EMAIL_Day24_cell_bkg) { _EMAIL_Day24_cell_bkg = value; OnPropertyChanged("EMAIL_Day24_cell_bkg"); } }
        }

        /// <summary>
        /// Day 24 uses bit 23 (0x800000), the top bit of the low three bytes. Selecting days 1 to
        /// 24 therefore gives 0xFFFFFF.
        /// </summary>
        public bool EMAIL_Day24_cell_select
        {
            get { return _EMAIL_Day24_cell_select; }
            set
            {
                if (value != _EMAIL_Day24_cell_select)
                {
                    _EMAIL_Day24_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day24_cell_bkg =
                         new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFF7FFFFF clears bit 23. For example, 0xFFFFFF becomes 0x7FFFFF.
                        Loc_EMAIL_DayOfMonth &= 0xFF7FFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day24_cell_bkg =
                    System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x800000;
                    }
                    OnPropertyChanged("EMAIL_Day24_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day25_cell_bkg
        {
            get { return _EMAIL_Day25_cell_bkg; }
            set { if (value != _EMAIL_Day25_cell_bkg) { _EMAIL_Day25_cell_bkg = value; OnPropertyChanged("EMAIL_Day25_cell_bkg"); } }
        }

        /// <summary>
        /// Day 25 uses bit 24 (0x1000000), the lowest bit of the top byte. When cleared, the cell
        /// is painted with a new light grey brush.
        /// </summary>
        public bool EMAIL_Day25_cell_select
        {
            get { return _EMAIL_Day25_cell_select; }
            set
            {
                if (value != _EMAIL_Day25_cell_select)
                {
                    _EMAIL_Day25_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day25_cell_bkg =
                       new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFEFFFFFF clears bit 24. For example, 0x1FFFFFF (days 1 to 25) becomes
                        // 0xFFFFFF.
                        Loc_EMAIL_DayOfMonth &= 0xFEFFFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day25_cell_bkg = System.Windows.Media.Brushes.LightBlue;
                        // Setting day 25 on a mask of 0xFFFFFF gives 0x1FFFFFF.
                        Loc_EMAIL_DayOfMonth |= 0x1000000;
                    }
                    OnPropertyChanged("EMAIL_Day25_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day26_cell_bkg
        {
            get { return _EMAIL_Day26_cell_bkg; }
            set { if (value != _EMAIL_Day26_cell_bkg) { _EMAIL_Day26_cell_bkg = value; OnPropertyChanged("EMAIL_Day26_cell_bkg"); } }
        }

        /// <summary>
        /// Day 26 uses bit 25 (0x2000000). When cleared, the cell shows Brushes.White.
        /// </summary>
        public bool EMAIL_Day26_cell_select
        {
            get { return _EMAIL_Day26_cell_select; }
            set
            {
                if (value != _EMAIL_Day26_cell_select)
                {
                    _EMAIL_Day26_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day26_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xFDFFFFFF clears bit 25. For example, 0x3000000 (days 25 and 26)
                        // becomes 0x1000000.
                        Loc_EMAIL_DayOfMonth &= 0xFDFFFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day26_cell_bkg =
                       System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x2000000;
                    }
                    OnPropertyChanged("EMAIL_Day26_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day27_cell_bkg
        {
            get { return _EMAIL_Day27_cell_bkg; }
            set { if (value != _EMAIL_Day27_cell_bkg) { _EMAIL_Day27_cell_bkg = value; OnPropertyChanged("EMAIL_Day27_cell_bkg"); } }
        }

        /// <summary>
        /// Day 27 uses bit 26 (0x4000000). When cleared, the cell is painted with a new light grey
        /// brush.
        /// </summary>
        public bool EMAIL_Day27_cell_select
        {
            get { return _EMAIL_Day27_cell_select; }
            set
            {
                if (value != _EMAIL_Day27_cell_select)
                {
                    _EMAIL_Day27_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day27_cell_bkg =
                      new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
                        // 0xFBFFFFFF clears bit 26. For example, 0x7FFFFFF (days 1 to 27) becomes
                        // 0x3FFFFFF.
                        Loc_EMAIL_DayOfMonth &= 0xFBFFFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day27_cell_bkg =
                     System.Windows.Media.Brushes.LightBlue;
                        Loc_EMAIL_DayOfMonth |= 0x4000000;
                    }
                    OnPropertyChanged("EMAIL_Day27_cell_select");
                }
            }
        }

        public System.Windows.Media.Brush EMAIL_Day28_cell_bkg
        {
            get { return _EMAIL_Day28_cell_bkg; }
            set { if (value != _EMAIL_Day28_cell_bkg) { _EMAIL_Day28_cell_bkg = value; OnPropertyChanged("EMAIL_Day28_cell_bkg"); } }
        }

        /// <summary>
        /// Day 28 uses bit 27 (0x8000000), the highest bit any setter here touches. Selecting all
        /// 28 days gives 0x0FFFFFFF, and bits 28 to 31 keep whatever they already held because
        /// every AND mask leaves them set and no OR writes them.
        /// </summary>
        public bool EMAIL_Day28_cell_select
        {
            get { return _EMAIL_Day28_cell_select; }
            set
            {
                if (value != _EMAIL_Day28_cell_select)
                {
                    _EMAIL_Day28_cell_select = value;

                    if (value == false)
                    {
                        EMAIL_Day28_cell_bkg = System.Windows.Media.Brushes.White; // clWhite
                        // 0xF7FFFFFF clears bit 27. For example, 0x0FFFFFFF (all 28 days) becomes
                        // 0x07FFFFFF.
                        Loc_EMAIL_DayOfMonth &= 0xF7FFFFFF;
                    }
                    else if (value == true)
                    {
                        EMAIL_Day28_cell_bkg =
                     System.Windows.Media.Brushes.LightBlue;
                        // Setting day 28 while days 1 to 27 are selected turns 0x07FFFFFF into
                        // 0x0FFFFFFF.
                        Loc_EMAIL_DayOfMonth |= 0x8000000;
                    }
                    // This is raised after bit 27 is written, in the same order as the other days,
                    // so listeners see the final mask.
                    OnPropertyChanged("EMAIL_Day28_cell_select");
                }
            }
        }

    }
}
