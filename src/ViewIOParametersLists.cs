/*
 * Turns device variables held in the shared TargetVariablesFields singleton into bindable text and
 * switches for a WPF view, and exposes commands that write request values back to the device
 * through WriteEepromVariable. Change handlers wired in the constructor recompute the task, error,
 * network and firmware displays whenever those variables raise PropertyChanged. The system-flag
 * handler closes the configuration operations that the commands opened. A two-second timer walks
 * the uSD file list one index per tick and routes each GetFileInfo reply into one of five display
 * slots. A download toggles the connection off, exchanges FileDownload frames paced either by a
 * one-second timer or by user clicks, appends the data to a local file and toggles the connection
 * back on when it ends.
 */
using Microsoft.Win32;
using MC406_user_interface.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using Garvavan.Forms;
using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;
using System.Windows.Threading;
using System.Threading;
using System.Collections.ObjectModel;
using WPFLocalizeExtension.Engine;

namespace MC406_user_interface
{
    /// <summary>
    /// Bound view model. Each settable property below compares the incoming value and calls the
    /// inherited OnPropertyChanged with its own name only when the value differs, so assigning the
    /// same value again does not notify bindings. Each command property builds its RelayCommand on
    /// first read, returns that same instance afterwards and ignores the command parameter.
    /// </summary>
    public class ViewIOParametersLists : ObservableObject
    {

        /// <summary>
        /// Drives the uSD file-list poll. The constructor sets a two-second interval, and each tick
        /// requests info for at most one file. FileRefreshStart starts it, and so does
        /// ToggleConnection when the connection comes back. It stops when the uSD mode reads zero
        /// or when the connection is toggled off.
        /// </summary>
        public DispatcherTimer FileRefreshTimer = new DispatcherTimer();

        /// <summary>
        /// Paces downloads in timer mode. The constructor sets a one-second interval, and the tick
        /// handler stops the timer again, so each start yields exactly one request. The reply
        /// handler restarts it after a start, data or wait frame, but only while FirstSend is true.
        /// </summary>
        public DispatcherTimer DownloadCmdTimer = new DispatcherTimer();

