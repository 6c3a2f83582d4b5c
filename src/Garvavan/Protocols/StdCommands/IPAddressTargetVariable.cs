/*
 * Holds the four-byte address as a list of raw bytes; the octet properties index it, and the text
 * form joins the decimal bytes with dots.
 */
using System.Collections.Generic;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>The IO board's IP address: four bytes.</summary>
    public class IPAddressTargetVariable : TargetVariable<List<byte>>
    {
        public IPAddressTargetVariable(string name, uint address)
            : base(name, address, 4, TargetDataType.Bytes)
        {
            Value = new List<byte>(new byte[4]);
        }

        public byte IP_Oct_0 { get { return Value[0]; } }
        public byte IP_Oct_1 { get { return Value[1]; } }
        public byte IP_Oct_2 { get { return Value[2]; } }
        public byte IP_Oct_3 { get { return Value[3]; } }

        public override string ValAsString
        {
            get { return string.Join(".", Value); }
        }
    }
}
