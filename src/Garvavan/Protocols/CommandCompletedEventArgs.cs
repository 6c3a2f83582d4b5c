using System;

namespace Garvavan.Protocols
{
    /// <summary>Error is set when the exchange failed (no answer, broken link); else Result holds the answer.</summary>
    public class CommandCompletedEventArgs : EventArgs
    {
        public CommandCompletedEventArgs(Exception error, CommandResult result)
        {
            Error = error;
            Result = result;
        }

        public Exception Error { get; private set; }
        public CommandResult Result { get; private set; }
    }
}
