/*
 * Declares the state behind ViewGsmParams: command slots, window references, editable entries for
 * five phone numbers and five email addresses, four parallel cell grids named SMS, EMAIL, ELOG and
 * FTP, and connection, file and loading state. In every grid, each of 7 weekday cells, 31
 * month-day cells and 24 hour cells gets a Brush and a bool. Each grid also has a weekday byte, a
 * month-day uint, an hour uint, a Visibility and two commands. No field has an initializer, so
 * every value starts at its type's default. The declarations carry no logic of their own.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace MC406_user_interface
{
	public partial class ViewGsmParams : ObservableObject
	{
		#region FIELDS

		// command fields
		ICommand _openLink_Cmd;

		#region GSM RELATED FIELDS AND PROPERTIES
		/// <summary>
		/// Every ICommand field in this file starts null, because none is assigned where it is
		/// declared.
		/// </summary>
		ICommand _gsmGetStatusCmd;
		ICommand _gsmSettingsCmd;
		/// <summary>
		/// Starts false, so anything that reads this flag sees the connection as disabled until
		/// something sets it to true.
		/// </summary>
		bool _connEnabled;
		/// <summary>
		/// Each Window field holds one reference and starts null. Assigning a new Window to it
		/// drops the reference to the earlier one without closing that window.
		/// </summary>
		Window GsmSettingsWindow;
		ICommand _importBinFile;
		Window GsmBinConverterWindow;
		ICommand _gsmTestCmd;
		Window GsmTestWindow;
		#endregion

		#region SMS RELATED FIELDS
		//phones
		public String Phone_Edit;
		/// <summary>
		/// These are public fields, not properties. WPF binding reads only properties, so these
		/// fields cannot be binding sources, and writing them raises no change notification. There
		/// is one set of these fields next to five phone slots, so edit state kept here is not held
		/// per slot.
		/// </summary>
		public String Phone_Edit_Prefix;
		public String Phone_Edit_Number;

		/// <summary>
		/// Each of the five phone slots declares the same nine fields in the same order: an enable
		/// flag, a name, a number, two Visibility values and four commands. The prefix casing
		/// varies, for example _phone1_Edit_Cmd beside _Phone1_Cancel_Cmd, and C# is
		/// case-sensitive, so any reference must match the exact spelling.
		/// </summary>
		bool _phone1_IsEnabled;
		/// <summary>
		/// Name and number start null, not empty. Code that reads Length or calls string methods on
		/// them before they are assigned must handle null.
		/// </summary>
		string _Phone1_Name;
		string _Phone1_Number;
		/// <summary>
		/// Both Visibility fields default to Visibility.Visible, the enum's zero value. Until they
		/// are assigned, the edit and confirm values both read as Visible at the same time.
		/// </summary>
		Visibility _phone1_Edit_Visibility;
		Visibility _phone1_Confirm_Visibility;
		ICommand _phone1_Edit_Cmd;
		ICommand _phone1_Confirm_Cmd;
		ICommand _Phone1_Cancel_Cmd;
		ICommand _Phone1_Delete_Cmd;

		/// <summary>
		/// Slot 2 repeats the slot 1 layout exactly, with the same defaults: false, null strings,
		/// Visible, and null commands.
		/// </summary>
		bool _phone2_IsEnabled;
		string _Phone2_Name;
		string _Phone2_Number;
		Visibility _phone2_Edit_Visibility;
		Visibility _phone2_Confirm_Visibility;
		ICommand _phone2_Edit_Cmd;
		ICommand _phone2_Confirm_Cmd;
		ICommand _Phone2_Cancel_Cmd;
		ICommand _Phone2_Delete_Cmd;

		/// <summary>
		/// Slot 3 follows the same nine-field layout as slots 1 and 2.
		/// </summary>
		bool _phone3_IsEnabled;
		string _Phone3_Name;
		string _Phone3_Number;
		Visibility _phone3_Edit_Visibility;
		Visibility _phone3_Confirm_Visibility;
		ICommand _phone3_Edit_Cmd;
		ICommand _phone3_Confirm_Cmd;
		ICommand _Phone3_Cancel_Cmd;
		ICommand _Phone3_Delete_Cmd;

		/// <summary>
		/// Slot 4 follows the same nine-field layout.
		/// </summary>
		bool _phone4_IsEnabled;
		string _Phone4_Name;
		string _Phone4_Number;
		Visibility _phone4_Edit_Visibility;
		Visibility _phone4_Confirm_Visibility;
		ICommand _phone4_Edit_Cmd;
		ICommand _phone4_Confirm_Cmd;
		ICommand _Phone4_Cancel_Cmd;
		ICommand _Phone4_Delete_Cmd;

		/// <summary>
		/// Slot 5 is the last phone slot, and nothing here declares a sixth. Adding one means
		/// adding all nine fields with matching names.
		/// </summary>
		bool _phone5_IsEnabled;
		string _Phone5_Name;
		string _Phone5_Number;
		Visibility _phone5_Edit_Visibility;
		Visibility _phone5_Confirm_Visibility;
		ICommand _phone5_Edit_Cmd;
		ICommand _phone5_Confirm_Cmd;
		ICommand _Phone5_Cancel_Cmd;
		ICommand _Phone5_Delete_Cmd;

		//email
		public string Email_Edit;
		/// <summary>
		/// This is also a public field with no change notification. Together with Email_Edit, it is
		/// a single set shared across the five email slots.
		/// </summary>
		public string Email_Edit_Address;

		/// <summary>
		/// Each email slot mirrors the phone layout, with an address in place of a number. Slot 1
		/// starts its enable flag with a lowercase _email1 while its other fields use _Email1, so
		/// match each spelling exactly.
		/// </summary>
		bool _email1_IsEnabled;
		string _Email1_Name;
		string _Email1_Address;
		Visibility _Email1_Edit_Visibility;
		Visibility _Email1_Confirm_Visibility;
		ICommand _Email1_Edit_Cmd;
		ICommand _Email1_Confirm_Cmd;
		ICommand _Email1_Cancel_Cmd;
		ICommand _Email1_Delete_Cmd;

		/// <summary>
		/// Email slots 2 to 5 repeat this layout. Each starts with IsEnabled false, null strings
		/// and Visible visibilities.
		/// </summary>
		bool _Email2_IsEnabled;
		string _Email2_Name;
		string _Email2_Address;
		Visibility _Email2_Edit_Visibility;
		Visibility _Email2_Confirm_Visibility;
		ICommand _Email2_Edit_Cmd;
		ICommand _Email2_Confirm_Cmd;
		ICommand _Email2_Cancel_Cmd;
		ICommand _Email2_Delete_Cmd;

		bool _Email3_IsEnabled;
		string _Email3_Name;
		string _Email3_Address;
		Visibility _Email3_Edit_Visibility;
		Visibility _Email3_Confirm_Visibility;
		ICommand _Email3_Edit_Cmd;
		ICommand _Email3_Confirm_Cmd;
		ICommand _Email3_Cancel_Cmd;
		ICommand _Email3_Delete_Cmd;

		bool _Email4_IsEnabled;
		string _Email4_Name;
		string _Email4_Address;
		Visibility _Email4_Edit_Visibility;
		Visibility _Email4_Confirm_Visibility;
		ICommand _Email4_Edit_Cmd;
		ICommand _Email4_Confirm_Cmd;
		ICommand _Email4_Cancel_Cmd;
		ICommand _Email4_Delete_Cmd;

		bool _Email5_IsEnabled;
		string _Email5_Name;
		string _Email5_Address;
		Visibility _Email5_Edit_Visibility;
		Visibility _Email5_Confirm_Visibility;
		ICommand _Email5_Edit_Cmd;
		ICommand _Email5_Confirm_Cmd;
		ICommand _Email5_Cancel_Cmd;
		ICommand _Email5_Delete_Cmd;

		//SMS
		byte _loc_SMS_DayOfWeek;
		/// <summary>
		/// The weekday value is a byte, while the month day and the hour are uint; all three start
		/// at 0. The hour cells run from Hour00 to Hour23, so 0 has a matching cell. The month
		/// cells run from Day1 to Day31, so none is numbered 0.
		/// </summary>
		uint _loc_SMS_DayOfMonth;
		uint _loc_SMS_Hour;
		/// <summary>
		/// Defaults to Visible until it is assigned.
		/// </summary>
		Visibility _SMS_add_Schedule_Visibility;
		ICommand _SMS_SetScheduleType;

		/// <summary>
		/// Grid cells come in pairs: a _bkg Brush and a _select bool, declared in weekday order
		/// from Sunday to Saturday. Brushes start null and flags start false. Nothing in these
		/// declarations ties a Brush to its flag, so whatever code changes one must also update the
		/// other to keep them in step.
		/// </summary>
		Brush _SMS_sunday_cell_bkg;
		bool _SMS_sunday_cell_select;
		Brush _SMS_monday_cell_bkg;
		bool _SMS_monday_cell_select;
		Brush _SMS_tuesday_cell_bkg;
		bool _SMS_tuesday_cell_select;
		Brush _SMS_wednesday_cell_bkg;
		bool _SMS_wednesday_cell_select;
		Brush _SMS_thursday_cell_bkg;
		bool _SMS_thursday_cell_select;
		Brush _SMS_friday_cell_bkg;
		bool _SMS_friday_cell_select;
		Brush _SMS_saturday_cell_bkg;
		bool _SMS_saturday_cell_select;

		/// <summary>
		/// There are 31 month-day pairs, Day1 to Day31, and no pair for day 0. Months with fewer
		/// days still have cells 29, 30 and 31 declared.
		/// </summary>
		Brush _SMS_Day1_cell_bkg;
		bool _SMS_Day1_cell_select;
		Brush _SMS_Day2_cell_bkg;
		bool _SMS_Day2_cell_select;
		Brush _SMS_Day3_cell_bkg;
		bool _SMS_Day3_cell_select;
		Brush _SMS_Day4_cell_bkg;
		bool _SMS_Day4_cell_select;
		Brush _SMS_Day5_cell_bkg;
		bool _SMS_Day5_cell_select;
		Brush _SMS_Day6_cell_bkg;
		bool _SMS_Day6_cell_select;
		Brush _SMS_Day7_cell_bkg;
		bool _SMS_Day7_cell_select;
		Brush _SMS_Day8_cell_bkg;
		bool _SMS_Day8_cell_select;
		Brush _SMS_Day9_cell_bkg;
		bool _SMS_Day9_cell_select;
		Brush _SMS_Day10_cell_bkg;
		bool _SMS_Day10_cell_select;
		Brush _SMS_Day11_cell_bkg;
		bool _SMS_Day11_cell_select;
		Brush _SMS_Day12_cell_bkg;
		bool _SMS_Day12_cell_select;
		Brush _SMS_Day13_cell_bkg;
		bool _SMS_Day13_cell_select;
		Brush _SMS_Day14_cell_bkg;
		bool _SMS_Day14_cell_select;
		Brush _SMS_Day15_cell_bkg;
		bool _SMS_Day15_cell_select;
		Brush _SMS_Day16_cell_bkg;
		bool _SMS_Day16_cell_select;
		Brush _SMS_Day17_cell_bkg;
		bool _SMS_Day17_cell_select;
		Brush _SMS_Day18_cell_bkg;
		bool _SMS_Day18_cell_select;
		Brush _SMS_Day19_cell_bkg;
		bool _SMS_Day19_cell_select;
		Brush _SMS_Day20_cell_bkg;
		bool _SMS_Day20_cell_select;
		Brush _SMS_Day21_cell_bkg;
		bool _SMS_Day21_cell_select;
		Brush _SMS_Day22_cell_bkg;
		bool _SMS_Day22_cell_select;
		Brush _SMS_Day23_cell_bkg;
		bool _SMS_Day23_cell_select;
		Brush _SMS_Day24_cell_bkg;
		bool _SMS_Day24_cell_select;
		Brush _SMS_Day25_cell_bkg;
		bool _SMS_Day25_cell_select;
		Brush _SMS_Day26_cell_bkg;
		bool _SMS_Day26_cell_select;
		Brush _SMS_Day27_cell_bkg;
		bool _SMS_Day27_cell_select;
		Brush _SMS_Day28_cell_bkg;
		bool _SMS_Day28_cell_select;
		Brush _SMS_Day29_cell_bkg;
		bool _SMS_Day29_cell_select;
		Brush _SMS_Day30_cell_bkg;
		bool _SMS_Day30_cell_select;
		Brush _SMS_Day31_cell_bkg;
		bool _SMS_Day31_cell_select;

		/// <summary>
		/// There are 24 hour pairs with two-digit numbers, Hour00 to Hour23, so an hour value from
		/// 0 to 23 matches the cell of the same number.
		/// </summary>
		Brush _SMS_Hour00_cell_bkg;
		bool _SMS_Hour00_cell_select;
		Brush _SMS_Hour01_cell_bkg;
		bool _SMS_Hour01_cell_select;
		Brush _SMS_Hour02_cell_bkg;
		bool _SMS_Hour02_cell_select;
		Brush _SMS_Hour03_cell_bkg;
		bool _SMS_Hour03_cell_select;
		Brush _SMS_Hour04_cell_bkg;
		bool _SMS_Hour04_cell_select;
		Brush _SMS_Hour05_cell_bkg;
		bool _SMS_Hour05_cell_select;
		Brush _SMS_Hour06_cell_bkg;
		bool _SMS_Hour06_cell_select;
		Brush _SMS_Hour07_cell_bkg;
		bool _SMS_Hour07_cell_select;
		Brush _SMS_Hour08_cell_bkg;
		bool _SMS_Hour08_cell_select;
		Brush _SMS_Hour09_cell_bkg;
		bool _SMS_Hour09_cell_select;
		Brush _SMS_Hour10_cell_bkg;
		bool _SMS_Hour10_cell_select;
		Brush _SMS_Hour11_cell_bkg;
		bool _SMS_Hour11_cell_select;
		Brush _SMS_Hour12_cell_bkg;
		bool _SMS_Hour12_cell_select;
		Brush _SMS_Hour13_cell_bkg;
		bool _SMS_Hour13_cell_select;
		Brush _SMS_Hour14_cell_bkg;
		bool _SMS_Hour14_cell_select;
		Brush _SMS_Hour15_cell_bkg;
		bool _SMS_Hour15_cell_select;
		Brush _SMS_Hour16_cell_bkg;
		bool _SMS_Hour16_cell_select;
		Brush _SMS_Hour17_cell_bkg;
		bool _SMS_Hour17_cell_select;
		Brush _SMS_Hour18_cell_bkg;
		bool _SMS_Hour18_cell_select;
		Brush _SMS_Hour19_cell_bkg;
		bool _SMS_Hour19_cell_select;
		Brush _SMS_Hour20_cell_bkg;
		bool _SMS_Hour20_cell_select;
		Brush _SMS_Hour21_cell_bkg;
		bool _SMS_Hour21_cell_select;
		Brush _SMS_Hour22_cell_bkg;
		bool _SMS_Hour22_cell_select;
		Brush _SMS_Hour23_cell_bkg;
		bool _SMS_Hour23_cell_select;

		/// <summary>
		/// Starts null, like the other commands.
		/// </summary>
		ICommand _reset_SMS_ScheduleCmd;
		#endregion

		#region EMAIL RELATED FIELDS
		/// <summary>
		/// This group mirrors the SMS group field for field, with 7 + 31 + 24 = 62 Brush/bool
		/// pairs. A change to one grid's layout has to be repeated in the SMS, EMAIL, ELOG and FTP
		/// groups to keep them aligned.
		/// </summary>
		byte _loc_EMAIL_DayOfWeek;
		uint _loc_EMAIL_DayOfMonth;
		uint _loc_EMAIL_Hour;
		ICommand _EMAIL_SetScheduleType;
		Visibility _EMAIL_add_Schedule_Visibility;

		Brush _EMAIL_sunday_cell_bkg;
		bool _EMAIL_sunday_cell_select;
		Brush _EMAIL_monday_cell_bkg;
		bool _EMAIL_monday_cell_select;
		Brush _EMAIL_tuesday_cell_bkg;
		bool _EMAIL_tuesday_cell_select;
		Brush _EMAIL_wednesday_cell_bkg;
		bool _EMAIL_wednesday_cell_select;
		Brush _EMAIL_thursday_cell_bkg;
		bool _EMAIL_thursday_cell_select;
		Brush _EMAIL_friday_cell_bkg;
		bool _EMAIL_friday_cell_select;
		Brush _EMAIL_saturday_cell_bkg;
		bool _EMAIL_saturday_cell_select;

		/// <summary>
		/// The EMAIL month-day pairs run Day1 to Day31, the same as SMS.
		/// </summary>
		Brush _EMAIL_Day1_cell_bkg;
		bool _EMAIL_Day1_cell_select;
		Brush _EMAIL_Day2_cell_bkg;
		bool _EMAIL_Day2_cell_select;
		Brush _EMAIL_Day3_cell_bkg;
		bool _EMAIL_Day3_cell_select;
		Brush _EMAIL_Day4_cell_bkg;
		bool _EMAIL_Day4_cell_select;
		Brush _EMAIL_Day5_cell_bkg;
		bool _EMAIL_Day5_cell_select;
		Brush _EMAIL_Day6_cell_bkg;
		bool _EMAIL_Day6_cell_select;
		Brush _EMAIL_Day7_cell_bkg;
		bool _EMAIL_Day7_cell_select;
		Brush _EMAIL_Day8_cell_bkg;
		bool _EMAIL_Day8_cell_select;
		Brush _EMAIL_Day9_cell_bkg;
		bool _EMAIL_Day9_cell_select;
		Brush _EMAIL_Day10_cell_bkg;
		bool _EMAIL_Day10_cell_select;
		Brush _EMAIL_Day11_cell_bkg;
		bool _EMAIL_Day11_cell_select;
		Brush _EMAIL_Day12_cell_bkg;
		bool _EMAIL_Day12_cell_select;
		Brush _EMAIL_Day13_cell_bkg;
		bool _EMAIL_Day13_cell_select;
		Brush _EMAIL_Day14_cell_bkg;
		bool _EMAIL_Day14_cell_select;
		Brush _EMAIL_Day15_cell_bkg;
		bool _EMAIL_Day15_cell_select;
		Brush _EMAIL_Day16_cell_bkg;
		bool _EMAIL_Day16_cell_select;
		Brush _EMAIL_Day17_cell_bkg;
		bool _EMAIL_Day17_cell_select;
		Brush _EMAIL_Day18_cell_bkg;
		bool _EMAIL_Day18_cell_select;
		Brush _EMAIL_Day19_cell_bkg;
		bool _EMAIL_Day19_cell_select;
		Brush _EMAIL_Day20_cell_bkg;
		bool _EMAIL_Day20_cell_select;
		Brush _EMAIL_Day21_cell_bkg;
		bool _EMAIL_Day21_cell_select;
		Brush _EMAIL_Day22_cell_bkg;
		bool _EMAIL_Day22_cell_select;
		Brush _EMAIL_Day23_cell_bkg;
		bool _EMAIL_Day23_cell_select;
		Brush _EMAIL_Day24_cell_bkg;
		bool _EMAIL_Day24_cell_select;
		Brush _EMAIL_Day25_cell_bkg;
		bool _EMAIL_Day25_cell_select;
		Brush _EMAIL_Day26_cell_bkg;
		bool _EMAIL_Day26_cell_select;
		Brush _EMAIL_Day27_cell_bkg;
		bool _EMAIL_Day27_cell_select;
		Brush _EMAIL_Day28_cell_bkg;
		bool _EMAIL_Day28_cell_select;
		Brush _EMAIL_Day29_cell_bkg;
		bool _EMAIL_Day29_cell_select;
		Brush _EMAIL_Day30_cell_bkg;
		bool _EMAIL_Day30_cell_select;
		Brush _EMAIL_Day31_cell_bkg;
		bool _EMAIL_Day31_cell_select;

		/// <summary>
		/// The EMAIL hour pairs run Hour00 to Hour23, the same as SMS.
		/// </summary>
		Brush _EMAIL_Hour00_cell_bkg;
		bool _EMAIL_Hour00_cell_select;
		Brush _EMAIL_Hour01_cell_bkg;
		bool _EMAIL_Hour01_cell_select;
		Brush _EMAIL_Hour02_cell_bkg;
		bool _EMAIL_Hour02_cell_select;
		Brush _EMAIL_Hour03_cell_bkg;
		bool _EMAIL_Hour03_cell_select;
		Brush _EMAIL_Hour04_cell_bkg;
		bool _EMAIL_Hour04_cell_select;
		Brush _EMAIL_Hour05_cell_bkg;
		bool _EMAIL_Hour05_cell_select;
		Brush _EMAIL_Hour06_cell_bkg;
		bool _EMAIL_Hour06_cell_select;
		Brush _EMAIL_Hour07_cell_bkg;
		bool _EMAIL_Hour07_cell_select;
		Brush _EMAIL_Hour08_cell_bkg;
		bool _EMAIL_Hour08_cell_select;
		Brush _EMAIL_Hour09_cell_bkg;
		bool _EMAIL_Hour09_cell_select;
		Brush _EMAIL_Hour10_cell_bkg;
		bool _EMAIL_Hour10_cell_select;
		Brush _EMAIL_Hour11_cell_bkg;
		bool _EMAIL_Hour11_cell_select;
		Brush _EMAIL_Hour12_cell_bkg;
		bool _EMAIL_Hour12_cell_select;
		Brush _EMAIL_Hour13_cell_bkg;
		bool _EMAIL_Hour13_cell_select;
		Brush _EMAIL_Hour14_cell_bkg;
		bool _EMAIL_Hour14_cell_select;
		Brush _EMAIL_Hour15_cell_bkg;
		bool _EMAIL_Hour15_cell_select;
		Brush _EMAIL_Hour16_cell_bkg;
		bool _EMAIL_Hour16_cell_select;
		Brush _EMAIL_Hour17_cell_bkg;
		bool _EMAIL_Hour17_cell_select;
		Brush _EMAIL_Hour18_cell_bkg;
		bool _EMAIL_Hour18_cell_select;
		Brush _EMAIL_Hour19_cell_bkg;
		bool _EMAIL_Hour19_cell_select;
		Brush _EMAIL_Hour20_cell_bkg;
		bool _EMAIL_Hour20_cell_select;
		Brush _EMAIL_Hour21_cell_bkg;
		bool _EMAIL_Hour21_cell_select;
		Brush _EMAIL_Hour22_cell_bkg;
		bool _EMAIL_Hour22_cell_select;
		Brush _EMAIL_Hour23_cell_bkg;
		bool _EMAIL_Hour23_cell_select;

		ICommand _reset_EMAIL_ScheduleCmd;
		#endregion

		#region ELOG RELATED FIELDS
		/// <summary>
		/// The ELOG group has the same shape and defaults as SMS and EMAIL: a byte weekday, uint
		/// month day and hour, a command, a Visibility and 62 cell pairs.
		/// </summary>
		byte _loc_ELOG_DayOfWeek;
		uint _loc_ELOG_DayOfMonth;
		uint _loc_ELOG_Hour;
		ICommand _ELOG_SetScheduleType;
		Visibility _ELOG_add_Schedule_Visibility;

		Brush _ELOG_sunday_cell_bkg;
		bool _ELOG_sunday_cell_select;
		Brush _ELOG_monday_cell_bkg;
		bool _ELOG_monday_cell_select;
		Brush _ELOG_tuesday_cell_bkg;
		bool _ELOG_tuesday_cell_select;
		Brush _ELOG_wednesday_cell_bkg;
		bool _ELOG_wednesday_cell_select;
		Brush _ELOG_thursday_cell_bkg;
		bool _ELOG_thursday_cell_select;
		Brush _ELOG_friday_cell_bkg;
		bool _ELOG_friday_cell_select;
		Brush _ELOG_saturday_cell_bkg;
		bool _ELOG_saturday_cell_select;

		/// <summary>
		/// The ELOG month-day pairs run Day1 to Day31.
		/// </summary>
		Brush _ELOG_Day1_cell_bkg;
		bool _ELOG_Day1_cell_select;
		Brush _ELOG_Day2_cell_bkg;
		bool _ELOG_Day2_cell_select;
		Brush _ELOG_Day3_cell_bkg;
		bool _ELOG_Day3_cell_select;
		Brush _ELOG_Day4_cell_bkg;
		bool _ELOG_Day4_cell_select;
		Brush _ELOG_Day5_cell_bkg;
		bool _ELOG_Day5_cell_select;
		Brush _ELOG_Day6_cell_bkg;
		bool _ELOG_Day6_cell_select;
		Brush _ELOG_Day7_cell_bkg;
		bool _ELOG_Day7_cell_select;
		Brush _ELOG_Day8_cell_bkg;
		bool _ELOG_Day8_cell_select;
		Brush _ELOG_Day9_cell_bkg;
		bool _ELOG_Day9_cell_select;
		Brush _ELOG_Day10_cell_bkg;
		bool _ELOG_Day10_cell_select;
		Brush _ELOG_Day11_cell_bkg;
		bool _ELOG_Day11_cell_select;
		Brush _ELOG_Day12_cell_bkg;
		bool _ELOG_Day12_cell_select;
		Brush _ELOG_Day13_cell_bkg;
		bool _ELOG_Day13_cell_select;
		Brush _ELOG_Day14_cell_bkg;
		bool _ELOG_Day14_cell_select;
		Brush _ELOG_Day15_cell_bkg;
		bool _ELOG_Day15_cell_select;
		Brush _ELOG_Day16_cell_bkg;
		bool _ELOG_Day16_cell_select;
		Brush _ELOG_Day17_cell_bkg;
		bool _ELOG_Day17_cell_select;
		Brush _ELOG_Day18_cell_bkg;
		bool _ELOG_Day18_cell_select;
		Brush _ELOG_Day19_cell_bkg;
		bool _ELOG_Day19_cell_select;
		Brush _ELOG_Day20_cell_bkg;
		bool _ELOG_Day20_cell_select;
		Brush _ELOG_Day21_cell_bkg;
		bool _ELOG_Day21_cell_select;
		Brush _ELOG_Day22_cell_bkg;
		bool _ELOG_Day22_cell_select;
		Brush _ELOG_Day23_cell_bkg;
		bool _ELOG_Day23_cell_select;
		Brush _ELOG_Day24_cell_bkg;
		bool _ELOG_Day24_cell_select;
		Brush _ELOG_Day25_cell_bkg;
		bool _ELOG_Day25_cell_select;
		Brush _ELOG_Day26_cell_bkg;
		bool _ELOG_Day26_cell_select;
		Brush _ELOG_Day27_cell_bkg;
		bool _ELOG_Day27_cell_select;
		Brush _ELOG_Day28_cell_bkg;
		bool _ELOG_Day28_cell_select;
		Brush _ELOG_Day29_cell_bkg;
		bool _ELOG_Day29_cell_select;
		Brush _ELOG_Day30_cell_bkg;
		bool _ELOG_Day30_cell_select;
		Brush _ELOG_Day31_cell_bkg;
		bool _ELOG_Day31_cell_select;

		/// <summary>
		/// The ELOG hour pairs run Hour00 to Hour23.
		/// </summary>
		Brush _ELOG_Hour00_cell_bkg;
		bool _ELOG_Hour00_cell_select;
		Brush _ELOG_Hour01_cell_bkg;
		bool _ELOG_Hour01_cell_select;
		Brush _ELOG_Hour02_cell_bkg;
		bool _ELOG_Hour02_cell_select;
		Brush _ELOG_Hour03_cell_bkg;
		bool _ELOG_Hour03_cell_select;
		Brush _ELOG_Hour04_cell_bkg;
		bool _ELOG_Hour04_cell_select;
		Brush _ELOG_Hour05_cell_bkg;
		bool _ELOG_Hour05_cell_select;
		Brush _ELOG_Hour06_cell_bkg;
		bool _ELOG_Hour06_cell_select;
		Brush _ELOG_Hour07_cell_bkg;
		bool _ELOG_Hour07_cell_select;
		Brush _ELOG_Hour08_cell_bkg;
		bool _ELOG_Hour08_cell_select;
		Brush _ELOG_Hour09_cell_bkg;
		bool _ELOG_Hour09_cell_select;
		Brush _ELOG_Hour10_cell_bkg;
		bool _ELOG_Hour10_cell_select;
		Brush _ELOG_Hour11_cell_bkg;
		bool _ELOG_Hour11_cell_select;
		Brush _ELOG_Hour12_cell_bkg;
		bool _ELOG_Hour12_cell_select;
		Brush _ELOG_Hour13_cell_bkg;
		bool _ELOG_Hour13_cell_select;
		Brush _ELOG_Hour14_cell_bkg;
		bool _ELOG_Hour14_cell_select;
		Brush _ELOG_Hour15_cell_bkg;
		bool _ELOG_Hour15_cell_select;
		Brush _ELOG_Hour16_cell_bkg;
		bool _ELOG_Hour16_cell_select;
		Brush _ELOG_Hour17_cell_bkg;
		bool _ELOG_Hour17_cell_select;
		Brush _ELOG_Hour18_cell_bkg;
		bool _ELOG_Hour18_cell_select;
		Brush _ELOG_Hour19_cell_bkg;
		bool _ELOG_Hour19_cell_select;
		Brush _ELOG_Hour20_cell_bkg;
		bool _ELOG_Hour20_cell_select;
		Brush _ELOG_Hour21_cell_bkg;
		bool _ELOG_Hour21_cell_select;
		Brush _ELOG_Hour22_cell_bkg;
		bool _ELOG_Hour22_cell_select;
		Brush _ELOG_Hour23_cell_bkg;
		bool _ELOG_Hour23_cell_select;

		ICommand _reset_ELOG_ScheduleCmd;
		#endregion

		#region FTP RELATED FIELDS
		/// <summary>
		/// FTP is the fourth grid with the same layout. Across the four grids there are 4 × 62 =
		/// 248 Brush/bool pairs, which is 496 cell fields in total.
		/// </summary>
		byte _loc_FTP_DayOfWeek;
		uint _loc_FTP_DayOfMonth;
		uint _loc_FTP_Hour;
		ICommand _FTP_SetScheduleType;
		Visibility _FTP_add_Schedule_Visibility;

		Brush _FTP_sunday_cell_bkg;
		bool _FTP_sunday_cell_select;
		Brush _FTP_monday_cell_bkg;
		bool _FTP_monday_cell_select;
		Brush _FTP_tuesday_cell_bkg;
		bool _FTP_tuesday_cell_select;
		Brush _FTP_wednesday_cell_bkg;
		bool _FTP_wednesday_cell_select;
		Brush _FTP_thursday_cell_bkg;
		bool _FTP_thursday_cell_select;
		Brush _FTP_friday_cell_bkg;
		bool _FTP_friday_cell_select;
		Brush _FTP_saturday_cell_bkg;
		bool _FTP_saturday_cell_select;

		/// <summary>
		/// The FTP month-day pairs run Day1 to Day31.
		/// </summary>
		Brush _FTP_Day1_cell_bkg;
		bool _FTP_Day1_cell_select;
		Brush _FTP_Day2_cell_bkg;
		bool _FTP_Day2_cell_select;
		Brush _FTP_Day3_cell_bkg;
		bool _FTP_Day3_cell_select;
		Brush _FTP_Day4_cell_bkg;
		bool _FTP_Day4_cell_select;
		Brush _FTP_Day5_cell_bkg;
		bool _FTP_Day5_cell_select;
		Brush _FTP_Day6_cell_bkg;
		bool _FTP_Day6_cell_select;
		Brush _FTP_Day7_cell_bkg;
		bool _FTP_Day7_cell_select;
		Brush _FTP_Day8_cell_bkg;
		bool _FTP_Day8_cell_select;
		Brush _FTP_Day9_cell_bkg;
		bool _FTP_Day9_cell_select;
		Brush _FTP_Day10_cell_bkg;
		bool _FTP_Day10_cell_select;
		Brush _FTP_Day11_cell_bkg;
		bool _FTP_Day11_cell_select;
		Brush _FTP_Day12_cell_bkg;
		bool _FTP_Day12_cell_select;
		Brush _FTP_Day13_cell_bkg;
		bool _FTP_Day13_cell_select;
		Brush _FTP_Day14_cell_bkg;
		bool _FTP_Day14_cell_select;
		Brush _FTP_Day15_cell_bkg;
		bool _FTP_Day15_cell_select;
		Brush _FTP_Day16_cell_bkg;
		bool _FTP_Day16_cell_select;
		Brush _FTP_Day17_cell_bkg;
		bool _FTP_Day17_cell_select;
		Brush _FTP_Day18_cell_bkg;
		bool _FTP_Day18_cell_select;
		Brush _FTP_Day19_cell_bkg;
		bool _FTP_Day19_cell_select;
		Brush _FTP_Day20_cell_bkg;
		bool _FTP_Day20_cell_select;
		Brush _FTP_Day21_cell_bkg;
		bool _FTP_Day21_cell_select;
		Brush _FTP_Day22_cell_bkg;
		bool _FTP_Day22_cell_select;
		Brush _FTP_Day23_cell_bkg;
		bool _FTP_Day23_cell_select;
		Brush _FTP_Day24_cell_bkg;
		bool _FTP_Day24_cell_select;
		Brush _FTP_Day25_cell_bkg;
		bool _FTP_Day25_cell_select;
		Brush _FTP_Day26_cell_bkg;
		bool _FTP_Day26_cell_select;
		Brush _FTP_Day27_cell_bkg;
		bool _FTP_Day27_cell_select;
		Brush _FTP_Day28_cell_bkg;
		bool _FTP_Day28_cell_select;
		Brush _FTP_Day29_cell_bkg;
		bool _FTP_Day29_cell_select;
		Brush _FTP_Day30_cell_bkg;
		bool _FTP_Day30_cell_select;
		Brush _FTP_Day31_cell_bkg;
		bool _FTP_Day31_cell_select;

		/// <summary>
		/// The FTP hour pairs run Hour00 to Hour23.
		/// </summary>
		Brush _FTP_Hour00_cell_bkg;
		bool _FTP_Hour00_cell_select;
		Brush _FTP_Hour01_cell_bkg;
		bool _FTP_Hour01_cell_select;
		Brush _FTP_Hour02_cell_bkg;
		bool _FTP_Hour02_cell_select;
		Brush _FTP_Hour03_cell_bkg;
		bool _FTP_Hour03_cell_select;
		Brush _FTP_Hour04_cell_bkg;
		bool _FTP_Hour04_cell_select;
		Brush _FTP_Hour05_cell_bkg;
		bool _FTP_Hour05_cell_select;
		Brush _FTP_Hour06_cell_bkg;
		bool _FTP_Hour06_cell_select;
		Brush _FTP_Hour07_cell_bkg;
		bool _FTP_Hour07_cell_select;
		Brush _FTP_Hour08_cell_bkg;
		bool _FTP_Hour08_cell_select;
		Brush _FTP_Hour09_cell_bkg;
		bool _FTP_Hour09_cell_select;
		Brush _FTP_Hour10_cell_bkg;
		bool _FTP_Hour10_cell_select;
		Brush _FTP_Hour11_cell_bkg;
		bool _FTP_Hour11_cell_select;
		Brush _FTP_Hour12_cell_bkg;
		bool _FTP_Hour12_cell_select;
		Brush _FTP_Hour13_cell_bkg;
		bool _FTP_Hour13_cell_select;
		Brush _FTP_Hour14_cell_bkg;
		bool _FTP_Hour14_cell_select;
		Brush _FTP_Hour15_cell_bkg;
		bool _FTP_Hour15_cell_select;
		Brush _FTP_Hour16_cell_bkg;
		bool _FTP_Hour16_cell_select;
		Brush _FTP_Hour17_cell_bkg;
		bool _FTP_Hour17_cell_select;
		Brush _FTP_Hour18_cell_bkg;
		bool _FTP_Hour18_cell_select;
		Brush _FTP_Hour19_cell_bkg;
		bool _FTP_Hour19_cell_select;
		Brush _FTP_Hour20_cell_bkg;
		bool _FTP_Hour20_cell_select;
		Brush _FTP_Hour21_cell_bkg;
		bool _FTP_Hour21_cell_select;
		Brush _FTP_Hour22_cell_bkg;
		bool _FTP_Hour22_cell_select;
		Brush _FTP_Hour23_cell_bkg;
		bool _FTP_Hour23_cell_select;

		/// <summary>
		/// Starts null, like the reset commands of the other three grids.
		/// </summary>
		ICommand _reset_FTP_ScheduleCmd;
		#endregion

		#region GSM CONFIG RELATED FIELDS
		/// <summary>
		/// The new, save-as and save configuration commands start null.
		/// </summary>
		ICommand _gsm_newUserConfig;
		ICommand _gsm_saveAsUserConfig;
		ICommand _gsm_saveUserConfig;
		/// <summary>
		/// The file name starts null and the background Brush starts null, so there is no file name
		/// and no brush until they are assigned.
		/// </summary>
		string _openedFileName;
		Brush _fileNameBackground;
		
		/// <summary>
		/// Starts false, so saving stays off until this flag is set to true.
		/// </summary>
		bool _saveFileEnabled;
		ICommand _gsm_loadUserConfig;


		/// <summary>
		/// Starts null, with no image path or name until assigned.
		/// </summary>
		string _connectionImage;
		ICommand _gsmConnectCmd;
		/// <summary>
		/// The connected flag starts false and the mode byte starts 0.
		/// </summary>
		bool _gsm_Connected;
		byte _gsm_Mode;
		/// <summary>
		/// Both the positive and the Neg Visibility default to Visible. Until they are assigned,
		/// the connected and not-connected values read as Visible together rather than as
		/// opposites.
		/// </summary>
		Visibility _gsm_ConnectedVis;
		Visibility _gsm_ConnectedVisNeg;
		#endregion
		/// <summary>
		/// Starts null.
		/// </summary>
		ICommand _downloadPar_cmd;
		/// <summary>
		/// This pair has the same default as the connection pair: both start Visible until they are
		/// assigned.
		/// </summary>
		Visibility _downloadBarVisNeg;
		Visibility _downloadBarVis;
		/// <summary>
		/// The flag starts false while the Visibility defaults to Visible. Until they are assigned,
		/// the two therefore disagree: one reads as off and the other as shown.
		/// </summary>
		bool _prefixEnabled;
		Visibility _prefixVis;
		/// <summary>
		/// This pair has the same mismatch as the prefix pair: the flag starts false and the
		/// Visibility starts Visible.
		/// </summary>
		bool _dataTabEnabled;
		Visibility _dataTabVisibility;
		/// <summary>
		/// The loading Visibility starts Visible and the message starts null. Until they are
		/// assigned, a visible value sits alongside a null message.
		/// </summary>
		Visibility _loadingVisibility;
		string _loadingMessage;
		/// <summary>
		/// The counter is a byte, so its range is 0 to 255. In C#'s default unchecked context,
		/// incrementing it at 255 wraps it to 0 with no exception.
		/// </summary>
		byte _par_read_counter;
		/// <summary>
		/// The index and the maximum are doubles. Any division of one by the other never throws.
		/// For example, 5 / 0 gives positive Infinity and 0 / 0 gives NaN, and both start at 0.
		/// </summary>
		double _par_read_index;
		double _par_read_maxindex;
		/// <summary>
		/// Starts null, like every other command in this file.
		/// </summary>
		ICommand _uploadParamFile_Cmd;

		#endregion
	}
}
