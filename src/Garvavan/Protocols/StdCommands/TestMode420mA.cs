/*
 * Sets the 4-20 mA test mode with one payload byte: 1 when Mode is ON, else 0.
 */
namespace Garvavan.Protocols.StdCommands
{
    /// <summary>Switches the 4-20 mA output's test mode on or off.</summary>
    public class TestMode420mA : Command
    {
        /// <summary>
        /// OFF is the default, so a new command switches test mode off.
        /// </summary>
        public enum test_mode
        {
            OFF,
            ON
        }

        public TestMode420mA(string serialPortName)
            : base(serialPortName)
        {
        }

        public test_mode Mode { get; set; }

        protected override Message Request()
        {
            return new Message(Message.SetTestMode420mA, new[] { (byte)(Mode == test_mode.ON ? 1 : 0) });
        }
    }
}
