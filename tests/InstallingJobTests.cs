/*
 * Drives one Stator installing job end to end on the simulated relay, with every facade taken from
 * the same loaded IED object. Monitoring and the bar data timer run until the relay's frequency,
 * 95.5, has arrived and at least one bar tick has fired. Their measured values are then checked,
 * and the frequency is checked against the Stator's accepted range. The frequency is then handed
 * to the PST, whose console output is captured. Last, the values are saved as an installation
 * report, and the single record read back must carry them unchanged under Stator only.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.PCM.HMI.ToolHostAdapt;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using Xunit;

namespace GIT.Tests
{
    /// <summary>Installing tab: bar data from the simulated relay, the submit to the PST and the saved installation record.</summary>
    public class InstallingJobTests
    {
        [Fact]
        public void SubmitHandsTheFrequencyToThePstAndSavesTheInstallationRecord()
        {
            string path = RelayTests.DataFile("\"InjectedVoltageFreqStator\" value=\"87\"", "\"InjectedVoltageFreqStator\" value=\"95.5\"");
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(path);
            Constants.AssignValues(nso.Kernel.DebugModeEnabled, nso.Kernel.PCMDataLocation);
            FunctionSelection.GetFunctionSelection(nso).SelectedFunction = FunctionBlock.Stator;

            MonitoringFacade monitoring = MonitoringFacade.GetMonitoringFacade(nso);
            InstallingBarDataProvider bars = new InstallingBarDataProvider(nso);
            int ticks = 0;
            bars.installingBarDataReady += (sender, e) => ticks++;
            monitoring.BeginSession(FunctionBlock.Stator);
            monitoring.StartMonitoring();
            bars.StartTimer();
            DateTime end = DateTime.Now.AddSeconds(10);
            // Application.DoEvents lets queued window messages, such as timer ticks, run on this
            // thread. The ten second cap ends the loop even if the relay never reports 95.5, and
            // the asserts below then fail instead of the test hanging.
            while ((ticks == 0 || monitoring.VoltageFreq != 95.5) && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Timer and monitoring stop before the asserts, so the values read below no longer
            // change under them.
            bars.StopTimer();
            monitoring.StopMonitoring();
            Assert.True(ticks > 0);
            Assert.Equal(new double[] { 40, 60, 28, 42, 95.5 }, new[] { monitoring.CalcAmpVolt, monitoring.CalcAmpCurr, monitoring.RmsVoltage, monitoring.RmsCurrent, monitoring.VoltageFreq });
            Assert.True(monitoring.IsVoltSignalRecommended && monitoring.IsCurrSignalRecommended);

            ParameterFacade parameters = ParameterFacade.GetParameterFacade(nso);
            parameters.BeginSession(FunctionBlock.Stator);
            double min, max;
            Assert.True(parameters.IsValidFrequency(monitoring.VoltageFreq, out min, out max));
            // The failed call for 300 still fills min and max, and the next line checks that the
            // accepted range is 50 to 250.
            Assert.False(parameters.IsValidFrequency(300, out min, out max));
            Assert.Equal(new double[] { 50, 250 }, new[] { min, max });
            parameters.EndSession(FunctionBlock.Stator);

            PSTManager pst = PSTManager.GetPSTManager(nso);
            pst.UpdateInjectedFrequency(FunctionBlock.Stator, monitoring.VoltageFreq);
            TextWriter console = Console.Out;
            // Console.Out is swapped for a StringWriter so the PST's report can be searched.
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                pst.LaunchPST(FunctionBlock.Stator);
            }
            finally
            {
                // Restoring in finally puts the real console back even if LaunchPST throws, so
                // later tests do not write into this buffer.
                Console.SetOut(console);
            }
            Assert.Contains("STTIPHIZ_InjectedFrequencyStator = 95.5 (edited, not written)", output.ToString());

            PDSManager pds = PDSManager.GetPDSManager(nso);
            // After the five measured values comes the gain text "120V", which reappears as
            // StatorGainOrRotorUmax on the saved record.
            pds.SaveToPDS(monitoring.CalcAmpVolt, monitoring.CalcAmpCurr, monitoring.RmsVoltage, monitoring.RmsCurrent, monitoring.VoltageFreq, "120V", "", null, "Close", "Close", new string[0]);
            monitoring.EndSession(FunctionBlock.Stator);
            InstallationReportRecord record = Assert.IsType<InstallationReportRecord>(Assert.Single(pds.GetRecordCollection(FunctionBlock.Stator)));
            Assert.Equal("Installation Report", record.Comment);
            Assert.Equal(GITReportType.Installation, record.ReportType);
            Assert.Equal("STTIPHIZ:1", record.FunctionBlockNameWithInstanceNumber);
            Assert.Equal(new double[] { 40, 60, 28, 42, 95.5 }, new[] { record.PeakVoltage, record.PeakCurrent, record.RmsVolatege, record.RmsCurrnet, record.Frequency });
            Assert.Equal("120V", record.StatorGainOrRotorUmax);
            // Saving under Stator leaves no Rotor collection at all: GetRecordCollection returns
            // null here, not an empty list.
            Assert.Null(pds.GetRecordCollection(FunctionBlock.Rotor));
        }
    }
}
