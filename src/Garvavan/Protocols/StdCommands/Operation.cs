namespace Garvavan.Protocols.StdCommands
{
    /// <summary>A job the board performs; it answers when the job is done (zero compensation takes up to 70 s).</summary>
    public class Operation : Command
    {
        public Operation()
        {
            Timeout = 80000;
        }

        public BoardOperation OperationCode { get; set; }

        protected override Message Request()
        {
            return new Message(Message.Operation, new[] { (byte)OperationCode });
        }
    }
}
