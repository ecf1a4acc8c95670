/*
 * A WinForms window built on ExtendedForm; its constructor only runs the designer setup, which
 * gives it a fixed 800 by 450 client area with no control box and no minimize or maximize buttons.
 */
using System;
using System.Windows.Forms;
using Wellazo.Forms;
using static Wellazo.NativeMethods;
using Wellazo.Windows.Natives;
using Wellazo.Windows.Messages;
using Wellazo.IO;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.UI;

namespace Wellazo.Dratetra.Exams.UI.Forms
{
    public partial class ExamForm : ExtendedForm
    {
        #region properties

        public CaptionButton CaptionButton { get; }

        private bool IsTopMost { get; set; }
        #endregion

        #region event handler
        private void CaptionButton_Click(object sender, EventArgs e)
        {
        }
        #endregion

        public ExamForm()
        {
            InitializeComponent();
        }
    }
}
