// Stand-in for the MC406 board (a device, not rebuilt). It answers the program's frame protocol
// from its own state: a memory image that reads and writes go to, the operations, the clock, the
// 4-20 mA test mode, the IO board's request flags, and a folder it serves as its micro-SD files.
// Its measurements change as time passes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Stubs.Board
{
    public class BoardStandIn
    {
        // The program's memory map (TargetVariablesFields): the live block and the IO board flags.
        public const int FwVersion = 0x000, FwRevision = 0x001, InfoFwVersion = 0x002, InfoFwRevision = 0x003;
        public const int FileCount = 0x004, TaskStates = 0x005, TaskErrors = 0x007, IPAddress = 0x009, MACAddress = 0x00D;
        public const int FlowRateTU = 0x013, FlowRateMS = 0x017, FlowRatePERC = 0x01B, TemperatureT1 = 0x01F, TemperatureT2 = 0x023, PressureProbe = 0x027;
        public const int SysFlags = 0x02B, TaskReset = 0x02D, VirtualKeys = 0x02F;
        public const int BoardTemperature = 0x030, TotalPositive = 0x034, TimeStamp = 0x038;
        /// <summary>The settings, which the user and factory copies hold.</summary>
        public const int Settings = 0x040;
        public const int MemorySize = 0x300;

        private const ushort FlagDefaultRecall = 0x0001, FlagSaveCfg = 0x0002, FlagLoadCfg = 0x0004;
        private const int BlockSize = 128;
        private const float FullScale = 50f;

        private readonly object state = new object();
        private readonly DateTime started = DateTime.Now;
        private readonly string folder;
        private byte[] userCopy, factoryCopy;
        private DateTime flagsDoneAt;
        private DateTime lastUpdate = DateTime.Now, clockSetAt = DateTime.Now;
        private float total;
        private int downloadIndex;
        private long downloadOffset = -1;

        public BoardStandIn(string sdFolder)
        {
            folder = sdFolder;
            Memory[FwVersion] = 1;
            Memory[FwRevision] = 2;
            Memory[InfoFwVersion] = 3;
            Memory[InfoFwRevision] = 4;
            Put(TaskStates, BitConverter.GetBytes((ushort)0x03D1));
            Put(IPAddress, new byte[] { 192, 168, 0, 100 });
            Put(MACAddress, new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E });
            userCopy = Memory.Skip(Settings).ToArray();
            factoryCopy = Memory.Skip(Settings).ToArray();
        }

        public byte[] Memory { get; } = new byte[MemorySize];

        /// <summary>When set, the board takes requests and answers none.</summary>
        public bool Silent { get; set; }
        public bool Suspended { get; private set; }
        public int Resets { get; private set; }
        public int ZeroCompensations { get; private set; }
        public DateTime Clock { get; private set; } = DateTime.Now;
        public bool TestMode { get; private set; }
        public float TestFlowLevel { get; private set; }
        public List<byte> KeysPressed { get; } = new List<byte>();
        /// <summary>How long the zero compensation takes.</summary>
        public int ZeroCompensationTime { get; set; } = 2000;

        /// <summary>Opens a link to the board.</summary>
        public Stream Connect()
        {
            return new BoardLink(this);
        }

        /// <summary>Takes one whole frame (0xA5 ... 0x5A) from the bytes received, or null.</summary>
        internal static byte[] TakeFrame(List<byte> received)
        {
            int start = received.IndexOf(0xA5);
            if (start < 0) { received.Clear(); return null; }
            received.RemoveRange(0, start);
            if (received.Count < 4) return null;
            int length = received[2] | (received[3] << 8);
            if (received.Count < length + 6) return null;
            byte[] frame = received.Take(length + 6).ToArray();
            received.RemoveRange(0, length + 6);
            return frame;
        }

        /// <summary>The answer frame to a request frame, or null for a broken one or a silent board.</summary>
        internal byte[] Answer(byte[] frame)
        {
            byte check = 0;
            for (int i = 1; i < frame.Length - 2; i++) check ^= frame[i];
            if (Silent || frame[frame.Length - 1] != 0x5A || frame[frame.Length - 2] != check) return null;

            byte code = frame[1];
            byte[] request = frame.Skip(4).Take(frame.Length - 6).ToArray();
            byte[] answer;
            lock (state)
            {
                answer = Handle(code, request);
            }
            return Frame(code, answer);
        }

        private byte[] Handle(byte code, byte[] request)
        {
            UpdateLive();
            switch (code)
            {
                case 0x01: // read memory: address, size
                    {
                        int address = request[0] | (request[1] << 8), size = request[2] | (request[3] << 8);
                        if (address + size > MemorySize) return new byte[] { 1 };
                        return new byte[] { 0 }.Concat(Memory.Skip(address).Take(size)).ToArray();
                    }
                case 0x02: // write memory: address, bytes
                    {
                        int address = request[0] | (request[1] << 8);
                        if (address + request.Length - 2 > MemorySize) return new byte[] { 1 };
                        Array.Copy(request, 2, Memory, address, request.Length - 2);
                        Requested(address, request.Length - 2);
                        return new byte[] { 0 };
                    }
                case 0x03: return Operate(request[0]);
                case 0x04: Resets++; TestMode = false; Suspended = false; return new byte[] { 0 };
                case 0x05:
                    Clock = new DateTime(request[0] | (request[1] << 8), request[2], request[3], request[4], request[5], request[6]);
                    clockSetAt = DateTime.Now;
                    return new byte[] { 0 };
                case 0x06: Suspended = true; return new byte[] { 0 };
                case 0x07: return new byte[] { 0, (byte)(TestMode ? 1 : 0) };
                case 0x08: TestMode = request[0] != 0; return new byte[] { 0 };
                case 0x09: return new byte[] { 0 }.Concat(BitConverter.GetBytes(TestFlowLevel)).ToArray();
                case 0x0A:
                    if (!TestMode) return new byte[] { 1 };
                    TestFlowLevel = BitConverter.ToSingle(request, 0);
                    return new byte[] { 0 }.Concat(BitConverter.GetBytes(TestFlowLevel)).ToArray();
                case 0x0B: return FileInfo((int)BitConverter.ToUInt32(request, 0));
                case 0x0C: return Download((int)BitConverter.ToUInt32(request, 0));
                default: return new byte[] { 1 };
            }
        }

        private byte[] Operate(byte operation)
        {
            switch (operation)
            {
                case 1: userCopy = Memory.Skip(Settings).ToArray(); break;
                case 2: Array.Copy(userCopy, 0, Memory, Settings, userCopy.Length); break;
                case 3: factoryCopy = Memory.Skip(Settings).ToArray(); break;
                case 4: Array.Copy(factoryCopy, 0, Memory, Settings, factoryCopy.Length); break;
                case 5: Thread.Sleep(ZeroCompensationTime); ZeroCompensations++; break;
                default: return new byte[] { 1 };
            }
            return new byte[] { 0 };
        }

        /// <summary>A write to the IO board's request variables starts their jobs, done a moment later.</summary>
        private void Requested(int address, int size)
        {
            if (address <= VirtualKeys && SysFlags < address + size)
                flagsDoneAt = DateTime.Now.AddMilliseconds(300);
        }

        /// <summary>Measurements as time passes, the file count, and the requested jobs that are done.</summary>
        private void UpdateLive()
        {
            double t = (DateTime.Now - started).TotalSeconds;
            // Unlike a real meter's readings, these values are fixed curves of the seconds since
            // construction: flow is 20 + 5·sin(t/3), so it stays between 15 and 25 with a period
            // of about 19 s, and FlowRatePERC runs from 30 to 50 against the full scale of 50.
            float flow = (float)(20 + 5 * Math.Sin(t / 3));
            Put(FlowRateTU, BitConverter.GetBytes(flow));
            Put(FlowRatePERC, BitConverter.GetBytes(flow / FullScale * 100));
            Put(FlowRateMS, BitConverter.GetBytes(flow / 40));
            Put(TemperatureT1, BitConverter.GetBytes((float)(21 + Math.Sin(t / 10))));
            Put(TemperatureT2, BitConverter.GetBytes((float)(18 + Math.Cos(t / 10))));
            Put(PressureProbe, BitConverter.GetBytes((float)(2.5 + 0.1 * Math.Sin(t))));
            Put(BoardTemperature, BitConverter.GetBytes((float)(30 + Math.Sin(t / 20))));
            total += flow * (float)(DateTime.Now - lastUpdate).TotalHours;
            lastUpdate = DateTime.Now;
            Put(TotalPositive, BitConverter.GetBytes(total));
            Put(TimeStamp, BitConverter.GetBytes((uint)(Clock + (DateTime.Now - clockSetAt) - new DateTime(2000, 1, 1)).TotalSeconds));
            Memory[FileCount] = (byte)Math.Min(255, Files().Length);

            ushort flags = BitConverter.ToUInt16(Memory, SysFlags);
            if ((flags & (FlagDefaultRecall | FlagSaveCfg | FlagLoadCfg)) != 0 && DateTime.Now >= flagsDoneAt)
            {
                string saved = Path.Combine(folder, "CONFIG.BIN");
                if ((flags & FlagSaveCfg) != 0) File.WriteAllBytes(saved, Memory.Skip(Settings).ToArray());
                if ((flags & FlagLoadCfg) != 0 && File.Exists(saved)) File.ReadAllBytes(saved).CopyTo(Memory, Settings);
                if ((flags & FlagDefaultRecall) != 0) factoryCopy.CopyTo(Memory, Settings);
                flags &= unchecked((ushort)~(FlagDefaultRecall | FlagSaveCfg | FlagLoadCfg));
                Put(SysFlags, BitConverter.GetBytes(flags));
            }
            ushort reset = BitConverter.ToUInt16(Memory, TaskReset);
            if (reset != 0 && DateTime.Now >= flagsDoneAt)
            {
                Put(TaskErrors, BitConverter.GetBytes((ushort)(BitConverter.ToUInt16(Memory, TaskErrors) & ~reset)));
                Put(TaskStates, BitConverter.GetBytes((ushort)(BitConverter.ToUInt16(Memory, TaskStates) | reset)));
                Put(TaskReset, new byte[2]);
            }
            if (Memory[VirtualKeys] != 0 && DateTime.Now >= flagsDoneAt)
            {
                KeysPressed.Add(Memory[VirtualKeys]);
                Memory[VirtualKeys] = 0;
            }
        }

        private string[] Files()
        {
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        private byte[] FileInfo(int index)
        {
            string[] files = Files();
            var answer = new List<byte> { 0 };
            answer.AddRange(BitConverter.GetBytes((uint)index));
            if (index < 1 || index > files.Length)
            {
                answer.AddRange(new byte[10]);
                return answer.ToArray();
            }
            var info = new FileInfo(files[index - 1]);
            byte[] name = Encoding.ASCII.GetBytes(info.Name);
            byte[] date = Encoding.ASCII.GetBytes(info.LastAccessTime.ToString("dd/MM/yyyy HH:mm"));
            answer.AddRange(BitConverter.GetBytes(1u));
            answer.AddRange(BitConverter.GetBytes((uint)info.Length));
            answer.Add((byte)name.Length);
            answer.AddRange(name);
            answer.Add((byte)date.Length);
            answer.AddRange(date);
            return answer.ToArray();
        }

        /// <summary>Start (or Ask for no such file), then the file in blocks, the last with End.</summary>
        private byte[] Download(int index)
        {
            string[] files = Files();
            if (index < 1 || index > files.Length) { downloadOffset = -1; return new byte[] { 0, 0x01 }; }
            if (downloadOffset < 0 || downloadIndex != index)
            {
                downloadIndex = index;
                downloadOffset = 0;
                return new byte[] { 0, 0x02 };
            }
            byte[] content = File.ReadAllBytes(files[index - 1]);
            int count = (int)Math.Min(BlockSize, content.Length - downloadOffset);
            bool last = downloadOffset + count >= content.Length;
            byte[] answer = new byte[] { 0, (byte)(last ? 0x05 : 0x03) }.Concat(content.Skip((int)downloadOffset).Take(count)).ToArray();
            downloadOffset = last ? -1 : downloadOffset + count;
            return answer;
        }

        private void Put(int address, byte[] bytes)
        {
            bytes.CopyTo(Memory, address);
        }

        private static byte[] Frame(byte code, byte[] payload)
        {
            var frame = new List<byte> { 0xA5, code, (byte)payload.Length, (byte)(payload.Length >> 8) };
            frame.AddRange(payload);
            byte check = 0;
            for (int i = 1; i < frame.Count; i++) check ^= frame[i];
            frame.Add(check);
            frame.Add(0x5A);
            return frame.ToArray();
        }
    }
}
