/*
 * How a variable's bytes are laid out in board memory.
 */
namespace Garvavan.Protocols.StdCommands
{
    public enum TargetDataType
    {
        Byte,
        UInt16,
        Int16,
        UInt32,
        Float,
        String,
        Bytes
    }
}
