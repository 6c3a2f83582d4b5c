/*
 * Signature for handlers told that a board command has completed.
 */
namespace Garvavan.Protocols
{
    public delegate void CommandCompletedEventHandler(object sender, CommandCompletedEventArgs e);
}
