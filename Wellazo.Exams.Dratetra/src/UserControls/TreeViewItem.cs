/*
 * Shows one knowledge-tree node as a row with a title, an "excised/total" question count and a
 * start button, and the constructor builds child rows for the whole subtree. Each child keeps a
 * reference to its parent row, so count refreshes climb through UpdateQuestionCount and descend
 * through UpdateSubItemQustionCount. Clicking the start button raises NodeClick, reapplies the
 * last question-type filter up and down the tree, and shows the parent form. The expander picture
 * toggles Collapse, which hides or shows the panel holding the child rows.
 */
namespace Wellazo.Exams.Dratetra.UserControls
{
    using Wellazo.Collections.Trees;
    using Wellazo.Exams.DataAccess;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class TreeViewItem : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button BtnBegin;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel PanelChildren;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel PanelSpaceing;
        private System.Windows.Forms.PictureBox picBox;

        /// <summary>
        /// Null for the root row. Each child gets it from its parent's constructor, and
        /// UpdateQuestionCount walks it upward.
        /// </summary>
        private TreeViewItem ParentItem { get; set; }

        /// <summary>
       /// 获取节点科目
       /// </summary>
        public Subject Subject { get; set; }
        /// <summary>
        /// 获取可用题型
        /// </summary>
        private IList<QuestionType> QuestionTypes { get; set; }

        /// <summary>
        /// Holds the last filter applied by either update method; the start button replays it after
        /// NodeClick.
        /// </summary>
        public QuestionType[] SelectQuestionTypes { get; set; }

        /// <summary>
        /// Sums the excised counts and the total counts over the chosen types, then repeats for
        /// each ancestor. An empty argument list means all available types. Example:
        /// TotalExcisedCount {A:2, B:3}, TotalCount {A:5, B:10} and filter [A] give "2/5".
        /// </summary>
        public void UpdateQuestionCount(params QuestionType[] questionTypes)
        {
            var qts = questionTypes.Length == 0 ? QuestionTypes.ToArray() : questionTypes;
            questionTypes = qts;
            SelectQuestionTypes = qts;
            this.lblCount.Text = string.Format("{0}/{1}", Node.Value.TotalExcisedCount.Where(x => questionTypes.Contains(x.Key)).Sum(m => m.Value)
                                , Node.Value.TotalCount.Where(x=> questionTypes.Contains(x.Key)).Sum(m =>m.Value));
            var parent = ParentItem;
            if (parent != null)
                parent.UpdateQuestionCount(questionTypes);
            // Ignores the filter and sums totals over all available types, so the button stays
            // enabled when other types still have questions.
            this.BtnBegin.Enabled = this.Node.Value.TotalCount.Where(x => this.QuestionTypes.Contains(x.Key)).Sum(m => m.Value) > 0;
        }
        /// <summary>
        /// Refreshes the labels of every descendant, depth first, and leaves this row's own label
        /// and button alone.
        /// </summary>
        public void UpdateSubItemQustionCount(params QuestionType[] questionType)
        {
            var qts = questionType.Length == 0 ? QuestionTypes.ToArray() : questionType;
            questionType = qts;
            foreach (var cl in this.PanelChildren.Controls)
            {
                var item = cl as TreeViewItem;
                item.SelectQuestionTypes = qts;
                item.lblCount.Text = string.Format("{0}/{1}", item.Node.Value.TotalExcisedCount.Where(x => questionType.Contains(x.Key)).Sum(m => m.Value)
                                , item.Node.Value.TotalCount.Where(x => questionType.Contains(x.Key)).Sum(m => m.Value));
                item.UpdateSubItemQustionCount(questionType);
            }
        }


        /// <summary>
        /// 结点
        /// </summary>
        public Wellazo.Collections.Trees.TreeNode<Knowledge> Node { get; set; }

        private bool collapse { get; set; } = true;

        /// <summary>
        /// Child rows are built only when the node has children and its total over the available
        /// types is above zero; otherwise the expander icon is hidden. Every child starts
        /// collapsed, with its button shown.
        /// </summary>
        public TreeViewItem(Wellazo.Collections.Trees.TreeNode<Knowledge> root
            , Subject subject
            , QuestionType[] questionTypes
            , bool showBtn, bool collapse = false
            , EventHandler<Wellazo.EventArgs<TreeViewItem>> handler = null
          )
        {
            InitializeComponent();
            QuestionTypes = questionTypes;
            Node = root;
            Subject = subject;
            BtnBegin.Visible = this.lblCount.Visible = showBtn;
            this.lblTitle.Text = root?.Value?.Name;
            if (showBtn)
                this.lblCount.Text = string.Format("{0}/{1}", root.Value.TotalExcisedCount.Where(o=> QuestionTypes.Contains(o.Key)).Sum(o => o.Value)
                                , root.Value.TotalCount.Where(o => QuestionTypes.Contains(o.Key)).Sum(o => o.Value));
            if (root.Children != null && root.Children.Count() > 0)
            {
                if (root.Value.TotalCount.Where(o => QuestionTypes.Contains(o.Key)).Sum(o => o.Value) > 0)
                {
                    // Controls docked to Top stack with the last one added on top, so adding
                    // children in descending SourceCode order lists them in ascending order from
                    // top to bottom.
                    foreach (var item in root.Children.OrderByDescending(o => o.Value.SourceCode))
                    {
                        var itme = new TreeViewItem(item as TreeNode<Knowledge>, Subject, QuestionTypes.ToArray(),true, true, handler) { Dock = DockStyle.Top, ParentItem = this };
                        this.PanelChildren.Controls.Add(itme);
                        // The parent attaches the handler to each child, so a row's own NodeClick
                        // is never wired by its own constructor.
                        if (handler != null)
                            itme.NodeClick += handler;
                    }
                    this.Collapse = collapse;
                    this.picBox.Visible = true;
                    return;
                }
            }
            this.picBox.Visible = false;
        }

