using MC406_user_interface;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>
    /// Owns the link to the board while started: checks the connection at the ping interval,
    /// reads the board's variables at the working interval once the board answers, and runs the
    /// queued commands between the readings.
    /// </summary>
    public class ConnectionManager
    {
        public enum CommandsIntervals
        {
            Once
        }

        private static ConnectionManager _instance;

        public static ConnectionManager Instance
        {
            get { return _instance ?? (_instance = new ConnectionManager()); }
        }

        /// <summary>The one place that opens a link to the board: the serial port of that name.</summary>
        public static Func<string, Stream> OpenLink = portName =>
        {
            var port = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
            port.Open();
            return port.BaseStream;
        };

        private readonly object linkLock = new object();
        private readonly ConcurrentQueue<Command> commands = new ConcurrentQueue<Command>();
        private Stream link;
        private Thread poller;
        private volatile bool running;
        private SynchronizationContext context;

        public string PortName { get; set; }
        public int PingInterval { get; set; } = 1000;
        public int WorkingInterval { get; set; } = 500;

        /// <summary>Opens the link and starts polling; a second call does nothing.</summary>
        public void Start()
        {
            lock (linkLock)
            {
                if (running) return;
                running = true;
                context = SynchronizationContext.Current;
                poller = new Thread(Poll) { IsBackground = true, Name = "ConnectionManager" };
                poller.Start();
            }
        }

        /// <summary>Stops polling, drops the queued commands and releases the port.</summary>
        public void Stop()
        {
            Thread stopping;
            lock (linkLock)
            {
                running = false;
                stopping = poller;
                poller = null;
            }
            if (stopping != null && stopping != Thread.CurrentThread)
                stopping.Join(5000);
            Command dropped;
            while (commands.TryDequeue(out dropped)) { }
            lock (linkLock)
            {
                CloseLink();
            }
        }

        /// <summary>Frees the port for a command's own send() until Start is called again.</summary>
        public void WritingMode()
        {
            Stop();
        }

        /// <summary>Queues a command for the link; while stopped there is no link and the command is dropped.</summary>
        public void AddCommand(Command cmd, CommandsIntervals interval)
        {
            if (!running) return;
            cmd.Capture();
            commands.Enqueue(cmd);
        }

        /// <summary>
        /// Sends one request and returns the answer's payload: on the manager's link while it is
        /// started, else on a link opened for this request alone.
        /// </summary>
        public byte[] Exchange(Message request, int timeout = 1000)
        {
            lock (linkLock)
            {
                if (link != null)
                    return Exchange(link, request, timeout);
                using (Stream own = OpenLink(PortName))
                {
                    return Exchange(own, request, timeout);
                }
            }
        }

        internal static byte[] Exchange(Stream link, Message request, int timeout)
        {
            if (link.CanTimeout) link.ReadTimeout = timeout;
            request.Write(link);
            Message answer = Message.Read(link);
            if (answer.Code != request.Code)
                throw new InvalidDataException("Answer to another command");
            return answer.Payload;
        }

        /// <summary>Applies values read from the board on the thread that started the manager.</summary>
        internal void Apply(Action update)
        {
            if (context != null)
                context.Post(state => update(), null);
            else
                update();
        }

        private void Poll()
        {
            DateTime nextPing = DateTime.MinValue;
            DateTime nextWork = DateTime.MinValue;
            bool connected = false;

            while (running)
            {
                try
                {
                    lock (linkLock)
                    {
                        if (running && link == null && DateTime.Now >= nextPing)
                            link = OpenLink(PortName);
                    }
                    if (link != null && DateTime.Now >= nextPing)
                    {
                        nextPing = DateTime.Now.AddMilliseconds(PingInterval);
                        connected = false;
                        TargetVariablesFields.Instance.ReadConnection(this);
                        connected = true;
                    }
                    if (connected && DateTime.Now >= nextWork)
                    {
                        nextWork = DateTime.Now.AddMilliseconds(WorkingInterval);
                        TargetVariablesFields.Instance.ReadVariables(this);
                    }
                }
                catch (Exception)
                {
                    // No port, no board or a broken link: the link is dropped and opened again at
                    // the next ping.
                    connected = false;
                    nextPing = DateTime.Now.AddMilliseconds(PingInterval);
                    lock (linkLock)
                    {
                        CloseLink();
                    }
                }

                // Queued commands run on the link, opened again if a failure dropped it; without
                // one they complete with an error.
                Command cmd;
                while (running && commands.TryDequeue(out cmd))
                {
                    lock (linkLock)
                    {
                        if (link == null)
                        {
                            try { link = OpenLink(PortName); }
                            catch (Exception) { }
                        }
                        cmd.Run(link);
                    }
                }
                Thread.Sleep(20);
            }
        }

        private void CloseLink()
        {
            if (link != null)
            {
                try { link.Dispose(); } catch (Exception) { }
                link = null;
            }
        }
    }
}
