/*
 * Shows one choice option as a radio button whose content is a label followed by rich text.
 * Callers set ItemNo and RichText and then call Update, because setting those properties alone
 * redraws nothing. IsChecked and ShowLight are dependency properties registered on this type, and
 * IsChecked hides the base RadioButton property of the same name.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// 选项
    /// </summary>
    public partial class ChoiceItemText : RadioButton
    {
        #region 属性

        public static DependencyProperty IsCheckedPorperty { get; } = DependencyProperty.Register("IsChecked", typeof(bool), typeof(ChoiceItemText), new PropertyMetadata(false));
        public static DependencyProperty ShowLightPorperty { get; } = DependencyProperty.Register("ShowLight", typeof(bool), typeof(ChoiceItemText), new PropertyMetadata(false));

        /// <summary>
        /// 选中
        /// </summary>
        public new bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedPorperty); }
            set { this.SetValue(IsCheckedPorperty, value); }
        }

        /// <summary>
        /// 选项显示
        /// </summary>
        public bool ShowLight
        {
            get { return (bool)GetValue(ShowLightPorperty); }
            set { this.SetValue(ShowLightPorperty, value); }
        }

        /// <summary>
        /// 富文本
        /// </summary>
        public string RichText { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string ItemNo { get; set; }
        #endregion

        public ChoiceItemText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears earlier content first, so repeated calls replace the text rather than append to
        /// it.
        /// </summary>
        public void Update()
        {
            this.rtfContent.Document.Blocks.Clear();
            this.rtfContent.AppendText(this.ItemNo);
            Wellazo.Wpf.Controls.RichTextBoxHelper.AppendRichText(this.rtfContent, this.RichText);
        }
    }
}
