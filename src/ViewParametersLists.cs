/*
 * Gathers the device's writable parameters into named groups, each an ObservableCollection of
 * ITargetWritable items taken from the shared TargetVariablesFields singleton. Each group property
 * builds its collection on its first get, caches it in its own field, and returns that same
 * instance on every later get. The constructor reads the firmware revision and version before any
 * group is built. Fields and ActiveSkin pass through the two singletons, so bound code can reach
 * any single parameter or the skin as well as the grouped lists.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;

using Garvavan.Protocols.StdCommands;

namespace MC406_user_interface
{
    /// <summary>
    /// One instance holds one set of group caches, so two instances each build their own
    /// collections, filled with items read from the same singleton.
    /// </summary>
    public class ViewParametersLists : ObservableObject
    {
        /// <summary>
        /// Every field below stays null until its property is first read. It then keeps that
        /// collection for the life of this object, and nothing here ever resets it to null.
        /// </summary>
        private ObservableCollection<ITargetWritable> _flowrateMeasOption;
        private ObservableCollection<ITargetWritable> _visualizationOption;
        private ObservableCollection<ITargetWritable> _flowMeasAcquisitionSetup;
        private ObservableCollection<ITargetWritable> _flowMeasConditioning;
        private ObservableCollection<ITargetWritable> _sensor;
        private ObservableCollection<ITargetWritable> _converter;
        private ObservableCollection<ITargetWritable> _pulseOutput;
        private ObservableCollection<ITargetWritable> _calibration;
        private ObservableCollection<ITargetWritable> _emptyPipeDetection;
        private ObservableCollection<ITargetWritable> _batteryEnergy;
        private ObservableCollection<ITargetWritable> _pressureMeasure;
        private ObservableCollection<ITargetWritable> _temperatureAndEnergyMeter;
        private ObservableCollection<ITargetWritable> _timeoutAndPassword;
        private ObservableCollection<ITargetWritable> _productVariant;
        private ObservableCollection<ITargetWritable> _out420mA;
        private ObservableCollection<ITargetWritable> _customization;

        /// <summary>
        /// The strings a and b are never used. Only the act of reading ValAsString on the two
        /// firmware items matters. It runs once per instance, before any group list can be
        /// requested.
        /// </summary>
        public ViewParametersLists()
        {
            // pour forcer le calcul
            string a = TargetVariablesFields.Instance.FwRevision.ValAsString;
            string b = TargetVariablesFields.Instance.FwVersion.ValAsString;
        }
        /// <summary>
        /// Returns the singleton on each get and stores no reference of its own, so it always
        /// reflects whatever TargetVariablesFields.Instance currently is.
        /// </summary>
        public TargetVariablesFields Fields
        {
            get { return TargetVariablesFields.Instance; }
        }

        /// <summary>
        /// Like Fields, this fetches Skin.Instance on every get and keeps nothing in this class.
        /// </summary>
        public Skin ActiveSkin
        {
            get { return Skin.Instance; }
        }

        /// <summary>
        /// This is the lazy pattern that every group property below repeats. On the first get the
        /// field is null, so a new collection is filled and stored, and later gets skip the block
        /// and return the stored list. The items are read from the singleton only once, so the list
        /// keeps whatever objects those properties returned at that moment. The order of the Add
        /// calls fixes the order of the items, here six of them.
        /// </summary>
        public ObservableCollection<ITargetWritable> FlowrateMeasOption
        {
            get
            {
                if (_flowrateMeasOption == null)
                {
                    _flowrateMeasOption = new ObservableCollection<ITargetWritable>();
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.FlowrateTechUnit);
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.FlowrateTimeBase);
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.AccumulatorsTechUnit);
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.FlowrateNdigit);
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.AccumulatorNdigit);
                    _flowrateMeasOption.Add(TargetVariablesFields.Instance.ProcessLogPeriod);
                }
                return _flowrateMeasOption;
            }
        }
        /// <summary>
        /// A group with a single entry. It is still a collection, so it can be handled the same way
        /// as the larger groups.
        /// </summary>
        public ObservableCollection<ITargetWritable> VisualizationOption
        {
            get
            {
                if (_visualizationOption == null)
                {
                    _visualizationOption = new ObservableCollection<ITargetWritable>();
                    _visualizationOption.Add(TargetVariablesFields.Instance.SpecialVisualization);
                }
                return _visualizationOption;
            }
        }
        /// <summary>
        /// Eight acquisition items, added in the order they will appear in the collection.
        /// </summary>
        public ObservableCollection<ITargetWritable> FlowMeasAcquisitionSetup
        {
            get
            {
                if (_flowMeasAcquisitionSetup == null)
                {
                    _flowMeasAcquisitionSetup = new ObservableCollection<ITargetWritable>();
                    _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.LowPowerMeasurePeriod);
                     _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.ExcitationPause);
                     _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.OffsetReg);
                    _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.AwakeMeasurePeriod);
                   _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.MainsLineFrequency);
                  _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.AdcGain);
                  _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.SD24SamplingIndex);
                  _flowMeasAcquisitionSetup.Add(TargetVariablesFields.Instance.InputStageStabTime);
                }
                return _flowMeasAcquisitionSetup;
            }
        }
        /// <summary>
        /// Eight conditioning items. Each value and its count companion are added next to each
        /// other, first Bypass and BypassCount, then Peakcut and PeakcutCount, so the pairs stay
        /// adjacent in the list.
        /// </summary>
        public ObservableCollection<ITargetWritable> FlowMeasConditioning
        {
            get
            {
                if (_flowMeasConditioning == null)
                {
                    _flowMeasConditioning = new ObservableCollection<ITargetWritable>();
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.Cutoff);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.Damping);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.DampingSlow);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.Bypass);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.BypassCount);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.Peakcut);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.PeakcutCount);
                    _flowMeasConditioning.Add(TargetVariablesFields.Instance.FlowrateFullscale);
                }
                return _flowMeasConditioning;
            }
        }
        /// <summary>
        /// Fifteen items. After the general sensor entries come the four insertion LO values, then
        /// the four HI values, then the interpolation threshold. The LO and HI groups follow the
        /// same A-to-D order.
        /// </summary>
        public ObservableCollection<ITargetWritable> Sensor
        {
            get
            {
                if (_sensor == null)
                {
                    _sensor = new ObservableCollection<ITargetWritable>();
                    _sensor.Add(TargetVariablesFields.Instance.SensorOffset);
                    _sensor.Add(TargetVariablesFields.Instance.KaRatio);
                    _sensor.Add(TargetVariablesFields.Instance.SensorDiameter);
                    _sensor.Add(TargetVariablesFields.Instance.SensorModel);
                    _sensor.Add(TargetVariablesFields.Instance.SensorId);
                    _sensor.Add(TargetVariablesFields.Instance.SensorIsInsertion);
                    _sensor.Add(TargetVariablesFields.Instance.Insertion_sA_LO);
                    _sensor.Add(TargetVariablesFields.Instance.Insertion_sB_LO);
                    _sensor.Add(TargetVariablesFields.Instance.Insertion_sC_LO);
                    _sensor.Add(TargetVariablesFields.Instance.Insertion_sD_LO);
                    _sensor.Add(TargetVariablesFields.Instance.Insertion_sA_HI);
                    _sensor.Add(TargetVariablesFields.Instance.Insertion_sB_HI);
                    _sensor.Add(TargetVariablesFields.Instance.Insertion_sC_HI);
                    _sensor.Add(TargetVariablesFields.Instance.Insertion_sD_HI);
                    _sensor.Add(TargetVariablesFields.Instance.Insertion_Interp_Th);
                }
                return _sensor;
            }
        }
        /// <summary>
        /// Six converter items: the alignment and temperature corrections, followed by the identity
        /// fields.
        /// </summary>
        public ObservableCollection<ITargetWritable> Converter
        {
            get
            {
                if (_converter == null)
                {
                    _converter = new ObservableCollection<ITargetWritable>();
                    _converter.Add(TargetVariablesFields.Instance.AlignmentCalibrationFactor);
                    _converter.Add(TargetVariablesFields.Instance.AlignmentOffset);
                    _converter.Add(TargetVariablesFields.Instance.TemperatureOffset);
                    _converter.Add(TargetVariablesFields.Instance.ConverterId);
                    _converter.Add(TargetVariablesFields.Instance.ConverterSerialNumber);
                    _converter.Add(TargetVariablesFields.Instance.DeviceName);
                }
                return _converter;
            }
        }
        /// <summary>
        /// Four pulse output items.
        /// </summary>
        public ObservableCollection<ITargetWritable> PulseOutput
        {
            get
            {
                if (_pulseOutput == null)
                {
                    _pulseOutput = new ObservableCollection<ITargetWritable>();
                    _pulseOutput.Add(TargetVariablesFields.Instance.PulseLength);
                    _pulseOutput.Add(TargetVariablesFields.Instance.PulseOutputTechUnit);
                    _pulseOutput.Add(TargetVariablesFields.Instance.PulseOutputVolume);
                    _pulseOutput.Add(TargetVariablesFields.Instance.NegPulseOutMode);
                }
                return _pulseOutput;
            }
        }
        /// <summary>
        /// Five calibration items, covering the calibration conditions and the manufacturing
        /// details.
        /// </summary>
        public ObservableCollection<ITargetWritable> Calibration
        {
            get
            {
                if (_calibration == null)
                {
                    _calibration = new ObservableCollection<ITargetWritable>();
                    _calibration.Add(TargetVariablesFields.Instance.CalibrationTemperature);
                    _calibration.Add(TargetVariablesFields.Instance.CalibrationVoltage);
                    _calibration.Add(TargetVariablesFields.Instance.CalibrationDate);
                    _calibration.Add(TargetVariablesFields.Instance.Manufacturer);
                    _calibration.Add(TargetVariablesFields.Instance.OtherFeatures);
                }
                return _calibration;
            }
        }
        /// <summary>
        /// Seven items. The five empty-pipe settings come first, and the two water-detection
        /// settings follow them.
        /// </summary>
        public ObservableCollection<ITargetWritable> EmptyPipeDetection
        {
            get
            {
                if (_emptyPipeDetection == null)
                {
                    _emptyPipeDetection = new ObservableCollection<ITargetWritable>();
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.EmptyPipeCfg);
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.EmptyPipeThreshold);
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.EmptyPipeRelease);
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.EmptyPipeFreq);
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.EmptyPipeFreqFast);
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.WaterDetectMeasEnable);
                    _emptyPipeDetection.Add(TargetVariablesFields.Instance.WaterDetectMeasThreshold);
                }
                return _emptyPipeDetection;
            }
        }
        /// <summary>
        /// No items are ever added, so this always returns an empty collection. It is never null,
        /// which lets code that walks all the groups treat it like any other.
        /// </summary>
        public ObservableCollection<ITargetWritable> BatteryEnergy
        {
            get
            {
                if (_batteryEnergy == null)
                {
                    _batteryEnergy = new ObservableCollection<ITargetWritable>();
                }
                return _batteryEnergy;
            }
        }
        /// <summary>
        /// Four pressure items. The option and the period come first, then the probe gain and
        /// offset.
        /// </summary>
        public ObservableCollection<ITargetWritable> PressureMeasure
        {
            get
            {
                if (_pressureMeasure == null)
                {
                    _pressureMeasure = new ObservableCollection<ITargetWritable>();
                    _pressureMeasure.Add(TargetVariablesFields.Instance.PressureOption);
                    _pressureMeasure.Add(TargetVariablesFields.Instance.PressureMeasurePeriod);

                    _pressureMeasure.Add(TargetVariablesFields.Instance.PressProbeCalGain);
                    _pressureMeasure.Add(TargetVariablesFields.Instance.PressProbeCalOffset);
                   
                }
                return _pressureMeasure;
            }
        }
        /// <summary>
        /// Eleven items. The option, the period and the minimum delta come first, then the four
        /// specific-heat coefficients A to D, then the four density coefficients A to D.
        /// </summary>
        public ObservableCollection<ITargetWritable> TemperatureAndEnergyMeter
        {
            get
            {
                if (_temperatureAndEnergyMeter == null)
                {
                    _temperatureAndEnergyMeter = new ObservableCollection<ITargetWritable>();
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.EnergyOption);
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.TemperatureMeasurePeriod);
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.DeltaTempMin);

                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.SpecificHeatCoeffA);
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.SpecificHeatCoeffB);
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.SpecificHeatCoeffC);
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.SpecificHeatCoeffD);
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.DensityCoeffA);
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.DensityCoeffB);
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.DensityCoeffC);
                    _temperatureAndEnergyMeter.Add(TargetVariablesFields.Instance.DensityCoeffD); 

                }
                return _temperatureAndEnergyMeter;
            }
        }
        /// <summary>
        /// Four items. The two timeout and power settings are followed by the password timeout and
        /// the password.
        /// </summary>
        public ObservableCollection<ITargetWritable> TimeoutAndPassword
        {
            get
            {
                if (_timeoutAndPassword == null)
                {
                    _timeoutAndPassword = new ObservableCollection<ITargetWritable>();
                    _timeoutAndPassword.Add(TargetVariablesFields.Instance.TimeoutToMain);
                    _timeoutAndPassword.Add(TargetVariablesFields.Instance.WakeupPoweroff);
                    _timeoutAndPassword.Add(TargetVariablesFields.Instance.PasswordTimeout);
                    _timeoutAndPassword.Add(TargetVariablesFields.Instance.Password);
                }
                return _timeoutAndPassword;
            }
        }
        /// <summary>
        /// Holds one item: the ProductVariant parameter of the singleton, which shares its name
        /// with this property.
        /// </summary>
        public ObservableCollection<ITargetWritable> ProductVariant
        {
            get
            {
                if (_productVariant == null)
                {
                    _productVariant = new ObservableCollection<ITargetWritable>();
                    _productVariant.Add(TargetVariablesFields.Instance.ProductVariant);
                }
                return _productVariant;
            }
        }
        /// <summary>
        /// Thirteen 4-20 mA items, in this order: the enable flag, the two calibration levels, the
        /// measure selection, the reverse-flow enable, the two velocity levels, the four error
        /// values and the two output limits.
        /// </summary>
        public ObservableCollection<ITargetWritable> Out420mA
        {
            get
            {
                if (_out420mA == null)
                {
                    _out420mA = new ObservableCollection<ITargetWritable>();
                    _out420mA.Add(TargetVariablesFields.Instance.EnableBoard420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.CalLev4mA);
                    _out420mA.Add(TargetVariablesFields.Instance.CalLev20mA);
                    _out420mA.Add(TargetVariablesFields.Instance.MeasFor420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.EnableRevFlowOn420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.VelLevFor4mA);
                    _out420mA.Add(TargetVariablesFields.Instance.VelLevFor20mA);
                    _out420mA.Add(TargetVariablesFields.Instance.RevFlowErrVal420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.EpipeErrVal420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.CoilErrVal420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.GenErrVal420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.OutLowerLimit420mA);
                    _out420mA.Add(TargetVariablesFields.Instance.OutUpperLimit420mA);
                }
                return _out420mA;
            }
        }
        /// <summary>
        /// Five customization items. The enable flag comes first, ahead of the four custom identity
        /// fields.
        /// </summary>
        public ObservableCollection<ITargetWritable> Customization
        {
            get
            {
                if (_customization == null)
                {
                    _customization = new ObservableCollection<ITargetWritable>();
                    _customization.Add(TargetVariablesFields.Instance.CustomInfoEnable);
                    _customization.Add(TargetVariablesFields.Instance.CustomDeviceName);
                    _customization.Add(TargetVariablesFields.Instance.CustomConvID);
                    _customization.Add(TargetVariablesFields.Instance.CustomSensorModel);
                    _customization.Add(TargetVariablesFields.Instance.CustomSensorID);

                }
                return _customization;
            }
        }

    }
}
