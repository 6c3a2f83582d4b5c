/*
 * Reads the test-mode flow level: the request has no payload, and the answer data is decoded from
 * its first byte as a four-byte float into FlowLevel.
 */
using System;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>Reads the flow level the 4-20 mA output shows in test mode.</summary>
    public class Get420mATestFlowLev : Command
    {
        public Get420mATestFlowLev(string serialPortName)
            : base(serialPortName)
        {
        }

        public float FlowLevel { get; private set; }

        protected override Message Request()
        {
            return new Message(Message.GetTestFlowLevel, null);
        }

        protected override void ReadAnswer(byte[] data)
        {
            FlowLevel = BitConverter.ToSingle(data, 0);
        }
    }
}
