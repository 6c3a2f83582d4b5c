using System;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>
    /// Asks the IO board for the next block of one micro-SD file. The answer's first byte is its
    /// frame: FrameAsk (no such file), FrameStart (transfer starts), FrameOk (a block),
    /// FrameWait (busy) or FrameEnd (last block); the block follows.
    /// </summary>
    public class FileDownload : Command
    {
        public FileDownload(string serialPortName)
            : base(serialPortName)
        {
        }

        public byte FrameAsk { get { return 0x01; } }
        public byte FrameStart { get { return 0x02; } }
        public byte FrameOk { get { return 0x03; } }
        public byte FrameWait { get { return 0x04; } }
        public byte FrameEnd { get { return 0x05; } }

        public uint FileIndex { get; set; }
        public byte AnswerFrame { get; private set; }
        public int DataLenght { get; private set; }
        public byte[] FileData { get; private set; } = new byte[0];

        protected override Message Request()
        {
            return new Message(Message.FileDownload, BitConverter.GetBytes(FileIndex));
        }

        protected override void ReadAnswer(byte[] data)
        {
            AnswerFrame = data[0];
            DataLenght = data.Length - 1;
            FileData = new byte[DataLenght];
            Array.Copy(data, 1, FileData, 0, DataLenght);
        }
    }
}
