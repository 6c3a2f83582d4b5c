// Part of the MC406 board stand-in (a device, not rebuilt): the in-memory link to the board.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Stubs.Board
{
    /// <summary>
    /// One end of a link to the board stand-in: what is written is handed to the board frame by
    /// frame, and the board's answers are read back, with ReadTimeout as a serial port has it.
    /// </summary>
    public class BoardLink : Stream
    {
        private readonly BoardStandIn board;
        private readonly List<byte> received = new List<byte>();
        private readonly Queue<byte> answers = new Queue<byte>();
        private bool closed;

        internal BoardLink(BoardStandIn board)
        {
            this.board = board;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanWrite { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanTimeout { get { return true; } }
        public override int ReadTimeout { get; set; } = Timeout.Infinite;

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (closed) throw new ObjectDisposedException("BoardLink");
            for (int i = 0; i < count; i++) received.Add(buffer[offset + i]);

            byte[] frame;
            // Each complete frame is answered in the writing thread, so Write returns only after
            // the answers are queued, including any zero-compensation sleep; a serial port's Write
            // does not wait for the device to answer.
            while ((frame = BoardStandIn.TakeFrame(received)) != null)
            {
                byte[] answer = board.Answer(frame);
                if (answer == null) continue;
                lock (answers)
                {
                    foreach (byte b in answer) answers.Enqueue(b);
                    Monitor.PulseAll(answers);
                }
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            lock (answers)
            {
                DateTime deadline = ReadTimeout == Timeout.Infinite ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(ReadTimeout);
                while (answers.Count == 0)
                {
                    if (closed) return 0;
                    TimeSpan left = deadline - DateTime.Now;
                    if (left <= TimeSpan.Zero) throw new TimeoutException("The board did not answer");
                    Monitor.Wait(answers, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
                int n = 0;
                while (n < count && answers.Count > 0) buffer[offset + n++] = answers.Dequeue();
                return n;
            }
        }

        protected override void Dispose(bool disposing)
        {
            closed = true;
            lock (answers) Monitor.PulseAll(answers);
            base.Dispose(disposing);
        }

        public override void Flush() { }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
