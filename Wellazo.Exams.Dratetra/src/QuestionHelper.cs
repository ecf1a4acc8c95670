using System;
using System.Diagnostics;
using System.IO;
using Wellazo.Configuration;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Exams.DataAccess;
using Wellazo.IO;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// What the exam pages do with one question: unpack its attachments, map choice answers to
    /// letters, open its videos and the download page named in the customInfo section.
    /// </summary>
    public static class QuestionHelper
    {
        /// <summary>
        /// Unpacks a zip attachment into path (through 020's ZipFileHelper) and returns the entry
        /// names.
        /// </summary>
        public static string[] ExtractZip(byte[] content, string path)
        {
            return ZipFileHelper.ExtractZip(content, path);
        }

        /// <summary>
        /// A choice answer is the bit of its option: 1 is A, 2 is B, 4 is C, 8 is D.
        /// </summary>
        public static char IntAnswerToChar(int answer)
        {
            return (char)('A' + Wellazo.Windows.Forms.ByteHelper.FindFirstOne(answer));
        }

        private static CustomInfoConfiguration Configuration => ConfigurationManager.GetSection<CustomInfoConfiguration>();

        /// <summary>
        /// Opens the online video address of the customInfo section; nothing when none is set.
        /// </summary>
        public static void PlayOnline(Question question)
        {
            var url = Configuration?.OnlineUrl?.Url;
            if (!string.IsNullOrEmpty(url))
                Process.Start(url);
        }

        /// <summary>
        /// Opens the download address of the customInfo section; nothing when none is set.
        /// </summary>
        public static void Dowload()
        {
            var url = Configuration?.DownloadUrl?.Url;
            if (!string.IsNullOrEmpty(url))
                Process.Start(url);
        }

        /// <summary>
        /// Plays the question's demo file, looked up in the local video folder of the customInfo
        /// section (the program folder when none is set); nothing when the file is missing.
        /// </summary>
        public static void PlayDemoFile(Question question)
        {
            if (string.IsNullOrEmpty(question?.Demo))
                return;
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Configuration?.LocalVideoUrl?.Url ?? "", question.Demo);
            if (File.Exists(file))
                Process.Start(file);
        }
    }
}
