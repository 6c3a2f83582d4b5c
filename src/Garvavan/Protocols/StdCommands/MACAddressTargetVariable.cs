/*
 * Holds the six-byte address as a list of raw bytes; the octet properties index it, and the text
 * form writes each byte as two uppercase hex digits joined by colons, so 10 becomes 0A.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>The IO board's MAC address: six bytes.</summary>
    public class MACAddressTargetVariable : TargetVariable<List<byte>>
    {
        public MACAddressTargetVariable(string name, uint address)
            : base(name, address, 6, TargetDataType.Bytes)
        {
            // Six zeros to start with, so the octets and the text, 00:00:00:00:00:00, work before
            // any read.
            Value = new List<byte>(new byte[6]);
        }

        public byte MAC_Oct_0 { get { return Value[0]; } }
        public byte MAC_Oct_1 { get { return Value[1]; } }
        public byte MAC_Oct_2 { get { return Value[2]; } }
        public byte MAC_Oct_3 { get { return Value[3]; } }
        public byte MAC_Oct_4 { get { return Value[4]; } }
        public byte MAC_Oct_5 { get { return Value[5]; } }

        public override string ValAsString
        {
            get { return string.Join(":", Value.Select(b => b.ToString("X2"))); }
        }
    }
}
