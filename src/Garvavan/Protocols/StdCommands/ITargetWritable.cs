namespace Garvavan.Protocols.StdCommands
{
    /// <summary>A variable the user may edit as text (the settings lists bind ValAsString).</summary>
    public interface ITargetWritable : ITargetVariable
    {
        new string ValAsString { get; set; }
    }
}
