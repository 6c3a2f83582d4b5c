/*
 * Keeps an SMS schedule as bit masks for days of the month, days of the week and hours, and
 * mirrors the day masks onto selectable day cells. Choosing a scheduler type in
 * SMS_SchedulerTypes_CurrentChanged empties four part texts, refills only the ones that type uses
 * and shows the matching pickers; the picker change handlers refresh those texts afterwards.
 * SMS_SetScheduleTypeCmd, bound through the SMS_SetScheduleType command, treats each non-empty
 * text as a part to apply and merges the chosen values into Loc_SMS_DayOfMonth, Loc_SMS_DayOfWeek
 * and Loc_SMS_Hour. Cell setters and mask setters feed each other: selecting a cell sets its bit,
 * and writing a day-of-month mask selects the cells of its set bits and copies the mask into
 * SMS_Schedule.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using WPFLocalizeExtension.Engine;
using System.Windows.Media.Animation;
using System.Windows.Input;


namespace MC406_user_interface
{
    public partial class ViewGsmParams : ObservableObject
    {
        #region Schedule
        
        #region "Day of Month"
        /// <summary>
        /// Bit n-1 stands for day n, so day 1 is 0x1 and day 31 is 0x40000000; bit 31 has no cell
        /// in SMS_SetScheduleDayOfMonth.
        /// </summary>
        public uint Loc_SMS_DayOfMonth
        {
            get
            {               
                return _loc_SMS_DayOfMonth;
            }
            set
            {
                if (value != _loc_SMS_DayOfMonth)
                {
                    // The field is stored before SMS_SetScheduleDayOfMonth runs. That call selects
                    // day cells, and each newly selected cell ORs its bit back into this property;
                    // because the stored field already holds the bit, the value compares equal and
                    // the chain stops instead of recursing.
                    _loc_SMS_DayOfMonth = value;
                    SMS_SetScheduleDayOfMonth(value);
                    // Listeners are notified only after the cells and SMS_Schedule.DayOfMonth have
                    // been updated by the call above.
                    OnPropertyChanged("Loc_SMS_DayOfMonth");
                }
            }
        }
        #endregion

        #region "Hour"
        /// <summary>
        /// Hour mask fed by SMS_SetScheduleTypeCmd: ORed in for hour-based types, but replaced
        /// outright by the interval value in the hourly-interval branch.
        /// </summary>
        public uint Loc_SMS_Hour
        {
            get
            {
                return _loc_SMS_Hour;
            }
            set
            {
                if (value != _loc_SMS_Hour)
                {
                    // The field is stored before SMS_SetScheduleHour is called, so anything
                    // reading Loc_SMS_Hour during that call already sees the new mask.
                    _loc_SMS_Hour = value;
                    SMS_SetScheduleHour(value);
                    OnPropertyChanged("Loc_SMS_Hour");
                }
            }
        }
        #endregion

        #region Add Scheduler
        /// <summary>
        /// Set Visible for scheduler types 1 to 4 and Collapsed for type 0 in
        /// SMS_SchedulerTypes_CurrentChanged; only a changed value raises PropertyChanged.
        /// </summary>
        public Visibility SMS_Add_Schedule_Visibility
        {
            get
            {
                return _SMS_add_Schedule_Visibility;
            }
            set
            {
                if (value != _SMS_add_Schedule_Visibility)
                {
                    _SMS_add_Schedule_Visibility = value;
                    OnPropertyChanged("SMS_Add_Schedule_Visibility");
                }
            }
        }

        /// <summary>
        /// Created on first read and cached, so every binding shares one RelayCommand; the lambda
        /// ignores the command parameter and calls SMS_SetScheduleTypeCmd.
        /// </summary>
        public ICommand SMS_SetScheduleType
        {
            get
            {
                if (_SMS_SetScheduleType == null)
                    _SMS_SetScheduleType = new RelayCommand(param => SMS_SetScheduleTypeCmd());
                return _SMS_SetScheduleType;
            }
        }
        #endregion

        /// <summary>
        /// Which parts apply is read from the part texts, not from the scheduler type:
        /// SMS_SchedulerTypes_CurrentChanged empties all four and refills only those the chosen
        /// type uses, so an empty text means that part is skipped. Day masks are ORed, so repeated
        /// runs add days instead of replacing them.
        /// </summary>
        private void SMS_SetScheduleTypeCmd()
        {
            // The info box is the five texts joined in this order, and empty ones add nothing; for
            // type 3 it reads "Every ", then the day-of-week text ending in " @ ", then the hour
            // text.
            CommonResources.Instance.SMS_ScheduleInfoBox =  CommonResources.Instance.SMS_SchedulerTypeTxt +
                                                            CommonResources.Instance.SMS_HourlyIntervalTxt +
                                                            CommonResources.Instance.SMS_DayOfWeekTxt +
                                                            CommonResources.Instance.SMS_DayOfMonthTxt +
                                                            CommonResources.Instance.SMS_HourTxt;
            if(CommonResources.Instance.SMS_DayOfWeekTxt != string.Empty )
            {
                // Only the chosen day's bits are added and earlier days stay; for example a mask
                // of 0x02 ORed with 0x08 gives 0x0A.
                Loc_SMS_DayOfWeek |= CommonResources.Instance.SMS_DayOfWeek;
            }
            if (CommonResources.Instance.SMS_DayOfMonthTxt != string.Empty)
            {
                // ORed like the day of week; the property setter then selects the cell of each set
                // bit and copies the whole mask to SMS_Schedule.DayOfMonth.
                Loc_SMS_DayOfMonth |= CommonResources.Instance.SMS_DayOfMonth;
            }
            // An hour mask (bit n = hour n) is ORed in rather than assigned. Starting from 0, an
            // add of 05:00 gives 0x20; a later add of 03:00 then gives 0x28, both hours.
            if (CommonResources.Instance.SMS_HourTxt != string.Empty)
            {
                // daily, every day of month. 
                if (CommonResources.Instance.SMS_SchedulerType == 2)
                {
                    // 0x7FFFFFFF sets bits 0 to 30, one per day 1 to 31, and 0x7F sets bits 0 to
                    // 6, Sunday to Saturday. Because these go through the setters, the
                    // day-of-month setter selects all 31 day cells before the hour is added.
                    Loc_SMS_DayOfMonth = 0x7FFFFFFF;
                    Loc_SMS_DayOfWeek = 0x7F;
                }
                Loc_SMS_Hour |= CommonResources.Instance.SMS_Hour;
            }
            if (CommonResources.Instance.SMS_HourlyIntervalTxt != string.Empty)
            {
                // Hourly interval also sets every day, but the hour value is assigned, not ORed,
                // so any earlier hour mask is replaced by SMS_HourlyInterval. For type 1 the hour
                // text is empty, so the hour block above has not run and this is the only hour
                // write.
                Loc_SMS_DayOfMonth = 0x7FFFFFFF;
                Loc_SMS_DayOfWeek = 0x7F;
                Loc_SMS_Hour = CommonResources.Instance.SMS_HourlyInterval;
            }
        }
        
        /// <summary>
        /// Written on every selection change whatever the scheduler type is; the fixed suffix makes
        /// the text non-empty, and a later type change empties it again.
        /// </summary>
        private void SMS_DayOfMonths_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.SMS_DayOfMonthTxt = KeyByValueUint32(CommonResources.Instance.DayOfMonthList, CommonResources.Instance.SMS_DayOfMonth) + "th of month @ ";
        }

        /// <summary>
        /// Same as the day-of-month handler, with " @ " appended; the suffix keeps the text
        /// non-empty even if KeyByValueByte returns an empty string.
        /// </summary>
        private void SMS_DayOfWeeks_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.SMS_DayOfWeekTxt = KeyByValueByte(CommonResources.Instance.DayOfWeekList, CommonResources.Instance.SMS_DayOfWeek) + " @ ";
        }

        /// <summary>
        /// No suffix here: in the info box this text follows the type prefix, which already ends in
        /// "every ".
        /// </summary>
        private void SMS_HourlyIntervals_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.SMS_HourlyIntervalTxt = KeyByValueUint32(CommonResources.Instance.HourlyIntervalList, CommonResources.Instance.SMS_HourlyInterval);
        }

        /// <summary>
        /// Hour text, also with no suffix; it is the last piece of the info box.
        /// </summary>
        private void SMS_Hours_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.SMS_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.SMS_Hour);
        }

        /// <summary>
        /// Clearing the four part texts first is what lets SMS_SetScheduleTypeCmd tell which parts
        /// belong to the new type. Each case then sets the type prefix, shows the pickers the type
        /// needs and fills their texts from the current selections, so the summary is complete
        /// without touching a picker.
        /// </summary>
        private void SMS_SchedulerTypes_CurrentChanged(object sender, EventArgs e)
        {
            CommonResources.Instance.SMS_HourlyIntervalTxt = string.Empty;
            CommonResources.Instance.SMS_HourTxt = string.Empty;
            CommonResources.Instance.SMS_DayOfWeekTxt = string.Empty;
            CommonResources.Instance.SMS_DayOfMonthTxt = string.Empty;

            // Any value outside 0 to 4 falls to default, leaving all four texts empty and the
            // prefix and every visibility as they were.
            switch (CommonResources.Instance.SMS_SchedulerType)
            {
                case 0: // None
                    // With every picker hidden and all texts empty, SMS_SetScheduleTypeCmd would
                    // only rewrite the info box to "None".
                    CommonResources.Instance.SMS_SchedulerTypeTxt = "None";
                    CommonResources.Instance.SMS_HourlyInterval_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_DayOfWeek_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_DayOfMonth_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_Hour_Visibility = Visibility.Collapsed;
                    
                    SMS_Add_Schedule_Visibility = Visibility.Collapsed;
                    
                    break;
                case 1: // Hourly Interval
                    // The interval is counted from 00:00; only the interval picker is shown.
                    CommonResources.Instance.SMS_SchedulerTypeTxt = "Hourly Interval, starting from 00:00, every ";
                    CommonResources.Instance.SMS_HourlyInterval_Visibility = Visibility.Visible;
                    
                    CommonResources.Instance.SMS_DayOfWeek_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_DayOfMonth_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_Hour_Visibility = Visibility.Collapsed;
                    
                    SMS_Add_Schedule_Visibility = Visibility.Visible;
                    
                    // Filled here because SMS_SetScheduleTypeCmd runs its hourly branch only when
                    // this text is non-empty.
                    CommonResources.Instance.SMS_HourlyIntervalTxt = KeyByValueUint32(CommonResources.Instance.HourlyIntervalList, CommonResources.Instance.SMS_HourlyInterval);

                    break;
                case 2: // Daily
                    CommonResources.Instance.SMS_SchedulerTypeTxt = "Daily @ ";
                    CommonResources.Instance.SMS_HourlyInterval_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_DayOfWeek_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_DayOfMonth_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_Hour_Visibility = Visibility.Visible;
                    
                    SMS_Add_Schedule_Visibility = Visibility.Visible;
                    // Only the hour text is set, so the command takes the daily branch, which
                    // forces all days before ORing in the hour.
                    CommonResources.Instance.SMS_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.SMS_Hour);
                    break;
                case 3: // Day of Week
                    // Types 3 and 4 share the prefix "Every "; the day text that follows tells
                    // them apart.
                    CommonResources.Instance.SMS_SchedulerTypeTxt = "Every ";
                    CommonResources.Instance.SMS_HourlyInterval_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_DayOfWeek_Visibility = Visibility.Visible;
                    
                    CommonResources.Instance.SMS_DayOfMonth_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_Hour_Visibility = Visibility.Visible;
                    
                    SMS_Add_Schedule_Visibility = Visibility.Visible;
                    
                    // Both day-of-week and hour texts are set, so the command ORs the chosen day
                    // into Loc_SMS_DayOfWeek and the hour into Loc_SMS_Hour and leaves the
                    // day-of-month mask as it is.
                    CommonResources.Instance.SMS_DayOfWeekTxt = KeyByValueByte(CommonResources.Instance.DayOfWeekList, CommonResources.Instance.SMS_DayOfWeek) + " @ ";
                    CommonResources.Instance.SMS_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.SMS_Hour);
                    break;
                case 4: // Day of Month
                    CommonResources.Instance.SMS_SchedulerTypeTxt = "Every ";
                    CommonResources.Instance.SMS_HourlyInterval_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_DayOfWeek_Visibility = Visibility.Collapsed;
                    
                    CommonResources.Instance.SMS_DayOfMonth_Visibility = Visibility.Visible;
                    
                    CommonResources.Instance.SMS_Hour_Visibility = Visibility.Visible;
                    
                    SMS_Add_Schedule_Visibility = Visibility.Visible;

                    // Mirrors type 3 with the day-of-month text; the "th" suffix is the same for
                    // every day.
                    CommonResources.Instance.SMS_DayOfMonthTxt = KeyByValueUint32(CommonResources.Instance.DayOfMonthList, CommonResources.Instance.SMS_DayOfMonth) + "th of month @ ";
                    CommonResources.Instance.SMS_HourTxt = KeyByValueUint32(CommonResources.Instance.HoursList, CommonResources.Instance.SMS_Hour);
                    break;
                default:
                    break;
            }// end of switch                    
        }

        #region Day of Week
        //##############################################
        private void SMS_SetScheduleDayOfWeek(byte value)
        {
            // Bit 0 is Sunday through bit 6 Saturday, so 0x22 selects Monday and Friday. Clear
            // bits are left alone: cells are only turned on here, and deselection goes through the
            // cell setters or SMS_WeekDayClear.
            if ((value & 1) == 1) 
            {
                SMS_Sunday_cell_select = true;             
            }
            if ((value & 2) == 2)
            {
                SMS_Monday_cell_select = true;
            }
            if ((value & 4) == 4) 
            {
                SMS_Tuesday_cell_select = true;
            }
            if ((value & 8) == 8)
            {
                SMS_Wednesday_cell_select = true;
            }
            if ((value & 16) == 16) 
            {
                SMS_Thursday_cell_select = true;                
            }
            if ((value & 32) == 32) 
            {
                SMS_Friday_cell_select = true;
            }
            if ((value & 64) == 64) 
            {
                SMS_Saturday_cell_select = true;
            }            
            // The mask is copied after the cells are updated, and the yellow background is set on
            // every call, even when no bit is set.
            SMS_Schedule.DayOfWeek = value;
            FileNameBackground = Brushes.Yellow;            
        }

        /// <summary>
        /// The background is assigned before each select flag because the select setter does
        /// nothing when the flag is already false; the explicit color keeps the alternating gray
        /// (240,240,240) and white pattern either way. A cell that was selected also has its bit
        /// cleared from Loc_SMS_DayOfWeek.
        /// </summary>
        private void SMS_WeekDayClear()
        {
            SMS_Monday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Monday_cell_select = false;

            SMS_Tuesday_cell_bkg = Brushes.White;
            SMS_Tuesday_cell_select = false;

            SMS_Wednesday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Wednesday_cell_select = false;

            SMS_Thursday_cell_bkg = Brushes.White;
            SMS_Thursday_cell_select = false;

            SMS_Friday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Friday_cell_select = false;

            SMS_Saturday_cell_bkg = Brushes.White;
            SMS_Saturday_cell_select = false;

            SMS_Sunday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Sunday_cell_select = false;
        }
                
        /// <summary>
        /// Brushes compare by reference, so a freshly built SolidColorBrush always counts as a
        /// change and raises PropertyChanged even when its color is unchanged.
        /// </summary>
        public Brush SMS_Sunday_cell_bkg 
        {
            get { return _SMS_sunday_cell_bkg; }
            set
            {
                if (value != _SMS_sunday_cell_bkg)
                {
                    _SMS_sunday_cell_bkg = value;
                    OnPropertyChanged("SMS_Sunday_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Selecting paints the cell light blue and sets its bit; deselecting restores the base
        /// color and clears the bit. The flag is stored first, so the cell reads as selected while
        /// the mask changes.
        /// </summary>
        public bool SMS_Sunday_cell_select
        {
            get { return _SMS_sunday_cell_select; }
            set
            {
                if (value != _SMS_sunday_cell_select)
                {
                    _SMS_sunday_cell_select = value;                    
                    if (value == false)
                    {
                        SMS_Sunday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // 0x7F & ~(1 << 0) is 0x7E: it clears the Sunday bit and also drops any
                        // bit above bit 6.
                        Loc_SMS_DayOfWeek &= 0x7F & ~(1 << 0);
                    }
                    else if (value == true) { SMS_Sunday_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_DayOfWeek |= (1 << 0);
                    }
                    OnPropertyChanged("SMS_Sunday_cell_select");
                }
            }
        }

        /// <summary>
        /// Same reference-compared brush property as Sunday.
        /// </summary>
        public Brush SMS_Monday_cell_bkg
        {
            get { return _SMS_monday_cell_bkg; }
            set
            {
                if (value != _SMS_monday_cell_bkg)
                {
                    _SMS_monday_cell_bkg = value;
                    OnPropertyChanged("SMS_Monday_cell_bkg");
                }
            }
        }

        public bool SMS_Monday_cell_select
        {
            get { return _SMS_monday_cell_select; }
            set
            {
                if (value != _SMS_monday_cell_select)
                {
                    _SMS_monday_cell_select = value;
                    if (value == false)
                    {
                        SMS_Monday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // 0x7F & ~0x02 is 0x7D, which keeps the other six days.
                        Loc_SMS_DayOfWeek &= 0x7F & ~(1 << 1);
                    }
                    else if (value == true) { SMS_Monday_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_DayOfWeek |= (1 << 1);
                    }
                    OnPropertyChanged("SMS_Monday_cell_select");
                }
            }
        }

        public Brush SMS_Tuesday_cell_bkg
        {
            get { return _SMS_tuesday_cell_bkg; }
            set
            {
                if (value != _SMS_tuesday_cell_bkg)
                {
                    _SMS_tuesday_cell_bkg = value;
                    OnPropertyChanged("SMS_Tuesday_cell_bkg");
                }
            }
        }

        public bool SMS_Tuesday_cell_select
        {
            get { return _SMS_tuesday_cell_select; }
            set
            {
                if (value != _SMS_tuesday_cell_select)
                {
                    _SMS_tuesday_cell_select = value;
                    if(value == false)
                    {
                       // Tuesday's base color is white, matching SMS_WeekDayClear, while Monday
                       // and Wednesday use gray.
                       SMS_Tuesday_cell_bkg = Brushes.White;
                       Loc_SMS_DayOfWeek &= 0x7F & ~(1 << 2);
                    }
                    else if (value == true) { SMS_Tuesday_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_DayOfWeek |= (1 << 2);
                    }
                    OnPropertyChanged("SMS_Tuesday_cell_select");
                }
            }
        }

        public Brush SMS_Wednesday_cell_bkg
        {
            get { return _SMS_wednesday_cell_bkg; }
            set
            {
                if (value != _SMS_wednesday_cell_bkg)
                {
                    _SMS_wednesday_cell_bkg = value;
                    OnPropertyChanged("SMS_Wednesday_cell_bkg");
                }
            }
        }

        public bool SMS_Wednesday_cell_select
        {
            get { return _SMS_wednesday_cell_select; }
            set
            {
                if (value != _SMS_wednesday_cell_select)
                {
                    _SMS_wednesday_cell_select = value;
                    if (value == false)
                    {
                        SMS_Wednesday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // 0x7F & ~0x08 is 0x77.
                        Loc_SMS_DayOfWeek &= 0x7F & ~(1 << 3);
                    }
                    else if (value == true) { SMS_Wednesday_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_DayOfWeek |= (1 << 3);
                    }
                    OnPropertyChanged("SMS_Wednesday_cell_select");
                }
            }
        }

        public Brush SMS_Thursday_cell_bkg
        {
            get { return _SMS_thursday_cell_bkg; }
            set
            {
                if (value != _SMS_thursday_cell_bkg)
                {
                    _SMS_thursday_cell_bkg = value;
                    OnPropertyChanged("SMS_Thursday_cell_bkg");
                }
            }
        }

        public bool SMS_Thursday_cell_select
        {
            get { return _SMS_thursday_cell_select; }
            set
            {
                if (value != _SMS_thursday_cell_select)
                {
                    _SMS_thursday_cell_select = value;
                    if (value == false)
                    {
                       SMS_Thursday_cell_bkg = Brushes.White;
                       // 0x7F & ~0x10 is 0x6F; white base color as for Tuesday.
                       Loc_SMS_DayOfWeek &= 0x7F & ~(1 << 4);
                    }
                    else if (value == true) { SMS_Thursday_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_DayOfWeek |= (1 << 4);
                    }
                    OnPropertyChanged("SMS_Thursday_cell_select");
                }
            }
        }

        public Brush SMS_Friday_cell_bkg
        {
            get { return _SMS_friday_cell_bkg; }
            set
            {
                if (value != _SMS_friday_cell_bkg)
                {
                    _SMS_friday_cell_bkg = value;
                    OnPropertyChanged("SMS_Friday_cell_bkg");
                }
            }
        }

        public bool SMS_Friday_cell_select
        {
            get { return _SMS_friday_cell_select; }
            set
            {
                if (value != _SMS_friday_cell_select)
                {
                    _SMS_friday_cell_select = value;
                    if (value == false)
                    {
                        SMS_Friday_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // 0x7F & ~0x20 is 0x5F.
                        Loc_SMS_DayOfWeek &= 0x7F & ~(1 << 5);
                    }
                    else if (value == true) { SMS_Friday_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_DayOfWeek |= (1 << 5);
                    }
                    OnPropertyChanged("SMS_Friday_cell_select");
                }
            }
        }

        public Brush SMS_Saturday_cell_bkg
        {
            get { return _SMS_saturday_cell_bkg; }
            set
            {
                if (value != _SMS_saturday_cell_bkg)
                {
                    _SMS_saturday_cell_bkg = value;
                    OnPropertyChanged("SMS_Saturday_cell_bkg");
                }
            }
        }



        public bool SMS_Saturday_cell_select
        {
            get { return _SMS_saturday_cell_select; }
            set
            {
                if (value != _SMS_saturday_cell_select)
                {
                    _SMS_saturday_cell_select = value;
                    if (value == false)
                    {
                        SMS_Saturday_cell_bkg = Brushes.White;
                        // 0x7F & ~0x40 is 0x3F; white base color as for Tuesday and Thursday.
                        Loc_SMS_DayOfWeek &= 0x7F & ~(1 << 6);
                    }
                    else if (value == true) { SMS_Saturday_cell_bkg = Brushes.LightBlue;
                        // Saturday is the highest day bit, 0x40.
                        Loc_SMS_DayOfWeek |= (1 << 6);
                    }
                    OnPropertyChanged("SMS_Saturday_cell_select");
                }
            }
        }
        #endregion

        #region Day of Month

        private void SMS_SetScheduleDayOfMonth(uint value)
        {
            // Bit n-1 selects day n's cell, from 0x1 for day 1 to 0x40000000 for day 31, and a
            // clear bit never deselects its cell. Each cell set to true ORs its bit back into
            // Loc_SMS_DayOfMonth, which already holds it when called from that setter, so the mask
            // stays equal.
            if ((value & 1) == 1)
            {
                SMS_Day1_cell_select = true;
            }
            if ((value & 2) == 2)
            {
                SMS_Day2_cell_select = true;
            }
            if ((value & 4) == 4)
            {
                SMS_Day3_cell_select = true;
            }
            if ((value & 8) == 8)
            {
                SMS_Day4_cell_select = true;
            }
            if ((value & 16) == 16)
            {
                SMS_Day5_cell_select = true;
            }
            if ((value & 32) == 32)
            {
                SMS_Day6_cell_select = true;
            }
            if ((value & 64) == 64)
            {
                SMS_Day7_cell_select = true;
            }
            if ((value & 128) == 128)
            {
                SMS_Day8_cell_select = true;
            }
            if ((value & 256) == 256)
            {
                SMS_Day9_cell_select = true;
            }
            if ((value & 512) == 512)
            {
                SMS_Day10_cell_select = true;
            }
            if ((value & 1024) == 1024)
            {
                SMS_Day11_cell_select = true;
            }
            if ((value & 2048) == 2048)
            {
                SMS_Day12_cell_select = true;
            }
            if ((value & 4096) == 4096)
            {
                SMS_Day13_cell_select = true;
            }
            if ((value & 8192) == 8192)
            {
                SMS_Day14_cell_select = true;
            }
            if ((value & 16384) == 16384)
            {
                SMS_Day15_cell_select = true;
            }
            if ((value & 32768) == 32768)
            {
                SMS_Day16_cell_select = true;
            }
            if ((value & 65536) == 65536)
            {
                SMS_Day17_cell_select = true;
            }
            if ((value & 131072) == 131072)
            {
                SMS_Day18_cell_select = true;
            }
            if ((value & 262144) == 262144)
            {
                SMS_Day19_cell_select = true;
            }
            if ((value & 524288) == 524288)
            {
                SMS_Day20_cell_select = true;
            }
            if ((value & 1048576) == 1048576)
            {
                SMS_Day21_cell_select = true;
            }
            if ((value & 2097152) == 2097152)
            {
                SMS_Day22_cell_select = true;
            }
            if ((value & 4194304) == 4194304)
            {
                SMS_Day23_cell_select = true;
            }
            if ((value & 8388608) == 8388608)
            {
                SMS_Day24_cell_select = true;
            }
            if ((value & 16777216) == 16777216)
            {
                SMS_Day25_cell_select = true;
            }
            if ((value & 33554432) == 33554432)
            {
                SMS_Day26_cell_select = true;
            }
            if ((value & 67108864) == 67108864)
            {
                SMS_Day27_cell_select = true;
            }
            if ((value & 134217728) == 134217728)
            {
                SMS_Day28_cell_select = true;
            }
            if ((value & 268435456) == 268435456)
            {
                SMS_Day29_cell_select = true;
            }
            if ((value & 536870912) == 536870912)
            {
                SMS_Day30_cell_select = true;
            }
            if ((value & 1073741824) == 1073741824)
            {
                SMS_Day31_cell_select = true;
            }
            // Because the Loc_SMS_DayOfMonth setter calls this method, every new mask reaches
            // SMS_Schedule, including the smaller masks left when a cell is deselected.
            SMS_Schedule.DayOfMonth = value;
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Colors follow a six-wide checkerboard: days 1 to 6 start gray, 7 to 12 start white, 13
        /// to 18 gray, and so on. As with the week cells, the color is set before the flag because
        /// the setter of an already unselected cell does nothing.
        /// </summary>
        private void SMS_DayOfMonthClear()
        {
            SMS_Day1_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day1_cell_select = false;

            SMS_Day2_cell_bkg = Brushes.White;
            SMS_Day2_cell_select = false;

            SMS_Day3_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day3_cell_select = false;

            SMS_Day4_cell_bkg = Brushes.White;
            SMS_Day4_cell_select = false;

            SMS_Day5_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day5_cell_select = false;

            SMS_Day6_cell_bkg = Brushes.White;
            SMS_Day6_cell_select = false;

            // Day 7 repeats day 6's white, as days 13, 19, 25 and 31 repeat their predecessor's
            // color, which shifts the alternation every six days.
            SMS_Day7_cell_bkg = Brushes.White;
            SMS_Day7_cell_select = false;

            SMS_Day8_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day8_cell_select = false;

            SMS_Day9_cell_bkg = Brushes.White;
            SMS_Day9_cell_select = false;

            SMS_Day10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day10_cell_select = false;

            SMS_Day11_cell_bkg = Brushes.White;
            SMS_Day11_cell_select = false;

            SMS_Day12_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day12_cell_select = false;

            SMS_Day13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day13_cell_select = false;

            SMS_Day14_cell_bkg = Brushes.White;
            SMS_Day14_cell_select = false;

            SMS_Day15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day15_cell_select = false;

            SMS_Day16_cell_bkg = Brushes.White;
            SMS_Day16_cell_select = false;

            SMS_Day17_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day17_cell_select = false;

            SMS_Day18_cell_bkg = Brushes.White;
            SMS_Day18_cell_select = false;

            SMS_Day19_cell_bkg = Brushes.White;
            SMS_Day19_cell_select = false;

            SMS_Day20_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day20_cell_select = false;

            SMS_Day21_cell_bkg = Brushes.White;
            SMS_Day21_cell_select = false;

            SMS_Day22_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day22_cell_select = false;

            SMS_Day23_cell_bkg = Brushes.White;
            SMS_Day23_cell_select = false;

            SMS_Day24_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day24_cell_select = false;

            SMS_Day25_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day25_cell_select = false;

            SMS_Day26_cell_bkg = Brushes.White;
            SMS_Day26_cell_select = false;

            SMS_Day27_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day27_cell_select = false;

            SMS_Day28_cell_bkg = Brushes.White;
            SMS_Day28_cell_select = false;

            SMS_Day29_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            SMS_Day29_cell_select = false;

            SMS_Day30_cell_bkg = Brushes.White;
            SMS_Day30_cell_select = false;

            SMS_Day31_cell_bkg = Brushes.White;
            SMS_Day31_cell_select = false;
        }

        /// <summary>
        /// Same reference-compared brush property as the week cells.
        /// </summary>
        public Brush SMS_Day1_cell_bkg
        {
            get { return _SMS_Day1_cell_bkg; }
            set
            {
                if (value != _SMS_Day1_cell_bkg)
                {
                    _SMS_Day1_cell_bkg = value;
                    OnPropertyChanged("SMS_Day1_cell_bkg");
                }
            }
        }

        /// <summary>
        /// Selecting day 1 with a mask of 0: the field becomes true, the cell turns blue, and the
        /// mask becomes 0x1. The mask setter calls SMS_SetScheduleDayOfMonth(0x1), which sets this
        /// property to true again, a no-op since the field was stored first, and writes 0x1 to
        /// SMS_Schedule.DayOfMonth.
        /// </summary>
        public bool SMS_Day1_cell_select
        {
            get { return _SMS_Day1_cell_select; }
            set
            {
                if (value != _SMS_Day1_cell_select)
                {
                    _SMS_Day1_cell_select = value;
                    if (value == false)
                    {
                        SMS_Day1_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // The 1u makes ~ produce a uint mask, 0xFFFFFFFE here, that keeps all
                        // other days; deselection still reaches SMS_Schedule through the mask
                        // setter.
                        Loc_SMS_DayOfMonth &= ~(1u << 0);
                    }
                    else if (value == true)
                    {
                        SMS_Day1_cell_bkg = Brushes.LightBlue;
                        // The constant 1 << 0 is a non-negative int and converts to uint
                        // implicitly.
                        Loc_SMS_DayOfMonth |= (1 << 0);
                    }
                    OnPropertyChanged("SMS_Day1_cell_select");
                }
            }
        }

        public Brush SMS_Day2_cell_bkg
        {
            get { return _SMS_Day2_cell_bkg; }
            set
            {
                if (value != _SMS_Day2_cell_bkg)
                {
                    _SMS_Day2_cell_bkg = value;
                    OnPropertyChanged("SMS_Day2_cell_bkg");
                }
            }
        }

        public bool SMS_Day2_cell_select
        {
            get { return _SMS_Day2_cell_select; }
            set
            {
                if (value != _SMS_Day2_cell_select)
                {
                    _SMS_Day2_cell_select = value;
                    if (value == false)
                    {
                        // Day 2's base color is white, while days 1 and 3 use gray.
                        SMS_Day2_cell_bkg = Brushes.White;
                        // ~(1u << 1) is 0xFFFFFFFD.
                        Loc_SMS_DayOfMonth &= ~(1u << 1);
                    }
                    else if (value == true)
                    {
                        SMS_Day2_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_DayOfMonth |= (1 << 1);
                    }
                    OnPropertyChanged("SMS_Day2_cell_select");
                }
            }
        }

        public Brush SMS_Day3_cell_bkg
        {
            get { return _SMS_Day3_cell_bkg; }
            set
            {
                if (value != _SMS_Day3_cell_bkg)
                {
                    _SMS_Day3_cell_bkg = value;
                    OnPropertyChanged("SMS_Day3_cell_bkg");
                }
            }
        }

        public bool SMS_Day3_cell_select
        {
            get { return _SMS_Day3_cell_select; }
            set
            {
                if (value != _SMS_Day3_cell_select)
                {
                    _SMS_Day3_cell_select = value;
                    if (value == false)
                    {
                        SMS_Day3_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        // ~(1u << 2) is 0xFFFFFFFB.
                        Loc_SMS_DayOfMonth &= ~(1u << 2);
                    }
                    else if (value == true)
                    {
                        SMS_Day3_cell_bkg = Brushes.LightBlue;
                        Loc_SMS_DayOfMonth |= (1 << 2);
                    }
                    OnPropertyChanged("SMS_Day3_cell_select");
                }
            }
        }
        public Brush SMS_Day4_cell_bkg
        {
            get { return _SMS_Day4_cell_bkg; }
            set
            {
                if (value != _SMS_Day4_cell_bkg)
                {
                    _SMS_Day4_cell_bkg = value;
                    OnPropertyChanged("SMS_Day4_cell_bkg");
                }
            }
        }

        public bool SMS_Day4_cell_select
        {
            get { return _SMS_Day4_cell_select; }
            set
            {
                if (value != _SMS_Day4_cell_select)
                {
                    _SMS_Day4_cell_select = value;
                    if (value == false)
                    {
                        SMS_Day4_cell_bkg = Brushes.White;
                        // ~(1u << 3) is 0xFFFFFFF7.
                        Loc_SMS_DayOfMonth &= ~(1u << 3);
                    }
                    else if (value == true)
                    {
                        SMS_Day4_cell_bkg = Brushes.LightBlue;
                        // Day 4 is bit 3, value 8.
                        Loc_SMS_DayOfMonth |= (1 << 3);
                    }
                    OnPropertyChanged("SMS_Day4_cell_select");
                }
            }
        }

        /// <summary>
        /// Day 5 background, with the same reference comparison as the cells above.
        /// </summary>
        public Brush SMS_Day5_cell_bkg
        {
            get { return _SMS_Day5_cell_bkg; }
            set
            {
                if (value != _SMS_Day5_cell_bkg)
                {
                    _SMS_Day5_cell_bkg = value;
                    OnPropertyChanged("SMS_Day5_cell_bkg");
                }
            }
        }
        #endregion
        
        #endregion

    }
}
