/*
 * Holds a GSM modem's settings as plain public fields (identifiers, SIM PIN, server, APN and FTP
 * logins, three FTP directories, and flags), and provides a WPF tab page whose bindings read from
 * a view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MC406_user_interface
{
    public class GSM_Settings
    {
        public string Converter_ID;
        public string Sensor_ID;
        public string EmailSender_Address;
        public string PinSim;
        public string Service;
        public string ServerName;
        public string ServerUName;
        public string ServerPassword;
        /// <summary>
        /// UInt16 limits the port to 0–65535.
        /// </summary>
        public UInt16 ServerPort;
        public string APNName;
        public string APNUName;
        public string APNPassword;
        public string FtpName;
        public string FtpUName;
        public string FtpPassword;
        public string FtpDirectory1;
        public string FtpDirectory2;
        public string FtpDirectory3;
        public Byte Email_send_by_ftp;
        public Boolean Enable_remote_update;
        public Boolean Enable_data_roaming;

    }
    /// <summary>
    /// Interaction logic for GsmTabPage.xaml
    /// </summary>
    public partial class GsmTabPage : UserControl
    {
        public GsmTabPage()
        {
            InitializeComponent();
            // Each page gets its own fresh view model, which child bindings without their own
            // DataContext inherit.
            DataContext = new ViewGsmParams();
        }
   }
    
    
}
