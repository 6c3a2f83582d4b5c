/*
 * Keeps one shared set of board variables and moves their values to and from the board through
 * ConnectionManager. Each variable is a typed view of a span of the board's memory. The
 * constructor collects every public instance property whose value is an IMemoryImage and sorts
 * them by address. ReadVariables reads one unbroken span, from 0 to the end of the last variable,
 * in requests of at most 200 bytes. Inside manager.Apply it decodes only the variables whose bytes
 * differ from the previous read (all of them on the first read) and raises their change notices
 * afterwards. WriteEepromVariable sends one variable, reads its span back and patches the stored
 * previous read, while ReadConnection reads only the first two bytes; all three go through
 * ReadMemory.
 */
using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MC406_user_interface
{
    /// <summary>
    /// The board's variables, each at its address in the board's memory: the live values and
    /// status from 0x000, the settings from 0x040 in the order of the backup file. While
    /// ConnectionManager is started it reads them from the board into these fields.
    /// </summary>
    public class TargetVariablesFields
    {
        private static TargetVariablesFields _instance;

        public static TargetVariablesFields Instance
        {
            // The first call builds the instance, whose constructor scans the properties below;
            // every later call returns that same object.
            get { return _instance ?? (_instance = new TargetVariablesFields()); }
        }

        /// <summary>Largest block read in one request.</summary>
        private const int ReadBlock = 200;

        /// <summary>
        /// Byte values and their texts, passed to FlowrateTechUnit, AccumulatorsTechUnit and
        /// PulseOutputTechUnit; keys run from 0 to 5.
        /// </summary>
        private static readonly Dictionary<byte, string> VolumeUnits = new Dictionary<byte, string>
        {
            { 0, "Liters [l]" }, { 1, "Hectoliters [hl]" }, { 2, "Cubic meters [m³]" },
            { 3, "US gallons [gal]" }, { 4, "Imperial gallons [igal]" }, { 5, "Cubic feet [ft³]" }
        };
        /// <summary>
        /// Passed only to FlowrateTimeBase; keys 0 to 3.
        /// </summary>
        private static readonly Dictionary<byte, string> TimeBases = new Dictionary<byte, string>
        {
            { 0, "Second [s]" }, { 1, "Minute [min]" }, { 2, "Hour [h]" }, { 3, "Day [d]" }
        };
        /// <summary>
        /// Passed only to MainsLineFrequency; 0 and 1 are its two entries.
        /// </summary>
        private static readonly Dictionary<byte, string> LineFrequencies = new Dictionary<byte, string>
        {
            { 0, "50 [Hz]" }, { 1, "60 [Hz]" }
        };
        /// <summary>
        /// Passed only to SpecialVisualization.
        /// </summary>
        private static readonly Dictionary<byte, string> Visualizations = new Dictionary<byte, string>
        {
            { 0, "Flow rate and totalizers" }, { 1, "Velocity [m/s]" }, { 2, "Full scale share [%]" }
        };
        /// <summary>
        /// Passed only to EmptyPipeCfg; it adds a third entry, 2, to the disabled/enabled pair.
        /// </summary>
        private static readonly Dictionary<byte, string> EmptyPipeConfigurations = new Dictionary<byte, string>
        {
            { 0, "Disabled" }, { 1, "Enabled" }, { 2, "Enabled with alarm" }
        };
        /// <summary>
        /// Shared by six settings: WaterDetectMeasEnable, EnableBoard420mA, CustomInfoEnable,
        /// uSD_GraphEnable, uSD_LogsSave and uSD_EventsSave.
        /// </summary>
        private static readonly Dictionary<byte, string> DisabledEnabled = new Dictionary<byte, string>
        {
            { 0, "Disabled" }, { 1, "Enabled" }
        };
        /// <summary>
        /// Passed only to WakeupPoweroff.
        /// </summary>
        private static readonly Dictionary<byte, string> PowerOptions = new Dictionary<byte, string>
        {
            { 0, "Always on" }, { 1, "Power off on timeout" }
        };
        /// <summary>
        /// Passed only to MeasFor420mA.
        /// </summary>
        private static readonly Dictionary<byte, string> OutputMeasures = new Dictionary<byte, string>
        {
            { 0, "Flow rate [%]" }, { 1, "Velocity [m/s]" }
        };
        /// <summary>
        /// Passed only to NegPulseOutMode.
        /// </summary>
        private static readonly Dictionary<byte, string> NegativePulseModes = new Dictionary<byte, string>
        {
            { 0, "Disabled" }, { 1, "Pulses on negative flow" }, { 2, "Direction signal" }
        };

        // Live values and status, read only.
        public TargetVariable<byte> FwVersion { get; } = new TargetVariable<byte>("FwVersion", 0x000, 1, TargetDataType.Byte);
        /// <summary>
        /// ReadConnection reads two bytes from FwVersion.Address and decodes FwRevision at offset 1
        /// of that read, so FwRevision must stay one byte directly after FwVersion.
        /// </summary>
        public TargetVariable<byte> FwRevision { get; } = new TargetVariable<byte>("FwRevision", 0x001, 1, TargetDataType.Byte);
        public TargetVariable<byte> Info_FwVersion { get; } = new TargetVariable<byte>("Info_FwVersion", 0x002, 1, TargetDataType.Byte);
        public TargetVariable<byte> Info_FwRevision { get; } = new TargetVariable<byte>("Info_FwRevision", 0x003, 1, TargetDataType.Byte);
        public TargetVariable<byte> FileSystem_FileCount { get; } = new TargetVariable<byte>("FileSystem_FileCount", 0x004, 1, TargetDataType.Byte);
        /// <summary>
        /// The size argument matches the step to the next address: 0x005 + 2 = 0x007, and 0x007 + 2
        /// = 0x009.
        /// </summary>
        public TargetVariable<ushort> System_TaskStates { get; } = new TargetVariable<ushort>("System_TaskStates", 0x005, 2, TargetDataType.UInt16);
        public TargetVariable<ushort> System_TaskErrors { get; } = new TargetVariable<ushort>("System_TaskErrors", 0x007, 2, TargetDataType.UInt16);
        /// <summary>
        /// No size is passed here. The layout leaves 4 bytes, 0x009 to 0x00C, before
        /// Web_MACAddress, which in turn has 6 bytes up to FlowRateTU at 0x013.
        /// </summary>
        public IPAddressTargetVariable Web_IPAddress { get; } = new IPAddressTargetVariable("Web_IPAddress", 0x009);
        public MACAddressTargetVariable Web_MACAddress { get; } = new MACAddressTargetVariable("Web_MACAddress", 0x00D);
        /// <summary>
        /// The floats step by 4: 0x013, 0x017, 0x01B, 0x01F, 0x023, 0x027.
        /// </summary>
        public TargetVariable<float> FlowRateTU { get; } = new TargetVariable<float>("FlowRateTU", 0x013, 4, TargetDataType.Float);
        public TargetVariable<float> FlowRateMS { get; } = new TargetVariable<float>("FlowRateMS", 0x017, 4, TargetDataType.Float);
        public TargetVariable<float> FlowRatePERC { get; } = new TargetVariable<float>("FlowRatePERC", 0x01B, 4, TargetDataType.Float);
        public TargetVariable<float> TemperatureT1 { get; } = new TargetVariable<float>("TemperatureT1", 0x01F, 4, TargetDataType.Float);
        public TargetVariable<float> TemperatureT2 { get; } = new TargetVariable<float>("TemperatureT2", 0x023, 4, TargetDataType.Float);
        public TargetVariable<float> PressureProbe { get; } = new TargetVariable<float>("PressureProbe", 0x027, 4, TargetDataType.Float);
        /// <summary>
        /// Addresses 0x02B to 0x02F hold the three request variables declared further down, so the
        /// live values resume at 0x030. Declaration order does not matter because the constructor
        /// sorts by address.
        /// </summary>
        public TargetVariable<float> BoardTemperature { get; } = new TargetVariable<float>("BoardTemperature", 0x030, 4, TargetDataType.Float);
        /// <summary>
        /// TimeStamp ends at 0x03B, so 0x03C to 0x03F hold no variable. ReadVariables still reads
        /// those bytes, since it reads one unbroken span from 0.
        /// </summary>
        public TargetVariable<float> TotalPositive { get; } = new TargetVariable<float>("TotalPositive", 0x034, 4, TargetDataType.Float);
        /// <summary>The board's clock, in seconds from 2000-01-01.</summary>
        public TargetVariable<uint> TimeStamp { get; } = new TargetVariable<uint>("TimeStamp", 0x038, 4, TargetDataType.UInt32);

        // Requests to the IO board: the board clears a bit when its job is done.
        public WritableUInt16TargetVariable Utility_SysFlags { get; } = new WritableUInt16TargetVariable("Utility_SysFlags", 0x02B);
        /// <summary>
        /// ReadVariables decodes a span only when the board's bytes changed. So it is the board
        /// clearing a requested bit that brings the cleared value back into these fields, while a
        /// bit set here but not yet written stays set.
        /// </summary>
        public WritableUInt16TargetVariable Utility_TaskReset { get; } = new WritableUInt16TargetVariable("Utility_TaskReset", 0x02D);
        public WritableByteTargetVariable Utility_VirtualKeys { get; } = new WritableByteTargetVariable("Utility_VirtualKeys", 0x02F);

        // Settings, in the order of the backup file, then the other settings.
        public WritableByteTargetVariable FlowrateTechUnit { get; } = new WritableByteTargetVariable("FlowrateTechUnit", 0x040, VolumeUnits);
        /// <summary>
        /// The settings start at 0x040. Each address is the previous one plus that variable's
        /// width: 1 after a byte, 2 after a 16-bit value, 4 after a 32-bit value or float, and the
        /// given length after a string.
        /// </summary>
        public WritableByteTargetVariable FlowrateTimeBase { get; } = new WritableByteTargetVariable("FlowrateTimeBase", 0x041, TimeBases);
        public WritableByteTargetVariable AccumulatorsTechUnit { get; } = new WritableByteTargetVariable("AccumulatorsTechUnit", 0x042, VolumeUnits);
        public WritableByteTargetVariable FlowrateNdigit { get; } = new WritableByteTargetVariable("FlowrateNdigit", 0x043);
        public WritableByteTargetVariable AccumulatorNdigit { get; } = new WritableByteTargetVariable("AccumulatorNdigit", 0x044);
        public WritableByteTargetVariable ProcessLogPeriod { get; } = new WritableByteTargetVariable("ProcessLogPeriod", 0x045);
        public WritableByteTargetVariable LowPowerMeasurePeriod { get; } = new WritableByteTargetVariable("LowPowerMeasurePeriod", 0x046);
        public WritableByteTargetVariable ExcitationPause { get; } = new WritableByteTargetVariable("ExcitationPause", 0x047);
        public WritableByteTargetVariable OffsetReg { get; } = new WritableByteTargetVariable("OffsetReg", 0x048);
        /// <summary>
        /// 0x049 + 2 = 0x04B: a 16-bit setting takes two addresses, and MainsLineFrequency follows.
        /// </summary>
        public WritableUInt16TargetVariable AwakeMeasurePeriod { get; } = new WritableUInt16TargetVariable("AwakeMeasurePeriod", 0x049);
        public WritableByteTargetVariable MainsLineFrequency { get; } = new WritableByteTargetVariable("MainsLineFrequency", 0x04B, LineFrequencies);
        public WritableByteTargetVariable AdcGain { get; } = new WritableByteTargetVariable("AdcGain", 0x04C);
        public WritableByteTargetVariable SD24SamplingIndex { get; } = new WritableByteTargetVariable("SD24SamplingIndex", 0x04D);
        public WritableUInt16TargetVariable InputStageStabTime { get; } = new WritableUInt16TargetVariable("InputStageStabTime", 0x04E);
        public WritableUInt16TargetVariable Cutoff { get; } = new WritableUInt16TargetVariable("Cutoff", 0x050);
        public WritableUInt16TargetVariable Damping { get; } = new WritableUInt16TargetVariable("Damping", 0x052);
        public WritableUInt16TargetVariable DampingSlow { get; } = new WritableUInt16TargetVariable("DampingSlow", 0x054);
        public WritableByteTargetVariable Bypass { get; } = new WritableByteTargetVariable("Bypass", 0x056);
        public WritableByteTargetVariable BypassCount { get; } = new WritableByteTargetVariable("BypassCount", 0x057);
        public WritableByteTargetVariable Peakcut { get; } = new WritableByteTargetVariable("Peakcut", 0x058);
        public WritableByteTargetVariable PeakcutCount { get; } = new WritableByteTargetVariable("PeakcutCount", 0x059);
        public WritableByteTargetVariable FlowrateFullscale { get; } = new WritableByteTargetVariable("FlowrateFullscale", 0x05A);
        /// <summary>
        /// Float settings advance the address by 4, here from 0x05B to 0x05F.
        /// </summary>
        public WritableFloatTargetVariable SensorOffset { get; } = new WritableFloatTargetVariable("SensorOffset", 0x05B);
        public WritableFloatTargetVariable KaRatio { get; } = new WritableFloatTargetVariable("KaRatio", 0x05F);
        public WritableUInt16TargetVariable SensorDiameter { get; } = new WritableUInt16TargetVariable("SensorDiameter", 0x063);
        /// <summary>
        /// The last argument is the length the layout leaves: 0x065 + 16 = 0x075, where SensorId
        /// starts.
        /// </summary>
        public WritableStringTargetVariable SensorModel { get; } = new WritableStringTargetVariable("SensorModel", 0x065, 16);
        public WritableStringTargetVariable SensorId { get; } = new WritableStringTargetVariable("SensorId", 0x075, 16);
        public WritableByteTargetVariable SensorIsInsertion { get; } = new WritableByteTargetVariable("SensorIsInsertion", 0x085);
        public WritableFloatTargetVariable Insertion_sA_HI { get; } = new WritableFloatTargetVariable("Insertion_sA_HI", 0x086);
        public WritableFloatTargetVariable Insertion_sA_LO { get; } = new WritableFloatTargetVariable("Insertion_sA_LO", 0x08A);
        public WritableFloatTargetVariable Insertion_sB_HI { get; } = new WritableFloatTargetVariable("Insertion_sB_HI", 0x08E);
        public WritableFloatTargetVariable Insertion_sB_LO { get; } = new WritableFloatTargetVariable("Insertion_sB_LO", 0x092);
        public WritableFloatTargetVariable Insertion_sC_HI { get; } = new WritableFloatTargetVariable("Insertion_sC_HI", 0x096);
        public WritableFloatTargetVariable Insertion_sC_LO { get; } = new WritableFloatTargetVariable("Insertion_sC_LO", 0x09A);
        public WritableFloatTargetVariable Insertion_sD_HI { get; } = new WritableFloatTargetVariable("Insertion_sD_HI", 0x09E);
        public WritableFloatTargetVariable Insertion_sD_LO { get; } = new WritableFloatTargetVariable("Insertion_sD_LO", 0x0A2);
        public WritableFloatTargetVariable Insertion_Interp_Th { get; } = new WritableFloatTargetVariable("Insertion_Interp_Th", 0x0A6);
        public WritableFloatTargetVariable AlignmentCalibrationFactor { get; } = new WritableFloatTargetVariable("AlignmentCalibrationFactor", 0x0AA);
        public WritableFloatTargetVariable AlignmentOffset { get; } = new WritableFloatTargetVariable("AlignmentOffset", 0x0AE);
        /// <summary>
        /// A signed 16-bit setting, taking 0x0B2 and 0x0B3, up to ConverterId at 0x0B4.
        /// </summary>
        public WritableInt16TargetVariable TemperatureOffset { get; } = new WritableInt16TargetVariable("TemperatureOffset", 0x0B2);
        public WritableStringTargetVariable ConverterId { get; } = new WritableStringTargetVariable("ConverterId", 0x0B4, 16);
        /// <summary>
        /// 0x0C4 + 4 = 0x0C8, where DeviceName starts.
        /// </summary>
        public WritableUInt32TargetVariable ConverterSerialNumber { get; } = new WritableUInt32TargetVariable("ConverterSerialNumber", 0x0C4);
        public WritableStringTargetVariable DeviceName { get; } = new WritableStringTargetVariable("DeviceName", 0x0C8, 16);
        public WritableUInt16TargetVariable PulseLength { get; } = new WritableUInt16TargetVariable("PulseLength", 0x0D8);
        public WritableByteTargetVariable PulseOutputTechUnit { get; } = new WritableByteTargetVariable("PulseOutputTechUnit", 0x0DA, VolumeUnits);
        public WritableUInt16TargetVariable PulseOutputVolume { get; } = new WritableUInt16TargetVariable("PulseOutputVolume", 0x0DB);
        public WritableByteTargetVariable CalibrationTemperature { get; } = new WritableByteTargetVariable("CalibrationTemperature", 0x0DD);
        public WritableByteTargetVariable CalibrationVoltage { get; } = new WritableByteTargetVariable("CalibrationVoltage", 0x0DE);
        public WritableStringTargetVariable CalibrationDate { get; } = new WritableStringTargetVariable("CalibrationDate", 0x0DF, 16);
        public WritableStringTargetVariable Manufacturer { get; } = new WritableStringTargetVariable("Manufacturer", 0x0EF, 16);
        /// <summary>
        /// A 32-byte string: 0x0FF + 32 = 0x11F, where EmptyPipeCfg starts.
        /// </summary>
        public WritableStringTargetVariable OtherFeatures { get; } = new WritableStringTargetVariable("OtherFeatures", 0x0FF, 32);
        public WritableByteTargetVariable EmptyPipeCfg { get; } = new WritableByteTargetVariable("EmptyPipeCfg", 0x11F, EmptyPipeConfigurations);
        public WritableUInt16TargetVariable EmptyPipeThreshold { get; } = new WritableUInt16TargetVariable("EmptyPipeThreshold", 0x120);
        public WritableByteTargetVariable EmptyPipeRelease { get; } = new WritableByteTargetVariable("EmptyPipeRelease", 0x122);
        public WritableUInt16TargetVariable EmptyPipeFreq { get; } = new WritableUInt16TargetVariable("EmptyPipeFreq", 0x123);
        public WritableByteTargetVariable EmptyPipeFreqFast { get; } = new WritableByteTargetVariable("EmptyPipeFreqFast", 0x125);
        public WritableByteTargetVariable WaterDetectMeasEnable { get; } = new WritableByteTargetVariable("WaterDetectMeasEnable", 0x126, DisabledEnabled);
        public WritableUInt16TargetVariable WaterDetectMeasThreshold { get; } = new WritableUInt16TargetVariable("WaterDetectMeasThreshold", 0x127);
        public WritableUInt32TargetVariable TotalTimeInLowPower { get; } = new WritableUInt32TargetVariable("TotalTimeInLowPower", 0x129);
        public WritableUInt32TargetVariable TotalMeasuresCount { get; } = new WritableUInt32TargetVariable("TotalMeasuresCount", 0x12D);
        public WritableUInt32TargetVariable TotalTimeAwake { get; } = new WritableUInt32TargetVariable("TotalTimeAwake", 0x131);
        public WritableUInt32TargetVariable TotaluAh { get; } = new WritableUInt32TargetVariable("TotaluAh", 0x135);
        public WritableUInt32TargetVariable LeftuAh { get; } = new WritableUInt32TargetVariable("LeftuAh", 0x139);
        public WritableUInt16TargetVariable BatteryAutosave { get; } = new WritableUInt16TargetVariable("BatteryAutosave", 0x13D);
        public WritableByteTargetVariable PressureOption { get; } = new WritableByteTargetVariable("PressureOption", 0x13F);
        public WritableByteTargetVariable PressureMeasurePeriod { get; } = new WritableByteTargetVariable("PressureMeasurePeriod", 0x140);
        public WritableByteTargetVariable EnergyOption { get; } = new WritableByteTargetVariable("EnergyOption", 0x141);
        public WritableByteTargetVariable TemperatureMeasurePeriod { get; } = new WritableByteTargetVariable("TemperatureMeasurePeriod", 0x142);
        public WritableByteTargetVariable DeltaTempMin { get; } = new WritableByteTargetVariable("DeltaTempMin", 0x143);
        public WritableFloatTargetVariable SpecificHeatCoeffA { get; } = new WritableFloatTargetVariable("SpecificHeatCoeffA", 0x144);
        public WritableFloatTargetVariable SpecificHeatCoeffB { get; } = new WritableFloatTargetVariable("SpecificHeatCoeffB", 0x148);
        public WritableFloatTargetVariable SpecificHeatCoeffC { get; } = new WritableFloatTargetVariable("SpecificHeatCoeffC", 0x14C);
        public WritableFloatTargetVariable SpecificHeatCoeffD { get; } = new WritableFloatTargetVariable("SpecificHeatCoeffD", 0x150);
        public WritableFloatTargetVariable DensityCoeffA { get; } = new WritableFloatTargetVariable("DensityCoeffA", 0x154);
        public WritableFloatTargetVariable DensityCoeffB { get; } = new WritableFloatTargetVariable("DensityCoeffB", 0x158);
        public WritableFloatTargetVariable DensityCoeffC { get; } = new WritableFloatTargetVariable("DensityCoeffC", 0x15C);
        public WritableFloatTargetVariable DensityCoeffD { get; } = new WritableFloatTargetVariable("DensityCoeffD", 0x160);
        public WritableUInt16TargetVariable TimeoutToMain { get; } = new WritableUInt16TargetVariable("TimeoutToMain", 0x164);
        public WritableByteTargetVariable WakeupPoweroff { get; } = new WritableByteTargetVariable("WakeupPoweroff", 0x166, PowerOptions);
        public WritableUInt16TargetVariable PasswordTimeout { get; } = new WritableUInt16TargetVariable("PasswordTimeout", 0x167);
        public WritableUInt32TargetVariable Password { get; } = new WritableUInt32TargetVariable("Password", 0x169);
        public WritableByteTargetVariable GSM_Installed { get; } = new WritableByteTargetVariable("GSM_Installed", 0x16D);
        public WritableByteTargetVariable SpecialVisualization { get; } = new WritableByteTargetVariable("SpecialVisualization", 0x16E, Visualizations);
        public WritableFloatTargetVariable CalLev4mA { get; } = new WritableFloatTargetVariable("CalLev4mA", 0x16F);
        public WritableFloatTargetVariable CalLev20mA { get; } = new WritableFloatTargetVariable("CalLev20mA", 0x173);
        public WritableByteTargetVariable MeasFor420mA { get; } = new WritableByteTargetVariable("MeasFor420mA", 0x177, OutputMeasures);
        public WritableByteTargetVariable EnableRevFlowOn420mA { get; } = new WritableByteTargetVariable("EnableRevFlowOn420mA", 0x178);
        public WritableFloatTargetVariable VelLevFor4mA { get; } = new WritableFloatTargetVariable("VelLevFor4mA", 0x179);
        public WritableFloatTargetVariable VelLevFor20mA { get; } = new WritableFloatTargetVariable("VelLevFor20mA", 0x17D);
        public WritableFloatTargetVariable OutLowerLimit420mA { get; } = new WritableFloatTargetVariable("OutLowerLimit420mA", 0x181);
        public WritableFloatTargetVariable OutUpperLimit420mA { get; } = new WritableFloatTargetVariable("OutUpperLimit420mA", 0x185);
        public WritableByteTargetVariable NegPulseOutMode { get; } = new WritableByteTargetVariable("NegPulseOutMode", 0x189, NegativePulseModes);
        public WritableByteTargetVariable EnableBoard420mA { get; } = new WritableByteTargetVariable("EnableBoard420mA", 0x18A, DisabledEnabled);
        public WritableFloatTargetVariable RevFlowErrVal420mA { get; } = new WritableFloatTargetVariable("RevFlowErrVal420mA", 0x18B);
        public WritableFloatTargetVariable EpipeErrVal420mA { get; } = new WritableFloatTargetVariable("EpipeErrVal420mA", 0x18F);
        public WritableFloatTargetVariable CoilErrVal420mA { get; } = new WritableFloatTargetVariable("CoilErrVal420mA", 0x193);
        public WritableFloatTargetVariable GenErrVal420mA { get; } = new WritableFloatTargetVariable("GenErrVal420mA", 0x197);
        public WritableByteTargetVariable CustomInfoEnable { get; } = new WritableByteTargetVariable("CustomInfoEnable", 0x19B, DisabledEnabled);
        public WritableStringTargetVariable CustomDeviceName { get; } = new WritableStringTargetVariable("CustomDeviceName", 0x19C, 16);
        public WritableStringTargetVariable CustomConvID { get; } = new WritableStringTargetVariable("CustomConvID", 0x1AC, 16);
        public WritableStringTargetVariable CustomSensorModel { get; } = new WritableStringTargetVariable("CustomSensorModel", 0x1BC, 16);
        public WritableStringTargetVariable CustomSensorID { get; } = new WritableStringTargetVariable("CustomSensorID", 0x1CC, 16);
        public WritableByteTargetVariable ProductVariant { get; } = new WritableByteTargetVariable("ProductVariant", 0x1DC);
        public WritableFloatTargetVariable PressProbeCalGain { get; } = new WritableFloatTargetVariable("PressProbeCalGain", 0x1DD);
        public WritableFloatTargetVariable PressProbeCalOffset { get; } = new WritableFloatTargetVariable("PressProbeCalOffset", 0x1E1);
        public WritableByteTargetVariable RS485_DataLenght { get; } = new WritableByteTargetVariable("RS485_DataLenght", 0x1E5);
        public WritableByteTargetVariable RS485_StopBits { get; } = new WritableByteTargetVariable("RS485_StopBits", 0x1E6);
        public WritableByteTargetVariable RS485_Parity { get; } = new WritableByteTargetVariable("RS485_Parity", 0x1E7);
        /// <summary>
        /// 0x1E8 + 4 = 0x1EC, where RS485_DataMode starts.
        /// </summary>
        public WritableUInt32TargetVariable RS485_Baudrate { get; } = new WritableUInt32TargetVariable("RS485_Baudrate", 0x1E8);
        public WritableByteTargetVariable RS485_DataMode { get; } = new WritableByteTargetVariable("RS485_DataMode", 0x1EC);
        public WritableByteTargetVariable RS485_Address { get; } = new WritableByteTargetVariable("RS485_Address", 0x1ED);
        public WritableByteTargetVariable USB_mode { get; } = new WritableByteTargetVariable("USB_mode", 0x1EE);
        public WritableByteTargetVariable uSD_mode { get; } = new WritableByteTargetVariable("uSD_mode", 0x1EF);
        public WritableUInt16TargetVariable uSD_GraphPeriod { get; } = new WritableUInt16TargetVariable("uSD_GraphPeriod", 0x1F0);
        public WritableByteTargetVariable uSD_GraphEnable { get; } = new WritableByteTargetVariable("uSD_GraphEnable", 0x1F2, DisabledEnabled);
        public WritableByteTargetVariable uSD_LogsSave { get; } = new WritableByteTargetVariable("uSD_LogsSave", 0x1F3, DisabledEnabled);
        public WritableByteTargetVariable uSD_EventsSave { get; } = new WritableByteTargetVariable("uSD_EventsSave", 0x1F4, DisabledEnabled);
        public WritableFloatTargetVariable DAC161_OutMin_mA { get; } = new WritableFloatTargetVariable("DAC161_OutMin_mA", 0x1F5);
        public WritableFloatTargetVariable DAC161_OutMax_mA { get; } = new WritableFloatTargetVariable("DAC161_OutMax_mA", 0x1F9);
        public WritableStringTargetVariable GSM_Converter_ID { get; } = new WritableStringTargetVariable("GSM_Converter_ID", 0x1FD, 16);
        public WritableStringTargetVariable GSM_Sensor_ID { get; } = new WritableStringTargetVariable("GSM_Sensor_ID", 0x20D, 16);
        public WritableStringTargetVariable GSM_FTP_username { get; } = new WritableStringTargetVariable("GSM_FTP_username", 0x21D, 32);
        /// <summary>
        /// The highest variable: 0x23D + 32 = 0x25D, or 605, is the span ReadVariables reads. A
        /// variable added later must keep its address below 0x10000, because ReadMemory and
        /// WriteEEPROM send only 16 address bits.
        /// </summary>
        public WritableStringTargetVariable GSM_FTP_password { get; } = new WritableStringTargetVariable("GSM_FTP_password", 0x23D, 32);

        /// <summary>
        /// Every memory-backed property, sorted by address. The last entry sets how far
        /// ReadVariables reads.
        /// </summary>
        private readonly List<IMemoryImage> variables;
        /// <summary>The board's memory as the previous read found it.</summary>
        private byte[] lastRead;

        /// <summary>
        /// Private, so Instance is the only way to obtain one.
        /// </summary>
        private TargetVariablesFields()
        {
            // Property initializers run before this body, so GetValue returns the built variables.
            // BindingFlags.Instance leaves out the static Instance property, so the scan never
            // re-enters its getter, and OfType drops any property whose value is not an
            // IMemoryImage.
            variables = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => p.GetValue(this)).OfType<IMemoryImage>().OrderBy(v => v.Address).ToList();
        }

        /// <summary>
        /// Writes the variable's value to the board and reads it back: true when the board took
        /// it, false when it refused it or did not answer.
        /// </summary>
        public bool WriteEepromVariable(IEEPROMvariable variable)
        {
            // The cast is outside the try, so a variable that is not an IMemoryImage throws
            // InvalidCastException to the caller instead of returning false.
            IMemoryImage image = (IMemoryImage)variable;
            try
            {
                // The board's status is the first byte of the answer.
                byte[] answer = ConnectionManager.Instance.Exchange(WriteEEPROM.Write(image));
                // An empty answer, or any status other than StatusOk, returns false without
                // reading back.
                if (answer.Length == 0 || answer[0] != Message.StatusOk) return false;
                // Reads back the same span, so the result reflects what the board now holds, not
                // what was sent.
                byte[] written = ReadMemory(ConnectionManager.Instance, image.Address, image.Size);
                // Patching the stored previous read means the next ReadVariables finds these bytes
                // unchanged and does not decode them again. Before the first full read, lastRead
                // is null and nothing is patched.
                if (lastRead != null) written.CopyTo(lastRead, (int)image.Address);
                // True only if the board holds exactly the encoded bytes; a write the board
                // accepted but stored differently returns false.
                return written.SequenceEqual(image.Encode());
            }
            catch (Exception)
            {
                // This also covers the refusal thrown by ReadMemory and any failure thrown by
                // Exchange.
                return false;
            }
        }

        /// <summary>The connection check: reads the firmware version and revision.</summary>
        internal void ReadConnection(ConnectionManager manager)
        {
            // FwVersion is at 0x000, so this reads bytes 0 and 1; lastRead is left untouched, and
            // ReadVariables still compares against its own previous read.
            byte[] memory = ReadMemory(manager, FwVersion.Address, 2);
            // Decoding and the notices run inside manager.Apply, in the same way as in
            // ReadVariables.
            manager.Apply(() =>
            {
                // Both values are decoded before either notice is raised; the bool that Decode
                // returns decides whether its notice follows.
                bool version = FwVersion.Decode(memory, 0), revision = FwRevision.Decode(memory, 1);
                if (version) FwVersion.NotifyChanged();
                if (revision) FwRevision.NotifyChanged();
            });
        }

        /// <summary>Reads every variable from the board.</summary>
        internal void ReadVariables(ConnectionManager manager)
        {
            // The sorted list's last entry ends the highest span; the list holds the many
            // properties above, so it is not empty.
            IMemoryImage last = variables[variables.Count - 1];
            // With the current map: 0x23D + 32 = 605 bytes.
            int size = (int)last.Address + last.Size;
            byte[] memory = new byte[size];
            // For 605 bytes, the reads start at 0, 200, 400 and 600.
            for (int at = 0; at < size; at += ReadBlock)
            {
                // The last read asks only for what remains: 605 - 600 = 5 bytes.
                byte[] block = ReadMemory(manager, (uint)at, Math.Min(ReadBlock, size - at));
                // ReadMemory returns exactly the requested count, so each block fits. A failed
                // read throws out of this method before Apply, which leaves the fields and
                // lastRead unchanged.
                block.CopyTo(memory, at);
            }
            manager.Apply(() =>
            {
                // A variable takes the board's value only when the board's bytes changed since the
                // previous read, so an edit not yet written stays; all values are in place before
                // any change is reported.
                List<IMemoryImage> changed = variables
                    .Where(v => lastRead == null || !memory.Skip((int)v.Address).Take(v.Size).SequenceEqual(lastRead.Skip((int)v.Address).Take(v.Size)))
                    .Where(v => v.Decode(memory, (int)v.Address)).ToList();
                // ToList above evaluates the query against the old lastRead. Moving this
                // assignment before it would compare memory with itself, and nothing would be
                // decoded.
                lastRead = memory;
                // Handlers run after lastRead is updated and every changed value is decoded, so
                // each handler sees the whole new set.
                changed.ForEach(v => v.NotifyChanged());
            });
        }

        /// <summary>
        /// Sends the address and size as two bytes each, low byte first. For example, address 0x190
        /// and size 200 give 0x90, 0x01, 0xC8, 0x00.
        /// </summary>
        private static byte[] ReadMemory(ConnectionManager manager, uint address, int size)
        {
            byte[] answer = manager.Exchange(new Message(Message.ReadMemory, new[] { (byte)address, (byte)(address >> 8), (byte)size, (byte)(size >> 8) }));
            // The answer must be one status byte plus exactly size data bytes; an answer that is
            // too short or too long, or has a bad status, throws.
            if (answer.Length != size + 1 || answer[0] != Message.StatusOk)
                throw new InvalidOperationException("The board refused the read");
            // Drops the status byte, leaving exactly size data bytes in address order.
            return answer.Skip(1).ToArray();
        }
    }
}
