/*
 * Builds and parses the frames of the board link. ToBytes lays out a frame and Write sends it,
 * flushed. Read scans for the start byte, reads the header and then the rest by the length the
 * header gives, rebuilds the whole frame to verify its end and check bytes, and returns the code
 * with its payload. Check and ReadExactly serve both directions.
 */
using System;
using System.IO;

namespace Garvavan.Protocols
{
    /// <summary>
    /// One frame of the board link: 0xA5, the command code, the payload length (two bytes, low
    /// first), the payload, a check byte (XOR of code, length and payload) and 0x5A. Each request
    /// gets one answer with the same code; the answer's first payload byte is its status (0 = done).
    /// </summary>
    public class Message
    {
        public const byte Start = 0xA5;
        public const byte End = 0x5A;
        public const byte StatusOk = 0x00;

        public const byte ReadMemory = 0x01;
        public const byte WriteMemory = 0x02;
        public const byte Operation = 0x03;
        public const byte TargetReset = 0x04;
        public const byte SetDateTime = 0x05;
        public const byte EnterSuspendMode = 0x06;
        public const byte GetTestMode420mA = 0x07;
        public const byte SetTestMode420mA = 0x08;
        public const byte GetTestFlowLevel = 0x09;
        public const byte SetTestFlowLevel = 0x0A;
        public const byte GetFileInfo = 0x0B;
        public const byte FileDownload = 0x0C;

        public byte Code { get; private set; }
        public byte[] Payload { get; private set; }

        public Message(byte code, byte[] payload)
        {
            Code = code;
            Payload = payload ?? new byte[0];
        }

        public byte[] ToBytes()
        {
            // Six bytes of framing surround the payload, so a 3-byte payload gives a 9-byte frame.
            byte[] frame = new byte[Payload.Length + 6];
            frame[0] = Start;
            frame[1] = Code;
            // Only 16 bits of length fit; 300 goes out as 0x2C, 0x01, and Read joins them back as
            // head[1] | head[2] << 8.
            frame[2] = (byte)Payload.Length;
            frame[3] = (byte)(Payload.Length >> 8);
            Array.Copy(Payload, 0, frame, 4, Payload.Length);
            // For a 9-byte frame, Check(frame, 6) XORs indexes 1 to 6: the code, both length bytes
            // and the payload.
            frame[frame.Length - 2] = Check(frame, frame.Length - 3);
            frame[frame.Length - 1] = End;
            return frame;
        }

        public void Write(Stream link)
        {
            byte[] frame = ToBytes();
            link.Write(frame, 0, frame.Length);
            link.Flush();
        }

        /// <summary>Reads one frame, skipping bytes before its start; a broken frame throws.</summary>
        public static Message Read(Stream link)
        {
            int b;
            // Bytes before a start byte are dropped; -1 means the stream closed, which throws
            // instead of spinning.
            while ((b = link.ReadByte()) != Start)
            {
                if (b < 0) throw new EndOfStreamException("Link closed");
            }
            byte[] head = ReadExactly(link, 3);
            int length = head[1] | (head[2] << 8);
            // The payload plus the check byte and the end byte.
            byte[] rest = ReadExactly(link, length + 2);

            byte[] frame = new byte[length + 6];
            frame[0] = Start;
            Array.Copy(head, 0, frame, 1, 3);
            Array.Copy(rest, 0, frame, 4, length + 2);
            // Rebuilt in the ToBytes layout, rest[length] is the check byte and rest[length + 1]
            // the end byte, and Check covers the same indexes as on sending.
            if (rest[length + 1] != End || rest[length] != Check(frame, length + 3))
                throw new InvalidDataException("Broken frame");

            byte[] payload = new byte[length];
            Array.Copy(rest, payload, length);
            return new Message(head[0], payload);
        }

        private static byte Check(byte[] frame, int count)
        {
            byte check = 0;
            for (int i = 1; i <= count; i++) check ^= frame[i];
            return check;
        }

        private static byte[] ReadExactly(Stream link, int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                // Read may return fewer bytes than asked, so the loop repeats until all arrive;
                // zero means the stream ended.
                int n = link.Read(data, read, count - read);
                if (n <= 0) throw new EndOfStreamException("Link closed");
                read += n;
            }
            return data;
        }
    }
}
