/*
 * Links the clickable ELOG schedule grid cells, days 21 to 31 of the month and the first hours of
 * the day, to two bit masks, Loc_ELOG_DayOfMonth and Loc_ELOG_Hour. Each cell has two properties:
 * a _cell_bkg brush the view reads for the cell colour, and a _cell_select flag. Turning the flag
 * on paints the cell LightBlue and sets its bit; turning it off restores the cell's resting colour
 * and clears its bit, and both paths then call OnPropertyChanged. Day N uses bit N-1 and hour N
 * uses bit N. ELOG_SetScheduleHour turns a stored hour mask into selected cells, and
 * ELOG_HoursClear resets all 24 hour cells; because ELOG_SetScheduleHour only ever selects, cells
 * left over from an earlier call stay selected unless they are cleared first.
 */
using System.IO.Ports;
using System.Windows.Media;
using ZedGraph;
using System.Xml.Serialization;
using System.Windows;

namespace MC406_user_interface
{
    #region GsmParamsViewModel

    public partial class ViewGsmParams : ObservableObject
    {
        /// <summary>
        /// Selection flag for the day 21 cell, kept in step with bit 20 of Loc_ELOG_DayOfMonth. The
        /// getter returns only the stored flag and never reads the mask, so changing the mask
        /// directly does not update this property or the cell colour.
        /// </summary>
        public bool ELOG_Day21_cell_select
        {
            get
            {
                return this._ELOG_Day21_cell_select;
            }
            set
            {
                // Assigning the current value does nothing: no recolouring, no mask change and no
                // notification. This also means a selected cell is never ORed into the mask a
                // second time.
                if (value != this._ELOG_Day21_cell_select)
                {
                    this._ELOG_Day21_cell_select = value;

                    if (value == false)
                    {
                        // The resting colour for day 21 is White. Neighbouring cells use either
                        // White or the light grey 0xF0F0F0, and each setter hard-codes its own, so
                        // changing a colour here changes only this one cell.
                        this.ELOG_Day21_cell_bkg = Brushes.White;
                        // 0xFFEFFFFF has every bit set except bit 20, so only day 21 is cleared.
                        // For example, a mask of 0x00300000 (days 21 and 22) becomes 0x00200000
                        // (day 22 only).
                        Loc_ELOG_DayOfMonth &= 0xFFEFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day21_cell_bkg = Brushes.LightBlue;
                        // 1 << 20 is 0x00100000, because day 21 takes bit 20 under the day N to
                        // bit N-1 rule. The OR leaves the other days' bits as they were.
                        Loc_ELOG_DayOfMonth |= 1 << 20; // set day bits 0 - 30
                    }
                    // The colour notification has already fired inside the brush assignment above,
                    // before the mask changed. Only this notification comes after
                    // Loc_ELOG_DayOfMonth holds its new value.
                    this.OnPropertyChanged("ELOG_Day21_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 22 cell. Brush values are compared by reference here, so
        /// assigning a newly created SolidColorBrush always counts as a change and raises a
        /// notification, even when its colour matches the old brush.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day22_cell_bkg
        {
            get
            {
                return this._ELOG_Day22_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day22_cell_bkg)
                {
                    this._ELOG_Day22_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day22_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 22 cell, mapped to bit 21 of Loc_ELOG_DayOfMonth. It works
        /// like day 21 but uses the light grey resting colour.
        /// </summary>
        public bool ELOG_Day22_cell_select
        {
            get
            {
                return this._ELOG_Day22_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day22_cell_select)
                {
                    this._ELOG_Day22_cell_select = value;

                    if (value == false)
                    {
                        // A new opaque brush with colour 0xF0F0F0 is built on every deselect.
                        // Since it is a different object each time, the brush setter always
                        // notifies.
                        this.ELOG_Day22_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFFDFFFFF has only bit 21 clear. For example, 0x00300000 (days 21 and
                        // 22) becomes 0x00100000 (day 21 only).
                        Loc_ELOG_DayOfMonth &= 0xFFDFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day22_cell_bkg = Brushes.LightBlue;
                        // 1 << 21 is 0x00200000, the day 22 bit.
                        Loc_ELOG_DayOfMonth |= 1 << 21; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day22_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 23 cell. It notifies only when a different brush object is
        /// assigned.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day23_cell_bkg
        {
            get
            {
                return this._ELOG_Day23_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day23_cell_bkg)
                {
                    this._ELOG_Day23_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day23_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 23 cell, mapped to bit 22 of Loc_ELOG_DayOfMonth, with White
        /// as its resting colour.
        /// </summary>
        public bool ELOG_Day23_cell_select
        {
            get
            {
                return this._ELOG_Day23_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day23_cell_select)
                {
                    this._ELOG_Day23_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Day23_cell_bkg = Brushes.White;
                        // 0xFFBFFFFF has only bit 22 clear, so only day 23 is removed from the
                        // mask.
                        Loc_ELOG_DayOfMonth &= 0xFFBFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day23_cell_bkg = Brushes.LightBlue;
                        // 1 << 22 is 0x00400000.
                        Loc_ELOG_DayOfMonth |= 1 << 22; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day23_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 24 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day24_cell_bkg
        {
            get
            {
                return this._ELOG_Day24_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day24_cell_bkg)
                {
                    this._ELOG_Day24_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day24_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 24 cell, mapped to bit 23 of Loc_ELOG_DayOfMonth, with light
        /// grey as its resting colour.
        /// </summary>
        public bool ELOG_Day24_cell_select
        {
            get
            {
                return this._ELOG_Day24_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day24_cell_select)
                {
                    this._ELOG_Day24_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Day24_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFF7FFFFF clears bit 23, the highest bit of the third byte, and keeps
                        // days 1 to 23 and 25 to 31.
                        Loc_ELOG_DayOfMonth &= 0xFF7FFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day24_cell_bkg = Brushes.LightBlue;
                        // 1 << 23 is 0x00800000.
                        Loc_ELOG_DayOfMonth |= 1 << 23; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day24_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 25 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day25_cell_bkg
        {
            get
            {
                return this._ELOG_Day25_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day25_cell_bkg)
                {
                    this._ELOG_Day25_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day25_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 25 cell, mapped to bit 24 of Loc_ELOG_DayOfMonth, which is
        /// the lowest bit of the top byte. Its resting colour is light grey.
        /// </summary>
        public bool ELOG_Day25_cell_select
        {
            get
            {
                return this._ELOG_Day25_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day25_cell_select)
                {
                    this._ELOG_Day25_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Day25_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFEFFFFFF has only bit 24 clear. For example, 0x03000000 (days 25 and
                        // 26) becomes 0x02000000.
                        Loc_ELOG_DayOfMonth &= 0xFEFFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day25_cell_bkg = Brushes.LightBlue;
                        // 1 << 24 is 0x01000000.
                        Loc_ELOG_DayOfMonth |= 1 << 24; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day25_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 26 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day26_cell_bkg
        {
            get
            {
                return this._ELOG_Day26_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day26_cell_bkg)
                {
                    this._ELOG_Day26_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day26_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 26 cell, mapped to bit 25 of Loc_ELOG_DayOfMonth, with White
        /// as its resting colour.
        /// </summary>
        public bool ELOG_Day26_cell_select
        {
            get
            {
                return this._ELOG_Day26_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day26_cell_select)
                {
                    this._ELOG_Day26_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Day26_cell_bkg = Brushes.White;
                        // 0xFDFFFFFF has only bit 25 clear.
                        Loc_ELOG_DayOfMonth &= 0xFDFFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day26_cell_bkg = Brushes.LightBlue;
                        // 1 << 25 is 0x02000000.
                        Loc_ELOG_DayOfMonth |= 1 << 25; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day26_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 27 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day27_cell_bkg
        {
            get
            {
                return this._ELOG_Day27_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day27_cell_bkg)
                {
                    this._ELOG_Day27_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day27_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 27 cell, mapped to bit 26 of Loc_ELOG_DayOfMonth, with light
        /// grey as its resting colour.
        /// </summary>
        public bool ELOG_Day27_cell_select
        {
            get
            {
                return this._ELOG_Day27_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day27_cell_select)
                {
                    this._ELOG_Day27_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Day27_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFBFFFFFF has only bit 26 clear.
                        Loc_ELOG_DayOfMonth &= 0xFBFFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day27_cell_bkg = Brushes.LightBlue;
                        // 1 << 26 is 0x04000000.
                        Loc_ELOG_DayOfMonth |= 1 << 26; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day27_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 28 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day28_cell_bkg
        {
            get
            {
                return this._ELOG_Day28_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day28_cell_bkg)
                {
                    this._ELOG_Day28_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day28_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 28 cell, mapped to bit 27 of Loc_ELOG_DayOfMonth, with White
        /// as its resting colour.
        /// </summary>
        public bool ELOG_Day28_cell_select
        {
            get
            {
                return this._ELOG_Day28_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day28_cell_select)
                {
                    this._ELOG_Day28_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Day28_cell_bkg = Brushes.White;
                        // 0xF7FFFFFF has only bit 27 clear.
                        Loc_ELOG_DayOfMonth &= 0xF7FFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day28_cell_bkg = Brushes.LightBlue;
                        // 1 << 27 is 0x08000000.
                        Loc_ELOG_DayOfMonth |= 1 << 27; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day28_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 29 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day29_cell_bkg
        {
            get
            {
                return this._ELOG_Day29_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day29_cell_bkg)
                {
                    this._ELOG_Day29_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day29_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 29 cell, mapped to bit 28 of Loc_ELOG_DayOfMonth, with light
        /// grey as its resting colour.
        /// </summary>
        public bool ELOG_Day29_cell_select
        {
            get
            {
                return this._ELOG_Day29_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day29_cell_select)
                {
                    this._ELOG_Day29_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Day29_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xEFFFFFFF has only bit 28 clear.
                        Loc_ELOG_DayOfMonth &= 0xEFFFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day29_cell_bkg = Brushes.LightBlue;
                        // 1 << 28 is 0x10000000.
                        Loc_ELOG_DayOfMonth |= 1 << 28; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day29_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 30 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day30_cell_bkg
        {
            get
            {
                return this._ELOG_Day30_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day30_cell_bkg)
                {
                    this._ELOG_Day30_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day30_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 30 cell, mapped to bit 29 of Loc_ELOG_DayOfMonth, with White
        /// as its resting colour.
        /// </summary>
        public bool ELOG_Day30_cell_select
        {
            get
            {
                return this._ELOG_Day30_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day30_cell_select)
                {
                    this._ELOG_Day30_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Day30_cell_bkg = Brushes.White;
                        // 0xDFFFFFFF has only bit 29 clear.
                        Loc_ELOG_DayOfMonth &= 0xDFFFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day30_cell_bkg = Brushes.LightBlue;
                        // 1 << 29 is 0x20000000.
                        Loc_ELOG_DayOfMonth |= 1 << 29; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day30_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the day 31 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Day31_cell_bkg
        {
            get
            {
                return this._ELOG_Day31_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Day31_cell_bkg)
                {
                    this._ELOG_Day31_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Day31_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for the day 31 cell, mapped to bit 30, the highest day bit. None of the
        /// day setters here touch bit 31 of Loc_ELOG_DayOfMonth.
        /// </summary>
        public bool ELOG_Day31_cell_select
        {
            get
            {
                return this._ELOG_Day31_cell_select;
            }
            set
            {
                if (value != this._ELOG_Day31_cell_select)
                {
                    this._ELOG_Day31_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Day31_cell_bkg = Brushes.White;
                        // 0xBFFFFFFF has only bit 30 clear. For example, 0x60000000 (days 30 and
                        // 31) becomes 0x20000000.
                        Loc_ELOG_DayOfMonth &= 0xBFFFFFFF; // mask out day bits 0 - 30
                    }
                    else if (value == true)
                    {
                        this.ELOG_Day31_cell_bkg = Brushes.LightBlue;
                        // 1 << 30 is 0x40000000. It is still a positive int, so the shift does not
                        // reach the sign bit.
                        Loc_ELOG_DayOfMonth |= 1 << 30; // set day bits 0 - 30
                    }
                    this.OnPropertyChanged("ELOG_Day31_cell_select");
                }
            }
        }

        /// <summary>
        /// Turns a 24-bit hour mask into selected hour cells: for each set bit N from 0 to 23 it
        /// sets ELOG_HourNN_cell_select to true. A zero bit leaves its cell as it is, so a cell
        /// selected earlier stays selected. Only ELOG_HoursClear or a direct false assignment
        /// deselects. For example, value 5 (bits 0 and 2) selects hours 00 and 02, and also sets
        /// those bits in Loc_ELOG_Hour through the select setters shown below.
        /// </summary>
        private void ELOG_SetScheduleHour(uint value)
        {
            // Each test masks one power of two and compares it with itself, so the test passes
            // exactly when that single bit is set.
            if ((value & 1) == 1) ELOG_Hour00_cell_select = true;
            if ((value & 2) == 2) ELOG_Hour01_cell_select = true;
            if ((value & 4) == 4) ELOG_Hour02_cell_select = true;
            if ((value & 8) == 8) ELOG_Hour03_cell_select = true;
            if ((value & 16) == 16) ELOG_Hour04_cell_select = true;
            if ((value & 32) == 32) ELOG_Hour05_cell_select = true;
            if ((value & 64) == 64) ELOG_Hour06_cell_select = true;
            if ((value & 128) == 128) ELOG_Hour07_cell_select = true;
            if ((value & 256) == 256) ELOG_Hour08_cell_select = true;
            if ((value & 512) == 512) ELOG_Hour09_cell_select = true;
            if ((value & 1024) == 1024) ELOG_Hour10_cell_select = true;
            if ((value & 2048) == 2048) ELOG_Hour11_cell_select = true;
            if ((value & 4096) == 4096) ELOG_Hour12_cell_select = true;
            if ((value & 8192) == 8192) ELOG_Hour13_cell_select = true;
            if ((value & 16384) == 16384) ELOG_Hour14_cell_select = true;
            if ((value & 32768) == 32768) ELOG_Hour15_cell_select = true;
            if ((value & 65536) == 65536) ELOG_Hour16_cell_select = true;
            if ((value & 131072) == 131072) ELOG_Hour17_cell_select = true;
            if ((value & 262144) == 262144) ELOG_Hour18_cell_select = true;
            if ((value & 524288) == 524288) ELOG_Hour19_cell_select = true;
            if ((value & 1048576) == 1048576) ELOG_Hour20_cell_select = true;
            if ((value & 2097152) == 2097152) ELOG_Hour21_cell_select = true;
            if ((value & 4194304) == 4194304) ELOG_Hour22_cell_select = true;
            // Bit 23 (8388608, 0x800000) is the last bit mapped to a cell. Bits 24 to 31 of value
            // select nothing.
            if ((value & 8388608) == 8388608) ELOG_Hour23_cell_select = true;
            // The raw value is stored unchanged, including any bits above 23. For example,
            // 0x01000001 selects only hour 00 but is stored as 0x01000001.
            ELOG_Schedule.Hours = value;
            // Runs on every call, including value 0 when no cell changes.
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Deselects all 24 hour cells and paints each in its resting colour. The brush is set
        /// first because the select setter does nothing for a cell that is already false, so the
        /// direct assignment is what repaints those cells. For a cell that was true, the select
        /// setter also clears its Loc_ELOG_Hour bit and repaints it again. Bits 24 to 31 of
        /// Loc_ELOG_Hour are not touched.
        /// </summary>
        private void ELOG_HoursClear()
        {
            // Light grey group: hours 00, 02, 05, 07, 08, 10, 13, 15, 16, 18, 21 and 23. These
            // colours match the deselect colours in the hour setters shown here, so a cleared cell
            // looks the same as one the user turned off.
            ELOG_Hour00_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour00_cell_select = false;
            ELOG_Hour02_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour02_cell_select = false;
            ELOG_Hour05_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour05_cell_select = false;
            ELOG_Hour07_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour07_cell_select = false;
            ELOG_Hour08_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour08_cell_select = false;
            ELOG_Hour10_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour10_cell_select = false;
            ELOG_Hour13_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour13_cell_select = false;
            ELOG_Hour15_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour15_cell_select = false;
            ELOG_Hour16_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour16_cell_select = false;
            ELOG_Hour18_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour18_cell_select = false;
            ELOG_Hour21_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour21_cell_select = false;
            ELOG_Hour23_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0)); ELOG_Hour23_cell_select = false;

            // White group: hours 01, 03, 04, 06, 09, 11, 12, 14, 17, 19, 20 and 22.
            ELOG_Hour01_cell_bkg = Brushes.White; ELOG_Hour01_cell_select = false;
            ELOG_Hour03_cell_bkg = Brushes.White; ELOG_Hour03_cell_select = false;
            ELOG_Hour04_cell_bkg = Brushes.White; ELOG_Hour04_cell_select = false;
            ELOG_Hour06_cell_bkg = Brushes.White; ELOG_Hour06_cell_select = false;
            ELOG_Hour09_cell_bkg = Brushes.White; ELOG_Hour09_cell_select = false;
            ELOG_Hour11_cell_bkg = Brushes.White; ELOG_Hour11_cell_select = false;
            ELOG_Hour12_cell_bkg = Brushes.White; ELOG_Hour12_cell_select = false;
            ELOG_Hour14_cell_bkg = Brushes.White; ELOG_Hour14_cell_select = false;
            ELOG_Hour17_cell_bkg = Brushes.White; ELOG_Hour17_cell_select = false;
            ELOG_Hour19_cell_bkg = Brushes.White; ELOG_Hour19_cell_select = false;
            ELOG_Hour20_cell_bkg = Brushes.White; ELOG_Hour20_cell_select = false;
            ELOG_Hour22_cell_bkg = Brushes.White; ELOG_Hour22_cell_select = false;
        }

        /// <summary>
        /// Background brush for the hour 00 cell. Because brushes are compared by reference, each
        /// new grey brush from ELOG_HoursClear raises a notification.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour00_cell_bkg
        {
            get
            {
                return this._ELOG_Hour00_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour00_cell_bkg)
                {
                    this._ELOG_Hour00_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour00_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 00, mapped to bit 0 of Loc_ELOG_Hour, with light grey as its
        /// resting colour. ELOG_SetScheduleHour sets it when bit 0 of its input is 1, and
        /// ELOG_HoursClear sets it false.
        /// </summary>
        public bool ELOG_Hour00_cell_select
        {
            get
            {
                return this._ELOG_Hour00_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour00_cell_select)
                {
                    this._ELOG_Hour00_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour00_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFFFFFFFE clears only bit 0. For example, 0x00000003 (hours 00 and 01)
                        // becomes 0x00000002.
                        Loc_ELOG_Hour &= 0xFFFFFFFE; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour00_cell_bkg = Brushes.LightBlue;
                        // 1 << 0 is 1.
                        Loc_ELOG_Hour |= 1 << 0; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour00_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 01 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour01_cell_bkg
        {
            get
            {
                return this._ELOG_Hour01_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour01_cell_bkg)
                {
                    this._ELOG_Hour01_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour01_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 01, mapped to bit 1 of Loc_ELOG_Hour, with White as its resting
        /// colour.
        /// </summary>
        public bool ELOG_Hour01_cell_select
        {
            get
            {
                return this._ELOG_Hour01_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour01_cell_select)
                {
                    this._ELOG_Hour01_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour01_cell_bkg = Brushes.White;
                        // 0xFFFFFFFD clears only bit 1 (value 2).
                        Loc_ELOG_Hour &= 0xFFFFFFFD; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour01_cell_bkg = Brushes.LightBlue;
                        // 1 << 1 is 2, the same bit ELOG_SetScheduleHour tests with (value & 2).
                        Loc_ELOG_Hour |= 1 << 1; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour01_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 02 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour02_cell_bkg
        {
            get
            {
                return this._ELOG_Hour02_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour02_cell_bkg)
                {
                    this._ELOG_Hour02_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour02_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 02, mapped to bit 2 of Loc_ELOG_Hour, with light grey as its
        /// resting colour.
        /// </summary>
        public bool ELOG_Hour02_cell_select
        {
            get
            {
                return this._ELOG_Hour02_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour02_cell_select)
                {
                    this._ELOG_Hour02_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour02_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFFFFFFFB clears only bit 2 (value 4).
                        Loc_ELOG_Hour &= 0xFFFFFFFB; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour02_cell_bkg = Brushes.LightBlue;
                        // 1 << 2 is 4.
                        Loc_ELOG_Hour |= 1 << 2; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour02_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 03 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour03_cell_bkg
        {
            get
            {
                return this._ELOG_Hour03_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour03_cell_bkg)
                {
                    this._ELOG_Hour03_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour03_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 03, mapped to bit 3 of Loc_ELOG_Hour, with White as its resting
        /// colour.
        /// </summary>
        public bool ELOG_Hour03_cell_select
        {
            get
            {
                return this._ELOG_Hour03_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour03_cell_select)
                {
                    this._ELOG_Hour03_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour03_cell_bkg = Brushes.White;
                        // 0xFFFFFFF7 clears only bit 3 (value 8).
                        Loc_ELOG_Hour &= 0xFFFFFFF7; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour03_cell_bkg = Brushes.LightBlue;
                        // 1 << 3 is 8.
                        Loc_ELOG_Hour |= 1 << 3; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour03_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 04 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour04_cell_bkg
        {
            get
            {
                return this._ELOG_Hour04_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour04_cell_bkg)
                {
                    this._ELOG_Hour04_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour04_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 04, mapped to bit 4 of Loc_ELOG_Hour, with White as its resting
        /// colour.
        /// </summary>
        public bool ELOG_Hour04_cell_select
        {
            get
            {
                return this._ELOG_Hour04_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour04_cell_select)
                {
                    this._ELOG_Hour04_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour04_cell_bkg = Brushes.White;
                        // 0xFFFFFFEF clears only bit 4 (value 16).
                        Loc_ELOG_Hour &= 0xFFFFFFEF; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour04_cell_bkg = Brushes.LightBlue;
                        // 1 << 4 is 16.
                        Loc_ELOG_Hour |= 1 << 4; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour04_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 05 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour05_cell_bkg
        {
            get
            {
                return this._ELOG_Hour05_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour05_cell_bkg)
                {
                    this._ELOG_Hour05_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour05_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 05, mapped to bit 5 of Loc_ELOG_Hour, with light grey as its
        /// resting colour.
        /// </summary>
        public bool ELOG_Hour05_cell_select
        {
            get
            {
                return this._ELOG_Hour05_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour05_cell_select)
                {
                    this._ELOG_Hour05_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour05_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFFFFFFDF clears only bit 5 (value 32).
                        Loc_ELOG_Hour &= 0xFFFFFFDF; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour05_cell_bkg = Brushes.LightBlue;
                        // 1 << 5 is 32.
                        Loc_ELOG_Hour |= 1 << 5; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour05_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 06 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour06_cell_bkg
        {
            get
            {
                return this._ELOG_Hour06_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour06_cell_bkg)
                {
                    this._ELOG_Hour06_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour06_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 06, mapped to bit 6 of Loc_ELOG_Hour, with White as its resting
        /// colour.
        /// </summary>
        public bool ELOG_Hour06_cell_select
        {
            get
            {
                return this._ELOG_Hour06_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour06_cell_select)
                {
                    this._ELOG_Hour06_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour06_cell_bkg = Brushes.White;
                        // 0xFFFFFFBF clears only bit 6 (value 64).
                        Loc_ELOG_Hour &= 0xFFFFFFBF; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour06_cell_bkg = Brushes.LightBlue;
                        // 1 << 6 is 64.
                        Loc_ELOG_Hour |= 1 << 6; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour06_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 07 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour07_cell_bkg
        {
            get
            {
                return this._ELOG_Hour07_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour07_cell_bkg)
                {
                    this._ELOG_Hour07_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour07_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 07, mapped to bit 7 of Loc_ELOG_Hour, with light grey as its
        /// resting colour.
        /// </summary>
        public bool ELOG_Hour07_cell_select
        {
            get
            {
                return this._ELOG_Hour07_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour07_cell_select)
                {
                    this._ELOG_Hour07_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour07_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFFFFFF7F clears only bit 7 (value 128). For example, 0x00000180 (hours
                        // 07 and 08) becomes 0x00000100.
                        Loc_ELOG_Hour &= 0xFFFFFF7F; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour07_cell_bkg = Brushes.LightBlue;
                        // 1 << 7 is 128.
                        Loc_ELOG_Hour |= 1 << 7; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour07_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 08 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour08_cell_bkg
        {
            get
            {
                return this._ELOG_Hour08_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour08_cell_bkg)
                {
                    this._ELOG_Hour08_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour08_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 08, mapped to bit 8 of Loc_ELOG_Hour, the lowest bit of the
        /// second byte. Its resting colour is light grey.
        /// </summary>
        public bool ELOG_Hour08_cell_select
        {
            get
            {
                return this._ELOG_Hour08_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour08_cell_select)
                {
                    this._ELOG_Hour08_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour08_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFFFFFEFF clears only bit 8 (value 256).
                        Loc_ELOG_Hour &= 0xFFFFFEFF; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour08_cell_bkg = Brushes.LightBlue;
                        // 1 << 8 is 256.
                        Loc_ELOG_Hour |= 1 << 8; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour08_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 09 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour09_cell_bkg
        {
            get
            {
                return this._ELOG_Hour09_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour09_cell_bkg)
                {
                    this._ELOG_Hour09_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour09_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 09, mapped to bit 9 of Loc_ELOG_Hour, with White as its resting
        /// colour.
        /// </summary>
        public bool ELOG_Hour09_cell_select
        {
            get
            {
                return this._ELOG_Hour09_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour09_cell_select)
                {
                    this._ELOG_Hour09_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour09_cell_bkg = Brushes.White;
                        // 0xFFFFFDFF clears only bit 9 (value 512).
                        Loc_ELOG_Hour &= 0xFFFFFDFF; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour09_cell_bkg = Brushes.LightBlue;
                        // 1 << 9 is 512.
                        Loc_ELOG_Hour |= 1 << 9; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour09_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 10 cell.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour10_cell_bkg
        {
            get
            {
                return this._ELOG_Hour10_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour10_cell_bkg)
                {
                    this._ELOG_Hour10_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour10_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Selection flag for hour 10, mapped to bit 10 of Loc_ELOG_Hour, with light grey as its
        /// resting colour.
        /// </summary>
        public bool ELOG_Hour10_cell_select
        {
            get
            {
                return this._ELOG_Hour10_cell_select;
            }
            set
            {
                if (value != this._ELOG_Hour10_cell_select)
                {
                    this._ELOG_Hour10_cell_select = value;

                    if (value == false)
                    {
                        this.ELOG_Hour10_cell_bkg = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0));
                        // 0xFFFFFBFF clears only bit 10 (value 1024).
                        Loc_ELOG_Hour &= 0xFFFFFBFF; // mask out hour bits 0 - 23
                    }
                    else if (value == true)
                    {
                        this.ELOG_Hour10_cell_bkg = Brushes.LightBlue;
                        // 1 << 10 is 1024.
                        Loc_ELOG_Hour |= 1 << 10; // set hour bits 0 - 23    
                    }
                    this.OnPropertyChanged("ELOG_Hour10_cell_select");
                }
            }
        }
        /// <summary>
        /// Background brush for the hour 11 cell. ELOG_HoursClear assigns it White.
        /// </summary>
        public System.Windows.Media.Brush ELOG_Hour11_cell_bkg
        {
            get
            {
                return this._ELOG_Hour11_cell_bkg;
            }
            set
            {
                if (value != this._ELOG_Hour11_cell_bkg)
                {
                    this._ELOG_Hour11_cell_bkg = value;
                    this.OnPropertyChanged("ELOG_Hour11_cell_bkg");
                }
            }
        }
    }

    #endregion
}
