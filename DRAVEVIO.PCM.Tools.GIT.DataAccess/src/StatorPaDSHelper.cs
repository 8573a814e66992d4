/*
 * Gives typed read and write access to one stator function block's parameters. InitializeTypeData
 * first builds a table from each parameter type id to one of this class's private parameter
 * fields. InitializeParameters or InitializeParametersAfterReset then fetch the block's
 * parameters, store each matched one in its field through reflection, and index it by native name.
 * The getters read the current value or fall back to the type default. The Set methods push new
 * values into edited copies on the parameter data server. Calls that read these fields assume the
 * mapping and initialization have already run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Reflection;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.DataTypes;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    public class StatorPaDSHelper : PaDSHelperBase
    {
        
        #region Fields

        /// <summary>
        /// Maps a parameter type id to the FieldInfo of the private field that should hold that
        /// parameter. It is filled by InitializeTypeData and read by both initialization methods,
        /// so it must exist before either runs. The field names are passed to GetField as strings,
        /// so renaming any parameter field below without changing its string makes GetField return
        /// null for that entry.
        /// </summary>
        Hashtable parametersTable = null;

        /// <summary>
        /// Reused as the return object of ReferenceImpedances. It is cleared and refilled on each
        /// read rather than replaced.
        /// </summary>
        Dictionary<ReferenceImpedance, ComplexNumber> referenceImpedancesParameter = null;
        
        //Trip Block Parameter
        IParameter tripBlockParameter = null;

        /// <summary>
        /// The parameter fields from here down are not set by their declarations. Reflection
        /// assigns them during initialization, keyed by type id, and a field stays null when the
        /// block has no parameter with the matching id. The public properties can also replace them
        /// directly, which bypasses the type-id table.
        /// </summary>
        IParameter maxLimitRMSVoltageParameter = null;

        IParameter maxLimitRMSCurrentParameter = null;

        IParameter minLimitRMSVoltageParameter = null;

        IParameter minLimitRMSCurrentParameter = null;
       
        //Parameters related to  Calibration factors

        IParameter multiplicationCoefficientRealParameter = null;
        /// <summary>
        /// Together with the real part above, these hold the four parts of the calibration factors:
        /// the real and imaginary parts of the multiplicative and additive coefficients. Their
        /// getters, default and limit properties each combine one real and one imaginary parameter
        /// into a ComplexNumber.
        /// </summary>
        IParameter multiplicationCoefficientImaginaryParameter = null;
        IParameter additiveCoefficientRealParameter = null;
        IParameter additiveCoefficientImaginaryParameter = null;

        //Parameters related to  Reference Impedance

        IParameter firstRefImpedanceResistanceStatorParameter = null;    
          
        /// <summary>
        /// The ten reference-impedance fields come in five resistance/reactance pairs. Each pair is
        /// addressed by one ReferenceImpedance value, from one to five, in ReferenceImpedances,
        /// SetRefRAndRefX and the GetRef limit methods.
        /// </summary>
        IParameter firstRefImpedanceReactanceStatorParameter = null;     

        IParameter secondRefImpedanceResistanceStatorParameter = null;   
       
        IParameter secondRefImpedanceReactanceStatorParameter = null;     
      
        IParameter thirdRefImpedanceResistanceStatorParameter = null;      
      
        IParameter thirdRefImpedanceReactanceStatorParameter = null;      

        IParameter fourthRefImpedanceResistanceStatorParameter = null;     
     
        IParameter fourthRefImpedanceReactanceStatorParameter = null;      

        IParameter fifthRefImpedanceResistanceStatorParameter = null;       
     
        IParameter fifthRefImpedanceReactanceStatorParameter = null;

        //Parameters related to Measurement

        IParameter injectedFrequencyStatorParameter = null;

        /// <summary>
        /// Read by RTrip and RAlarm below. Unlike the calibration getters, those two do not check
        /// for a null parameter first.
        /// </summary>
        IParameter rTripStatorParameter = null;

        IParameter rAlarmStatorParameter = null;
        #endregion Fieldss

        #region Parameters

        public IParameter TripBlockParameter
        {
            get { return tripBlockParameter; }
            set { tripBlockParameter = value; }
        }

        public IParameter MaxLimitRMSVoltageParameter
        {
            get { return maxLimitRMSVoltageParameter; }
            set { maxLimitRMSVoltageParameter = value; }
        }

        public IParameter MaxLimitRMSCurrentParameter
        {
            get { return maxLimitRMSCurrentParameter; }
            set { maxLimitRMSCurrentParameter = value; }
        }

        public IParameter MinLimitRMSVoltageParameter
        {
            get { return minLimitRMSVoltageParameter; }
            set { minLimitRMSVoltageParameter = value; }
        }

        public IParameter MinLimitRMSCurrentParameter
        {
            get { return minLimitRMSCurrentParameter; }
            set { minLimitRMSCurrentParameter = value; }
        }

        public IParameter MultiplicationCoefficientRealParameter
        {
            get { return multiplicationCoefficientRealParameter; }
            set { multiplicationCoefficientRealParameter = value; }
        }

        public IParameter MultiplicationCoefficientImaginaryParameter
        {
            get { return multiplicationCoefficientImaginaryParameter; }
            set { multiplicationCoefficientImaginaryParameter = value; }
        }

        public IParameter AdditiveCoefficientRealParameter
        {
            get { return additiveCoefficientRealParameter; }
            set { additiveCoefficientRealParameter = value; }
        }

        public IParameter AdditiveCoefficientImaginaryParameter
        {
            get { return additiveCoefficientImaginaryParameter; }
            set { additiveCoefficientImaginaryParameter = value; }
        }

        public IParameter FirstRefImpedanceResistanceStatorParameter
        {
            get { return firstRefImpedanceResistanceStatorParameter; }
            set { firstRefImpedanceResistanceStatorParameter = value; }
        }

        public IParameter FirstRefImpedanceReactanceStatorParameter
        {
            get { return firstRefImpedanceReactanceStatorParameter; }
            set { firstRefImpedanceReactanceStatorParameter = value; }
        }

        public IParameter SecondRefImpedanceResistanceStatorParameter
        {
            get { return secondRefImpedanceResistanceStatorParameter; }
            set { secondRefImpedanceResistanceStatorParameter = value; }
        }

        public IParameter SecondRefImpedanceReactanceStatorParameter
        {
            get { return secondRefImpedanceReactanceStatorParameter; }
            set { secondRefImpedanceReactanceStatorParameter = value; }
        }

        public IParameter ThirdRefImpedanceResistanceStatorParameter
        {
            get { return thirdRefImpedanceResistanceStatorParameter; }
            set { thirdRefImpedanceResistanceStatorParameter = value; }
        }

        public IParameter ThirdRefImpedanceReactanceStatorParameter
        {
            get { return thirdRefImpedanceReactanceStatorParameter; }
            set { thirdRefImpedanceReactanceStatorParameter = value; }
        }

        public IParameter FourthRefImpedanceResistanceStatorParameter
        {
            get { return fourthRefImpedanceResistanceStatorParameter; }
            set { fourthRefImpedanceResistanceStatorParameter = value; }
        }

        public IParameter FourthRefImpedanceReactanceStatorParameter
        {
            get { return fourthRefImpedanceReactanceStatorParameter; }
            set { fourthRefImpedanceReactanceStatorParameter = value; }
        }

        public IParameter FifthRefImpedanceResistanceStatorParameter
        {
            get { return fifthRefImpedanceResistanceStatorParameter; }
            set { fifthRefImpedanceResistanceStatorParameter = value; }
        }

        public IParameter FifthRefImpedanceReactanceStatorParameter
        {
            get { return fifthRefImpedanceReactanceStatorParameter; }
            set { fifthRefImpedanceReactanceStatorParameter = value; }
        }
       
        /// <summary>
        /// Looks up a parameter by its native name in the collection built during initialization.
        /// It returns null, without throwing, when initialization has not run yet or when the name
        /// matched no mapped parameter. Parameters whose type id was not in parametersTable are
        /// never added, so they are not reachable here.
        /// </summary>
        public override IParameter this[string nativeName]
        {
            get
            {
                if (parameterCollection != null && parameterCollection.ContainsKey(nativeName))
                    return this.parameterCollection[nativeName];
                return null;
            }
        }

        public IParameter InjectedFrequencyStatorParameter
        {
            get { return injectedFrequencyStatorParameter; }
            set { injectedFrequencyStatorParameter = value; }
        }

        public IParameter RTripStatorParameter
        {
            get { return rTripStatorParameter; }
            set { rTripStatorParameter = value; }
        }

        public IParameter RAlarmStatorParameter
        {
            get { return rAlarmStatorParameter; }
            set { rAlarmStatorParameter = value; }
        }
        
        #endregion Parameters

        #region Methods

        #region Protected Methods

        /// <summary>
        /// Every key comes from a property of typeData and every value is a FieldInfo for this
        /// instance. Hashtable.Add throws ArgumentException if two of these typeData ids are equal,
        /// so each id must be distinct. Both dictionaries are created fresh here, so a second call
        /// drops any earlier mapping.
        /// </summary>
        protected override void InitializeTypeData(IGITTypeData typeData)
        {
            //ParametersTable builds a map between a TypeNativeName and the corresponding member of the IStatorPaDSHelper class.

            parametersTable = new Hashtable();
            referenceImpedancesParameter = new Dictionary<ReferenceImpedance, ComplexNumber>();

            // GetField with NonPublic | Instance finds the private instance fields declared in
            // this class. The returned FieldInfo is later passed to SetValue with this as the
            // target.
            parametersTable.Add(typeData.MultConstRealStator, 
                this.GetType().GetField("multiplicationCoefficientRealParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MultConstImaginaryStator, 
                this.GetType().GetField("multiplicationCoefficientImaginaryParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.AddConstRealStator, 
                this.GetType().GetField("additiveCoefficientRealParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.AddConstImaginaryStator,
                this.GetType().GetField("additiveCoefficientImaginaryParameter", BindingFlags.NonPublic | BindingFlags.Instance));

            parametersTable.Add(typeData.FirstRefImpedanceResistanceStator,
                this.GetType().GetField("firstRefImpedanceResistanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.FirstRefImpedanceReactanceStator,
                this.GetType().GetField("firstRefImpedanceReactanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.SecondRefImpedanceResistanceStator,
                this.GetType().GetField("secondRefImpedanceResistanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.SecondRefImpedanceReactanceStator,
                this.GetType().GetField("secondRefImpedanceReactanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.ThirdRefImpedanceResistanceStator,
                this.GetType().GetField("thirdRefImpedanceResistanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.ThirdRefImpedanceReactanceStator,
                this.GetType().GetField("thirdRefImpedanceReactanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.FourthRefImpedanceResistanceStator,
                this.GetType().GetField("fourthRefImpedanceResistanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.FourthRefImpedanceReactanceStator,
                this.GetType().GetField("fourthRefImpedanceReactanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.FifthRefImpedanceResistanceStator,
                this.GetType().GetField("fifthRefImpedanceResistanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.FifthRefImpedanceReactanceStator,
                this.GetType().GetField("fifthRefImpedanceReactanceStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));

            // The trip-block parameter is keyed by ToolBlockTripStator, not by a name containing
            // TripBlock. It is what the TripBlock property below reads and writes.
            parametersTable.Add(typeData.ToolBlockTripStator,
                this.GetType().GetField("tripBlockParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MaxLimitRMSVoltageStator,
                this.GetType().GetField("maxLimitRMSVoltageParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MaxLimitRMSCurrentStator,
                this.GetType().GetField("maxLimitRMSCurrentParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MinLimitRMSVoltageStator,
                this.GetType().GetField("minLimitRMSVoltageParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.MinLimitRMSCurrentStator,
                this.GetType().GetField("minLimitRMSCurrentParameter", BindingFlags.NonPublic | BindingFlags.Instance));

            // The last three entries cover the measurement parameters used by
            // SetInjectedFrequency, the frequency limit methods, RTrip and RAlarm.
            parametersTable.Add(typeData.InjectedFrequencyStator,
                this.GetType().GetField("injectedFrequencyStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.RTripStator,
                this.GetType().GetField("rTripStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
            parametersTable.Add(typeData.RAlarmStator,
                this.GetType().GetField("rAlarmStatorParameter", BindingFlags.NonPublic | BindingFlags.Instance));
        }
        #endregion Protected Methods

        #region Public Methods
        /// <summary>
        /// To initialize function block parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // Initialization is skipped once the collection holds at least one entry, so repeated
            // calls are cheap. If the function block was not found last time, the collection is
            // left empty and the next call tries again.
            if (parameterCollection == null || parameterCollection.Count == 0)
            {
                parameterCollection = new Dictionary<string, IParameter>();
                // The helper and the block object are stored in the base-class fields, where the
                // Set methods later use functionBlockNSO to address edited parameters.
                cDSHelper = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetCDSHelper();
                functionBlockNSO = cDSHelper.GetFunctionBlockNSO(FunctionBlock.Stator);

                if (functionBlockNSO != null)
                {
                    // For each parameter of the block, the type id is looked up in
                    // parametersTable. On a match the FieldInfo stores the parameter in its field
                    // and the parameter is indexed by native name. Parameters with unmapped ids
                    // are ignored.
                    foreach (IParameter param in this.GetParameters())
                    {
                        // version 14
                        IParameterTypeData_v14 paramTypeData = param.TypeData as IParameterTypeData_v14;
                        // The lookup uses TypeId from the version-14 type-data interface, while
                        // the collection key below comes from the plain TypeData.NativeName.
                        if (parametersTable.ContainsKey(paramTypeData.TypeId))
                        {
                            FieldInfo member = (FieldInfo)(parametersTable[paramTypeData.TypeId]);
                            member.SetValue(this, param);

                            // If two parameters share a native name, the collection keeps the
                            // first one. The field is still assigned on every match, so for a
                            // repeated type id the field ends up holding the last one.
                            if (!parameterCollection.ContainsKey(param.TypeData.NativeName))
                            {
                                parameterCollection.Add(param.TypeData.NativeName, param);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To initialize function block parameters
        /// </summary>
        public override void InitializeParametersAfterReset()
        {
            // Unlike InitializeParameters, this always discards the current collection and
            // rebuilds it. Fields are reassigned only for parameters that are found again. A field
            // whose parameter is now absent keeps its previous object.
            this.parameterCollection = new Dictionary<string, IParameter>();
            cDSHelper = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetCDSHelper();
            functionBlockNSO = this.cDSHelper.GetFunctionBlockNSO(FunctionBlock.Stator);

            if (functionBlockNSO != null)
            {
                foreach (IParameter param in this.GetParameters())
                {
                    // version 14
                    IParameterTypeData_v14 paramTypeData = param.TypeData as IParameterTypeData_v14;                    
                    
                    // Same matching rule as in InitializeParameters: type id selects the field,
                    // native name keys the collection, and the first entry per native name wins.
                    if (parametersTable.ContainsKey(paramTypeData.TypeId))
                    {
                        FieldInfo member = (FieldInfo)(parametersTable[paramTypeData.TypeId]);                      
                        member.SetValue(this, param);

                        if (!parameterCollection.ContainsKey(param.TypeData.NativeName))
                        {
                            parameterCollection.Add(param.TypeData.NativeName, param);
                        }
                    }
                }
            }
        }

        #region Get/Set Methods

        /// <summary>
        /// The stored encoding is inverted with respect to the bool. Text "0" means the trip block
        /// is on (true), and any other text, for example "1", means false. The getter assumes
        /// tripBlockParameter was assigned during initialization.
        /// </summary>
        public override bool TripBlock
        {

            get 
            {
                string tripBlock = Boolean.FalseString;
                // When the parameter has no value, the type default is used instead with the same
                // rule. A default of "0" therefore makes TripBlock true.
                if (tripBlockParameter.GetValue() != null)
                {
                    // Comparison is on the invariant-culture string, so a numeric 0 or the text
                    // "0" both match. "0.0" or "00" would not match and give false.
                    if (Convert.ToString(tripBlockParameter.GetValue(), CultureInfo.InvariantCulture).Equals("0"))
                        tripBlock = Boolean.TrueString;

                    return Convert.ToBoolean(tripBlock, CultureInfo.InvariantCulture);
                }
                else
                {
                    if (Convert.ToString(tripBlockParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture).Equals("0"))
                        tripBlock = Boolean.TrueString;

                    return Convert.ToBoolean(tripBlock, CultureInfo.InvariantCulture);
                }
            }
            // true is written as "0" and false as "1", the reverse of the usual boolean encoding
            // and consistent with the getter.
            set
            {
                string tripBlockValue = null;

                if (value)
                    tripBlockValue = "0";
                else
                    tripBlockValue = "1";

                // The value is sent through the dispatcher helper for the stator block first. Only
                // then is the local parameter object updated, so the getter reflects the new value
                // after both steps.
                DataAccessFactory.GetDataAccessFactory(selectedNSO).GetParameterDispatcherHelper().WriteTripBlockParameter(FunctionBlock.Stator, tripBlockValue);

                tripBlockParameter.SetValue(tripBlockValue);
            }
        }
       
        /// <summary>
        /// This and the next three limit properties return the current value converted with the
        /// invariant culture. When the value is null they fall back to the parameter's type
        /// default. For example, a stored "12.5" yields 12.5 regardless of the machine's decimal
        /// separator.
        /// </summary>
        public override double MaxLimitRMSVoltage
        {
            get
            {
                if (maxLimitRMSVoltageParameter.GetValue() != null)
                    return Convert.ToDouble(maxLimitRMSVoltageParameter.GetValue(), CultureInfo.InvariantCulture);
                else
                    return Convert.ToDouble(maxLimitRMSVoltageParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture);
            }
        }

        public override double MaxLimitRMSCurrent
        {
            get
            {
                if (maxLimitRMSCurrentParameter.GetValue() != null)
                    return Convert.ToDouble(maxLimitRMSCurrentParameter.GetValue(), CultureInfo.InvariantCulture);
                else
                    return Convert.ToDouble(maxLimitRMSCurrentParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture);
            }
        }

        public override double MinLimitRMSVoltage
        {
            get
            {
                if (minLimitRMSVoltageParameter.GetValue() != null)
                    return Convert.ToDouble(minLimitRMSVoltageParameter.GetValue(), CultureInfo.InvariantCulture);
                else
                    return Convert.ToDouble(minLimitRMSVoltageParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture);
            }
        }

        public override double MinLimitRMSCurrent
        {
            get
            {
                if (minLimitRMSCurrentParameter.GetValue() != null)
                    return Convert.ToDouble(minLimitRMSCurrentParameter.GetValue(), CultureInfo.InvariantCulture);
                else
                    return Convert.ToDouble(minLimitRMSCurrentParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Builds the five entries, one through five, from the five resistance/reactance pairs
        /// using GetRefImpedanceFromRefRAndRefX from the base class. The same dictionary instance
        /// is returned on each read and is cleared and refilled here. A caller holding an earlier
        /// result will see it change on the next read.
        /// </summary>
        public override Dictionary<ReferenceImpedance,ComplexNumber> ReferenceImpedances
        {
            get
            {
                referenceImpedancesParameter.Clear();
                referenceImpedancesParameter.Add(ReferenceImpedance.one, GetRefImpedanceFromRefRAndRefX(firstRefImpedanceResistanceStatorParameter, firstRefImpedanceReactanceStatorParameter));
                referenceImpedancesParameter.Add(ReferenceImpedance.two, GetRefImpedanceFromRefRAndRefX(secondRefImpedanceResistanceStatorParameter, secondRefImpedanceReactanceStatorParameter));
                referenceImpedancesParameter.Add(ReferenceImpedance.three, GetRefImpedanceFromRefRAndRefX(thirdRefImpedanceResistanceStatorParameter, thirdRefImpedanceReactanceStatorParameter));
                referenceImpedancesParameter.Add(ReferenceImpedance.four, GetRefImpedanceFromRefRAndRefX(fourthRefImpedanceResistanceStatorParameter, fourthRefImpedanceReactanceStatorParameter));
                referenceImpedancesParameter.Add(ReferenceImpedance.five, GetRefImpedanceFromRefRAndRefX(fifthRefImpedanceResistanceStatorParameter, fifthRefImpedanceReactanceStatorParameter));
               
                return referenceImpedancesParameter;
            }
        }

        /// <summary>
        /// Uses only the type defaults, never the current values, so the result does not change
        /// with edits. Both additive parameters must be assigned, since there is no null check
        /// here.
        /// </summary>
        public override ComplexNumber DefaultAdditiveCoefficient
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(this.additiveCoefficientRealParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture),
                                         Convert.ToDouble(this.additiveCoefficientImaginaryParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Combines the real and imaginary multiplication defaults in the same way. The imaginary
        /// part is read through its public property, which returns the same field.
        /// </summary>
        public override ComplexNumber DefaultMultificationCoefficient
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(this.multiplicationCoefficientRealParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture),
                                         Convert.ToDouble(this.MultiplicationCoefficientImaginaryParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Falls back in two stages. If either parameter object is missing, the result is (0, 0).
        /// If both exist but either current value is null, both parts come from the type defaults.
        /// For example, a real value of 1.02 with a null imaginary value gives the default pair,
        /// not 1.02 combined with a default.
        /// </summary>
        public override ComplexNumber MultiplicationCoefficient
        {
            get
            {                
                if (this.multiplicationCoefficientRealParameter != null && this.multiplicationCoefficientImaginaryParameter != null)
                {
                    if (multiplicationCoefficientRealParameter.GetValue() != null && multiplicationCoefficientImaginaryParameter.GetValue() != null)
                    {
                        return new ComplexNumber(Convert.ToDouble(this.multiplicationCoefficientRealParameter.GetValue(), CultureInfo.InvariantCulture),
                                                 Convert.ToDouble(this.multiplicationCoefficientImaginaryParameter.GetValue(), CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        return new ComplexNumber(Convert.ToDouble(this.multiplicationCoefficientRealParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture),
                                                 Convert.ToDouble(this.multiplicationCoefficientImaginaryParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
                    }
                }
                return new ComplexNumber(0,0);                
            }
        }

        /// <summary>
        /// Uses the same fallback rules as MultiplicationCoefficient, applied to the additive real
        /// and imaginary parameters.
        /// </summary>
        public override ComplexNumber AdditiveCoefficient
        {
            get
            {
                if (this.additiveCoefficientRealParameter != null && this.additiveCoefficientImaginaryParameter != null)
                {
                    if (additiveCoefficientRealParameter.GetValue() != null && additiveCoefficientImaginaryParameter.GetValue() != null)
                    {
                        return new ComplexNumber(Convert.ToDouble(this.additiveCoefficientRealParameter.GetValue(), CultureInfo.InvariantCulture),
                                                 Convert.ToDouble(this.additiveCoefficientImaginaryParameter.GetValue(), CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        return new ComplexNumber(Convert.ToDouble(this.additiveCoefficientRealParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture),
                                                 Convert.ToDouble(this.additiveCoefficientImaginaryParameter.TypeData.DefaultValue, CultureInfo.InvariantCulture));
                    }                  
                }
                return new ComplexNumber(0, 0);                
            }
        }

        /// <summary>
        /// Writes go to the edited copy of each parameter fetched from parameterDataServer by
        /// native name, not to the cached IParameter. The getters therefore keep returning the old
        /// cached value until something refreshes it. Each of the four parts is skipped
        /// independently when its parameter is absent. Each value is narrowed to float and
        /// formatted with that parameter's own Format string under the invariant culture. For
        /// example, 1.23456789 with a format such as "F3" becomes "1.235".
        /// </summary>
        public override void SetCalibrationFactors(ComplexNumber multiplicationCoefficient, ComplexNumber additiveCoefficient)
        {
            if (this.multiplicationCoefficientRealParameter != null)
                this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.multiplicationCoefficientRealParameter.TypeData.NativeName).SetValue(((float)multiplicationCoefficient.Real).ToString(this.multiplicationCoefficientRealParameter.TypeData.Format, CultureInfo.InvariantCulture));
            if (this.multiplicationCoefficientImaginaryParameter != null)
                this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.multiplicationCoefficientImaginaryParameter.TypeData.NativeName).SetValue(((float)multiplicationCoefficient.Imaginary).ToString(this.multiplicationCoefficientImaginaryParameter.TypeData.Format, CultureInfo.InvariantCulture));
            if (this.additiveCoefficientRealParameter != null)
                this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.additiveCoefficientRealParameter.TypeData.NativeName).SetValue(((float)additiveCoefficient.Real).ToString(additiveCoefficientRealParameter.TypeData.Format, CultureInfo.InvariantCulture));
            if (this.additiveCoefficientImaginaryParameter != null)
                this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.additiveCoefficientImaginaryParameter.TypeData.NativeName).SetValue(((float)additiveCoefficient.Imaginary).ToString(additiveCoefficientImaginaryParameter.TypeData.Format, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes the resistance and reactance of the selected reference impedance into their
        /// edited parameters. The formatting is the same as in SetCalibrationFactors: narrowed to
        /// float, then formatted with each parameter's Format under the invariant culture. Each
        /// half is skipped if its parameter is absent. A value outside one to five reaches the
        /// default case and writes nothing.
        /// </summary>
        public override void SetRefRAndRefX(ReferenceImpedance referenceImpedanceName, double referenceResistance, double referenceReactance)
        {
            switch (referenceImpedanceName)
            {
                case ReferenceImpedance.one:                    
                    if (firstRefImpedanceResistanceStatorParameter != null)
                        this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.firstRefImpedanceResistanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceResistance).ToString(firstRefImpedanceResistanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    if (firstRefImpedanceReactanceStatorParameter != null)
                         this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.firstRefImpedanceReactanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceReactance).ToString(firstRefImpedanceReactanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));                    
                    break;
                case ReferenceImpedance.two:                    
                    if (secondRefImpedanceResistanceStatorParameter != null)
                        this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.secondRefImpedanceResistanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceResistance).ToString(secondRefImpedanceResistanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    if (secondRefImpedanceReactanceStatorParameter != null)
                        this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.secondRefImpedanceReactanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceReactance).ToString(secondRefImpedanceReactanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));                    
                    break;
                case ReferenceImpedance.three:                 
                    if (thirdRefImpedanceResistanceStatorParameter != null)
                        this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.thirdRefImpedanceResistanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceResistance).ToString(thirdRefImpedanceResistanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    if (thirdRefImpedanceReactanceStatorParameter != null)
                        this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.thirdRefImpedanceReactanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceReactance).ToString(thirdRefImpedanceReactanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    
                    break;
                case ReferenceImpedance.four:                    
                    if (fourthRefImpedanceResistanceStatorParameter != null)
                        this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.fourthRefImpedanceResistanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceResistance).ToString(fourthRefImpedanceResistanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    if (fourthRefImpedanceReactanceStatorParameter != null)
                        this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.fourthRefImpedanceReactanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceReactance).ToString(fourthRefImpedanceReactanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    break;
                case ReferenceImpedance.five:                   
                    if (fifthRefImpedanceResistanceStatorParameter != null)
                        this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.fifthRefImpedanceResistanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceResistance).ToString(fifthRefImpedanceResistanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));
                    if (fifthRefImpedanceReactanceStatorParameter != null)
                        this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.fifthRefImpedanceReactanceStatorParameter.TypeData.NativeName).SetValue(((float)referenceReactance).ToString(fifthRefImpedanceReactanceStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));                   
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes to the edited parameter, using the same float narrowing and per-parameter format
        /// as the other Set methods. It does nothing when the frequency parameter was not mapped.
        /// </summary>
        public override void SetInjectedFrequency(double frequency)
        {
            if (injectedFrequencyStatorParameter != null)
                this.parameterDataServer.GetEditedParameter(functionBlockNSO, this.injectedFrequencyStatorParameter.TypeData.NativeName).SetValue(((float)frequency).ToString(this.injectedFrequencyStatorParameter.TypeData.Format, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns the type-data minimum of the injected frequency, or 0 when that parameter was
        /// not mapped. A caller cannot tell a real minimum of 0 from a missing parameter.
        /// </summary>
        public override double GetFrequencyMinLimit()
        {
            double minLimit = 0;
            if(injectedFrequencyStatorParameter != null)
                minLimit = injectedFrequencyStatorParameter.TypeData.MinimumValue;
            return minLimit;
        }

        /// <summary>
        /// Returns the type-data maximum, or 0 when the parameter is absent, in the same way as
        /// GetFrequencyMinLimit.
        /// </summary>
        public override double GetFrequencyMaxLimit()
        {
            double maxLimit = 0;
            if (injectedFrequencyStatorParameter != null)
                maxLimit = injectedFrequencyStatorParameter.TypeData.MaximumValue;
            return maxLimit;
        }

        /// <summary>
        /// Picks the resistance parameter of the selected pair and returns its type-data maximum. A
        /// ReferenceImpedance value outside one to five returns 0. There is no null check on the
        /// chosen parameter.
        /// </summary>
        public override double GetRefRMaxLimit(ReferenceImpedance referenceImpedanceName)
        {
            double maxLimit = 0;
            switch (referenceImpedanceName)
            {
                case ReferenceImpedance.one:                    
                    maxLimit = firstRefImpedanceResistanceStatorParameter.TypeData.MaximumValue;
                    break;
                case ReferenceImpedance.two:
                    maxLimit = secondRefImpedanceResistanceStatorParameter.TypeData.MaximumValue;
                    break;
                case ReferenceImpedance.three:                    
                    maxLimit = thirdRefImpedanceResistanceStatorParameter.TypeData.MaximumValue;
                    break;
                case ReferenceImpedance.four:                    
                    maxLimit = fourthRefImpedanceResistanceStatorParameter.TypeData.MaximumValue;
                    break;
                case ReferenceImpedance.five:                    
                    maxLimit = fifthRefImpedanceResistanceStatorParameter.TypeData.MaximumValue;
                    break;                
            }
            return maxLimit;
        }

        /// <summary>
        /// Same selection as GetRefRMaxLimit but returns the resistance minimum. Values outside one
        /// to five return 0.
        /// </summary>
        public override double GetRefRMinLimit(ReferenceImpedance referenceImpedanceName)
        {
            double minLimit = 0;
            switch (referenceImpedanceName)
            {
                case ReferenceImpedance.one:                    
                    minLimit = firstRefImpedanceResistanceStatorParameter.TypeData.MinimumValue;
                    break;
                case ReferenceImpedance.two:
                    minLimit = secondRefImpedanceResistanceStatorParameter.TypeData.MinimumValue;
                    break;
                case ReferenceImpedance.three:                    
                    minLimit = thirdRefImpedanceResistanceStatorParameter.TypeData.MinimumValue;
                    break;
                case ReferenceImpedance.four:                    
                    minLimit = fourthRefImpedanceResistanceStatorParameter.TypeData.MinimumValue;
                    break;
                case ReferenceImpedance.five:                    
                    minLimit = fifthRefImpedanceResistanceStatorParameter.TypeData.MinimumValue;
                    break;               
            }
            return minLimit;
        }

        /// <summary>
        /// Selects the reactance half of the pair instead of the resistance half and returns its
        /// type-data maximum. Values outside one to five return 0.
        /// </summary>
        public override double GetRefXMaxLimit(ReferenceImpedance referenceImpedanceName)
        {
            double maxLimit = 0;
            switch (referenceImpedanceName)
            {
                case ReferenceImpedance.one:                    
                    maxLimit = firstRefImpedanceReactanceStatorParameter.TypeData.MaximumValue;
                    break;
                case ReferenceImpedance.two:
                    maxLimit = secondRefImpedanceReactanceStatorParameter.TypeData.MaximumValue;
                    break;
                case ReferenceImpedance.three:                    
                    maxLimit = thirdRefImpedanceReactanceStatorParameter.TypeData.MaximumValue;
                    break;
                case ReferenceImpedance.four:                    
                    maxLimit = fourthRefImpedanceReactanceStatorParameter.TypeData.MaximumValue;
                    break;
                case ReferenceImpedance.five:                    
                    maxLimit = fifthRefImpedanceReactanceStatorParameter.TypeData.MaximumValue;
                    break;
            }
            return maxLimit;
        }

        /// <summary>
        /// Returns the reactance minimum for the selected pair, or 0 for a value outside one to
        /// five.
        /// </summary>
        public override double GetRefXMinLimit(ReferenceImpedance referenceImpedanceName)
        {
            double minLimit = 0;
            switch (referenceImpedanceName)
            {
                case ReferenceImpedance.one:                    
                    minLimit = firstRefImpedanceReactanceStatorParameter.TypeData.MinimumValue;
                    break;
                case ReferenceImpedance.two:
                    minLimit = secondRefImpedanceReactanceStatorParameter.TypeData.MinimumValue;
                    break;
                case ReferenceImpedance.three:                    
                    minLimit = thirdRefImpedanceReactanceStatorParameter.TypeData.MinimumValue;
                    break;
                case ReferenceImpedance.four:                    
                    minLimit = fourthRefImpedanceReactanceStatorParameter.TypeData.MinimumValue;
                    break;
                case ReferenceImpedance.five:                    
                    minLimit = fifthRefImpedanceReactanceStatorParameter.TypeData.MinimumValue;
                    break;
            }
            return minLimit;
        }

        /// <summary>
        /// Combines the type-data maxima of the real and imaginary multiplication parameters into
        /// one complex bound. Each part is limited separately; this is not a bound on magnitude.
        /// </summary>
        public override ComplexNumber MaxLimitMultiplicationFactor
        {
            get 
            {
                return new ComplexNumber(Convert.ToDouble(multiplicationCoefficientRealParameter.TypeData.MaximumValue, CultureInfo.InvariantCulture),
                                         Convert.ToDouble(multiplicationCoefficientImaginaryParameter.TypeData.MaximumValue, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Complex lower bound built from the two multiplication minima, part by part.
        /// </summary>
        public override ComplexNumber MinLimitMultiplicationFactor
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(multiplicationCoefficientRealParameter.TypeData.MinimumValue, CultureInfo.InvariantCulture),
                                         Convert.ToDouble(multiplicationCoefficientImaginaryParameter.TypeData.MinimumValue, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Complex upper bound for the additive coefficient, built from the maxima of its real and
        /// imaginary parameters.
        /// </summary>
        public override ComplexNumber MaxLimitAdditionFactor
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(additiveCoefficientRealParameter.TypeData.MaximumValue, CultureInfo.InvariantCulture),
                                         Convert.ToDouble(additiveCoefficientImaginaryParameter.TypeData.MaximumValue, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Complex lower bound for the additive coefficient, built from the two minima.
        /// </summary>
        public override ComplexNumber MinLimitAdditionFactor
        {
            get
            {
                return new ComplexNumber(Convert.ToDouble(additiveCoefficientRealParameter.TypeData.MinimumValue, CultureInfo.InvariantCulture),
                                         Convert.ToDouble(additiveCoefficientImaginaryParameter.TypeData.MinimumValue, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Unlike the RMS limit getters, this converts through ToString and then double.Parse with
        /// the invariant culture. The stored object's text must therefore use a period decimal
        /// separator; for example "1500" gives 1500.0. A null value falls back to the type default,
        /// converted the same way.
        /// </summary>
        public override double RTrip
        {
            get
            {
                if (rTripStatorParameter.GetValue() != null)
                    return double.Parse(rTripStatorParameter.GetValue().ToString(), CultureInfo.InvariantCulture);
                else
                    return double.Parse(rTripStatorParameter.TypeData.DefaultValue.ToString(), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads the alarm value with the same ToString-then-parse path and the same default
        /// fallback as RTrip.
        /// </summary>
        public override double RAlarm
        {
            get
            {
                if (rAlarmStatorParameter.GetValue() != null)
                    return double.Parse(rAlarmStatorParameter.GetValue().ToString(), CultureInfo.InvariantCulture);
                else
                    return double.Parse(rAlarmStatorParameter.TypeData.DefaultValue.ToString(), CultureInfo.InvariantCulture);
            }
        }

        #endregion Get/Set Methods
        #endregion Public Methods

        /// <summary>
        /// Clears and drops the type-id table and the reference-impedance dictionary before calling
        /// the base Dispose. After this, ReferenceImpedances and either initialization method would
        /// hit a null dictionary until InitializeTypeData runs again.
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

            base.Dispose();
        }
        #endregion Methods
    }
}
