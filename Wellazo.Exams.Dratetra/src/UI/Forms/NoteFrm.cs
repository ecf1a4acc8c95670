using System;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.UI.Forms
{
    /// <summary>
    /// Edits a question's note. Saving with a changed title or text gives a new Note (Note) and
    /// sets IsModified; closing without saving leaves both untouched.
    /// </summary>
    public class NoteFrm : Form
    {
        private readonly TextBox txtTitle = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox txtContent = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly Button btnSave = new Button { Dock = DockStyle.Bottom, Text = "保存" };

        public NoteFrm(Note note)
        {
            Note = note ?? new Note();
            Text = "笔记";
            Width = 500;
            Height = 360;
            txtTitle.Text = Note.Title;
            txtContent.Text = Note.Content;
            Controls.Add(txtContent);
            Controls.Add(txtTitle);
            Controls.Add(btnSave);
            btnSave.Click += BtnSave_Click;
        }

        public Note Note { get; private set; }

        public bool IsModified { get; private set; }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (txtTitle.Text != (Note.Title ?? "") || txtContent.Text != (Note.Content ?? ""))
            {
                Note = new Note { Title = txtTitle.Text, Content = txtContent.Text, CreateDate = DateTime.Now, Times = Note.Times + 1 };
                IsModified = true;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
