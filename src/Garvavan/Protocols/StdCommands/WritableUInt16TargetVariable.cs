/*
 * A two-byte unsigned setting at its board memory address, edited as text.
 */
namespace Garvavan.Protocols.StdCommands
{
    public class WritableUInt16TargetVariable : TargetVariable<ushort>, IEEPROMvariable
    {
        public WritableUInt16TargetVariable(string name, uint address)
            : base(name, address, 2, TargetDataType.UInt16)
        {
        }
    }
}
