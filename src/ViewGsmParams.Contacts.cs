/*
 * Backs the contact rows and the start of the SMS scheduler on the GSM page. Phone row 5 and the
 * five e-mail rows each follow the same cycle. Edit saves the row into shared snapshot fields and
 * locks the other rows of its kind. Confirm validates the text and unlocks rows again, Cancel
 * writes the snapshot back, and Delete empties both the bound text and the configuration contact.
 * Confirm, Delete and the schedule setters turn FileNameBackground yellow to mark the page as
 * unsaved. SMS_Init attaches its list-change handlers only on the first call, and every call
 * resets the SMS masks, texts, panels and default selections.
 */
using System;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using ZedGraph;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using Message = Garvavan.Protocols.Message;
using ComboBox = System.Windows.Controls.ComboBox;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using ListBox = System.Windows.Controls.ListBox;
using WPFLocalizeExtension.Engine;
using System.Windows.Interop;
using Microsoft.Win32.SafeHandles;

namespace MC406_user_interface
{
    public partial class ViewGsmParams : ObservableObject
    {
        #region Delete
        /// <summary>
        /// Clears phone 4 and then marks the page unsaved. Phone4_Init calls Phone4_Clear without
        /// this step, so start-up does not turn the file name yellow.
        /// </summary>
        private void _Phone4_Delete()
        {
            Phone4_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties phone 4 on the page and in the configuration contact together. The deleted entry
        /// is therefore already gone from Configuration before the next StoreContacts.
        /// </summary>
        private void Phone4_Clear()
        {
            Phone4_Name = string.Empty;
            Phone4_Number = string.Empty;
            // The area code lives in CommonResources rather than in this view model. It is cleared
            // there and then copied into Phone4.Prefix.
            CommonResources.Instance.AreaCode4 = "";
            Phone4.Name = Phone4_Name;
            Phone4.Prefix = CommonResources.Instance.AreaCode4;
            Phone4.Number = Phone4_Number;
            // EnablePhones only ever sets flags to true, so clearing this number does not lock
            // rows that are already enabled.
            EnablePhones();
        }
        #endregion

        #region Enable/Disable textboxes

        /// <summary>
        /// Whether row 5 accepts input. It is false after Phone5_Init and while another row is
        /// being edited (EditPhonesOff). It becomes true once EnablePhones finds number 4 or number
        /// 5 filled.
        /// </summary>
        public bool Phone5_IsEnabled
        {
            get { return _phone5_IsEnabled; }
            set
            {
                // Equal assignments raise no event, which keeps EnablePhones quiet when it sets
                // the same flag several times in one pass.
                if (value != _phone5_IsEnabled)
                {
                    _phone5_IsEnabled = value;
                    OnPropertyChanged("Phone5_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Puts row 5 in its start state: empty, with Edit shown and Confirm hidden for both the
        /// number and its area code, and the row locked.
        /// </summary>
        private void Phone5_Init()
        {
            Phone5_Clear();
            Phone5_Edit_Visibility = Visibility.Visible;
            Phone5_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area5_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area5_Confirm_Visibility = Visibility.Hidden;
            // The lock is set after Phone5_Clear because that method runs EnablePhones, which
            // would leave row 5 open whenever number 4 is filled.
            Phone5_IsEnabled = false;
        }


        /// <summary>
        /// Name typed for contact 5. It reaches Phone5.Name only through StoreContacts on save or
        /// through Phone5_Clear.
        /// </summary>
        public string Phone5_Name
        {
            get { return _Phone5_Name; }
            set
            {
                if (value != _Phone5_Name)
                {
                    _Phone5_Name = value;
                    OnPropertyChanged("Phone5_Name");
                }
            }
        }

        /// <summary>
        /// Number text of row 5. Phone5_Confirm accepts it only when IsNumeric holds, and while it
        /// is not empty EnablePhones unlocks rows 4 and 5.
        /// </summary>
        public string Phone5_Number
        {
            get { return _Phone5_Number; }
            set
            {
                if (value != _Phone5_Number)
                {
                    _Phone5_Number = value;
                    OnPropertyChanged("Phone5_Number");
                }
            }
        }
        #endregion

        #region Edit/Confirm/Cancel/Delete

        /// <summary>
        /// State of the Edit button of row 5. Phone5_Init, Phone5_Edit, Phone5_Confirm and
        /// Phone5_Cancel keep it opposite to Phone5_Confirm_Visibility.
        /// </summary>
        public Visibility Phone5_Edit_Visibility
        {
            get { return _phone5_Edit_Visibility; }
            set
            {
                if (value != _phone5_Edit_Visibility)
                {
                    _phone5_Edit_Visibility = value;
                    OnPropertyChanged("Phone5_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Visible only while row 5 is in edit mode, so Confirm and Cancel are offered only then.
        /// </summary>
        public Visibility Phone5_Confirm_Visibility
        {
            get { return _phone5_Confirm_Visibility; }
            set
            {
                if (value != _phone5_Confirm_Visibility)
                {
                    _phone5_Confirm_Visibility = value;
                    OnPropertyChanged("Phone5_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Built on the first read and cached in the field, so every binding receives the same
        /// command object.
        /// </summary>
        public ICommand Phone5_Edit_Cmd
        {
            get
            {
                if (_phone5_Edit_Cmd == null)
                {
                    _phone5_Edit_Cmd = new RelayCommand(param => this.Phone5_Edit());
                }
                return _phone5_Edit_Cmd;
            }
        }

        /// <summary>
        /// Puts row 5 into edit mode. It swaps the buttons, hides the area code edit button, saves
        /// the row for Cancel and locks every other phone row.
        /// </summary>
        private void Phone5_Edit()
        {
            Phone5_Edit_Visibility = Visibility.Hidden;
            Phone5_Confirm_Visibility = Visibility.Visible;
            CommonResources.Instance.Area5_Edit_Visibility = Visibility.Hidden;
            // The area code confirm button appears only if PrefixEnabled is set at the moment Edit
            // is pressed. Changing PrefixEnabled later does not affect a row already in edit mode.
            if (PrefixEnabled) CommonResources.Instance.Area5_Confirm_Visibility = Visibility.Visible;
            // Phone_Edit, Phone_Edit_Prefix and Phone_Edit_Number are one snapshot shared by all
            // five phone rows. EditPhonesOff(5) keeps the other rows locked, so no second edit can
            // overwrite the snapshot before Cancel reads it.
            Phone_Edit = Phone5_Name;
            Phone_Edit_Prefix = CommonResources.Instance.AreaCode5;
            Phone_Edit_Number = Phone5_Number;
            EditPhonesOff(5);
        }

        /// <summary>
        /// Cached on first read, like the Edit command.
        /// </summary>
        public ICommand Phone5_Confirm_Cmd
        {
            get
            {
                if (_phone5_Confirm_Cmd == null)
                {
                    _phone5_Confirm_Cmd = new RelayCommand(param => this.Phone5_Confirm());
                }
                return _phone5_Confirm_Cmd;
            }
        }



        /// <summary>
        /// Leaves edit mode only for a non-empty, all-digit number. "0612345" passes, while "+39
        /// 06", "06-12" and an empty number fail, show a message and keep the row in edit mode with
        /// the other rows locked. To empty a row, use Delete.
        /// </summary>
        private void Phone5_Confirm()
        {
            if (IsNumeric(Phone5_Number))
            {
                Phone5_Edit_Visibility = Visibility.Visible;
                Phone5_Confirm_Visibility = Visibility.Hidden;
                CommonResources.Instance.Area5_Edit_Visibility = Visibility.Visible;
                CommonResources.Instance.Area5_Confirm_Visibility = Visibility.Hidden;
                // EnablePhones reopens row 1 and the rows next to filled numbers. Any row it does
                // not reach keeps the lock set by EditPhonesOff.
                EnablePhones();
                // Configuration is not touched here; StoreContacts copies the confirmed text at
                // save time. Until then the yellow background marks the change as unsaved.
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Number is incorrect");
        }

        /// <summary>
        /// Cached on first read, like the other row commands.
        /// </summary>
        public ICommand Phone5_Cancel_Cmd
        {
            get
            {
                if (_Phone5_Cancel_Cmd == null)
                {
                    _Phone5_Cancel_Cmd = new RelayCommand(param => this.Phone5_Cancel());
                }
                return _Phone5_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Undoes the edit using the snapshot taken by Phone5_Edit and returns the buttons to rest.
        /// The page is not marked yellow, because the restored values are the ones held before the
        /// edit.
        /// </summary>
        private void Phone5_Cancel()
        {
            Phone5_Name = Phone_Edit;
            // Written back to CommonResources, where the page binds the area code field.
            CommonResources.Instance.AreaCode5 = Phone_Edit_Prefix;
            Phone5_Number = Phone_Edit_Number;
            Phone5_Edit_Visibility = Visibility.Visible;
            Phone5_Confirm_Visibility = Visibility.Hidden;
            CommonResources.Instance.Area5_Edit_Visibility = Visibility.Visible;
            CommonResources.Instance.Area5_Confirm_Visibility = Visibility.Hidden;
            EnablePhones();
        }

        /// <summary>
        /// Cached on first read. It runs _Phone5_Delete, which adds the yellow mark that
        /// Phone5_Clear alone does not set.
        /// </summary>
        public ICommand Phone5_Delete_Cmd
        {
            get
            {
                if (_Phone5_Delete_Cmd == null)
                {
                    _Phone5_Delete_Cmd = new RelayCommand(param => this._Phone5_Delete());
                }
                return _Phone5_Delete_Cmd;
            }
        }

        #endregion

        #region Delete
        /// <summary>
        /// Clears row 5 through Phone5_Clear and flags the file as changed.
        /// </summary>
        private void _Phone5_Delete()
        {
            Phone5_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties row 5 on the page and in the Phone5 contact. Phone5_Init also calls it at
        /// start-up.
        /// </summary>
        private void Phone5_Clear()
        {
            Phone5_Name = string.Empty;
            Phone5_Number = string.Empty;
            CommonResources.Instance.AreaCode5 = "";
            // Copying the emptied values into Phone5 makes the deletion visible in Configuration
            // immediately, without waiting for a save.
            Phone5.Name = Phone5_Name;
            Phone5.Prefix = CommonResources.Instance.AreaCode5;
            Phone5.Number = Phone5_Number;
            EnablePhones();
        }
        #endregion

        /// <summary>
        /// Unlocks e-mail rows according to which addresses are filled. Row 1 is enabled on every
        /// call, and a filled address n enables rows n-1 to n+1, limited to rows 2 to 5. Example:
        /// with only address 3 filled, rows 1, 2, 3 and 4 are enabled. Flags are only ever set to
        /// true here, so rows locked by EditEmailsOff and not reached by this pass stay locked.
        /// </summary>
        private void EnableEmails()
        {
            Email1_IsEnabled = true;
            // A filled address 1 opens row 2, so the next address can always be typed right after
            // the last filled one.
            if (Email1_Address != string.Empty) Email2_IsEnabled = true;
            if (Email2_Address != string.Empty)
            {
                Email2_IsEnabled = true;
                Email3_IsEnabled = true;
            }
            if (Email3_Address != string.Empty)
            {
                Email2_IsEnabled = true;
                Email3_IsEnabled = true;
                Email4_IsEnabled = true;
            }

            if (Email4_Address != string.Empty)
            {
                Email3_IsEnabled = true;
                Email4_IsEnabled = true;
                Email5_IsEnabled = true;
            }

            if (Email5_Address != string.Empty)
            {
                Email4_IsEnabled = true;
                Email5_IsEnabled = true;
            }
        }

        /// <summary>
        /// Locks all five e-mail rows, then reopens the one being edited, so only that row can use
        /// the shared snapshot. An argument outside 1 to 5 leaves all five locked.
        /// </summary>
        private void EditEmailsOff(byte edit_Email)
        {
            Email1_IsEnabled = false;
            Email2_IsEnabled = false;
            Email3_IsEnabled = false;
            Email4_IsEnabled = false;
            Email5_IsEnabled = false;
            switch (edit_Email)
            {
                case 1:
                    Email1_IsEnabled = true;
                    break;
                case 2:
                    Email2_IsEnabled = true;
                    break;
                case 3:
                    Email3_IsEnabled = true;
                    break;
                case 4:
                    Email4_IsEnabled = true;
                    break;
                case 5:
                    Email5_IsEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Lock flag of row 1. Email1_Init and every EnableEmails call set it to true; only
        /// EditEmailsOff with another row number sets it to false.
        /// </summary>
        public bool Email1_IsEnabled
        {
            get { return _email1_IsEnabled; }
            set
            {
                if (value != _email1_IsEnabled)
                {
                    _email1_IsEnabled = value;
                    OnPropertyChanged("Email1_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Start state of row 1: empty, Edit shown and Confirm hidden. Unlike rows 2 to 5, it
        /// starts enabled so that the first address can be typed.
        /// </summary>
        private void Email1_Init()
        {
            Email1_Clear();
            Email1_Edit_Visibility = Visibility.Visible;
            Email1_Confirm_Visibility = Visibility.Hidden;
            Email1_IsEnabled = true;
        }

        /// <summary>
        /// Name of e-mail contact 1. It reaches Email1.Name on save through StoreContacts.
        /// </summary>
        public string Email1_Name
        {
            get { return _Email1_Name; }
            set
            {
                if (value != _Email1_Name)
                {
                    _Email1_Name = value;
                    OnPropertyChanged("Email1_Name");
                }
            }
        }

        /// <summary>
        /// Address text of row 1, checked by IsMailAddress on Confirm. In EnableEmails any
        /// non-empty value opens row 2.
        /// </summary>
        public string Email1_Address
        {
            get { return _Email1_Address; }
            set
            {
                if (value != _Email1_Address)
                {
                    _Email1_Address = value;
                    OnPropertyChanged("Email1_Address");
                }
            }
        }

        #region Edit/Confirm/Cancel/Delete
        /// <summary>
        /// State of the Edit button of row 1, kept opposite to Email1_Confirm_Visibility by the
        /// Init, Edit, Confirm and Cancel methods.
        /// </summary>
        public Visibility Email1_Edit_Visibility
        {
            get { return _Email1_Edit_Visibility; }
            set
            {
                if (value != _Email1_Edit_Visibility)
                {
                    _Email1_Edit_Visibility = value;
                    OnPropertyChanged("Email1_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Shown only while row 1 is being edited.
        /// </summary>
        public Visibility Email1_Confirm_Visibility
        {
            get { return _Email1_Confirm_Visibility; }
            set
            {
                if (value != _Email1_Confirm_Visibility)
                {
                    _Email1_Confirm_Visibility = value;
                    OnPropertyChanged("Email1_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Created once and cached.
        /// </summary>
        public ICommand Email1_Edit_Cmd
        {
            get
            {
                if (_Email1_Edit_Cmd == null)
                {
                    _Email1_Edit_Cmd = new RelayCommand(param => this.Email1_Edit());
                }
                return _Email1_Edit_Cmd;
            }
        }

        /// <summary>
        /// Saves name and address into the snapshot fields shared by every e-mail row. It then
        /// locks rows 2 to 5 so that no other edit can replace the snapshot before Cancel.
        /// </summary>
        private void Email1_Edit()
        {
            Email1_Edit_Visibility = Visibility.Hidden;
            Email1_Confirm_Visibility = Visibility.Visible;
            Email_Edit = Email1_Name;
            Email_Edit_Address = Email1_Address;
            EditEmailsOff(1);
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email1_Confirm_Cmd
        {
            get
            {
                if (_Email1_Confirm_Cmd == null)
                {
                    _Email1_Confirm_Cmd = new RelayCommand(param => this.Email1_Confirm());
                }
                return _Email1_Confirm_Cmd;
            }
        }

        private void Email1_Confirm()
        {
            if (IsMailAddress(Email1_Address))
            {
                Email1_Edit_Visibility = Visibility.Visible;
                Email1_Confirm_Visibility = Visibility.Hidden;
                // Reopens row 1 and the rows around filled addresses; rows it does not reach keep
                // their edit lock.
                EnableEmails();
                // The address stays in the bound property until StoreContacts copies it on save.
                // The yellow background marks it as unsaved until then.
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Email Address is incorrect");
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email1_Cancel_Cmd
        {
            get
            {
                if (_Email1_Cancel_Cmd == null)
                {
                    _Email1_Cancel_Cmd = new RelayCommand(param => this.Email1_Cancel());
                }
                return _Email1_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Restores row 1 from the snapshot taken by Email1_Edit and puts the buttons back, without
        /// marking the page as changed.
        /// </summary>
        private void Email1_Cancel()
        {
            Email1_Name = Email_Edit;
            Email1_Address = Email_Edit_Address;
            Email1_Edit_Visibility = Visibility.Visible;
            Email1_Confirm_Visibility = Visibility.Hidden;
            EnableEmails();
        }

        /// <summary>
        /// Cached on first read. It runs _Email1_Delete, which adds the yellow mark.
        /// </summary>
        public ICommand Email1_Delete_Cmd
        {
            get
            {
                if (_Email1_Delete_Cmd == null)
                {
                    _Email1_Delete_Cmd = new RelayCommand(param => this._Email1_Delete());
                }
                return _Email1_Delete_Cmd;
            }
        }

        /// <summary>
        /// Clears row 1 and marks the file as changed.
        /// </summary>
        private void _Email1_Delete()
        {
            Email1_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties row 1 on the page and in Email1 together. Email1_Init uses it at start-up, where
        /// no yellow mark is wanted.
        /// </summary>
        private void Email1_Clear()
        {
            Email1_Name = string.Empty;
            Email1_Address = string.Empty;
            Email1.Name = Email1_Name;
            Email1.Address = Email1_Address;
            EnableEmails();
        }
        #endregion

        /// <summary>
        /// Lock flag of row 2. It is false after Email2_Init, and EnableEmails sets it true when
        /// address 1, 2 or 3 is filled.
        /// </summary>
        public bool Email2_IsEnabled
        {
            get { return _Email2_IsEnabled; }
            set
            {
                if (value != _Email2_IsEnabled)
                {
                    _Email2_IsEnabled = value;
                    OnPropertyChanged("Email2_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Rows 2 to 5 start locked, and EnableEmails opens them as addresses are filled in.
        /// </summary>
        private void Email2_Init()
        {
            Email2_Clear();
            Email2_Edit_Visibility = Visibility.Visible;
            Email2_Confirm_Visibility = Visibility.Hidden;
            // Set after Email2_Clear, because that method runs EnableEmails, which can enable the
            // row when address 1 or 3 is filled.
            Email2_IsEnabled = false;
        }

        /// <summary>
        /// Name of e-mail contact 2, copied into Email2.Name only by StoreContacts and
        /// Email2_Clear.
        /// </summary>
        public string Email2_Name
        {
            get { return _Email2_Name; }
            set
            {
                if (value != _Email2_Name)
                {
                    _Email2_Name = value;
                    OnPropertyChanged("Email2_Name");
                }
            }
        }

        /// <summary>
        /// Address of row 2. When it is filled, EnableEmails keeps rows 2 and 3 open.
        /// </summary>
        public string Email2_Address
        {
            get { return _Email2_Address; }
            set
            {
                if (value != _Email2_Address)
                {
                    _Email2_Address = value;
                    OnPropertyChanged("Email2_Address");
                }
            }
        }

        #region Edit/Confirm/Cancel/Delete

        /// <summary>
        /// Edit button of row 2; hidden during an edit of this row.
        /// </summary>
        public Visibility Email2_Edit_Visibility
        {
            get { return _Email2_Edit_Visibility; }
            set
            {
                if (value != _Email2_Edit_Visibility)
                {
                    _Email2_Edit_Visibility = value;
                    OnPropertyChanged("Email2_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Confirm and Cancel of row 2; visible only during its edit.
        /// </summary>
        public Visibility Email2_Confirm_Visibility
        {
            get { return _Email2_Confirm_Visibility; }
            set
            {
                if (value != _Email2_Confirm_Visibility)
                {
                    _Email2_Confirm_Visibility = value;
                    OnPropertyChanged("Email2_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email2_Edit_Cmd
        {
            get
            {
                if (_Email2_Edit_Cmd == null)
                {
                    _Email2_Edit_Cmd = new RelayCommand(param => this.Email2_Edit());
                }
                return _Email2_Edit_Cmd;
            }
        }

        /// <summary>
        /// Same flow as Email1_Edit: snapshot the row, then leave only row 2 enabled.
        /// </summary>
        private void Email2_Edit()
        {
            Email2_Edit_Visibility = Visibility.Hidden;
            Email2_Confirm_Visibility = Visibility.Visible;
            Email_Edit = Email2_Name;
            Email_Edit_Address = Email2_Address;
            EditEmailsOff(2);
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email2_Confirm_Cmd
        {
            get
            {
                if (_Email2_Confirm_Cmd == null)
                {
                    _Email2_Confirm_Cmd = new RelayCommand(param => this.Email2_Confirm());
                }
                return _Email2_Confirm_Cmd;
            }
        }

        private void Email2_Confirm()
        {
            if (IsMailAddress(Email2_Address))
            {
                Email2_Edit_Visibility = Visibility.Visible;
                Email2_Confirm_Visibility = Visibility.Hidden;
                EnableEmails();
                // Marks the page unsaved; Configuration receives the address only on save.
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Email Address is incorrect");
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email2_Cancel_Cmd
        {
            get
            {
                if (_Email2_Cancel_Cmd == null)
                {
                    _Email2_Cancel_Cmd = new RelayCommand(param => this.Email2_Cancel());
                }
                return _Email2_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Cancel for row 2: restores the values saved by Email2_Edit and reruns EnableEmails.
        /// </summary>
        private void Email2_Cancel()
        {
            Email2_Name = Email_Edit;
            Email2_Address = Email_Edit_Address;
            Email2_Edit_Visibility = Visibility.Visible;
            Email2_Confirm_Visibility = Visibility.Hidden;
            EnableEmails();
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email2_Delete_Cmd
        {
            get
            {
                if (_Email2_Delete_Cmd == null)
                {
                    _Email2_Delete_Cmd = new RelayCommand(param => this._Email2_Delete());
                }
                return _Email2_Delete_Cmd;
            }
        }

        /// <summary>
        /// Clears row 2 and flags the file as changed.
        /// </summary>
        private void _Email2_Delete()
        {
            Email2_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties row 2 and its configuration contact. EnableEmails afterwards keeps row 2 open
        /// only if a neighbouring address is still filled; otherwise it keeps its previous flag.
        /// </summary>
        private void Email2_Clear()
        {
            Email2_Name = string.Empty;
            Email2_Address = string.Empty;
            Email2.Name = Email2_Name;
            Email2.Address = Email2_Address;
            EnableEmails();
        }
        #endregion

        /// <summary>
        /// Lock flag of row 3. EnableEmails sets it true when address 2, 3 or 4 is filled.
        /// </summary>
        public bool Email3_IsEnabled
        {
            get { return _Email3_IsEnabled; }
            set
            {
                if (value != _Email3_IsEnabled)
                {
                    _Email3_IsEnabled = value;
                    OnPropertyChanged("Email3_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Start state of row 3: empty, buttons at rest, locked.
        /// </summary>
        private void Email3_Init()
        {
            Email3_Clear();
            Email3_Edit_Visibility = Visibility.Visible;
            Email3_Confirm_Visibility = Visibility.Hidden;
            // Locked after the clear, whose EnableEmails call may have enabled it.
            Email3_IsEnabled = false;
        }

        /// <summary>
        /// Name of e-mail contact 3.
        /// </summary>
        public string Email3_Name
        {
            get { return _Email3_Name; }
            set
            {
                if (value != _Email3_Name)
                {
                    _Email3_Name = value;
                    OnPropertyChanged("Email3_Name");
                }
            }
        }

        /// <summary>
        /// Address of row 3. When filled, it opens rows 2, 3 and 4.
        /// </summary>
        public string Email3_Address
        {
            get { return _Email3_Address; }
            set
            {
                if (value != _Email3_Address)
                {
                    _Email3_Address = value;
                    OnPropertyChanged("Email3_Address");
                }
            }
        }

        #region Edit/Confirm/Cancel/Delete

        /// <summary>
        /// Edit button of row 3.
        /// </summary>
        public Visibility Email3_Edit_Visibility
        {
            get { return _Email3_Edit_Visibility; }
            set
            {
                if (value != _Email3_Edit_Visibility)
                {
                    _Email3_Edit_Visibility = value;
                    OnPropertyChanged("Email3_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Confirm and Cancel of row 3, shown only during its edit.
        /// </summary>
        public Visibility Email3_Confirm_Visibility
        {
            get { return _Email3_Confirm_Visibility; }
            set
            {
                if (value != _Email3_Confirm_Visibility)
                {
                    _Email3_Confirm_Visibility = value;
                    OnPropertyChanged("Email3_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email3_Edit_Cmd
        {
            get
            {
                if (_Email3_Edit_Cmd == null)
                {
                    _Email3_Edit_Cmd = new RelayCommand(param => this.Email3_Edit());
                }
                return _Email3_Edit_Cmd;
            }
        }

        /// <summary>
        /// Snapshots row 3 into the shared fields and locks rows 1, 2, 4 and 5.
        /// </summary>
        private void Email3_Edit()
        {
            Email3_Edit_Visibility = Visibility.Hidden;
            Email3_Confirm_Visibility = Visibility.Visible;
            Email_Edit = Email3_Name;
            Email_Edit_Address = Email3_Address;
            EditEmailsOff(3);
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email3_Confirm_Cmd
        {
            get
            {
                if (_Email3_Confirm_Cmd == null)
                {
                    _Email3_Confirm_Cmd = new RelayCommand(param => this.Email3_Confirm());
                }
                return _Email3_Confirm_Cmd;
            }
        }

        /// <summary>
        /// "a@b." fails here because at least one character must follow the last dot.
        /// </summary>
        private void Email3_Confirm()
        {
            if (IsMailAddress(Email3_Address))
            {
                Email3_Edit_Visibility = Visibility.Visible;
                Email3_Confirm_Visibility = Visibility.Hidden;
                EnableEmails();
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Email Address is incorrect");
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email3_Cancel_Cmd
        {
            get
            {
                if (_Email3_Cancel_Cmd == null)
                {
                    _Email3_Cancel_Cmd = new RelayCommand(param => this.Email3_Cancel());
                }
                return _Email3_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Restores row 3 from the snapshot and returns its buttons to rest.
        /// </summary>
        private void Email3_Cancel()
        {
            Email3_Name = Email_Edit;
            Email3_Address = Email_Edit_Address;
            Email3_Edit_Visibility = Visibility.Visible;
            Email3_Confirm_Visibility = Visibility.Hidden;
            EnableEmails();
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email3_Delete_Cmd
        {
            get
            {
                if (_Email3_Delete_Cmd == null)
                {
                    _Email3_Delete_Cmd = new RelayCommand(param => this._Email3_Delete());
                }
                return _Email3_Delete_Cmd;
            }
        }

        /// <summary>
        /// Clears row 3 and marks the page as unsaved.
        /// </summary>
        private void _Email3_Delete()
        {
            Email3_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties row 3 in both places, page and configuration.
        /// </summary>
        private void Email3_Clear()
        {
            Email3_Name = string.Empty;
            Email3_Address = string.Empty;
            Email3.Name = Email3_Name;
            Email3.Address = Email3_Address;
            EnableEmails();
        }
        #endregion

        /// <summary>
        /// Lock flag of row 4. EnableEmails sets it true when address 3, 4 or 5 is filled.
        /// </summary>
        public bool Email4_IsEnabled
        {
            get { return _Email4_IsEnabled; }
            set
            {
                if (value != _Email4_IsEnabled)
                {
                    _Email4_IsEnabled = value;
                    OnPropertyChanged("Email4_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Start state of row 4: empty and locked.
        /// </summary>
        private void Email4_Init()
        {
            Email4_Clear();
            Email4_Edit_Visibility = Visibility.Visible;
            Email4_Confirm_Visibility = Visibility.Hidden;
            Email4_IsEnabled = false;
        }

        /// <summary>
        /// Name of e-mail contact 4.
        /// </summary>
        public string Email4_Name
        {
            get { return _Email4_Name; }
            set
            {
                if (value != _Email4_Name)
                {
                    _Email4_Name = value;
                    OnPropertyChanged("Email4_Name");
                }
            }
        }

        /// <summary>
        /// Address of row 4. When filled, it opens rows 3, 4 and 5.
        /// </summary>
        public string Email4_Address
        {
            get { return _Email4_Address; }
            set
            {
                if (value != _Email4_Address)
                {
                    _Email4_Address = value;
                    OnPropertyChanged("Email4_Address");
                }
            }
        }

        #region Edit/Confirm/Cancel/Delete

        /// <summary>
        /// Edit button of row 4.
        /// </summary>
        public Visibility Email4_Edit_Visibility
        {
            get { return _Email4_Edit_Visibility; }
            set
            {
                if (value != _Email4_Edit_Visibility)
                {
                    _Email4_Edit_Visibility = value;
                    OnPropertyChanged("Email4_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Confirm and Cancel of row 4.
        /// </summary>
        public Visibility Email4_Confirm_Visibility
        {
            get { return _Email4_Confirm_Visibility; }
            set
            {
                if (value != _Email4_Confirm_Visibility)
                {
                    _Email4_Confirm_Visibility = value;
                    OnPropertyChanged("Email4_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email4_Edit_Cmd
        {
            get
            {
                if (_Email4_Edit_Cmd == null)
                {
                    _Email4_Edit_Cmd = new RelayCommand(param => this.Email4_Edit());
                }
                return _Email4_Edit_Cmd;
            }
        }

        /// <summary>
        /// Snapshots row 4 and leaves only it enabled.
        /// </summary>
        private void Email4_Edit()
        {
            Email4_Edit_Visibility = Visibility.Hidden;
            Email4_Confirm_Visibility = Visibility.Visible;
            Email_Edit = Email4_Name;
            Email_Edit_Address = Email4_Address;
            EditEmailsOff(4);
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email4_Confirm_Cmd
        {
            get
            {
                if (_Email4_Confirm_Cmd == null)
                {
                    _Email4_Confirm_Cmd = new RelayCommand(param => this.Email4_Confirm());
                }
                return _Email4_Confirm_Cmd;
            }
        }

        private void Email4_Confirm()
        {
            if (IsMailAddress(Email4_Address))
            {
                Email4_Edit_Visibility = Visibility.Visible;
                Email4_Confirm_Visibility = Visibility.Hidden;
                EnableEmails();
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Email Address is incorrect");
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email4_Cancel_Cmd
        {
            get
            {
                if (_Email4_Cancel_Cmd == null)
                {
                    _Email4_Cancel_Cmd = new RelayCommand(param => this.Email4_Cancel());
                }
                return _Email4_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Restores row 4 from the shared snapshot.
        /// </summary>
        private void Email4_Cancel()
        {
            Email4_Name = Email_Edit;
            Email4_Address = Email_Edit_Address;
            Email4_Edit_Visibility = Visibility.Visible;
            Email4_Confirm_Visibility = Visibility.Hidden;
            EnableEmails();
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email4_Delete_Cmd
        {
            get
            {
                if (_Email4_Delete_Cmd == null)
                {
                    _Email4_Delete_Cmd = new RelayCommand(param => this._Email4_Delete());
                }
                return _Email4_Delete_Cmd;
            }
        }

        /// <summary>
        /// Clears row 4 and flags the file as changed.
        /// </summary>
        private void _Email4_Delete()
        {
            Email4_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties row 4 on the page and in Email4.
        /// </summary>
        private void Email4_Clear()
        {
            Email4_Name = string.Empty;
            Email4_Address = string.Empty;
            Email4.Name = Email4_Name;
            Email4.Address = Email4_Address;
            EnableEmails();
        }
        #endregion

        /// <summary>
        /// Lock flag of row 5. EnableEmails sets it true when address 4 or 5 is filled.
        /// </summary>
        public bool Email5_IsEnabled
        {
            get { return _Email5_IsEnabled; }
            set
            {
                if (value != _Email5_IsEnabled)
                {
                    _Email5_IsEnabled = value;
                    OnPropertyChanged("Email5_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Start state of row 5: empty and locked.
        /// </summary>
        private void Email5_Init()
        {
            Email5_Clear();
            Email5_Edit_Visibility = Visibility.Visible;
            Email5_Confirm_Visibility = Visibility.Hidden;
            Email5_IsEnabled = false;
        }

        /// <summary>
        /// Name of e-mail contact 5.
        /// </summary>
        public string Email5_Name
        {
            get { return _Email5_Name; }
            set
            {
                if (value != _Email5_Name)
                {
                    _Email5_Name = value;
                    OnPropertyChanged("Email5_Name");
                }
            }
        }

        /// <summary>
        /// Address of row 5. When filled, it opens rows 4 and 5; there is no row after it.
        /// </summary>
        public string Email5_Address
        {
            get { return _Email5_Address; }
            set
            {
                if (value != _Email5_Address)
                {
                    _Email5_Address = value;
                    OnPropertyChanged("Email5_Address");
                }
            }
        }

        #region Edit/Confirm/Cancel/Delete

        /// <summary>
        /// Edit button of row 5.
        /// </summary>
        public Visibility Email5_Edit_Visibility
        {
            get { return _Email5_Edit_Visibility; }
            set
            {
                if (value != _Email5_Edit_Visibility)
                {
                    _Email5_Edit_Visibility = value;
                    OnPropertyChanged("Email5_Edit_Visibility");
                }
            }
        }

        /// <summary>
        /// Confirm and Cancel of row 5.
        /// </summary>
        public Visibility Email5_Confirm_Visibility
        {
            get { return _Email5_Confirm_Visibility; }
            set
            {
                if (value != _Email5_Confirm_Visibility)
                {
                    _Email5_Confirm_Visibility = value;
                    OnPropertyChanged("Email5_Confirm_Visibility");
                }
            }
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email5_Edit_Cmd
        {
            get
            {
                if (_Email5_Edit_Cmd == null)
                {
                    _Email5_Edit_Cmd = new RelayCommand(param => this.Email5_Edit());
                }
                return _Email5_Edit_Cmd;
            }
        }

        /// <summary>
        /// Snapshots row 5 and locks rows 1 to 4.
        /// </summary>
        private void Email5_Edit()
        {
            Email5_Edit_Visibility = Visibility.Hidden;
            Email5_Confirm_Visibility = Visibility.Visible;
            Email_Edit = Email5_Name;
            Email_Edit_Address = Email5_Address;
            EditEmailsOff(5);
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email5_Confirm_Cmd
        {
            get
            {
                if (_Email5_Confirm_Cmd == null)
                {
                    _Email5_Confirm_Cmd = new RelayCommand(param => this.Email5_Confirm());
                }
                return _Email5_Confirm_Cmd;
            }
        }

        /// <summary>
        /// Same address check as the other rows; on failure the row stays in edit mode with rows 1
        /// to 4 locked.
        /// </summary>
        private void Email5_Confirm()
        {
            if (IsMailAddress(Email5_Address))
            {
                Email5_Edit_Visibility = Visibility.Visible;
                Email5_Confirm_Visibility = Visibility.Hidden;
                EnableEmails();
                FileNameBackground = Brushes.Yellow;
            }
            else MessageBox.Show("Email Address is incorrect");
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email5_Cancel_Cmd
        {
            get
            {
                if (_Email5_Cancel_Cmd == null)
                {
                    _Email5_Cancel_Cmd = new RelayCommand(param => this.Email5_Cancel());
                }
                return _Email5_Cancel_Cmd;
            }
        }

        /// <summary>
        /// Restores row 5 from the snapshot taken by Email5_Edit.
        /// </summary>
        private void Email5_Cancel()
        {
            Email5_Name = Email_Edit;
            Email5_Address = Email_Edit_Address;
            Email5_Edit_Visibility = Visibility.Visible;
            Email5_Confirm_Visibility = Visibility.Hidden;
            EnableEmails();
        }

        /// <summary>
        /// Cached on first read.
        /// </summary>
        public ICommand Email5_Delete_Cmd
        {
            get
            {
                if (_Email5_Delete_Cmd == null)
                {
                    _Email5_Delete_Cmd = new RelayCommand(param => this._Email5_Delete());
                }
                return _Email5_Delete_Cmd;
            }
        }

        /// <summary>
        /// Clears row 5 and marks the page as unsaved.
        /// </summary>
        private void _Email5_Delete()
        {
            Email5_Clear();
            FileNameBackground = Brushes.Yellow;
        }

        /// <summary>
        /// Empties row 5 on the page and in the Email5 contact.
        /// </summary>
        private void Email5_Clear()
        {
            Email5_Name = string.Empty;
            Email5_Address = string.Empty;
            Email5.Name = Email5_Name;
            Email5.Address = Email5_Address;
            EnableEmails();
        }

        #endregion

        #region SMS scheduler

        /// <summary>
        /// Resets the SMS scheduler to "no schedule". With FirstInit true it also subscribes to the
        /// five CommonResources list views. The constructor passes true; Reset_SMS_Schedule and
        /// ShowConfiguration pass false, so each handler is attached once and runs once per list
        /// change.
        /// </summary>
        private void SMS_Init(bool FirstInit)
        {
            if (FirstInit)
            {
                CommonResources.Instance.SMS_SchedulerTypes.CurrentChanged += new EventHandler(SMS_SchedulerTypes_CurrentChanged);
                CommonResources.Instance.SMS_HourlyIntervals.CurrentChanged += new EventHandler(SMS_HourlyIntervals_CurrentChanged);

                CommonResources.Instance.SMS_DayOfWeeks.CurrentChanged += new EventHandler(SMS_DayOfWeeks_CurrentChanged);
                CommonResources.Instance.SMS_DayOfMonths.CurrentChanged += new EventHandler(SMS_DayOfMonths_CurrentChanged);
                CommonResources.Instance.SMS_Hours.CurrentChanged += new EventHandler(SMS_Hours_CurrentChanged);
            }
            // The cell-clearing helpers run before the masks are zeroed. SMS_HoursClear deselects
            // each hour cell, and each select setter clears that cell's bit in Loc_SMS_Hour.
            SMS_WeekDayClear();
            SMS_DayOfMonthClear();
            SMS_HoursClear();
            // These setters skip a value equal to the current one, so the schedule fields are also
            // zeroed directly below.
            Loc_SMS_DayOfWeek = 0;
            Loc_SMS_DayOfMonth = 0;
            Loc_SMS_Hour = 0;
            // Direct writes make SMS_Schedule zero even when the Loc setters above did nothing
            // because the masks were already zero.
            SMS_Schedule.DayOfWeek = 0;
            SMS_Schedule.DayOfMonth = 0;
            SMS_Schedule.Hours = 0;

            // Every option panel and the add button start collapsed, which is how scheduler type 0
            // shows the page.
            CommonResources.Instance.SMS_HourlyInterval_Visibility = Visibility.Collapsed;
            CommonResources.Instance.SMS_DayOfWeek_Visibility = Visibility.Collapsed;
            CommonResources.Instance.SMS_DayOfMonth_Visibility = Visibility.Collapsed;
            CommonResources.Instance.SMS_Hour_Visibility = Visibility.Collapsed;
            SMS_Add_Schedule_Visibility = Visibility.Collapsed;
            // Empty part texts and an empty info box, so no earlier selection remains for the next
            // add.
            CommonResources.Instance.SMS_HourlyIntervalTxt = string.Empty;
            CommonResources.Instance.SMS_HourTxt = string.Empty;
            CommonResources.Instance.SMS_DayOfWeekTxt = string.Empty;
            CommonResources.Instance.SMS_DayOfMonthTxt = string.Empty;
            CommonResources.Instance.SMS_ScheduleInfoBox=string.Empty;
            // Default list selections for the next pick: type 0, the interval value 0x00FFFFFF,
            // weekday 2, day of month 1 and hour 1.
            CommonResources.Instance.SMS_SchedulerType = 0;
            CommonResources.Instance.SMS_HourlyInterval = 0x00FFFFFF;
            CommonResources.Instance.SMS_DayOfWeek = 2;
            CommonResources.Instance.SMS_DayOfMonth = 1;
            CommonResources.Instance.SMS_Hour = 1;
        }
        /// <summary>
        /// Local SMS weekday mask. A new value is stored, passed to SMS_SetScheduleDayOfWeek and
        /// only then announced, so bindings see the state after that call.
        /// </summary>
        public byte Loc_SMS_DayOfWeek
        {
            get { return _loc_SMS_DayOfWeek; }
            set
            {
                if (value != _loc_SMS_DayOfWeek)
                {
                    // The field is assigned before the call, so any read of Loc_SMS_DayOfWeek
                    // during the call already returns the new mask.
                    _loc_SMS_DayOfWeek = value;
                    SMS_SetScheduleDayOfWeek(value);
                    OnPropertyChanged("Loc_SMS_DayOfWeek");
                }
            }
        }
        #endregion
    }
}
