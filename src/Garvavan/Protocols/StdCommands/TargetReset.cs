/*
 * Restarts the board with a request that carries no payload.
 */
namespace Garvavan.Protocols.StdCommands
{
    /// <summary>Restarts the board.</summary>
    public class TargetReset : Command
    {
        protected override Message Request()
        {
            return new Message(Message.TargetReset, null);
        }
    }
}
