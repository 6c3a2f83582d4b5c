namespace Garvavan.Protocols
{
    /// <summary>How the board answered a command.</summary>
    public class CommandResult
    {
        public CommandResultOutcomes Outcome { get; set; }
    }
}
