/*
 * Sends a device's parameter configuration to a remote HTTP service or reads it back. Each method
 * builds a form holding a password and a device serial number, POSTs it, and decodes the reply
 * bytes as UTF-8 text.
 */
using System.Text;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;

namespace MC406_user_interface
{
    /// <summary>
    /// Interaction logic for GSMRemoteConfig.xaml
    /// </summary>
    public partial class GSMRemoteConfig : Window
    {
        public GSMRemoteConfig()
        {
            InitializeComponent();
        }

        private void SendCfg()
        {
            WebClient client = new WebClient();

            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("password", "PASSWORD_PLACEHOLDER");
            nvc.Add("device_sn", "TST10090");
            nvc.Add("param_configuration", "A50A1000000001000000E85A");//Ready string!!!

            // UploadValues URL-encodes the form into the POST body and blocks until the whole
            // reply arrives. A network or HTTP error comes back as an exception.
            byte[] response = client.UploadValues("https://params.example/send_param.php", "POST", nvc);

            string received = System.Text.Encoding.UTF8.GetString(response);
        }

        private void ReadCfg()
        {
            WebClient client = new WebClient();

            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("password", "PASSWORD_PLACEHOLDER");
            nvc.Add("device_sn", "TST10090");

            // Sends the same form as SendCfg without the configuration field, to the read
            // endpoint.
            byte[] response = client.UploadValues("https://params.example/get_param.php", "POST", nvc);

            string received = System.Text.Encoding.UTF8.GetString(response);

        }
    }
}
