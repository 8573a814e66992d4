/*
 * Runs the tool's data-access classes against a simulated relay that ToolHost.LoadIed builds from
 * a relay.xml data file. DataFile gives each test its own temporary copy of the shipped file, with
 * optional text swaps that set the relay up differently: offline, answering at once, or without
 * the rotor function. Change edits such a copy while a test runs, and the relay picks up the new
 * values. Each test loads its copy, then drives ParameterFacade, MonitoringFacade,
 * DataAccessFactory or IEDConnectionManager between BeginSession and EndSession.
 */
using System;
using System.IO;
using System.Threading;
using DRAVEVIO.PCM.HMI.ToolHostAdapt;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using Xunit;

namespace GIT.Tests
{
    /// <summary>The tool's own classes run against the simulated relay (stubs/Host/Relay, relay.xml).</summary>
    public class RelayTests
    {
        /// <summary>
        /// relay.xml sits next to the ToolHost assembly; the code here only reads it, and every
        /// test works on a copy made by DataFile.
        /// </summary>
        private static readonly string Shipped = Path.Combine(Path.GetDirectoryName(typeof(ToolHost).Assembly.Location), "relay.xml");

        /// <summary>A copy of the shipped data file in a temp folder, with texts replaced (old, new, old, new...).</summary>
        internal static string DataFile(params string[] replacements)
        {
            string text = File.ReadAllText(Shipped);
            // Replacements come in pairs of old text and new text, so an odd count would index
            // past the end at i + 1.
            for (int i = 0; i < replacements.Length; i += 2)
            {
                // A replacement whose old text is missing fails the test here instead of quietly
                // leaving the relay as shipped.
                Assert.Contains(replacements[i], text);
                // string.Replace changes every occurrence, not only the first.
                text = text.Replace(replacements[i], replacements[i + 1]);
            }
            // The "N" format gives 32 hex digits with no hyphens, so every call writes a file name
            // of its own.
            string path = Path.Combine(Path.GetTempPath(), "relay-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Changes the data file while the relay runs; the file time moves on so the change is seen.</summary>
        internal static void Change(string path, string oldText, string newText)
        {
            // Unlike DataFile, nothing asserts that oldText is present; if it is missing, the
            // content stays as it was.
            File.WriteAllText(path, File.ReadAllText(path).Replace(oldText, newText));
            // The write time is set ten seconds ahead of now, later than any time the file had
            // when the relay last read it, so the relay sees the file as changed.
            File.SetLastWriteTimeUtc(path, DateTime.UtcNow.AddSeconds(10));
        }

        [Fact]
        public void DataAccessFactoryGivesTheConfiguredFunctions()
        {
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(DataFile());
            DataAccessFactory factory = DataAccessFactory.GetDataAccessFactory(nso);
            // The shipped file configures two functions, stator then rotor, and the factory hands
            // out a helper class for each function block.
            Assert.Equal(new[] { FunctionBlock.Stator, FunctionBlock.Rotor }, factory.GetCDSHelper().GetFDIFunctions().ToArray());
            Assert.Equal("StatorPaDSHelper", factory.GetPaDSHelper(FunctionBlock.Stator).GetType().Name);
            Assert.Equal("RotorMonitoringDispatcherHelper", factory.GetMonitoringDispatcherHelper(FunctionBlock.Rotor).GetType().Name);
            Assert.Equal(2, ConfigurationFacade.GetConfigurationFacade(nso).GetConfiguredFunctionBlocks().Count);
            Assert.Equal("STTIPHIZ:1", ConfigurationFacade.GetConfigurationFacade(nso).GetFunctionBlockNameWithInstanceNumber(FunctionBlock.Stator));
            Assert.Equal("TERMINALID:1", ConfigurationFacade.GetConfigurationFacade(nso).GetFunctionBlockNameWithInstanceNumberTerminalId(nso));
            Assert.Equal(2, ParameterFacade.GetParameterFacade(nso).GetSettingParametersTerminalId().Length);

            // Renaming the rotor block's type to "OTHER" leaves only the stator, so the configured
            // functions follow the type attribute.
            IPCMNavigatorStructureObject statorOnly = ToolHost.LoadIed(DataFile("type=\"ROTIPHIZ\"", "type=\"OTHER\""));
            Assert.Equal(new[] { FunctionBlock.Stator }, DataAccessFactory.GetDataAccessFactory(statorOnly).GetCDSHelper().GetFDIFunctions().ToArray());
        }

        [Fact]
        public void ParameterFacadeReadsTheRelaysValues()
        {
            string path = DataFile();
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(path);
            ParameterFacade facade = ParameterFacade.GetParameterFacade(nso);
            facade.BeginSession(FunctionBlock.Stator);
            // BeginSession has already read the parameters, so RTrip holds the file's 1000 before
            // any explicit read.
            Assert.Equal(1000, facade.RTrip);

            Change(path, "name=\"MultiplicationConstRealStator\" value=\"1.000\"", "name=\"MultiplicationConstRealStator\" value=\"1.250\"");
            Change(path, "name=\"RTripStator\" value=\"1000\"", "name=\"RTripStator\" value=\"2000\"");
            // Both changes are made before this read, so one ReadIEDParameters call picks up the
            // multiplier of 1.250 and the RTrip of 2000 together.
            facade.ReadIEDParameters(FunctionBlock.Stator);

            Assert.True(facade.IsParameterReadSuccessful);
            Assert.Equal(1.25, facade.PresentMultiplierK1.Real);
            Assert.Equal(2000, facade.RTrip);
            Assert.Equal(new double[] { 1500, -9000 }, ComplexNumberTests.Parts(facade.RefImpedances[ReferenceImpedance.one]));
            Assert.Equal(TripLogicStatus.Enabled, facade.TripLogicBlockStatus);
            facade.EndSession(FunctionBlock.Stator);
        }

        [Fact]
        public void JobsTheRelayAnswersAtOnceAreNotTakenForAnOfflineRelay()
        {
            // The swap adds answersAtOnce="true" to the element that carries online="true".
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(DataFile("online=\"true\"", "online=\"true\" answersAtOnce=\"true\""));
            ParameterFacade facade = ParameterFacade.GetParameterFacade(nso);
            IEDStatus status = IEDStatus.Offline;
            facade.IEDStatusChanged += (sender, e) => status = e.IEDStatus;
            facade.BeginSession(FunctionBlock.Stator);
            DateTime start = DateTime.Now;
            facade.ReadIEDParameters(FunctionBlock.Stator);
            Assert.Equal(IEDStatus.Online, status);
            // A write whose answer was lost would wait a minute and then throw the offline exception.
            facade.TripLogicBlockStatus = TripLogicStatus.Disabled;
            // The ten-second bound sits well below the minute a lost answer would cost, so the
            // write must not have been taken for an unanswered job.
            Assert.True(DateTime.Now < start.AddSeconds(10));
            // The write is checked only by reading it back from the relay.
            facade.ReadIEDParameters(FunctionBlock.Stator);
            Assert.Equal(TripLogicStatus.Disabled, facade.TripLogicBlockStatus);
            facade.EndSession(FunctionBlock.Stator);
        }

        [Fact]
        public void MonitoringFacadeDeliversTheFilesSignalValues()
        {
            // A fractional resistance of 1234.5 shows the value passes through without rounding.
            string path = DataFile("name=\"ImpedanceResistanceStator\" value=\"1520\"", "name=\"ImpedanceResistanceStator\" value=\"1234.5\"");
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(path);
            MonitoringFacade facade = MonitoringFacade.GetMonitoringFacade(nso);
            Assert.True(facade.BeginSession(FunctionBlock.Stator));
            // An AutoResetEvent clears itself after each WaitOne, so every wait below needs a
            // fresh SignalValueChanged.
            AutoResetEvent changed = new AutoResetEvent(false);
            facade.SignalValueChanged += (sender, e) => changed.Set();
            facade.StartMonitoring();
            try
            {
                Assert.True(changed.WaitOne(5000));
                Assert.Equal(new double[] { 1234.5, -8980 }, ComplexNumberTests.Parts(facade.GetReading().MeasuredImpedance));
                Assert.Equal(28, facade.RmsVoltage);
                Assert.Equal(ReferenceImpedance.one, facade.ReferenceImpedanceSelection);
                Assert.Equal(TripSignal.NotIssued, facade.TripSignalStatus);

                Change(path, "value=\"1234.5\"", "value=\"2222\"");
                DateTime end = DateTime.Now.AddSeconds(5);
                // The new value may arrive only after several events. The loop therefore waits up
                // to a second per event until the real part reads 2222 or five seconds pass.
                while (facade.GetReading().MeasuredImpedance.Real != 2222 && DateTime.Now < end)
                {
                    changed.WaitOne(1000);
                }
                Assert.Equal(2222, facade.GetReading().MeasuredImpedance.Real);
            }
            finally
            {
                // Stopping and ending the session in finally means a failed assertion does not
                // leave monitoring running on this facade.
                facade.StopMonitoring();
                facade.EndSession(FunctionBlock.Stator);
            }
        }

        [Fact]
        public void AnOfflineRelayTakesTheOfflinePath()
        {
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(DataFile("online=\"true\"", "online=\"false\""));
            Assert.False(IEDConnectionManager.GetIEDConnectionManager(nso).IsIEDOnline);

            ParameterFacade parameters = ParameterFacade.GetParameterFacade(nso);
            // Null stands for "event never raised", so the assertion proves an Offline event
            // actually came.
            IEDStatus? parameterStatus = null;
            parameters.IEDStatusChanged += (sender, e) => parameterStatus = e.IEDStatus;
            parameters.BeginSession(FunctionBlock.Stator);
            parameters.ReadIEDParameters(FunctionBlock.Stator);
            parameters.EndSession(FunctionBlock.Stator);
            Assert.Equal(IEDStatus.Offline, parameterStatus);

            MonitoringFacade monitoring = MonitoringFacade.GetMonitoringFacade(nso);
            IEDStatus? monitoringStatus = null;
            monitoring.IEDStatusChanged += (sender, e) => monitoringStatus = e.IEDStatus;
            monitoring.BeginSession(FunctionBlock.Stator);
            monitoring.StartMonitoring();
            // Monitoring is started and the session ended without waiting, so the Offline status
            // has to arrive during these calls.
            monitoring.EndSession(FunctionBlock.Stator);
            Assert.Equal(IEDStatus.Offline, monitoringStatus);
        }
    }
}
