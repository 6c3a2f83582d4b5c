using System;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>Sets the flow level the 4-20 mA output shows in test mode; the board answers the level it took.</summary>
    public class Set420mATestFlowLev : Command
    {
        public Set420mATestFlowLev(string serialPortName)
            : base(serialPortName)
        {
        }

        public float FlowLevel { get; set; }

        protected override Message Request()
        {
            return new Message(Message.SetTestFlowLevel, BitConverter.GetBytes(FlowLevel));
        }

        protected override void ReadAnswer(byte[] data)
        {
            FlowLevel = BitConverter.ToSingle(data, 0);
        }
    }
}
