/*
 * Exposes the shared Skin singleton as ActiveSkin, so the zero-calibration view can bind to the
 * brand settings.
 */
using System.Windows;
using System.Windows.Media;


namespace MC406_user_interface
{
    public class ZeroCalibrationViewModel : ObservableObject
    {
        public ZeroCalibrationViewModel()
        {
            var brandBrush = ActiveSkin.BrandMainColor;
        }


        public Skin ActiveSkin
        {
            get { return Skin.Instance; }
        }

        //End of the class
    }
}
