namespace Garvavan.Protocols.StdCommands
{
    /// <summary>How a variable lies in the board's memory: read and written by address and size.</summary>
    internal interface IMemoryImage
    {
        uint Address { get; }
        int Size { get; }
        byte[] Encode();
        void Decode(byte[] memory, int offset);
    }
}
