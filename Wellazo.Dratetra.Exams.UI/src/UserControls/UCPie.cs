/*
 * A WinForms doughnut chart that SetData fills with three slices, right, error and not done, in
 * that fixed order and each with its own color.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    public partial class UCPie : UserControl
    {
        public void SetData(int right, int error, int nodone)
        {
            // Clearing first makes indexes 0, 1 and 2 point at the new points; Series[0] is the
            // single doughnut series from InitializeComponent, whose legend is disabled, so the
            // colors are the only key.
            ChartNoData.Series[0].Points.Clear();
            ChartNoData.Series[0].Points.Add(right);
            ChartNoData.Series[0].Points[0].Color = Color.FromArgb(67, 137, 88);

            ChartNoData.Series[0].Points.Add(error);
            ChartNoData.Series[0].Points[1].Color = Color.FromArgb(255, 105, 76);

            ChartNoData.Series[0].Points.Add(nodone);
            ChartNoData.Series[0].Points[2].Color = Color.FromArgb(40, 170, 226);
        }

        public UCPie()
        {
            InitializeComponent();
        }
    }
}
