namespace MC406_user_interface
{
    /// <summary>
    /// The brand of the program: its colours, its web site and its entry on the update server.
    /// </summary>
    public class Skin : ObservableObject
    {
        private static Skin _instance;

        public static Skin Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Skin();
                    _instance.InitSkin();
                }
                return _instance;
            }
        }

        public byte BrandMainColorAlfa { get; private set; }
        public byte BrandMainColorRed { get; private set; }
        public byte BrandMainColorGreen { get; private set; }
        public byte BrandMainColorBlue { get; private set; }

        /// <summary>The brand colour as #AARRGGBB, which bindings turn into a brush.</summary>
        public string BrandMainColor
        {
            get { return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", BrandMainColorAlfa, BrandMainColorRed, BrandMainColorGreen, BrandMainColorBlue); }
        }

        /// <summary>The program's key in the update server's list.</summary>
        public string BrandMainSwInfo { get; private set; }
        /// <summary>The address of the setup zip.</summary>
        public string BrandMainSwUri { get; private set; }
        public string BrandMainWebAddress { get; private set; }

        /// <summary>Sets the brand values; called again and again, it always sets the same ones.</summary>
        public void InitSkin()
        {
            BrandMainColorAlfa = 0xFF;
            BrandMainColorRed = 0x00;
            BrandMainColorGreen = 0x5A;
            BrandMainColorBlue = 0x9E;
            BrandMainSwInfo = "SOFTWARE_MC406_UI";
            BrandMainSwUri = "http://updates.example/software_firmware_info/MC_User_Interface_Setup.zip";
            BrandMainWebAddress = "http://updates.example/";
            OnPropertyChanged("BrandMainColor");
        }
    }
}
