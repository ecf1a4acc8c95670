using System;
using System.IO;
using System.IO.Compression;
using Microsoft.Win32;
using Wellazo.Dratetra.Exams.UI.Models;
using Wellazo.Dratetra.Exams.UI.UserControls;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.UI;
using Xunit;

namespace ExamsUI.Tests
{
    /// <summary>
    /// The logic under the exam pages that runs without WPF: rates, answers, question-type tools
    /// and icons, the exam folder.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void AbilityRowRates()
        {
            var row = new UserExciseGridItem { TotalCount = 50, TotalExcisedCount = 30, TotalErrorCount = 5 };
            Assert.Equal(25, row.CorrectCount);
            Assert.Equal(83.33, row.CorrectRate);
            Assert.Equal(60, row.ExciseRate);
            Assert.Equal(50, row.Consolidation);
            // nothing practised: no division by zero
            Assert.Equal(0, new UserExciseGridItem { TotalCount = 10 }.CorrectRate);
        }

        [Theory]
        [InlineData("B", "B", true)]
        [InlineData("B", "b", false)]
        [InlineData("B", "", false)]
        [InlineData(null, null, true)]
        public void GradedChoiceIsCorrectOnlyOnTheSameLetter(string answer, string studentAnswer, bool correct)
        {
            Assert.Equal(correct, new QuestionViewModel { Answer = answer, StudentAnswer = studentAnswer }.IsCorrect);
        }

        [Fact]
        public void ChoiceAnswerBitsMapToLetters()
        {
            Assert.Equal("ABCD", string.Concat(QuestionHelper.IntAnswerToChar(1), QuestionHelper.IntAnswerToChar(2), QuestionHelper.IntAnswerToChar(4), QuestionHelper.IntAnswerToChar(8)));
            Assert.Equal(-1, Wellazo.Windows.Forms.ByteHelper.FindFirstOne(0));
        }

        [Fact]
        public void ToolPathIsTakenFromTheRegisteredOpenCommand()
        {
            var helper = new QuestionFileHelper();
            const string wps = @"ksoapp\shell\open\command";
            const string python = @"Software\Python\PythonCore\3.5-32\PythonPath";
            try
            {
                using (var key = Registry.ClassesRoot.CreateSubKey(wps))
                    key.SetValue(null, "\"C:\\Program Files\\WPS\\ksolaunch.exe\" /prometheus \"%1\"");
                var wpsType = new QuestionType { No = 6710, OldCode = "67", ExeFileName = "wps.exe" };
                Assert.Equal(@"C:\Program Files\WPS\ksolaunch.exe", helper.ExeDefaultPath(wpsType));
                using (var key = Registry.ClassesRoot.CreateSubKey(wps))
                    key.SetValue(null, "\"C:\\WPS\\wps.exe");
                Assert.Equal(@"C:\WPS\wps.exe", helper.ExeDefaultPath(wpsType));
                using (var key = Registry.ClassesRoot.CreateSubKey(wps))
                    key.SetValue(null, @"C:\WPS\wps.exe /n");
                Assert.Equal(@"C:\WPS\wps.exe /n", helper.ExeDefaultPath(wpsType));
                Registry.ClassesRoot.DeleteSubKeyTree("ksoapp");
                // not registered: the type's own program
                Assert.Equal("wps.exe", helper.ExeDefaultPath(wpsType));
                // a type without a tool
                Assert.Null(helper.ExeDefaultPath(new QuestionType { No = 1, OldCode = "1" }));

                var pythonType = new QuestionType { No = 70, OldCode = "70", ExeFileName = "python.exe" };
                Assert.Equal("python.exe", helper.ExeDefaultPath(pythonType));
                using (var key = Registry.CurrentUser.CreateSubKey(python))
                    key.SetValue(null, @"C:\Py\DLLs;C:\Py\Lib");
                Assert.Equal(Path.Combine(@"C:\Py\Lib", @"idlelib\idle.pyw"), helper.ExeDefaultPath(pythonType));
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree("ksoapp", false);
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Python\PythonCore\3.5-32", false);
            }
        }

        [Fact]
        public void QuestionTypeIconsComeFromTheResources()
        {
            var helper = new QuestionFileHelper();
            Assert.NotNull(helper.Query(new QuestionType { OldCode = "30", Difficulty = 2, DifferentBySubjet = false }));
            Assert.NotNull(helper.Query(new QuestionType { OldCode = "25", Difficulty = 3, DifferentBySubjet = false }));
            Assert.NotNull(new QuestionType { No = 1101, OldCode = "x" }.GetIcon(IconMode.None));
        }

        [Fact]
        public void QuestionAttachmentIsUnpackedIntoItsFolderUnderTheStudentFolder()
        {
            var basePath = Path.Combine(Path.GetTempPath(), "exams-" + Guid.NewGuid().ToString("N"));
            var oldBase = ExamPathHelper.BasePath;
            byte[] zip;
            using (var ms = new MemoryStream())
            {
                using (var archive = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var w = new StreamWriter(archive.CreateEntry("docs/a.txt").Open()))
                    w.Write("material");
                zip = ms.ToArray();
            }
            try
            {
                ExamPathHelper.BasePath = basePath;
                var student = ExamHelper.StudentPath(new Student { ExamNo = "42" });
                Assert.Equal(Path.Combine(basePath, "42"), student);
                var question = new Question { QuestionNo = 3 };
                Assert.Equal(student, ExamHelper.QuestionPath(student, question));
                ExamHelper.UseQuestionNoPath = true;
                var folder = ExamHelper.QuestionPath(student, question);
                Assert.Equal(Path.Combine(student, "3"), folder);

                Assert.Equal(new[] { "docs/a.txt" }, QuestionHelper.ExtractZip(zip, folder));
                Assert.Equal("material", File.ReadAllText(Path.Combine(folder, "docs", "a.txt")));
            }
            finally
            {
                ExamHelper.UseQuestionNoPath = false;
                ExamPathHelper.BasePath = oldBase;
                if (Directory.Exists(basePath))
                    Directory.Delete(basePath, true);
            }
        }

        [Fact]
        public void ExamFolderIsEmptiedAndRecreated()
        {
            var folder = Path.Combine(Path.GetTempPath(), "exam-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "sub", "a.docx"), "x");
            var readOnly = Path.Combine(folder, "b.txt");
            File.WriteAllText(readOnly, "y");
            File.SetAttributes(readOnly, FileAttributes.ReadOnly);
            try
            {
                Assert.True(new QuestionFileHelper().InitExamFolder(folder));
                Assert.True(Directory.Exists(folder));
                Assert.Empty(Directory.EnumerateFileSystemEntries(folder));
                // a folder not there yet is created
                var fresh = Path.Combine(folder, "new");
                Assert.True(new QuestionFileHelper().InitExamFolder(fresh));
                Assert.True(Directory.Exists(fresh));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
