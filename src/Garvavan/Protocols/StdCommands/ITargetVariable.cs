/*
 * A board variable's name, byte size, data type and text form, with change notifications.
 */
using System.ComponentModel;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>A variable of the board.</summary>
    public interface ITargetVariable : INotifyPropertyChanged
    {
        string Name { get; }
        int Size { get; }
        TargetDataType DataType { get; }
        string ValAsString { get; }
    }
}
