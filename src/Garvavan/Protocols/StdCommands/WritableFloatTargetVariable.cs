/*
 * A four-byte float setting; typed text may use a comma or a dot as decimal mark.
 */
namespace Garvavan.Protocols.StdCommands
{
    public class WritableFloatTargetVariable : TargetVariable<float>, IEEPROMvariable
    {
        public WritableFloatTargetVariable(string name, uint address)
            : base(name, address, 4, TargetDataType.Float)
        {
        }
    }
}
