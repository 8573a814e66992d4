/*
 * Event payload that carries a calibration result text and its calibration factors, both readable
 * and settable by handlers.
 */
using System;

namespace DRAVEVIO.PCM.Tools.GIT.UI;

internal class CalibrationFactorsUpdatedEventArgs : EventArgs
{
	private Logic.CalibrationFactors calFactors;

	private string calibrationResult;

	internal Logic.CalibrationFactors CalFactors
	{
		get
		{
			return calFactors;
		}
		set
		{
			calFactors = value;
		}
	}

	public string CalibrationResult
	{
		get
		{
			return calibrationResult;
		}
		set
		{
			calibrationResult = value;
		}
	}
}
