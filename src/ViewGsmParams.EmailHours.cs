/*
 * Backs a schedule grid of day-of-month and hour cells with bindable WPF properties, where each
 * cell's selection flag drives both its background brush and one bit of a packed 32-bit mask.
 * Selecting a day cell ORs bit (day − 1) into Loc_EMAIL_DayOfMonth, and selecting an hour cell ORs
 * bit (hour) into Loc_EMAIL_Hour. Deselecting ANDs that bit away and repaints the cell in its
 * resting color. EMAIL_HoursClear resets the hour cells, and EMAIL_SetScheduleHour then switches
 * on the cells whose bits are set in a mask and stores that mask in EMAIL_Schedule.Hours. Because
 * that method only switches cells on, a full reload needs the clear to run first. Each setter
 * raises OnPropertyChanged only when its stored value actually changes.
 */
using System.Windows.Media;

namespace MC406_user_interface
{
  public partial class ViewGsmParams : ObservableObject
  {
    // Day 29 cell bk color
    public Brush EMAIL_Day29_cell_bkg
    {
      get { return _EMAIL_Day29_cell_bkg; }
      set
      {
        // Brush does not overload equality, so this is a reference check. Assigning a newly built
        // SolidColorBrush always counts as a change and raises the notification, even if its color
        // matches the current brush.
        if (value != _EMAIL_Day29_cell_bkg)
        {
          _EMAIL_Day29_cell_bkg = value;
          OnPropertyChanged("EMAIL_Day29_cell_bkg");
        }
      }
    }

    // Day 29 cell selected
    public bool EMAIL_Day29_cell_select
    {
      get { return _EMAIL_Day29_cell_select; }
      set
      {
        // The guard makes a repeated assignment of the same state a no-op. The mask bit is only
        // touched on a real false-to-true or true-to-false transition, so a redundant set cannot
        // resync Loc_EMAIL_DayOfMonth.
        if (value != _EMAIL_Day29_cell_select)
        {
          // The backing field is stored before the brush and mask are updated, so anything
          // reacting to the nested EMAIL_Day29_cell_bkg notification already reads the new
          // selection state.
          _EMAIL_Day29_cell_select = value;
          if (value == false)
          {
            // Day 29's resting color is light gray (ARGB 255,240,240,240) rather than the white
            // used by days 30 and 31 below.
            EMAIL_Day29_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // Day N maps to bit N − 1. 0xEFFFFFFF is the complement of 0x10000000, so this clears
            // bit 28 and leaves every other day's bit untouched.
            Loc_EMAIL_DayOfMonth &= 0xEFFFFFFF;
          }
          else if (value == true)
          {
            EMAIL_Day29_cell_bkg = Brushes.LightBlue;
            // Sets bit 28. For example, a mask of 0x00000001 (day 1 only) becomes 0x10000001.
            Loc_EMAIL_DayOfMonth |= 0x10000000;
          }
          // The selection change is announced after the brush and mask updates, so bound views see
          // the flag and the color already consistent.
          OnPropertyChanged("EMAIL_Day29_cell_select");
        }
      }
    }

    // Day 30 cell bk color
    public Brush EMAIL_Day30_cell_bkg
    {
      get { return _EMAIL_Day30_cell_bkg; }
      set
      {
        // Same reference comparison as the day 29 brush. Brushes.White and Brushes.LightBlue are
        // static properties, so reassigning them may not register as a change.
        if (value != _EMAIL_Day30_cell_bkg)
        {
          _EMAIL_Day30_cell_bkg = value;
          OnPropertyChanged("EMAIL_Day30_cell_bkg");
        }
      }
    }

