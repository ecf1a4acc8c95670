/*
 * Describes the question files missing from one exam set: the exam path, the set number, the
 * question-number and file-name pairs, and a Continue flag.
 */
using System.Collections.Generic;
using System.Windows;

namespace Wellazo.Dratetra.Exams.UI.Models
{
    /// <summary>
    /// The properties are plain CLR properties rather than dependency properties, so setting them
    /// raises no change notification.
    /// </summary>
    public class LostFileModel : DependencyObject
    {
        public string ExamPath { get; set; }


        public int SetNo { get; set; }

        public string Title
        {
            // Rebuilt from SetNo on every read, so it follows later changes to SetNo.
            get { return string.Format("缺少文件_第{0}套", SetNo); }
        }

        public bool Continue { get; set; }

        public IList<QuestionFileNames> Files { get; set; } = new List<QuestionFileNames>();

        public class QuestionFileNames
        {
            public int QuestionNo { get; set; }

            public string FileName { get; set; }
        }
    }
}
