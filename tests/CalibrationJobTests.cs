using System;
using System.IO;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.HMI.ToolHostAdapt;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using Xunit;

namespace GIT.Tests
{
    /// <summary>Calibration steps 1 to 3 through the tool's own classes on the simulated relay.</summary>
    public class CalibrationJobTests
    {
        /// <summary>One step's readings as the relay reports them: corrected by the relay's present
        /// factors K1 = 1.25, K2 = 10 - 5j, with a little noise around the uncorrected value a.</summary>
        private static ReadingCollection Step(double real, double imaginary)
        {
            ReadingCollection readings = new ReadingCollection();
            foreach (double noise in new[] { 1.0, -1.0, 0.0 })
            {
                Reading reading = new Reading();
                reading.MeasuredImpedance = new ComplexNumber(1.25, 0) * new ComplexNumber(real + noise, imaginary - noise) + new ComplexNumber(10, -5);
                readings.Add(reading);
            }
            return readings;
        }

        /// <summary>The stator of a copy of the shipped relay file whose present factors are those of Step.</summary>
        private static IPCMNavigatorStructureObject Relay()
        {
            string path = RelayTests.DataFile(
                "name=\"MultiplicationConstRealStator\" value=\"1.000\"", "name=\"MultiplicationConstRealStator\" value=\"1.250\"",
                "name=\"AdditiveConstRealStator\" value=\"0.0\"", "name=\"AdditiveConstRealStator\" value=\"10.0\"",
                "name=\"AdditiveConstImaginaryStator\" value=\"0.0\"", "name=\"AdditiveConstImaginaryStator\" value=\"-5.0\"");
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(path);
            Constants.AssignValues(nso.Kernel.DebugModeEnabled, nso.Kernel.PCMDataLocation);
            FunctionSelection.GetFunctionSelection(nso).SelectedFunction = FunctionBlock.Stator;
            ParameterFacade parameters = ParameterFacade.GetParameterFacade(nso);
            parameters.BeginSession(FunctionBlock.Stator);
            parameters.ReadIEDParameters(FunctionBlock.Stator);
            parameters.EndSession(FunctionBlock.Stator);
            return nso;
        }

        [Fact]
        public void ThreeMeasurementsGiveTheFactorsOfTheHandCalculation()
        {
            IPCMNavigatorStructureObject nso = Relay();
            // Uncorrected averages A1 = 739.3 - 7628.3j (open), A2 = 1622.9 - 523.6j (Rk = 2000 Ohm
            // connected), A3 = 118.6 - 76.6j (short-circuited). By hand:
            // K1 = Rk(A1 - A2) / ((A1 - A3)(A2 - A3)) = 1.20003 + 0.09995j, rounded 1.2 + 0.0999j;
            // K2 = -A3 K1 = -149.97234 + 80.07186j; Zref = Rk(A1 - A2) / (A2 - A3) = 1499.63926 - 9000.24014j.
            CalibrationFactors factors = CalibrationFactors.GetCalibrationFactors(nso);
            int changes = 0;
            factors.CalibrationFactorsChanged += (sender, e) => changes++;
            factors.FirstMeasuredImpedanceCollection = Step(739.3, -7628.3);
            factors.ConnectedImpedanceRk = new ComplexNumber(2000, 0);
            factors.SecondMeasuredImpedanceCollection = Step(1622.9, -523.6);
            factors.CalculateCalibrationResult();
            Assert.Equal(0, changes);
            factors.ThirdMeasuredImpedanceCollection = Step(118.6, -76.6);
            factors.CalculateCalibrationResult();

            Assert.Equal(1, changes);
            Assert.True(factors.AreCalibrationFactorsDetermined);
            Assert.Equal(new[] { 1.2, 0.0999 }, ComplexNumberTests.Parts(factors.SuggestedMultiplierK1));
            Assert.Equal(new[] { -149.9723, 80.0719 }, ComplexNumberTests.Parts(factors.SuggestedAdditionK2));
            Assert.Equal(new[] { 1499.6393, -9000.2401 }, ComplexNumberTests.Parts(factors.SuugestedReferenceImpedanceZref));
        }

        [Fact]
        public void CheckTwoBJudgesTheAveragesCorrectedByTheSuggestedFactors()
        {
            // An offset of 200000 Ohm in every uncorrected average: the open and short-circuited
            // steps differ by only 4.5 % of the largest average, but K1 = 1, K2 = -200000 take the
            // offset out, and corrected they differ by all of Zref = 1500 - 9000j.
            IPCMNavigatorStructureObject nso = Relay();
            CalibrationFactors factors = CalibrationFactors.GetCalibrationFactors(nso);
            factors.FirstMeasuredImpedanceCollection = Step(201500, -9000);
            factors.ConnectedImpedanceRk = new ComplexNumber(2000, 0);
            factors.SecondMeasuredImpedanceCollection = Step(201849.866, -386.059);
            factors.ThirdMeasuredImpedanceCollection = Step(200000, 0);
            factors.CalculateCalibrationResult();

            Assert.True(factors.AreCalibrationFactorsDetermined);
            Assert.True(CalibrationChecker.GetCalibrationChecker(nso).CheckTwoB());
        }
    }
}