    // Day 30 cell selected
    public bool EMAIL_Day30_cell_select
    {
      get { return _EMAIL_Day30_cell_select; }
      set
      {
        if (value != _EMAIL_Day30_cell_select)
        {
          _EMAIL_Day30_cell_select = value;
          if (value == false)
          {
            // Day 30 returns to white when deselected.
            EMAIL_Day30_cell_bkg = Brushes.White;
            // Clears bit 29 (0xDFFFFFFF = ~0x20000000).
            Loc_EMAIL_DayOfMonth &= 0xDFFFFFFF;
          }
          else if (value == true)
          {
            EMAIL_Day30_cell_bkg = Brushes.LightBlue;
            // Sets bit 29. With day 29 also selected, the top bits read 0x30000000.
            Loc_EMAIL_DayOfMonth |= 0x20000000;
          }
          OnPropertyChanged("EMAIL_Day30_cell_select");
        }
      }
    }

    // Day 31 cell bk color
    public Brush EMAIL_Day31_cell_bkg
    {
      get { return _EMAIL_Day31_cell_bkg; }
      set
      {
        if (value != _EMAIL_Day31_cell_bkg)
        {
          _EMAIL_Day31_cell_bkg = value;
          OnPropertyChanged("EMAIL_Day31_cell_bkg");
        }
      }
    }

    // Day 31 cell selected
    public bool EMAIL_Day31_cell_select
    {
      get { return _EMAIL_Day31_cell_select; }
      set
      {
        // As with the other cells, an unchanged value skips the brush, the mask and the
        // notification entirely.
        if (value != _EMAIL_Day31_cell_select)
        {
          _EMAIL_Day31_cell_select = value;
          if (value == false)
          {
            EMAIL_Day31_cell_bkg = Brushes.White;
            // 0xBFFFFFFF = ~0x40000000 clears bit 30, the highest day bit. Bit 31 is never written
            // by these day cells.
            Loc_EMAIL_DayOfMonth &= 0xBFFFFFFF;
          }
          else if (value == true)
          {
            EMAIL_Day31_cell_bkg = Brushes.LightBlue;
            // Selecting days 29, 30 and 31 together gives 0x70000000 in the top bits.
            Loc_EMAIL_DayOfMonth |= 0x40000000;
          }
          OnPropertyChanged("EMAIL_Day31_cell_select");
        }
      }
    }

