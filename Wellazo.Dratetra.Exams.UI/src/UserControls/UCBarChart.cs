using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// A column chart of a list of objects: labels from the xField property of each item, values
    /// from its yField property.
    /// </summary>
    public class UCBarChart : UserControl
    {
        private readonly Chart chart = new Chart { Dock = DockStyle.Fill, BackColor = Color.Transparent };

        public UCBarChart()
        {
            chart.ChartAreas.Add(new ChartArea("ChartArea1") { BackColor = Color.Transparent });
            chart.Series.Add(new Series("Series1") { ChartType = SeriesChartType.Column, ChartArea = "ChartArea1", Color = Color.FromArgb(40, 170, 226) });
            Controls.Add(chart);
        }

        /// <summary>
        /// Replaces the columns with one per item.
        /// </summary>
        public void SetData(IEnumerable datas, string xField, string yField)
        {
            var series = chart.Series[0];
            series.Points.Clear();
            series.Points.DataBindXY(datas, xField, datas, yField);
        }
    }
}
