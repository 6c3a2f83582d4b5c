/*
 * Keeps the ELOG hour grid and the FTP upload schedule in step with packed bit masks and with the
 * text and visibility of the schedule editor. Each *_cell_select setter recolours its cell and
 * sets or clears one bit in Loc_ELOG_Hour or Loc_FTP_DayOfWeek. The Loc_FTP_* setters hand their
 * new value to FTP_SetScheduleDayOfWeek, FTP_SetScheduleDayOfMonth or FTP_SetScheduleHour, which
 * write it onward. Choosing entries in the shared CommonResources lists rebuilds the part texts
 * and visibilities. The add command then joins those texts into the info box and ORs the chosen
 * values into the Loc_FTP_* masks. The list handlers only react after FTP_Init(true) has hooked
 * them.
 */
using System;
using System.IO.Compression;
using System.Linq;
using System.Windows.Media;
using System.Windows.Input;
using System.Timers;
using System.Windows;

namespace MC406_user_interface
{
    public partial class ViewGsmParams : ObservableObject
    {
        #region ELOG Interval
        /// <summary>
        /// Bit 11
        /// </summary>
        public bool ELOG_Hour11_cell_select
        {
            get { return _ELOG_Hour11_cell_select; }
            set
            {
                // The equality guard makes a repeated write with the same value a no-op, so a
                // binding that writes back an unchanged value neither touches Loc_ELOG_Hour nor
                // raises a second notification.
                if (value != _ELOG_Hour11_cell_select)
                {

                    _ELOG_Hour11_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour11_cell_bkg = Brushes.White;
                        // Clearing ANDs with the inverted one-bit mask, so only bit 11 drops and
                        // the other hours keep their state: with Loc_ELOG_Hour at 0x1800 (bits 11
                        // and 12), ~(1 << 11) leaves 0x1000.
                        Loc_ELOG_Hour &= ~((uint)(1 << 11));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour11_cell_bkg = Brushes.LightBlue;
                        // Selecting ORs in 1 << 11 = 0x800, leaving every other hour bit as it
                        // was.
                        Loc_ELOG_Hour |= 1 << 11;
                    }
                    // The notification is raised after both the colour and the bit have been
                    // updated, so anything reacting to it sees the cell and Loc_ELOG_Hour already
                    // in agreement.
                    OnPropertyChanged("ELOG_Hour11_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 12
        /// </summary>
        public Brush ELOG_Hour12_cell_bkg
        {
            get { return _ELOG_Hour12_cell_bkg; }
            set
            {
                // Brush does not overload !=, so this is a reference comparison: assigning a
                // freshly built SolidColorBrush always counts as a change and raises the
                // notification, even when it has the same colour as before.
                if (value != _ELOG_Hour12_cell_bkg)
                {
                    _ELOG_Hour12_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour12_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 12
        /// </summary>
        public bool ELOG_Hour12_cell_select
        {
            get { return _ELOG_Hour12_cell_select; }
            set
            {
                if (value != _ELOG_Hour12_cell_select)
                {
                    _ELOG_Hour12_cell_select = value;
                    if (value == false)
                    {
                        // Bit 12 is 0x1000; the unselected colour here is White, while some other
                        // cells in this grid use an opaque light grey instead, so each cell's own
                        // setter decides its unselected look.
                        ELOG_Hour12_cell_bkg = Brushes.White;
                        Loc_ELOG_Hour &= ~((uint)(1 << 12));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour12_cell_bkg = Brushes.LightBlue;
                        // For example, with Loc_ELOG_Hour at 0x800, selecting this cell gives
                        // 0x800 | 0x1000 = 0x1800.
                        Loc_ELOG_Hour |= 1 << 12;
                    }
                    OnPropertyChanged("ELOG_Hour12_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 13
        /// </summary>
        public Brush ELOG_Hour13_cell_bkg
        {
            get { return _ELOG_Hour13_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour13_cell_bkg)
                {
                    _ELOG_Hour13_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour13_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 13
        /// </summary>
        public bool ELOG_Hour13_cell_select
        {
            get { return _ELOG_Hour13_cell_select; }
            set
            {
                if (value != _ELOG_Hour13_cell_select)
                {
                    _ELOG_Hour13_cell_select = value;
                    if (value == false)
                    {
                        // A new opaque light-grey brush (R, G and B all 240) is built on each
                        // deselect; because of the reference comparison in the brush setter, it
                        // always raises a change notification.
                        ELOG_Hour13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_Hour &= ~((uint)(1 << 13));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour13_cell_bkg = Brushes.LightBlue;
                        // Bit 13 is 0x2000; selecting hours 11 and 13 only yields 0x2800.
                        Loc_ELOG_Hour |= 1 << 13;
                    }
                    OnPropertyChanged("ELOG_Hour13_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 14
        /// </summary>
        public Brush ELOG_Hour14_cell_bkg
        {
            get { return _ELOG_Hour14_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour14_cell_bkg)
                {
                    _ELOG_Hour14_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour14_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 14
        /// </summary>
        public bool ELOG_Hour14_cell_select
        {
            get { return _ELOG_Hour14_cell_select; }
            set
            {
                if (value != _ELOG_Hour14_cell_select)
                {
                    _ELOG_Hour14_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour14_cell_bkg = Brushes.White;
                        Loc_ELOG_Hour &= ~((uint)(1 << 14));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour14_cell_bkg = Brushes.LightBlue;
                        // Bit 14 is 0x4000; the same set and clear pattern as every other hour
                        // cell, so a maintainer adding hours only needs to change the shift count.
                        Loc_ELOG_Hour |= 1 << 14;
                    }
                    OnPropertyChanged("ELOG_Hour14_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 15
        /// </summary>
        public Brush ELOG_Hour15_cell_bkg
        {
            get { return _ELOG_Hour15_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour15_cell_bkg)
                {
                    _ELOG_Hour15_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour15_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 15
        /// </summary>
        public bool ELOG_Hour15_cell_select
        {
            get { return _ELOG_Hour15_cell_select; }
            set
            {
                if (value != _ELOG_Hour15_cell_select)
                {
                    _ELOG_Hour15_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_Hour &= ~((uint)(1 << 15));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour15_cell_bkg = Brushes.LightBlue;
                        // Bit 15 is 0x8000, the top bit of the low 16 bits; it is still set with
                        // an int shift, since 1 << 15 is positive.
                        Loc_ELOG_Hour |= 1 << 15;
                    }
                    OnPropertyChanged("ELOG_Hour15_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 16
        /// </summary>
        public Brush ELOG_Hour16_cell_bkg
        {
            get { return _ELOG_Hour16_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour16_cell_bkg)
                {
                    _ELOG_Hour16_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour16_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 16
        /// </summary>
        public bool ELOG_Hour16_cell_select
        {
            get { return _ELOG_Hour16_cell_select; }
            set
            {
                if (value != _ELOG_Hour16_cell_select)
                {
                    _ELOG_Hour16_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour16_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_Hour &= ~((uint)(1 << 16));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour16_cell_bkg = Brushes.LightBlue;
                        // Bit 16 is 0x10000, the first hour held above the low 16 bits of
                        // Loc_ELOG_Hour.
                        Loc_ELOG_Hour |= 1 << 16;
                    }
                    OnPropertyChanged("ELOG_Hour16_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 17
        /// </summary>
        public Brush ELOG_Hour17_cell_bkg
        {
            get { return _ELOG_Hour17_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour17_cell_bkg)
                {
                    _ELOG_Hour17_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour17_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 17
        /// </summary>
        public bool ELOG_Hour17_cell_select
        {
            get { return _ELOG_Hour17_cell_select; }
            set
            {
                if (value != _ELOG_Hour17_cell_select)
                {
                    _ELOG_Hour17_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour17_cell_bkg = Brushes.White;
                        Loc_ELOG_Hour &= ~((uint)(1 << 17));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour17_cell_bkg = Brushes.LightBlue;
                        // Bit 17 is 0x20000; deselecting this cell clears exactly that bit through
                        // the inverted mask above.
                        Loc_ELOG_Hour |= 1 << 17;
                    }
                    OnPropertyChanged("ELOG_Hour17_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 18
        /// </summary>
        public Brush ELOG_Hour18_cell_bkg
        {
            get { return _ELOG_Hour18_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour18_cell_bkg)
                {
                    _ELOG_Hour18_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour18_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 18
        /// </summary>
        public bool ELOG_Hour18_cell_select
        {
            get { return _ELOG_Hour18_cell_select; }
            set
            {
                if (value != _ELOG_Hour18_cell_select)
                {
                    _ELOG_Hour18_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour18_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_Hour &= ~((uint)(1 << 18));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour18_cell_bkg = Brushes.LightBlue;
                        // Bit 18 is 0x40000.
                        Loc_ELOG_Hour |= 1 << 18;
                    }
                    OnPropertyChanged("ELOG_Hour18_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 19
        /// </summary>
        public Brush ELOG_Hour19_cell_bkg
        {
            get { return _ELOG_Hour19_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour19_cell_bkg)
                {
                    _ELOG_Hour19_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour19_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 19
        /// </summary>
        public bool ELOG_Hour19_cell_select
        {
            get { return _ELOG_Hour19_cell_select; }
            set
            {
                if (value != _ELOG_Hour19_cell_select)
                {
                    _ELOG_Hour19_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour19_cell_bkg = Brushes.White;
                        Loc_ELOG_Hour &= ~((uint)(1 << 19));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour19_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_Hour |= 1 << 19;
                    }
                    OnPropertyChanged("ELOG_Hour19_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 20
        /// </summary>
        public Brush ELOG_Hour20_cell_bkg
        {
            get { return _ELOG_Hour20_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour20_cell_bkg)
                {
                    _ELOG_Hour20_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour20_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 20
        /// </summary>
        public bool ELOG_Hour20_cell_select
        {
            get { return _ELOG_Hour20_cell_select; }
            set
            {
                if (value != _ELOG_Hour20_cell_select)
                {
                    _ELOG_Hour20_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour20_cell_bkg = Brushes.White;
                        Loc_ELOG_Hour &= ~((uint)(1 << 20));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour20_cell_bkg = Brushes.LightBlue;
                        // Bit 20 is 0x100000.
                        Loc_ELOG_Hour |= 1 << 20;
                    }
                    OnPropertyChanged("ELOG_Hour20_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 21
        /// </summary>
        public Brush ELOG_Hour21_cell_bkg
        {
            get { return _ELOG_Hour21_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour21_cell_bkg)
                {
                    _ELOG_Hour21_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour21_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 21
        /// </summary>
        public bool ELOG_Hour21_cell_select
        {
            get { return _ELOG_Hour21_cell_select; }
            set
            {
                if (value != _ELOG_Hour21_cell_select)
                {
                    _ELOG_Hour21_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour21_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_Hour &= ~((uint)(1 << 21));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour21_cell_bkg = Brushes.LightBlue;
                        // Bit 21 is 0x200000.
                        Loc_ELOG_Hour |= 1 << 21;
                    }
                    OnPropertyChanged("ELOG_Hour21_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 22
        /// </summary>
        public Brush ELOG_Hour22_cell_bkg
        {
            get { return _ELOG_Hour22_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour22_cell_bkg)
                {
                    _ELOG_Hour22_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour22_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 22
        /// </summary>
        public bool ELOG_Hour22_cell_select
        {
            get { return _ELOG_Hour22_cell_select; }
            set
            {
                if (value != _ELOG_Hour22_cell_select)
                {
                    _ELOG_Hour22_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour22_cell_bkg = Brushes.White;
                        Loc_ELOG_Hour &= ~((uint)(1 << 22));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour22_cell_bkg = Brushes.LightBlue;
                        Loc_ELOG_Hour |= 1 << 22;
                    }
                    OnPropertyChanged("ELOG_Hour22_cell_select");
                }
            }
        }

        /// <summary>
        /// Bit 23
        /// </summary>
        public Brush ELOG_Hour23_cell_bkg
        {
            get { return _ELOG_Hour23_cell_bkg; }
            set
            {
                if (value != _ELOG_Hour23_cell_bkg)
                {
                    _ELOG_Hour23_cell_bkg = value;
                    OnPropertyChanged("ELOG_Hour23_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Bit 23
        /// </summary>
        public bool ELOG_Hour23_cell_select
        {
            get { return _ELOG_Hour23_cell_select; }
            set
            {
                if (value != _ELOG_Hour23_cell_select)
                {
                    _ELOG_Hour23_cell_select = value;
                    if (value == false)
                    {
                        ELOG_Hour23_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        Loc_ELOG_Hour &= ~((uint)(1 << 23));
                    }
                    else if (value == true)
                    {
                        ELOG_Hour23_cell_bkg = Brushes.LightBlue;
                        // Bit 23 is 0x800000, the highest hour in this grid; with bits 11 to 23
                        // all selected, the mask holds 0xFFF800.
                        Loc_ELOG_Hour |= 1 << 23;
                    }
                    OnPropertyChanged("ELOG_Hour23_cell_select");
                }
            }
        }

        /// <summary>
        /// The RelayCommand is created on first read and cached in _reset_ELOG_ScheduleCmd, so
        /// every binding gets the same instance; its parameter is ignored.
        /// </summary>
        public ICommand Reset_ELOG_ScheduleCmd
        {
            get
            {
                if (_reset_ELOG_ScheduleCmd == null)
                {
                    _reset_ELOG_ScheduleCmd = new RelayCommand
                    (
                        param => { Reset_ELOG_Schedule(); return; }
                    );
                }
                return _reset_ELOG_ScheduleCmd;
            }
        }

        /// <summary>
        /// Hands the reset to ELOG_Init with false, then sets FileNameBackground to yellow, the
        /// same marking FTP_SetScheduleDayOfWeek applies whenever the FTP day mask changes.
        /// </summary>
        private void Reset_ELOG_Schedule()
        {
            ELOG_Init(false);
            FileNameBackground = Brushes.Yellow;
        }
        #endregion

        #region FTP Schedule

        /// <summary>
        /// Resets the FTP schedule editor to its starting state: cells deselected, masks and
        /// FTP_Schedule fields zeroed, every optional input hidden, part texts emptied, and list
        /// selections put back to defaults.
        /// </summary>
        private void FTP_Init(bool FirstInit)
        {
            // The handlers are attached with +=, so they are added only when FirstInit is true; a
            // second call with true would attach each one again, and every list change would then
            // run its handler twice.
            if (FirstInit)
            {
                CommonResources.Instance.FTP_SchedulerTypes.CurrentChanged += FTP_SchedulerTypes_CurrentChanged;
                CommonResources.Instance.FTP_HourlyIntervals.CurrentChanged += FTP_HourlyIntervals_CurrentChanged;
                CommonResources.Instance.FTP_DayOfWeeks.CurrentChanged += FTP_DayOfWeeks_CurrentChanged;
                CommonResources.Instance.FTP_DayOfMonths.CurrentChanged += FTP_DayOfMonths_CurrentChanged;
                CommonResources.Instance.FTP_Hours.CurrentChanged += FTP_Hours_CurrentChanged;
            }

            // Clearing the cells first runs their setters, which drop bits from Loc_FTP_DayOfWeek
            // one by one. The mask is then forced to zero just below.
            FTP_WeekDayClear();
            FTP_DayOfMonthClear();
            FTP_HoursClear();

            // The Loc_FTP_* setters only forward to FTP_Schedule when the value changes. If a mask
            // is already 0, these writes do nothing, which is why FTP_Schedule is also zeroed
            // directly on the next lines.
            Loc_FTP_DayOfWeek = 0;
            Loc_FTP_DayOfMonth = 0;
            Loc_FTP_Hour = 0;
            FTP_Schedule.DayOfWeek = 0;
            FTP_Schedule.DayOfMonth = 0;
            FTP_Schedule.Hours = 0;

            // Every input is hidden, matching what FTP_SchedulerTypes_CurrentChanged does for type
            // 0.
            CommonResources.Instance.FTP_HourlyInterval_Visibility = Visibility.Collapsed;
            CommonResources.Instance.FTP_DayOfWeek_Visibility = Visibility.Collapsed;
            CommonResources.Instance.FTP_DayOfMonth_Visibility = Visibility.Collapsed;
            CommonResources.Instance.FTP_Hour_Visibility = Visibility.Collapsed;
            FTP_Add_Schedule_Visibility = Visibility.Collapsed;

            // Emptying the part texts matters to the add command, which only merges a part into
            // the masks when its text is non-empty.
            CommonResources.Instance.FTP_HourlyIntervalTxt = string.Empty;
            CommonResources.Instance.FTP_HourTxt = string.Empty;
            CommonResources.Instance.FTP_DayOfWeekTxt = string.Empty;
            CommonResources.Instance.FTP_DayOfMonthTxt = string.Empty;

            CommonResources.Instance.FTP_ScheduleInfoBox = string.Empty;

            // Default selections for the shared lists. Type 0 is the case that hides every input.
            // The other values are list values read back later by the CurrentChanged handlers and
            // the add command.
            CommonResources.Instance.FTP_SchedulerType = 0;
            CommonResources.Instance.FTP_HourlyInterval = 0xFFFFFF;
            CommonResources.Instance.FTP_DayOfWeek = 2;
            CommonResources.Instance.FTP_DayOfMonth = 1;
            CommonResources.Instance.FTP_Hour = 1;
        }

        /// <summary>
        /// FTP Schedule Day of Week for FTP Uploader / replacement for bit 0 to 6 : Sunday - Saturday
        /// </summary>
        public byte Loc_FTP_DayOfWeek
        {
            get { return _loc_FTP_DayOfWeek; }
            set
            {
                // The backing field is stored before FTP_SetScheduleDayOfWeek runs. That call sets
                // cell selections, and their setters OR bits back into this property. Those bits
                // are already in the stored value, so the guard here ends the loop. For example,
                // setting 0x03 selects Sunday, whose setter computes 0x03 | 0x01 = 0x03 and stops.
                if (value != _loc_FTP_DayOfWeek)
                {
                    _loc_FTP_DayOfWeek = value;
                    FTP_SetScheduleDayOfWeek(value);
                    OnPropertyChanged("Loc_FTP_DayOfWeek");
                }
            }
        }

        /// <summary>
        /// FTP Schedule Day of Month for FTP Uploader / replacement for bit 0 to 31
        /// </summary>
        public uint Loc_FTP_DayOfMonth
        {
            get { return _loc_FTP_DayOfMonth; }
            set
            {
                if (value != _loc_FTP_DayOfMonth)
                {

                    _loc_FTP_DayOfMonth = value;
                    // The whole month mask is handed to FTP_SetScheduleDayOfMonth after the field
                    // is stored, following the same order as the day-of-week setter.
                    FTP_SetScheduleDayOfMonth(value);
                    OnPropertyChanged("Loc_FTP_DayOfMonth");
                }
            }
        }

        /// <summary>
        /// FTP Schedule hours for FTP Uploader / replacement for bit 0 to 23
        /// </summary>
        public uint Loc_FTP_Hour
        {
            get { return _loc_FTP_Hour; }
            set
            {
                if (value != _loc_FTP_Hour)
                {
                    _loc_FTP_Hour = value;
                    // Only a changed hour mask reaches FTP_SetScheduleHour, so writing the current
                    // value again does not push anything.
                    FTP_SetScheduleHour(value);
                    OnPropertyChanged("Loc_FTP_Hour");
                }
            }
        }

        /// <summary>
        /// Lazily built and cached like the ELOG reset command; each execution runs
        /// FTP_SetScheduleTypeCmd and ignores its parameter.
        /// </summary>
        public ICommand FTP_SetScheduleType
        {
            get
            {
                if (_FTP_SetScheduleType == null)
                {
                    _FTP_SetScheduleType = new RelayCommand
                    (
                        param => { FTP_SetScheduleTypeCmd(); return; }
                    );
                }
                return _FTP_SetScheduleType;
            }
        }

        /// <summary>
        /// Shown for schedule types 1 to 4 and collapsed for type 0 and by FTP_Init, so the add
        /// control is only reachable once a real type is picked.
        /// </summary>
        public Visibility FTP_Add_Schedule_Visibility
        {
            get { return _FTP_add_Schedule_Visibility; }
            set
            {
                if (value != _FTP_add_Schedule_Visibility)
                {
                    _FTP_add_Schedule_Visibility = value;
                    OnPropertyChanged("FTP_Add_Schedule_Visibility");
                }
            }
        }

        /// <summary>
        /// Adds the schedule currently composed in the editor: it writes the readable summary, then
        /// merges the chosen values into the Loc_FTP_* masks, whose setters carry them on to the
        /// cells and FTP_Schedule.
        /// </summary>
        private void FTP_SetScheduleTypeCmd()
        {
            // The summary is the type text followed by whichever part texts the current type
            // filled. For weekly, that is "Every " + day text + " @ " + hour text; parts left
            // empty add nothing.
            CommonResources.Instance.FTP_ScheduleInfoBox = CommonResources.Instance.FTP_SchedulerTypeTxt +
                                                           CommonResources.Instance.FTP_HourlyIntervalTxt +
                                                           CommonResources.Instance.FTP_DayOfWeekTxt +
                                                           CommonResources.Instance.FTP_DayOfMonthTxt +
                                                           CommonResources.Instance.FTP_HourTxt;
            // ORing accumulates, so pressing add again with another day adds to earlier picks
            // instead of replacing them. With Loc_FTP_DayOfWeek at 0x01 and FTP_DayOfWeek at 2,
            // the mask becomes 0x03 and the Monday cell is selected.
            if(CommonResources.Instance.FTP_DayOfWeekTxt!=string.Empty)
            {
                Loc_FTP_DayOfWeek |= CommonResources.Instance.FTP_DayOfWeek;
            }
            if(CommonResources.Instance.FTP_DayOfMonthTxt!=string.Empty)
            {
                // The day-of-month value is ORed in the same way, so several monthly entries build
                // up one mask.
                Loc_FTP_DayOfMonth |= CommonResources.Instance.FTP_DayOfMonth;
            }
            if(CommonResources.Instance.FTP_HourTxt!=string.Empty)
            {
                // For a daily schedule, every day is switched on first. 0x7F sets bits 0 to 6,
                // which FTP_SetScheduleDayOfWeek maps to all seven day cells, and 0x7FFFFFFF sets
                // the low 31 bits of the month mask.
                if(CommonResources.Instance.FTP_SchedulerType==2)           //Daily
                {
                    Loc_FTP_DayOfMonth = 0x7FFFFFFF;
                    Loc_FTP_DayOfWeek = 0x7F;
                }
                // The chosen hour is ORed into the hour mask, so hours from successive daily,
                // weekly or monthly adds collect together.
                Loc_FTP_Hour |= CommonResources.Instance.FTP_Hour;
            }
            // Hourly interval is the only branch that assigns Loc_FTP_Hour outright instead of
            // ORing, so any hours collected earlier are replaced by FTP_HourlyInterval. All days
            // of week and month are switched on as in the daily case.
            if(CommonResources.Instance.FTP_HourlyIntervalTxt!=string.Empty)        //HourlyInterval
            {
                Loc_FTP_DayOfMonth = 0x7FFFFFFF;
                Loc_FTP_DayOfWeek = 0x7F;
                Loc_FTP_Hour = CommonResources.Instance.FTP_HourlyInterval;
            }
        }

        private void FTP_DayOfMonths_CurrentChanged(object sender, EventArgs e)
        {
            // Rebuilds the month part text from the current FTP_DayOfMonth whenever that list's
            // selection moves. The text from KeyByValueUint32 always gets the fixed suffix "th of
            // month @ " appended.
            CommonResources.Instance.FTP_DayOfMonthTxt = KeyByValueUint32(CommonResources.Instance.DayOfMonthList, CommonResources.Instance.FTP_DayOfMonth) + "th of month @ ";
        }

        private void FTP_DayOfWeeks_CurrentChanged(object sender, EventArgs e)
        {
            // Same for the weekday list; the " @ " suffix joins the day to the hour text that
            // follows it in the summary.
            CommonResources.Instance.FTP_DayOfWeekTxt = KeyByValueByte(CommonResources.Instance.DayOfWeekList, CommonResources.Instance.FTP_DayOfWeek) + " @ ";
        }

        private void FTP_HourlyIntervals_CurrentChanged(object sender, EventArgs e)
        {
            // The interval text is taken as is, with no suffix; for type 1 it ends the summary
            // after "every ".
            CommonResources.Instance.FTP_HourlyIntervalTxt = KeyByValueUint32(CommonResources.Instance.HourlyIntervalList, CommonResources.Instance.FTP_HourlyInterval);
        }

        private void FTP_Hours_CurrentChanged(object sender, EventArgs e)
        {
            // The hour text closes every summary except the hourly-interval one, so it carries no
            // suffix.
            CommonResources.Instance.FTP_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.FTP_Hour);
        }

        /// <summary>
        /// Switches the editor to the newly chosen schedule type. Types 0 to 4 each set a title
        /// text, show only their inputs, and prefill the part texts from the current selections.
        /// </summary>
        private void FTP_SchedulerTypes_CurrentChanged(object sender, EventArgs e)
        {
            // All part texts are emptied first, so parts from the previous type cannot leak into
            // the summary or into the add command's non-empty checks. A type value outside 0 to 4
            // stops here, leaving the texts empty and the title and visibilities unchanged.
            CommonResources.Instance.FTP_HourlyIntervalTxt = string.Empty;
            CommonResources.Instance.FTP_HourTxt = string.Empty;
            CommonResources.Instance.FTP_DayOfWeekTxt = string.Empty;
            CommonResources.Instance.FTP_DayOfMonthTxt = string.Empty;

            switch (CommonResources.Instance.FTP_SchedulerType)
            {
                // Type 0 hides all inputs including the add control, and leaves every part text
                // empty.
                case 0: // None
                    {
                        CommonResources.Instance.FTP_SchedulerTypeTxt = "None";
                        CommonResources.Instance.FTP_HourlyInterval_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_DayOfWeek_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_DayOfMonth_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_Hour_Visibility = Visibility.Collapsed;
                        FTP_Add_Schedule_Visibility = Visibility.Collapsed;
                        break;
                    }
                case 1: //Hourly Interval (H/h) 0
                    {
                        CommonResources.Instance.FTP_SchedulerTypeTxt = "Hourly Interval, starting from 00:00, every ";
                        CommonResources.Instance.FTP_HourlyInterval_Visibility = Visibility.Visible;
                        CommonResources.Instance.FTP_DayOfWeek_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_DayOfMonth_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_Hour_Visibility = Visibility.Collapsed;
                        FTP_Add_Schedule_Visibility = Visibility.Visible;
                        // The interval text is filled at once, so pressing add without touching
                        // the interval list still uses the current FTP_HourlyInterval.
                        CommonResources.Instance.FTP_HourlyIntervalTxt = KeyByValueUint32(CommonResources.Instance.HourlyIntervalList, CommonResources.Instance.FTP_HourlyInterval);
                        break;
                    }
                case 2: //Daily @ 0000 (H/h) +
                    {
                        CommonResources.Instance.FTP_SchedulerTypeTxt = "Daily @ ";
                        CommonResources.Instance.FTP_HourlyInterval_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_DayOfWeek_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_DayOfMonth_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_Hour_Visibility = Visibility.Visible;
                        FTP_Add_Schedule_Visibility = Visibility.Visible;
                        // Only the hour text is filled, so in the add command the daily branch
                        // runs and all days are switched on before the hour is ORed in.
                        CommonResources.Instance.FTP_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.FTP_Hour);
                        break;
                    }
                case 3: //Weekly @ D @ 0000 (W/w) +
                    {
                        CommonResources.Instance.FTP_SchedulerTypeTxt = "Every ";
                        CommonResources.Instance.FTP_HourlyInterval_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_DayOfWeek_Visibility = Visibility.Visible;
                        CommonResources.Instance.FTP_DayOfMonth_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_Hour_Visibility = Visibility.Visible;
                        FTP_Add_Schedule_Visibility = Visibility.Visible;                       
                        // Weekly fills both day and hour texts. In the add command, the day is
                        // ORed into Loc_FTP_DayOfWeek and the hour into Loc_FTP_Hour, without
                        // setting every day.
                        CommonResources.Instance.FTP_DayOfWeekTxt = KeyByValueByte(CommonResources.Instance.DayOfWeekList, CommonResources.Instance.FTP_DayOfWeek)+" @ ";
                        CommonResources.Instance.FTP_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.FTP_Hour);
                        break;
                    }
                case 4: //Monthly @ Day @ 0000 (M/m) +
                    {
                        CommonResources.Instance.FTP_SchedulerTypeTxt = "Every ";
                        CommonResources.Instance.FTP_HourlyInterval_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_DayOfWeek_Visibility = Visibility.Collapsed;
                        CommonResources.Instance.FTP_DayOfMonth_Visibility = Visibility.Visible;
                        CommonResources.Instance.FTP_Hour_Visibility = Visibility.Visible;
                        FTP_Add_Schedule_Visibility = Visibility.Visible;
                        // Monthly fills the day-of-month and hour texts; the weekday text stays
                        // empty, so the day-of-week mask is left alone when adding.
                        CommonResources.Instance.FTP_DayOfMonthTxt = KeyByValueUint32(CommonResources.Instance.DayOfMonthList, CommonResources.Instance.FTP_DayOfMonth) + "th of month @ ";
                        CommonResources.Instance.FTP_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.FTP_Hour);
                        break;
                    }
            }
        }

        /// <summary>
        /// Mirrors a day-of-week mask onto the seven cells, testing bits 0x01 to 0x40 from Sunday
        /// to Saturday. It only sets cells to selected; a zero bit leaves its cell as it is, so
        /// deselecting is left to the cell setters and FTP_WeekDayClear.
        /// </summary>
        private void FTP_SetScheduleDayOfWeek(byte value)
        {
            if ((value & 0x01) == 0x01)
            {
                FTP_Sunday_cell_select = true;
            }

            if ((value & 0x02) == 0x02)
            {
                FTP_Monday_cell_select = true;
            }

            if ((value & 0x04) == 0x04)
            {
                FTP_Tuesday_cell_select = true;
            }

            if ((value & 0x08) == 0x08)
            {
                FTP_Wednesday_cell_select = true;
            }

            if ((value & 0x10) == 0x10)
            {
                FTP_Thursday_cell_select = true;
            }

            if ((value & 0x20) == 0x20)
            {
                FTP_Friday_cell_select = true;
            }

            if ((value & 0x40) == 0x40)
            {
                FTP_Saturday_cell_select = true;
            }

            // The full mask is copied into FTP_Schedule after the cells are updated. This runs for
            // every change that reaches the Loc_FTP_DayOfWeek setter, including clears made by the
            // cell setters.
            FTP_Schedule.DayOfWeek = value;
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Deselects every weekday cell. Each background is set before the select flag, because a
        /// cell that is already unselected skips its setter and would otherwise keep its old
        /// colour. Cells that were selected also clear their bit in Loc_FTP_DayOfWeek through their
        /// setters.
        /// </summary>
        private void FTP_WeekDayClear()
        {
            FTP_Monday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            FTP_Monday_cell_select = false;
            FTP_Tuesday_cell_bkg = Brushes.White;
            FTP_Tuesday_cell_select = false;
            FTP_Wednesday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            FTP_Wednesday_cell_select = false;
            FTP_Thursday_cell_bkg = Brushes.White;
            FTP_Thursday_cell_select = false;
            FTP_Friday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            FTP_Friday_cell_select = false;
            FTP_Saturday_cell_bkg = Brushes.White;
            FTP_Saturday_cell_select = false;
            FTP_Sunday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            FTP_Sunday_cell_select = false;
        }

        #region Day of the week
        public Brush FTP_Sunday_cell_bkg
        {
            get { return _FTP_sunday_cell_bkg; }
            set
            {
                if (value != _FTP_sunday_cell_bkg)
                {
                    _FTP_sunday_cell_bkg = value;
                    OnPropertyChanged("FTP_Sunday_cell_bkg");
                }
            }
        }
        /// <summary>
        /// Sunday is bit 0x01 of Loc_FTP_DayOfWeek. Toggling this flag changes the colour and the
        /// bit, and the mask setter then updates FTP_Schedule and FileNameBackground.
        /// </summary>
        public bool FTP_Sunday_cell_select
        {
            get { return _FTP_sunday_cell_select; }
            set
            {
                if (value != _FTP_sunday_cell_select)
                {
                    _FTP_sunday_cell_select = value;
                    if (value == false)
                    {
                        FTP_Sunday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // ANDing with 0x7E keeps bits 1 to 6 and drops bit 0, so 0x07 becomes
                        // 0x06. The mask setter then re-runs FTP_SetScheduleDayOfWeek, which
                        // leaves Sunday unselected because its bit is gone.
                        Loc_FTP_DayOfWeek &= 0x7E;
                    }
                    else if (value == true)
                    {
                        FTP_Sunday_cell_bkg = Brushes.LightBlue;
                        Loc_FTP_DayOfWeek |= 0x01;
                    }
                    OnPropertyChanged("FTP_Sunday_cell_select");
                }
            }
        }

        public Brush FTP_Monday_cell_bkg
        {
            get { return _FTP_monday_cell_bkg; }
            set
            {
                if (value != _FTP_monday_cell_bkg)
                {
                    _FTP_monday_cell_bkg = value;
                    OnPropertyChanged("FTP_Monday_cell_bkg");
                }
            }
        }
        public bool FTP_Monday_cell_select
        {
            get { return _FTP_monday_cell_select; }
            set
            {
                if (value != _FTP_monday_cell_select)
                {
                    _FTP_monday_cell_select = value;
                    if (value == false)
                    {
                        FTP_Monday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // 0x7D keeps every day bit except Monday's 0x02, so 0x07 becomes 0x05.
                        Loc_FTP_DayOfWeek &= 0x7D;
                    }
                    else if (value == true)
                    {
                        FTP_Monday_cell_bkg = Brushes.LightBlue;
                        // ORing 0x02 into a mask that already has it leaves the value unchanged,
                        // so the Loc_FTP_DayOfWeek guard stops the round trip back into this
                        // setter.
                        Loc_FTP_DayOfWeek |= 0x02;
                    }
                    OnPropertyChanged("FTP_Monday_cell_select");
                }
            }
        }

        public Brush FTP_Tuesday_cell_bkg
        {
            get { return _FTP_tuesday_cell_bkg; }
            set
            {
                if (value != _FTP_tuesday_cell_bkg)
                {
                    _FTP_tuesday_cell_bkg = value;
                    OnPropertyChanged("FTP_Tuesday_cell_bkg");
                }
            }
        }
        public bool FTP_Tuesday_cell_select
        {
            get { return _FTP_tuesday_cell_select; }
            set
            {
                if (value != _FTP_tuesday_cell_select)
                {
                    _FTP_tuesday_cell_select = value;
                    if (value == false)
                    {
                        FTP_Tuesday_cell_bkg = Brushes.White;
                        // 0x7B drops only Tuesday's 0x04; the unselected colour here is White
                        // rather than the light grey used by Sunday and Monday.
                        Loc_FTP_DayOfWeek &= 0x7B;
                    }
                    else if (value == true)
                    {
                        FTP_Tuesday_cell_bkg = Brushes.LightBlue;
                        // Selecting Tuesday with Sunday already set gives 0x01 | 0x04 = 0x05,
                        // which then reaches FTP_Schedule.DayOfWeek through the mask setter.
                        Loc_FTP_DayOfWeek |= 0x04;
                    }
                    OnPropertyChanged("FTP_Tuesday_cell_select");
                }
            }
        }
        #endregion
        #endregion
    }
}
