using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;
using Stubs.Board;
using System;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MC406_user_interface.Tests
{
    /// <summary>The board stand-in on the other end of the program's link, with a folder as its micro-SD card.</summary>
    public sealed class Board : IDisposable
    {
        public const string Port = "COM_TEST";

        public Board()
        {
            Folder = Path.Combine(Path.GetTempPath(), "mc406-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            StandIn = new BoardStandIn(Folder) { ZeroCompensationTime = 100 };
            ConnectionManager.Instance.Stop();
            ConnectionManager.OpenLink = port => StandIn.Connect();
            ConnectionManager.Instance.PortName = Port;
            ConnectionManager.Instance.PingInterval = 100;
            ConnectionManager.Instance.WorkingInterval = 100;
        }

        public BoardStandIn StandIn { get; }
        public string Folder { get; }

        /// <summary>Starts the command as the program does and waits for its Completed.</summary>
        public static CommandCompletedEventArgs Run(Command cmd, Action<Command> start)
        {
            CommandCompletedEventArgs result = null;
            using (var done = new ManualResetEventSlim())
            {
                // Subscribed before start so that a command which completes at once is not missed;
                // when the wait times out the assertion fails, so result is returned only after
                // Set has run.
                cmd.Completed += (sender, e) => { result = e; done.Set(); };
                start(cmd);
                Assert.True(done.Wait(TimeSpan.FromSeconds(15)), "the command did not complete");
            }
            return result;
        }

        public static void Until(Func<bool> condition)
        {
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "timed out");
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            ConnectionManager.Instance.Stop();
            Directory.Delete(Folder, true);
        }
    }
}