    // Set email shedule hours on GUI
    private void EMAIL_SetScheduleHour(uint value)
    {
      // Tests bits 0–23 one by one and selects hour cell N when bit N is set. Each select setter
      // then colors the cell and ORs the same bit into Loc_EMAIL_Hour. A cell whose bit is 0 is
      // left as it is, so a cell that was already selected stays selected. Example: value
      // 0x00000105 has bits 0, 2 and 8 set, so hours 00, 02 and 08 light up.
      if ((value & 0x00000001) == 0x00000001) EMAIL_Hour00_cell_select = true;
      if ((value & 0x00000002) == 0x00000002) EMAIL_Hour01_cell_select = true;
      if ((value & 0x00000004) == 0x00000004) EMAIL_Hour02_cell_select = true;
      if ((value & 0x00000008) == 0x00000008) EMAIL_Hour03_cell_select = true;
      if ((value & 0x00000010) == 0x00000010) EMAIL_Hour04_cell_select = true;
      if ((value & 0x00000020) == 0x00000020) EMAIL_Hour05_cell_select = true;
      if ((value & 0x00000040) == 0x00000040) EMAIL_Hour06_cell_select = true;
      if ((value & 0x00000080) == 0x00000080) EMAIL_Hour07_cell_select = true;
      if ((value & 0x00000100) == 0x00000100) EMAIL_Hour08_cell_select = true;
      if ((value & 0x00000200) == 0x00000200) EMAIL_Hour09_cell_select = true;
      if ((value & 0x00000400) == 0x00000400) EMAIL_Hour10_cell_select = true;
      if ((value & 0x00000800) == 0x00000800) EMAIL_Hour11_cell_select = true;
      // Bit 12 (0x00001000) selects hour 12. Bits are indexed from hour 00, not from 1 as the day
      // bits effectively are.
      if ((value & 0x00001000) == 0x00001000) EMAIL_Hour12_cell_select = true;
      if ((value & 0x00002000) == 0x00002000) EMAIL_Hour13_cell_select = true;
      if ((value & 0x00004000) == 0x00004000) EMAIL_Hour14_cell_select = true;
      if ((value & 0x00008000) == 0x00008000) EMAIL_Hour15_cell_select = true;
      if ((value & 0x00010000) == 0x00010000) EMAIL_Hour16_cell_select = true;
      if ((value & 0x00020000) == 0x00020000) EMAIL_Hour17_cell_select = true;
      if ((value & 0x00040000) == 0x00040000) EMAIL_Hour18_cell_select = true;
      if ((value & 0x00080000) == 0x00080000) EMAIL_Hour19_cell_select = true;
      if ((value & 0x00100000) == 0x00100000) EMAIL_Hour20_cell_select = true;
      if ((value & 0x00200000) == 0x00200000) EMAIL_Hour21_cell_select = true;
      if ((value & 0x00400000) == 0x00400000) EMAIL_Hour22_cell_select = true;
      // Bit 23 is the last hour tested. Bits 24–31 of value select no cell but still reach
      // EMAIL_Schedule.Hours below.
      if ((value & 0x00800000) == 0x00800000) EMAIL_Hour23_cell_select = true;
      // The whole value is stored unmasked, after the cells have been set.
      EMAIL_Schedule.Hours = value;
      // FileNameBackground turns yellow on every call, whatever bits were set, including when
      // value is 0.
      FileNameBackground = Brushes.Yellow;
    }
    // Clear email hours table
    private void EMAIL_HoursClear()
    {
      // Deselects all 24 hour cells, writing each resting brush explicitly before clearing the
      // flag. The brush goes first because a select setter only repaints on a real change, so a
      // cell that was already unselected would otherwise keep whatever brush it had. Hours 00, 02,
      // 05, 07, 08, 10, 13, 15, 16, 18, 21 and 23 get light gray, and the rest get white. For
      // hours 00–17 this matches the color each select setter writes on deselection.
      EMAIL_Hour00_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      // Clearing a selected cell also removes its bit from Loc_EMAIL_Hour. An already unselected
      // cell leaves the mask alone, so only bits whose cells were on get reset here.
      EMAIL_Hour00_cell_select = false;
      EMAIL_Hour02_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour02_cell_select = false;
      EMAIL_Hour05_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour05_cell_select = false;
      EMAIL_Hour07_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour07_cell_select = false;
      EMAIL_Hour08_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour08_cell_select = false;
      EMAIL_Hour10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour10_cell_select = false;
      EMAIL_Hour13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour13_cell_select = false;
      EMAIL_Hour15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour15_cell_select = false;
      EMAIL_Hour16_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour16_cell_select = false;
      EMAIL_Hour18_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour18_cell_select = false;
      EMAIL_Hour21_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour21_cell_select = false;
      EMAIL_Hour23_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
      EMAIL_Hour23_cell_select = false;
      // The white-resting hours are handled in a second block. The split does not change the
      // result, since each cell is set independently.
      EMAIL_Hour01_cell_bkg = Brushes.White;
      EMAIL_Hour01_cell_select = false;
      EMAIL_Hour03_cell_bkg = Brushes.White;
      EMAIL_Hour03_cell_select = false;
      EMAIL_Hour04_cell_bkg = Brushes.White;
      EMAIL_Hour04_cell_select = false;
      EMAIL_Hour06_cell_bkg = Brushes.White;
      EMAIL_Hour06_cell_select = false;
      EMAIL_Hour09_cell_bkg = Brushes.White;
      EMAIL_Hour09_cell_select = false;
      EMAIL_Hour11_cell_bkg = Brushes.White;
      EMAIL_Hour11_cell_select = false;
      EMAIL_Hour12_cell_bkg = Brushes.White;
      EMAIL_Hour12_cell_select = false;
      EMAIL_Hour14_cell_bkg = Brushes.White;
      EMAIL_Hour14_cell_select = false;
      EMAIL_Hour17_cell_bkg = Brushes.White;
      EMAIL_Hour17_cell_select = false;
      EMAIL_Hour19_cell_bkg = Brushes.White;
      EMAIL_Hour19_cell_select = false;
      EMAIL_Hour20_cell_bkg = Brushes.White;
      EMAIL_Hour20_cell_select = false;
      EMAIL_Hour22_cell_bkg = Brushes.White;
      EMAIL_Hour22_cell_select = false;
    }

