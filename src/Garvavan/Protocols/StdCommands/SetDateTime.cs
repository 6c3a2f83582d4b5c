using System;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>Sets the board's clock: year (two bytes), month, day, hour, minute, second.</summary>
    public class SetDateTime : Command
    {
        public DateTime DateTimeToSet { get; set; }

        protected override Message Request()
        {
            DateTime t = DateTimeToSet;
            return new Message(Message.SetDateTime, new[] { (byte)t.Year, (byte)(t.Year >> 8), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second });
        }
    }
}
