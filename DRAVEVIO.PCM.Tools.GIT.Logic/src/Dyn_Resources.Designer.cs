using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

// The UI shows the chart series texts of this layer (FindRefImpedanceControl).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DRAVEVIO.PCM.Tools.GIT.UI")]

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Strongly typed access to the localized texts of the logic layer.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Dyn_Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Dyn_Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("DRAVEVIO.PCM.Tools.GIT.Logic.Dyn_Resources", typeof(Dyn_Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Get(string key)
        {
            return ResourceManager.GetString(key, resourceCulture);
        }

        internal static string ABSOLUTE_IMP_FIGURE_NAME => Get("ABSOLUTE_IMP_FIGURE_NAME");
        internal static string ADDL_FACTOR_K2_TEXT => Get("ADDL_FACTOR_K2_TEXT");
        internal static string AND_TEXT => Get("AND_TEXT");
        internal static string APPARENT_FAULT_RESISTANCE_TNAME => Get("APPARENT_FAULT_RESISTANCE_TNAME");
        internal static string APPROPRIATE_REFERENCEB => Get("APPROPRIATE_REFERENCEB");
        internal static string AUDITING_DATA_LOGGER_LOG_TEXT => Get("AUDITING_DATA_LOGGER_LOG_TEXT");
        internal static string CAL_REPORT_NAME => Get("CAL_REPORT_NAME");
        internal static string CAL_REPORT_TEXT => Get("CAL_REPORT_TEXT");
        internal static string CALI_CHART_XAXIS_TITLE => Get("CALI_CHART_XAXIS_TITLE");
        internal static string CALI_CHART_YAXIS_TITLE => Get("CALI_CHART_YAXIS_TITLE");
        internal static string CALIB_MEAS_INFO_REPORT_TXT => Get("CALIB_MEAS_INFO_REPORT_TXT");
        internal static string CALIB_RESULT_REPORT_MSG => Get("CALIB_RESULT_REPORT_MSG");
        internal static string CALIBRATION_CHARTDATAPROVIDER_NAME => Get("CALIBRATION_CHARTDATAPROVIDER_NAME");
        internal static string CALIBRATION_CHARTDATAPROVIDER_TEXT => Get("CALIBRATION_CHARTDATAPROVIDER_TEXT");
        internal static string CALIBRATION_LOG_TEXT => Get("CALIBRATION_LOG_TEXT");
        internal static string CAPACITANCE_FIGURE_NAME => Get("CAPACITANCE_FIGURE_NAME");
        internal static string COLUMN_FIFTH_TEXT => Get("COLUMN_FIFTH_TEXT");
        internal static string COLUMN_FIRST_TEXT => Get("COLUMN_FIRST_TEXT");
        internal static string COLUMN_FOURTH_TEXT => Get("COLUMN_FOURTH_TEXT");
        internal static string COLUMN_SECOND_TEXT => Get("COLUMN_SECOND_TEXT");
        internal static string COLUMN_THIRD_TEXT => Get("COLUMN_THIRD_TEXT");
        internal static string COMM_CHART_XAXIS_TITLE => Get("COMM_CHART_XAXIS_TITLE");
        internal static string COMM_PARAMS_TABLE_NAME => Get("COMM_PARAMS_TABLE_NAME");
        internal static string COMM_REPORT_NAME => Get("COMM_REPORT_NAME");
        internal static string COMM_REPORT_TEXT => Get("COMM_REPORT_TEXT");
        internal static string COMM_RESULT_TEXT => Get("COMM_RESULT_TEXT");
        internal static string COMMISSIONING_LOG_TEXT => Get("COMMISSIONING_LOG_TEXT");
        internal static string COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_1 => Get("COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_1");
        internal static string COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_2 => Get("COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_2");
        internal static string COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_3 => Get("COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_3");
        internal static string COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_4 => Get("COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_4");
        internal static string CONN_IMP_MEAS_TEXT => Get("CONN_IMP_MEAS_TEXT");
        internal static string CREATION_TIME_TEXT => Get("CREATION_TIME_TEXT");
        internal static string CREATOR_NAME_TEXT => Get("CREATOR_NAME_TEXT");
        internal static string DESCRIPTION_TEXT => Get("DESCRIPTION_TEXT");
        internal static string DEVIATION_TEXT => Get("DEVIATION_TEXT");
        internal static string DEVIATION_TEXT_OHM => Get("DEVIATION_TEXT_OHM");
        internal static string ERR_CODE => Get("ERR_CODE");
        internal static string ERR_EXTERNAL_INTER_VOLT => Get("ERR_EXTERNAL_INTER_VOLT");
        internal static string ERR_INJECTED_CURR_NOT_FOUND => Get("ERR_INJECTED_CURR_NOT_FOUND");
        internal static string ERR_INJECTED_CURR_TOO_LOW => Get("ERR_INJECTED_CURR_TOO_LOW");
        internal static string ERR_INJECTED_VOLT_NOT_FOUND => Get("ERR_INJECTED_VOLT_NOT_FOUND");
        internal static string ERR_INJECTED_VOLT_TOO_LOW => Get("ERR_INJECTED_VOLT_TOO_LOW");
        internal static string ERR_RMS_CURR_OVERFLOW => Get("ERR_RMS_CURR_OVERFLOW");
        internal static string ERR_RMS_VOLT_OVERFLOW => Get("ERR_RMS_VOLT_OVERFLOW");
        internal static string ERR_VOLT_CURR_FREQ_DIFFERS => Get("ERR_VOLT_CURR_FREQ_DIFFERS");
        internal static string FIRST_IMP_MEAS_FIGURE_NAME => Get("FIRST_IMP_MEAS_FIGURE_NAME");
        internal static string FIRST_IMP_MEAS_TEXT => Get("FIRST_IMP_MEAS_TEXT");
        internal static string FIRST_MEAS_INFO_TEXT => Get("FIRST_MEAS_INFO_TEXT");
        internal static string FIRST_MEAS_READ_TEXT => Get("FIRST_MEAS_READ_TEXT");
        internal static string FIRST_MEAS_START_TIME_TEXT => Get("FIRST_MEAS_START_TIME_TEXT");
        internal static string FIRST_MEAS_STOP_TIME_TEXT => Get("FIRST_MEAS_STOP_TIME_TEXT");
        internal static string FREQ_INJ_SIG_TEXT => Get("FREQ_INJ_SIG_TEXT");
        internal static string FREQ_TEXT => Get("FREQ_TEXT");
        internal static string FUNC_STATUS => Get("FUNC_STATUS");
        internal static string FUNCION_STATUS_BLOCKED => Get("FUNCION_STATUS_BLOCKED");
        internal static string FUNCION_STATUS_NOTCONNECTED => Get("FUNCION_STATUS_NOTCONNECTED");
        internal static string FUNCION_STATUS_OFF => Get("FUNCION_STATUS_OFF");
        internal static string FUNCION_STATUS_ON => Get("FUNCION_STATUS_ON");
        internal static string FUNCION_STATUS_TEST => Get("FUNCION_STATUS_TEST");
        internal static string FUNCION_STATUS_TEST_BLOCKED => Get("FUNCION_STATUS_TEST_BLOCKED");
        internal static string FUNCTION_ERROR_STATUS => Get("FUNCTION_ERROR_STATUS");
        internal static string IMAG_IMP_FIGURE_NAME => Get("IMAG_IMP_FIGURE_NAME");
        internal static string IMP_MEAS_READINGS_TEXT => Get("IMP_MEAS_READINGS_TEXT");
        internal static string INFO_FROM_PST_TEXT => Get("INFO_FROM_PST_TEXT");
        internal static string INJ_CURR => Get("INJ_CURR");
        internal static string INJ_VOLT => Get("INJ_VOLT");
        internal static string INSTALL_REPORT_COLUMN_NAME_COMMENT => Get("INSTALL_REPORT_COLUMN_NAME_COMMENT");
        internal static string INSTALL_REPORT_COLUMN_NAME_FREQUENCY => Get("INSTALL_REPORT_COLUMN_NAME_FREQUENCY");
        internal static string INSTALL_REPORT_COLUMN_NAME_GAIN => Get("INSTALL_REPORT_COLUMN_NAME_GAIN");
        internal static string INSTALL_REPORT_COLUMN_NAME_PEAK_CURRENT => Get("INSTALL_REPORT_COLUMN_NAME_PEAK_CURRENT");
        internal static string INSTALL_REPORT_COLUMN_NAME_PEAK_VOLTAGE => Get("INSTALL_REPORT_COLUMN_NAME_PEAK_VOLTAGE");
        internal static string INSTALL_REPORT_COLUMN_NAME_TIME_STAMP => Get("INSTALL_REPORT_COLUMN_NAME_TIME_STAMP");
        internal static string INSTALL_REPORT_COLUMN_NAME_TOTAL_CURRENT => Get("INSTALL_REPORT_COLUMN_NAME_TOTAL_CURRENT");
        internal static string INSTALL_REPORT_COLUMN_NAME_TOTAL_VOLTAGE => Get("INSTALL_REPORT_COLUMN_NAME_TOTAL_VOLTAGE");
        internal static string INSTALL_REPORT_COLUMN_NAME_UMAXEF => Get("INSTALL_REPORT_COLUMN_NAME_UMAXEF");
        internal static string INSTALL_REPORT_CURRENT_SIGNAL_STATUS => Get("INSTALL_REPORT_CURRENT_SIGNAL_STATUS");
        internal static string INSTALL_REPORT_TEXT => Get("INSTALL_REPORT_TEXT");
        internal static string INSTALL_REPORT_VOLTAGE_SIGNAL_STATUS => Get("INSTALL_REPORT_VOLTAGE_SIGNAL_STATUS");
        internal static string INSTALL_TABLE_NAME => Get("INSTALL_TABLE_NAME");
        internal static string MEAS_1_ROTOR_TEXT => Get("MEAS_1_ROTOR_TEXT");
        internal static string MEAS_1_STATOR_TEXT => Get("MEAS_1_STATOR_TEXT");
        internal static string MEAS_2_ROTOR_TEXT => Get("MEAS_2_ROTOR_TEXT");
        internal static string MEAS_2_STATOR_TEXT => Get("MEAS_2_STATOR_TEXT");
        internal static string MEAS_3_ROTOR_TEXT => Get("MEAS_3_ROTOR_TEXT");
        internal static string MEAS_3_STATOR_TEXT => Get("MEAS_3_STATOR_TEXT");
        internal static string MEAS_AVG_IMP_IMAGINARY_TEXT => Get("MEAS_AVG_IMP_IMAGINARY_TEXT");
        internal static string MEAS_AVG_IMP_IMAGINARY_TEXT_OHM => Get("MEAS_AVG_IMP_IMAGINARY_TEXT_OHM");
        internal static string MEAS_AVG_IMP_REAL_TEXT => Get("MEAS_AVG_IMP_REAL_TEXT");
        internal static string MEAS_AVG_IMP_REAL_TEXT_OHM => Get("MEAS_AVG_IMP_REAL_TEXT_OHM");
        internal static string MEAS_AVG_IMP_TEXT => Get("MEAS_AVG_IMP_TEXT");
        internal static string MEAS_COND_TEXT => Get("MEAS_COND_TEXT");
        internal static string MEAS_IMP_IMAGINARY_TEXT => Get("MEAS_IMP_IMAGINARY_TEXT");
        internal static string MEAS_IMP_IMAGINARY_TEXT_OHM => Get("MEAS_IMP_IMAGINARY_TEXT_OHM");
        internal static string MEAS_IMP_REAL_TEXT => Get("MEAS_IMP_REAL_TEXT");
        internal static string MEAS_IMP_SELECTION_TEXT => Get("MEAS_IMP_SELECTION_TEXT");
        internal static string MEAS_START_TIME_TEXT => Get("MEAS_START_TIME_TEXT");
        internal static string MEAS_STOP_TIME_TEXT => Get("MEAS_STOP_TIME_TEXT");
        internal static string MEASURED_AVG_IMP_IMAGINARY_TEXT => Get("MEASURED_AVG_IMP_IMAGINARY_TEXT");
        internal static string MEASURED_AVG_IMP_REAL_TEXT => Get("MEASURED_AVG_IMP_REAL_TEXT");
        internal static string MEASURED_IMP_IMAGINARY_TEXT => Get("MEASURED_IMP_IMAGINARY_TEXT");
        internal static string MEASURED_IMP_REAL_TEXT => Get("MEASURED_IMP_REAL_TEXT");
        internal static string MEASURED_IMP_REAL_TEXT_OHM => Get("MEASURED_IMP_REAL_TEXT_OHM");
        internal static string MONI_CHART_XAXIS_TITLE => Get("MONI_CHART_XAXIS_TITLE");
        internal static string MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_1 => Get("MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_1");
        internal static string MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_2 => Get("MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_2");
        internal static string MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_3 => Get("MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_3");
        internal static string MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_4 => Get("MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_4");
        internal static string MUL_FACTOR_K1_TEXT => Get("MUL_FACTOR_K1_TEXT");
        internal static string NEW_CAL_RESULT_TEXT => Get("NEW_CAL_RESULT_TEXT");
        internal static string PRESENT_ADDITION_FACTOR_TEXT => Get("PRESENT_ADDITION_FACTOR_TEXT");
        internal static string PRESENT_MULTIPLICATION_FACTOR_TEXT => Get("PRESENT_MULTIPLICATION_FACTOR_TEXT");
        internal static string PRESENT_REF_IMP1_TEXT => Get("PRESENT_REF_IMP1_TEXT");
        internal static string PREV_CAL_RESULT_TEXT => Get("PREV_CAL_RESULT_TEXT");
        internal static string REAL_IMP_FIGURE_NAME => Get("REAL_IMP_FIGURE_NAME");
        internal static string REF_IMP_IMAGINARY_VALUE_TEXT => Get("REF_IMP_IMAGINARY_VALUE_TEXT");
        internal static string REF_IMP_INVALID => Get("REF_IMP_INVALID");
        internal static string REF_IMP_NAME_TEXT => Get("REF_IMP_NAME_TEXT");
        internal static string REF_IMP_REAL_VALUE_TEXT => Get("REF_IMP_REAL_VALUE_TEXT");
        internal static string REF_IMP_TEXT_1 => Get("REF_IMP_TEXT_1");
        internal static string REF_IMP_TEXT_2 => Get("REF_IMP_TEXT_2");
        internal static string REF_IMP_TEXT_3 => Get("REF_IMP_TEXT_3");
        internal static string REF_IMP_TEXT_4 => Get("REF_IMP_TEXT_4");
        internal static string REF_IMP_TEXT_5 => Get("REF_IMP_TEXT_5");
        internal static string REF_IMP1_TEXT => Get("REF_IMP1_TEXT");
        internal static string REPORT_INSTALL => Get("REPORT_INSTALL");
        internal static string REPORT_TITLE => Get("REPORT_TITLE");
        internal static string RESISTANCE_FIGURE_NAME => Get("RESISTANCE_FIGURE_NAME");
        internal static string RFAULT_OHM => Get("RFAULT_OHM");
        internal static string RMS_CURRENT => Get("RMS_CURRENT");
        internal static string RMS_VOLTAGE => Get("RMS_VOLTAGE");
        internal static string ROTOR_FUNCTION_NAME => Get("ROTOR_FUNCTION_NAME");
        internal static string SECOND_IMP_MEAS_FIGURE_NAME => Get("SECOND_IMP_MEAS_FIGURE_NAME");
        internal static string SECOND_IMP_MEAS_TEXT => Get("SECOND_IMP_MEAS_TEXT");
        internal static string SECOND_MEAS_INFO_TEXT => Get("SECOND_MEAS_INFO_TEXT");
        internal static string SECOND_MEAS_READ_TEXT => Get("SECOND_MEAS_READ_TEXT");
        internal static string SECOND_MEAS_START_TIME_TEXT => Get("SECOND_MEAS_START_TIME_TEXT");
        internal static string SECOND_MEAS_STOP_TIME_TEXT => Get("SECOND_MEAS_STOP_TIME_TEXT");
        internal static string SELECTED_REF_IMP_NAME_TEXT => Get("SELECTED_REF_IMP_NAME_TEXT");
        internal static string SELECTED_REF_IMP_VALUE_TEXT => Get("SELECTED_REF_IMP_VALUE_TEXT");
        internal static string SELECTED_REFERENCEA => Get("SELECTED_REFERENCEA");
        internal static string SETTING_GROUP_TEXT => Get("SETTING_GROUP_TEXT");
        internal static string STATOR_FUNCTION_NAME => Get("STATOR_FUNCTION_NAME");
        internal static string SUGGESTED_ADDITION_FACTOR_TEXT => Get("SUGGESTED_ADDITION_FACTOR_TEXT");
        internal static string SUGGESTED_MULTIPLICATION_FACTOR_TEXT => Get("SUGGESTED_MULTIPLICATION_FACTOR_TEXT");
        internal static string SUGGESTED_REF_IMP1_TEXT => Get("SUGGESTED_REF_IMP1_TEXT");
        internal static string THIRD_IMP_MEAS_FIGURE_NAME => Get("THIRD_IMP_MEAS_FIGURE_NAME");
        internal static string THIRD_IMP_MEAS_TEXT => Get("THIRD_IMP_MEAS_TEXT");
        internal static string THIRD_MEAS_INFO_TEXT => Get("THIRD_MEAS_INFO_TEXT");
        internal static string THIRD_MEAS_READ_TEXT => Get("THIRD_MEAS_READ_TEXT");
        internal static string TIME_INFO_TEXT => Get("TIME_INFO_TEXT");
        internal static string TIME_STAMP_TEXT => Get("TIME_STAMP_TEXT");
        internal static string TIMESTAMP_TEXT => Get("TIMESTAMP_TEXT");
        internal static string TOTAL_CURR => Get("TOTAL_CURR");
        internal static string TOTAL_VOLT => Get("TOTAL_VOLT");
        internal static string USER_COMMENTS_TEXT => Get("USER_COMMENTS_TEXT");
        internal static string VIEW_MODES_TEXT_1 => Get("VIEW_MODES_TEXT_1");
        internal static string VIEW_MODES_TEXT_2 => Get("VIEW_MODES_TEXT_2");
        internal static string VIEW_MODES_TEXT_3 => Get("VIEW_MODES_TEXT_3");
        internal static string VIEW_MODES_TEXT_4 => Get("VIEW_MODES_TEXT_4");
        internal static string VIEW_MODES_TEXT_5 => Get("VIEW_MODES_TEXT_5");
        internal static string VIEW_MODES_TEXT_6 => Get("VIEW_MODES_TEXT_6");
        internal static string VIEW_MODES_TEXT_7 => Get("VIEW_MODES_TEXT_7");
        internal static string VIEW_MODES_TEXT_8 => Get("VIEW_MODES_TEXT_8");
    }
}