    // Hour00 cell bk color
    public Brush EMAIL_Hour00_cell_bkg
    {
      get { return _EMAIL_Hour00_cell_bkg; }
      set
      {
        // Reference comparison as with the day brushes. The light gray brushes are built fresh on
        // each assignment, so they always notify.
        if (value != _EMAIL_Hour00_cell_bkg)
        {
          _EMAIL_Hour00_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour00_cell_bkg");
        }
      }
    }
    // Hour00 cell selected
    public bool EMAIL_Hour00_cell_select
    {
      get { return _EMAIL_Hour00_cell_select; }
      set
      {
        // Only a real change in selection updates the brush and Loc_EMAIL_Hour.
        if (value != _EMAIL_Hour00_cell_select)
        {
          _EMAIL_Hour00_cell_select = value;
          if (value == false)
          {
            // Hour 00 rests on light gray.
            EMAIL_Hour00_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // 0xFFFFFFFE = ~0x00000001, so only bit 0 is cleared.
            Loc_EMAIL_Hour &= 0xFFFFFFFE;
          }
          else if (value == true)
          {
            EMAIL_Hour00_cell_bkg = Brushes.LightBlue;
            // Hour N maps to bit N, so hour 00 is the lowest bit. An empty mask 0x00000000 becomes
            // 0x00000001.
            Loc_EMAIL_Hour |= 0x00000001;
          }
          OnPropertyChanged("EMAIL_Hour00_cell_select");
        }
      }
    }

    // Hour01 cell bk color
    public Brush EMAIL_Hour01_cell_bkg
    {
      get { return _EMAIL_Hour01_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour01_cell_bkg)
        {
          _EMAIL_Hour01_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour01_cell_bkg");
        }
      }
    }
    // Hour01 cell selected
    public bool EMAIL_Hour01_cell_select
    {
      get { return _EMAIL_Hour01_cell_select; }
      set
      {
        if (value != _EMAIL_Hour01_cell_select)
        {
          _EMAIL_Hour01_cell_select = value;
          if (value == false)
          {
            // Hour 01 rests on white, not the gray of hour 00.
            EMAIL_Hour01_cell_bkg = Brushes.White;
            // Clears bit 1 (~0x00000002).
            Loc_EMAIL_Hour &= 0xFFFFFFFD;
          }
          else if (value == true)
          {
            EMAIL_Hour01_cell_bkg = Brushes.LightBlue;
            // With hour 00 already selected, the mask goes from 0x00000001 to 0x00000003.
            Loc_EMAIL_Hour |= 0x00000002;
          }
          OnPropertyChanged("EMAIL_Hour01_cell_select");
        }
      }
    }

