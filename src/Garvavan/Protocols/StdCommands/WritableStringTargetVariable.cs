/*
 * A fixed-size text setting whose text form is the raw value, with no trimming or conversion,
 * unlike the base class.
 */
namespace Garvavan.Protocols.StdCommands
{
    public class WritableStringTargetVariable : TargetVariable<string>, IEEPROMvariable
    {
        public WritableStringTargetVariable(string name, uint address, int size)
            : base(name, address, size, TargetDataType.String)
        {
        }

        public override string ValAsString
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
