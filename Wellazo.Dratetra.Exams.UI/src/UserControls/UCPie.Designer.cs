namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    partial class UCPie
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.ChartNoData = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.ChartNoData)).BeginInit();
            this.SuspendLayout();
            // 
            // ChartNoData
            // 
            this.ChartNoData.BackColor = System.Drawing.Color.Transparent;
            this.ChartNoData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.Name = "ChartArea1";
            this.ChartNoData.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.ChartNoData.Legends.Add(legend1);
            this.ChartNoData.Location = new System.Drawing.Point(58, 41);
            this.ChartNoData.Name = "ChartNoData";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Doughnut;
            series1.IsXValueIndexed = true;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.ChartNoData.Series.Add(series1);
            this.ChartNoData.Size = new System.Drawing.Size(179, 162);
            this.ChartNoData.TabIndex = 2;
            // 
            // UCPie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ChartNoData);
            this.Name = "UCPie";
            this.Size = new System.Drawing.Size(291, 229);
            ((System.ComponentModel.ISupportInitialize)(this.ChartNoData)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataVisualization.Charting.Chart ChartNoData;
    }
}
