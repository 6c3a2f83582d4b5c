using System;
using System.Text;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>
    /// Asks the IO board for the entry of one file on its micro-SD card. The answer holds the
    /// index, whether the file exists and its size (four bytes each), then its name and last access
    /// date, each as a length byte and ASCII text.
    /// </summary>
    public class GetFileInfo : Command
    {
        public struct FileInfoRecord
        {
            public uint index;
            public string name;
            public uint exsist;
            public uint size;
            public string last_access_date;
        }

        public class FileInfoAnswer
        {
            public FileInfoRecord RecievedFileInfo;
        }

        public uint FileIndex { get; set; }

        public FileInfoAnswer File_Info { get; } = new FileInfoAnswer();

        protected override Message Request()
        {
            return new Message(Message.GetFileInfo, BitConverter.GetBytes(FileIndex));
        }

        protected override void ReadAnswer(byte[] data)
        {
            FileInfoRecord info;
            info.index = BitConverter.ToUInt32(data, 0);
            info.exsist = BitConverter.ToUInt32(data, 4);
            info.size = BitConverter.ToUInt32(data, 8);
            int at = 12;
            info.name = Encoding.ASCII.GetString(data, at + 1, data[at]);
            at += 1 + data[at];
            info.last_access_date = Encoding.ASCII.GetString(data, at + 1, data[at]);
            File_Info.RecievedFileInfo = info;
        }
    }
}
