/*
 * Loads the relay data file, reads the stator parameters inside a Begin/EndSession pair, saves one
 * calibration record through PDSManager and reads it back, then checks that the HTML report and
 * the text log each carry values from that record. The report path is only announced on the
 * console, so the test captures console output to find it.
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
    /// <summary>Auditing: a record saved through PDSManager is shown as a report and exported as a text log.</summary>
    public class AuditingJobTests
    {
        [Fact]
        public void ASavedCalibrationRecordGivesAReportAndALogWithItsValues()
        {
            // The text log is later written beside this file, with the same name and a .txt
            // extension.
            string relay = RelayTests.DataFile();
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(relay);
            Constants.AssignValues(nso.Kernel.DebugModeEnabled, nso.Kernel.PCMDataLocation);
            FunctionSelection selection = FunctionSelection.GetFunctionSelection(nso);
            selection.SelectedFunction = FunctionBlock.Stator;
            // This name is passed to GenerateLog when the log is written.
            selection.SelectedFunctionName = "Stator Function - STTIPHIZ:1";
            ParameterFacade parameters = ParameterFacade.GetParameterFacade(nso);
            parameters.BeginSession(FunctionBlock.Stator);
            parameters.ReadIEDParameters(FunctionBlock.Stator);
            parameters.EndSession(FunctionBlock.Stator);

            ReadingCollection readings = new ReadingCollection();
            readings.Add(new Reading(new ComplexNumber(1520, -8980), new ComplexNumber(1510, -8990), 12, DateTime.Now));
            PDSManager pds = PDSManager.GetPDSManager(nso);
            // The values looked for later are 1.25+0.5j (in the report), 7-3j (in the log), the
            // comment text (in both) and the first reading's 1520-8980j (in the log).
            pds.SaveToPDS(readings, readings, new ComplexNumber(1000, 0), readings, new ComplexNumber(1.25, 0.5), new ComplexNumber(7, -3),
                new ComplexNumber(1500, -9000), 87, "Calibration checked", false, false, false,
                parameters.GetSettingParametersTerminalId(), parameters.GetActiveSettingParametersTerminalId());
            // Index 0 is taken as the record just saved.
            ReportRecord record = pds.GetRecordCollection(FunctionBlock.Stator)[0];

            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // ShowReport prints the written report's path after the prefix "Report written: ".
            Console.SetOut(output);
            try
            {
                new ReportManager(nso).ShowReport(record);
            }
            finally
            {
                // Restored in finally so a throwing report does not leave later tests writing into
                // this StringWriter.
                Console.SetOut(console);
            }
            string report = output.ToString();
            // 16 is the length of the prefix; Trim drops the trailing newline.
            string html = File.ReadAllText(report.Substring(report.IndexOf("Report written: ") + 16).Trim());
            // This cell is not among the values passed to SaveToPDS.
            Assert.Contains("<td>Generator 1</td>", html);
            Assert.Contains(new ComplexNumber(1.25, 0.5).ToString(), html);
            Assert.Contains("<td>Calibration checked</td>", html);

            string log = Path.ChangeExtension(relay, ".txt");
            AuditingDataLogger.GetLogger(record).GenerateLog(record, log, selection.SelectedFunctionName);
            string text = File.ReadAllText(log);
            // The first reading's real and imaginary parts as tab-separated columns.
            Assert.Contains("\t1520\t-8980\t", text);
            Assert.Contains(new ComplexNumber(7, -3).ToString(), text);
            Assert.Contains("Calibration checked", text);
        }
    }
}
