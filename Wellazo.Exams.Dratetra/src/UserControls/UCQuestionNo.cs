/*
 * Draws a question number over a background icon that is looked up in the resource file by the
 * current IconSize and DisplayMode pair, and passes clicks on the number on through ClickHandler.
 * Changing either property resizes or recolours the label and reloads the icon. DisplayMode.Error
 * also shows the underline picture. SaveImage renders the current look into a bitmap.
 */
namespace Wellazo.Exams.Dratetra.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using Wellazo.Exams.DataAccess;
    /// <summary>
    /// Default and Fail set no label colour of their own and keep whatever colour was set before.
    /// </summary>
    public enum DisplayMode
    {
        /// <summary>未完成</summary>
        NoDone
        /// <summary>完成</summary>
        ,Done
        ,Error
        ,Default
        ,Fail
    }
    public enum IconSize
    {
        /// <summary>小尺寸</summary>
        Small, Large
    }

    public class UCQuestionNo : UserControl
    {
        readonly System.ComponentModel.ComponentResourceManager resources=new ComponentResourceManager(typeof(UCQuestionNo));
  

        /// <summary>
        /// Holds a resource name for each of the ten size and mode pairs, so either setter can look
        /// up an icon in any state.
        /// </summary>
        Wellazo.Collections.IDictionary<IconSize, DisplayMode, string> IconNames    =
            new Wellazo.Collections.Dictionary<IconSize, DisplayMode, string>() {
                { IconSize.Small,DisplayMode.NoDone,"qn_undo_small" },
                { IconSize.Small,DisplayMode.Done,"qn_do_small"  },
                { IconSize.Small,DisplayMode.Error,"qn_undo_small"  },
                { IconSize.Large,DisplayMode.NoDone,"qn_undo_large" },
                { IconSize.Large,DisplayMode.Done,"qn_do_large"  },
                { IconSize.Large,DisplayMode.Error,"qn_do_large"  },
                { IconSize.Small,DisplayMode.Default,"qn_do_small" },
                { IconSize.Small,DisplayMode.Fail,"qn_undo_small" },
                { IconSize.Large,DisplayMode.Default,"qn_do_large" },
                { IconSize.Large,DisplayMode.Fail,"qn_undo_large" }
            };

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.PictureBox picLine;

        /// <summary>
        /// 获取背景图片
        /// </summary>
        /// <returns></returns>
        private Image getBackgroundImage() {
          // Builds the key from the stored values, so the icon always matches the current size
          // together with the current mode.
          string exp = IconNames[this.IconSize, this.DisplayMode];
           return (Image)this.resources.GetObject(exp);
        }

        DisplayMode _DisplayMode { set; get; }

        IconSize _size { get; set; }

        public IconSize IconSize {
            get { return _size; }
            set
            {
              // Small makes the control 20 by 20 with a 9-point font. Large makes it 30 by 30 and
              // turns the label black. Stretch lets the icon fill either size.
              IconSize size = this._size = value;
                switch(size)
                    {
                    case IconSize.Small:
                        this.Width = this.Height = 20;
                        this.Font = new Font("宋体", 9f); 
                        break;
                    case IconSize.Large:
                        this.lblNo.ForeColor = Color.Black;
                        this.Width = this.Height = 30;
                        break;
                }
                this.BackgroundImage = this.getBackgroundImage();
                this.BackgroundImageLayout= ImageLayout.Stretch;
            }
        }

        /// <summary>
        /// Returns a new bitmap on every call, sized to the control's current size.
        /// </summary>
        public Image SaveImage()
        {
            var map = new Bitmap(this.Size.Width, this.Size.Height);
            this.DrawToBitmap(map,this.DisplayRectangle);
            return map;
        }

        /// <summary>
        /// 是否显示横线
        /// </summary>
        public bool IsShowLine {
            get { return this.picLine.Visible; }
            set
            {
                this.picLine.Visible = value;
            }
        }
        /// <summary>
        /// 显示模式
        /// </summary>
        public DisplayMode DisplayMode
        {
            get { return _DisplayMode; }
            set
            {
                // Blue marks NoDone, and red marks Done and Error. No mode hides the line again,
                // so after Error it stays visible until IsShowLine is set to false.
                DisplayMode mode = this._DisplayMode = value;
                switch (mode)
                {
                    case DisplayMode.NoDone:
                        this.lblNo.ForeColor = Color.Blue;
                        break;
                    case DisplayMode.Done:
                        this.lblNo.ForeColor = Color.Red;
                        break;
                    case DisplayMode.Error:
                        this.lblNo.ForeColor = Color.Red;
                        this.IsShowLine = true;
                        break;
                }
                this.BackgroundImage = this.getBackgroundImage();
                this.lblNo.Refresh();
            }
        }

        int _no;
        /// <summary>
        /// 显示的序号
        /// </summary>
        public int No
        {
            get { return _no; }
            set { _no = value; lblNo.Text = _no.ToString(); }
        }

        public event EventHandler ClickHandler;
        public UCQuestionNo()
        {
            if (this.DesignMode)
            {
                InitializeComponent();
                return;
            }
            this.Initliaze(IconSize.Small,DisplayMode.NoDone);
        }

        /// <summary>
        /// IconSize is set before DisplayMode, so for NoDone, Done and Error the mode colour
        /// replaces Large's black. During the first icon lookup the mode still holds its default,
        /// NoDone, which has an entry for both sizes.
        /// </summary>
        void Initliaze(IconSize size, DisplayMode mode)
        {
              InitializeComponent();
            this.IconSize= size;
            this.DisplayMode = mode;
            this.lblNo.Click += LblNo_Click;
        }

        public UCQuestionNo(IconSize size, DisplayMode mode)
        {
            this.Initliaze(size,mode);
        }


        /// <summary>
        /// Raises the event with the control itself as sender, because the label fills the control
        /// and receives the clicks.
        /// </summary>
        private void LblNo_Click(object sender, EventArgs e)
        {
            if (this.ClickHandler != null)
            {
                this.ClickHandler.Invoke(this, e);
            }
        }

        private void Control_Click(object sender, EventArgs e)
        {
            
        }


        public Question Question { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the background layout to None, which the IconSize setter replaces with Stretch.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager designResources = new System.ComponentModel.ComponentResourceManager(typeof(UCQuestionNo));
            this.lblNo = new System.Windows.Forms.Label();
            this.picLine = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNo
            // 
            this.lblNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNo.ForeColor = System.Drawing.Color.Black;
            this.lblNo.Location = new System.Drawing.Point(0, 0);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(20, 24);
            this.lblNo.TabIndex = 0;
            this.lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picLine
            // 
            this.picLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.picLine.Image = ((System.Drawing.Image)(designResources.GetObject("picLine.Image")));
            this.picLine.Location = new System.Drawing.Point(0, 20);
            this.picLine.Name = "picLine";
            this.picLine.Size = new System.Drawing.Size(20, 4);
            this.picLine.TabIndex = 1;
            this.picLine.TabStop = false;
            this.picLine.Visible = false;
            // 
            // UCQuestionNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = ((System.Drawing.Image)(designResources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.picLine);
            this.Controls.Add(this.lblNo);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "QuestionNo";
            this.Size = new System.Drawing.Size(20, 24);
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
