/*
 * A two-byte signed setting at its board memory address, edited as text.
 */
namespace Garvavan.Protocols.StdCommands
{
    public class WritableInt16TargetVariable : TargetVariable<short>, IEEPROMvariable
    {
        public WritableInt16TargetVariable(string name, uint address)
            : base(name, address, 2, TargetDataType.Int16)
        {
        }
    }
}
