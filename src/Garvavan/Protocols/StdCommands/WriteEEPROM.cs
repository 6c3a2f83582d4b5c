/*
 * Builds the memory-write message for one board variable: two address bytes, low byte first, then
 * the variable's encoded bytes. Request passes in Variable, which must also be an IMemoryImage, or
 * the cast throws.
 */
namespace Garvavan.Protocols.StdCommands
{
    /// <summary>Writes a variable's value to the board's memory at its address.</summary>
    public class WriteEEPROM : Command
    {
        public WriteEEPROM(string serialPortName)
            : base(serialPortName)
        {
        }

        public ITargetWritable Variable { get; set; }

        protected override Message Request()
        {
            return Write((IMemoryImage)Variable);
        }

        internal static Message Write(IMemoryImage variable)
        {
            byte[] data = variable.Encode();
            byte[] payload = new byte[data.Length + 2];
            // Only 16 address bits are sent. For example, 0x0B4 becomes 0xB4, 0x00.
            payload[0] = (byte)variable.Address;
            payload[1] = (byte)(variable.Address >> 8);
            data.CopyTo(payload, 2);
            return new Message(Message.WriteMemory, payload);
        }
    }
}
