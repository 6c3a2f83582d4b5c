/*
 * A one-byte setting whose text may be a named option: reading gives the option's text when the
 * value has one, else the number; writing accepts an option's text or a number.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>A byte setting; with Options its text is the chosen option's (unit in [...]).</summary>
    public class WritableByteTargetVariable : TargetVariable<byte>, IEEPROMvariable
    {
        public WritableByteTargetVariable(string name, uint address, Dictionary<byte, string> options = null)
            : base(name, address, 1, TargetDataType.Byte)
        {
            Options = options ?? new Dictionary<byte, string>();
        }

        public Dictionary<byte, string> Options { get; private set; }

        public override string ValAsString
        {
            get
            {
                string option;
                return Options.TryGetValue(Value, out option) ? option : base.ValAsString;
            }
            set
            {
                // Option text is matched before any number parsing; if two options share a text,
                // First takes the first one the dictionary enumerates.
                if (Options.ContainsValue(value))
                    Value = Options.First(o => o.Value == value).Key;
                else
                    base.ValAsString = value;
            }
        }
    }
}
