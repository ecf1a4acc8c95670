using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Exams.UI.Forms
{
    /// <summary>
    /// Lists the exam files still open in other programs before grading. OK means "close them":
    /// the programs holding them (where known) are ended by CloseProcess.
    /// </summary>
    public class FrmNoticeClose : Form
    {
        /// <summary>
        /// The programs named by the last notice, ended by CloseProcess.
        /// </summary>
        private static readonly List<Process> processes = new List<Process>();

        public FrmNoticeClose(IDictionary<string, Process> files)
        {
            Text = "提示";
            Width = 480;
            Height = 320;
            StartPosition = FormStartPosition.CenterScreen;
            lock (processes)
            {
                processes.Clear();
                processes.AddRange(files.Values.Where(o => o != null).Distinct());
            }
            var list = new ListBox { Dock = DockStyle.Fill };
            list.Items.AddRange(files.Keys.Cast<object>().ToArray());
            var label = new Label { Dock = DockStyle.Top, Height = 40, Text = "以下文件正在被其他程序使用，确定后将关闭这些程序再评分：" };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(list);
            Controls.Add(label);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += (s, e) => CloseProcess();
        }

        /// <summary>
        /// Ends the programs of the last notice that are still running.
        /// </summary>
        public static void CloseProcess()
        {
            lock (processes)
            {
                foreach (var p in processes)
                {
                    try
                    {
                        if (!p.HasExited)
                        {
                            p.Kill();
                            p.WaitForExit(5000);
                        }
                    }
                    catch (Exception)
                    {
                        // Already ended or not ours to end: nothing more can be done.
                    }
                }
                processes.Clear();
            }
        }
    }
}
