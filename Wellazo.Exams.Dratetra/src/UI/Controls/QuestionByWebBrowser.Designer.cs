namespace Wellazo.Exams.Dratetra.UI.Controls
{
    partial class QuestionByWebBrowser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionByWebBrowser));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblQuestNo = new global::Wellazo.Exams.Dratetra.UserControls.UCQuestionNo();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblQuestNo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(45, 462);
            this.panel1.TabIndex = 1;
            // 
            // lblQuestNo
            // 
            this.lblQuestNo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblQuestNo.BackColor = System.Drawing.Color.Transparent;
            this.lblQuestNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblQuestNo.BackgroundImage")));
            this.lblQuestNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblQuestNo.DisplayMode = global::Wellazo.Exams.Dratetra.UserControls.DisplayMode.Done;
            this.lblQuestNo.Font = new System.Drawing.Font("宋体", 9F);
            this.lblQuestNo.IconSize = global::Wellazo.Exams.Dratetra.UserControls.IconSize.Small;
            this.lblQuestNo.IsShowLine = false;
            this.lblQuestNo.Location = new System.Drawing.Point(12, 9);
            this.lblQuestNo.Margin = new System.Windows.Forms.Padding(0);
            this.lblQuestNo.Name = "lblQuestNo";
            this.lblQuestNo.No = 0;
            this.lblQuestNo.Question = null;
            this.lblQuestNo.Size = new System.Drawing.Size(20, 20);
            this.lblQuestNo.TabIndex = 22;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(45, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(674, 462);
            this.webBrowser1.TabIndex = 2;
            // 
            // QuestionByWebBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.panel1);
            this.Name = "QuestionByWebBrowser";
            this.Size = new System.Drawing.Size(719, 462);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private global::Wellazo.Exams.Dratetra.UserControls.UCQuestionNo lblQuestNo;
        private System.Windows.Forms.WebBrowser webBrowser1;
    }
}
