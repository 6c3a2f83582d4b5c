using Garvavan.Protocols.StdCommands;
using System;
using System.IO;
using System.Threading;

namespace Garvavan.Protocols
{
    /// <summary>
    /// A request to the board. It runs either queued on ConnectionManager's link or on its own
    /// link by send(); Completed is raised on the thread that started it when that thread has a
    /// SynchronizationContext (the UI thread), else on the link's thread.
    /// </summary>
    public abstract class Command
    {
        private readonly string portName;
        private SynchronizationContext context;

        public event CommandCompletedEventHandler Completed;

        protected Command()
        {
        }

        protected Command(string serialPortName)
        {
            portName = serialPortName;
        }

        /// <summary>Milliseconds the board has to answer.</summary>
        public int Timeout { get; protected set; } = 1000;

        protected abstract Message Request();

        /// <summary>Reads the answer's payload after its status byte; the default reads nothing.</summary>
        protected virtual void ReadAnswer(byte[] data)
        {
        }

        /// <summary>Opens the port named in the constructor, sends this command on it and closes it.</summary>
        public void send()
        {
            Capture();
            ThreadPool.QueueUserWorkItem(state =>
            {
                Stream link = null;
                try
                {
                    link = ConnectionManager.OpenLink(portName);
                }
                catch (Exception ex)
                {
                    Complete(ex, null);
                    return;
                }
                using (link)
                {
                    Run(link);
                }
            });
        }

        internal void Capture()
        {
            context = SynchronizationContext.Current;
        }

        /// <summary>Sends the request on an open link, reads the answer and raises Completed.</summary>
        internal void Run(Stream link)
        {
            CommandResult result = null;
            Exception error = null;
            try
            {
                if (link == null) throw new IOException("No link to the board");
                byte[] answer = ConnectionManager.Exchange(link, Request(), Timeout);
                result = new CommandResult { Outcome = answer.Length > 0 && answer[0] == Message.StatusOk ? CommandResultOutcomes.Passed : CommandResultOutcomes.Failed };
                if (result.Outcome == CommandResultOutcomes.Passed)
                {
                    byte[] data = new byte[answer.Length - 1];
                    Array.Copy(answer, 1, data, 0, data.Length);
                    ReadAnswer(data);
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            Complete(error, result);
        }

        private void Complete(Exception error, CommandResult result)
        {
            var args = new CommandCompletedEventArgs(error, result);
            if (context != null)
                context.Post(state => Completed?.Invoke(this, args), null);
            else
                Completed?.Invoke(this, args);
        }
    }
}
