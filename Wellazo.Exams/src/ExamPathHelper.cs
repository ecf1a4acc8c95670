using System;
using System.IO;
using System.Security.AccessControl;
using System.Diagnostics;

namespace Wellazo.Exams
{
    /// <summary>
    /// Exam目录助手
    /// </summary>
    public static class ExamPathHelper
    {
        /// <summary>
        /// 考试目录, 由ExamContext设置
        /// </summary>
        public static string BasePath { get; set; }

        /// <summary>
        /// 获取考生目录
        /// </summary>
        /// <param name="student"></param>
        /// <returns></returns>
        public static string StudentPath(this Student student)
        {
            // A null student falls back to the default number, so the path is never built from a
            // null segment; BasePath is set by ExamContext.InitliazePaper, before that Path.Combine throws.
            return Path.Combine(BasePath, student == null ? Student.DefaultNo : student.ExamNo);
        }

        public static void OpenExamPath(this Student s)
        {
            var p = s.StudentPath();
            if (!Directory.Exists(p))
            {
                try
                {
                    // Creating with the security of the application folder may fail without rights
                    // to read it; the plain create below is the retry.
                    Directory.CreateDirectory(p, new DirectorySecurity(AppDomain.CurrentDomain.BaseDirectory, AccessControlSections.All));
                }
                catch
                {
                    Directory.CreateDirectory(p);
                }
            }
            // Explorer is opened on the folder whether it existed before or was just made.
            Process.Start("explorer.exe", p);
        }
    }
}