        /// <summary>
        /// Hooks the device-variable change events and sets the starting state. Until a field
        /// raises its first change event, the display strings it feeds stay null.
        /// </summary>
        public ViewIOParametersLists()
        {
            string s1 = Fields.FwRevision.ValAsString;
            string s2 = Fields.FwVersion.ValAsString;

            // Each handler ignores the property name in its event args, so any change notification
            // from the field recomputes every display string that field feeds.
            Fields.Web_IPAddress.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Web_IPAddress_PropertyChanged);
            Fields.Web_MACAddress.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Web_MACAddress_PropertyChanged);
            Fields.Info_FwVersion.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Info_FwVersion_PropertyChanged);
            Fields.System_TaskStates.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(System_TaskStates_PropertyChanged);
            Fields.System_TaskErrors.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(System_TaskErrors_PropertyChanged);
            Fields.Utility_SysFlags.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Utility_SysFlags_PropertyChanged);
            // DispatcherTimer ticks run on the dispatcher of the thread that created the timer, so
            // the tick handlers can set bound properties and open dialogs directly.
            FileRefreshTimer.Tick += new EventHandler(FileRefreshTimer_Tick);
            FileRefreshTimer.Interval = new TimeSpan(0, 0, 2);
            DownloadCmdTimer.Tick += new EventHandler(DownloadCmdTimer_Tick);
            DownloadCmdTimer.Interval = new TimeSpan(0, 0, 1);
            // A new DispatcherTimer is not running; this Stop only makes sure no download request
            // is paced before a download has begun.
            DownloadCmdTimer.Stop();
            // No configuration operation is pending at start. Both firmware button groups stay
            // locked until Open_fw and then Set_bootloader unlock them, in that order.
            this.Saving_cfg_running = false;
            this.Loading_cfg_running = false;
            this.Default_recall_running = false;
            this.Update_Buttons_enabled = false;
            this.Bootloader_Buttons_enabled = false;
            this.uSD_icon_visibility = Visibility.Collapsed;
            // The file poll begins at index 1; the list is 1-based, and FileInfoRefresh compares
            // the index against FileCount + 1.
            File_Index_Req_txt = "1";
            FileInfoRefresh_Index = 1;
            // ConnEnabled starts true, so the first ToggleConnection, including the one inside
            // FileDownloadFct, takes the stop branch. The flag must match the real connection
            // state for a toggle to go the right way.
            this.IsEnabled = true;
            this.ConnEnabled = true;
            // FirstSend true selects timer-paced downloads and marks the next ManualDownload click
            // as the one that starts a download.
            FirstSend = true;
            // Slot markers stay hidden until a GetFileInfo reply fills the matching slot.
            this.File_1_Updated = Visibility.Collapsed;
            this.File_2_Updated = Visibility.Collapsed;
            this.File_3_Updated = Visibility.Collapsed;
            this.File_4_Updated = Visibility.Collapsed;
            this.File_5_Updated = Visibility.Collapsed;




        }

        /// <summary>
        /// Sends one download request per tick and then stops the timer, so the next request waits
        /// until the reply handler restarts the timer after a reply.
        /// </summary>
        private void DownloadCmdTimer_Tick(object sender, EventArgs e)
        {
            SendDownloadCmd();
            DownloadCmdTimer.Stop();
        }

        /// <summary>
        /// Both properties forward to process-wide singletons, so every instance of this view model
        /// reads and writes the same device variables and the same skin.
        /// </summary>
        public TargetVariablesFields Fields { get { return TargetVariablesFields.Instance; } }
        public Skin ActiveSkin { get { return Skin.Instance; } }

        /// <summary>
        /// Tests each single-bit error mask against System_TaskErrors; for a one-bit mask, (value
        /// &amp; mask) == mask holds exactly when that bit is set. Example: a value of 0x0050 has
        /// bits 0x0010 and 0x0040 set, so the HMS_SPI and RS485 texts read Error, while the DAC161,
        /// USB and uSD texts read --.
        /// </summary>
        void System_TaskErrors_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if ((Fields.System_TaskErrors.Value & DAC161_Error) == DAC161_Error)
            {
                DAC161_Task_Error = "Error";
            }
            else
            {
                DAC161_Task_Error = "--";
            }

            if ((Fields.System_TaskErrors.Value & HMS_SPI_Error) == HMS_SPI_Error)
            {
                HMS_SPI_Task_Error = "Error";
            }
            else
            {
                HMS_SPI_Task_Error = "--";
            }

            if ((Fields.System_TaskErrors.Value & RS485_Error) == RS485_Error)
            {
                RS485_Task_Error = "Error";
            }
            else
            {
                RS485_Task_Error = "--";
            }

            if ((Fields.System_TaskErrors.Value & USB_Error) == USB_Error)
            {
                USB_Task_Error = "Error";
            }
            else
            {
                USB_Task_Error = "--";
            }

            if ((Fields.System_TaskErrors.Value & uSD_Error) == uSD_Error)
            {
                uSD_Task_Error = "Error";
            }
            else
            {
                uSD_Task_Error = "--";
            }
        }
        /// <summary>
        /// Sets each task's running text from its bit in System_TaskStates, with extra rules for
        /// the uSD task. Example: 0x0301 has bit 0x0001 set, so DAC161 reads Running. Bit 0x0100 is
        /// also set, so the uSD branch consults uSD_mode. Bit 0x0200 is set as well, so the uSD
        /// icon turns visible. For that value HMS_SPI, RS485 and USB read --.
        /// </summary>
        void System_TaskStates_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if ((Fields.System_TaskStates.Value & DAC161_Task_Mask) == DAC161_Task_Mask)
            {
                DAC161_Task_Running = "Running";
            }
            else
            {
                DAC161_Task_Running = "--";
            }

            if ((Fields.System_TaskStates.Value & HMS_SPI_Task_Mask) == HMS_SPI_Task_Mask)
            {
                HMS_SPI_Task_Running = "Running";
            }
            else
            {
                HMS_SPI_Task_Running = "--";
            }

            if ((Fields.System_TaskStates.Value & RS485_Task_Mask) == RS485_Task_Mask)
            {
                RS485_Task_Running = "Running";
            }
            else
            {
                RS485_Task_Running = "--";
            }

            if ((Fields.System_TaskStates.Value & USB_Task_Mask) == USB_Task_Mask)
            {
                USB_Task_Running = "Running";
            }
            else
            {
                USB_Task_Running = "--";
            }

            if ((Fields.System_TaskStates.Value & uSD_Task_Mask) == uSD_Task_Mask)
            {
                // A uSD mode of zero overrides the running bit. The task shows Disabled, its reset
                // and configuration buttons lock, and the file poll rewinds to file 1 and stops
                // its timer. Nothing in this handler restarts that timer when the mode changes
                // again; File_refresh_cmd or a connection toggle does that.
                if (Fields.uSD_mode.Value == 0)
                {
                    uSD_Task_Running = "Disabled";
                    uSD_Task_Reset_enabled = false;
                    uSD_CfgButtons_enabled = false;
                    FileInfoRefresh_Index = 1;
                    FileRefreshTimer.Stop();

                }
                else
                {
                    // A nonzero mode unlocks the uSD reset and configuration buttons. This
                    // re-enables the configuration buttons even when a state update arrives while
                    // a save, load or recall is still marked running.
                    uSD_Task_Running = "Running";
                    uSD_Task_Reset_enabled = true;
                    uSD_CfgButtons_enabled = true;
                }
            }
            else
            {
                // With the task bit clear, only the text changes; uSD_Task_Reset_enabled and
                // uSD_CfgButtons_enabled keep whatever values they last had.
                uSD_Task_Running = "--";
            }



            // The ready bit 0x0200 is checked on its own. The icon can therefore show while the
            // task bit 0x0100 is clear, and it can hide while the task runs.
            if ((Fields.System_TaskStates.Value & uSD_Ready_Mask) == uSD_Ready_Mask)
            {
                uSD_icon_visibility = Visibility.Visible;
            }
            else
            {
                uSD_icon_visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Closes configuration operations started by SaveConfig_To_uSD, LoadConfig_From_uSD and
        /// LoadDefault. Each of those set a request bit and a running flag; an operation completes
        /// at the first SysFlags change in which its bit reads clear while its flag is still true.
        /// Example: after a save request the value holds 0x0002, and a later update with 0x0000
        /// shows the message, clears Saving_cfg_running and unlocks the buttons. While the bit
        /// stays set, or when no flag is pending, nothing happens.
        /// </summary>
        void Utility_SysFlags_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {


            if ((this.Saving_cfg_running) && ((Fields.Utility_SysFlags.Value & SF_Save_Cfg_File) != SF_Save_Cfg_File))
            {
                // MessageBox.Show is modal and returns only when dismissed, so the flag is cleared
                // and the buttons are unlocked after the user closes the box.
                MessageBox.Show("Saving Configuration Complete");
                this.Saving_cfg_running = false;
                uSD_CfgButtons_enabled = true;
            }

            // The three checks are independent. One update that clears several request bits
            // completes each pending operation with its own message, in the order save, load,
            // recall.
            if ((this.Loading_cfg_running) && ((Fields.Utility_SysFlags.Value & SF_Load_Cfg_File) != SF_Load_Cfg_File))
            {
                MessageBox.Show("Loading Configuration Complete");
                this.Loading_cfg_running = false;
                uSD_CfgButtons_enabled = true;
            }

            if ((this.Default_recall_running) && ((Fields.Utility_SysFlags.Value & SF_Default_Recall) != SF_Default_Recall))
            {
                MessageBox.Show("Default Recall Complete");
                this.Default_recall_running = false;
                uSD_CfgButtons_enabled = true;
            }
        }

        /// <summary>
        /// Runs only when Info_FwVersion changes; Info_FwRevision is read at that moment. Example:
        /// ValAsString values 2 and 5 give 2.5.
        /// </summary>
        void Info_FwVersion_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.FW_Version_Board = Fields.Info_FwVersion.ValAsString + "." + Fields.Info_FwRevision.ValAsString; 
        }

        /// <summary>
        /// Each octet is formatted with the X specifier, which writes uppercase hex with no zero
        /// padding. Example: octets 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x05 give 0:1A:2B:3C:4D:5.
        /// </summary>
        void Web_MACAddress_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.MAC_Address_Board = Fields.Web_MACAddress.MAC_Oct_0.ToString("X") + ":" +
                                                 Fields.Web_MACAddress.MAC_Oct_1.ToString("X") + ":" +
                                                 Fields.Web_MACAddress.MAC_Oct_2.ToString("X") + ":" +
                                                 Fields.Web_MACAddress.MAC_Oct_3.ToString("X") + ":" +
                                                 Fields.Web_MACAddress.MAC_Oct_4.ToString("X") + ":" +
                                                 Fields.Web_MACAddress.MAC_Oct_5.ToString("X");
        }

        /// <summary>
        /// Joins the four octets in decimal with dots, first octet first. For example, 192, 168, 1,
        /// 20 give 192.168.1.20.
        /// </summary>
        void Web_IPAddress_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.IP_Address_Board = Fields.Web_IPAddress.IP_Oct_0.ToString() + "." +
                                     Fields.Web_IPAddress.IP_Oct_1.ToString() + "." +
                                     Fields.Web_IPAddress.IP_Oct_2.ToString() + "." +
                                     Fields.Web_IPAddress.IP_Oct_3.ToString();
        }
   
        /// <summary>
        /// Full path of the firmware image chosen in Open_fw, which Start_update hands to the
        /// updater. A later cancelled dialog leaves the last chosen path in place.
        /// </summary>
        private string _update_fw_name;
        public string Update_fw_name
        {
            get
            {
                return this._update_fw_name;
            }
            set
            {
                if (value != this._update_fw_name)
                {
                    this._update_fw_name = value;
                    this.OnPropertyChanged("Update_fw_name");
                }
            }

        }

        /// <summary>
        /// Unlocked by Open_fw once a file is chosen, and locked again by Start_update.
        /// </summary>
        private bool _bootloader_Buttons_enabled;

        public bool Bootloader_Buttons_enabled
        {
            get
            {
                return this._bootloader_Buttons_enabled;
            }
            set
            {
                if (value != this._bootloader_Buttons_enabled)
                {
                    this._bootloader_Buttons_enabled = value;
                    this.OnPropertyChanged("Bootloader_Buttons_enabled");
                }
            }
        }

        /// <summary>
        /// Unlocked by Set_bootloader and locked again by Start_update. Together with the
        /// bootloader buttons this gives the order: choose the file, set bootloader mode, start the
        /// update.
        /// </summary>
        private bool _update_Buttons_enabled;

        public bool Update_Buttons_enabled
        {
            get
            {
                return this._update_Buttons_enabled;
            }
            set
            {
                if (value != this._update_Buttons_enabled)
                {
                    this._update_Buttons_enabled = value;
                    this.OnPropertyChanged("Update_Buttons_enabled");
                }
            }
        }

        /// <summary>
        /// Bit 0x0200 of System_TaskStates. It sets uSD_icon_visibility and is read separately from
        /// uSD_Task_Mask.
        /// </summary>
        private const UInt16 uSD_Ready_Mask = 0x200;





        /// <summary>
        /// Visible while the ready bit is set; starts Collapsed.
        /// </summary>
        private Visibility _usd_icon_visibility;

        public Visibility uSD_icon_visibility
        {
            get
            {
                return this._usd_icon_visibility;
            }
            set
            {
                if (value != this._usd_icon_visibility)
                {
                    this._usd_icon_visibility = value;
                    this.OnPropertyChanged("uSD_icon_visibility");
                }
            }
        }

        /// <summary>
        /// True from SaveConfig_To_uSD until the SysFlags handler sees bit 0x0002 clear; that
        /// handler acts on the save only while this is true.
        /// </summary>
        private bool _saving_cfg_running;

        public bool Saving_cfg_running
        {
            get
            {
                return this._saving_cfg_running;
            }
            set
            {
                if (value != this._saving_cfg_running)
                {
                    this._saving_cfg_running = value;
                    this.OnPropertyChanged("Saving_cfg_running");
                }
            }
        }

        /// <summary>
        /// True from LoadConfig_From_uSD until the SysFlags handler sees bit 0x0004 clear.
        /// </summary>
        private bool _loading_cfg_running;

        public bool Loading_cfg_running
        {
            get
            {
                return this._loading_cfg_running;
            }
            set
            {
                if (value != this._loading_cfg_running)
                {
                    this._loading_cfg_running = value;
                    this.OnPropertyChanged("Loading_cfg_running");
                }
            }
        }

        /// <summary>
        /// True from LoadDefault until the SysFlags handler sees bit 0x0001 clear.
        /// </summary>
        private bool _default_recall_running;

        public bool Default_recall_running
        {
            get
            {
                return this._default_recall_running;
            }
            set
            {
                if (value != this._default_recall_running)
                {
                    this._default_recall_running = value;
                    this.OnPropertyChanged("Default_recall_running");
                }
            }
        }

        /// <summary>
        /// Dotted-decimal text built by Web_IPAddress_PropertyChanged; null until that field first
        /// changes.
        /// </summary>
        private string _ip_address_board;

        public string IP_Address_Board
        {
            get
            {
                return this._ip_address_board;
            }
            set
            {
                if (value != this._ip_address_board)
                {
                    this._ip_address_board = value;
                    this.OnPropertyChanged("IP_Address_Board");
                }
            }
        }

        /// <summary>
        /// Colon-separated hex text built by Web_MACAddress_PropertyChanged; null until that field
        /// first changes.
        /// </summary>
        private string _mac_address_board;

        public string MAC_Address_Board
        {
            get
            {
                return this._mac_address_board;
            }
            set
            {
                if (value != this._mac_address_board)
                {
                    this._mac_address_board = value;
                    this.OnPropertyChanged("MAC_Address_Board");
                }
            }
        }

        /// <summary>
        /// Version-dot-revision text built by Info_FwVersion_PropertyChanged.
        /// </summary>
        private string _fw_version_board;

        public string FW_Version_Board
        {
            get
            {
                return this._fw_version_board;
            }
            set
            {
                if (value != this._fw_version_board)
                {
                    this._fw_version_board = value;
                    this.OnPropertyChanged("FW_Version_Board");
                }
            }
        }



        /// <summary>
        /// Bit 0x0001 has two roles: it is tested in System_TaskStates, and it is the value that
        /// Reset_DAC161_Task writes to Utility_TaskReset.
        /// </summary>
        private const UInt16 DAC161_Task_Mask = 0x0001;
        private string _dac161_Task_Running;

        /// <summary>
        /// Running while bit 0x0001 of System_TaskStates is set, -- otherwise, and -- right after a
        /// reset request.
        /// </summary>
        public string DAC161_Task_Running
        {
            get
            {
                return this._dac161_Task_Running;
            }
            set
            {
                if (value != this._dac161_Task_Running)
                {
                    this._dac161_Task_Running = value;
                    this.OnPropertyChanged("DAC161_Task_Running");
                }
            }
        }

        /// <summary>
        /// Same bit value as the task mask, but tested in the separate System_TaskErrors register.
        /// </summary>
        private const UInt16 DAC161_Error = 0x0001;
        private string _dac161_Task_Error;

        /// <summary>
        /// Error while bit 0x0001 of System_TaskErrors is set, -- otherwise.
        /// </summary>
        public string DAC161_Task_Error
        {
            get
            {
                return this._dac161_Task_Error;
            }
            set
            {
                if (value != this._dac161_Task_Error)
                {
                    this._dac161_Task_Error = value;
                    this.OnPropertyChanged("DAC161_Task_Error");
                }
            }
        }

        private ICommand _reset_DAC161_Task_cmd;

        /// <summary>
        /// Built on first read; the lambda ignores its parameter and calls Reset_DAC161_Task.
        /// </summary>
        public ICommand Reset_DAC161_Task_cmd
        {
            get
            {
                if (_reset_DAC161_Task_cmd == null)
                {
                    _reset_DAC161_Task_cmd = new RelayCommand((param) => this.Reset_DAC161_Task());
                }
                return _reset_DAC161_Task_cmd;
            }
        }
        /// <summary>
        /// Requests a DAC161 restart by assigning 0x0001 to Utility_TaskReset and writing that
        /// variable, then blanks both texts at once. The assignment replaces the whole value, so
        /// one request carries one task bit. The blanked texts last until the next TaskStates or
        /// TaskErrors change event rewrites them.
        /// </summary>
        private void Reset_DAC161_Task()
        {
            Fields.Utility_TaskReset.Value = DAC161_Task_Mask;
            Fields.WriteEepromVariable(Fields.Utility_TaskReset);

            DAC161_Task_Running = "--";
            DAC161_Task_Error = "--";
        }


        /// <summary>
        /// Bit 0x0010: the HMS_SPI bit in System_TaskStates and the reset value that
        /// Reset_HMS_SPI_Task writes.
        /// </summary>
        private const UInt16 HMS_SPI_Task_Mask = 0x0010;
        private string _hms_spi_Task_Running;

        /// <summary>
        /// Running while bit 0x0010 of System_TaskStates is set, -- otherwise.
        /// </summary>
        public string HMS_SPI_Task_Running
        {
            get
            {
                return this._hms_spi_Task_Running;
            }
            set
            {
                if (value != this._hms_spi_Task_Running)
                {
                    this._hms_spi_Task_Running = value;
                    this.OnPropertyChanged("HMS_SPI_Task_Running");
                }
            }
        }

        /// <summary>
        /// Bit 0x0010 of System_TaskErrors.
        /// </summary>
        private const UInt16 HMS_SPI_Error = 0x0010;
        private string _hms_spi_Task_Error;

        public string HMS_SPI_Task_Error
        {
            get
            {
                return this._hms_spi_Task_Error;
            }
            set
            {
                if (value != this._hms_spi_Task_Error)
                {
                    this._hms_spi_Task_Error = value;
                    this.OnPropertyChanged("HMS_SPI_Task_Error");
                }
            }
        }

        private ICommand _reset_HMS_SPI_Task_cmd;

        /// <summary>
        /// Resets the HMS_SPI task through Reset_HMS_SPI_Task.
        /// </summary>
        public ICommand Reset_HMS_SPI_Task_cmd
        {
            get
            {
                if (_reset_HMS_SPI_Task_cmd == null)
                {
                    _reset_HMS_SPI_Task_cmd = new RelayCommand((param) => this.Reset_HMS_SPI_Task());
                }
                return _reset_HMS_SPI_Task_cmd;
            }
        }
        /// <summary>
        /// Writes 0x0010 to Utility_TaskReset, replacing any earlier reset value, and blanks the
        /// HMS_SPI texts until the device reports again.
        /// </summary>
        private void Reset_HMS_SPI_Task()
        {
            Fields.Utility_TaskReset.Value = HMS_SPI_Task_Mask;
            Fields.WriteEepromVariable(Fields.Utility_TaskReset);

            HMS_SPI_Task_Running = "--";
            HMS_SPI_Task_Error = "--";
        }


        /// <summary>
        /// Bit 0x0040, used both for the RS485 running test and for its reset request.
        /// </summary>
        private const UInt16 RS485_Task_Mask = 0x0040;
        private string _rs485_Task_Running;

        public string RS485_Task_Running
        {
            get
            {
                return this._rs485_Task_Running;
            }
            set
            {
                if (value != this._rs485_Task_Running)
                {
                    this._rs485_Task_Running = value;
                    this.OnPropertyChanged("RS485_Task_Running");
                }
            }
        }

        /// <summary>
        /// Bit 0x0040 of System_TaskErrors.
        /// </summary>
        private const UInt16 RS485_Error = 0x0040;
        private string _rs485_Task_Error;

        public string RS485_Task_Error
        {
            get
            {
                return this._rs485_Task_Error;
            }
            set
            {
                if (value != this._rs485_Task_Error)
                {
                    this._rs485_Task_Error = value;
                    this.OnPropertyChanged("RS485_Task_Error");
                }
            }
        }

        private ICommand _reset_RS485_Task_cmd;

        /// <summary>
        /// Resets the RS485 task through Reset_RS485_Task.
        /// </summary>
        public ICommand Reset_RS485_Task_cmd
        {
            get
            {
                if (_reset_RS485_Task_cmd == null)
                {
                    _reset_RS485_Task_cmd = new RelayCommand((param) => this.Reset_RS485_Task());
                }
                return _reset_RS485_Task_cmd;
            }
        }
        /// <summary>
        /// Writes 0x0040 to Utility_TaskReset, replacing any earlier reset value, then blanks the
        /// RS485 texts.
        /// </summary>
        private void Reset_RS485_Task()
        {
            Fields.Utility_TaskReset.Value = RS485_Task_Mask;
            Fields.WriteEepromVariable(Fields.Utility_TaskReset);

            RS485_Task_Running = "--";
            RS485_Task_Error = "--";
        }



        /// <summary>
        /// Bit 0x0080 for the USB task, used both in the state test and in the reset request.
        /// </summary>
        private const UInt16 USB_Task_Mask = 0x0080;
        private string _usb_Task_Running;

        public string USB_Task_Running
        {
            get
            {
                return this._usb_Task_Running;
            }
            set
            {
                if (value != this._usb_Task_Running)
                {
                    this._usb_Task_Running = value;
                    this.OnPropertyChanged("USB_Task_Running");
                }
            }
        }

        /// <summary>
        /// Bit 0x0080 of System_TaskErrors.
        /// </summary>
        private const UInt16 USB_Error = 0x0080;
        private string _usb_Task_Error;

        public string USB_Task_Error
        {
            get
            {
                return this._usb_Task_Error;
            }
            set
            {
                if (value != this._usb_Task_Error)
                {
                    this._usb_Task_Error = value;
                    this.OnPropertyChanged("USB_Task_Error");
                }
            }
        }

        private ICommand _reset_USB_Task_cmd;

        /// <summary>
        /// Resets the USB task through Reset_USB_Task.
        /// </summary>
        public ICommand Reset_USB_Task_cmd
        {
            get
            {
                if (_reset_USB_Task_cmd == null)
                {
                    _reset_USB_Task_cmd = new RelayCommand((param) => this.Reset_USB_Task());
                }
                return _reset_USB_Task_cmd;
            }
        }
        /// <summary>
        /// Writes 0x0080 to Utility_TaskReset and blanks the USB texts until the next state or
        /// error change.
        /// </summary>
        private void Reset_USB_Task()
        {
            Fields.Utility_TaskReset.Value = USB_Task_Mask;
            Fields.WriteEepromVariable(Fields.Utility_TaskReset);

            USB_Task_Running = "--";
            USB_Task_Error = "--";
        }


         /// <summary>
         /// Bit 0x0100. When it is set in System_TaskStates, the uSD text depends on uSD_mode; it
         /// is also the uSD reset value.
         /// </summary>
         private const UInt16 uSD_Task_Mask = 0x100;
        private string _usd_Task_Running;

        /// <summary>
        /// Disabled, Running or --, as chosen in System_TaskStates_PropertyChanged, and -- right
        /// after a reset request.
        /// </summary>
        public string uSD_Task_Running
        {
            get
            {
                return this._usd_Task_Running;
            }
            set
            {
                if (value != this._usd_Task_Running)
                {
                    this._usd_Task_Running = value;
                    this.OnPropertyChanged("uSD_Task_Running");
                }
            }
        }

        /// <summary>
        /// Bit 0x0100 of System_TaskErrors.
        /// </summary>
        private const UInt16 uSD_Error = 0x100;
        private string _usd_Task_Error;

        public string uSD_Task_Error
        {
            get
            {
                return this._usd_Task_Error;
            }
            set
            {
                if (value != this._usd_Task_Error)
                {
                    this._usd_Task_Error = value;
                    this.OnPropertyChanged("uSD_Task_Error");
                }
            }
        }

        private ICommand _reset_uSD_Task_cmd;

        /// <summary>
        /// Resets the uSD task through Reset_uSD_Task.
        /// </summary>
        public ICommand Reset_uSD_Task_cmd
        {
            get
            {
                if (_reset_uSD_Task_cmd == null)
                {
                    _reset_uSD_Task_cmd = new RelayCommand((param) => this.Reset_uSD_Task());
                }
                return _reset_uSD_Task_cmd;
            }
        }
        /// <summary>
        /// Writes 0x0100 to Utility_TaskReset and blanks the uSD texts. uSD_Task_Reset_enabled and
        /// the icon keep their values until the next state change.
        /// </summary>
        private void Reset_uSD_Task()
        {
            Fields.Utility_TaskReset.Value = uSD_Task_Mask;
            Fields.WriteEepromVariable(Fields.Utility_TaskReset);

            uSD_Task_Running = "--";
            uSD_Task_Error = "--";
        }



        /// <summary>
        /// Set only by the TaskStates handler while the uSD task bit is set: false when uSD_mode
        /// reads zero, true when it is nonzero.
        /// </summary>
        private bool _usd_Task_Reset_enabled;

        public bool uSD_Task_Reset_enabled
        {
            get
            {
                return this._usd_Task_Reset_enabled;
            }
            set
            {
                if (value != this._usd_Task_Reset_enabled)
                {
                    this._usd_Task_Reset_enabled = value;
                    this.OnPropertyChanged("uSD_Task_Reset_enabled");
                }
            }
        }

        /// <summary>
        /// Locked while a save, load or recall runs and while the uSD mode is zero. Unlocked when
        /// the SysFlags handler completes an operation, or when the TaskStates handler sees a
        /// nonzero mode.
        /// </summary>
        private bool _usd_CfgButtons_enabled;

        public bool uSD_CfgButtons_enabled
        {
            get
            {
                return this._usd_CfgButtons_enabled;
            }
            set
            {
                if (value != this._usd_CfgButtons_enabled)
                {
                    this._usd_CfgButtons_enabled = value;
                    this.OnPropertyChanged("uSD_CfgButtons_enabled");
                }
            }
        }




        /// <summary>
        /// Request bits in Utility_SysFlags. The first three are set by the configuration commands
        /// and watched for clearing in Utility_SysFlags_PropertyChanged; 0x1000 is set by
        /// Set_bootloader and is not watched here.
        /// </summary>
        private const UInt16 SF_Default_Recall = 0x0001;
        private const UInt16 SF_Save_Cfg_File = 0x0002;
        private const UInt16 SF_Load_Cfg_File = 0x0004;
        private const UInt16 SF_Set_Btl_Mode = 0x1000;

        private ICommand _open_fw_cmd;
        /// <summary>
        /// Opens the firmware file picker through Open_fw.
        /// </summary>
        public ICommand Open_fw_cmd
        {
            get
            {
                if (_open_fw_cmd == null)
                {
                    _open_fw_cmd = new RelayCommand((param) => this.Open_fw());
                }
                return _open_fw_cmd;
            }
        }
        /// <summary>
        /// Lets the user pick a firmware image, starting in the firmware folder with .bin as the
        /// default filter. Only an OK result stores the path and unlocks the bootloader buttons; a
        /// cancelled dialog returns false or null and changes nothing.
        /// </summary>
        private void Open_fw()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = CommonResources.Instance.FirmwareFolder;
            dlg.DefaultExt = ".bin";                                
            dlg.Filter = "FW file (*.bin)|*.bin|All files (*.*)|*.*"; 
            bool? result = dlg.ShowDialog();


            if (result == true)
            {
                Update_fw_name = dlg.FileName;
                this.Bootloader_Buttons_enabled = true;
            }
        }

        private ICommand _set_bootloader_cmd;
        /// <summary>
        /// Requests bootloader mode through Set_bootloader.
        /// </summary>
        public ICommand Set_bootloader_cmd
        {
            get
            {
                if (_set_bootloader_cmd == null)
                {
                    _set_bootloader_cmd = new RelayCommand((param) => this.Set_bootloader());
                }
                return _set_bootloader_cmd;
            }
        }
        /// <summary>
        /// ORs 0x1000 into the current SysFlags so the other request bits survive, writes the
        /// variable, and unlocks the update buttons. Example: a value of 0x0002 during a save
        /// becomes 0x1002.
        /// </summary>
        private void Set_bootloader()
        {
            Fields.Utility_SysFlags.Value |= SF_Set_Btl_Mode;
            Fields.WriteEepromVariable(Fields.Utility_SysFlags);
            this.Update_Buttons_enabled = true;
        }

        private ICommand _start_update_cmd;
        /// <summary>
        /// Launches the updater through Start_update.
        /// </summary>
        public ICommand Start_update_cmd
        {
            get
            {
                if (_start_update_cmd == null)
                {
                    _start_update_cmd = new RelayCommand((param) => this.Start_update());
                }
                return _start_update_cmd;
            }
        }
        /// <summary>
        /// Runs dfuprog from the firmware folder, passing the chosen file's full path in quotes so
        /// paths with spaces stay one argument; the file may be in any folder.
        /// </summary>
        private void Start_update()
        {
            // A null Update_fw_name concatenates as an empty string, so the argument then carries
            // an empty quoted path.
            string fw_arg = " -f \"" + Update_fw_name + "\" -r";

            Process process = new Process();
            // With UseShellExecute true, the shell looks for a relative FileName such as
            // dfuprog.exe in WorkingDirectory.
            process.StartInfo.WorkingDirectory = CommonResources.Instance.FirmwareFolder;
            process.StartInfo.FileName = "dfuprog.exe"; 
            process.StartInfo.Arguments = fw_arg; 
            process.StartInfo.UseShellExecute = true;
            // Any exception from Start is caught and dropped, and the process is not waited on.
            // The buttons below are therefore locked as soon as the launch call returns, whether
            // or not the launch succeeded.
            try
            {
               process.Start();
            }
            catch
            {}
            this.Update_Buttons_enabled = false;
            this.Bootloader_Buttons_enabled = false;
        }

        private ICommand _saveConfig_To_uSD_cmd;
        /// <summary>
        /// Starts a save of the configuration to uSD through SaveConfig_To_uSD.
        /// </summary>
        public ICommand SaveConfig_To_uSD_cmd
        {
            get
            {
                if (_saveConfig_To_uSD_cmd == null)
                {
                    _saveConfig_To_uSD_cmd = new RelayCommand((param) => this.SaveConfig_To_uSD());
                }
                return _saveConfig_To_uSD_cmd;
            }
        }
        /// <summary>
        /// ORs 0x0002 into SysFlags, keeping the other bits, writes it, marks the save as running
        /// and locks the configuration buttons. The SysFlags handler undoes the last two steps once
        /// the device clears the bit.
        /// </summary>
        private void SaveConfig_To_uSD()
        {
            Fields.Utility_SysFlags.Value |= SF_Save_Cfg_File;
            Fields.WriteEepromVariable(Fields.Utility_SysFlags);
            Saving_cfg_running = true;
            uSD_CfgButtons_enabled = false;
        }



        private ICommand _loadConfig_From_uSD_cmd;
        /// <summary>
        /// Starts a load of the configuration from uSD through LoadConfig_From_uSD.
        /// </summary>
        public ICommand LoadConfig_From_uSD_cmd
        {
            get
            {
                if (_loadConfig_From_uSD_cmd == null)
                {
                    _loadConfig_From_uSD_cmd = new RelayCommand((param) => this.LoadConfig_From_uSD());
                }
                return _loadConfig_From_uSD_cmd;
            }
        }
        /// <summary>
        /// Same sequence as the save, using bit 0x0004 and Loading_cfg_running.
        /// </summary>
        private void LoadConfig_From_uSD()
        {
            Fields.Utility_SysFlags.Value |= SF_Load_Cfg_File;
            Fields.WriteEepromVariable(Fields.Utility_SysFlags);
            Loading_cfg_running = true;
            uSD_CfgButtons_enabled = false;
        }


        private ICommand _loadDefault_cmd;
        /// <summary>
        /// Starts a default recall through LoadDefault.
        /// </summary>
        public ICommand LoadDefault_cmd
        {
            get
            {
                if (_loadDefault_cmd == null)
                {
                    _loadDefault_cmd = new RelayCommand((param) => this.LoadDefault());
                }
                return _loadDefault_cmd;
            }
        }
        /// <summary>
        /// Same sequence, using bit 0x0001 and Default_recall_running. All three operations share
        /// uSD_CfgButtons_enabled, so one running operation locks the buttons for all of them.
        /// </summary>
        private void LoadDefault()
        {
            Fields.Utility_SysFlags.Value |= SF_Default_Recall;
            Fields.WriteEepromVariable(Fields.Utility_SysFlags);
            Default_recall_running = true;
            uSD_CfgButtons_enabled = false;
        }



        private ICommand _vkey_1_cmd;
        /// <summary>
        /// Sends virtual key 1 through Vkey_1.
        /// </summary>
        public ICommand Vkey_1_cmd
        {
            get
            {
                if (_vkey_1_cmd == null)
                {
                    _vkey_1_cmd = new RelayCommand((param) => this.Vkey_1());
                }
                return _vkey_1_cmd;
            }
        }
        /// <summary>
        /// Each virtual key writes one bit: keys 1 to 4 assign 1, 2, 4 and 8. The value is
        /// assigned, not ORed, so a press replaces whatever key value was there before.
        /// </summary>
        private void Vkey_1()
        {
            Fields.Utility_VirtualKeys.Value = 1;
            Fields.WriteEepromVariable(Fields.Utility_VirtualKeys);
        }

        private ICommand _vkey_2_cmd;
        public ICommand Vkey_2_cmd
        {
            get
            {
                if (_vkey_2_cmd == null)
                {
                    _vkey_2_cmd = new RelayCommand((param) => this.Vkey_2());
                }
                return _vkey_2_cmd;
            }
        }
        /// <summary>
        /// Key 2 sets bit 1, value 2.
        /// </summary>
        private void Vkey_2()
        {
            Fields.Utility_VirtualKeys.Value = 2;
            Fields.WriteEepromVariable(Fields.Utility_VirtualKeys);
        }

        private ICommand _vkey_3_cmd;
        public ICommand Vkey_3_cmd
        {
            get
            {
                if (_vkey_3_cmd == null)
                {
                    _vkey_3_cmd = new RelayCommand((param) => this.Vkey_3());
                }
                return _vkey_3_cmd;
            }
        }
        /// <summary>
        /// Key 3 sets bit 2, so the value is 4, not 3.
        /// </summary>
        private void Vkey_3()
        {
            Fields.Utility_VirtualKeys.Value = 4;
            Fields.WriteEepromVariable(Fields.Utility_VirtualKeys);
        }

        private ICommand _vkey_4_cmd;
        public ICommand Vkey_4_cmd
        {
            get
            {
                if (_vkey_4_cmd == null)
                {
                    _vkey_4_cmd = new RelayCommand((param) => this.Vkey_4());
                }
                return _vkey_4_cmd;
            }
        }
        /// <summary>
        /// Key 4 sets bit 3, value 8.
        /// </summary>
        private void Vkey_4()
        {
            Fields.Utility_VirtualKeys.Value = 8;
            Fields.WriteEepromVariable(Fields.Utility_VirtualKeys);
        }



        /// <summary>
        /// Each parameter list below is built once, on first read, and the same collection is
        /// returned afterwards. The lists hold the singleton's own variable objects, so a value
        /// edited through a list is the same value the rest of the program reads and writes.
        /// </summary>
        private ObservableCollection<ITargetWritable> _modbus;
        public ObservableCollection<ITargetWritable> Modbus
        {
            get
            {
                if (_modbus == null)
                {
                    _modbus = new ObservableCollection<ITargetWritable>();

                    _modbus.Add(TargetVariablesFields.Instance.RS485_DataLenght);
                    _modbus.Add(TargetVariablesFields.Instance.RS485_StopBits);
                    _modbus.Add(TargetVariablesFields.Instance.RS485_Parity);
                    _modbus.Add(TargetVariablesFields.Instance.RS485_Baudrate);
                    _modbus.Add(TargetVariablesFields.Instance.RS485_DataMode);
                    _modbus.Add(TargetVariablesFields.Instance.RS485_Address);
                }
                return _modbus;
            }
        }

        private ObservableCollection<ITargetWritable> _usb;
        /// <summary>
        /// One-element list holding USB_mode.
        /// </summary>
        public ObservableCollection<ITargetWritable> USB
        {
            get
            {
                if (_usb == null)
                {
                    _usb = new ObservableCollection<ITargetWritable>();

                    _usb.Add(TargetVariablesFields.Instance.USB_mode);
                }
                return _usb;
            }
        }

        private ObservableCollection<ITargetWritable> _usd;
        /// <summary>
        /// Five uSD variables; the uSD_mode in this list is the value the TaskStates handler tests
        /// for zero.
        /// </summary>
        public ObservableCollection<ITargetWritable> uSD
        {
            get
            {
                if (_usd == null)
                {
                    _usd = new ObservableCollection<ITargetWritable>();

                    _usd.Add(TargetVariablesFields.Instance.uSD_mode);
                    _usd.Add(TargetVariablesFields.Instance.uSD_GraphPeriod);
                    _usd.Add(TargetVariablesFields.Instance.uSD_GraphEnable);
                    _usd.Add(TargetVariablesFields.Instance.uSD_LogsSave);
                    _usd.Add(TargetVariablesFields.Instance.uSD_EventsSave);
                }
                return _usd;
            }
        }


        private ObservableCollection<ITargetWritable> _utility;
        /// <summary>
        /// Holds the three registers that the task-reset, system-flag and virtual-key commands
        /// write.
        /// </summary>
        public ObservableCollection<ITargetWritable> Utility
        {
            get
            {
                if (_utility == null)
                {
                    _utility = new ObservableCollection<ITargetWritable>();

                    _utility.Add(TargetVariablesFields.Instance.Utility_TaskReset);
                    _utility.Add(TargetVariablesFields.Instance.Utility_SysFlags);
                    _utility.Add(TargetVariablesFields.Instance.Utility_VirtualKeys);
                }
                return _utility;
            }
        }



        private ObservableCollection<ITargetWritable> _dac161;
        /// <summary>
        /// The two DAC161 output limits, minimum first, then maximum.
        /// </summary>
        public ObservableCollection<ITargetWritable> DAC161
        {
            get
            {
                if (_dac161 == null)
                {
                    _dac161 = new ObservableCollection<ITargetWritable>();

                    _dac161.Add(TargetVariablesFields.Instance.DAC161_OutMin_mA);
                    _dac161.Add(TargetVariablesFields.Instance.DAC161_OutMax_mA);

                }
                return _dac161;
            }
        }






        private ICommand _file_refresh_cmd;
        /// <summary>
        /// Restarts the file-list poll through FileRefreshStart.
        /// </summary>
        public ICommand File_refresh_cmd
        {
            get
            {
                if (_file_refresh_cmd == null)
                {
                    _file_refresh_cmd = new RelayCommand((param) => this.FileRefreshStart());
                }
                return _file_refresh_cmd;
            }
        }


        /// <summary>
        /// Rewinds the poll to file 1 and hides every slot marker before starting the timer, so
        /// each marker reappears only when a fresh reply fills its slot. The first request goes out
        /// on the first tick, two seconds later, not at once.
        /// </summary>
        private void FileRefreshStart()
        {
            FileInfoRefresh_Index = 1;
            File_1_Updated = Visibility.Collapsed;
            File_2_Updated = Visibility.Collapsed;
            File_3_Updated = Visibility.Collapsed;
            File_4_Updated = Visibility.Collapsed;
            File_5_Updated = Visibility.Collapsed;
            FileRefreshTimer.Start();
        }
        /// <summary>
        /// Each tick asks for at most one file.
        /// </summary>
        private void FileRefreshTimer_Tick(object sender, EventArgs e)
        {
            FileInfoRefresh();
        }

        /// <summary>
        /// Next 1-based file index to request. FileRefreshStart, a zero uSD mode, a zero file count
        /// and the connection-off branch each rewind it to 1.
        /// </summary>
        private byte FileInfoRefresh_Index = 1;
        /// <summary>
        /// Requests one file per call while the index is within FileCount. Example: with FileCount
        /// 3, ticks request files 1, 2 and 3 two seconds apart. The fourth tick finds 4 &lt; 4
        /// false and does nothing, and later ticks stay idle, with the timer still running, until
        /// the poll is rewound. Counts above 5 still send requests for index 6 and up, but the
        /// reply handler fills only slots 1 to 5.
        /// </summary>
        private void FileInfoRefresh()
        {

            if(Fields.FileSystem_FileCount.Value > 0)
            {
                // The test index < FileCount + 1 is the same as index <= FileCount, so the last
                // file requested is number FileCount.
                if (FileInfoRefresh_Index < Fields.FileSystem_FileCount.Value + 1)
                {
                    // File_Index_Req must be set before GetFileInfo runs: GetFileInfo reads it for
                    // the request, and the reply handler reads it again to choose the slot.
                    File_Index_Req = FileInfoRefresh_Index;
                    File_Index_Req_txt = FileInfoRefresh_Index.ToString();
                    GetFileInfo();

                    // The index advances as soon as the request is queued, without waiting for its
                    // reply.
                    FileInfoRefresh_Index += 1;
                }
            }
            else
            {
                // When the file count is zero, each tick rewinds the index and hides all five
                // markers; the slots' text keeps its last values.
                FileInfoRefresh_Index = 1;
                File_1_Updated = Visibility.Collapsed;
                File_2_Updated = Visibility.Collapsed;
                File_3_Updated = Visibility.Collapsed;
                File_4_Updated = Visibility.Collapsed;
                File_5_Updated = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Slot 1 of the five fixed display slots. Its Index, Name, Exsist, Size, SizeStr,
        /// LastAccessDate and Updated members are written together by GetFileInfoCmd_Completed when
        /// a reply arrives while File_Index_Req is 1.
        /// </summary>
        private uint _file_1_Index;

        public uint File_1_Index
        {
            get
            {
                return this._file_1_Index;
            }
            set
            {
                if (value != this._file_1_Index)
                {
                    this._file_1_Index = value;
                    this.OnPropertyChanged("File_1_Index");
                }
            }
        }

        private string _file_1_Name;

        /// <summary>
        /// Name as received; FileDownloadFct copies it into File_Dwn_Name, which becomes the save
        /// dialog's default file name.
        /// </summary>
        public string File_1_Name
        {
            get
            {
                return this._file_1_Name;
            }
            set
            {
                if (value != this._file_1_Name)
                {
                    this._file_1_Name = value;
                    this.OnPropertyChanged("File_1_Name");
                }
            }
        }

        private uint _file_1_Exsist;

        /// <summary>
        /// Copied from the reply's exsist field and stored without interpretation here.
        /// </summary>
        public uint File_1_Exsist
        {
            get
            {
                return this._file_1_Exsist;
            }
            set
            {
                if (value != this._file_1_Exsist)
                {
                    this._file_1_Exsist = value;
                    this.OnPropertyChanged("File_1_Exsist");
                }
            }
        }

        private uint _file_1_Size;

        /// <summary>
        /// Size in bytes as received; FileDownloadFct copies it into File_Dwn_Size for the progress
        /// message.
        /// </summary>
        public uint File_1_Size
        {
            get
            {
                return this._file_1_Size;
            }
            set
            {
                if (value != this._file_1_Size)
                {
                    this._file_1_Size = value;
                    this.OnPropertyChanged("File_1_Size");
                }
            }
        }

        private string _file_1_SizeStr;

        /// <summary>
        /// Text from SizeToKilobyte, derived from File_1_Size right after that property is set.
        /// </summary>
        public string File_1_SizeStr
        {
            get
            {
                return this._file_1_SizeStr;
            }
            set
            {
                if (value != this._file_1_SizeStr)
                {
                    this._file_1_SizeStr = value;
                    this.OnPropertyChanged("File_1_SizeStr");
                }
            }
        }

        private string _file_1_LastAccessDate;

        /// <summary>
        /// Date text exactly as the device sent it; it is not parsed here.
        /// </summary>
        public string File_1_LastAccessDate
        {
            get
            {
                return this._file_1_LastAccessDate;
            }
            set
            {
                if (value != this._file_1_LastAccessDate)
                {
                    this._file_1_LastAccessDate = value;
                    this.OnPropertyChanged("File_1_LastAccessDate");
                }
            }
        }

        private Visibility _file_1_Updated;

        /// <summary>
        /// Visible once a reply has filled slot 1. It is collapsed at construction, by
        /// FileRefreshStart and when the file list is empty.
        /// </summary>
        public Visibility File_1_Updated
        {
            get
            {
                return this._file_1_Updated;
            }
            set
            {
                if (value != this._file_1_Updated)
                {
                    this._file_1_Updated = value;
                    this.OnPropertyChanged("File_1_Updated");
                }
            }
        }

        /// <summary>
        /// Slot 2, filled when a reply arrives while File_Index_Req is 2; its members follow slot
        /// 1's rules.
        /// </summary>
        private uint _file_2_Index;

        public uint File_2_Index
        {
            get
            {
                return this._file_2_Index;
            }
            set
            {
                if (value != this._file_2_Index)
                {
                    this._file_2_Index = value;
                    this.OnPropertyChanged("File_2_Index");
                }
            }
        }

        private string _file_2_Name;

        /// <summary>
        /// Default save name when File2DownloadCmd starts a download.
        /// </summary>
        public string File_2_Name
        {
            get
            {
                return this._file_2_Name;
            }
            set
            {
                if (value != this._file_2_Name)
                {
                    this._file_2_Name = value;
                    this.OnPropertyChanged("File_2_Name");
                }
            }
        }

        private uint _file_2_Exsist;

        public uint File_2_Exsist
        {
            get
            {
                return this._file_2_Exsist;
            }
            set
            {
                if (value != this._file_2_Exsist)
                {
                    this._file_2_Exsist = value;
                    this.OnPropertyChanged("File_2_Exsist");
                }
            }
        }

        private uint _file_2_Size;

        /// <summary>
        /// Byte count used as the download total for slot 2.
        /// </summary>
        public uint File_2_Size
        {
            get
            {
                return this._file_2_Size;
            }
            set
            {
                if (value != this._file_2_Size)
                {
                    this._file_2_Size = value;
                    this.OnPropertyChanged("File_2_Size");
                }
            }
        }

        private string _file_2_SizeStr;

        public string File_2_SizeStr
        {
            get
            {
                return this._file_2_SizeStr;
            }
            set
            {
                if (value != this._file_2_SizeStr)
                {
                    this._file_2_SizeStr = value;
                    this.OnPropertyChanged("File_2_SizeStr");
                }
            }
        }

        private string _file_2_LastAccessDate;

        public string File_2_LastAccessDate
        {
            get
            {
                return this._file_2_LastAccessDate;
            }
            set
            {
                if (value != this._file_2_LastAccessDate)
                {
                    this._file_2_LastAccessDate = value;
                    this.OnPropertyChanged("File_2_LastAccessDate");
                }
            }
        }

        private Visibility _file_2_Updated;

        /// <summary>
        /// Marker for slot 2, shown and hidden under the same rules as slot 1's marker.
        /// </summary>
        public Visibility File_2_Updated
        {
            get
            {
                return this._file_2_Updated;
            }
            set
            {
                if (value != this._file_2_Updated)
                {
                    this._file_2_Updated = value;
                    this.OnPropertyChanged("File_2_Updated");
                }
            }
        }

        /// <summary>
        /// Slot 3, filled while File_Index_Req is 3.
        /// </summary>
        private uint _file_3_Index;

        public uint File_3_Index
        {
            get
            {
                return this._file_3_Index;
            }
            set
            {
                if (value != this._file_3_Index)
                {
                    this._file_3_Index = value;
                    this.OnPropertyChanged("File_3_Index");
                }
            }
        }

        private string _file_3_Name;

        /// <summary>
        /// Default save name for File3DownloadCmd.
        /// </summary>
        public string File_3_Name
        {
            get
            {
                return this._file_3_Name;
            }
            set
            {
                if (value != this._file_3_Name)
                {
                    this._file_3_Name = value;
                    this.OnPropertyChanged("File_3_Name");
                }
            }
        }

        private uint _file_3_Exsist;

        public uint File_3_Exsist
        {
            get
            {
                return this._file_3_Exsist;
            }
            set
            {
                if (value != this._file_3_Exsist)
                {
                    this._file_3_Exsist = value;
                    this.OnPropertyChanged("File_3_Exsist");
                }
            }
        }

        private uint _file_3_Size;

        /// <summary>
        /// Byte count used as the download total for slot 3.
        /// </summary>
        public uint File_3_Size
        {
            get
            {
                return this._file_3_Size;
            }
            set
            {
                if (value != this._file_3_Size)
                {
                    this._file_3_Size = value;
                    this.OnPropertyChanged("File_3_Size");
                }
            }
        }

        private string _file_3_SizeStr;

        public string File_3_SizeStr
        {
            get
            {
                return this._file_3_SizeStr;
            }
            set
            {
                if (value != this._file_3_SizeStr)
                {
                    this._file_3_SizeStr = value;
                    this.OnPropertyChanged("File_3_SizeStr");
                }
            }
        }

        private string _file_3_LastAccessDate;

        public string File_3_LastAccessDate
        {
            get
            {
                return this._file_3_LastAccessDate;
            }
            set
            {
                if (value != this._file_3_LastAccessDate)
                {
                    this._file_3_LastAccessDate = value;
                    this.OnPropertyChanged("File_3_LastAccessDate");
                }
            }
        }

        private Visibility _file_3_Updated;

        public Visibility File_3_Updated
        {
            get
            {
                return this._file_3_Updated;
            }
            set
            {
                if (value != this._file_3_Updated)
                {
                    this._file_3_Updated = value;
                    this.OnPropertyChanged("File_3_Updated");
                }
            }
        }

        /// <summary>
        /// Slot 4, filled while File_Index_Req is 4.
        /// </summary>
        private uint _file_4_Index;

        public uint File_4_Index
        {
            get
            {
                return this._file_4_Index;
            }
            set
            {
                if (value != this._file_4_Index)
                {
                    this._file_4_Index = value;
                    this.OnPropertyChanged("File_4_Index");
                }
            }
        }

        private string _file_4_Name;

        /// <summary>
        /// Default save name for File4DownloadCmd.
        /// </summary>
        public string File_4_Name
        {
            get
            {
                return this._file_4_Name;
            }
            set
            {
                if (value != this._file_4_Name)
                {
                    this._file_4_Name = value;
                    this.OnPropertyChanged("File_4_Name");
                }
            }
        }

        private uint _file_4_Exsist;

        public uint File_4_Exsist
        {
            get
            {
                return this._file_4_Exsist;
            }
            set
            {
                if (value != this._file_4_Exsist)
                {
                    this._file_4_Exsist = value;
                    this.OnPropertyChanged("File_4_Exsist");
                }
            }
        }

        private uint _file_4_Size;

        /// <summary>
        /// Download total for slot 4.
        /// </summary>
        public uint File_4_Size
        {
            get
            {
                return this._file_4_Size;
            }
            set
            {
                if (value != this._file_4_Size)
                {
                    this._file_4_Size = value;
                    this.OnPropertyChanged("File_4_Size");
                }
            }
        }

        private string _file_4_SizeStr;

        public string File_4_SizeStr
        {
            get
            {
                return this._file_4_SizeStr;
            }
            set
            {
                if (value != this._file_4_SizeStr)
                {
                    this._file_4_SizeStr = value;
                    this.OnPropertyChanged("File_4_SizeStr");
                }
            }
        }

        private string _file_4_LastAccessDate;

        public string File_4_LastAccessDate
        {
            get
            {
                return this._file_4_LastAccessDate;
            }
            set
            {
                if (value != this._file_4_LastAccessDate)
                {
                    this._file_4_LastAccessDate = value;
                    this.OnPropertyChanged("File_4_LastAccessDate");
                }
            }
        }

        private Visibility _file_4_Updated;

        public Visibility File_4_Updated
        {
            get
            {
                return this._file_4_Updated;
            }
            set
            {
                if (value != this._file_4_Updated)
                {
                    this._file_4_Updated = value;
                    this.OnPropertyChanged("File_4_Updated");
                }
            }
        }

        /// <summary>
        /// Slot 5, the last slot; replies for higher indexes are not stored in any slot.
        /// </summary>
        private uint _file_5_Index;

        public uint File_5_Index
        {
            get
            {
                return this._file_5_Index;
            }
            set
            {
                if (value != this._file_5_Index)
                {
                    this._file_5_Index = value;
                    this.OnPropertyChanged("File_5_Index");
                }
            }
        }

        private string _file_5_Name;

        /// <summary>
        /// Default save name for File5DownloadCmd.
        /// </summary>
        public string File_5_Name
        {
            get
            {
                return this._file_5_Name;
            }
            set
            {
                if (value != this._file_5_Name)
                {
                    this._file_5_Name = value;
                    this.OnPropertyChanged("File_5_Name");
                }
            }
        }

        private uint _file_5_Exsist;

        public uint File_5_Exsist
        {
            get
            {
                return this._file_5_Exsist;
            }
            set
            {
                if (value != this._file_5_Exsist)
                {
                    this._file_5_Exsist = value;
                    this.OnPropertyChanged("File_5_Exsist");
                }
            }
        }

        private uint _file_5_Size;

        /// <summary>
        /// Download total for slot 5.
        /// </summary>
        public uint File_5_Size
        {
            get
            {
                return this._file_5_Size;
            }
            set
            {
                if (value != this._file_5_Size)
                {
                    this._file_5_Size = value;
                    this.OnPropertyChanged("File_5_Size");
                }
            }
        }

        private string _file_5_SizeStr;

        public string File_5_SizeStr
        {
            get
            {
                return this._file_5_SizeStr;
            }
            set
            {
                if (value != this._file_5_SizeStr)
                {
                    this._file_5_SizeStr = value;
                    this.OnPropertyChanged("File_5_SizeStr");
                }
            }
        }

        private string _file_5_LastAccessDate;

        public string File_5_LastAccessDate
        {
            get
            {
                return this._file_5_LastAccessDate;
            }
            set
            {
                if (value != this._file_5_LastAccessDate)
                {
                    this._file_5_LastAccessDate = value;
                    this.OnPropertyChanged("File_5_LastAccessDate");
                }
            }
        }

        private Visibility _file_5_Updated;

        public Visibility File_5_Updated
        {
            get
            {
                return this._file_5_Updated;
            }
            set
            {
                if (value != this._file_5_Updated)
                {
                    this._file_5_Updated = value;
                    this.OnPropertyChanged("File_5_Updated");
                }
            }
        }

        private uint _file_Dwn_Index;

        public uint File_Dwn_Index
        {
            get
            {
                return this._file_Dwn_Index;
            }
            set
            {
                if (value != this._file_Dwn_Index)
                {
                    this._file_Dwn_Index = value;
                    this.OnPropertyChanged("File_Dwn_Index");
                }
            }
        }

        private string _file_Dwn_Name;

        /// <summary>
        /// Copied from the chosen slot's name when a download starts, and offered as the save
        /// dialog's default file name.
        /// </summary>
        public string File_Dwn_Name
        {
            get
            {
                return this._file_Dwn_Name;
            }
            set
            {
                if (value != this._file_Dwn_Name)
                {
                    this._file_Dwn_Name = value;
                    this.OnPropertyChanged("File_Dwn_Name");
                }
            }
        }

        private uint _file_Dwn_Exsist;

        public uint File_Dwn_Exsist
        {
            get
            {
                return this._file_Dwn_Exsist;
            }
            set
            {
                if (value != this._file_Dwn_Exsist)
                {
                    this._file_Dwn_Exsist = value;
                    this.OnPropertyChanged("File_Dwn_Exsist");
                }
            }
        }

        private uint _file_Dwn_Size;

        /// <summary>
        /// Copied from the chosen slot's size when a download starts; the progress message shows it
        /// as the total next to DownloadDataCount.
        /// </summary>
        public uint File_Dwn_Size
        {
            get
            {
                return this._file_Dwn_Size;
            }
            set
            {
                if (value != this._file_Dwn_Size)
                {
                    this._file_Dwn_Size = value;
                    this.OnPropertyChanged("File_Dwn_Size");
                }
            }
        }


        private string _file_Dwn_LastAccessDate;

        public string File_Dwn_LastAccessDate
        {
            get
            {
                return this._file_Dwn_LastAccessDate;
            }
            set
            {
                if (value != this._file_Dwn_LastAccessDate)
                {
                    this._file_Dwn_LastAccessDate = value;
                    this.OnPropertyChanged("File_Dwn_LastAccessDate");
                }
            }
        }

        private bool _file_Dwn_Updated;

        public bool File_Dwn_Updated
        {
            get
            {
                return this._file_Dwn_Updated;
            }
            set
            {
                if (value != this._file_Dwn_Updated)
                {
                    this._file_Dwn_Updated = value;
                    this.OnPropertyChanged("File_Dwn_Updated");
                }
            }
        }

        /// <summary>
        /// Text of the index the poll last requested; starts as 1.
        /// </summary>
        private string _file_Index_Req_Txt;

        public string File_Index_Req_txt
        {
            get
            {
                return this._file_Index_Req_Txt;
            }
            set
            {
                if (value != this._file_Index_Req_Txt)
                {
                    this._file_Index_Req_Txt = value;
                    this.OnPropertyChanged("File_Index_Req_txt");
                }
            }
        }

        private uint _file_Index_Req;

        /// <summary>
        /// Index sent by GetFileInfo. When the reply completes, the handler uses this property to
        /// pick the slot. Both the poll and ReadFileInfo go through it.
        /// </summary>
        public uint File_Index_Req
        {
            get
            {
                return this._file_Index_Req;
            }
            set
            {
                if (value != this._file_Index_Req)
                {
                    this._file_Index_Req = value;
                    this.OnPropertyChanged("File_Index_Req");
                }
            }
        }

        private uint _file_Index_Dwn;

        /// <summary>
        /// Slot number chosen by FileDownloadFct; every FileDownload request for that transfer
        /// carries it.
        /// </summary>
        public uint File_Index_Dwn
        {
            get
            {
                return this._file_Index_Dwn;
            }
            set
            {
                if (value != this._file_Index_Dwn)
                {
                    this._file_Index_Dwn = value;
                    this.OnPropertyChanged("File_Index_Dwn");
                }
            }
        }

        private ICommand _readFileInfo;
        /// <summary>
        /// Sends one GetFileInfo for whatever File_Index_Req holds at that moment.
        /// </summary>
        public ICommand ReadFileInfo
        {
            get
            {
                if (_readFileInfo == null)
                {
                    _readFileInfo = new RelayCommand((param) => this.GetFileInfo());
                }
                return _readFileInfo;
            }
        }

        /// <summary>
        /// Builds a fresh GetFileInfo command, queues it to run once and attaches the reply
        /// handler. Each call makes a new command object, so handlers do not pile up on one
        /// instance.
        /// </summary>
        private void GetFileInfo()
        {
            var fileInfoCmd = new GetFileInfo();

            fileInfoCmd.FileIndex = File_Index_Req;

            ConnectionManager.Instance.AddCommand(fileInfoCmd, ConnectionManager.CommandsIntervals.Once);
            fileInfoCmd.Completed += new CommandCompletedEventHandler(GetFileInfoCmd_Completed);
        }


        /// <summary>
        /// Selects how a download is paced. When true, the one-second timer sends the next request
        /// after each start, data or wait frame. ManualDownload's first click sets it false, and
        /// then each later click sends one request. It returns to true when a download ends.
        /// </summary>
        bool FirstSend;


        /// <summary>
        /// Integer division truncates toward zero. Examples: 0 gives 0 B, 1023 gives 1023 B, 1024
        /// gives 1 KB, 1535 gives 1 KB, 2048 gives 2 KB.
        /// </summary>
        private string SizeToKilobyte(UInt32 size)
        {
            string kSize;
            if(size >= 1024)
            {
                kSize = (size / 1024).ToString() + " KB";
            }
            else
            {
                kSize = size.ToString() + " B";
            }
            return kSize;
        }

        /// <summary>
        /// Copies one file's details into the slot named by File_Index_Req as it stands when the
        /// reply completes, not by an index kept in the command. Indexes outside 1 to 5 fall to the
        /// default case and change nothing.
        /// </summary>
        private void GetFileInfoCmd_Completed(object sender, CommandCompletedEventArgs e)
        {
            // sender is the command whose Completed event fired.
            GetFileInfo cmd = sender as GetFileInfo;

            switch (File_Index_Req)
            {
                case 1:
                    File_1_Index = cmd.File_Info.RecievedFileInfo.index;
                    File_1_Name = cmd.File_Info.RecievedFileInfo.name;
                    File_1_Exsist = cmd.File_Info.RecievedFileInfo.exsist;
                    File_1_Size = cmd.File_Info.RecievedFileInfo.size;
                    // Reads File_1_Size back after its setter has run, so the text matches the
                    // stored value.
                    File_1_SizeStr = SizeToKilobyte(File_1_Size);
                    File_1_LastAccessDate = cmd.File_Info.RecievedFileInfo.last_access_date;
                    // The marker is set last, so it turns visible only after every other member of
                    // the slot has been written.
                    File_1_Updated = Visibility.Visible;

                    break;

                case 2:
                    File_2_Index = cmd.File_Info.RecievedFileInfo.index;
                    File_2_Name = cmd.File_Info.RecievedFileInfo.name;
                    File_2_Exsist = cmd.File_Info.RecievedFileInfo.exsist;
                    File_2_Size = cmd.File_Info.RecievedFileInfo.size;
                    File_2_SizeStr = SizeToKilobyte(File_2_Size);
                    File_2_LastAccessDate = cmd.File_Info.RecievedFileInfo.last_access_date;
                    File_2_Updated = Visibility.Visible;

                    break;

                case 3:
                    File_3_Index = cmd.File_Info.RecievedFileInfo.index;
                    File_3_Name = cmd.File_Info.RecievedFileInfo.name;
                    File_3_Exsist = cmd.File_Info.RecievedFileInfo.exsist;
                    File_3_Size = cmd.File_Info.RecievedFileInfo.size;
                    File_3_SizeStr = SizeToKilobyte(File_3_Size);
                    File_3_LastAccessDate = cmd.File_Info.RecievedFileInfo.last_access_date;
                    File_3_Updated = Visibility.Visible;

                    break;

                case 4:
                    File_4_Index = cmd.File_Info.RecievedFileInfo.index;
                    File_4_Name = cmd.File_Info.RecievedFileInfo.name;
                    File_4_Exsist = cmd.File_Info.RecievedFileInfo.exsist;
                    File_4_Size = cmd.File_Info.RecievedFileInfo.size;
                    File_4_SizeStr = SizeToKilobyte(File_4_Size);
                    File_4_LastAccessDate = cmd.File_Info.RecievedFileInfo.last_access_date;
                    File_4_Updated = Visibility.Visible;

                    break;

                case 5:
                    File_5_Index = cmd.File_Info.RecievedFileInfo.index;
                    File_5_Name = cmd.File_Info.RecievedFileInfo.name;
                    File_5_Exsist = cmd.File_Info.RecievedFileInfo.exsist;
                    File_5_Size = cmd.File_Info.RecievedFileInfo.size;
                    File_5_SizeStr = SizeToKilobyte(File_5_Size);
                    File_5_LastAccessDate = cmd.File_Info.RecievedFileInfo.last_access_date;
                    File_5_Updated = Visibility.Visible;
                    break;
                default:
                    break;
            }
        }

        private ICommand _file1DownloadCmd;

        /// <summary>
        /// Starts a download of slot 1. FirstSend is left as it is, so while it is true the
        /// transfer is timer-paced.
        /// </summary>
        public ICommand File1DownloadCmd
        {
            get
            {
                if (_file1DownloadCmd == null)
                {
                    _file1DownloadCmd = new RelayCommand((param) => this.FileDownloadFct(1));
                }
                return _file1DownloadCmd;
            }
        }

        private ICommand _file2DownloadCmd;

        /// <summary>
        /// Same as File1DownloadCmd, for slot 2.
        /// </summary>
        public ICommand File2DownloadCmd
        {
            get
            {
                if (_file2DownloadCmd == null)
                {
                    _file2DownloadCmd = new RelayCommand((param) => this.FileDownloadFct(2));
                }
                return _file2DownloadCmd;
            }
        }

        private ICommand _file3DownloadCmd;

        public ICommand File3DownloadCmd
        {
            get
            {
                if (_file3DownloadCmd == null)
                {
                    _file3DownloadCmd = new RelayCommand((param) => this.FileDownloadFct(3));
                }
                return _file3DownloadCmd;
            }
        }

        private ICommand _file4DownloadCmd;

        public ICommand File4DownloadCmd
        {
            get
            {
                if (_file4DownloadCmd == null)
                {
                    _file4DownloadCmd = new RelayCommand((param) => this.FileDownloadFct(4));
                }
                return _file4DownloadCmd;
            }
        }

        private ICommand _file5DownloadCmd;

        public ICommand File5DownloadCmd
        {
            get
            {
                if (_file5DownloadCmd == null)
                {
                    _file5DownloadCmd = new RelayCommand((param) => this.FileDownloadFct(5));
                }
                return _file5DownloadCmd;
            }
        }


        /// <summary>
        /// Local path chosen at the start frame. The file is created empty there, and each data
        /// frame and the end frame append to it.
        /// </summary>
        public string DownloadFileName;

        /// <summary>
        /// Shared by FileDownloadFct, StopConnectionManager and EndDownload; StopConnectionManager
        /// replaces it with its own short-lived dialog.
        /// </summary>
        private WaitDialog wDlg;

        /// <summary>
        /// Starts a download of one slot, and the order of steps matters. The connection toggle
        /// comes first because StopConnectionManager reuses wDlg, so the download's wait dialog
        /// must be created after it. The method then flips the buttons off and copies the slot's
        /// name and size. Finally it clears the counters, sets Downloading so replies get through,
        /// and sends the first request.
        /// </summary>
        private void FileDownloadFct(UInt32 Index)
        {
            // With the connection on, this takes the off branch: it stops the connection manager,
            // stops the file poll and rewinds the poll index.
            this.ToggleConnection();
            try
            {
                // Flips IsEnabled, normally from true to false. The matching flip back comes at
                // the start frame in manual mode, or at the end frame in timer mode.
                ToggleEnableButton();
                wDlg = new WaitDialog();
                wDlg.Text = String.Empty;
                wDlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                // The text comes from the localization dictionary key pleaseWaitText for the
                // current culture.
                wDlg.Message = LocalizeDictionary.Instance.GetLocalizedObject("pleaseWaitText", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString();
                wDlg.Show();

                // An index outside 1 to 5 matches no case and keeps the previous File_Dwn_Name and
                // File_Dwn_Size.
                File_Index_Dwn = Index;
                switch (File_Index_Dwn)
                {
                    case 1:
                        File_Dwn_Name = File_1_Name;

                        File_Dwn_Size = File_1_Size;

                        break;
                    case 2:
                        File_Dwn_Name = File_2_Name;

                        File_Dwn_Size = File_2_Size;

                        break;
                    case 3:
                        File_Dwn_Name = File_3_Name;

                        File_Dwn_Size = File_3_Size;

                        break;
                    case 4:
                        File_Dwn_Name = File_4_Name;

                        File_Dwn_Size = File_4_Size;

                        break;
                    case 5:
                        File_Dwn_Name = File_5_Name;

                        File_Dwn_Size = File_5_Size;

                        break;
                }

                // Downloading must be true before the first request is sent, because the reply
                // handler drops every completion while it is false.
                DownloadDataCount = 0;
                WaitCounter = 0;
                Downloading = true;
                SendDownloadCmd();
            }
            catch (System.Exception ex)
            {
                // On any failure here the message is shown, and EndDownload restores the
                // connection, the buttons and FirstSend.
                System.Windows.MessageBox.Show(ex.Message);
                EndDownload();
            }
        }

        private ICommand _manualDownloadCmd;

        /// <summary>
        /// Always targets slot 1.
        /// </summary>
        public ICommand ManualDownloadCmd
        {
            get
            {
                if (_manualDownloadCmd == null)
                {
                    _manualDownloadCmd = new RelayCommand((param) => this.ManualDownload(1));
                }
                return _manualDownloadCmd;
            }
        }

        /// <summary>
        /// The first click, seen as FirstSend true, clears FirstSend and starts the download in
        /// manual mode. Each later click sends one more request for the same slot. FirstSend
        /// becomes true again when the download ends, so the next click starts a new download.
        /// </summary>
        private void ManualDownload(UInt32 Index)
        {
            if (FirstSend == true)
            {
                FirstSend = false;
                FileDownloadFct(Index);
            }
            else
            {
                SendDownloadCmd();
            }
        }




        /// <summary>
        /// Builds a fresh FileDownload for the serial port named in the settings, carrying
        /// File_Index_Dwn. It queues the command once with the connection manager, attaches the
        /// reply handler and then calls send on the command directly.
        /// </summary>
        private void SendDownloadCmd()
        {
            var fileDwnldCmd = new FileDownload(Settings.Default.SerialPortName);

            fileDwnldCmd.FileIndex = File_Index_Dwn;

            ConnectionManager.Instance.AddCommand(fileDwnldCmd, ConnectionManager.CommandsIntervals.Once);
            fileDwnldCmd.Completed += new CommandCompletedEventHandler(FileDwnldCmd_Completed);
            fileDwnldCmd.send();
        }

        private string _downloadMsg;

        /// <summary>
        /// Status text: No File, Start..., Downloading..., Wait..., and empty after the end frame.
        /// </summary>
        public string DownloadMsg
        {
            get
            {
                return this._downloadMsg;
            }
            set
            {
                if (value != this._downloadMsg)
                {
                    this._downloadMsg = value;
                    this.OnPropertyChanged("DownloadMsg");
                }
            }
        }

        private UInt32 _downloadDataCount;

        /// <summary>
        /// Bytes received so far. It is cleared when a download starts, and each data frame and the
        /// end frame add their DataLenght. Example: three data frames of 512 bytes and an end frame
        /// of 100 bytes give 1636, shown against File_Dwn_Size.
        /// </summary>
        public UInt32 DownloadDataCount
        {
            get
            {
                return this._downloadDataCount;
            }
            set
            {
                if (value != this._downloadDataCount)
                {
                    this._downloadDataCount = value;
                    this.OnPropertyChanged("DownloadDataCount");
                }
            }
        }


        private bool _isEnabled;

        /// <summary>
        /// The setter raises IsDisabled too, because that getter derives from this value and has no
        /// change notice of its own.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this._isEnabled;
            }

            set
            {
                if (this._isEnabled != value)
                {
                    this._isEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                    this.OnPropertyChanged("IsDisabled");
                }
            }
        }

       
       

        /// <summary>
        /// Inverse of IsEnabled, read by ToggleEnableButton and by the failure branch of the reply
        /// handler.
        /// </summary>
        public bool IsDisabled
        {
            get
            {
                return !this.IsEnabled;
            }
        }

        /// <summary>
        /// Flips IsEnabled rather than setting it, so calls must come in pairs; EndDownload sets it
        /// to true directly instead.
        /// </summary>
        private void ToggleEnableButton()
        {
            if (this.IsDisabled)
            {
                this.IsEnabled = true;
            }
            else
            {
                this.IsEnabled = false;
            }
        }

       

       
        private ICommand _connToggleCmd;
        /// <summary>
        /// Lets the user stop or restart the connection manager by hand.
        /// </summary>
        public ICommand ConnToggleCmd
        {
            get
            {
                if (_connToggleCmd == null)
                {
                    _connToggleCmd = new RelayCommand((param) => this.ToggleConnection());
                }
                return _connToggleCmd;
            }
        }


        private bool _connEnabled;

        /// <summary>
        /// Records whether this view model last started (true) or stopped (false) the connection
        /// manager; the setter raises ConnDisabled as well.
        /// </summary>
        public bool ConnEnabled
        {
            get
            {
                return this._connEnabled;
            }

            set
            {
                if (this._connEnabled != value)
                {
                    this._connEnabled = value;
                    this.OnPropertyChanged("ConnEnabled");
                    this.OnPropertyChanged("ConnDisabled");
                }
            }
        }

        private bool _downloading;

        /// <summary>
        /// Gate for the download reply handler: completions that arrive while this is false are
        /// ignored.
        /// </summary>
        public bool Downloading
        {
            get
            {
                return this._downloading;
            }

            set
            {
                if (this._downloading != value)
                {
                    this._downloading = value;
                    this.OnPropertyChanged("Downloading");
                }
            }
        }

        private int _waitCounter;

        /// <summary>
        /// Number of wait frames in a row. A data frame resets it, and the twentieth wait ends the
        /// download.
        /// </summary>
        public int WaitCounter
        {
            get
            {
                return this._waitCounter;
            }

            set
            {
                if (this._waitCounter != value)
                {
                    this._waitCounter = value;
                    this.OnPropertyChanged("WaitCounter");
                }
            }
        }

        
        /// <summary>
        /// Inverse of ConnEnabled; ToggleConnection branches on it.
        /// </summary>
        public bool ConnDisabled
        {
            get
            {
                return !this.ConnEnabled;
            }
        }
       
        /// <summary>
        /// Starting resumes the file poll from the index that the stop branch left at 1. Stopping
        /// halts the poll and rewinds it.
        /// </summary>
        private void ToggleConnection()
        {
            if (this.ConnDisabled)
            {
                this.ConnEnabled = true;
                ConnectionManager.Instance.Start();
                FileRefreshTimer.Start();
            }
            else
            {
                this.ConnEnabled = false;
                StopConnectionManager();
                FileRefreshTimer.Stop();
                FileInfoRefresh_Index = 1;
            }
        }

        /// <summary>
        /// Shows a wait dialog around the stop, then blocks the calling thread for one second
        /// before closing and disposing the dialog. The dialog is stored in wDlg, replacing
        /// whatever that field held.
        /// </summary>
        private void StopConnectionManager()
        {
            wDlg = new WaitDialog();
            wDlg.Show();
            ConnectionManager.Instance.Stop();
            Thread.Sleep(1000);
            wDlg.Close();
            wDlg.Dispose();
        }

        /// <summary>
        /// Ends a download that brings no file or fails: restores the connection and enables the
        /// buttons, rearms FirstSend and closes the wait dialog.
        /// </summary>
        private void EndDownload()
        {
            // Expects the connection to be off, as FileDownloadFct left it, so this toggle
            // restarts the connection manager and the file poll.
            ToggleConnection();
            this.IsEnabled = true;
            FirstSend = true;
            this.Downloading = false;
            wDlg.Close();
        }

        /// <summary>
        /// Handles each FileDownload reply while Downloading is true, branching on the frame type
        /// the device answered with. An ask frame ends with No File. A start frame opens the target
        /// file. An ok frame appends a block, and a wait frame retries. An end frame appends the
        /// last block and closes the download. Start, ok and wait frames that do not end the
        /// download fall through to the progress message at the bottom.
        /// </summary>
        private void FileDwnldCmd_Completed(object sender, CommandCompletedEventArgs e)
        {
            if (this.Downloading == true)
            {
                FileDownload cmd = sender as FileDownload;

                if (sender == null)
                    return;

                // A command that failed or returned a non-success outcome ends the download with
                // "Download Failed" while the buttons are locked (timer pacing, or a manual
                // download before its start frame); with the buttons enabled the user asks again.
                if (e.Error == null && e.Result.Outcome == CommandResultOutcomes.Passed)
                {
                    // An ask frame in reply means there is no file to send, so the download ends
                    // without a save dialog.
                    if (cmd.AnswerFrame == cmd.FrameAsk)
                    {
                        DownloadMsg = "No File";
                        EndDownload();
                        return;
                    }
                    else if (cmd.AnswerFrame == cmd.FrameStart)
                    {
                        DownloadMsg = "Start...";
                        // The save dialog opens only on the start frame; a user who cancels ends
                        // the download as "no file" does.
                        SaveFileDialog dlg = new SaveFileDialog();
                        // OverwritePrompt asks before an existing file is replaced; the dialog
                        // starts in the download folder with the slot's name filled in.
                        dlg.OverwritePrompt = true;
                        dlg.InitialDirectory = CommonResources.Instance.DownloadFolder;
                        dlg.FileName = File_Dwn_Name;
                        dlg.Filter = "All files (*.*)|*.*";
                        bool? result = dlg.ShowDialog();
                        if (result == true)
                        {
                            DownloadFileName = dlg.FileName;
                            try
                            {
                                // Creating the writer creates or truncates the file, so the
                                // appends that follow start from an empty file even if one already
                                // existed.
                                using (var tw = new StreamWriter(DownloadFileName))
                                {
                                    tw.Write("");
                                } 
                                // Timer mode schedules the next request one second later; manual
                                // mode flips the buttons back on, so the user asks for each block.
                                if (FirstSend == true)
                                    DownloadCmdTimer.Start();
                                else
                                {
                                    ToggleEnableButton();
                                }
                            }
                            catch (System.Exception ex)
                            {
                                System.Windows.MessageBox.Show(ex.Message);
                                EndDownload();
                                return;
                            }
                        }
                        else
                        {
                            EndDownload();
                            return;
                        }
                    }
                    else if (cmd.AnswerFrame == cmd.FrameOk)
                    {
                        // A data frame clears the wait count and adds its length before writing,
                        // so the total includes this block even if the write then fails.
                        WaitCounter = 0;
                        DownloadDataCount += (uint)cmd.DataLenght;

                        try
                        {
                            
                            // FileMode.Append creates the file if it is missing and positions the
                            // stream at its end.
                            using (FileStream file = new FileStream(DownloadFileName, FileMode.Append))
                            {
                                // Writes exactly DataLenght bytes of FileData as they came, in
                                // arrival order. Blocks are appended in the order their replies
                                // complete.
                                for (int i = 0; i < cmd.DataLenght; i++)
                                {
                                    file.WriteByte(cmd.FileData[i]);
                                }
                                DownloadMsg = "Downloading...";
                            }
                            // Only timer mode schedules the next block here; in manual mode the
                            // user's next click does.
                            if (FirstSend == true)
                                DownloadCmdTimer.Start();
                        }
                        catch (System.Exception ex)
                        {
                            // Ends the download and closes the wait box; in manual mode the
                            // buttons were already re-enabled after the start frame.
                            System.Windows.MessageBox.Show(ex.Message);
                            EndDownload();
                            return;
                        }
                    }
                    else if (cmd.AnswerFrame == cmd.FrameWait)
                    {
                        // Example: 19 waits in a row still retry, and the 20th shows Download
                        // Failed and ends the download. Any data frame in between resets the count
                        // to zero.
                        DownloadMsg = "Wait...";
                        WaitCounter += 1;
                        if (WaitCounter >= 20)
                        {
                            System.Windows.MessageBox.Show("Download Failed");
                            EndDownload();
                            return;
                        }
                        else
                        {
                            // In manual mode a wait frame sends nothing; the user's next click
                            // retries.
                            if (FirstSend == true)
                                DownloadCmdTimer.Start();
                        }
                    }
                    else if (cmd.AnswerFrame == cmd.FrameEnd)
                    {
                        // The end frame carries the last block; its length is added and its data
                        // written the same way as a data frame.
                        DownloadDataCount += (uint)cmd.DataLenght;
                        try
                        {
                            
                            using (FileStream file = new FileStream(DownloadFileName, FileMode.Append))
                            {
                                for (int i = 0; i < cmd.DataLenght; i++)
                                {
                                    file.WriteByte(cmd.FileData[i]);
                                }
                                DownloadMsg = "";
                            }
                            // Timer mode re-enables the buttons here; manual mode already did so
                            // at the start frame.
                            if (FirstSend == true)
                            {
                                ToggleEnableButton();
                            }
                            // Rearms FirstSend, closes the gate and the wait box, then shows the
                            // localized commandCompletedtext message.
                            FirstSend = true;
                            this.Downloading = false;
                            wDlg.Close();
                            System.Windows.MessageBox.Show(LocalizeDictionary.Instance.GetLocalizedObject("commandCompletedtext", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString());
                        }
                        catch (System.Exception ex)
                        {
                            // A failed final write still closes the dialog, closes the gate,
                            // restores the buttons in timer mode and rearms FirstSend before
                            // showing the error.
                            wDlg.Close();
                            this.Downloading = false;
                            if (FirstSend == true)
                            {
                                ToggleEnableButton();
                            }
                            FirstSend = true;
                            System.Windows.MessageBox.Show(ex.Message);
                        }
                        // Both outcomes of the end frame restore the connection here rather than
                        // through EndDownload, because the cleanup above has already run.
                        ToggleConnection();
                        return;
                    }
                    // Reached after start, ok and wait frames that keep the download going, and
                    // after any other frame type. The localized pleaseWaitDownloadingFile format
                    // receives the byte count and the total as its two arguments.
                    String s = LocalizeDictionary.Instance.GetLocalizedObject("pleaseWaitDownloadingFile", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString();
                    wDlg.Message = String.Format(s, DownloadDataCount, File_Dwn_Size);
                }
                else if (this.IsDisabled)
                {
                    System.Windows.MessageBox.Show("Download Failed");
                    EndDownload();
                }
            }
        }
    }
}
