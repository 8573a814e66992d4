/*
 * Checks the commissioning checker's decisions against copies of the shipped relay file loaded
 * through the tool host. A stator function must be selected before the checker is fetched and its
 * parameters initialized. One test compares a second reference with the first by fault resistance
 * for two alarm settings. The other switches to the rotor after a first-reference test and expects
 * the rotor's reference once the checker is initialized again.
 */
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
    /// <summary>Commissioning: the checker's decision for a new reference against the relay's alarm and trip resistances.</summary>
    public class CommissioningJobTests
    {
        /// <summary>The stator of a copy of the shipped relay file (reference 1 = 1500-9000j), with RAlarm set as given (RTrip 1000).</summary>
        private static CommissioningChecker StatorChecker(string rAlarm)
        {
            // Only RAlarmStator is rewritten, so RTrip stays at the file's 1000 in every checker
            // built here.
            string path = RelayTests.DataFile("name=\"RAlarmStator\" value=\"10000\"", "name=\"RAlarmStator\" value=\"" + rAlarm + "\"");
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(path);
            FunctionSelection.GetFunctionSelection(nso).SelectedFunction = FunctionBlock.Stator;
            CommissioningChecker checker = CommissioningChecker.GetCommissioningChecker(nso);
            // Initialization runs after the stator is selected, so the checker takes that block's
            // reference and resistances.
            checker.InitializeCommissioningParameters();
            return checker;
        }

        [Fact]
        public void ASecondReferenceAlarmsOrTripsByItsFaultResistanceAgainstTheFirst()
        {
            CommissioningChecker checker = StatorChecker("10000");
            // A resistance of about 885 kOhm for 1600 - 9000j lies far above RAlarm 10000, which
            // is why the next line expects no alarm and no trip.
            Assert.Equal(885034, Math.Round(checker.RfCalc(new ComplexNumber(1600, -9000), checker.GetReferenceImpedance(1))));
            Assert.Equal(TestResult.NONE, checker.TestReferenceImpedance(ReferenceImpedance.two, new ComplexNumber(1600, -9000)));
            // 4587 + 0j is judged near enough to the first reference to alarm at RAlarm 10000, but
            // not to trip at RTrip 1000.
            Assert.Equal(TestResult.ALARM, checker.TestReferenceImpedance(ReferenceImpedance.two, new ComplexNumber(4587, 0)));
            Assert.Equal(TestResult.ALARMANDTRIP, checker.TestReferenceImpedance(ReferenceImpedance.two, new ComplexNumber(500, -100)));

            // With RAlarm lowered to 500, the same 500 - 100j that gave alarm and trip above now
            // only trips.
            Assert.Equal(TestResult.TRIP, StatorChecker("500").TestReferenceImpedance(ReferenceImpedance.two, new ComplexNumber(500, -100)));
        }

        [Fact]
        public void AFirstReferenceEndsItsParameterSessionSoTheRotorIsReadNext()
        {
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(RelayTests.DataFile());
            FunctionSelection selection = FunctionSelection.GetFunctionSelection(nso);
            selection.SelectedFunction = FunctionBlock.Stator;
            CommissioningChecker checker = CommissioningChecker.GetCommissioningChecker(nso);
            // Reference one is tested without calling InitializeCommissioningParameters first.
            Assert.Equal(TestResult.NONE, checker.TestReferenceImpedance(ReferenceImpedance.one, new ComplexNumber(1600, -9000)));

            selection.SelectedFunction = FunctionBlock.Rotor;
            // The checker is initialized again after the rotor is selected; the rotor's reference
            // 1 in the file is 3000 - 2500j.
            checker.InitializeCommissioningParameters();
            Assert.Equal(new double[] { 3000, -2500 }, ComplexNumberTests.Parts(checker.GetReferenceImpedance(1)));
        }
    }
}
