/*
 * Writes four identification parameters to the modem, one per call: converter ID and sensor ID
 * copied into their GSM fields, the sensor ID as FTP username, and an FTP password derived from
 * the sensor ID. Each call advances PAR_Read_Index and sends one write command. The call after the
 * index reaches PAR_Read_MaxIndex stops DataDownloadTimer, hides the download bar, re-enables the
 * data tab and reports completion. DataDownloadTimer is also stopped after every write. The
 * remaining classes are plain holders for contacts, send schedules and the overall GSM
 * configuration.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace MC406_user_interface
{
    //Modem device
    public partial class ViewGsmParams : ObservableObject
    {
        private void WriteGSMidentificationParams()
        {
            // The index is incremented before the switch, so the first call sends case 1; index
            // values outside 1 to 4 send nothing and only stop the timer.
            if (PAR_Read_Index < PAR_Read_MaxIndex)
            {
                PAR_Read_Index++;
            }
            else
            {
                DataDownloadTimer.Stop();
                DownloadBarVis = Visibility.Hidden;
                DataTabEnabled = true;
                MessageBox.Show("Update Params Completed");
                return;
            }
            switch (PAR_Read_Index)
            {
                case 1:
                    //GSM_Converter_ID = ConverterId
                    Fields.GSM_Converter_ID.Value = Fields.ConverterId.Value;
                    WriteGSMParamCmd(Fields.GSM_Converter_ID);
                    break;
                case 2:
                    //GSM_Sensor_ID = SensorId                        
                    Fields.GSM_Sensor_ID.Value = Fields.SensorId.Value;
                    WriteGSMParamCmd(Fields.GSM_Sensor_ID);
                    break;
                case 3:
                    //GSM__FTP_username = SensorId
                    Fields.GSM_FTP_username.Value = Fields.SensorId.Value;
                    WriteGSMParamCmd(Fields.GSM_FTP_username);
                    break;
                case 4:
                    //GSM_FTP_password = GetPasswordSensorID(SensorId)
                    Fields.GSM_FTP_password.Value = GetPasswordSensorID(Fields.SensorId.Value);
                    WriteGSMParamCmd(Fields.GSM_FTP_password);
                    break;
            }
            DataDownloadTimer.Stop();
        }


        /// <summary>
        /// Pads the ID with trailing zeros to at least eight characters and parses everything from
        /// the fourth character on; if parsing fails the number is 0 and "1" is appended. Example:
        /// "12345" becomes "12345000", the parsed part is 45000, and the result is "12345000"
        /// followed by 45001 squared, "2025090001".
        /// </summary>
        private string GetPasswordSensorID(string Sensor_ID)
        {
            while (Sensor_ID.Length < 8)
            {
                Sensor_ID += "0";
            }
            ulong.TryParse(Sensor_ID.Substring(3), out var number);
            return Sensor_ID + ((1 + number) * (1 + number));
        }

    }

    //Phone contact
    public class GSM_Phone_Contact
    {
        public string Name = "";
        public string Prefix = "";
        public string Number = "";
    }

    //Email contact
    public class GSM_Email_Contact
    {
        public string Name = "";
        public string Address = "";
    }

    //Send Schedule
    public class GSM_Schedule
    {
        public byte DayOfWeek;
        public uint DayOfMonth;
        public uint Hours;
    }

    //General GSM configuration
    public class GSM_Configuration
    {
        //5 Phone contacts
        public GSM_Phone_Contact Phone1, Phone2, Phone3, Phone4, Phone5;

        //5 Email contacts
        public GSM_Email_Contact Email1, Email2, Email3, Email4, Email5;

        //4 Schedules SMS Email ELOG FTP
        public GSM_Schedule SMS_Schedule, EMAIL_Schedule, ELOG_Schedule, FTP_Schedule;
    }

}
