/*
 * Runs a zero-compensation operation. Start queues a one-shot PerformZeroComp command, shows the
 * progress bar, and disables both buttons while a one-second timer advances the bar. When the
 * command's Completed event fires, a localized message box appears and CommandCompleted is set.
 * The next tick then restores the idle layout and stops the timer. The bar stops at 70, about 70
 * seconds after the start, and holds there until completion.
 */
using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace MC406_user_interface
{
    /// <summary>
    /// Interaction logic for ZeroCalibration.xaml
    /// </summary>
    public partial class ZeroCalibration : Window
    {
        /// <summary>
        /// This timer is created on the window's thread, so Tick runs there and can change the
        /// controls directly.
        /// </summary>
        public DispatcherTimer WaitTimer = new DispatcherTimer();
        /// <summary>
        /// Set by the completion handler and read by each tick. Start resets it to false.
        /// </summary>
        public Boolean CommandCompleted;

        public ZeroCalibration()
        {
            InitializeComponent();
            DataContext = new ZeroCalibrationViewModel();
            // The skin is initialised before its brand color parts are read into the shared brush.
            Skin.Instance.InitSkin();

            Brush brandBrush = new SolidColorBrush(Color.FromArgb(Skin.Instance.BrandMainColorAlfa,
                Skin.Instance.BrandMainColorRed, Skin.Instance.BrandMainColorGreen, Skin.Instance.BrandMainColorBlue));

            StartBtn.Background = brandBrush;
            ExitBtn.Background = brandBrush;
            WaitProgress.Foreground = brandBrush;

            WaitTimer.Tick += new EventHandler(WaitTimer_Tick);
            WaitTimer.Interval = new TimeSpan(0, 0, 1);
            // With a 1-second interval and a maximum of 70, the bar fills after 70 ticks.
            WaitProgress.Maximum = 70.0;
            // The timer stays stopped until Start is pressed.
            WaitTimer.Stop();
            StartBtn.IsEnabled = true;
            ExitBtn.IsEnabled = true;
            WaitProgress.Visibility = Visibility.Hidden;
            waitLabel.Visibility = Visibility.Hidden;
            ZeroCalibrationMessage.Visibility = Visibility.Visible;

        }

        public void WaitTimer_Tick(Object sender, EventArgs e)
        {
            // Completion is checked before progress, so the tick after the flag is set restores
            // the idle state, even if the bar is partly filled.
            if (CommandCompleted)
            {
                StartBtn.IsEnabled = true;
                ExitBtn.IsEnabled = true;
                WaitProgress.Value = 0;
                WaitProgress.Visibility = Visibility.Hidden;
                waitLabel.Visibility = Visibility.Hidden;
                ZeroCalibrationMessage.Visibility = Visibility.Visible;
                WaitTimer.Stop();
            }
            else
            {
                // The bar is capped at its maximum, so a slow command leaves it full rather than
                // overflowing.
                if (WaitProgress.Value < WaitProgress.Maximum)
                {
                    WaitProgress.Value += 1;
                }
            }
        }

        private void SendOperationCommand(BoardOperation op)
        {
            Operation o = new Operation();
            o.OperationCode = op;
            o.Completed += new CommandCompletedEventHandler(OpCmd_Completed);
            // The Once interval makes the manager send the command a single time.
            ConnectionManager.Instance.AddCommand(o, ConnectionManager.CommandsIntervals.Once);
        }

        private void OpCmd_Completed(object sender, Garvavan.Protocols.CommandCompletedEventArgs e)
        {
            // The text is looked up by the key "commandCompletedtext" in the current culture.
            MessageBox.Show(WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.GetLocalizedObject("commandCompletedtext", null, WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture).ToString());
            CommandCompleted = true;
        }

        private void StartBtn_Click(object sender, RoutedEventArgs e)
        {
            // Progress and the flag are reset for each run. Both buttons stay disabled until a
            // tick sees completion, so Exit cannot close the window during a run.
            SendOperationCommand(BoardOperation.PerformZeroComp);
            WaitProgress.Value = 0;
            CommandCompleted = false;
            WaitProgress.Visibility = Visibility.Visible;
            waitLabel.Visibility = Visibility.Visible;
            ZeroCalibrationMessage.Visibility = Visibility.Hidden;
            WaitTimer.Start();
            StartBtn.IsEnabled = false;
            ExitBtn.IsEnabled = false;
        }

        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
