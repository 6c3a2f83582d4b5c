/*
 * Asks for the test mode with an empty request and maps the answer's first byte to Status: zero
 * gives OFF, any other value ON.
 */
namespace Garvavan.Protocols.StdCommands
{
    /// <summary>Asks whether the 4-20 mA output is in test mode.</summary>
    public class GetTestMode420mAStatus : Command
    {
        /// <summary>
        /// OFF is 0 and ON is 1 by declaration order.
        /// </summary>
        public enum test_mode
        {
            OFF,
            ON
        }

        public GetTestMode420mAStatus(string serialPortName)
            : base(serialPortName)
        {
        }

        public test_mode Status { get; private set; }

        protected override Message Request()
        {
            return new Message(Message.GetTestMode420mA, null);
        }

        protected override void ReadAnswer(byte[] data)
        {
            Status = data[0] != 0 ? test_mode.ON : test_mode.OFF;
        }
    }
}
