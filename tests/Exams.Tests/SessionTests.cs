using System;
using System.IO;
using System.Linq;
using System.Threading;
using Wellazo.Configuration;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Exams;
using Xunit;

namespace Exams.Tests
{
    /// <summary>
    /// The exam session (002 ExamContext) in a temporary exam folder.
    /// </summary>
    public class SessionTests : IDisposable
    {
        private readonly string basePath = Path.Combine(Path.GetTempPath(), "wexam-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(basePath)) Directory.Delete(basePath, true);
        }

        private ExamContext NewExam(string examNo) => new ExamContext { BasePath = basePath, ExamStudent = new Student { ExamNo = examNo, Passport = "P" + examNo } };

        private static void WaitFor(Func<bool> done, int seconds = 10)
        {
            for (var end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end;) Thread.Sleep(50);
        }

        [Fact]
        public void StudentFolderIsNamedByExamNumber()
        {
            var other = Path.Combine(basePath, "222");
            Directory.CreateDirectory(other);
            var exam = NewExam("111");
            exam.InitliazePaper();

            Assert.Equal(Path.Combine(basePath, "111"), exam.ExamStudentPath);
            Assert.True(Directory.Exists(exam.ExamStudentPath));
            Assert.False(Directory.Exists(other)); // a fresh start clears every student's folder
            Assert.Equal(exam.ExamStudentPath, exam.ExamStudent.StudentPath());

            File.WriteAllText(Path.Combine(exam.ExamStudentPath, "answer.docx"), "x");
            exam.InitliazePaper(@continue: true);
            Assert.True(File.Exists(Path.Combine(exam.ExamStudentPath, "answer.docx"))); // continuing keeps the files
        }

        [Fact]
        public void TimeRunningOutSubmitsThePaper()
        {
            var exam = NewExam("111");
            exam.InitliazePaper();
            exam.AllowTime = TimeSpan.FromSeconds(2);
            GradeMethod scoredWith = GradeMethod.NotGrade;
            int commits = 0;
            exam.OnScoring += (s, e) => scoredWith = e.Argument;
            exam.AfterCommitPaper += (s, e) => Interlocked.Increment(ref commits);

            exam.StartExam();
            Assert.Equal(ExamStatus.Examming, exam.ExamStatus);
            WaitFor(() => commits > 0);

            Assert.Equal(ExamStatus.Finished, exam.ExamStatus);
            Assert.Equal(GradeMethod.GradeAndShowScore, scoredWith);
            Thread.Sleep(1200);
            Assert.Equal(1, commits); // the timer stopped: submitted once
        }

        [Fact]
        public void CancelledTimedSubmitIsTriedAgain()
        {
            var exam = NewExam("111");
            exam.InitliazePaper();
            exam.AllowTime = TimeSpan.FromSeconds(2);
            int scorings = 0, commits = 0;
            exam.OnScoring += (s, e) => e.Cancel = Interlocked.Increment(ref scorings) == 1; // only the first submit is cancelled
            exam.AfterCommitPaper += (s, e) => Interlocked.Increment(ref commits);

            exam.StartExam();
            WaitFor(() => commits > 0, 5);

            // The clock keeps running after the cancel and the next tick submits.
            Assert.Equal(ExamStatus.Finished, exam.ExamStatus);
            Assert.Equal(1, commits);
            Assert.Equal(2, scorings);
        }

        [Fact]
        public void CommitRules()
        {
            var exam = NewExam("111");
            exam.InitliazePaper();
            exam.IsTimeLimited = false;
            exam.OnScoring += (s, e) => e.Cancel = true;
            exam.StartExam();

            // A scoring handler that cancels keeps the exam running.
            Assert.False(exam.CommitPaper(GradeMethod.GradeAndShowScore));
            Assert.Equal(ExamStatus.Examming, exam.ExamStatus);

            // A delay moves the deadline to now plus the delay instead of submitting.
            var passed = exam.PassTime;
            Assert.True(exam.CommitPaper(GradeMethod.GradeAndShowScore, 30));
            Assert.Equal(passed + TimeSpan.FromSeconds(30), exam.AllowTime);
            Assert.Equal(ExamStatus.Examming, exam.ExamStatus);

            // Without grading the exam ends at once, no handler asked.
            Assert.True(exam.CommitPaper(GradeMethod.NotGrade));
            Assert.Equal(ExamStatus.Finished, exam.ExamStatus);
        }

