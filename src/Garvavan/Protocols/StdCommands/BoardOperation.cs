/*
 * Byte codes sent as the only payload byte of an Operation request.
 */
namespace Garvavan.Protocols.StdCommands
{
    public enum BoardOperation : byte
    {
        SAVE_USER_COPY = 1,
        LOAD_USER_COPY = 2,
        SAVE_FACTORY_COPY = 3,
        LOAD_FACTORY_COPY = 4,
        PerformZeroComp = 5
    }
}
