using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.PCM.HMI.ToolHostAdapt;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using Xunit;

namespace GIT.Tests
{
    /// <summary>The Monitoring tab's logging job: MonitoringDataLogger on the simulated relay.</summary>
    public class MonitoringJobTests
    {
        [Fact]
        public void MonitoringDataLoggerWritesTheRelaysValuesToAFileUntilThePeriodEnds()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            string relay = RelayTests.DataFile();
            string log = Path.ChangeExtension(relay, ".log.xml");

            MonitoringDataLogger logger = new MonitoringDataLogger(ToolHost.LoadIed(relay), FunctionBlock.Stator);
            bool periodOver = false;
            logger.logPeriodOver += (sender, e) => { periodOver = true; logger.StopLogging(); };
            // 0.001 h = 3.6 s at one row a second: four rows, then the period is over.
            logger.StartLogging(log, "0.001", "1", "Stator Function - STTIPHIZ:1");
            DateTime start = DateTime.Now;
            bool changed = false;
            while (!periodOver && DateTime.Now < start.AddSeconds(15))
            {
                Application.DoEvents();
                Thread.Sleep(50);
                if (!changed && DateTime.Now > start.AddSeconds(1.5))
                {
                    // The relay measures another resistance from the second or third row on.
                    RelayTests.Change(relay, "name=\"ImpedanceResistanceStator\" value=\"1520\"", "name=\"ImpedanceResistanceStator\" value=\"2222\"");
                    changed = true;
                }
            }
            logger.Dispose();

            Assert.True(periodOver);
            Assert.Contains("Stator Function - STTIPHIZ:1", File.ReadAllLines(log));
            string[][] logged = File.ReadAllLines(log).Where(l => l.Length > 0 && char.IsDigit(l[0])).Select(l => l.Split('\t')).ToArray();
            Assert.Equal(4, logged.Length);
            // Each row keeps the header's 15 columns on one line: measured, average, deviation,
            // reference, error, status, injected current and voltage, RMS voltage and current.
            Assert.All(logged, row => Assert.Equal(15, row.Length));
            Assert.Equal(new[] { "1520", "-8980", "1510", "-8990", "12", "Reference Impedance 1", "1500", "-9000", "0" }, logged[0].Skip(1).Take(9));
            Assert.Equal(new[] { "60", "40", "28", "42" }, logged[0].Skip(11));
            Assert.Equal("2222", logged[3][1]);
        }

        [Fact]
        public void TheMinimumIntervalInACommaDecimalCultureTicksEveryHalfSecond()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            string relay = RelayTests.DataFile();
            MonitoringDataLogger logger = new MonitoringDataLogger(ToolHost.LoadIed(relay), FunctionBlock.Stator);
            try
            {
                // The tab's minimum interval, 0.5 s, as the current culture writes it: "0,5".
                logger.StartLogging(Path.ChangeExtension(relay, ".log.xml"), "1", Constants.Monitoring.MinLogInterval.ToString(), "Stator");
                Assert.Equal(ProcessStatus.Running, logger.DataLoggingProcessStatus);
                Assert.Equal(500, ((System.Windows.Forms.Timer)typeof(MonitoringDataLogger).GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(logger)).Interval);
                logger.StopLogging();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                logger.Dispose();
            }
        }
    }
}
