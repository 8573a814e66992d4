/*
 * Builds the calibration PDF report for the selected navigator object by appending sections, in a
 * fixed order, to the report object inherited from ReportManagerBase. Create unpacks a
 * CalibrationReportRecord and drives private helpers, each of which turns one section into a
 * DataTable, an image or a caption string and appends it. For each of the three measurements a
 * chart is rendered through CalibrationChartDataProvider and CalibratingChartControl, followed by
 * a summary table with start and stop times and the average impedance. The stator or rotor
 * selection, resolved once in the constructor, chooses the function name in the title and the
 * measurement captions.
 */
using System;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using Reporting.Interfaces;
using System.Drawing;
using System.Data;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using System.Drawing.Printing;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    internal class CalibrationReportManager : ReportManagerBase
    {
        #region Fields

        /// <summary>
        /// Replaced on every AddChartImage call, so it only holds the provider of the most recently
        /// drawn chart.
        /// </summary>
        CalibrationChartDataProvider calibrationChartDataProvider;
        /// <summary>
        /// Starts as an empty collection and is then overwritten with the readings of each chart as
        /// it is drawn.
        /// </summary>
        ReadingCollection impCollectionCalibration;
        IPCMNavigatorStructureObject selectedNSO;
        /// <summary>
        /// A new control is created for each chart, so no axis or binding state carries over
        /// between the three measurement figures.
        /// </summary>
        CalibratingChartControl chartControl;
        /// <summary>
        /// Resolved once from the navigator object; decides the stator or rotor wording throughout
        /// the report.
        /// </summary>
        FunctionSelection functionSelection;

        #endregion

        #region Constructors

        /// <summary>
        /// The selected object supplies both the report name and the stator/rotor selection;
        /// nothing is rendered until Create runs.
        /// </summary>
        internal CalibrationReportManager(IPCMNavigatorStructureObject selectedNSO)
        {
            this.selectedNSO = selectedNSO;
            impCollectionCalibration = new ReadingCollection();
            functionSelection = FunctionSelection.GetFunctionSelection(selectedNSO);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Names the report after the selected object's caption and sets A4 paper.
        /// </summary>
        protected override void SetReportOptions()
        {
            report.Name = selectedNSO.Caption;
            report.SetPageSetupOptions(false, PaperKind.A4);
        }

        /// <summary>
        /// Expects a CalibrationReportRecord: with any other record the as-cast yields null and the
        /// first member access throws NullReferenceException. Sections are appended in reading
        /// order: title, setting parameters, user comment, page break, three chart and summary
        /// pairs, injection frequency, present and suggested K1/K2/Zref1, then the verification
        /// message.
        /// </summary>
        protected override CPdfReport Create(ReportRecord record)
        {
            CalibrationReportRecord calibReportrecord = record as CalibrationReportRecord;
            DataTable firstTable = new DataTable();
            // Any selection other than Stator gets the rotor name here, whereas AddMeasurementInfo
            // leaves the caption blank for a value that is neither.
            string functionSelected = functionSelection.SelectedFunction == FunctionBlock.Stator ? Dyn_Resources.STATOR_FUNCTION_NAME : Dyn_Resources.ROTOR_FUNCTION_NAME;
            // The title is carried as the only column header of a table that has no rows.
            firstTable.Columns.Add(Dyn_Resources.CAL_REPORT_TEXT + " " + functionSelected + " - " + calibReportrecord.FunctionBlockNameWithInstanceNumber);
            report.AppendData(firstTable);

            DataTable secondTable = new DataTable();
            secondTable.TableName = Dyn_Resources.COMM_PARAMS_TABLE_NAME + " " + calibReportrecord.FunctionBlockNameWithInstanceNumberTerminalId;
            secondTable.Columns.Add(Dyn_Resources.COLUMN_FIRST_TEXT);
            secondTable.Columns.Add(Dyn_Resources.COLUMN_SECOND_TEXT);
            secondTable.Columns.Add(Dyn_Resources.COLUMN_THIRD_TEXT);
            secondTable.Columns.Add(Dyn_Resources.COLUMN_FOURTH_TEXT);
            secondTable.Columns.Add(Dyn_Resources.COLUMN_FIFTH_TEXT);
            // The first data row carries only the terminal-tagged block name in its first column,
            // acting as a sub-heading above the parameter rows.
            DataRow paramRow1 = secondTable.NewRow();
            paramRow1[0] = calibReportrecord.FunctionBlockNameWithInstanceNumberTerminalId;
            secondTable.Rows.Add(paramRow1);

            // One row per setting parameter, with name, value, unit, minimum and maximum matching
            // the five column headers in order.
            foreach (ParameterInfo param in calibReportrecord.SettingParametersTerminalId)
            {
                paramRow1 = secondTable.NewRow();
                paramRow1[0] = param.Name;
                paramRow1[1] = param.Value;
                paramRow1[2] = param.Unit;
                paramRow1[3] = param.Min;
                paramRow1[4] = param.Max;
                secondTable.Rows.Add(paramRow1);
            }
            
            report.AppendData(secondTable);

            //Comment table
            this.AddComment(calibReportrecord.Comment);

            //Page break for starting measurements related reports from next page
            report.AppendData(CReport.PageBreak);        

            // Add the first measurement chart
            this.AddChartImage(calibReportrecord.FirstMeasurementCollection, calibReportrecord.PresentMultiplierK1, calibReportrecord.PresentAdditionK2, Dyn_Resources.FIRST_IMP_MEAS_FIGURE_NAME);

            // Add the first measurement info
            this.AddMeasurementInfo(calibReportrecord.FirstMeasurementCollection, null, Dyn_Resources.FIRST_MEAS_INFO_TEXT,Measurement.First, calibReportrecord.HasCalibrationStepOneForcedValues);

            // Add the second measurement chart
            this.AddChartImage(calibReportrecord.SecondMeasurementCollection,calibReportrecord.PresentMultiplierK1,calibReportrecord.PresentAdditionK2,Dyn_Resources.SECOND_IMP_MEAS_FIGURE_NAME);

            // Add the second measurement info
            this.AddMeasurementInfo(calibReportrecord.SecondMeasurementCollection, calibReportrecord.ConnectedImpedanceRk, Dyn_Resources.SECOND_MEAS_INFO_TEXT,Measurement.Second, calibReportrecord.HasCalibrationStepTwoForcedValues);

            // Add the third measurement chart
            this.AddChartImage(calibReportrecord.ThirdMeasurementCollection, calibReportrecord.PresentMultiplierK1, calibReportrecord.PresentAdditionK2, Dyn_Resources.THIRD_IMP_MEAS_FIGURE_NAME);

            // Add the third measurement info
            this.AddMeasurementInfo(calibReportrecord.ThirdMeasurementCollection, null, Dyn_Resources.THIRD_MEAS_INFO_TEXT, Measurement.Third, calibReportrecord.HasCalibrationStepThreeForcedValues);

            // Add the frequency info
            this.AddFrequency(calibReportrecord.Frequency);

            // Add calibration results - Previous Calibration
            this.AddCalibrationResults(calibReportrecord.PresentMultiplierK1, calibReportrecord.PresentAdditionK2, calibReportrecord.PresentRefImpZref1, Dyn_Resources.PREV_CAL_RESULT_TEXT);

            // Add calibration results - Suggest Calibration
            this.AddCalibrationResults(calibReportrecord.SuggestedMultiplierK1, calibReportrecord.SuggestedAdditionK2, calibReportrecord.SuggestedRefImpZref1, Dyn_Resources.NEW_CAL_RESULT_TEXT);

            //Calibration Verification Results
            this.AddCalibrationResultMsg(calibReportrecord.CalibrationResult);

            // The inherited report field itself is returned, so it holds every section appended
            // above.
            return report;
        }

        #region Privates

        /// <summary>
        /// Single-column table whose header is the result label and whose one row is the
        /// verification message as given.
        /// </summary>
        private void AddCalibrationResultMsg(string calibrationResultMsg)
        {
            DataTable measurementSummaryTable = new DataTable();
            measurementSummaryTable.Columns.Add(Dyn_Resources.CALIB_RESULT_REPORT_MSG);
            DataRow measurementSummaryRow = measurementSummaryTable.NewRow();
            measurementSummaryRow[0] = calibrationResultMsg;
            measurementSummaryTable.Rows.Add(measurementSummaryRow);

            report.AppendData(measurementSummaryTable);
        }


        /// <summary>
        /// Method to add chart to report
        /// </summary>
        /// <param name="readings"></param>
        /// <param name="multiplierK1"></param>
        /// <param name="additionK2"></param>
        /// <param name="figureName"></param>
        private void AddChartImage(ReadingCollection readings, ComplexNumber multiplierK1, ComplexNumber additionK2, string figureName)
        {
            // Each call replaces the shared readings, provider and control fields, so charts are
            // drawn one at a time and none is reused across measurements. The provider is plotted
            // with the present K1 and K2 and bound before the image is captured, so the picture
            // shows this call's readings; the figure caption is appended right after the image.
            this.impCollectionCalibration = readings;
            this.calibrationChartDataProvider = new CalibrationChartDataProvider(readings, selectedNSO);
            this.chartControl = new CalibratingChartControl();
            this.chartControl.BackColor = Color.White;
            
            // The X axis is switched to automatic ranging before any data is plotted or bound.
            this.chartControl.SetXAxisRangeAuto();

            calibrationChartDataProvider.PlotForReport(multiplierK1, additionK2);

            this.chartControl.BindDataProviderToChart(calibrationChartDataProvider);

            // The chart goes into the PDF as an image, and the figure name follows as a separate
            // text item.
            Image image = this.chartControl.GetChartControlImage();
            report.AppendData(image);
            report.AppendData(figureName);
        }

        /// <summary>
        /// Method to add measurement info to report
        /// </summary>
        /// <param name="readings"></param>
        /// <param name="connectedImp"></param>
        /// <param name="message"></param>
        /// <param name="isForced"></param>
        private void AddMeasurementInfo(ReadingCollection readings, ComplexNumber connectedImp, string message,Measurement measurementNo, bool isForced)
        {
            // Builds one column headed by the message; rows follow as caption, connected impedance
            // (only when given), start time, stop time and average impedance. Needs at least one
            // reading, because readings[0] and the average both depend on a non-empty collection.
            DataTable measurementSummaryTable = new DataTable();
            measurementSummaryTable.Columns.Add(message);
            DataRow measurementSummaryRow = measurementSummaryTable.NewRow();

            #region Measurement Caption

            // Caption text depends on both the function and the measurement number; if the
            // selection is neither Stator nor Rotor, no branch runs and the caption cell stays
            // DBNull.
            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
            {
                switch (measurementNo)
                {

                    case Measurement.First:
                        measurementSummaryRow[0] = Dyn_Resources.MEAS_COND_TEXT + " " + Dyn_Resources.MEAS_1_STATOR_TEXT;
                        break;
                    case Measurement.Second:
                        measurementSummaryRow[0] = Dyn_Resources.MEAS_COND_TEXT + " " + Dyn_Resources.MEAS_2_STATOR_TEXT;
                        break;
                    case Measurement.Third:
                        measurementSummaryRow[0] = Dyn_Resources.MEAS_COND_TEXT + " " + Dyn_Resources.MEAS_3_STATOR_TEXT;
                        break;
                    default:
                        measurementSummaryRow[0]=string.Empty;
                        break;
                }
            }
        
            else if (functionSelection.SelectedFunction == FunctionBlock.Rotor)
            {   
                switch (measurementNo)
                {

                    case Measurement.First:
                        measurementSummaryRow[0] = Dyn_Resources.MEAS_COND_TEXT + " " + Dyn_Resources.MEAS_1_ROTOR_TEXT;
                        break;
                    case Measurement.Second:
                        measurementSummaryRow[0] = Dyn_Resources.MEAS_COND_TEXT + " " + Dyn_Resources.MEAS_2_ROTOR_TEXT;
                        break;
                    case Measurement.Third:
                        measurementSummaryRow[0] = Dyn_Resources.MEAS_COND_TEXT + " " + Dyn_Resources.MEAS_3_ROTOR_TEXT;
                        break;
                    default:
                        measurementSummaryRow[0] = string.Empty;
                        break;
                }
            }
            #endregion

            measurementSummaryTable.Rows.Add(measurementSummaryRow);

            // Create passes a connected impedance only for the second measurement, so only that
            // table gets this row.
            if (connectedImp != null)
            {
                DataRow impedanceRow = measurementSummaryTable.NewRow();
                impedanceRow[0] = Dyn_Resources.CONN_IMP_MEAS_TEXT + " " + connectedImp.ToString();
                measurementSummaryTable.Rows.Add(impedanceRow);
            }

            // Start and stop come from the first and last readings, so the collection is taken to
            // be in time order; with a single reading both rows show the same timestamp.
            DataRow measStartTimeRow = measurementSummaryTable.NewRow();
            measStartTimeRow[0] = Dyn_Resources.MEAS_START_TIME_TEXT + " " + readings[0].TimeStamp.ToString();

            DataRow measStopTimeRow = measurementSummaryTable.NewRow();
            // Forced calibration steps get an extra note appended to the stop-time text.
            if (isForced)
            {
                measStopTimeRow[0] = Dyn_Resources.MEAS_STOP_TIME_TEXT + " " + readings[readings.Count - 1].TimeStamp.ToString()+" "+Dyn_Resources.CALIB_MEAS_INFO_REPORT_TXT;
            }
            else
            {
                measStopTimeRow[0] = Dyn_Resources.MEAS_STOP_TIME_TEXT + " " + readings[readings.Count - 1].TimeStamp.ToString();
            }
            DataRow avgImpRow = measurementSummaryTable.NewRow();
            // The average is computed over the measured impedances, not over the stored average
            // value of each reading.
            avgImpRow[0] = Dyn_Resources.MEAS_AVG_IMP_TEXT + " " + GetAverageFromReadings(readings).ToString();

            // Rows are added only after all three are built, keeping start, stop and average after
            // the caption and impedance rows.
            measurementSummaryTable.Rows.Add(measStartTimeRow);
            measurementSummaryTable.Rows.Add(measStopTimeRow);
            measurementSummaryTable.Rows.Add(avgImpRow);

            report.AppendData(measurementSummaryTable);
        }

        /// <summary>
        /// Method to add frequency
        /// </summary>
        /// <param name="freq"></param>
        private void AddFrequency(double freq)
        {
            // The frequency is formatted with double.ToString under the current culture, so the
            // decimal separator follows the machine settings.
            DataTable freqTable = new DataTable();
            freqTable.Columns.Add(Dyn_Resources.FREQ_TEXT);
            DataRow freqRow = freqTable.NewRow();
            freqRow[0] = Dyn_Resources.FREQ_INJ_SIG_TEXT + ": " + freq.ToString();
            freqTable.Rows.Add(freqRow);
            report.AppendData(freqTable);
        }

        /// <summary>
        /// Method to add calibration results
        /// </summary>
        /// <param name="multiplierK1"></param>
        /// <param name="additionK2"></param>
        /// <param name="refImpZref1"></param>
        /// <param name="message"></param>
        private void AddCalibrationResults(ComplexNumber multiplierK1, ComplexNumber additionK2, ComplexNumber refImpZref1, string message)
        {
            // Each value is rounded to 4 places via ComplexNumber.Round before formatting; rows
            // are K1, K2 and Zref1 in that order under the heading given by message. Create calls
            // this twice, first with the present values and then with the suggested ones.
            DataTable resultTable = new DataTable();
            resultTable.Columns.Add(message);
            DataRow resultK1Row = resultTable.NewRow();
            resultK1Row[0] = Dyn_Resources.MUL_FACTOR_K1_TEXT + ": " + ComplexNumber.Round(multiplierK1, 4).ToString();
            DataRow resultK2Row = resultTable.NewRow();
            resultK2Row[0] = Dyn_Resources.ADDL_FACTOR_K2_TEXT + ": " + ComplexNumber.Round(additionK2, 4).ToString();
            DataRow resultZrefRow = resultTable.NewRow();
            resultZrefRow[0] = Dyn_Resources.REF_IMP1_TEXT + ": " + ComplexNumber.Round(refImpZref1, 4).ToString();
            resultTable.Rows.Add(resultK1Row);
            resultTable.Rows.Add(resultK2Row);
            resultTable.Rows.Add(resultZrefRow);
            report.AppendData(resultTable);
        }

        /// <summary>
        /// Method to add the table of measured readings
        /// </summary>
        /// <param name="readings"></param>
        /// <param name="message"></param>
        private void AddMeasuredReadings(ReadingCollection readings, string message)
        {
            // A header-only table carries the message as a title. A second six-column table then
            // lists each reading's timestamp, the real and imaginary parts of its measured and
            // averaged impedance, and its deviation, one row per reading in collection order.
            DataTable measurementReadingTable = new DataTable();
            measurementReadingTable.Columns.Add(message);
            report.AppendData(measurementReadingTable);

            DataTable readingsTable = new DataTable();
            readingsTable.Columns.Add(Dyn_Resources.TIME_STAMP_TEXT);
            readingsTable.Columns.Add(Dyn_Resources.MEASURED_IMP_REAL_TEXT);
            readingsTable.Columns.Add(Dyn_Resources.MEAS_IMP_IMAGINARY_TEXT);
            readingsTable.Columns.Add(Dyn_Resources.MEAS_AVG_IMP_REAL_TEXT);
            readingsTable.Columns.Add(Dyn_Resources.MEAS_AVG_IMP_IMAGINARY_TEXT);
            readingsTable.Columns.Add(Dyn_Resources.DEVIATION_TEXT);

            foreach (Reading measurementReading in readings)
            {
                DataRow readingRow = readingsTable.NewRow();
                readingRow[0] = measurementReading.TimeStamp;
                readingRow[1] = measurementReading.MeasuredImpedance.Real;
                readingRow[2] = measurementReading.MeasuredImpedance.Imaginary;
                readingRow[3] = measurementReading.AvgImpedance.Real;
                readingRow[4] = measurementReading.AvgImpedance.Imaginary;
                readingRow[5] = measurementReading.Deviation;
                readingsTable.Rows.Add(readingRow);
            }

            report.AppendData(readingsTable);
        }

        /// <summary>
        /// Method for calculating average measured impedance
        /// </summary>
        /// <param name="readings"></param>
        /// <returns></returns>
        private ComplexNumber GetAverageFromReadings(ReadingCollection readings)
        {
            // Sums the measured impedances, divides by the count and rounds to 4 places. For
            // example, readings 2+1i and 4+3i give a sum of 6+4i and an average of 3+2i. Needs at
            // least one reading, since the count is the divisor.
            ComplexNumber sum = new ComplexNumber(0.0f, 0.0f);
            foreach (Reading reading in readings)
            {
                sum += reading.MeasuredImpedance;
            }
            return ComplexNumber.Round(sum / (double)readings.Count, 4);
        }

        private void AddComment(string userComment)
        {
            // The user comment goes into its own single-cell table under the comments header,
            // placed before the page break.
            DataTable measurementSummaryTable = new DataTable();
            measurementSummaryTable.Columns.Add(Dyn_Resources.USER_COMMENTS_TEXT);
            DataRow measurementSummaryRow = measurementSummaryTable.NewRow();
            measurementSummaryRow[0] = userComment;
            measurementSummaryTable.Rows.Add(measurementSummaryRow);

            report.AppendData(measurementSummaryTable);
        }

        #region Enums

        /// <summary>
        /// Selects which of the three stator or rotor captions AddMeasurementInfo writes.
        /// </summary>
        internal enum Measurement
        {
            First,
            Second,
            Third
        }

        #endregion

        #endregion


        #endregion
    }
}
