/*
 * Binds the rotor function block's parameters to typed fields and exposes their values, defaults
 * and limits as doubles, booleans and complex numbers, writing edits back through the inherited
 * parameter data server. InitializeTypeData must run first: it builds a table from each rotor
 * parameter type ID to one of this class's private IParameter fields, found by reflection.
 * InitializeParameters or InitializeParametersAfterReset then asks the CDS helper for the rotor
 * function block, walks its parameters, and stores each match both in its field and, by native
 * name, in the inherited parameterCollection that the indexer reads. Readers fall back to the
 * type's default value when a parameter has no current value. Setters format each number with that
 * parameter's own Format string before writing it to the edited copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GIT = DRAVEVIO.PCM.Tools.GIT;

using DRAVEVIO.PCM.Tools.GIT.IDataAccess;

using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.DataTypes;
using System.Reflection;
using DRAVEVIO.PCM.PCMInterfaces.Data;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    /// <summary>
    /// Rotor-specific version of the PaDSHelperBase members: every value it reads or writes comes
    /// from one of the sixteen parameter fields below, which stay null until an initializer finds a
    /// parameter with the matching type ID.
    /// </summary>
    public class RotorPaDSHelper : PaDSHelperBase
    {
        #region fields
        /// <summary>
        /// Holds the trip-block parameter; TripBlock treats a stored "0" as blocked (true) and
        /// writes "1" for not blocked.
        /// </summary>
        IParameter tripBlockParameter;
        IParameter maxLimitRMSVoltageParameter;
        IParameter maxLimitRMSCurrentParameter;
        IParameter minLimitRMSVoltageParameter;
        IParameter minLimitRMSCurrentParameter;
        IParameter multiplicationCoefficientRealParameter;
        IParameter multiplicationCoefficientImaginaryParameter;
        IParameter additiveCoefficientRealParameter;
        IParameter additiveCoefficientImaginaryParameter;
        /// <summary>
        /// The two reactance fields are exposed through the properties named
        /// FirstRefImpedanceCapacitanceRotorParameter and
        /// SecondRefImpedanceCapacitanceRotorParameter, and are also the targets named by string in
        /// InitializeTypeData.
        /// </summary>
        IParameter firstRefImpedanceResistanceRotorParameter;
        IParameter firstRefImpedanceReactanceRotorParameter;
        IParameter secondRefImpedanceResistanceRotorParameter;
        IParameter secondRefImpedanceReactanceRotorParameter;
        /// <summary>
        /// Key is a parameter type ID taken from the type data, value is the FieldInfo of the
        /// private field that receives that parameter; filled by InitializeTypeData, read by both
        /// initializers, and set to null by Dispose.
        /// </summary>
        Hashtable parametersTable;
        IParameter injectedFrequencyRotorParameter;
        IParameter rTripRotorParameter;
        IParameter rAlarmRotorParameter;
        #endregion fields

        #region Properties
        /// <summary>
        /// Single instance that ReferenceImpedances clears and refills on every read, so a
        /// dictionary a caller got earlier changes when the property is read again.
        /// </summary>
        Dictionary<GIT.Enumerations.ReferenceImpedance, ComplexNumber> referenceImpedancesParameter;

        /// <summary>
        /// Assigning through any of these setters replaces only the field; parameterCollection
        /// keeps the parameter found during initialization, so the indexer can still return the
        /// previous object.
        /// </summary>
        public IParameter TripBlockParameter
        {
            get { return this.tripBlockParameter; }
            set { tripBlockParameter = value; }
        }

        public IParameter MaxLimitRMSVoltageParameter
        {
            get { return this.maxLimitRMSVoltageParameter; }
            set { maxLimitRMSVoltageParameter = value; }
        }

        public IParameter MaxLimitRMSCurrentParameter
        {
            get { return this.maxLimitRMSCurrentParameter; }
            set { maxLimitRMSCurrentParameter = value; }
        }

        public IParameter MinLimitRMSVoltageParameter
        {
            get { return this.minLimitRMSVoltageParameter; }
            set { minLimitRMSVoltageParameter = value; }
        }

        public IParameter MinLimitRMSCurrentParameter
        {
            get { return this.minLimitRMSCurrentParameter; }
            set { minLimitRMSCurrentParameter = value; }
        }

        public IParameter MultiplicationCoefficientRealParameter
        {
            get { return this.multiplicationCoefficientRealParameter; }
            set { multiplicationCoefficientRealParameter = value; }
        }

        public IParameter MultiplicationCoefficientImaginaryParameter
        {
            get { return this.multiplicationCoefficientImaginaryParameter; }
            set { multiplicationCoefficientImaginaryParameter = value; }
        }

        public IParameter AdditiveCoefficientRealParameter
        {
            get { return this.additiveCoefficientRealParameter; }
            set { additiveCoefficientRealParameter = value; }
        }

        public IParameter AdditiveCoefficientImaginaryParameter
        {
            get { return this.additiveCoefficientImaginaryParameter; }
            set { additiveCoefficientImaginaryParameter = value; }
        }

        public IParameter FirstRefImpedanceResistanceRotorParameter
        {
            get { return firstRefImpedanceResistanceRotorParameter; }
            set { firstRefImpedanceResistanceRotorParameter = value; }
        }

        public IParameter FirstRefImpedanceCapacitanceRotorParameter
        {
            get { return firstRefImpedanceReactanceRotorParameter; }
            set { firstRefImpedanceReactanceRotorParameter = value; }
        }

        public IParameter SecondRefImpedanceResistanceRotorParameter
        {
            get { return secondRefImpedanceResistanceRotorParameter; }
            set { secondRefImpedanceResistanceRotorParameter = value; }
        }

        public IParameter SecondRefImpedanceCapacitanceRotorParameter
        {
            get { return secondRefImpedanceReactanceRotorParameter; }
            set { secondRefImpedanceReactanceRotorParameter = value; }
        }

        public Dictionary<GIT.Enumerations.ReferenceImpedance, ComplexNumber> ReferenceImpedancesParameter
        {
            get { return referenceImpedancesParameter; }
            set { referenceImpedancesParameter = value; }
        }

        /// <summary>
        /// Looks a parameter up by its native name in the collection built by the initializers;
        /// returns null before initialization, after a reset that found no function block, or for a
        /// name that no rotor field matched.
        /// </summary>
        public override IParameter this[string nativeName]
        {
            get
            {
                if (parameterCollection != null && parameterCollection.ContainsKey(nativeName))
                {
                    return parameterCollection[nativeName];
                }

                return null;
            }
        }

        public IParameter InjectedFrequencyRotorParameter
        {
            get
            {
                return this.injectedFrequencyRotorParameter;
            }
            set
            {
                injectedFrequencyRotorParameter = value;
            }
        }

        public IParameter RTripRotorParameter
        {
            get
            {
                return this.rTripRotorParameter;
            }
            set
            {
                this.rTripRotorParameter = value;
            }
        }

        public IParameter RAlarmRotorParameter
        {
            get
            {
                return this.rAlarmRotorParameter;
            }
            set
            {
                this.rAlarmRotorParameter = value;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Must run before either initializer, since both read parametersTable. Each entry pairs a
        /// type ID from typeData with a private field found by its name string, so renaming a field
        /// without changing its string makes GetField return null and the later SetValue call fail.
        /// Hashtable.Add throws if two of these type IDs are equal.
        /// </summary>
        protected override void InitializeTypeData(IGITTypeData typeData)
        {

            parametersTable = new Hashtable();
            // Created here rather than at declaration, so ReferenceImpedances depends on this
            // method having run.
            referenceImpedancesParameter = new Dictionary<GIT.Enumerations.ReferenceImpedance, ComplexNumber>();

            // NonPublic | Instance is required because the target fields are private instance
            // fields; public-only lookup would not find them.
            parametersTable.Add(typeData.MultConstRealRotor, this.GetType().GetField("multiplicationCoefficientRealParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MultConstImaginaryRotor, this.GetType().GetField("multiplicationCoefficientImaginaryParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.AddConstRealRotor, this.GetType().GetField("additiveCoefficientRealParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.AddConstImaginaryRotor, this.GetType().GetField("additiveCoefficientImaginaryParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.FirstRefImpedanceResistanceRotor, this.GetType().GetField("firstRefImpedanceResistanceRotorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.FirstRefImpedanceReactanceRotor, this.GetType().GetField("firstRefImpedanceReactanceRotorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.SecondRefImpedanceResistanceRotor, this.GetType().GetField("secondRefImpedanceResistanceRotorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.SecondRefImpedanceReactanceRotor, this.GetType().GetField("secondRefImpedanceReactanceRotorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.ToolBlockTripRotor, this.GetType().GetField("tripBlockParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MaxLimitRMSVoltageRotor, this.GetType().GetField("maxLimitRMSVoltageParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MaxLimitRMSCurrentRotor, this.GetType().GetField("maxLimitRMSCurrentParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MinLimitRMSVoltageRotor, this.GetType().GetField("minLimitRMSVoltageParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MinLimitRMSCurrentRotor, this.GetType().GetField("minLimitRMSCurrentParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.InjectedFrequencyRotor, this.GetType().GetField("injectedFrequencyRotorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.RTripRotor, this.GetType().GetField("rTripRotorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.RAlarmRotor, this.GetType().GetField("rAlarmRotorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// Builds the bindings only once: when parameterCollection already holds entries the whole
        /// body is skipped, so repeated calls are cheap and leave the existing fields as they are.
        /// </summary>
        public override void InitializeParameters()
        {
            // A null or empty collection both count as not yet initialized, so a first attempt
            // that found no function block leaves the collection empty and the next call tries
            // again.
            if (null == parameterCollection ||
                0 == parameterCollection.Count)
            {
                parameterCollection = new Dictionary<string, IParameter>();

                // The data access factory is chosen by the inherited selectedNSO, so that value
                // must be set before this call.
                this.cDSHelper = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetCDSHelper();
                this.functionBlockNSO = this.cDSHelper.GetFunctionBlockNSO(GIT.Enumerations.FunctionBlock.Rotor);

                if (null != this.functionBlockNSO)
                {
                    // Parameters are fetched through the inherited GetParameters, which reads them
                    // from the functionBlockNSO assigned just above; the order of these two steps
                    // matters.
                    foreach (IParameter parameter in this.GetParameters())
                    {

                        // A direct cast, so a parameter whose TypeData does not implement
                        // IParameterTypeData_v14 throws InvalidCastException and stops the loop.
                        IParameterTypeData_v14 parameterTypeData = (IParameterTypeData_v14)parameter.TypeData;

                        // Parameters whose type ID is not in the table are skipped entirely: they
                        // get no field and no entry in parameterCollection.
                        if (parametersTable.ContainsKey(parameterTypeData.TypeId))
                        {
                            ((FieldInfo)parametersTable[parameterTypeData.TypeId]).SetValue(this, parameter);

                            // If two matched parameters share a native name, the first one stays
                            // in the collection, while the field ends up holding whichever
                            // parameter with that type ID came last.
                            if (!(parameterCollection.ContainsKey(parameter.TypeData.NativeName)))
                            {
                                parameterCollection.Add(parameter.TypeData.NativeName, parameter);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same binding loop as InitializeParameters but without the already-initialized guard, so
        /// it always discards the old collection and rebinds from the current function block.
        /// </summary>
        public override void InitializeParametersAfterReset()
        {
            // The fields are not cleared first: a field whose type ID no longer appears keeps the
            // parameter it held before the reset, while the indexer no longer finds it by name.
            parameterCollection = new Dictionary<string, IParameter>();

            this.cDSHelper = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetCDSHelper();
            this.functionBlockNSO = this.cDSHelper.GetFunctionBlockNSO(GIT.Enumerations.FunctionBlock.Rotor);

            // When the rotor function block is not found, the collection stays empty, so a later
            // InitializeParameters call will run its full binding again.
            if (null != this.functionBlockNSO)
            {
                foreach (IParameter parameter in this.GetParameters())
                {

                    IParameterTypeData_v14 parameterTypeData = (IParameterTypeData_v14)parameter.TypeData;

                    if (parametersTable.ContainsKey(parameterTypeData.TypeId))
                    {
                        ((FieldInfo)parametersTable[parameterTypeData.TypeId]).SetValue(this, parameter);
                        if (!(parameterCollection.ContainsKey(parameter.TypeData.NativeName)))
                        {
                            parameterCollection.Add(parameter.TypeData.NativeName, parameter);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Maps the stored string to a bool: "0" gives true, any other text gives false. For
        /// example, a stored value of 1 is converted to "1", fails the "0" test, and blockStatus
        /// stays bool.FalseString, so the getter returns false.
        /// </summary>
        public override bool TripBlock
        {
            get
            {
                string blockStatus = bool.FalseString;

                // With no current value the same test runs on the type's default, so a default of
                // "0" reports blocked until a value is written.
                if (tripBlockParameter.GetValue() != null)
                {
                    if (Convert.ToString(tripBlockParameter.GetValue(), CultureInfo.InvariantCulture).Equals("0"))
                    {
                        blockStatus = bool.TrueString;
                    }

                    return Convert.ToBoolean(blockStatus, CultureInfo.InvariantCulture);
                }
                else
                {
                    if (Convert.ToString(tripBlockParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture).Equals("0"))
                    {
                        blockStatus = bool.TrueString;
                    }

                    return Convert.ToBoolean(blockStatus, CultureInfo.InvariantCulture);
                }
            }

            // Writes the value in two places, first to the device-side dispatcher for the rotor
            // block and then to the local parameter, so a later get reflects it without
            // re-reading.
            set
            {
                string status = null;

                if (value == true)
                {
                    status = "0";
                }
                else
                {
                    status = "1";
                }

                // If the dispatcher call throws, the local parameter keeps its old value because
                // SetValue below is not reached.
                DataAccessFactory.GetDataAccessFactory(selectedNSO).GetParameterDispatcherHelper().WriteTripBlockParameter(GIT.Enumerations.FunctionBlock.Rotor, status);

                tripBlockParameter.SetValue(status);
            }
        }

        /// <summary>
        /// Built only from the type defaults, ignoring any current value; a real default of "0.5"
        /// and an imaginary default of "-1" give 0.5 - 1i.
        /// </summary>
        public override ComplexNumber DefaultAdditiveCoefficient
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(additiveCoefficientRealParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(additiveCoefficientImaginaryParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
            }
        }

        public override ComplexNumber DefaultMultificationCoefficient
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(MultiplicationCoefficientRealParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(multiplicationCoefficientImaginaryParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
            }
        }


        /// <summary>
        /// Current value when one is set, otherwise the type default, each parsed with the
        /// invariant culture, so a string "12.5" reads as 12.5 whatever the machine's locale.
        /// </summary>
        public override double MaxLimitRMSVoltage
        {
            get
            {
                if (maxLimitRMSVoltageParameter.GetValue() != null)
                {
                    return (Convert.ToDouble(maxLimitRMSVoltageParameter.GetValue(), CultureInfo.InvariantCulture));
                }
                else
                {
                    return (Convert.ToDouble(maxLimitRMSVoltageParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
                }
            }
        }

        public override double MaxLimitRMSCurrent
        {
            get
            {
                if (maxLimitRMSCurrentParameter.GetValue() != null)
                {
                    return (Convert.ToDouble(maxLimitRMSCurrentParameter.GetValue(), CultureInfo.InvariantCulture));
                }
                else
                {
                    return (Convert.ToDouble(maxLimitRMSCurrentParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
                }
            }
        }

        public override double MinLimitRMSVoltage
        {
            get
            {
                if (minLimitRMSVoltageParameter.GetValue() != null)
                {
                    return (Convert.ToDouble(minLimitRMSVoltageParameter.GetValue(), CultureInfo.InvariantCulture));
                }
                else
                {
                    return (Convert.ToDouble(minLimitRMSVoltageParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
                }
            }
        }

        public override double MinLimitRMSCurrent
        {
            get
            {
                if (minLimitRMSCurrentParameter.GetValue() != null)
                {
                    return (Convert.ToDouble(minLimitRMSCurrentParameter.GetValue(), CultureInfo.InvariantCulture));
                }
                else
                {
                    return (Convert.ToDouble(minLimitRMSCurrentParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Recomputes both entries on each read from the resistance/reactance pairs, using the
        /// inherited GetRefImpedanceFromRefRAndRefX, so values written with SetRefRAndRefX show up
        /// once the parameters themselves carry them.
        /// </summary>
        public override Dictionary<GIT.Enumerations.ReferenceImpedance, ComplexNumber> ReferenceImpedances
        {
            get
            {
                referenceImpedancesParameter.Clear();

                referenceImpedancesParameter.Add(GIT.Enumerations.ReferenceImpedance.one, GetRefImpedanceFromRefRAndRefX(firstRefImpedanceResistanceRotorParameter, firstRefImpedanceReactanceRotorParameter));
                referenceImpedancesParameter.Add(GIT.Enumerations.ReferenceImpedance.two, GetRefImpedanceFromRefRAndRefX(secondRefImpedanceResistanceRotorParameter, secondRefImpedanceReactanceRotorParameter));

                return referenceImpedancesParameter;
            }
        }

        /// <summary>
        /// Returns 0 + 0i when either part's parameter was never bound, so callers cannot tell an
        /// unbound block from a true zero coefficient.
        /// </summary>
        public override ComplexNumber MultiplicationCoefficient
        {
            get
            {
                if (null != multiplicationCoefficientRealParameter && null != multiplicationCoefficientImaginaryParameter)
                {
                    // Both parts must have a current value; if only one does, both parts come from
                    // the defaults and the current one is ignored, so the result is never a mix of
                    // current and default parts.
                    if (multiplicationCoefficientRealParameter.GetValue() != null && multiplicationCoefficientImaginaryParameter.GetValue() != null)
                    {
                        return new ComplexNumber(Convert.ToDouble(multiplicationCoefficientRealParameter.GetValue(), CultureInfo.InvariantCulture),
                            Convert.ToDouble(multiplicationCoefficientImaginaryParameter.GetValue(), CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        return new ComplexNumber(Convert.ToDouble(multiplicationCoefficientRealParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture),
                            Convert.ToDouble(multiplicationCoefficientImaginaryParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
                    }
                }

                return new ComplexNumber(0.0F, 0.0F);
            }
        }

        /// <summary>
        /// Follows the same rules as MultiplicationCoefficient: both values current, otherwise both
        /// defaults, and 0 + 0i when either parameter is unbound.
        /// </summary>
        public override ComplexNumber AdditiveCoefficient
        {
            get
            {
                if (null != additiveCoefficientRealParameter && null != additiveCoefficientImaginaryParameter)
                {
                    if (additiveCoefficientRealParameter.GetValue() != null && additiveCoefficientImaginaryParameter.GetValue() != null)
                    {
                        return new ComplexNumber(Convert.ToDouble(additiveCoefficientRealParameter.GetValue(), CultureInfo.InvariantCulture),
                            Convert.ToDouble(additiveCoefficientImaginaryParameter.GetValue(), CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        return new ComplexNumber(Convert.ToDouble(additiveCoefficientRealParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture),
                            Convert.ToDouble(additiveCoefficientImaginaryParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
                    }
                }

                return new ComplexNumber(0.0F, 0.0F);
            }
        }

        /// <summary>
        /// Writes each of the four parts separately to the edited copy of its parameter, keyed by
        /// the rotor function block and the native name; a part whose field is null is silently
        /// skipped while the others are still written.
        /// </summary>
        public override void SetCalibrationFactors(ComplexNumber multiplicationCoefficient, ComplexNumber additiveCoefficient)
        {
            if (null != multiplicationCoefficientRealParameter)
            {
                // The double is narrowed to float before formatting, keeping about seven
                // significant digits, and then formatted with the parameter's Format string in the
                // invariant culture; with a Format of "F3", a real part of 1.23456 is written as
                // "1.235".
                parameterDataServer.GetEditedParameter(this.functionBlockNSO, multiplicationCoefficientRealParameter.TypeData.NativeName).SetValue(((float)multiplicationCoefficient.Real).ToString(multiplicationCoefficientRealParameter.TypeData.Format, CultureInfo.InvariantCulture));
            }

            if (null != multiplicationCoefficientImaginaryParameter)
            {
                parameterDataServer.GetEditedParameter(this.functionBlockNSO, multiplicationCoefficientImaginaryParameter.TypeData.NativeName).SetValue(((float)multiplicationCoefficient.Imaginary).ToString(multiplicationCoefficientImaginaryParameter.TypeData.Format, CultureInfo.InvariantCulture));
            }

            if (null != additiveCoefficientRealParameter)
            {
                parameterDataServer.GetEditedParameter(this.functionBlockNSO, additiveCoefficientRealParameter.TypeData.NativeName).SetValue(((float)additiveCoefficient.Real).ToString(additiveCoefficientRealParameter.TypeData.Format, CultureInfo.InvariantCulture));
            }

            if (null != additiveCoefficientImaginaryParameter)
            {
                parameterDataServer.GetEditedParameter(this.functionBlockNSO, additiveCoefficientImaginaryParameter.TypeData.NativeName).SetValue(((float)additiveCoefficient.Imaginary).ToString(additiveCoefficientImaginaryParameter.TypeData.Format, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Same write path as the calibration factors: float cast, the parameter's Format string,
        /// invariant culture, and nothing happens when the frequency parameter is unbound.
        /// </summary>
        public override void SetInjectedFrequency(double frequency)
        {
            if (null != injectedFrequencyRotorParameter)
            {
                parameterDataServer.GetEditedParameter(this.functionBlockNSO, injectedFrequencyRotorParameter.TypeData.NativeName).SetValue(((float)frequency).ToString(injectedFrequencyRotorParameter.TypeData.Format, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Returns 0.0 when the frequency parameter is unbound, which a caller cannot tell apart
        /// from a real minimum of zero; GetFrequencyMaxLimit below behaves the same way.
        /// </summary>
        public override double GetFrequencyMinLimit()
        {
            double minLimit = 0.0;
            if (null != injectedFrequencyRotorParameter)
            {
                minLimit = injectedFrequencyRotorParameter.TypeData.MinimumValue;
            }

            return minLimit;
        }

        public override double GetFrequencyMaxLimit()
        {
            double maxLimit = 0.0;
            if (null != injectedFrequencyRotorParameter)
            {
                maxLimit = injectedFrequencyRotorParameter.TypeData.MaximumValue;
            }

            return maxLimit;
        }

        /// <summary>
        /// Chooses the resistance/reactance pair by impedance name and writes both with the same
        /// float-and-Format conversion as SetCalibrationFactors; each of the two writes is skipped
        /// on its own when its field is null.
        /// </summary>
        public override void SetRefRAndRefX(GIT.Enumerations.ReferenceImpedance referenceImpedanceName, double referenceResistance, double referenceReactance)
        {
            switch (referenceImpedanceName)
            {
                case GIT.Enumerations.ReferenceImpedance.one:
                    if (null != firstRefImpedanceResistanceRotorParameter)
                    {
                        parameterDataServer.GetEditedParameter(this.functionBlockNSO, firstRefImpedanceResistanceRotorParameter.TypeData.NativeName).SetValue(((float)referenceResistance).ToString(firstRefImpedanceResistanceRotorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    }
                    if (null != firstRefImpedanceReactanceRotorParameter)
                    {
                        parameterDataServer.GetEditedParameter(this.functionBlockNSO, firstRefImpedanceReactanceRotorParameter.TypeData.NativeName).SetValue(((float)referenceReactance).ToString(firstRefImpedanceReactanceRotorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    }
                    break;
                case GIT.Enumerations.ReferenceImpedance.two:
                    if (null != secondRefImpedanceResistanceRotorParameter)
                    {
                        parameterDataServer.GetEditedParameter(this.functionBlockNSO, secondRefImpedanceResistanceRotorParameter.TypeData.NativeName).SetValue(((float)referenceResistance).ToString(secondRefImpedanceResistanceRotorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    }
                    if (null != secondRefImpedanceReactanceRotorParameter)
                    {
                        parameterDataServer.GetEditedParameter(this.functionBlockNSO, secondRefImpedanceReactanceRotorParameter.TypeData.NativeName).SetValue(((float)referenceReactance).ToString(secondRefImpedanceReactanceRotorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    }
                    break;
                // Any other ReferenceImpedance value writes nothing and raises no error.
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the bound resistance parameter's type maximum for impedance one or two and returns
        /// 0.0 for any other name; unlike the frequency limits, there is no null check on the field
        /// here. GetRefRMinLimit, GetRefXMaxLimit and GetRefXMinLimit follow the same pattern.
        /// </summary>
        public override double GetRefRMaxLimit(GIT.Enumerations.ReferenceImpedance referenceImpedanceName)
        {
            double maxLimit = 0.0;

            switch (referenceImpedanceName)
            {
                case GIT.Enumerations.ReferenceImpedance.one:
                    maxLimit = firstRefImpedanceResistanceRotorParameter.TypeData.MaximumValue;
                    break;
                case GIT.Enumerations.ReferenceImpedance.two:
                    maxLimit = secondRefImpedanceResistanceRotorParameter.TypeData.MaximumValue;
                    break;
                default:
                    break;
            }

            return maxLimit;
        }

        public override double GetRefRMinLimit(GIT.Enumerations.ReferenceImpedance referenceImpedanceName)
        {
            double minLimit = 0.0;

            switch (referenceImpedanceName)
            {
                case GIT.Enumerations.ReferenceImpedance.one:
                    minLimit = firstRefImpedanceResistanceRotorParameter.TypeData.MinimumValue;
                    break;
                case GIT.Enumerations.ReferenceImpedance.two:
                    minLimit = secondRefImpedanceResistanceRotorParameter.TypeData.MinimumValue;
                    break;
                default:
                    break;
            }

            return minLimit;
        }

        public override double GetRefXMaxLimit(GIT.Enumerations.ReferenceImpedance referenceImpedanceName)
        {
            double maxLimit = 0.0;

            switch (referenceImpedanceName)
            {
                case GIT.Enumerations.ReferenceImpedance.one:
                    maxLimit = firstRefImpedanceReactanceRotorParameter.TypeData.MaximumValue;
                    break;
                case GIT.Enumerations.ReferenceImpedance.two:
                    maxLimit = secondRefImpedanceReactanceRotorParameter.TypeData.MaximumValue;
                    break;
                default:
                    break;
            }

            return maxLimit;
        }

        public override double GetRefXMinLimit(GIT.Enumerations.ReferenceImpedance referenceImpedanceName)
        {
            double minLimit = 0.0;

            switch (referenceImpedanceName)
            {
                case GIT.Enumerations.ReferenceImpedance.one:
                    minLimit = firstRefImpedanceReactanceRotorParameter.TypeData.MinimumValue;
                    break;
                case GIT.Enumerations.ReferenceImpedance.two:
                    minLimit = secondRefImpedanceReactanceRotorParameter.TypeData.MinimumValue;
                    break;
                default:
                    break;
            }

            return minLimit;
        }

        /// <summary>
        /// Pairs the real part's type maximum with the imaginary part's type maximum; the three
        /// limit properties below build their bounds the same way from MinimumValue and
        /// MaximumValue.
        /// </summary>
        public override ComplexNumber MaxLimitMultiplicationFactor
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(multiplicationCoefficientRealParameter.TypeData.MaximumValue, CultureInfo.InvariantCulture),
                            Convert.ToDouble(multiplicationCoefficientImaginaryParameter.TypeData.MaximumValue, CultureInfo.InvariantCulture));
            }
        }

        public override ComplexNumber MinLimitMultiplicationFactor
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(multiplicationCoefficientRealParameter.TypeData.MinimumValue, CultureInfo.InvariantCulture),
                            Convert.ToDouble(multiplicationCoefficientImaginaryParameter.TypeData.MinimumValue, CultureInfo.InvariantCulture));
            }
        }

        public override ComplexNumber MaxLimitAdditionFactor
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(additiveCoefficientRealParameter.TypeData.MaximumValue, CultureInfo.InvariantCulture),
                                Convert.ToDouble(additiveCoefficientImaginaryParameter.TypeData.MaximumValue, CultureInfo.InvariantCulture));
            }
        }

        public override ComplexNumber MinLimitAdditionFactor
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(additiveCoefficientRealParameter.TypeData.MinimumValue, CultureInfo.InvariantCulture),
                                Convert.ToDouble(additiveCoefficientImaginaryParameter.TypeData.MinimumValue, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Parses the current value's string form with the invariant culture, falling back to the
        /// type default when there is no current value; RAlarm reads its own parameter the same
        /// way.
        /// </summary>
        public override double RTrip
        {
            get
            {
                if (rTripRotorParameter.GetValue() != null)
                {
                    return double.Parse(rTripRotorParameter.GetValue().ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    return double.Parse(rTripRotorParameter.TypeData.DefaultValue.ToString(), CultureInfo.InvariantCulture);
                }
            }
        }
        public override double RAlarm
        {
            get
            {
                if (rAlarmRotorParameter.GetValue() != null)
                {
                    return double.Parse(rAlarmRotorParameter.GetValue().ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    return double.Parse(rAlarmRotorParameter.TypeData.DefaultValue.ToString(), CultureInfo.InvariantCulture);
                }
            }
        }
        /// <summary>
        /// Empties and drops the lookup table and the impedance dictionary; after this,
        /// InitializeTypeData has to run again before either initializer or ReferenceImpedances is
        /// used.
        /// </summary>
        public override void Dispose()
        {
            if (parametersTable != null)
            {
                parametersTable.Clear();
                parametersTable = null;
            }
            if (referenceImpedancesParameter != null)
            {
                referenceImpedancesParameter.Clear();
                referenceImpedancesParameter = null;
            }
            // Called last, so the base class cleans up only after this class has released its own
            // collections.
            base.Dispose();
        }
        #endregion Methods
    }
}
