namespace Garvavan.Protocols.StdCommands
{
    /// <summary>A writable variable kept in the board's memory at its address.</summary>
    public interface IEEPROMvariable : ITargetWritable
    {
        uint Address { get; }
    }
}
