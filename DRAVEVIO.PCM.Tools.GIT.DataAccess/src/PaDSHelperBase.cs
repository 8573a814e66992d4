/*
 * Serves as a base for reading an IED function block's parameters from the host's parameter data
 * server. Initialize stores the navigator object, looks up the ParameterDataServer service and
 * then calls the derived class's InitializeTypeData hook. The queries read parameters of
 * functionBlockNSO, which this class leaves for derived classes to set. Active-setting-group
 * queries ask the parameter dispatcher helper for the group number and keep parameters whose
 * native name contains "SG_" followed by that number. Derived classes supply limits, coefficients
 * and reference impedances through the abstract members.
 */
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
   public abstract class PaDSHelperBase : IPaDSHelper
   {
      #region Members

      public abstract IParameter this[string nativeName] { get; }

      /// <summary>
      /// Not filled in this class; NoOfParameters reports 0 while it is null, and Dispose clears
      /// it.
      /// </summary>
      protected Dictionary<string, IParameter> parameterCollection;
      protected IPCMNavigatorStructureObject selectedNSO = null;
      /// <summary>
      /// Never assigned in this class, yet every parameter query reads from it, so a derived class
      /// must set it before those queries run.
      /// </summary>
      protected IPCMNavigatorStructureObject functionBlockNSO = null;
      protected IParameterDataServer parameterDataServer = null;
      protected ICDSHelper cDSHelper = null;

      #endregion

      #region Interface Properties

      public abstract bool TripBlock { get; set; }
      public abstract double MaxLimitRMSVoltage { get; }
      public abstract double MaxLimitRMSCurrent { get; }
      public abstract double MinLimitRMSVoltage { get; }
      public abstract double MinLimitRMSCurrent { get; }
      public abstract Dictionary<ReferenceImpedance, ComplexNumber> ReferenceImpedances { get; }
      public abstract ComplexNumber MultiplicationCoefficient { get; }
      public abstract ComplexNumber AdditiveCoefficient { get; }
      public abstract ComplexNumber DefaultMultificationCoefficient { get; }
      public abstract ComplexNumber DefaultAdditiveCoefficient { get; }

      #endregion

      #region Abstract Methods

      protected abstract void InitializeTypeData(IGITTypeData typeData);

      public abstract void InitializeParameters();

      public abstract void InitializeParametersAfterReset();

      public abstract void SetCalibrationFactors(ComplexNumber multiplicationCoefficient, ComplexNumber additiveCoefficient);

      public abstract void SetRefRAndRefX(ReferenceImpedance referenceImpedanceName, double referenceResistance, double referenceReactance);

      public abstract void SetInjectedFrequency(double frequency);

      public abstract double GetFrequencyMinLimit();

      public abstract double GetFrequencyMaxLimit();

      public abstract double GetRefRMaxLimit(ReferenceImpedance referenceImpedanceName);

      public abstract double GetRefRMinLimit(ReferenceImpedance referenceImpedanceName);

      public abstract double GetRefXMaxLimit(ReferenceImpedance referenceImpedanceName);

      public abstract double GetRefXMinLimit(ReferenceImpedance referenceImpedanceName);

      public abstract ComplexNumber MaxLimitMultiplicationFactor { get; }

      public abstract ComplexNumber MinLimitMultiplicationFactor { get; }

      public abstract ComplexNumber MaxLimitAdditionFactor { get; }

      public abstract ComplexNumber MinLimitAdditionFactor { get; }

      public abstract double RTrip { get; }

      public abstract double RAlarm { get; }

      #endregion

      #region Interface Method Implementation

      /// <summary>
      /// Reads both values with the invariant culture, so a string value such as "0.5" parses the
      /// same on any locale, and Convert gives 0 for a null value. Derived classes can override how
      /// the pair becomes a complex impedance.
      /// </summary>
      protected virtual ComplexNumber GetRefImpedanceFromRefRAndRefX(IParameter resistance, IParameter reactance)
      {
         return new ComplexNumber(Convert.ToDouble(resistance.GetValue(), CultureInfo.InvariantCulture), Convert.ToDouble(reactance.GetValue(), CultureInfo.InvariantCulture));
      }

      public int NoOfParameters
      {
         get
         {
            if (parameterCollection != null)
            {
               return parameterCollection.Count;
            }
            else
            {
               return 0;
            }
         }
      }

      public void Initialize(IPCMNavigatorStructureObject selectedNSO, IGITTypeData typeData)
      {
         this.selectedNSO = selectedNSO;
         // The as-cast gives null instead of throwing if the service has another type.
         this.parameterDataServer = this.selectedNSO.Kernel.GetServiceTool("ParameterDataServer") as IParameterDataServer;

         InitializeTypeData(typeData);
      }

      public IParameter[] GetParameters()
      {
         // The factory's parameter dispatcher helper must be the concrete
         // ParameterDispatcherHelper, otherwise this cast throws.
         int activeSettingGroupNumber = ((ParameterDispatcherHelper)DataAccessFactory.GetDataAccessFactory(selectedNSO).GetParameterDispatcherHelper()).GetActiveSettingGroupNumber();

         IParameter[] parameterValues = parameterDataServer.GetParameters(functionBlockNSO);

         var activeCollection = new List<IParameter>();
         foreach (IParameter parameter in parameterValues)
         {
            // This is a substring test: for group 2, any native name containing "SG_2" anywhere is
            // kept, and names of other groups are dropped.
            if (parameter.TypeData.NativeName.Contains("SG_" + Convert.ToString(activeSettingGroupNumber)))
            {
               activeCollection.Add(parameter);
            }
         }

         // The result holds the active group's parameters first, then the general settings. For
         // example, 4 active-group and 3 general parameters give 7, with the general ones starting
         // at index 4.
         IParameter[] generalSettingParameters = parameterDataServer.GetParameters(functionBlockNSO, ParameterFunction.GeneralSetting);
         IParameter[] result = new IParameter[activeCollection.Count + generalSettingParameters.Length];
         activeCollection.CopyTo(result, 0);
         generalSettingParameters.CopyTo(result, activeCollection.Count);
         return result;
      }

      public IParameter[] GetSettingParameters()
      {
         // Returns only the general settings, without any setting group parameters.
         return parameterDataServer.GetParameters(functionBlockNSO, ParameterFunction.GeneralSetting);
      }

      /// <summary>
      /// Applies the same group filter as GetParameters, but doesn't append the general settings.
      /// </summary>
      public IParameter[] GetActiveSettingParameters()
      {
         int activeSettingGroupNumber = ((ParameterDispatcherHelper)DataAccessFactory.GetDataAccessFactory(selectedNSO).GetParameterDispatcherHelper()).GetActiveSettingGroupNumber();

         IParameter[] nativeParameters = parameterDataServer.GetParameters(functionBlockNSO);

         List<IParameter> activeCollection = new List<IParameter>();
         foreach (IParameter parameter in nativeParameters)
         {
            if (parameter.TypeData.NativeName.Contains("SG_" + Convert.ToString(activeSettingGroupNumber)))
            {
               activeCollection.Add(parameter);
            }
         }

         return activeCollection.ToArray();
      }

      public IEditedParameter GetEditedParameter(IParameter parameter)
      {
         // Looks up the edited copy by the parameter's owner and native name, not by the parameter
         // object itself.
         return parameterDataServer.GetEditedParameter(parameter.Owner, parameter.TypeData.NativeName);
      }

      #endregion

      #region IDisposable members

      /// <summary>
      /// Virtual so derived classes can release their own state. This part empties the parameter
      /// dictionary before dropping it, which leaves NoOfParameters at 0.
      /// </summary>
      public virtual void Dispose()
      {
         if (parameterCollection != null)
         {
            parameterCollection.Clear();
            parameterCollection = null;
         }

         selectedNSO = null;
         functionBlockNSO = null;
         parameterDataServer = null;
         cDSHelper = null;

         GC.SuppressFinalize(this);
      }

      #endregion
   }
}