        public event EventHandler<Wellazo.EventArgs<TreeViewItem>> NodeClick;
        public bool Collapse
        {
            get
            {
                return collapse;
            }
            set
            {
                collapse = value;
                this.picBox.BackgroundImage = collapse ? Dratetra.Properties.Resources.tree_021 : Dratetra.Properties.Resources.tree_011;
                this.PanelChildren.Visible = !collapse;
            }
        }

        private void BtnBegin_Click(object sender, EventArgs e)
        {
            // Without a subscriber nothing happens. When there is one, the handlers run before the
            // labels are recalculated.
            if (this.NodeClick != null)
            {
                this.NodeClick.Invoke(sender, new Wellazo.EventArgs<TreeViewItem>(this));
                this.UpdateQuestionCount(this.SelectQuestionTypes);
                this.UpdateSubItemQustionCount(this.SelectQuestionTypes);
                ParentForm.Show();
            }
        }

        /// <summary>
        /// The four colour, width and style triples are left, top, right and bottom. Only the
        /// bottom one is Solid, so a single light-grey line is drawn under the row.
        /// </summary>
        private void TreeViewItem_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, (sender as Control).ClientRectangle
                , Color.FromArgb(255, 240, 240, 240),1, ButtonBorderStyle.None
                , Color.FromArgb(255, 113, 192, 255), 1, ButtonBorderStyle.None
                , Color.FromArgb(255, 113, 192, 255), 1, ButtonBorderStyle.None
                , Color.FromArgb(255, 240, 240, 240), 1, ButtonBorderStyle.Solid
                );
        }

        private void picBox_Click(object sender, EventArgs e)
        {
            this.Collapse = !Collapse;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelHeader is added last, so it docks to the top first, and PanelChildren fills the
        /// space below it next to panel3's 18-pixel indent.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.BtnBegin = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.PanelChildren = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.PanelSpaceing = new System.Windows.Forms.Panel();
            this.panelHeader.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.PanelSpaceing.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Controls.Add(this.panel2);
            this.panelHeader.Controls.Add(this.flowLayoutPanel1);
            this.panelHeader.Controls.Add(this.PanelSpaceing);
            this.panelHeader.Controls.Add(this.panel1);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(725, 48);
            this.panelHeader.TabIndex = 15;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.lblCount);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(413, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(207, 48);
            this.panel2.TabIndex = 17;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCount.ForeColor = System.Drawing.Color.Gray;
            this.lblCount.Location = new System.Drawing.Point(3, 19);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 12);
            this.lblCount.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.BtnBegin);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(620, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(105, 48);
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // BtnBegin
            // 
            this.BtnBegin.Location = new System.Drawing.Point(10, 8);
            this.BtnBegin.Margin = new System.Windows.Forms.Padding(0, 8, 10, 8);
            this.BtnBegin.Name = "BtnBegin";
            this.BtnBegin.Size = new System.Drawing.Size(85, 33);
            this.BtnBegin.TabIndex = 2;
            this.BtnBegin.Text = "开始做题";
            this.BtnBegin.UseVisualStyleBackColor = true;
            this.BtnBegin.Click += new System.EventHandler(this.BtnBegin_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(18, 48);
            this.panel1.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 48);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(18, 0);
            this.panel3.TabIndex = 18;
            // 
            // PanelChildren
            // 
            this.PanelChildren.AutoSize = true;
            this.PanelChildren.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelChildren.Location = new System.Drawing.Point(18, 48);
            this.PanelChildren.Name = "PanelChildren";
            this.PanelChildren.Size = new System.Drawing.Size(707, 0);
            this.PanelChildren.TabIndex = 19;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(44, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(369, 48);
            this.lblTitle.TabIndex = 19;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picBox
            // 
            this.picBox.BackColor = System.Drawing.Color.Transparent;
            this.picBox.BackgroundImage = Dratetra.Properties.Resources.tree_021;
            this.picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.picBox.Location = new System.Drawing.Point(0, 0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(23, 48);
            this.picBox.TabIndex = 14;
            this.picBox.TabStop = false;
            this.picBox.Click += new System.EventHandler(this.picBox_Click);
            // 
            // PanelSpaceing
            // 
            this.PanelSpaceing.BackColor = System.Drawing.Color.Transparent;
            this.PanelSpaceing.Controls.Add(this.picBox);
            this.PanelSpaceing.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelSpaceing.Location = new System.Drawing.Point(18, 0);
            this.PanelSpaceing.Name = "PanelSpaceing";
            this.PanelSpaceing.Size = new System.Drawing.Size(26, 48);
            this.PanelSpaceing.TabIndex = 12;
            // 
            // TreeViewItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.PanelChildren);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelHeader);
            this.Name = "TreeViewItem";
            this.Size = new System.Drawing.Size(725, 48);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TreeViewItem_Paint);
            this.panelHeader.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.PanelSpaceing.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
