/*
 * Whether the board's answer to a command passed or failed.
 */
namespace Garvavan.Protocols
{
    public enum CommandResultOutcomes
    {
        Passed,
        Failed
    }
}
