namespace Garvavan.Protocols.StdCommands
{
    /// <summary>How a variable lies in the board's memory: read and written by address and size.</summary>
    internal interface IMemoryImage
    {
        uint Address { get; }
        int Size { get; }
        byte[] Encode();
        bool Decode(byte[] memory, int offset);
        void NotifyChanged();
    }
}
