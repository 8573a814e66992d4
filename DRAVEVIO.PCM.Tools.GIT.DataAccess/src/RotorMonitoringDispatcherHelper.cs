/*
 * Links the Rotor function block's CDS input and output signals to typed private fields and
 * exposes their values as monitoring properties. IntializeTypeData must run first: it builds a
 * table that maps each rotor type object ID to one field, found by name through reflection.
 * InitializeSignals then gets the rotor signals from the CDS helper and wraps each one whose type
 * ID is in the table in a GITSignal. It stores that wrapper in the matching field and passes the
 * wrapped lists to PrepareSignalsForMonitoring. Each getter reads its field's SignalValue and,
 * when that is null, uses the default value from the signal's type descriptor.
 */
using System;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.TypeData;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    /// <summary>
    /// Manages collection of monitring signals of Rotor Function Block.
    /// </summary>
    public class RotorMonitoringDispatcherHelper : MonitoringDispatcherHelperBase
    {
        #region Private Members

        //Hastable to create a mapping between type data and signal field
        private Hashtable signalsTable;
        /// <summary>
        /// Raw rotor signals from the CDS helper. Both stay null until InitializeSignals runs, and
        /// once they are set, later calls to it skip the whole setup.
        /// </summary>
        private ISignal[] inputCDSSignals;
        private ISignal[] outputCDSSignals;
        /// <summary>
        /// Set to true when any target of any output signal reports a connection. Only
        /// InitializeSignals sets it and nothing resets it, so it reflects the state at setup time.
        /// </summary>
        private bool anySignalConnected;

        #endregion

        #region Public Properties

        /// <summary>
        /// InitializeSignals fills each signal field below through reflection, using the field's
        /// exact name. Renaming a field without changing its string in IntializeTypeData makes
        /// GetField return null for that entry. A field whose signal is not among the rotor signals
        /// stays null, and its getter then throws NullReferenceException.
        /// </summary>
        private GITSignal selectedRefImpedanceSignal;

        /// <summary>
        /// The public setters replace the wrapper that the getters read. Assigning null here makes
        /// the matching getter throw on its SignalValue access.
        /// </summary>
        public GITSignal SelectedRefImpedanceSignal
        {
            get { return selectedRefImpedanceSignal; }
            set { selectedRefImpedanceSignal = value; }
        }
	    

        private GITSignal referenceImpedanceRealSignal;

        public GITSignal ReferenceImpedanceRealSignal
        {
            get { return referenceImpedanceRealSignal; }
            set { referenceImpedanceRealSignal = value; }
        }
	    
        private GITSignal referenceImpedanceImaginarySignal;

        public GITSignal ReferenceImpedanceImaginarySignal
        {
            get { return referenceImpedanceImaginarySignal; }
            set { referenceImpedanceImaginarySignal = value; }
        }
	    


        private GITSignal tripSignal;

        public GITSignal TripSignal
        {
            get { return tripSignal; }
            set { tripSignal = value; }
        }
	    

        private GITSignal alarmSignal;

        public GITSignal AlarmSignal
        {
            get { return alarmSignal; }
            set { alarmSignal = value; }
        }
	    


        private GITSignal errorSignal;

        public GITSignal ErrorSignal
        {
            get { return errorSignal; }
            set { errorSignal = value; }
        }
	    

        private GITSignal errorStatusSignal;

        public GITSignal ErrorStatusSignal
        {
            get { return errorStatusSignal; }
            set { errorStatusSignal = value; }
        }
	    

        private GITSignal measuredImpedanceRealSignal;

        public GITSignal MeasuredImpedanceRealSignal
        {
            get { return measuredImpedanceRealSignal; }
            set { measuredImpedanceRealSignal = value; }
        }
	    
        private GITSignal measuredImpedanceImaginarySignal;

        public GITSignal MeasuredImpedanceImaginarySignal
        {
            get { return measuredImpedanceImaginarySignal; }
            set { measuredImpedanceImaginarySignal = value; }
        }
	    

        private GITSignal measuredAvgImpedanceRealSignal;

        public GITSignal MeasuredAvgImpedanceRealSignal
        {
            get { return measuredAvgImpedanceRealSignal; }
            set { measuredAvgImpedanceRealSignal = value; }
        }
	    
        private GITSignal measuredAvgImpedanceImaginarySignal;

        public GITSignal MeasuredAvgImpedanceImaginarySignal
        {
            get { return measuredAvgImpedanceImaginarySignal; }
            set { measuredAvgImpedanceImaginarySignal = value; }
        }
	    

        private GITSignal deviationSignal;

        public GITSignal DeviationSignal
        {
            get { return deviationSignal; }
            set { deviationSignal = value; }
        }
	    

        private GITSignal calculatedVoltageAmplitudeSignal;

        public GITSignal CalculatedVoltageAmplitudeSignal
        {
            get { return calculatedVoltageAmplitudeSignal; }
            set { calculatedVoltageAmplitudeSignal = value; }
        }
	    

        private GITSignal calculatedVoltageAngleSignal;

        public GITSignal CalculatedVoltageAngleSignal
        {
            get { return calculatedVoltageAngleSignal; }
            set { calculatedVoltageAngleSignal = value; }
        }
	    

        private GITSignal calculatedVoltageFrequencySignal;

        public GITSignal CalculatedVoltageFrequencySignal
        {
            get { return calculatedVoltageFrequencySignal; }
            set { calculatedVoltageFrequencySignal = value; }
        }
	    

        private GITSignal calculatedCurrentAmplitudeSignal;

        public GITSignal CalculatedCurrentAmplitudeSignal
        {
            get { return calculatedCurrentAmplitudeSignal; }
            set { calculatedCurrentAmplitudeSignal = value; }
        }
	    

        private GITSignal calculatedCurrentAngleSignal;

        public GITSignal CalculatedCurrentAngleSignal
        {
            get { return calculatedCurrentAngleSignal; }
            set { calculatedCurrentAngleSignal = value; }
        }
	    

        private GITSignal calculatedCurrentFrequencySignal;

        public GITSignal CalculatedCurrentFrequencySignal
        {
            get { return calculatedCurrentFrequencySignal; }
            set { calculatedCurrentFrequencySignal = value; }
        }
	    

        private GITSignal peakToPeakVoltageAmpSignal;

        public GITSignal PeakToPeakVoltageAmpSignal
        {
            get { return peakToPeakVoltageAmpSignal; }
            set { peakToPeakVoltageAmpSignal = value; }
        }
	    

        private GITSignal peakToPeakCurrentAmpSignal;

        public GITSignal PeakToPeakCurrentAmpSignal
        {
            get { return peakToPeakCurrentAmpSignal; }
            set { peakToPeakCurrentAmpSignal = value; }
        }
	    

        private GITSignal rmsVoltageAmpSignal;

        public GITSignal RmsVoltageAmpSignal
        {
            get { return rmsVoltageAmpSignal; }
            set { rmsVoltageAmpSignal = value; }
        }
	    

        private GITSignal rmsCurrentAmpSignal;

        public GITSignal RmsCurrentAmpSignal
        {
            get { return rmsCurrentAmpSignal; }
            set { rmsCurrentAmpSignal = value; }
        }
	    /// <summary>
	    /// This field has no property. It is written only by reflection in InitializeSignals and
	    /// read only by BehaviourParameterValue.
	    /// </summary>
	    private GITSignal behaviourParameterSignal;
        #endregion

        #region Protected Members

        /// <summary>
        /// Kept from the last IntializeTypeData call, which also rebuilds the signal table.
        /// </summary>
        IGITTypeData typeData;
        /// <summary>
        /// Initializes the type data and corresponding signal object.
        /// </summary>
        /// <param name="typeData"></param>
        protected override void IntializeTypeData(IGITTypeData typeData)
        {
            // A new table on each call means entries from earlier calls never collide. Within one
            // call, Hashtable.Add throws ArgumentException if two of the type IDs below are equal.
            signalsTable = new Hashtable();
            this.typeData = typeData;
           
            // Keys are the type object IDs that InitializeSignals later reads from each signal's
            // type descriptor. GetType() gives the runtime type, and reflection with
            // NonPublic|Instance does not return private fields declared in a base class. If this
            // class were subclassed, every lookup here would return null.
            signalsTable.Add(typeData.RefImpedanceSelectionOutputRotor, GetType().GetField("selectedRefImpedanceSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.RefImpedanceRealPartRotor, GetType().GetField("referenceImpedanceRealSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.RefImpedanceImaginaryPartRotor, GetType().GetField("referenceImpedanceImaginarySignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.TripRotor, GetType().GetField("tripSignal", BindingFlags.NonPublic | BindingFlags.Instance));                        
            signalsTable.Add(typeData.AlarmRotor, GetType().GetField("alarmSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.ErrorRotor, GetType().GetField("errorSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            // The error status ID maps to errorStatusSignal, which the Error property reads.
            // ErrorRotor maps to errorSignal, which ErrorStatus reads.
            signalsTable.Add(typeData.ErrorStausRotor,GetType().GetField("errorStatusSignal",BindingFlags.NonPublic|BindingFlags.Instance));           
            signalsTable.Add(typeData.ImpedanceRealRotor, GetType().GetField("measuredImpedanceRealSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.ImpedaceImaginaryRotor, GetType().GetField("measuredImpedanceImaginarySignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.AverageImpedanceRealRotor, GetType().GetField("measuredAvgImpedanceRealSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.AverageImpedaceImaginaryRotor, GetType().GetField("measuredAvgImpedanceImaginarySignal", BindingFlags.NonPublic | BindingFlags.Instance));
                                
            signalsTable.Add(typeData.StdDeviationImpedanceRotor, GetType().GetField("deviationSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.CalcVoltageAmplitudeRotor, GetType().GetField("calculatedVoltageAmplitudeSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.CalcVoltageAngleRotor, GetType().GetField("calculatedVoltageAngleSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.CalcVoltageFreqRotor, GetType().GetField("calculatedVoltageFrequencySignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.CalcCurrentAmplitudeRotor, GetType().GetField("calculatedCurrentAmplitudeSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.CalcCurrentAngleRotor, GetType().GetField("calculatedCurrentAngleSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.CalcCurrentFreqRotor, GetType().GetField("calculatedCurrentFrequencySignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.PeakToPeakVoltageAmplitudeRotor, GetType().GetField("peakToPeakVoltageAmpSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.PeakToPeakCurrentAmplitudeRotor, GetType().GetField("peakToPeakCurrentAmpSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.RmsVoltageRotor, GetType().GetField("rmsVoltageAmpSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            signalsTable.Add(typeData.RmsCurrentRotor, GetType().GetField("rmsCurrentAmpSignal", BindingFlags.NonPublic | BindingFlags.Instance));
            // The behaviour parameter field is filled only through this entry, since it has no
            // public setter.
            signalsTable.Add(typeData.BehaviourParameterRotor,GetType().GetField("behaviourParameterSignal",BindingFlags.NonPublic | BindingFlags.Instance));                                       
        }

        /// <summary>
        /// Initializes the signals and sets the values to corresponding
        /// signal object snsed by Function Block.
        /// </summary>
        public override void InitializeSignals()
        {
            // This guard makes the setup run once. It needs IntializeTypeData to have run already,
            // because signalsTable is still null otherwise and the ContainsKey calls below would
            // throw.
            if (inputCDSSignals == null && outputCDSSignals == null)
            {
                // The cast to the concrete CDSHelper throws InvalidCastException if the factory
                // returns another implementation. ParentBlock, used below, is read from that
                // helper.
                cDSHelper = (CDSHelper)DataAccessFactory.GetDataAccessFactory(selectedNSO).GetCDSHelper();
                inputCDSSignals = cDSHelper.GetInputSignals(FunctionBlock.Rotor);
                outputCDSSignals = cDSHelper.GetOutputSignals(FunctionBlock.Rotor);

                List<GITSignal> inputGITSignals = new List<GITSignal>();
                List<GITSignal> outputGITSignals = new List<GITSignal>();
                // No child signals are collected here, so an empty array is passed on.
                List<GITSignal> childGITSignal = new List<GITSignal>();

                foreach (ISignal inSignal in inputCDSSignals)
                {
                    // Inputs whose type ID is not among the 23 mapped IDs are skipped. They stay
                    // out of both the fields and the list passed on.
                    if (signalsTable.ContainsKey(inSignal.GetTypeDescriptor().TypeObjectId))
                    {
                        FieldInfo field = (FieldInfo)signalsTable[inSignal.GetTypeDescriptor().TypeObjectId];
                        GITSignal signal = new GITSignal();
                        signal.ParentBlock = cDSHelper.ParentBlock;
                        signal.TypeID = inSignal.GetTypeDescriptor().TypeObjectId;
                        signal.Name = inSignal.Name;
                        signal.CdsSignal = inSignal;
                        // SetValue writes the wrapper into the mapped private field of this
                        // instance, so the getters find it.
                        field.SetValue(this, signal);
                        inputGITSignals.Add(signal);
                    }
                }

                foreach (ISignal outSignal in outputCDSSignals)
                {
                    // The connection scan checks the outputs in turn until one connected target is
                    // found. After that, the anySignalConnected test skips the inner loop for the
                    // remaining outputs. A null target collection counts as not connected. Each
                    // output must implement IConnectableObject, or this cast throws.
                    IConnectableObject[] targetCollection = ((IConnectableObject)outSignal).GetTargetObjects();
                    if (targetCollection != null && anySignalConnected == false)
                    {
                        foreach (IConnectableObject target in targetCollection)
                        {
                            if (target.IsConnected())
                            {
                                anySignalConnected = true;
                                break;
                            }
                        }
                    }

                    // Mapping runs for every output, whether or not it is connected, in the same
                    // way as the input pass.
                    if (signalsTable.ContainsKey(outSignal.GetTypeDescriptor().TypeObjectId))
                    {
                        FieldInfo field = (FieldInfo)signalsTable[outSignal.GetTypeDescriptor().TypeObjectId];
                        GITSignal signal = new GITSignal();
                        signal.ParentBlock = cDSHelper.ParentBlock;
                        signal.TypeID = outSignal.GetTypeDescriptor().TypeObjectId;
                        signal.Name = outSignal.Name;
                        signal.CdsSignal = outSignal;
                        field.SetValue(this, signal);
                        outputGITSignals.Add(signal);
                    }
                }
                // Both wrapped lists are passed on in the order the CDS helper returned the
                // signals.
                PrepareSignalsForMonitoring(inputGITSignals.ToArray(), outputGITSignals.ToArray(), childGITSignal.ToArray());
            }
        }

        #endregion

        #region MonitoringDispatcherHelperBase Members

        /// <summary>
        /// Gets the selected reference impedance number.
        /// </summary>
        public override int SelectedRefImpedanceNo
        {
            // The live value is converted to int. 1 and 2 map to the first and second reference
            // impedance, and any other number, for example 0 or 3, maps to DefaultImpedance.
            // Convert.ToInt32 rounds a boxed double to the nearest even integer, so 1.6 gives 2
            // and 2.5 gives 2. A non-numeric string throws FormatException.
            get
            {
                if (selectedRefImpedanceSignal.SignalValue != null)
                {
                    switch (Convert.ToInt32(selectedRefImpedanceSignal.SignalValue, CultureInfo.InvariantCulture))
                    {
                        case 1:
                            return (int)RefImpedanceNumber.FirstImpedance;
                        case 2:
                            return (int)RefImpedanceNumber.SecondImpedance;
                        default:
                            return (int)RefImpedanceNumber.DefaultImpedance;
                    }
                }
                else
                {
                    // The fallback returns the converted default value directly, without the 1/2
                    // mapping applied to live values.
                    return Convert.ToInt32(selectedRefImpedanceSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture); ;
                }
            }
        }

        /// <summary>
        /// Measured reference impedance.
        /// </summary>
        public override ComplexNumber MeasuredReferenceImpedance
        {
            get
            {
                // Live values are used only when both parts are non-null. If either part is
                // missing, both parts come from the type defaults, so a live real part with no
                // imaginary part still gives the default pair. The casts unbox, so SignalValue
                // must hold a boxed double; a boxed int or float throws InvalidCastException.
                if (referenceImpedanceRealSignal.SignalValue != null && referenceImpedanceImaginarySignal.SignalValue != null)
                {
                    return new ComplexNumber((double)referenceImpedanceRealSignal.SignalValue, (double)referenceImpedanceImaginarySignal.SignalValue);
                }
                else
                {
                    ISignal refReal = referenceImpedanceRealSignal.CdsSignal;
                    ISignal refImag = referenceImpedanceImaginarySignal.CdsSignal;
                    // Defaults are strings parsed with the invariant culture, so "0.5" reads as
                    // 0.5 on any machine. A null default converts to 0, and an empty string throws
                    // FormatException.
                    double real = Convert.ToDouble(refReal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    double img = Convert.ToDouble(refImag.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    return new ComplexNumber(real, img);
                }
            }
        }

        /// <summary>
        /// Gets the trip status.
        /// </summary>
        public override Boolean Trip
        {
            get
            {
                // Any value whose invariant string is not exactly "0" counts as tripped. 0 gives
                // false, while 1, 2, "0.0" or "false" give true. Going through bool.TrueString and
                // FalseString only turns that test into a bool.
                if (tripSignal.SignalValue != null)
                {
                    string trip = Convert.ToString(tripSignal.SignalValue, CultureInfo.InvariantCulture);
                    string status = bool.FalseString;
                    if (!trip.Equals("0"))
                    {
                        status = bool.TrueString;
                    }
                    return Convert.ToBoolean(status, CultureInfo.InvariantCulture);
                }
                else
                {
                    // The fallback applies the same exact "0" test to the type's default value
                    // string.
                    string tripValue = tripSignal.CdsSignal.GetTypeDescriptor().DefaultValue;
                    string status = bool.FalseString;
                    if (!tripValue.Equals("0"))
                    {
                        status = bool.TrueString;
                    }
                    return Convert.ToBoolean(status, CultureInfo.InvariantCulture);
                }
                
            }
        }	    
             
        /// <summary>
        /// Gets the error status.
        /// </summary>
        public override Boolean Error
        {
            get
            {
                // Error reads errorStatusSignal, the field mapped to the error status ID, and uses
                // the Trip rule: only "0" means no error.
                if (errorStatusSignal.SignalValue != null)
                {
                    string error = Convert.ToString(errorStatusSignal.SignalValue, CultureInfo.InvariantCulture);
                    string status = bool.FalseString;
                    if (!error.Equals("0"))
                    {
                        status = bool.TrueString;
                    }
                    return Convert.ToBoolean(status, CultureInfo.InvariantCulture);
                }
                else
                {
                    string errorVal = errorStatusSignal.CdsSignal.GetTypeDescriptor().DefaultValue;
                    string status = bool.FalseString;
                    if (!errorVal.Equals("0"))
                    {
                        status = bool.TrueString;
                    }
                    return Convert.ToBoolean(status, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the error status.
        /// </summary>
        public override int ErrorStatus
        {
            get
            {
                // ErrorStatus reads errorSignal, mapped to ErrorRotor, and returns its numeric
                // value rather than a flag. For example, a live value of 3 returns 3.
                if (errorSignal.SignalValue != null)
                {
                    return Convert.ToInt32(errorSignal.SignalValue, CultureInfo.InvariantCulture);
                }
                else
                {
                    return Convert.ToInt32(errorSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }
	    
        /// <summary>
        /// Gets the measured impedance.
        /// </summary>
        public override ComplexNumber MeasuredImpedance
        {
            get
            {
                // This follows the MeasuredReferenceImpedance pairing rule: live parts only when
                // both are present, otherwise both defaults.
                if (measuredImpedanceRealSignal.SignalValue != null && measuredImpedanceImaginarySignal.SignalValue != null)
                {
                    return new ComplexNumber((double)measuredImpedanceRealSignal.SignalValue, (double)measuredImpedanceImaginarySignal.SignalValue);
                }
                else
                {
                    ISignal impedanceReal = measuredImpedanceRealSignal.CdsSignal;
                    ISignal impedanceImaginary = measuredImpedanceImaginarySignal.CdsSignal;
                    double real = Convert.ToDouble(impedanceReal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    double img = Convert.ToDouble(impedanceImaginary.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    return new ComplexNumber(real, img);
                }
            }
        }

        /// <summary>
        /// Gets the Average measured Impedance.
        /// </summary>
        public override ComplexNumber MeasuredAvgImpedance
        {
            get
            {
                // The average uses its own pair of fields with the same both-or-neither rule. One
                // missing average part gives the default pair, even when the instantaneous
                // impedance has live values.
                if (measuredAvgImpedanceRealSignal.SignalValue != null && measuredAvgImpedanceImaginarySignal.SignalValue != null)
                {
                    return new ComplexNumber((double)measuredAvgImpedanceRealSignal.SignalValue, (double)measuredAvgImpedanceImaginarySignal.SignalValue);
                }
                else
                {
                    ISignal impedanceReal = measuredAvgImpedanceRealSignal.CdsSignal;
                    ISignal impedanceImaginary = measuredAvgImpedanceImaginarySignal.CdsSignal;
                    double real = Convert.ToDouble(impedanceReal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    double img = Convert.ToDouble(impedanceImaginary.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                    return new ComplexNumber(real, img);
                }
            }
        }

        /// <summary>
        /// Gets the standard deviation.
        /// </summary>
        public override double Deviation
        {
            get
            {
                // The single-value getters from here down share one pattern. A live value is
                // unboxed directly and must be a boxed double, while the fallback parses the
                // default string with the invariant culture.
                if (deviationSignal.SignalValue != null)
                {
                    return (double)deviationSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(deviationSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the calcualted voltage amplitude.
        /// </summary>
        public override double CalculatedVoltageAmp
        {
            get
            {
                // A live amplitude of 230.0 is returned as is. With no live value, a default
                // string "0" gives 0.0.
                if (calculatedVoltageAmplitudeSignal.SignalValue != null)
                {
                    return (double)calculatedVoltageAmplitudeSignal.SignalValue;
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
        public override double CalculatedVoltageFrequency
        {
            get
            {
                // The frequency has only a live-or-default choice. No range check limits either
                // source.
                if (calculatedVoltageFrequencySignal.SignalValue != null)
                {
                    return (double)calculatedVoltageFrequencySignal.SignalValue;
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
        public override double CalculatedCurrentAmp
        {
            get
            {
                // The current amplitude comes from calculatedCurrentAmplitudeSignal, mapped from
                // CalcCurrentAmplitudeRotor, not from the RMS or peak-to-peak current fields.
                if (calculatedCurrentAmplitudeSignal.SignalValue != null)
                {
                    return (double)calculatedCurrentAmplitudeSignal.SignalValue;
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
        public override double CalculatedCurrentFrequency
        {
            get
            {
                // This reads the current frequency field only. The calculated angle fields are
                // filled during setup but are exposed only through their public properties.
                if (calculatedCurrentFrequencySignal.SignalValue != null)
                {
                    return (double)calculatedCurrentFrequencySignal.SignalValue;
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
        public override double PeakToPeakVoltageAmp
        {
            get
            {
                // The peak-to-peak voltage is read from its own field. It is not derived from the
                // RMS or calculated amplitude values.
                if (peakToPeakVoltageAmpSignal.SignalValue != null)
                {
                    return (double)peakToPeakVoltageAmpSignal.SignalValue;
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
        public override double PeakToPeakCurrentAmp
        {
            get
            {
                // The peak-to-peak current follows the same single-field rule, mapped from
                // PeakToPeakCurrentAmplitudeRotor.
                if (peakToPeakCurrentAmpSignal.SignalValue != null)
                {
                    return (double)peakToPeakCurrentAmpSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(peakToPeakCurrentAmpSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the RMS voltage amplitude.
        /// </summary>
        public override double RmsVoltageAmp
        {
            get
            {
                // The RMS voltage is taken as reported by the signal, with no scaling in either
                // branch.
                if (rmsVoltageAmpSignal.SignalValue != null)
                {
                    return (double)rmsVoltageAmpSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(rmsVoltageAmpSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets the RMS current amplitude.
        /// </summary>
        public override double RmsCurrentAmp
        {
            get
            {
                // The RMS current fallback uses the RmsCurrentRotor type's default value when no
                // live value exists.
                if (rmsCurrentAmpSignal.SignalValue != null)
                {
                    return (double)rmsCurrentAmpSignal.SignalValue;
                }
                else
                {
                    return Convert.ToDouble(rmsCurrentAmpSignal.CdsSignal.GetTypeDescriptor().DefaultValue, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Three outcomes are possible. NotConnected when no output target reported a connection
        /// during setup; 0 when connected but the parameter has no live value; otherwise the live
        /// value as an int.
        /// </summary>
        public override int BehaviourParameterValue
        {
            get
            {
                // The flag comes only from the scan in InitializeSignals, which runs once.
                // Connections made afterwards do not change this result.
                if (anySignalConnected)
                {
                    if (behaviourParameterSignal.SignalValue != null)
                    {
                        // This conversion uses the current culture, unlike the other getters, and
                        // rounds a boxed double to the nearest even integer.
                        return Convert.ToInt32(behaviourParameterSignal.SignalValue);
                    }

                    else
                    {
                        // Unlike the other getters, a missing live value gives 0 here, not the
                        // type's default value.
                        return 0;
                    }
                }
                else
                {
                    // With no output connected, NotConnected is returned regardless of the signal.
                    return (int)MonitoringDisable.NotConnected;
                }
            }
        }

        #endregion
    }
}
