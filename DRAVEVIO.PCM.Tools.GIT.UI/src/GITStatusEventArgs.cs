using System;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
	#region Using System
	
	using System;
	
	#endregion
/// <summary>
/// Event Argument class is used to send the Installing staus, Calibration status ,commissioning 
/// status and Monitoring status.
/// </summary>
  internal class GITStatusEventArgs:EventArgs
	{
    #region Attributes
    /// <summary>
    /// Attribute to store the Installing Process Status.
    /// </summary>
	  private DRAVEVIO.PCM.Tools.GIT.Enumerations.ProcessStatus installingStatus;
    /// <summary>
    /// Attribute to store the calibration process status.
    /// </summary>
  	private DRAVEVIO.PCM.Tools.GIT.Enumerations.ProcessStatus calibrationStatus;
    /// <summary>
    /// Attribute to store the Commissioning Process Status.
    /// </summary>
	  private DRAVEVIO.PCM.Tools.GIT.Enumerations.ProcessStatus commissioningStatus;
    /// <summary>
    /// Attribute to store the Monitoring Process Status.
    /// </summary>
    private DRAVEVIO.PCM.Tools.GIT.Enumerations.ProcessStatus monitoringStatus;
    #endregion

    #region GITStatusEventArgs Constructor
    /// <summary>
    /// Initializes a new instance of the <b>GITSTatusEventArgs</b> class.
    /// </summary>
	  internal GITStatusEventArgs()
		{
		}
    #endregion 

    #region InstallingStatus Property
    /// <summary>
    /// Retrieves or sets the Value of the <see cref="DRAVEVIO.PCM.Tools.GIT.UI.GITStatusEventArgs.installingStatus"/>
    /// property.
    /// </summary>
	  internal DRAVEVIO.PCM.Tools.GIT.Enumerations.ProcessStatus InstallingStatus
		{
			// No constructor or field initializer sets this status, so a handler reads the
			// ProcessStatus value zero unless the sender assigns it before raising the event.
			get
			{
				return this.installingStatus;
			}
			set
			{
				// The value is stored as given, with no range check, so a cast integer outside the
				// defined ProcessStatus members passes through to handlers.
				this.installingStatus = value;
			}
		}
    #endregion

    #region CalibrationStatus Property
    /// <summary>
    /// Retrieves or sets the Value of the <see cref="DRAVEVIO.PCM.Tools.GIT.UI.GITStatusEventArgs.calibrationStatus"/> 
    /// property.
    /// </summary>
    internal DRAVEVIO.PCM.Tools.GIT.Enumerations.ProcessStatus CalibrationStatus
    {
      // The calibration status also defaults to the ProcessStatus value zero until it is set.
      get
      {
        return this.calibrationStatus;
      }
      set
      {
        this.calibrationStatus = value;
      }
    }
    #endregion

    #region CommissioningStatus Property
    /// <summary>
    /// Retrieves or sets the Value of the <see cref="DRAVEVIO.PCM.Tools.GIT.UI.GITStatusEventArgs.commissioningStatus"/>
    /// property.
    /// </summary>
    internal DRAVEVIO.PCM.Tools.GIT.Enumerations.ProcessStatus CommissioningStatus
    {
      // The commissioning status defaults to the ProcessStatus value zero when the sender leaves
      // it unset.
      get
      {
        return this.commissioningStatus;
      }
      set
      {
        this.commissioningStatus = value;
      }
    }
    #endregion

    #region MonitoringStatus property
    /// <summary>
    /// Retrieves or sets the Value of the <see cref="DRAVEVIO.PCM.Tools.GIT.UI.GITStatusEventArgs.monitoringStatus"/>
    /// property.
    /// </summary>
    public DRAVEVIO.PCM.Tools.GIT.Enumerations.ProcessStatus MonitoringStatus
    {
      // This property is declared public, but it can only be reached from within the assembly,
      // because the class is internal.
      get
      {
        return this.monitoringStatus;
      }
      set 
      {
        this.monitoringStatus = value;
      }
    }
    #endregion
  }
}
