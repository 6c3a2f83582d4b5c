using System;

namespace MC406_user_interface
{
    /// <summary>
    /// Gives the Main board page the board's live values and the skin; the board's clock is also
    /// offered as a date.
    /// </summary>
    public class MainBoardViewModel : ObservableObject
    {
        public MainBoardViewModel()
        {
            Fields.TimeStamp.PropertyChanged += (sender, e) => OnPropertyChanged("TimeStamp");
        }

        public TargetVariablesFields Fields { get { return TargetVariablesFields.Instance; } }

        public Skin ActiveSkin { get { return Skin.Instance; } }

        public DateTime TimeStamp
        {
            get { return new DateTime(2000, 1, 1).AddSeconds(Fields.TimeStamp.Value); }
        }
    }
}