    // Hour02 cell bk color
    public Brush EMAIL_Hour02_cell_bkg
    {
      get { return _EMAIL_Hour02_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour02_cell_bkg)
        {
          _EMAIL_Hour02_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour02_cell_bkg");
        }
      }
    }
    // Hour02 cell selected
    public bool EMAIL_Hour02_cell_select
    {
      get { return _EMAIL_Hour02_cell_select; }
      set
      {
        if (value != _EMAIL_Hour02_cell_select)
        {
          _EMAIL_Hour02_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour02_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // Clears bit 2, so 0x00000007 (hours 00–02) becomes 0x00000003.
            Loc_EMAIL_Hour &= 0xFFFFFFFB;
          }
          else if (value == true)
          {
            EMAIL_Hour02_cell_bkg = Brushes.LightBlue;
            // Hour 02 is bit 2, value 4.
            Loc_EMAIL_Hour |= 0x00000004;
          }
          OnPropertyChanged("EMAIL_Hour02_cell_select");
        }
      }
    }

    // Hour03 cell bk color
    public Brush EMAIL_Hour03_cell_bkg
    {
      get { return _EMAIL_Hour03_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour03_cell_bkg)
        {
          _EMAIL_Hour03_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour03_cell_bkg");
        }
      }
    }
    // Hour03 cell selected
    public bool EMAIL_Hour03_cell_select
    {
      get { return _EMAIL_Hour03_cell_select; }
      set
      {
        if (value != _EMAIL_Hour03_cell_select)
        {
          _EMAIL_Hour03_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour03_cell_bkg = Brushes.White;
            // Clears bit 3 (0xFFFFFFF7 = ~0x00000008).
            Loc_EMAIL_Hour &= 0xFFFFFFF7;
          }
          else if (value == true)
          {
            EMAIL_Hour03_cell_bkg = Brushes.LightBlue;
            // Hour 03 is bit 3, value 8. Hours 00–03 together give 0x0000000F.
            Loc_EMAIL_Hour |= 0x00000008;
          }
          OnPropertyChanged("EMAIL_Hour03_cell_select");
        }
      }
    }

    // Hour04 cell bk color
    public Brush EMAIL_Hour04_cell_bkg
    {
      get { return _EMAIL_Hour04_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour04_cell_bkg)
        {
          _EMAIL_Hour04_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour04_cell_bkg");
        }
      }
    }
    // Hour04 cell selected
    public bool EMAIL_Hour04_cell_select
    {
      get { return _EMAIL_Hour04_cell_select; }
      set
      {
        if (value != _EMAIL_Hour04_cell_select)
        {
          _EMAIL_Hour04_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour04_cell_bkg = Brushes.White;
            // Clears bit 4 (~0x10).
            Loc_EMAIL_Hour &= 0xFFFFFFEF;
          }
          else if (value == true)
          {
            EMAIL_Hour04_cell_bkg = Brushes.LightBlue;
            // Hour 04 is 0x10, i.e. 16.
            Loc_EMAIL_Hour |= 0x00000010;
          }
          OnPropertyChanged("EMAIL_Hour04_cell_select");
        }
      }
    }

    // Hour05 cell bk color
    public Brush EMAIL_Hour05_cell_bkg
    {
      get { return _EMAIL_Hour05_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour05_cell_bkg)
        {
          _EMAIL_Hour05_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour05_cell_bkg");
        }
      }
    }
    // Hour05 cell selected
    public bool EMAIL_Hour05_cell_select
    {
      get { return _EMAIL_Hour05_cell_select; }
      set
      {
        if (value != _EMAIL_Hour05_cell_select)
        {
          _EMAIL_Hour05_cell_select = value;
          if (value == false)
          {
            // Hour 05 returns to light gray, like hours 00 and 02.
            EMAIL_Hour05_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // Clears bit 5 (0x20 = 32).
            Loc_EMAIL_Hour &= 0xFFFFFFDF;
          }
          else if (value == true)
          {
            EMAIL_Hour05_cell_bkg = Brushes.LightBlue;
            Loc_EMAIL_Hour |= 0x00000020;
          }
          OnPropertyChanged("EMAIL_Hour05_cell_select");
        }
      }
    }

    // Hour06 cell bk color
    public Brush EMAIL_Hour06_cell_bkg
    {
      get { return _EMAIL_Hour06_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour06_cell_bkg)
        {
          _EMAIL_Hour06_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour06_cell_bkg");
        }
      }
    }
    // Hour06 cell selected
    public bool EMAIL_Hour06_cell_select
    {
      get { return _EMAIL_Hour06_cell_select; }
      set
      {
        if (value != _EMAIL_Hour06_cell_select)
        {
          _EMAIL_Hour06_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour06_cell_bkg = Brushes.White;
            // Clears bit 6 (~0x40).
            Loc_EMAIL_Hour &= 0xFFFFFFBF;
          }
          else if (value == true)
          {
            EMAIL_Hour06_cell_bkg = Brushes.LightBlue;
            Loc_EMAIL_Hour |= 0x00000040;
          }
          OnPropertyChanged("EMAIL_Hour06_cell_select");
        }
      }
    }

    // Hour07 cell bk color
    public Brush EMAIL_Hour07_cell_bkg
    {
      get { return _EMAIL_Hour07_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour07_cell_bkg)
        {
          _EMAIL_Hour07_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour07_cell_bkg");
        }
      }
    }
    // Hour07 cell selected
    public bool EMAIL_Hour07_cell_select
    {
      get { return _EMAIL_Hour07_cell_select; }
      set
      {
        if (value != _EMAIL_Hour07_cell_select)
        {
          _EMAIL_Hour07_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour07_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // 0xFFFFFF7F masks off bit 7, the top bit of the lowest byte.
            Loc_EMAIL_Hour &= 0xFFFFFF7F;
          }
          else if (value == true)
          {
            EMAIL_Hour07_cell_bkg = Brushes.LightBlue;
            // With hours 00–07 all selected, the mask is 0x000000FF.
            Loc_EMAIL_Hour |= 0x00000080;
          }
          OnPropertyChanged("EMAIL_Hour07_cell_select");
        }
      }
    }

    // Hour08 cell bk color
    public Brush EMAIL_Hour08_cell_bkg
    {
      get { return _EMAIL_Hour08_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour08_cell_bkg)
        {
          _EMAIL_Hour08_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour08_cell_bkg");
        }
      }
    }
    // Hour08 cell selected
    public bool EMAIL_Hour08_cell_select
    {
      get { return _EMAIL_Hour08_cell_select; }
      set
      {
        if (value != _EMAIL_Hour08_cell_select)
        {
          _EMAIL_Hour08_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour08_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // Clears bit 8, the first hour in the second byte (0x100 = 256).
            Loc_EMAIL_Hour &= 0xFFFFFEFF;
          }
          else if (value == true)
          {
            EMAIL_Hour08_cell_bkg = Brushes.LightBlue;
            Loc_EMAIL_Hour |= 0x00000100;
          }
          OnPropertyChanged("EMAIL_Hour08_cell_select");
        }
      }
    }

    // Hour09 cell bk color
    public Brush EMAIL_Hour09_cell_bkg
    {
      get { return _EMAIL_Hour09_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour09_cell_bkg)
        {
          _EMAIL_Hour09_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour09_cell_bkg");
        }
      }
    }
    // Hour09 cell selected
    public bool EMAIL_Hour09_cell_select
    {
      get { return _EMAIL_Hour09_cell_select; }
      set
      {
        if (value != _EMAIL_Hour09_cell_select)
        {
          _EMAIL_Hour09_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour09_cell_bkg = Brushes.White;
            // Clears bit 9 (~0x200).
            Loc_EMAIL_Hour &= 0xFFFFFDFF;
          }
          else if (value == true)
          {
            EMAIL_Hour09_cell_bkg = Brushes.LightBlue;
            // Hours 08 and 09 together contribute 0x00000300.
            Loc_EMAIL_Hour |= 0x00000200;
          }
          OnPropertyChanged("EMAIL_Hour09_cell_select");
        }
      }
    }

    // Hour10 cell bk color
    public Brush EMAIL_Hour10_cell_bkg
    {
      get { return _EMAIL_Hour10_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour10_cell_bkg)
        {
          _EMAIL_Hour10_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour10_cell_bkg");
        }
      }
    }
    // Hour10 cell selected
    public bool EMAIL_Hour10_cell_select
    {
      get { return _EMAIL_Hour10_cell_select; }
      set
      {
        if (value != _EMAIL_Hour10_cell_select)
        {
          _EMAIL_Hour10_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour10_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // Clears bit 10 (0x400 = 1024).
            Loc_EMAIL_Hour &= 0xFFFFFBFF;
          }
          else if (value == true)
          {
            EMAIL_Hour10_cell_bkg = Brushes.LightBlue;
            Loc_EMAIL_Hour |= 0x00000400;
          }
          OnPropertyChanged("EMAIL_Hour10_cell_select");
        }
      }
    }

    // Hour11 cell bk color
    public Brush EMAIL_Hour11_cell_bkg
    {
      get { return _EMAIL_Hour11_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour11_cell_bkg)
        {
          _EMAIL_Hour11_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour11_cell_bkg");
        }
      }
    }
    // Hour11 cell selected
    public bool EMAIL_Hour11_cell_select
    {
      get { return _EMAIL_Hour11_cell_select; }
      set
      {
        if (value != _EMAIL_Hour11_cell_select)
        {
          _EMAIL_Hour11_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour11_cell_bkg = Brushes.White;
            // Clears bit 11. Hours 08–11 together are 0x00000F00.
            Loc_EMAIL_Hour &= 0xFFFFF7FF;
          }
          else if (value == true)
          {
            EMAIL_Hour11_cell_bkg = Brushes.LightBlue;
            Loc_EMAIL_Hour |= 0x00000800;
          }
          OnPropertyChanged("EMAIL_Hour11_cell_select");
        }
      }
    }

    // Hour12 cell bk color
    public Brush EMAIL_Hour12_cell_bkg
    {
      get { return _EMAIL_Hour12_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour12_cell_bkg)
        {
          _EMAIL_Hour12_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour12_cell_bkg");
        }
      }
    }
    // Hour12 cell selected
    public bool EMAIL_Hour12_cell_select
    {
      get { return _EMAIL_Hour12_cell_select; }
      set
      {
        if (value != _EMAIL_Hour12_cell_select)
        {
          _EMAIL_Hour12_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour12_cell_bkg = Brushes.White;
            // Clears bit 12 (0x1000 = 4096).
            Loc_EMAIL_Hour &= 0xFFFFEFFF;
          }
          else if (value == true)
          {
            EMAIL_Hour12_cell_bkg = Brushes.LightBlue;
            Loc_EMAIL_Hour |= 0x00001000;
          }
          OnPropertyChanged("EMAIL_Hour12_cell_select");
        }
      }
    }

    // Hour13 cell bk color
    public Brush EMAIL_Hour13_cell_bkg
    {
      get { return _EMAIL_Hour13_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour13_cell_bkg)
        {
          _EMAIL_Hour13_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour13_cell_bkg");
        }
      }
    }
    // Hour13 cell selected
    public bool EMAIL_Hour13_cell_select
    {
      get { return _EMAIL_Hour13_cell_select; }
      set
      {
        if (value != _EMAIL_Hour13_cell_select)
        {
          _EMAIL_Hour13_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour13_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // Clears bit 13 (~0x2000).
            Loc_EMAIL_Hour &= 0xFFFFDFFF;
          }
          else if (value == true)
          {
            EMAIL_Hour13_cell_bkg = Brushes.LightBlue;
            Loc_EMAIL_Hour |= 0x00002000;
          }
          OnPropertyChanged("EMAIL_Hour13_cell_select");
        }
      }
    }

    // Hour14 cell bk color
    public Brush EMAIL_Hour14_cell_bkg
    {
      get { return _EMAIL_Hour14_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour14_cell_bkg)
        {
          _EMAIL_Hour14_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour14_cell_bkg");
        }
      }
    }
    // Hour14 cell selected
    public bool EMAIL_Hour14_cell_select
    {
      get { return _EMAIL_Hour14_cell_select; }
      set
      {
        if (value != _EMAIL_Hour14_cell_select)
        {
          _EMAIL_Hour14_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour14_cell_bkg = Brushes.White;
            // Clears bit 14 (~0x4000).
            Loc_EMAIL_Hour &= 0xFFFFBFFF;
          }
          else if (value == true)
          {
            EMAIL_Hour14_cell_bkg = Brushes.LightBlue;
            Loc_EMAIL_Hour |= 0x00004000;
          }
          OnPropertyChanged("EMAIL_Hour14_cell_select");
        }
      }
    }

    // Hour15 cell bk color
    public Brush EMAIL_Hour15_cell_bkg
    {
      get { return _EMAIL_Hour15_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour15_cell_bkg)
        {
          _EMAIL_Hour15_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour15_cell_bkg");
        }
      }
    }
    // Hour15 cell selected
    public bool EMAIL_Hour15_cell_select
    {
      get { return _EMAIL_Hour15_cell_select; }
      set
      {
        if (value != _EMAIL_Hour15_cell_select)
        {
          _EMAIL_Hour15_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour15_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // Clears bit 15, the top bit of the low 16.
            Loc_EMAIL_Hour &= 0xFFFF7FFF;
          }
          else if (value == true)
          {
            EMAIL_Hour15_cell_bkg = Brushes.LightBlue;
            // Bit 15 completes the low 16 bits, so hours 00–15 all selected give 0x0000FFFF.
            Loc_EMAIL_Hour |= 0x00008000;
          }
          OnPropertyChanged("EMAIL_Hour15_cell_select");
        }
      }
    }

    // Hour16 cell bk color
    public Brush EMAIL_Hour16_cell_bkg
    {
      get { return _EMAIL_Hour16_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour16_cell_bkg)
        {
          _EMAIL_Hour16_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour16_cell_bkg");
        }
      }
    }
    // Hour16 cell selected
    public bool EMAIL_Hour16_cell_select
    {
      get { return _EMAIL_Hour16_cell_select; }
      set
      {
        if (value != _EMAIL_Hour16_cell_select)
        {
          _EMAIL_Hour16_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour16_cell_bkg = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            // Clears bit 16, the first hour in the third byte (0x10000).
            Loc_EMAIL_Hour &= 0xFFFEFFFF;
          }
          else if (value == true)
          {
            EMAIL_Hour16_cell_bkg = Brushes.LightBlue;
            // Hour 16 alone sets the mask to 0x00010000.
            Loc_EMAIL_Hour |= 0x00010000;
          }
          OnPropertyChanged("EMAIL_Hour16_cell_select");
        }
      }
    }

    // Hour17 cell bk color
    public Brush EMAIL_Hour17_cell_bkg
    {
      get { return _EMAIL_Hour17_cell_bkg; }
      set
      {
        if (value != _EMAIL_Hour17_cell_bkg)
        {
          _EMAIL_Hour17_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour17_cell_bkg");
        }
      }
    }
    // Hour17 cell selected
    public bool EMAIL_Hour17_cell_select
    {
      get { return _EMAIL_Hour17_cell_select; }
      set
      {
        if (value != _EMAIL_Hour17_cell_select)
        {
          _EMAIL_Hour17_cell_select = value;
          if (value == false)
          {
            EMAIL_Hour17_cell_bkg = Brushes.White;
            // Clears bit 17 (~0x00020000).
            Loc_EMAIL_Hour &= 0xFFFDFFFF;
          }
          else if (value == true)
          {
            EMAIL_Hour17_cell_bkg = Brushes.LightBlue;
            // Hours 16 and 17 together contribute 0x00030000.
            Loc_EMAIL_Hour |= 0x00020000;
          }
          OnPropertyChanged("EMAIL_Hour17_cell_select");
        }
      }
    }

    // Hour18 cell bk color
    public Brush EMAIL_Hour18_cell_bkg
    {
      get { return _EMAIL_Hour18_cell_bkg; }
      set
      {
        // This uses the same reference check as the other cell brushes. EMAIL_HoursClear assigns
        // this brush light gray before deselecting hour 18.
        if (value != _EMAIL_Hour18_cell_bkg)
        {
          _EMAIL_Hour18_cell_bkg = value;
          OnPropertyChanged("EMAIL_Hour18_cell_bkg");
        }
      }
    }
  }

}
