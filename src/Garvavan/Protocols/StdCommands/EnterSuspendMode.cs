namespace Garvavan.Protocols.StdCommands
{
    /// <summary>Puts the board into its low-power suspend mode.</summary>
    public class EnterSuspendMode : Command
    {
        public EnterSuspendMode(string serialPortName)
            : base(serialPortName)
        {
        }

        protected override Message Request()
        {
            return new Message(Message.EnterSuspendMode, null);
        }
    }
}
