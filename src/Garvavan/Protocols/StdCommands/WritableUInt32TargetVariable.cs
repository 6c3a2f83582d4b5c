/*
 * A four-byte unsigned setting at its board memory address, edited as text.
 */
namespace Garvavan.Protocols.StdCommands
{
    public class WritableUInt32TargetVariable : TargetVariable<uint>, IEEPROMvariable
    {
        public WritableUInt32TargetVariable(string name, uint address)
            : base(name, address, 4, TargetDataType.UInt32)
        {
        }
    }
}