        [Fact]
        public void ReplacedAnswerFileIsSeenUntilSubmit()
        {
            var exam = NewExam("111");
            exam.InitliazePaper();
            exam.IsTimeLimited = false;
            var answer = Path.Combine(exam.ExamStudentPath, "answer.xlsx");
            File.WriteAllText(answer, "original");
            exam.StartExam();

            var replacement = Path.Combine(basePath, "other.xlsx");
            File.WriteAllText(replacement, "copied from elsewhere");
            File.Delete(answer);
            File.Move(replacement, answer);
            WaitFor(() => exam.FileChangedWatcher.ChangedFiles.Any(c => c.Name == "answer.xlsx" && c.ChangeType != WatcherChangeTypes.Deleted));
            Assert.Contains(exam.FileChangedWatcher.ChangedFiles, c => c.Name == "answer.xlsx" && c.ChangeType == WatcherChangeTypes.Deleted);
            Assert.Contains(exam.FileChangedWatcher.ChangedFiles, c => c.Name == "answer.xlsx" && c.ChangeType != WatcherChangeTypes.Deleted);

            exam.CommitPaper(GradeMethod.GradeAndShowScore);
            var seen = exam.FileChangedWatcher.ChangedFiles.Length;
            File.WriteAllText(Path.Combine(exam.ExamStudentPath, "late.txt"), "after submit");
            Thread.Sleep(1000);
            Assert.Equal(seen, exam.FileChangedWatcher.ChangedFiles.Length);
        }

        [Fact]
        public void FileCheckerListsAnswerFilesStillOpen()
        {
            var exam = NewExam("111");
            exam.InitliazePaper();
            var dir = exam.ExamStudentPath;
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            var open = Path.Combine(dir, "sub", "answer.docx");
            var lockFile = Path.Combine(dir, "~$answer.docx");
            var closed = Path.Combine(dir, "answer.xlsx");
            File.WriteAllText(closed, "x");
            var checker = new FileChecker { StudentPath = dir };
            using (File.Open(open, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            using (File.Open(lockFile, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Equal(new[] { open }, checker.CheckFile(dir.ToLower()).Keys);
                Assert.Empty(checker.CheckFile(Path.Combine(dir, "other")));
            }
            Assert.Empty(checker.CheckFile(dir));
            Assert.True(File.Exists(closed)); // the check moves files and back
            Assert.Empty(new FileChecker { StudentPath = Path.Combine(basePath, "none") }.CheckFile(basePath));
        }
    }

    /// <summary>
    /// The client's switches (encryptConfig, customInfo) as the exam model, the client and the graders read them.
    /// </summary>
    public class ConfigurationTests
    {
        [Fact]
        public void SwitchesAreOffUnlessConfigured()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><configuration><configSections>" +
                "<section name=\"encryptConfig\" type=\"Wellazo.Dratetra.Exam.Configuration.SpecialVersionSectionConfiguration, Wellazo.Exams\"/>" +
                "<section name=\"customInfo\" type=\"Wellazo.Dratetra.Exam.Configuration.CustomInfoConfiguration, Wellazo.Exams\"/>" +
                "</configSections><encryptConfig debugVersion=\"true\"/>" +
                "<customInfo><defaultStudent no=\"2023001\"/><customButton isShow=\"true\" title=\"官网\"/><qcr/></customInfo></configuration>");
            try
            {
                var config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(
                    new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = file }, System.Configuration.ConfigurationUserLevel.None);
                var special = config.GetSection<SpecialVersionSectionConfiguration>();
                Assert.True(special.DebugVersion);
                Assert.False(special.UseKeywords);
                var info = config.GetSection<CustomInfoConfiguration>();
                Assert.Equal("2023001", info.DefaultStudent.No);
                Assert.True(info.CustomButton.IsShow);
                Assert.Equal("官网", info.CustomButton.Title);
                Assert.False(info.QCR.IsShow);

                // Nothing configured: debug off, buttons hidden, no default student number.
                Assert.False(new SpecialVersionSectionConfiguration().DebugVersion);
                Assert.False(CustomInfoConfiguration.Default.CustomButton.IsShow);
                Assert.Null(CustomInfoConfiguration.Default.DefaultStudent.No);
                Assert.Equal(Student.DefaultNo, new Student().ExamNo);
            }
            finally { File.Delete(file); }
        }
    }
}
