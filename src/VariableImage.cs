using Garvavan.Protocols.StdCommands;

namespace MC406_user_interface
{
    /// <summary>One variable as the backup (.bkp) and configuration (.cfg) files hold it.</summary>
    public class VariableImage
    {
        public uint Address { get; set; }
        public int Size { get; set; }
        public TargetDataType DataType { get; set; }
        public string Name { get; set; }
        public string ValAsString { get; set; }
        public uint Value { get; set; }
    }
}
