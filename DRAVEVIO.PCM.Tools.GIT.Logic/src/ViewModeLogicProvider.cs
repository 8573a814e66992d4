/*
 * Converts one measurement Reading into six numbers for the selected ViewMode and appends them as
 * chart points, keeping no state between calls. Both AddReadingtoSeries overloads follow the same
 * path. They start six doubles at 0 and pass them by reference to CalculateValues, which
 * overwrites only those that its mode and zero checks allow. They then reduce the four deviation
 * values to an upper and a lower band. The overloads differ only in the x value, a time stamp or a
 * measurement number, and every impedance-to-number conversion goes through the small private
 * helpers, several of which invert the impedance with ComplexNumber.Pow(z, -1).
 */
using System.Collections.Generic;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using Syncfusion.Windows.Forms.Chart;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Turns each reading's impedances into the quantity of the chosen view and adds them to four
    /// chart series.
    /// </summary>
    internal static class ViewModeLogicProvider
    {
        #region Private Methods
        private static double GetAbsoluteImpedance(ComplexNumber impedance)
        {            
            // Used by the AbsoluteImpedance view and, through GetAbsoluteZZref, for the distance
            // from the reference; no guard is needed because nothing is divided.
            return impedance.GetModulus();
        }
        private static double GetRealImpedance(ComplexNumber impedance)
        {
            // The real and imaginary parts are read directly, so these views need no zero checks
            // in CalculateValues.
            return impedance.Real;
        }
        private static double GetImaginaryImpedance(ComplexNumber impedance)
        {
            return impedance.Imaginary;
        }
        /// <summary>
        /// Parallel resistance: the reciprocal of the real part of the admittance 1/Z. For Z = 1 -
        /// 1j, 1/Z = 0.5 + 0.5j, so R = 2.
        /// </summary>
        private static double GetResistance(ComplexNumber impedance)
        {
            // The division is in doubles, so a purely reactive impedance, whose admittance has a
            // zero real part, yields infinity rather than an exception; only an exactly zero
            // impedance is filtered out by the callers.
            return 1 / ComplexNumber.Pow(impedance, -1).Real;
        }

        /// <summary>
        /// Parallel capacitance, B / (2 * pi * f). Callers scale it by 1e9, which gives nanofarads
        /// when the input is in ohms and hertz.
        /// </summary>
        private static double GetCapacitance(ComplexNumber impedance, double frequency)
        {
            // Example: Z = 1 - 1j gives B = 0.5, and at 50 Hz that is 0.5 / 314.16, about 0.00159,
            // or about 1.59e6 after the callers' scaling.
            return ComplexNumber.Pow(impedance, -1).Imaginary / (2 * System.Math.PI * frequency);
        }
        /// <summary>
        /// Resistance of the fault alone: the measured admittance minus the reference admittance,
        /// then the reciprocal of its real part.
        /// </summary>
        private static double GetFaultResistance(ComplexNumber impedance, ComplexNumber referenceImpedance)
        {
            // Example: Z = 1 - 1j gives the admittance 0.5 + 0.5j and Zref = 4 gives 0.25, so the
            // difference has real part 0.25 and R = 4. A reading whose admittance has the same
            // real part as the reference gives a zero denominator and hence infinity.
            return 1 / (ComplexNumber.Pow(impedance, -1) - ComplexNumber.Pow(referenceImpedance, -1)).Real;
        }

        /// <summary>
        /// Real part of the admittance added on top of the reference admittance.
        /// </summary>
        private static double GetFaultConductance(ComplexNumber impedance, ComplexNumber referenceImpedance)
        {
            // With the same numbers as the fault resistance this returns 0.25, the reciprocal of
            // that resistance; there is no division by the difference here, so an unchanged
            // reading plots as 0 instead of infinity.
            return (ComplexNumber.Pow(impedance, -1) - ComplexNumber.Pow(referenceImpedance, -1)).Real;
        }
        private static double GetAbsoluteZZref(ComplexNumber impedance, ComplexNumber refImpedance)
        {
            // Subtracts in the complex plane before taking the modulus, so 4 + 5j against 1 + 1j
            // gives 3 + 4j, whose modulus is 5; this is not the difference of the two moduli.
            return GetAbsoluteImpedance((impedance - refImpedance));
        }
        #endregion

        #region Analyze Methods

        /// <summary>
        /// Plots against the reading's time stamp. The list needs at least four series, in the
        /// order value, average, upper band, lower band.
        /// </summary>
        internal static void AddReadingtoSeries(ViewMode mode, Reading reading,List<ChartSeries> serieses ,double frequency, ComplexNumber referenceImpedance)
        {
            // All six start at 0 because C# requires ref arguments to be assigned, and any value
            // that CalculateValues skips is plotted with this 0.
            double value = 0;
            double avgValue = 0;
            double positiveDevFactor1 = 0;
            double positiveDevFactor2 = 0;
            double negativeDevFactor1 = 0;
            double negativeDevFactor2 = 0;

            // The series are touched only after this returns, so a mode that skips everything
            // still adds four points, all at 0.
            CalculateValues(ref value,ref avgValue,ref positiveDevFactor1,ref positiveDevFactor2,ref negativeDevFactor1,ref negativeDevFactor2,mode,reading,frequency,referenceImpedance);

            // The series index fixes each value's role, and the List indexer throws if fewer than
            // four series are passed.
            serieses[0].Points.Add(new ChartPoint(reading.TimeStamp, value));
            serieses[1].Points.Add(new ChartPoint(reading.TimeStamp, avgValue));
            // The four deviation values are not ordered, so the upper band takes the largest and
            // the lower band the smallest.
            serieses[2].Points.Add(new ChartPoint(reading.TimeStamp, System.Math.Max(System.Math.Max(positiveDevFactor1, positiveDevFactor2), System.Math.Max(negativeDevFactor1, negativeDevFactor2))));
            // Skipped values of 0 still take part, so deviation values 3, 7, 2 and 5 give bands of
            // 7 and 2, but if the 2 had been skipped and left at 0, the lower band would be 0.
            serieses[3].Points.Add(new ChartPoint(reading.TimeStamp, System.Math.Min(System.Math.Min(positiveDevFactor1, positiveDevFactor2), System.Math.Min(negativeDevFactor1, negativeDevFactor2))));
        }
        /// <summary>
        /// Same as the overload above, but plots against a measurement number instead of the time
        /// stamp.
        /// </summary>
        internal static void AddReadingtoSeries(ViewMode mode, Reading reading, double measurementNumber, List<ChartSeries> serieses, double frequency, ComplexNumber referenceImpedance)
        {
            // Same zero start as the time-stamp overload, for the same reason.
            double value = 0;
            double avgValue = 0;
            double positiveDevFactor1 = 0;
            double positiveDevFactor2 = 0;
            double negativeDevFactor1 = 0;
            double negativeDevFactor2 = 0;

            CalculateValues(ref value,ref avgValue,ref positiveDevFactor1,ref positiveDevFactor2,ref negativeDevFactor1,ref negativeDevFactor2,mode,reading, frequency, referenceImpedance);

            // Only the x value differs from the other overload; the band calculation below is
            // identical.
            serieses[0].Points.Add(new ChartPoint(measurementNumber, value));
            serieses[1].Points.Add(new ChartPoint(measurementNumber, avgValue));
            serieses[2].Points.Add(new ChartPoint(measurementNumber, System.Math.Max(System.Math.Max(positiveDevFactor1, positiveDevFactor2), System.Math.Max(negativeDevFactor1, negativeDevFactor2))));
            serieses[3].Points.Add(new ChartPoint(measurementNumber, System.Math.Min(System.Math.Min(positiveDevFactor1, positiveDevFactor2), System.Math.Min(negativeDevFactor1, negativeDevFactor2))));
        }

        /// <summary>
        /// Any value that is skipped, whether for a zero impedance, a zero frequency, a missing
        /// reference or an unknown mode, stays 0 and is plotted as 0.
        /// </summary>
        private static void CalculateValues(ref double value,ref double avgValue,ref double positiveDevFactor1,ref double positiveDevFactor2 ,ref double negativeDevFactor1 ,ref double negativeDevFactor2, ViewMode mode, Reading reading, double frequency, ComplexNumber referenceImpedance)
        {
            // Each case writes at most the six outputs; a mode left out of the switch or a failed
            // check keeps the caller's 0.
            switch (mode)
            {
                case ViewMode.AbsoluteImpedance:
                    value = GetAbsoluteImpedance(reading.MeasuredImpedance);
                    avgValue = GetAbsoluteImpedance(reading.AvgImpedance);
                    positiveDevFactor1 = GetAbsoluteImpedance(reading.PositiveDevFactor1);
                    positiveDevFactor2 = GetAbsoluteImpedance(reading.PositiveDevfactor2);
                    negativeDevFactor1 = GetAbsoluteImpedance(reading.NegativeDevFactor1);
                    negativeDevFactor2 = GetAbsoluteImpedance(reading.NegativeDevFactor2);
                    break;
                case ViewMode.RealImpedance:
                    value = GetRealImpedance(reading.MeasuredImpedance);
                    avgValue = GetRealImpedance(reading.AvgImpedance);
                    positiveDevFactor1 = GetRealImpedance(reading.PositiveDevFactor1);
                    positiveDevFactor2 = GetRealImpedance(reading.PositiveDevfactor2);
                    negativeDevFactor1 = GetRealImpedance(reading.NegativeDevFactor1);
                    negativeDevFactor2 = GetRealImpedance(reading.NegativeDevFactor2);
                    break;
                case ViewMode.AbsoluteZZref:
                    // Needs a set, non-zero reference; if there is none, every value stays 0.
                    if (!ComplexNumber.IsNull(referenceImpedance) && referenceImpedance != new ComplexNumber(0, 0))
                    {
                        // Every value, the deviations included, is measured against the same
                        // reference, so the bands show how far each deviation lies from it.
                        value = GetAbsoluteZZref(reading.MeasuredImpedance, referenceImpedance);
                        avgValue = GetAbsoluteZZref(reading.AvgImpedance, referenceImpedance);
                        positiveDevFactor1 = GetAbsoluteZZref(reading.PositiveDevFactor1, referenceImpedance);
                        positiveDevFactor2 = GetAbsoluteZZref(reading.PositiveDevfactor2, referenceImpedance);
                        negativeDevFactor1 = GetAbsoluteZZref(reading.NegativeDevFactor1, referenceImpedance);
                        negativeDevFactor2 = GetAbsoluteZZref(reading.NegativeDevFactor2, referenceImpedance);
                    }
                    break;
                case ViewMode.ImaginaryImpedance:
                    value = GetImaginaryImpedance(reading.MeasuredImpedance);
                    avgValue = GetImaginaryImpedance(reading.AvgImpedance);
                    positiveDevFactor1 = GetImaginaryImpedance(reading.PositiveDevFactor1);
                    positiveDevFactor2 = GetImaginaryImpedance(reading.PositiveDevfactor2);
                    negativeDevFactor1 = GetImaginaryImpedance(reading.NegativeDevFactor1);
                    negativeDevFactor2 = GetImaginaryImpedance(reading.NegativeDevFactor2);
                    break;
                case ViewMode.Capacitance:
                    // A zero frequency would make the capacitance divide by zero.
                    if (frequency != 0)
                    {
                        // A zero impedance has no admittance, so it is skipped rather than
                        // inverted.
                        if (reading.MeasuredImpedance != new ComplexNumber(0, 0))
                        {
                            // Each of the six values gets the same 10^9 factor, so the average and
                            // the bands stay on the same scale as the value.
                            value = GetCapacitance(reading.MeasuredImpedance, frequency) * System.Math.Pow(10, 9);
                        }
                        if (reading.AvgImpedance != new ComplexNumber(0, 0))
                        {
                            avgValue = GetCapacitance(reading.AvgImpedance, frequency) * System.Math.Pow(10, 9);
                        }
                        if (reading.PositiveDevFactor1 != new ComplexNumber(0, 0))
                        {
                            positiveDevFactor1 = GetCapacitance(reading.PositiveDevFactor1, frequency) * System.Math.Pow(10, 9);
                        }
                        if (reading.PositiveDevfactor2 != new ComplexNumber(0, 0))
                        {
                            positiveDevFactor2 = GetCapacitance(reading.PositiveDevfactor2, frequency) * System.Math.Pow(10, 9);
                        }
                        if (reading.NegativeDevFactor1 != new ComplexNumber(0, 0))
                        {
                            negativeDevFactor1 = GetCapacitance(reading.NegativeDevFactor1, frequency) * System.Math.Pow(10, 9);
                        }
                        if (reading.NegativeDevFactor2 != new ComplexNumber(0, 0))
                        {
                            negativeDevFactor2 = GetCapacitance(reading.NegativeDevFactor2, frequency) * System.Math.Pow(10, 9);
                        }
                    }
                    break;
                case ViewMode.Resistance:
                    // Each value is checked on its own, so one zero impedance only leaves its own
                    // point at 0.
                    if (reading.MeasuredImpedance != new ComplexNumber(0, 0))
                    {
                        // Unlike the fault views, this needs no reference, so it plots even when
                        // referenceImpedance is unset.
                        value = GetResistance(reading.MeasuredImpedance);
                    }
                    if (reading.AvgImpedance != new ComplexNumber(0, 0))
                    {
                        avgValue = GetResistance(reading.AvgImpedance);
                    }
                    if (reading.PositiveDevFactor1 != new ComplexNumber(0, 0))
                    {
                        positiveDevFactor1 = GetResistance(reading.PositiveDevFactor1);
                    }
                    if (reading.PositiveDevfactor2 != new ComplexNumber(0, 0))
                    {
                        positiveDevFactor2 = GetResistance(reading.PositiveDevfactor2);
                    }
                    if (reading.NegativeDevFactor1 != new ComplexNumber(0, 0))
                    {
                        negativeDevFactor1 = GetResistance(reading.NegativeDevFactor1);
                    }
                    if (reading.NegativeDevFactor2 != new ComplexNumber(0, 0))
                    {
                        negativeDevFactor2 = GetResistance(reading.NegativeDevFactor2);
                    }
                    break;
                case ViewMode.FaultConductance:
                    // Both the reading and the reference are inverted, so both must be non-zero.
                    if (!ComplexNumber.IsNull(referenceImpedance) && referenceImpedance != new ComplexNumber(0, 0))
                    {
                        // Each reading value is checked separately inside the reference check, so
                        // a missing reference zeroes all six, while a zero reading zeroes only its
                        // own point.
                        if (reading.MeasuredImpedance != new ComplexNumber(0, 0))
                        {
                            value = GetFaultConductance(reading.MeasuredImpedance, referenceImpedance);
                        }
                        if (reading.AvgImpedance != new ComplexNumber(0, 0))
                        {
                            avgValue = GetFaultConductance(reading.AvgImpedance, referenceImpedance);
                        }
                        if (reading.PositiveDevFactor1 != new ComplexNumber(0, 0))
                        {
                            positiveDevFactor1 = GetFaultConductance(reading.PositiveDevFactor1, referenceImpedance);
                        }
                        if (reading.PositiveDevfactor2 != new ComplexNumber(0, 0))
                        {
                            positiveDevFactor2 = GetFaultConductance(reading.PositiveDevfactor2, referenceImpedance);
                        }
                        if (reading.NegativeDevFactor1 != new ComplexNumber(0, 0))
                        {
                            negativeDevFactor1 = GetFaultConductance(reading.NegativeDevFactor1, referenceImpedance);
                        }
                        if (reading.NegativeDevFactor2 != new ComplexNumber(0, 0))
                        {
                            negativeDevFactor2 = GetFaultConductance(reading.NegativeDevFactor2, referenceImpedance);
                        }
                    }
                    break;
                case ViewMode.FaultResistance:
                    // Same checks as the fault conductance view; a reading equal to the reference
                    // passes them but gives a zero admittance difference and so infinity.
                    if (!ComplexNumber.IsNull(referenceImpedance) && referenceImpedance != new ComplexNumber(0, 0))
                    {
                        if (reading.MeasuredImpedance != new ComplexNumber(0, 0))
                        {
                            value = GetFaultResistance(reading.MeasuredImpedance, referenceImpedance);
                        }
                        if (reading.AvgImpedance != new ComplexNumber(0, 0))
                        {
                            avgValue = GetFaultResistance(reading.AvgImpedance, referenceImpedance);
                        }
                        if (reading.PositiveDevFactor1 != new ComplexNumber(0, 0))
                        {
                            positiveDevFactor1 = GetFaultResistance(reading.PositiveDevFactor1, referenceImpedance);
                        }
                        if (reading.PositiveDevfactor2 != new ComplexNumber(0, 0))
                        {
                            positiveDevFactor2 = GetFaultResistance(reading.PositiveDevfactor2, referenceImpedance);
                        }
                        if (reading.NegativeDevFactor1 != new ComplexNumber(0, 0))
                        {
                            negativeDevFactor1 = GetFaultResistance(reading.NegativeDevFactor1, referenceImpedance);
                        }
                        if (reading.NegativeDevFactor2 != new ComplexNumber(0, 0))
                        {
                            negativeDevFactor2 = GetFaultResistance(reading.NegativeDevFactor2, referenceImpedance);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
