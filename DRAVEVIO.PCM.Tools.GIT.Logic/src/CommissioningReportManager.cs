/*
 * Create appends every section to the inherited report in print order and returns it, while
 * SetReportOptions only names the report and sets A4 paper. The node and function selection stored
 * by the constructor feed both methods; the function picks the title word and the parameter
 * session. Block parameters are read live from the device through ParameterFacade, but terminal
 * and active-group parameters, fault resistances, timestamps and reference data come from the
 * record. One chart control and one data provider draw all five views by re-plotting. A legend
 * image is reused at the top of each chart page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using Reporting.Interfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using System.Data;
using System.Drawing;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;

using System.Drawing.Printing;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Builds the commissioning report: the block parameters read live from the device, the active
    /// setting group, the terminal parameters, the user comment, the fault resistances, five charts
    /// that share one legend, the measurement time span, and the selected reference impedance.
    /// </summary>
    internal class CommissioningReportManager : ReportManagerBase
    {
        #region Fields

        /// <summary>
        /// Replaced on each Create call with a provider over the record's commissioning collection;
        /// the chart control reads from it after binding, so each PlotForReport call changes what
        /// the next captured image shows.
        /// </summary>
        CommissioningChartDataProvider commissioningChartDataProvider;
        ReadingCollection impCollectionCommissioning;
        IPCMNavigatorStructureObject selectedNSO;
        FunctionSelection functionSelection;

        #endregion

        #region Constructors

        /// <summary>
        /// The function selection is resolved once here, so the stator or rotor choice used for the
        /// title and the parameter session stays fixed for this manager's lifetime.
        /// </summary>
        internal CommissioningReportManager(IPCMNavigatorStructureObject selectedNSO)
        {
            this.selectedNSO = selectedNSO;
            impCollectionCommissioning = new ReadingCollection();
            functionSelection = FunctionSelection.GetFunctionSelection(selectedNSO);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The report takes the navigator node's caption as its name and A4 as its paper size.
        /// </summary>
        protected override void SetReportOptions()
        {
            report.Name = selectedNSO.Caption;
            report.SetPageSetupOptions(false, PaperKind.A4);
        }

        /// <summary>
        /// The record is cast with "as", so a record that is not a CommissioningReportRecord gives
        /// null and the first member access throws. Moving a block of appends moves its section in
        /// the printed document, and the page breaks decide which charts share a page.
        /// </summary>
        protected override CPdfReport Create(ReportRecord record)
        {
            CommissioningReportRecord commReportrecord= record as CommissioningReportRecord;

            // The provider is created before any table, so every chart below plots the same
            // commissioning collection.
            commissioningChartDataProvider = new CommissioningChartDataProvider(commReportrecord.CommissioningCollection);

            DataTable firstTable = new DataTable();
            // Any selection other than Stator is titled as Rotor.
            string functionSelected = functionSelection.SelectedFunction == FunctionBlock.Stator ? Dyn_Resources.STATOR_FUNCTION_NAME : Dyn_Resources.ROTOR_FUNCTION_NAME;
            // The title is a table with a column header and no rows, so only the header text
            // prints.
            firstTable.Columns.Add(Dyn_Resources.COMM_REPORT_TEXT + " " + functionSelected + " - " + commReportrecord.FunctionBlockNameWithInstanceNumber);
            report.AppendData(firstTable);

            DataTable secondTable = new DataTable();
            // This table is named by the block name without the terminal id, while the third table
            // uses the terminal-id name, so the two parameter tables print under different
            // headings.
            secondTable.TableName = " " + Dyn_Resources.COMM_PARAMS_TABLE_NAME + " " + commReportrecord.FunctionBlockNameWithInstanceNumber;
            secondTable.Columns.Add(Dyn_Resources.COLUMN_FIRST_TEXT);
            secondTable.Columns.Add(Dyn_Resources.COLUMN_SECOND_TEXT);
            secondTable.Columns.Add(Dyn_Resources.COLUMN_THIRD_TEXT);
            secondTable.Columns.Add(Dyn_Resources.COLUMN_FOURTH_TEXT);
            secondTable.Columns.Add(Dyn_Resources.COLUMN_FIFTH_TEXT);
            DataRow paramRow1 = secondTable.NewRow();
            // The first row carries only the block name in the first column, as a heading for the
            // live parameter rows below it.
            paramRow1[0] = commReportrecord.FunctionBlockNameWithInstanceNumber;
            secondTable.Rows.Add(paramRow1);
            
            // The setting parameters are read inside a BeginSession/EndSession pair for the
            // selected function. If an exception is thrown between the two, EndSession is not
            // called.
            ParameterFacade parameterFacade = ParameterFacade.GetParameterFacade(selectedNSO);
            // The session is keyed by the selected function, and EndSession below is called with
            // the same value.
            parameterFacade.BeginSession(functionSelection.SelectedFunction);
            StringBuilder nameString;
            List<ParameterInfo> paramList = new List<ParameterInfo>();
            foreach (IParameter settingParameters in parameterFacade.GetSettingParameters())
            {
                nameString = new StringBuilder();
                // The printed name is the IEC 61850 name of the parameter type, not a display
                // text.
                nameString.Append(settingParameters.TypeData.IEC61850Name);
                // The "61850Signal1" text is removed from each IEC 61850 name before printing.
                nameString.Replace("61850Signal1","");
                // Each value is read from the device during the session, while unit and limits
                // come from the parameter's type data.
                paramList.Add(new ParameterInfo(nameString.ToString(), settingParameters.GetValue(), settingParameters.TypeData.Unit, settingParameters.TypeData.MinimumValue, settingParameters.TypeData.MaximumValue));
            }
            // The live parameters are first collected into paramList and only then written as
            // rows, so the rows follow the order GetSettingParameters returns.
            foreach (ParameterInfo param in paramList)
            {
                paramRow1 = secondTable.NewRow();
                paramRow1[0] = param.Name;
                paramRow1[1] = param.Value;
                paramRow1[2] = param.Unit;
                paramRow1[3] = param.Min;
                paramRow1[4] = param.Max;
                secondTable.Rows.Add(paramRow1);
            }
            parameterFacade.EndSession(functionSelection.SelectedFunction);
            paramRow1 = secondTable.NewRow();
            // This row heads the active setting group's parameters, which are taken from the
            // record rather than read from the device.
            paramRow1[0] = Dyn_Resources.SETTING_GROUP_TEXT + " " + commReportrecord.ActiveSettingGroupNumber;
            secondTable.Rows.Add(paramRow1);
            foreach (ParameterInfo param in commReportrecord.ActiveSettingParameters)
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

            DataTable thirdTable = new DataTable();
            // The terminal parameters get their own five-column table with the same layout, headed
            // by the terminal-id name in its first row.
            thirdTable.TableName = " " + Dyn_Resources.COMM_PARAMS_TABLE_NAME + " " + commReportrecord.FunctionBlockNameWithInstanceNumberTerminalId;
            thirdTable.Columns.Add(Dyn_Resources.COLUMN_FIRST_TEXT);
            thirdTable.Columns.Add(Dyn_Resources.COLUMN_SECOND_TEXT);
            thirdTable.Columns.Add(Dyn_Resources.COLUMN_THIRD_TEXT);
            thirdTable.Columns.Add(Dyn_Resources.COLUMN_FOURTH_TEXT);
            thirdTable.Columns.Add(Dyn_Resources.COLUMN_FIFTH_TEXT);
            DataRow thirdTableRow1 = thirdTable.NewRow();
            thirdTableRow1[0] = commReportrecord.FunctionBlockNameWithInstanceNumberTerminalId;
            thirdTable.Rows.Add(thirdTableRow1);

            foreach (ParameterInfo param in commReportrecord.SettingParametersTerminalId)
            {
                thirdTableRow1 = thirdTable.NewRow();
                thirdTableRow1[0] = param.Name;
                thirdTableRow1[1] = param.Value;
                thirdTableRow1[2] = param.Unit;
                thirdTableRow1[3] = param.Min;
                thirdTableRow1[4] = param.Max;
                thirdTable.Rows.Add(thirdTableRow1);
            }

           report.AppendData(thirdTable);

           

           DataTable fourthTable = new DataTable();
           fourthTable.Columns.Add(Dyn_Resources.USER_COMMENTS_TEXT);
           DataRow fourthTableRow1 = fourthTable.NewRow();
           // A v2 record with a non-null UserComment takes precedence; otherwise, and for older
           // records, the base Comment is used.
           CommissioningReportRecord_v2 reportRecord = record as CommissioningReportRecord_v2;

           // Both conditions are needed: a v2 record whose UserComment is null falls back to
           // Comment instead of printing an empty cell.
           if (reportRecord != null && reportRecord.UserComment!=null)
           {
               fourthTableRow1[0] = reportRecord.UserComment;
           }
           else
               fourthTableRow1[0] = commReportrecord.Comment;
           
           fourthTable.Rows.Add(fourthTableRow1);
           report.AppendData(fourthTable);

            //Page break for starting measurements related reports from next page
           report.AppendData(CReport.PageBreak);

           DataTable fifthTable = new DataTable();
           // This table has a header and no rows, so it prints only as a title above the fault
           // resistance table.
           fifthTable.Columns.Add(" " + Dyn_Resources.APPARENT_FAULT_RESISTANCE_TNAME);
           report.AppendData(fifthTable);

           DataTable sixthTable = new DataTable();
           // Each fault resistance entry fills one row: selected reference, appropriate reference
           // and fault resistance, in column order.
           sixthTable.Columns.Add(Dyn_Resources.SELECTED_REFERENCEA);
           sixthTable.Columns.Add(Dyn_Resources.APPROPRIATE_REFERENCEB);
           sixthTable.Columns.Add(Dyn_Resources.RFAULT_OHM);
           // A null list of fault resistances still prints the header row, with no data rows.
           if (commReportrecord.CommissioningFaultResistance != null)
           {
               foreach (CommissioningFaultResistance commFaultResistance in commReportrecord.CommissioningFaultResistance)
               {
                   DataRow sixthTableRow1 = sixthTable.NewRow();
                   sixthTableRow1[0] = commFaultResistance.SelectedReference;
                   sixthTableRow1[1] = commFaultResistance.AppropriateReference;
                   sixthTableRow1[2] = commFaultResistance.FaultResistance;
                   sixthTable.Rows.Add(sixthTableRow1);
               }
           }
           report.AppendData(sixthTable);

            //Page break for including legends in next page
           report.AppendData(CReport.PageBreak);

           // The legend control is created once and disposed only at the end of Create, after its
           // image is no longer needed.
           ChartLegendControl legend = new ChartLegendControl();
           // One legend image is built once and appended again after each page break, so every
           // chart page shows it.
           Image legendImgage = legend.GetChartControlLegendImage(GetLegends(), new Size(394, 21));
           report.AppendData(legendImgage);

           // A single chart control serves all five views, so its state carries over from one view
           // to the next.
           CommissioningChartControl commissioningChart = new CommissioningChartControl();

           #region report impedances in absolute
           // The x range is set to auto before binding, so the charts fit the time span of the
           // commissioning collection.
           commissioningChart.SetXAxisRangeAuto();
           // The provider is bound once, and each view is drawn by re-plotting the same provider
           // and taking a new image, so the steps must stay in order: title, plot, then capture.
           commissioningChart.BindDataProviderToChart(commissioningChartDataProvider);
           commissioningChart.BackColor = Color.White;
           // The y-axis title is set before each plot, so every captured image carries the title
           // of its own view.
           commissioningChart.SetYAxisTitle(ViewMode.AbsoluteImpedance);
           // The record's frequency is passed to every view, including the capacitance view drawn
           // later.
           commissioningChartDataProvider.PlotForReport(ViewMode.AbsoluteImpedance, commReportrecord.Frequency);

           Image commAbsoluteImgage = commissioningChart.GetChartControlImage();
           report.AppendData(commAbsoluteImgage);
           // The caption is appended after the image, so it prints below the chart.
           report.AppendData(Dyn_Resources.ABSOLUTE_IMP_FIGURE_NAME);
           #endregion

           #region report impedances in real
           // The real view is appended without a page break, so it shares the page with the
           // absolute view.
           commissioningChart.SetYAxisTitle(ViewMode.RealImpedance);
           commissioningChartDataProvider.PlotForReport(ViewMode.RealImpedance, commReportrecord.Frequency);

           Image commRealImgage = commissioningChart.GetChartControlImage();
           report.AppendData(commRealImgage);
           report.AppendData(Dyn_Resources.REAL_IMP_FIGURE_NAME);
           
           // Pages hold absolute and real, then imaginary and resistance, then capacitance alone,
           // each page opening with the legend image.
           report.AppendData(CReport.PageBreak);
           report.AppendData(legendImgage);
           #endregion

           #region report impedances in imaginary 
           commissioningChart.SetYAxisTitle(ViewMode.ImaginaryImpedance);
           commissioningChartDataProvider.PlotForReport(ViewMode.ImaginaryImpedance, commReportrecord.Frequency);

           Image commImaginaryImgage = commissioningChart.GetChartControlImage();
           report.AppendData(commImaginaryImgage);
           report.AppendData(Dyn_Resources.IMAG_IMP_FIGURE_NAME);
           #endregion 

           #region report impedances in resistance
           commissioningChart.SetYAxisTitle(ViewMode.Resistance);
           commissioningChartDataProvider.PlotForReport(ViewMode.Resistance, commReportrecord.Frequency);

           Image commResitanceImgage = commissioningChart.GetChartControlImage();
           report.AppendData(commResitanceImgage);
           report.AppendData(Dyn_Resources.RESISTANCE_FIGURE_NAME);

           //Page break for including legends in next page
           report.AppendData(CReport.PageBreak);
           report.AppendData(legendImgage);
           #endregion

           #region report impedances in capacitance
           commissioningChart.SetYAxisTitle(ViewMode.Capacitance);
           commissioningChartDataProvider.PlotForReport(ViewMode.Capacitance, commReportrecord.Frequency);

           Image commCapacitanceImgage = commissioningChart.GetChartControlImage();
           report.AppendData(commCapacitanceImgage);
           report.AppendData(Dyn_Resources.CAPACITANCE_FIGURE_NAME);

           // This break puts the time span and reference tables on a page of their own, with no
           // legend.
           report.AppendData(CReport.PageBreak);
           #endregion

           #region Information about time span
            DataTable seventhTable = new DataTable();

            seventhTable.Columns.Add(Dyn_Resources.TIME_INFO_TEXT);
            
            // Start and stop times come from the first and last readings, so the collection must
            // be in time order for these to be the real bounds.
            DataRow measStartTimeRow =seventhTable.NewRow();
            // Needs a non-empty commissioning collection, because the first and last elements are
            // read by index.
            measStartTimeRow[0] = Dyn_Resources.MEAS_START_TIME_TEXT + " " + commReportrecord.CommissioningCollection[0].TimeStamp.ToString();

            DataRow measStopTimeRow = seventhTable.NewRow();
            // With one reading, Count - 1 is 0, and start and stop show the same timestamp.
            measStopTimeRow[0] = Dyn_Resources.MEAS_STOP_TIME_TEXT + " " + commReportrecord.CommissioningCollection[commReportrecord.CommissioningCollection.Count - 1].TimeStamp.ToString();
            
            seventhTable.Rows.Add(measStartTimeRow);
            seventhTable.Rows.Add(measStopTimeRow);
            report.AppendData(seventhTable);
           #endregion

           #region Information about reference selected
           DataTable eighthTable = new DataTable();

           eighthTable.Columns.Add(Dyn_Resources.COMM_RESULT_TEXT);

           DataRow refOfCommRow = eighthTable.NewRow();
           // ToString is called on the name, so a null SelectedReferenceImpedanceName throws here.
           refOfCommRow[0] = Dyn_Resources.SELECTED_REF_IMP_NAME_TEXT + ": " + commReportrecord.SelectedReferenceImpedanceName.ToString();

           DataRow valueOfCommRow = eighthTable.NewRow();
           // The value is printed as its ToString gives it, without the rounding used for values
           // in the calibration report.
           valueOfCommRow[0] = Dyn_Resources.SELECTED_REF_IMP_VALUE_TEXT + ": " + commReportrecord.SelectedReferenceImpedanceValue.ToString();

           eighthTable.Rows.Add(refOfCommRow);
           eighthTable.Rows.Add(valueOfCommRow);
           report.AppendData(eighthTable);
           #endregion

           // The legend and the chart are disposed only after all images are captured; their Image
           // objects have already been appended to the report.
           legend.Dispose();
           // Both controls are disposed only after the last image has been captured.
           commissioningChart.Dispose();
            
           return report;
        }

        /// <summary>
        /// The four legend entries for the commissioning charts: two solid series (blue, dark
        /// green) and two dashed red series.
        /// </summary>
        private List<Legend> GetLegends()
        {
            // The four entries are added in the order impedance, average, maximum, minimum, and
            // the list is handed in that order to the legend control.
            List<Legend> legends = new List<Legend>();

            Legend lineLegendImpedance = new Legend();
            Legend lineLegendAvgImp = new Legend();
            Legend lineLegendMax = new Legend();
            Legend lineLegendMin = new Legend();

            lineLegendImpedance.DashedStyle = false;
            lineLegendImpedance.LineColor = Color.Blue;
            lineLegendImpedance.LineText = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_1;
            lineLegendImpedance.LineTextColor = Color.Black;
            lineLegendImpedance.LineWidth = 1.8f;

            // The average line is drawn wider than the impedance line, 3.2 against 1.8.
            lineLegendAvgImp.DashedStyle = false;
            lineLegendAvgImp.LineColor = Color.DarkGreen;
            lineLegendAvgImp.LineText = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_2;
            lineLegendAvgImp.LineTextColor = Color.Black;
            lineLegendAvgImp.LineWidth = 3.2f;

            // The maximum and minimum entries share color, dash and width, so only their text
            // tells them apart.
            lineLegendMax.DashedStyle = true;
            lineLegendMax.LineColor = Color.Red;
            lineLegendMax.LineText = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_3;
            lineLegendMax.LineTextColor = Color.Black;
            lineLegendMax.LineWidth = 1.0f;

            lineLegendMin.DashedStyle = true;
            lineLegendMin.LineColor = Color.Red;
            lineLegendMin.LineText = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_4;
            lineLegendMin.LineTextColor = Color.Black;
            lineLegendMin.LineWidth = 1.0f;
            
            legends.Add(lineLegendImpedance);
            legends.Add(lineLegendAvgImp);
            legends.Add(lineLegendMax);
            legends.Add(lineLegendMin);

            return legends;
        }

        #endregion
    }
}
