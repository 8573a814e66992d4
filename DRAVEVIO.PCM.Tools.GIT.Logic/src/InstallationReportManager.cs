/*
 * Builds the PDF installation report for one navigator structure object. The constructor keeps the
 * object and its FunctionSelection, and the selected function decides both the title wording and
 * which function-specific column the measurement table gets. CreateReport in ReportManagerBase
 * first calls SetReportOptions, then adds the header parameters, then calls Create. Create
 * appends, in turn, the title, a one-row measurement table, the two signal status lines, the
 * comment text split into lines and pages, and finally the installation image.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Text;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Class InstallationReportManager.
    /// </summary>
    class InstallationReportManager : ReportManagerBase
    {
        /// <summary>
        /// To hold selected NSO
        /// </summary>
        private IPCMNavigatorStructureObject selectedNSO;

        /// <summary>
        /// To hold FunctionSelection
        /// </summary>
        private FunctionSelection functionSelection;


        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationReportManager"/> class.
        /// </summary>
        /// <param name="selectedNSO">To hold selected NSO.</param>
        internal InstallationReportManager(IPCMNavigatorStructureObject selectedNSO)
        {
            this.selectedNSO = selectedNSO;
            // CreateColumns, AssignValuesToColmns and Create all read SelectedFunction from this
            // one object, so within a call the title, the columns and the filled cells agree on
            // the function.
            functionSelection = FunctionSelection.GetFunctionSelection(selectedNSO);
        }

        /// <summary>
        /// Sets the report options.
        /// </summary>
        protected override void SetReportOptions()
        {
            // The caption set here becomes the report name, which AddReportParameters later reads
            // for the Title parameter; CreateReport runs this method before that.
            report.Name = selectedNSO.Caption;
            report.SetPageSetupOptions(false, PaperKind.A4);
        }

        /// <summary>
        /// Create this instance.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns>CPdfReport.</returns>
        protected override Reporting.Interfaces.CPdfReport Create(ReportRecord record)
        {
            // The record must be an InstallationReportRecord: for any other type the as-cast gives
            // null and the first member access below throws a NullReferenceException.
            InstallationReportRecord installationRecord= record as InstallationReportRecord;

            DataTable titleTable = new DataTable();
            // Stator gets the stator name; every other function, not only Rotor, gets the rotor
            // name.
            string funtionName = (functionSelection.SelectedFunction == FunctionBlock.Stator) ? Dyn_Resources.STATOR_FUNCTION_NAME : Dyn_Resources.ROTOR_FUNCTION_NAME;
            // The title is carried as the name of the table's only column; the table has no rows.
            titleTable.Columns.Add(Dyn_Resources.INSTALL_REPORT_TEXT + " " + funtionName + " - " + installationRecord.FunctionBlockNameWithInstanceNumber);
            report.AppendData(titleTable);

            DataTable reportDataTable = new DataTable();
            reportDataTable.TableName = " " + Dyn_Resources.INSTALL_TABLE_NAME;
            DataRow newReportDataRow = reportDataTable.NewRow();
            CreateColumns(reportDataTable);
            // The row gets a value for each column CreateColumns made and is added to the table
            // inside AssignValuesToColmns.
            AssignValuesToColmns(installationRecord, reportDataTable, ref newReportDataRow);
            report.AppendData(reportDataTable);

            report.AppendData(" " + Dyn_Resources.INSTALL_REPORT_VOLTAGE_SIGNAL_STATUS + ": " + installationRecord.VoltageSignalStatus);
            report.AppendData(" " + Dyn_Resources.INSTALL_REPORT_CURRENT_SIGNAL_STATUS + ": " + installationRecord.CurrentSignalStatus);

            report.AppendData(" " + Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_COMMENT + ": ");
            // count tracks comment lines written so far; every 58th line flushes the buffer and
            // breaks the page, and its final value decides the break before the image.
            int count = 0; //Added for taking count line of comments
            // With no lines in InstallationComment (null or an empty array), the record's base
            // Comment string is written instead and counted as one line.
            if (installationRecord.InstallationComment == null || installationRecord.InstallationComment.Length == 0)
            {
                report.AppendData(" " + installationRecord.Comment);
                count++; // numeber of lines for comment
            }
            else
            {
                StringBuilder commentLines = new StringBuilder();
                for (int commentCount = 0; commentCount < installationRecord.InstallationComment.Length; commentCount++)
                {
                    // Lines of up to 120 characters go in whole; longer lines are cut into
                    // 120-character pieces below.
                    if (installationRecord.InstallationComment[commentCount].Length <= 120)
                    {
                        commentLines.Append(" ");
                        commentLines.AppendLine(installationRecord.InstallationComment[commentCount]);
                        count++; // numeber of lines for comment
                        // After every 58th line the collected text is flushed, a page break
                        // appended and a new buffer started, so no flushed block holds more than
                        // 58 lines.
                        if (count % 58 == 0)
                        {
                            report.AppendData(commentLines.ToString());
                            report.AppendPageBreak();
                            commentLines = new StringBuilder();
                        }
                    }
                    else
                    {
                        // Worked example: a 300-character line gives 300 / 120 = 2 full pieces
                        // here (characters 0–119 and 120–239), then 300 % 120 = 60 remaining
                        // characters from index 240 below, adding 3 to count.
                        int numberOfIteration = installationRecord.InstallationComment[commentCount].Length / 120;
                        int start = 0;
                        for (int innerCommentCount = 0; innerCommentCount < numberOfIteration; innerCommentCount++)
                        {
                            commentLines.Append(" ");
                            commentLines.AppendLine(installationRecord.InstallationComment[commentCount].Substring(start, 120));
                            start = start + 120;
                            count++; // numeber of lines for comment
                            if (count % 58 == 0)
                            {
                                report.AppendData(commentLines.ToString());
                                report.AppendPageBreak();
                                commentLines = new StringBuilder();
                            }
                        }

                        // The remainder is taken from the end of the string, so it starts right
                        // after the last full piece.
                        int lastIterationRemainingLength = installationRecord.InstallationComment[commentCount].Length % 120;
                        commentLines.Append(" ");
                        commentLines.AppendLine(installationRecord.InstallationComment[commentCount].Substring(installationRecord.InstallationComment[commentCount].Length - lastIterationRemainingLength, lastIterationRemainingLength));
                        count++; // numeber of lines for comment
                        if (count % 58 == 0)
                        {
                            report.AppendData(commentLines.ToString());
                            report.AppendPageBreak();
                            commentLines = new StringBuilder();
                        }
                    }
                }
                // Flushes whatever is left after the last full group of 58 lines; this is empty
                // when count ended on a multiple of 58.
                report.AppendData(commentLines.ToString());
            }

            // count % 58 is the number of comment lines after the last page break. With 20 or more
            // there, the image starts on a new page: 30 lines give 30 and a break, 70 lines give
            // 12 and none, 58 lines give 0 because the break already happened.
            if (count % 58 >= 20)
            {
                report.AppendPageBreak();
            }

            report.AppendData(installationRecord.InstallationImage);

            return report;
        }

        /// <summary>
        /// To add columns to data table.
        /// </summary>
        /// <param name="dataTable">To hold data table.</param>
        private void CreateColumns(DataTable dataTable)
        {
            //To add columns to data table.
            if (!dataTable.Columns.Contains(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_PEAK_VOLTAGE))
            {
                // Each column is added only when absent, since DataColumnCollection.Add throws on
                // a duplicate name; the table's column order follows the order of these calls.
                dataTable.Columns.Add(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_PEAK_VOLTAGE, typeof(string));
            }
            if (!dataTable.Columns.Contains(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_PEAK_CURRENT))
            {
                dataTable.Columns.Add(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_PEAK_CURRENT, typeof(string));
            }
            if (!dataTable.Columns.Contains(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_TOTAL_VOLTAGE))
            {
                dataTable.Columns.Add(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_TOTAL_VOLTAGE, typeof(string));
            }
            if (!dataTable.Columns.Contains(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_TOTAL_CURRENT))
            {
                dataTable.Columns.Add(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_TOTAL_CURRENT, typeof(string));
            }
            if (!dataTable.Columns.Contains(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_FREQUENCY))
            {
                dataTable.Columns.Add(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_FREQUENCY, typeof(string));
            }
            // Only one function-specific column is added: Umax for Stator, gain for Rotor, none
            // for any other function.
            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
            {
                if (!dataTable.Columns.Contains(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_UMAXEF))
                {
                    dataTable.Columns.Add(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_UMAXEF, typeof(string));
                }
            }
            else if (functionSelection.SelectedFunction == FunctionBlock.Rotor)
            {
                if (!dataTable.Columns.Contains(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_GAIN))
                {
                    dataTable.Columns.Add(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_GAIN, typeof(string));
                }
            }

            if (!dataTable.Columns.Contains(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_TIME_STAMP))
            {
                dataTable.Columns.Add(Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_TIME_STAMP, typeof(string));
            }
        }

        /// <summary>
        /// Assigns the values to colmns.
        /// </summary>
        /// <param name="installationRecord">The installation record.</param>
        /// <param name="dataTable">The data table.</param>
        /// <param name="dataRow">The data row.</param>
        private void AssignValuesToColmns(InstallationReportRecord installationRecord, DataTable dataTable, ref DataRow dataRow)
        {
            // To assign values to colmns.
            dataRow[Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_PEAK_VOLTAGE] = installationRecord.PeakVoltage;
            dataRow[Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_PEAK_CURRENT] = installationRecord.PeakCurrent;
            dataRow[Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_TOTAL_VOLTAGE] = installationRecord.RmsVolatege;
            dataRow[Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_TOTAL_CURRENT] = installationRecord.RmsCurrnet;
            dataRow[Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_FREQUENCY] = installationRecord.Frequency;
            // The same StatorGainOrRotorUmax value goes into whichever function-specific column
            // CreateColumns added; for any other function neither is written, matching the absent
            // column.
            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
            {
                dataRow[Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_UMAXEF] = installationRecord.StatorGainOrRotorUmax;
            }
            else if (functionSelection.SelectedFunction == FunctionBlock.Rotor)
            {
                dataRow[Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_GAIN] = installationRecord.StatorGainOrRotorUmax;
            }
            dataRow[Dyn_Resources.INSTALL_REPORT_COLUMN_NAME_TIME_STAMP] = installationRecord.TimeStamp;
            // The filled row is attached here, so the table holds exactly one data row.
            dataTable.Rows.Add(dataRow);
        }
    }
}
