namespace Wellazo.Exams.Dratetra.UI.Controls
{
    partial class ChoiceQuestionControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoiceQuestionControl));
            this.MainPanel = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.richTextBox4 = new System.Windows.Forms.RichTextBox();
            this.richTextBox5 = new System.Windows.Forms.RichTextBox();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.richTextTitle = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblQuestNo = new global::Wellazo.Exams.Dratetra.UserControls.UCQuestionNo();
            this.MainPanel.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.AutoScroll = true;
            this.MainPanel.BackColor = System.Drawing.Color.White;
            this.MainPanel.Controls.Add(this.panel15);
            this.MainPanel.Controls.Add(this.panelTitle);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(633, 344);
            this.MainPanel.TabIndex = 33;
            // 
            // panel15
            // 
            this.panel15.AutoSize = true;
            this.panel15.Controls.Add(this.richTextBox4);
            this.panel15.Controls.Add(this.richTextBox5);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel15.Location = new System.Drawing.Point(0, 32);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(633, 0);
            this.panel15.TabIndex = 10;
            // 
            // richTextBox4
            // 
            this.richTextBox4.BackColor = System.Drawing.Color.White;
            this.richTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox4.Location = new System.Drawing.Point(0, 0);
            this.richTextBox4.Name = "richTextBox4";
            this.richTextBox4.ReadOnly = true;
            this.richTextBox4.Size = new System.Drawing.Size(633, 0);
            this.richTextBox4.TabIndex = 24;
            this.richTextBox4.Text = "";
            // 
            // richTextBox5
            // 
            this.richTextBox5.BackColor = System.Drawing.Color.White;
            this.richTextBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox5.Font = new System.Drawing.Font("华文中宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBox5.Location = new System.Drawing.Point(0, 0);
            this.richTextBox5.Name = "richTextBox5";
            this.richTextBox5.ReadOnly = true;
            this.richTextBox5.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox5.Size = new System.Drawing.Size(633, 0);
            this.richTextBox5.TabIndex = 23;
            this.richTextBox5.Text = "";
            // 
            // panelTitle
            // 
            this.panelTitle.AutoSize = true;
            this.panelTitle.Controls.Add(this.panel17);
            this.panelTitle.Controls.Add(this.panel2);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(633, 32);
            this.panelTitle.TabIndex = 6;
            // 
            // panel17
            // 
            this.panel17.AutoSize = true;
            this.panel17.Controls.Add(this.richTextTitle);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Location = new System.Drawing.Point(34, 0);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(599, 32);
            this.panel17.TabIndex = 1;
            // 
            // richTextTitle
            // 
            this.richTextTitle.BackColor = System.Drawing.Color.White;
            this.richTextTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextTitle.DetectUrls = false;
            this.richTextTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTextTitle.Font = new System.Drawing.Font("华文中宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextTitle.Location = new System.Drawing.Point(0, 0);
            this.richTextTitle.Name = "richTextTitle";
            this.richTextTitle.ReadOnly = true;
            this.richTextTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
            this.richTextTitle.Size = new System.Drawing.Size(599, 32);
            this.richTextTitle.TabIndex = 24;
            this.richTextTitle.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQuestNo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(34, 32);
            this.panel2.TabIndex = 0;
            // 
            // lblQuestNo
            // 
            this.lblQuestNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblQuestNo.BackColor = System.Drawing.Color.Transparent;
            this.lblQuestNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblQuestNo.BackgroundImage")));
            this.lblQuestNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblQuestNo.DisplayMode = global::Wellazo.Exams.Dratetra.UserControls.DisplayMode.Done;
            this.lblQuestNo.Font = new System.Drawing.Font("宋体", 9F);
            this.lblQuestNo.IconSize = global::Wellazo.Exams.Dratetra.UserControls.IconSize.Small;
            this.lblQuestNo.IsShowLine = false;
            this.lblQuestNo.Location = new System.Drawing.Point(11, 3);
            this.lblQuestNo.Margin = new System.Windows.Forms.Padding(0);
            this.lblQuestNo.Name = "lblQuestNo";
            this.lblQuestNo.No = 0;
            this.lblQuestNo.Question = null;
            this.lblQuestNo.Size = new System.Drawing.Size(20, 20);
            this.lblQuestNo.TabIndex = 21;
            // 
            // ChoiceQuestionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Name = "ChoiceQuestionControl";
            this.Size = new System.Drawing.Size(633, 344);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.RichTextBox richTextBox4;
        private System.Windows.Forms.RichTextBox richTextBox5;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.RichTextBox richTextTitle;
        private System.Windows.Forms.Panel panel2;
        private global::Wellazo.Exams.Dratetra.UserControls.UCQuestionNo lblQuestNo;
    }
}
