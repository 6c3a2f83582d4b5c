/*
 * Gives bindings the shared target-variable fields, skin and localized resources, with each getter
 * returning a singleton instance; this class holds no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Resources;

namespace MC406_user_interface
{
    public class ConfigFileEditor : ObservableObject
    {
        #region Constructors
        public ConfigFileEditor()
        {
            // Both values are discarded, so the only effect left is whatever evaluating Fields and
            // the two ValAsString getters does.
            string tmp = Fields.FwRevision.ValAsString;
            tmp = Fields.FwVersion.ValAsString;
        }
        #endregion

        #region Properities
        public TargetVariablesFields Fields
        {
            get
            {
                return TargetVariablesFields.Instance;
            }
        }
        public Skin ActiveSkin
        {
            get
            {
                return Skin.Instance;
            }
        }
        public CommonResources LocRes { get { return CommonResources.Instance; } }
        

        #endregion
    }
}
