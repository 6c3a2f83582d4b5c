namespace MC406_user_interface
{
    /// <summary>
    /// Gives chart bindings the shared device fields, skin and resources, plus a settable status
    /// text.
    /// </summary>
    public class GraphViewModel : ObservableObject
    {
        public GraphViewModel()
        {
            //FW revision gets changed on "CheckConnectionCycle"
            //because of binding to the variables in conversion to string value fixes repaint.
            string fw = Fields.FwRevision.ValAsString;

            //Brand colors are set when changing version
            //because of binding to the variables in conversion to string value fixes repaint.
            var c = ActiveSkin.BrandMainColor;
                
        }

        /// <summary>
        /// Returns the shared singleton, so all instances see the same fields.
        /// </summary>
        public TargetVariablesFields Fields { get { return TargetVariablesFields.Instance; } }

        public Skin ActiveSkin { get { return Skin.Instance; } }
        public CommonResources CResources { get { return CommonResources.Instance; } }

        string _graphStatus;
        public string GraphStatus
        {
            get { return _graphStatus; }
            set
            {
                // Notify only on a real change, avoiding needless binding refreshes.
                if(value != _graphStatus)
                {
                    _graphStatus = value;
                    OnPropertyChanged("GraphStatus");
                }
            }
        }
    }
}
