/*
 * A WPF user control that sends edited parameter rows to a device over the serial port named in
 * settings, and reads or sets a 4-20 mA test mode and test flow level there. Each operation calls
 * ConnectionManager.Instance.WritingMode() before sending and Start() in its completion handler,
 * or in a catch block if setup fails. Commands report back through Completed handlers. The fields
 * below carry state from each click handler to its handler and to later clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;
using System.Windows.Threading;

namespace MC406_user_interface
{
    /// <summary>
    /// Logica di interazione per VariablesTabPage.xaml
    /// </summary>
    public partial class VariablesTabPage : UserControl
    {
        /// <summary>
        /// Row being written, kept so RetryTimer_Tick can resend the same variable after a failure.
        /// </summary>
        private IEEPROMvariable eepVar;
        /// <summary>
        /// Waits 2 seconds between write attempts; each tick stops it, so each Start() gives one
        /// resend.
        /// </summary>
        public DispatcherTimer RetryTimer = new DispatcherTimer();
        /// <summary>
        /// Retry count for the current write: set to 0 after the first send and raised before each
        /// resend.
        /// </summary>
        private byte TryCounter;
        /// <summary>
        /// Last known test mode, read from the device or flipped after a successful set; it picks
        /// the mode SetTest420mAStatusBtn_Click sends.
        /// </summary>
        private GetTestMode420mAStatus.test_mode TestStatus;
        /// <summary>
        /// Last flow level the device reported or accepted, shown again when a later set fails.
        /// </summary>
        private float Test420mAFlowLevel;


      
        public VariablesTabPage()
        {
            InitializeComponent();
            DataContext = new ViewParametersLists();
            RetryTimerInit();
            // Both set buttons stay disabled until a successful read, so nothing is set before the
            // current state is known.
            SetTest420mAStatusBtn.IsEnabled = false;
            SetFlowLevelBtn.IsEnabled = false;

        }

        /// <summary>
        /// Runs after the binding has pushed an edit into the row. If the user answers No, the row
        /// keeps the new value but nothing is sent.
        /// </summary>
        private void DataGrid_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (MessageBox.Show("Confermi?", "Scrittura Parametro", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
        
                this.eepVar = grid.CurrentItem as IEEPROMvariable;

                // Rows that are not IEEPROMvariable are skipped without entering writing mode.
                if (this.eepVar != null)
                {
                    ConnectionManager.Instance.WritingMode();
                    WriteEEPROM cmd = new WriteEEPROM(MC406_user_interface.Properties.Settings.Default.SerialPortName)
                    {
                        Variable = this.eepVar
                    };
                    cmd.Completed += new CommandCompletedEventHandler(Cmd_Completed);
                    cmd.send();
                    
                    // Starts a fresh retry sequence for this write.
                    TryCounter = 0;

                }
            }

        }


        private void RetryTimerInit()
        {
            RetryTimer.Tick += new EventHandler(RetryTimer_Tick);
            RetryTimer.Interval = new TimeSpan(0, 0, 0, 2, 0);
            RetryTimer.Stop();
        }

        /// <summary>
        /// Sends a new WriteEEPROM with the same variable and handler, so Cmd_Completed decides
        /// again whether to retry.
        /// </summary>
        private void RetryTimer_Tick(object sender, EventArgs e)
        {
            TryCounter++;
            WriteEEPROM cmd = new WriteEEPROM(MC406_user_interface.Properties.Settings.Default.SerialPortName)
            {
                Variable = this.eepVar
            };
            cmd.Completed += new CommandCompletedEventHandler(Cmd_Completed);
            cmd.send();
            RetryTimer.Stop();
        }


        

        /// <summary>
        /// On success shows Ok and restarts the connection manager. On failure it rearms the timer
        /// until TryCounter reaches 5, so a write is sent at most six times. Writing mode stays
        /// active between attempts. For example, failures with counts 0 to 4 each schedule a
        /// resend, and a failure at 5 shows Fail.
        /// </summary>
        private void Cmd_Completed(object sender, CommandCompletedEventArgs e)
        {
            if (sender == null) return;
            if ((e.Error == null) && (e.Result.Outcome == CommandResultOutcomes.Passed))
            {
                MessageBox.Show("Ok", "Risultato Scrittura");
                ConnectionManager.Instance.Start();
                return;
            }
            if (TryCounter >= 5)
            {
                MessageBox.Show("Fail", "Risultato Scrittura");
                ConnectionManager.Instance.Start();
                return;
            }
            RetryTimer.Start();
        }

        /// <summary>
        /// Lets only one expander in expanderContainer stay open by collapsing every other Expander
        /// child; other kinds of children are left alone.
        /// </summary>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            foreach (var c in expanderContainer.Children)
            {
                if ( (c is Expander) &&  (c != sender) ) 
                {
                    (c as Expander).IsExpanded = false;
                }
            }
        }

        private void GetTest420mAStatusBtn_Click(object sender, RoutedEventArgs e)
        {
            ConnectionManager.Instance.WritingMode();
            GetTestMode420mAStatus cmd = new GetTestMode420mAStatus(MC406_user_interface.Properties.Settings.Default.SerialPortName);
            cmd.Completed += new CommandCompletedEventHandler(GetTest420mAStatusCompleted);
            cmd.send();
        }

        /// <summary>
        /// On success enables the set button and labels it with the action that would toggle the
        /// mode read from the device.
        /// </summary>
        private void GetTest420mAStatusCompleted(object sender, CommandCompletedEventArgs e)
        {
            GetTestMode420mAStatus cmd = sender as GetTestMode420mAStatus;
            if (sender == null) return;
            if ((e.Error == null) && (e.Result.Outcome == CommandResultOutcomes.Passed))
            {
                SetTest420mAStatusBtn.IsEnabled = true;
                TestStatus = cmd.Status;
                Test420mAStatusTx.Text = TestStatus.ToString();
                if (TestStatus == GetTestMode420mAStatus.test_mode.ON)
                {                    
                    SetTest420mAStatusBtn.Content = "Disable";
                }
                else
                {
                    SetTest420mAStatusBtn.Content = "Enable";
                }
            }
            else
            {
                MessageBox.Show("Fail", "Risultato Lettura");
            }
            ConnectionManager.Instance.Start();
        }

    

        /// <summary>
        /// Sends the opposite of TestStatus; any value other than OFF sends OFF. The mode is mapped
        /// by name between the two command enums.
        /// </summary>
        private void SetTest420mAStatusBtn_Click(object sender, RoutedEventArgs e)
        {
            ConnectionManager.Instance.WritingMode();
            TestMode420mA cmd = new TestMode420mA(MC406_user_interface.Properties.Settings.Default.SerialPortName);
            if (TestStatus == GetTestMode420mAStatus.test_mode.OFF)
            {
                cmd.Mode = TestMode420mA.test_mode.ON;
          
            }
            else
            {
                cmd.Mode = TestMode420mA.test_mode.OFF;
            }
            cmd.Completed += new CommandCompletedEventHandler(SetTest420mAStatusCompleted);
            cmd.send();    
        }

        /// <summary>
        /// On success flips TestStatus locally instead of reading it back from the device.
        /// </summary>
        private void SetTest420mAStatusCompleted(object sender, CommandCompletedEventArgs e)
        {
            if (sender == null) return;
            if ((e.Error == null) && (e.Result.Outcome == CommandResultOutcomes.Passed))
            {
                if (TestStatus == GetTestMode420mAStatus.test_mode.ON)
                {
                    SetTest420mAStatusBtn.Content = "Enable";
                    TestStatus = GetTestMode420mAStatus.test_mode.OFF;
                }
                else
                {
                    SetTest420mAStatusBtn.Content = "Disable";
                    TestStatus = GetTestMode420mAStatus.test_mode.ON;
                }
                Test420mAStatusTx.Text = TestStatus.ToString();
            }
            else
            {
                MessageBox.Show("Fail", "Risultato Scrittura");
            }
            ConnectionManager.Instance.Start();
      }

        private void GetFlowLevelBtn_Click(object sender, RoutedEventArgs e)
        {
            ConnectionManager.Instance.WritingMode();
            Get420mATestFlowLev cmd = new Get420mATestFlowLev(MC406_user_interface.Properties.Settings.Default.SerialPortName);
            cmd.Completed += new CommandCompletedEventHandler(GetFlowLevelCompleted);
            cmd.send();
        }

        /// <summary>
        /// On success enables the set button and stores the level for later restores.
        /// </summary>
        private void GetFlowLevelCompleted(object sender, CommandCompletedEventArgs e)
        {
            Get420mATestFlowLev cmd = sender as Get420mATestFlowLev;
            if (sender == null) return;
            if ((e.Error == null) && (e.Result.Outcome == CommandResultOutcomes.Passed))
            {
                SetFlowLevelBtn.IsEnabled = true;
                Test420mAFlowLevel = cmd.FlowLevel;
                // Format "0.##" keeps the units digit and drops trailing zeros, so 0 shows as "0",
                // 0.5 as "0.5" and 12 as "12".
                FlowLevTest420mA.Text = Test420mAFlowLevel.ToString("0.##");

            }
            else
            {
                MessageBox.Show("Fail", "Risultato Lettura");
            }
            ConnectionManager.Instance.Start();
        }
        /// <summary>
        /// Convert.ToSingle parses with the current culture. A parse error, or any exception from
        /// building or sending the command, shows a message and leaves writing mode.
        /// </summary>
        private void SetFlowLevelBtn_Click(object sender, RoutedEventArgs e)
        {
            ConnectionManager.Instance.WritingMode();
            try
            {
                Set420mATestFlowLev cmd = new Set420mATestFlowLev(MC406_user_interface.Properties.Settings.Default.SerialPortName);
                cmd.FlowLevel = Convert.ToSingle( FlowLevTest420mA.Text);
                cmd.Completed += new CommandCompletedEventHandler(SetFlowLevelCompleted);
                cmd.send();
            }
            catch
            {
                MessageBox.Show("Formato errato");
                ConnectionManager.Instance.Start();
            }


        }

        /// <summary>
        /// On failure puts the last confirmed level back in the text box. The ".##" format has no
        /// integer placeholder, so 0.5 shows as ".5".
        /// </summary>
        private void SetFlowLevelCompleted(object sender, CommandCompletedEventArgs e)
        {
            Set420mATestFlowLev cmd = sender as Set420mATestFlowLev;
            if (sender == null) return;
            if ((e.Error == null) && (e.Result.Outcome == CommandResultOutcomes.Passed))
            {
                Test420mAFlowLevel = cmd.FlowLevel;
            }
            else
            {
                MessageBox.Show("Fail", "Risultato Scrittura");
                FlowLevTest420mA.Text = Test420mAFlowLevel.ToString(".##");
            }
            ConnectionManager.Instance.Start();
        }



    }
}
