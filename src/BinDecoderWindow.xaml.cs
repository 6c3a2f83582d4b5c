using System.Windows;

namespace MC406_user_interface
{
    /// <summary>
    /// The datalog converter: turns a board's binary log (.bin) into a CSV file through ViewBinDecoder.
    /// </summary>
    public partial class BinDecoderWindow : Window
    {
        public BinDecoderWindow()
        {
            InitializeComponent();
            DataContext = new ViewBinDecoder();
        }
    }
}
