using Syncfusion.Windows.Forms.Chart;
using System;
using System.Collections.ObjectModel;

namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    /// <summary>
    /// Defines properties to be implemented by ChartDataProvider classes to be used by ChartViewer class.
    /// </summary>
    public interface IChartDataProvider
    {
        /// <summary>
        /// Event to indicate when view mode of chart has been changed.
        /// </summary>
        event EventHandler ViewModeChanged;
        /// <summary>
        /// <para>Returns the SeriesCollection populated with available data.</para>
        /// </summary>
        ReadOnlyCollection<ChartSeries> SeriesCollection { get; }
        /// <summary>
        /// Gets the title for x-axis.
        /// </summary>
        string XAxisTitle { get; }

        /// <summary>
        /// Gets the title for y-axis.
        /// </summary>
        string YAxisTitle { get; }

        /// <summary>
        /// Gets or Sets the current ViewMode.
        /// </summary>
        DRAVEVIO.PCM.Tools.GIT.Enumerations.ViewMode GraphViewMode { get; set; }
    }
}
