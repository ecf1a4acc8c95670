/*
 * Opens exam reference material from the application's docs folder by passing a path to the
 * operating system shell, which chooses how to open it.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Wellazo;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Dratetra.Exams.UI.Windows;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCExamResource.xaml 的交互逻辑
    /// </summary>
    public partial class UCExamResource : System.Windows.Controls.UserControl
    {

        public UCExamResource()
        {
            InitializeComponent();
        }

        private void OpenExamDaGang(object sender, RoutedEventArgs args)
        {
            try
            {
                // Process.Start with a document path asks the shell for the associated program. If
                // the document cannot be opened, Win32Exception is raised, and it is shown here as
                // an error box.
                var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "docs", "windjksdg.rtf");
                System.Diagnostics.Process.Start(file);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                System.Windows.Forms.MessageBox.Show("未找到合适的程序打开考试大纲。", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void OpenStudentJiangyi(object sender, RoutedEventArgs args)
        {
            // Starting a folder path makes the shell open that folder, so the user can choose a
            // document there.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "docs");
            System.Diagnostics.Process.Start(file);
        }
    }
}
