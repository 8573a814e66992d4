/*
 * Writes an audit log for a finished calibration or commissioning run as a tab-separated text
 * file. AuditingDataLogger.GetLogger checks the exact runtime type of the report record. It
 * returns a CalibrationDataLogger for a CalibrationReportRecord and a CommissioningDataLogger for
 * any other type. The caller then calls GenerateLog on that logger with the same record, the
 * target path and the function name used in the title line. Each logger casts the record back to
 * its own record type, replaces the file, and writes a title, a creator/time/description block,
 * headed tables of readings and a closing section.
 */
using System.IO;

using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Drawing;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Lays out the calibration log: three reading tables of seven columns each, then the present
    /// factors, then the suggested factors, then the result text, in that fixed order.
    /// </summary>
    class CalibrationDataLogger : IAuditingDataLogger
    {
        #region IAuditingDataLogger Members

        /// <summary>
        /// record must be a CalibrationReportRecord. With the as-cast below, any other type leaves
        /// reportRecord null, and the first member access throws NullReferenceException. GetLogger
        /// hands out this logger only for that exact type.
        /// </summary>
        public void GenerateLog(ReportRecord record, string filePath, string selectedFunctionName) 
        {
            CalibrationReportRecord reportRecord = record as CalibrationReportRecord;

            // FileMode.Create makes a new file or truncates an existing one, so each call replaces
            // any earlier log at filePath. Disposing the StreamWriter at the end of the using
            // block also closes this stream.
            FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            using (StreamWriter logFileWriter = new StreamWriter(fileStream)) 
            {
                // A freshly created or truncated stream already sits at offset 0, so this seek
                // keeps the writes starting at the beginning of the file.
                logFileWriter.BaseStream.Seek(0, SeekOrigin.Begin);

                logFileWriter.WriteLine();
                logFileWriter.WriteLine();

                // Title line: the function name passed by the caller, a space, then the resource
                // text.
                logFileWriter.WriteLine(selectedFunctionName + " " + Dyn_Resources.AUDITING_DATA_LOGGER_LOG_TEXT);

                logFileWriter.WriteLine();

                logFileWriter.WriteLine("{0}\t{1}\t{2}", Dyn_Resources.CREATOR_NAME_TEXT, Dyn_Resources.CREATION_TIME_TEXT, Dyn_Resources.DESCRIPTION_TEXT);
                // One row under the three headings above: the record's creator and time stamp,
                // plus the fixed calibration description text.
                logFileWriter.WriteLine("{0}\t{1}\t{2}", reportRecord.CreatorName, reportRecord.TimeStamp, Dyn_Resources.CALIBRATION_LOG_TEXT);

                logFileWriter.WriteLine("");
                // The format adds "\n" and WriteLine adds its own line terminator, so each section
                // heading is followed by an empty line before its column header row.
                logFileWriter.WriteLine("{0}\n", Dyn_Resources.FIRST_IMP_MEAS_TEXT);
                // Each data row below must keep these seven columns in this order: time stamp,
                // real and imaginary measured impedance, CalcAmpVoltage, CalcAmpCurrent, RMS
                // voltage and RMS current.
                logFileWriter.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", Dyn_Resources.TIME_STAMP_TEXT, Dyn_Resources.MEASURED_IMP_REAL_TEXT_OHM, Dyn_Resources.MEAS_IMP_IMAGINARY_TEXT_OHM, Dyn_Resources.INJ_VOLT, Dyn_Resources.INJ_CURR, Dyn_Resources.RMS_VOLTAGE, Dyn_Resources.RMS_CURRENT);

                foreach (Reading rdgSet in reportRecord.FirstMeasurementCollection)
                {
                    logFileWriter.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", rdgSet.TimeStamp.ToString(), rdgSet.MeasuredImpedance.Real.ToString(), rdgSet.MeasuredImpedance.Imaginary.ToString(),
                                            rdgSet.CalcAmpVoltage.ToString(), rdgSet.CalcAmpCurrent.ToString(), rdgSet.RMSVoltage.ToString(), rdgSet.RMSCurrent.ToString());
                    // Flushing after each row pushes it to the file as it is written, rather than
                    // only when the writer is disposed.
                    logFileWriter.Flush();
                }

                logFileWriter.WriteLine(" ");
                logFileWriter.WriteLine("{0}\n", Dyn_Resources.SECOND_IMP_MEAS_TEXT);
                logFileWriter.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", Dyn_Resources.TIME_STAMP_TEXT, Dyn_Resources.MEASURED_IMP_REAL_TEXT_OHM, Dyn_Resources.MEAS_IMP_IMAGINARY_TEXT_OHM, Dyn_Resources.INJ_VOLT, Dyn_Resources.INJ_CURR, Dyn_Resources.RMS_VOLTAGE, Dyn_Resources.RMS_CURRENT);

                // Same seven-column layout for the second collection; an empty collection leaves
                // only the heading and the header row.
                foreach (Reading rdgSet in reportRecord.SecondMeasurementCollection)
                {
                    logFileWriter.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", rdgSet.TimeStamp.ToString(), rdgSet.MeasuredImpedance.Real.ToString(), rdgSet.MeasuredImpedance.Imaginary.ToString(),
                                            rdgSet.CalcAmpVoltage.ToString(), rdgSet.CalcAmpCurrent.ToString(), rdgSet.RMSVoltage.ToString(), rdgSet.RMSCurrent.ToString());
                    logFileWriter.Flush();
                }

                logFileWriter.WriteLine("");
                logFileWriter.WriteLine("{0}\n", Dyn_Resources.THIRD_IMP_MEAS_TEXT);
                logFileWriter.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", Dyn_Resources.TIME_STAMP_TEXT, Dyn_Resources.MEASURED_IMP_REAL_TEXT_OHM, Dyn_Resources.MEAS_IMP_IMAGINARY_TEXT_OHM, Dyn_Resources.INJ_VOLT, Dyn_Resources.INJ_CURR, Dyn_Resources.RMS_VOLTAGE, Dyn_Resources.RMS_CURRENT);

                // Same seven-column layout again, for the third collection.
                foreach (Reading rdgSet in reportRecord.ThirdMeasurementCollection)
                {
                    logFileWriter.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", rdgSet.TimeStamp.ToString(), rdgSet.MeasuredImpedance.Real.ToString(), rdgSet.MeasuredImpedance.Imaginary.ToString(),
                                            rdgSet.CalcAmpVoltage.ToString(), rdgSet.CalcAmpCurrent.ToString(), rdgSet.RMSVoltage.ToString(), rdgSet.RMSCurrent.ToString());
                    logFileWriter.Flush();
                }

                logFileWriter.WriteLine("");
                logFileWriter.WriteLine("{0}\n", Dyn_Resources.PREV_CAL_RESULT_TEXT);
                logFileWriter.WriteLine("{0}\t{1}\t{2}", Dyn_Resources.PRESENT_MULTIPLICATION_FACTOR_TEXT, Dyn_Resources.PRESENT_ADDITION_FACTOR_TEXT, Dyn_Resources.PRESENT_REF_IMP1_TEXT);
                // A single row of the record's present multiplier, addition factor and reference
                // impedance, each in its ToString form.
                logFileWriter.WriteLine("{0}\t{1}\t{2}", reportRecord.PresentMultiplierK1.ToString(), reportRecord.PresentAdditionK2.ToString(), reportRecord.PresentRefImpZref1.ToString());

                logFileWriter.WriteLine("");
                logFileWriter.WriteLine("{0}\n", Dyn_Resources.NEW_CAL_RESULT_TEXT);
                logFileWriter.WriteLine("{0}\t{1}\t{2}", Dyn_Resources.SUGGESTED_MULTIPLICATION_FACTOR_TEXT, Dyn_Resources.SUGGESTED_ADDITION_FACTOR_TEXT, Dyn_Resources.SUGGESTED_REF_IMP1_TEXT);
                // The suggested values in the same three-column layout as the present ones above,
                // so the two rows can be compared column by column.
                logFileWriter.WriteLine("{0}\t{1}\t{2}", reportRecord.SuggestedMultiplierK1.ToString(), reportRecord.SuggestedAdditionK2.ToString(), reportRecord.SuggestedRefImpZref1.ToString());

                logFileWriter.WriteLine("");
                logFileWriter.WriteLine("{0}\n", Dyn_Resources.CALIB_RESULT_REPORT_MSG);
                // The result text is the last thing written; the using block then flushes and
                // closes the file.
                logFileWriter.WriteLine("{0}", reportRecord.CalibrationResult);

            }
        }

        #endregion
        #region Constructor
        #endregion 
    }

    /// <summary>
    /// Lays out the commissioning log: one ten-column reading table that also carries the average
    /// impedance and the deviation, then a single row naming the selected reference impedance with
    /// its real and imaginary parts.
    /// </summary>
    class CommissioningDataLogger : IAuditingDataLogger
    {
        #region IAuditingDataLogger Members

        public void GenerateLog(ReportRecord record, string filePath,string selectedFunction)
        {

            // record must be a CommissioningReportRecord; otherwise reportRecord is null and the
            // first member access throws NullReferenceException.
            CommissioningReportRecord reportRecord = record as CommissioningReportRecord;
            FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);

            using (StreamWriter logFileWriter = new StreamWriter(fileStream))
            {
                logFileWriter.BaseStream.Seek(0, SeekOrigin.Begin);

                // WriteLine(" \n") writes a line holding one space followed by an empty line, so
                // each of these spacer writes produces two lines.
                logFileWriter.WriteLine(" \n");

                // selectedFunction is already a string, so ToString returns the same text; it must
                // not be null.
                logFileWriter.WriteLine(selectedFunction.ToString() + " " + Dyn_Resources.AUDITING_DATA_LOGGER_LOG_TEXT);

                logFileWriter.WriteLine(" \n"); 

                logFileWriter.WriteLine("{0}\t{1}\t{2}", Dyn_Resources.CREATOR_NAME_TEXT, Dyn_Resources.CREATION_TIME_TEXT, Dyn_Resources.DESCRIPTION_TEXT);
                logFileWriter.WriteLine("{0}\t{1}\t{2}", reportRecord.CreatorName, reportRecord.TimeStamp, Dyn_Resources.COMMISSIONING_LOG_TEXT);

                logFileWriter.WriteLine(" \n");
                logFileWriter.WriteLine("{0}\n", Dyn_Resources.IMP_MEAS_READINGS_TEXT);

                // Ten headings; the row written for each reading below uses the same order, with
                // the average real and imaginary parts and the deviation placed between the
                // measured impedance and the injected voltage.
                logFileWriter.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}", Dyn_Resources.TIME_STAMP_TEXT, Dyn_Resources.MEASURED_IMP_REAL_TEXT_OHM,
                                                                                              Dyn_Resources.MEAS_IMP_IMAGINARY_TEXT_OHM, Dyn_Resources.MEAS_AVG_IMP_REAL_TEXT_OHM, Dyn_Resources.MEAS_AVG_IMP_IMAGINARY_TEXT_OHM,
                                                                                                    Dyn_Resources.DEVIATION_TEXT_OHM, Dyn_Resources.INJ_VOLT, Dyn_Resources.INJ_CURR, Dyn_Resources.RMS_VOLTAGE, Dyn_Resources.RMS_CURRENT);

                foreach (Reading rdgSet in reportRecord.CommissioningCollection)
                {
                    logFileWriter.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}", rdgSet.TimeStamp.ToString(), rdgSet.MeasuredImpedance.Real.ToString(), rdgSet.MeasuredImpedance.Imaginary.ToString(),
                                            rdgSet.AvgImpedance.Real.ToString(), rdgSet.AvgImpedance.Imaginary.ToString(), rdgSet.Deviation.ToString(), rdgSet.CalcAmpVoltage.ToString(), rdgSet.CalcAmpCurrent.ToString(), rdgSet.RMSVoltage.ToString(), rdgSet.RMSCurrent.ToString());
                    logFileWriter.Flush();
                }

                logFileWriter.WriteLine(" \n");

                // Header for the reference impedance row that follows; exactly one such row is
                // written, whichever branch is taken.
                logFileWriter.WriteLine("{0}\t{1}\t{2}", Dyn_Resources.REF_IMP_NAME_TEXT, Dyn_Resources.REF_IMP_REAL_VALUE_TEXT, Dyn_Resources.REF_IMP_IMAGINARY_VALUE_TEXT);
                // Only one to four are tested by name. Every other value, whether five or not,
                // is labelled "Reference Impedance 5".
                if (reportRecord.SelectedReferenceImpedanceName == ReferenceImpedance.one)
                {
                    logFileWriter.WriteLine("{0}\t{1}\t{2}", "Reference Impedance 1", reportRecord.SelectedReferenceImpedanceValue.Real.ToString(), reportRecord.SelectedReferenceImpedanceValue.Imaginary.ToString());

                }
                else if (reportRecord.SelectedReferenceImpedanceName == ReferenceImpedance.two)
                {
                    logFileWriter.WriteLine("{0}\t{1}\t{2}", "Reference Impedance 2", reportRecord.SelectedReferenceImpedanceValue.Real.ToString(), reportRecord.SelectedReferenceImpedanceValue.Imaginary.ToString());

                }
                else if (reportRecord.SelectedReferenceImpedanceName == ReferenceImpedance.three)
                {
                    logFileWriter.WriteLine("{0}\t{1}\t{2}", "Reference Impedance 3", reportRecord.SelectedReferenceImpedanceValue.Real.ToString(), reportRecord.SelectedReferenceImpedanceValue.Imaginary.ToString());

                }
                else if (reportRecord.SelectedReferenceImpedanceName == ReferenceImpedance.four)
                {
                    logFileWriter.WriteLine("{0}\t{1}\t{2}", "Reference Impedance 4", reportRecord.SelectedReferenceImpedanceValue.Real.ToString(), reportRecord.SelectedReferenceImpedanceValue.Imaginary.ToString());
                }
                else
                {
                    logFileWriter.WriteLine("{0}\t{1}\t{2}", "Reference Impedance 5", reportRecord.SelectedReferenceImpedanceValue.Real.ToString(), reportRecord.SelectedReferenceImpedanceValue.Imaginary.ToString());
                }

            }
        }

        #endregion

        #region Constructor

        #endregion 
    }

    /// <summary>
    /// Static factory; the private constructor means no instance of this class can be created.
    /// </summary>
    public class AuditingDataLogger
    {
        private AuditingDataLogger()
        {

        }
        public static IAuditingDataLogger GetLogger(ReportRecord record)
        {
            IAuditingDataLogger auditingDataLogger;
            // Compares exact runtime types, building a throwaway CalibrationReportRecord only to
            // read its type. A subclass of CalibrationReportRecord, like any other ReportRecord,
            // falls through to the commissioning logger. record must not be null, since GetType is
            // called on it.
            if (record.GetType() == new CalibrationReportRecord().GetType())
            {
                auditingDataLogger = new CalibrationDataLogger();
            }
            else
            {
                auditingDataLogger = new CommissioningDataLogger();

            }
            // A new logger is created on every call; neither logger keeps state between calls.
            return auditingDataLogger;
        }
    }
}
