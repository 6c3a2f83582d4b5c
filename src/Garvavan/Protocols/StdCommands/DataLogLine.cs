/*
 * Holds one datalog record as typed properties: bit flags for the errors it carries, a tag for the
 * kind of auxiliary data, and flow, totals, temperature and battery readings. fieldNames gives one
 * name for each of the eleven properties, in the order they are declared.
 */
using System;
using System.Collections.Generic;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>One record of the board's datalog.</summary>
    public class DataLogLine
    {
        /// <summary>
        /// Each error is its own bit, so one byte can carry several: 0x05 means EmptyPipe and
        /// LowBattery together, and 0 is None.
        /// </summary>
        [Flags]
        public enum DataLogError : byte
        {
            None = 0,
            EmptyPipe = 0x01,
            CoilError = 0x02,
            LowBattery = 0x04,
            OverRange = 0x08,
            ReverseFlow = 0x10,
            SensorError = 0x20,
            MemoryError = 0x40,
            GenericError = 0x80
        }

        /// <summary>
        /// Byte-sized and numbered in declaration order: Standard 0, Temperature 1, Pressure 2,
        /// Energy 3.
        /// </summary>
        public enum DataLogType : byte
        {
            Standard,
            Temperature,
            Pressure,
            Energy
        }

        public DateTime Timestamp { get; set; }
        public DataLogError Errors { get; set; }
        public float Flow { get; set; }
        public float TotalPositive { get; set; }
        public float TotalNegative { get; set; }
        public DataLogType LogType { get; set; }
        public float AuxFloat1 { get; set; }
        public float AuxFloat2 { get; set; }
        public float PCBtemperature { get; set; }
        public byte BatteryVoltage { get; set; }
        public byte BatteryEnergy { get; set; }

        /// <summary>The column names, in the order the converter writes the values.</summary>
        public List<string> fieldNames = new List<string>
        {
            "Timestamp", "Errors", "Flow", "TotalPositive", "TotalNegative", "LogType",
            "AuxFloat1", "AuxFloat2", "PCBtemperature", "BatteryVoltage", "BatteryEnergy"
        };
    }
}
