/*
 * Maps stator-monitoring signal type IDs to the private GITSignal fields of this class, fills
 * those fields from the stator function block's CDS input and output signals, and exposes each
 * signal as a typed reading. IntializeTypeData builds signalsTable, a lookup from type ID to the
 * FieldInfo of the field that receives that signal. It has to run before InitializeSignals, which
 * reads the table. InitializeSignals wraps every matching CDS signal in a GITSignal, writes it
 * into its field by reflection, and records in anySignalConnected whether any output target is
 * connected. It then passes the wrapped signals to PrepareSignalsForMonitoring. Each reading
 * property returns the live SignalValue when there is one and otherwise converts the descriptor's
 * DefaultValue, so its field must have been filled first.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Reflection;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.TypeData;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    /// <summary>
    /// Represents the signals related to Stator Monitoring.
    /// </summary>
    public class StatorMonitoringDispatcherHelper : MonitoringDispatcherHelperBase
    {
        /// <summary>
        /// Hash table used to store the Signal Names and its corresponding Signal's field info.
        /// </summary>
        Hashtable signalsTable;

        /// <summary>
        /// Represents the input signals
        /// </summary>
        ISignal[] inputCDSSignals;

        /// <summary>
        /// Represents the output signal.
        /// </summary>
        ISignal[] outputCDSSignals;

        /// <summary>
        /// Represents whether any signal is connected.
        /// </summary>
        bool anySignalConnected = false;

        /// <summary>
        /// Signal monitoring the Selected Impedance.
        /// </summary>
        GITSignal selectedRefImpedanceSignal;

        /// <summary>
        /// Signal monitoring the Real Part of Reference Impedance.
        /// </summary>
        GITSignal referenceImpedanceRealSignal;

        /// <summary>
        /// Signal monitoring the Imaginary Part of Reference Impedance.
        /// </summary>
        GITSignal referenceImpedanceImaginarySignal;

        /// <summary>
        /// Signal monitoring the Trip Status.
        /// </summary>
        GITSignal tripSignal;

        /// <summary>
        /// Signal monitoring the Alarm.
        /// </summary>
        GITSignal alarmSignal;

        /// <summary>
        /// Signal monitoring the Error.
        /// </summary>
        GITSignal errorSignal;

        /// <summary>
        /// Signal monitoring the Error Status.
        /// </summary>
        GITSignal errorStatusSignal;

        /// <summary>
        /// Signal monitoring the impedance measured (Real Part).
        /// </summary>
        GITSignal measuredImpedanceRealSignal;

        /// <summary>
        /// Signal monitoring the impedance measured (Imginary Part).
        /// </summary>
        GITSignal measuredImpedanceImaginarySignal;

        /// <summary>
        /// Signal monitoring the impedance average (Real Part).
        /// </summary>
        GITSignal measuredAvgImpedanceRealSignal;

        /// <summary>
        /// Signal monitoring the impedance average (Imginary Part).
        /// </summary>
        GITSignal measuredAvgImpedanceImaginarySignal;

        /// <summary>
        /// Signal monitoring the Deviation Value.
        /// </summary>
        GITSignal deviationSignal;

        /// <summary>
        /// Signal monitoring for calculated Voltage amplitude.
        /// </summary>
        GITSignal calculatedVoltageAmplitudeSignal;

        /// <summary>
        /// Signal monitoring for calculated Voltage angle.
        /// </summary>
        GITSignal calculatedVoltageAngleSignal;

        /// <summary>
        /// Signal monitoring for calculated Voltage frequency.
        /// </summary>
        GITSignal calculatedVoltageFrequencySignal;

        /// <summary>
        /// Signal monitoring for calculated Current amplitude.
        /// </summary>
        GITSignal calculatedCurrentAmplitudeSignal;

        /// <summary>
        /// Signal monitoring for calculated Current angle.
        /// </summary>
        GITSignal calculatedCurrentAngleSignal;

        /// <summary>
        /// Signal monitoring for calculated Current frequency.
        /// </summary>
        GITSignal calculatedCurrentFrequencySignal;

        /// <summary>
        /// Signal monitoring for peak to peak amplitude of voltage.
        /// </summary>
        GITSignal peakToPeakVoltageAmpSignal;

        /// <summary>
        /// Signal monitoring for peak to peak amplitude of current.
        /// </summary>
        GITSignal peakToPeakCurrentAmpSignal;

        /// <summary>
        /// Signal monitoring for average amplitude of voltage.
        /// </summary>
        GITSignal rmsVoltageAmpSignal;

        /// <summary>
        /// Signal monitoring for average amplitude of current.
        /// </summary>
        GITSignal rmsCurrentAmpSignal;

        /// <summary>
        /// Signal monitoring for Behaviour.
        /// </summary>
        GITSignal behaviourParameterSignal;

        /// <summary>
        /// Holds the type data last passed to IntializeTypeData.
        /// </summary>
        IGITTypeData typeData;

        #region Properties
        /// <summary>
        /// Represents the selected Reference Impedance Number.
        /// </summary>
        public GITSignal SelectedRefImpedanceSignal
        {
            // Besides this setter, InitializeSignals writes the backing field directly through
            // reflection, so a value assigned here is replaced if InitializeSignals later wraps a
            // signal with this field's type ID.
            get { return selectedRefImpedanceSignal; }
            set { selectedRefImpedanceSignal = value; }
        }

        /// <summary>
        /// Represents the Real Part of Reference Impedance.
        /// </summary>
        public GITSignal ReferenceImpedanceRealSignal
        {
            get { return referenceImpedanceRealSignal; }
            set { referenceImpedanceRealSignal = value; }
        }

        /// <summary>
        /// Represents the Imaginary Part of Reference Impedance.
        /// </summary>
        public GITSignal ReferenceImpedanceImaginarySignal
        {
            get { return referenceImpedanceImaginarySignal; }
            set { referenceImpedanceImaginarySignal = value; }
        }

        /// <summary>
        /// Represents the available Trip Signal.
        /// </summary>
        public GITSignal TripSignal
        {
            get { return tripSignal; }
            set { tripSignal = value; }
        }

        /// <summary>
        /// Represents the Alarm Signal.
        /// </summary>
        public GITSignal AlarmSignal
        {
            get { return alarmSignal; }
            set { alarmSignal = value; }
        }

        /// <summary>
        /// Represents the Error Signal.
        /// </summary>
        public GITSignal ErrorSignal
        {
            get { return errorSignal; }
            set { errorSignal = value; }
        }

        /// <summary>
        /// Represents the Error Status Signal.
        /// </summary>
        public GITSignal ErrorStatusSignal
        {
            get { return errorStatusSignal; }
            set { errorStatusSignal = value; }
        }

        /// <summary>
        /// Represents the Measured Impedance Signal (Real Part).
        /// </summary>
        public GITSignal MeasuredImpedanceRealSignal
        {
            get { return measuredImpedanceRealSignal; }
            set { measuredImpedanceRealSignal = value; }
        }

        /// <summary>
        /// Represents the Measured Impedance Signal (Imaginary Part).
        /// </summary>
        public GITSignal MeasuredImpedanceImaginarySignal
        {
            get { return measuredImpedanceImaginarySignal; }
            set { measuredImpedanceImaginarySignal = value; }
        }

        /// <summary>
        /// Represents the Average Measured Impedance Signal (Real Part).
        /// </summary>
        public GITSignal MeasuredAvgImpedanceRealSignal
        {
            get { return measuredAvgImpedanceRealSignal; }
            set { measuredAvgImpedanceRealSignal = value; }
        }

        /// <summary>
        /// Represents the Average Measured Impedance Signal (Imaginary Part).
        /// </summary>
        public GITSignal MeasuredAvgImpedanceImaginarySignal
        {
            get { return measuredAvgImpedanceImaginarySignal; }
            set { measuredAvgImpedanceImaginarySignal = value; }
        }

        /// <summary>
        /// Represents the Standard Deviation Impedance
        /// </summary>
        public GITSignal DeviationSignal
        {
            get { return deviationSignal; }
            set { deviationSignal = value; }
        }

        /// <summary>
        /// Represents the calculated voltage amplitude signal.
        /// </summary>
        public GITSignal CalculatedVoltageAmplitudeSignal
        {
            get { return calculatedVoltageAmplitudeSignal; }
            set { calculatedVoltageAmplitudeSignal = value; }
        }

        /// <summary>
        /// Represents the calculated voltage angle signal.
        /// </summary>
        public GITSignal CalculatedVoltageAngleSignal
        {
            get { return calculatedVoltageAngleSignal; }
            set { calculatedVoltageAngleSignal = value; }
        }

        /// <summary>
        /// Represents the calculated voltage frequency signal.
        /// </summary>
        public GITSignal CalculatedVoltageFrequencySignal
        {
            get { return calculatedVoltageFrequencySignal; }
            set { calculatedVoltageFrequencySignal = value; }
        }

        /// <summary>
        /// Represents the calculated current amplitude signal.
        /// </summary>
        public GITSignal CalculatedCurrentAmplitudeSignal
        {
            get { return calculatedCurrentAmplitudeSignal; }
            set { calculatedCurrentAmplitudeSignal = value; }
        }

        /// <summary>
        /// Represents the calculated current angle signal.
        /// </summary>
        public GITSignal CalculatedCurrentAngleSignal
        {
            get { return calculatedCurrentAngleSignal; }
            set { calculatedCurrentAngleSignal = value; }
        }

        /// <summary>
        /// Represents the calculated current frequency signal.
        /// </summary>
        public GITSignal CalculatedCurrentFrequencySignal
        {
            get { return calculatedCurrentFrequencySignal; }
            set { calculatedCurrentFrequencySignal = value; }
        }

        /// <summary>
        /// Represents the peak to peak voltage amplitude signal.
        /// </summary>
        public GITSignal PeakToPeakVoltageAmpSignal
        {
            get { return peakToPeakVoltageAmpSignal; }
            set { peakToPeakVoltageAmpSignal = value; }
        }

        /// <summary>
        /// Represents the peak to peak current amplitude signal.
        /// </summary>
        public GITSignal PeakToPeakCurrentAmpSignal
        {
            get { return peakToPeakCurrentAmpSignal; }
            set { peakToPeakCurrentAmpSignal = value; }
        }

        /// <summary>
        /// Represents the rms voltage amplitude signal.
        /// </summary>
        public GITSignal RmsVoltageAmpSignal
        {
            get { return rmsVoltageAmpSignal; }
            set { rmsVoltageAmpSignal = value; }
        }

        /// <summary>
        /// Represents the rms current amplitude signal.
        /// </summary>
        public GITSignal RmsCurrentAmpSignal
        {
            get { return rmsCurrentAmpSignal; }
            set { rmsCurrentAmpSignal = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fills the hastable with the signal names(TypeData) as keys
        /// and corresponding signal fields as values.
        /// </summary>
        /// <param name="typeData"></param>
        protected override void IntializeTypeData(IGITTypeData typeData)
        {
            this.typeData = typeData;

            // Each call replaces any earlier table with a new one. Hashtable.Add throws
            // ArgumentException if two type-data properties yield the same ID and
            // ArgumentNullException if one is null, so every ID used here must be distinct and
            // set. The keys must compare equal to the TypeObjectId values that InitializeSignals
            // looks up.
            signalsTable = new Hashtable();
            // Each value is found by the field's name as a string. Renaming a field without
            // updating its string leaves null here, and InitializeSignals then throws
            // NullReferenceException when it calls SetValue for that signal. GetType() gives the
            // runtime type, and reflection does not return private fields declared on a base
            // class, so the lookup relies on the instance being of this exact class.
            signalsTable.Add(typeData.RefImpedanceSelectionOutputStator, GetType().GetField("selectedRefImpedanceSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.RefImpedanceRealPartStator, GetType().GetField("referenceImpedanceRealSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.RefImpedanceImaginaryPartStator, GetType().GetField("referenceImpedanceImaginarySignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.TripStator, GetType().GetField("tripSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.AlarmStator, GetType().GetField("alarmSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.ErrorStator, GetType().GetField("errorSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            // The key property ErrorStausStator is paired with errorStatusSignal, and the
            // ErrorStator key above is paired with errorSignal. The Error and ErrorStatus readings
            // below read these two fields the other way round: Error reads errorStatusSignal and
            // ErrorStatus reads errorSignal.
            signalsTable.Add(typeData.ErrorStausStator, GetType().GetField("errorStatusSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.ImpedanceRealStator, GetType().GetField("measuredImpedanceRealSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.ImpedaceImaginaryStator, GetType().GetField("measuredImpedanceImaginarySignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.AverageImpedanceRealStator, GetType().GetField("measuredAvgImpedanceRealSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.AverageImpedaceImaginaryStator, GetType().GetField("measuredAvgImpedanceImaginarySignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.StdDeviationImpedanceStator, GetType().GetField("deviationSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.CalcVoltageAmplitudeStator, GetType().GetField("calculatedVoltageAmplitudeSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.CalcVoltageAngleStator, GetType().GetField("calculatedVoltageAngleSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.CalcVoltageFreqStator, GetType().GetField("calculatedVoltageFrequencySignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.CalcCurrentAmplitudeStator, GetType().GetField("calculatedCurrentAmplitudeSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.CalcCurrentAngleStator, GetType().GetField("calculatedCurrentAngleSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.CalcCurrentFreqStator, GetType().GetField("calculatedCurrentFrequencySignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.PeakToPeakVoltageAmplitudeStator, GetType().GetField("peakToPeakVoltageAmpSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.PeakToPeakCurrentAmplitudeStator, GetType().GetField("peakToPeakCurrentAmpSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.RmsVoltageStator, GetType().GetField("rmsVoltageAmpSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            signalsTable.Add(typeData.RmsCurrentStator, GetType().GetField("rmsCurrentAmpSignal", BindingFlags.Instance | BindingFlags.NonPublic));
            // All 23 GITSignal fields of this class now have an entry. This includes
            // behaviourParameterSignal, which has no public property and is read only by
            // BehaviourParameterValue.
            signalsTable.Add(typeData.BehaviourParameterStator, GetType().GetField("behaviourParameterSignal", BindingFlags.Instance | BindingFlags.NonPublic));
        }

        /// <summary>
        /// Initializes the Signals.
        /// </summary>
        public override void InitializeSignals()
        {
            // The work runs only while both arrays are still null. Once they are assigned below,
            // later calls do nothing, so the wrapped signals and the connection flag are not
            // rebuilt. signalsTable must already exist, or the ContainsKey calls throw.
            if (inputCDSSignals == null && outputCDSSignals == null)
            {
                // cDSHelper and selectedNSO come from the base class. The cast needs the factory's
                // helper to be a CDSHelper and throws InvalidCastException otherwise.
                cDSHelper = (CDSHelper)DataAccessFactory.GetDataAccessFactory(selectedNSO).GetCDSHelper();
                // Both arrays are iterated without a null check, so the helper must return an
                // array, empty if the block has no signals.
                inputCDSSignals = cDSHelper.GetInputSignals(FunctionBlock.Stator);
                outputCDSSignals = cDSHelper.GetOutputSignals(FunctionBlock.Stator);
                List<GITSignal> listGITInputSignals = new List<GITSignal>();
                List<GITSignal> listGITOutputSignals = new List<GITSignal>();
                // Nothing in this method adds to this list, so PrepareSignalsForMonitoring
                // receives an empty power-signal array.
                List<GITSignal> listPowerSignals = new List<GITSignal>();

                foreach (ISignal signal in inputCDSSignals)
                {
                    // Signals whose type ID has no entry are skipped: no field is set and they are
                    // not passed on for monitoring.
                    if (signalsTable.ContainsKey(signal.GetTypeDescriptor().TypeObjectId))
                    {
                        FieldInfo field = (FieldInfo)signalsTable[signal.GetTypeDescriptor().TypeObjectId];
                        // The wrapper keeps the owning block, the type ID, the CDS object name and
                        // the raw CDS signal. When no live value exists, the reading properties
                        // use CdsSignal to reach its descriptor's DefaultValue.
                        GITSignal gitSignal = new GITSignal();
                        gitSignal.ParentBlock = cDSHelper.ParentBlock;
                        gitSignal.TypeID = signal.GetTypeDescriptor().TypeObjectId;
                        gitSignal.Name = ((ICDSObject)signal).Name;
                        gitSignal.CdsSignal = signal;
                        // Writes the wrapper into the mapped private field of this instance, which
                        // is the field the properties read. If two input signals share a type ID,
                        // the later one overwrites the field while both stay in the list.
                        field.SetValue(this, gitSignal);
                        listGITInputSignals.Add(gitSignal);
                    }
                }

                // Each output signal is first checked for a connected target and then mapped
                // exactly like the inputs.
                foreach (ISignal signal in outputCDSSignals)
                {
                    // The signal is cast through object to reach its IConnectableObject side. The
                    // cast throws if a signal does not implement that interface.
                    IConnectableObject[] targetObjects = ((IConnectableObject)((object)signal)).GetTargetObjects();
                    // A null target array counts as not connected. Once the flag is true, the
                    // remaining signals skip this scan, so the flag only goes from false to true.
                    // Example: if the second of five outputs has a connected target, outputs three
                    // to five are mapped without their targets being checked.
                    if (targetObjects != null && !anySignalConnected)
                    {
                        foreach (IConnectableObject targetObject in targetObjects)
                        {
                            // IsConnected is asked of each target in turn until the first true
                            // answer.
                            if (targetObject.IsConnected())
                            {
                                anySignalConnected = true;
                                // Leaves only the target loop; the outer loop continues, so this
                                // signal is still mapped below.
                                break;
                            }
                        }
                    }

                    if (signalsTable.ContainsKey(signal.GetTypeDescriptor().TypeObjectId))
                    {
                        FieldInfo field = (FieldInfo)signalsTable[signal.GetTypeDescriptor().TypeObjectId];
                        GITSignal gitSignal = new GITSignal();
                        gitSignal.ParentBlock = cDSHelper.ParentBlock;
                        gitSignal.TypeID = signal.GetTypeDescriptor().TypeObjectId;
                        gitSignal.Name = ((ICDSObject)signal).Name;
                        gitSignal.CdsSignal = signal;
                        field.SetValue(this, gitSignal);
                        // Outputs go into their own list, so the base class receives inputs and
                        // outputs separately.
                        listGITOutputSignals.Add(gitSignal);
                    }
                }
                // Hands the wrapped input, output and power signals to the base class. This call
                // is reached only on the first run that passes the guard.
                PrepareSignalsForMonitoring(listGITInputSignals.ToArray(), listGITOutputSignals.ToArray(), listPowerSignals.ToArray());
            }
        }

        /// <summary>
        /// Gets the selected Reference Impedance Number.
        /// </summary>
        public override int SelectedRefImpedanceNo
        {
            // Live values 1 through 5 are returned as they are and anything else gives 0; for
            // example, a live 3 returns 3 and a live 7 returns 0. Convert.ToInt32 rounds a double
            // to the nearest integer, with halves going to the even one, so 2.6 gives 3 and 2.5
            // gives 2. The field must have been filled by InitializeSignals, or this throws
            // NullReferenceException.
            get
            {
                if (selectedRefImpedanceSignal.SignalValue != null)
                {
                    switch (Convert.ToInt32(selectedRefImpedanceSignal.SignalValue, CultureInfo.InvariantCulture))
                    {
                        case 1:
                            return 1;
                        case 2:
                            return 2;
                        case 3:
                            return 3;
                        case 4:
                            return 4;
                        case 5:
                            return 5;
                        default:
                            return 0;
                    }
                }
                else
                {
                    // With no live value, the default text from the signal's type descriptor is
                    // parsed with the invariant culture and returned without the 1-to-5 check, so
                    // a default of 7 returns 7. A null default yields 0.
                    return Convert.ToInt32(selectedRefImpedanceSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the Refernce measured Impedance.
        /// </summary>
        public override ComplexNumber MeasuredReferenceImpedance
        {
            // A live value is used only when both parts are present. If either is null, both parts
            // come from the descriptors' defaults, so a live real part of 5.0 with a missing
            // imaginary part is ignored. The casts unbox, so the live values must be boxed Double;
            // a boxed int or float throws InvalidCastException.
            get
            {
                if (referenceImpedanceRealSignal.SignalValue != null
                    && referenceImpedanceImaginarySignal.SignalValue != null)
                {
                    return new ComplexNumber((Double)referenceImpedanceRealSignal.SignalValue, (Double)referenceImpedanceImaginarySignal.SignalValue);
                }
                else
                {
                    ISignal cdsRealsignal = referenceImpedanceRealSignal.CdsSignal;
                    ISignal cdsImaginarysignal = referenceImpedanceImaginarySignal.CdsSignal;
                    // Both defaults are parsed with the invariant culture, so they need a period
                    // as the decimal separator, as in "0.5". A null default text gives 0.0 for
                    // that part.
                    Double realPart = Convert.ToDouble(cdsRealsignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    Double imaginaryPart = Convert.ToDouble(cdsImaginarysignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    return new ComplexNumber(realPart, imaginaryPart);
                }
            }
        }

        /// <summary>
        /// The Trip signal uses Boolean internally.
        /// </summary>
        public override Boolean Trip
        {
            // The value is compared as text, so only a value whose invariant string is exactly "0"
            // reads as false: 0 and 0.0 give false, while 1, -1 and "00" give true. The chosen
            // string is then turned into a Boolean by Convert.ToBoolean.
            get
            {
                if (tripSignal.SignalValue != null)
                {
                    string value = Convert.ToString(tripSignal.SignalValue, CultureInfo.InvariantCulture);
                    string retVal = "False";
                    if (!value.Equals("0", StringComparison.Ordinal))
                    {
                        retVal = "True";
                    }
                    return Convert.ToBoolean(retVal, CultureInfo.InvariantCulture);
                }
                else
                {
                    // Without a live value, the same text rule applies to the descriptor's
                    // default. That default must not be null, since Equals is called on it.
                    string value = tripSignal.CdsSignal.GetTypeDescriptor().DefaultValue;
                    string retVal = "False";
                    if (!value.Equals("0", StringComparison.Ordinal))
                    {
                        retVal = "True";
                    }
                    return Convert.ToBoolean(retVal, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        ///The Error signal uses Boolean internally.
        /// </summary>
        public override Boolean Error
        {
            // Reads errorStatusSignal, not errorSignal, and applies the same text rule as Trip:
            // only an invariant string of exactly "0" gives false, so a status of 4 gives true.
            get
            {
                if (errorStatusSignal.SignalValue != null)
                {
                    string errorSignalValue = Convert.ToString(errorStatusSignal.SignalValue, CultureInfo.InvariantCulture);
                    String retError = "False";
                    if (!errorSignalValue.Equals("0", StringComparison.Ordinal))
                    {
                        retError = "True";
                    }
                    return Convert.ToBoolean(retError, CultureInfo.InvariantCulture);
                }
                else
                {
                    // The fallback compares the descriptor's default text directly. A default of
                    // "0" gives false and any other non-null text gives true.
                    string value = errorStatusSignal.CdsSignal.GetTypeDescriptor().DefaultValue;
                    string retVal = "False";
                    if (!value.Equals("0", StringComparison.Ordinal))
                    {
                        retVal = "True";
                    }
                    return Convert.ToBoolean(retVal, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the value of ErrorStatus
        /// </summary>
        public override int ErrorStatus
        {
            // Reads errorSignal and returns its value as an integer. A live string "12" gives 12,
            // and a live double 1.5 rounds to 2.
            get
            {
                if (errorSignal.SignalValue != null)
                {
                    return Convert.ToInt32(errorSignal.SignalValue, CultureInfo.InvariantCulture);
                }
                else
                {
                    // The default text must hold a whole number; text such as "1.0" throws
                    // FormatException, while a null default gives 0.
                    return Convert.ToInt32(errorSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the Measured Impedance.
        /// </summary>
        public override ComplexNumber MeasuredImpedance
        {
            // Same rule as MeasuredReferenceImpedance: both parts come from live values or both
            // from defaults, and live parts are unboxed as Double.
            get
            {
                if (measuredImpedanceRealSignal.SignalValue != null
                    && measuredImpedanceImaginarySignal.SignalValue != null)
                {
                    return new ComplexNumber((Double)measuredImpedanceRealSignal.SignalValue, (Double)measuredImpedanceImaginarySignal.SignalValue);
                }
                else
                {
                    ISignal cdsRealsignal = measuredImpedanceRealSignal.CdsSignal;
                    ISignal cdsImaginarysignal = measuredImpedanceImaginarySignal.CdsSignal;
                    Double realPart = Convert.ToDouble(cdsRealsignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    Double imaginaryPart = Convert.ToDouble(cdsImaginarysignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    return new ComplexNumber(realPart, imaginaryPart);
                }
            }
        }

        /// <summary>
        /// Gets the Measured Average Impedance.
        /// </summary>
        public override ComplexNumber MeasuredAvgImpedance
        {
            // Same both-or-neither rule, applied to the averaged real and imaginary signals.
            get
            {
                if (measuredAvgImpedanceRealSignal.SignalValue != null
                    && measuredAvgImpedanceImaginarySignal.SignalValue != null)
                {
                    return new ComplexNumber((Double)measuredAvgImpedanceRealSignal.SignalValue, (Double)measuredAvgImpedanceImaginarySignal.SignalValue);
                }
                else
                {
                    ISignal cdsRealsignal = measuredAvgImpedanceRealSignal.CdsSignal;
                    ISignal cdsImaginarysignal = measuredAvgImpedanceImaginarySignal.CdsSignal;
                    Double realPart = Convert.ToDouble(cdsRealsignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    Double imaginaryPart = Convert.ToDouble(cdsImaginarysignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    return new ComplexNumber(realPart, imaginaryPart);
                }
            }
        }

        /// <summary>
        /// Gets the Standard Deviation Impedance.
        /// </summary>
        public override Double Deviation
        {
            // The live value is unboxed, so it must be a boxed Double. Only when it is null is the
            // descriptor default parsed with the invariant culture.
            get
            {
                if (deviationSignal.SignalValue != null)
                {
                    return (Double)deviationSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(deviationSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the calculated voltage amplitude.
        /// </summary>
        public override Double CalculatedVoltageAmp
        {
            // Same pattern as Deviation: the live Double if present, else the parsed default; for
            // example, a default of "230.5" gives 230.5.
            get
            {
                if (calculatedVoltageAmplitudeSignal.SignalValue != null)
                {
                    return (Double)calculatedVoltageAmplitudeSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(calculatedVoltageAmplitudeSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the calculated voltage frequency.
        /// </summary>
        public override Double CalculatedVoltageFrequency
        {
            // Same live-or-default pattern. Frequency has a reading here, while the angle signals
            // are exposed only through their GITSignal properties.
            get
            {
                if (calculatedVoltageFrequencySignal.SignalValue != null)
                {
                    return (Double)calculatedVoltageFrequencySignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(calculatedVoltageFrequencySignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the calculated current amplitude.
        /// </summary>
        public override Double CalculatedCurrentAmp
        {
            // Same pattern for the current amplitude. The field must hold a wrapper, so if no
            // signal of this type was found, the getter throws NullReferenceException.
            get
            {
                if (calculatedCurrentAmplitudeSignal.SignalValue != null)
                {
                    return (Double)calculatedCurrentAmplitudeSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(calculatedCurrentAmplitudeSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the calculated current frequency.
        /// </summary>
        public override Double CalculatedCurrentFrequency
        {
            // Same live-or-default pattern for the current frequency.
            get
            {
                if (calculatedCurrentFrequencySignal.SignalValue != null)
                {
                    return (Double)calculatedCurrentFrequencySignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(calculatedCurrentFrequencySignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the peak to peak voltage amplitude.
        /// </summary>
        public override Double PeakToPeakVoltageAmp
        {
            // Same pattern; a live value stored as a boxed Single rather than Double throws
            // InvalidCastException at the cast.
            get
            {
                if (peakToPeakVoltageAmpSignal.SignalValue != null)
                {
                    return (Double)peakToPeakVoltageAmpSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(peakToPeakVoltageAmpSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the peak to peak current amplitude.
        /// </summary>
        public override Double PeakToPeakCurrentAmp
        {
            // Same live-or-default pattern for the peak-to-peak current amplitude.
            get
            {
                if (peakToPeakCurrentAmpSignal.SignalValue != null)
                {
                    return (Double)peakToPeakCurrentAmpSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(peakToPeakCurrentAmpSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the rms voltage amplitude.
        /// </summary>
        public override Double RmsVoltageAmp
        {
            // Same pattern for the RMS voltage amplitude, with the default parsed using the
            // invariant culture.
            get
            {
                if (rmsVoltageAmpSignal.SignalValue != null)
                {
                    return (Double)rmsVoltageAmpSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(rmsVoltageAmpSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the rms current amplitude.
        /// </summary>
        public override Double RmsCurrentAmp
        {
            // Same pattern for the RMS current amplitude.
            get
            {
                if (rmsCurrentAmpSignal.SignalValue != null)
                {
                    return (Double)rmsCurrentAmpSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(rmsCurrentAmpSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the Behaviour Parameter value.
        /// </summary>
        public override Int32 BehaviourParameterValue
        {
            // Not connected wins over any live value: until InitializeSignals finds a connected
            // output target, this returns the NotConnected member of MonitoringDisable as an int.
            // When connected, it converts the live value. When there is no live value, it returns
            // 0 instead of the descriptor default that the other readings fall back to.
            get
            {
                if (anySignalConnected == false)
                {
                    return (int)MonitoringDisable.NotConnected;
                }
                else if (behaviourParameterSignal.SignalValue != null)
                {
                    // Unlike the other conversions, this one passes no culture, so a live string
                    // is parsed with the current culture.
                    return Convert.ToInt32(behaviourParameterSignal.SignalValue);
                }
                else
                {
                    return 0;
                }
            }
        }

        #endregion
    }
}
