/*
 * Finds the program that opens a question type's files by reading registry entries, picks a
 * question type's icon bitmap from embedded resources, resets the exam working folder, and renders
 * a question's choices or title. The registry lookups share one code-to-key table, matched by
 * OldCode for some codes and by No otherwise. GetIcon and Query try resource names in different
 * orders, and QuestionFileHelperExtension exposes GetIcon on QuestionType through one shared
 * static instance.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.UI.Forms;
using Wellazo.IO;
using Wellazo.Windows.Text;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using Wellazo.Windows;

namespace Wellazo.Exams.UI
{
    public class QuestionFileHelper : IQuestionFileHelper
    {
        #region properties

        /// <summary>
        /// Values are registry subkey paths: ExeDefaultPath opens them under HKEY_CURRENT_USER when
        /// reached through OldCode 70, 71 or 78, and under HKEY_CLASSES_ROOT when reached through
        /// the type's No.
        /// </summary>
        private static IDictionary<string, string> QuestionNoMapToPath { get; } = new Dictionary<string, string>()
        {
            { "14", @"Visual.FoxPro.Application.6\shell\open\command" },
            { "21", @"VisualBasic.Project\shell\open\command" },
            { "44", @"VCExpress.Laucher.vcxproj.10.0\shell\open\command" },
            { "25", @"VCExpress.Laucher.vcxproj.10.0\shell\open\command" },

            { "70", @"Software\Python\PythonCore\3.5-32\PythonPath" },
            { "71", @"Software\Python\PythonCore\3.5-32\PythonPath" },
            { "78", @"Software\Python\PythonCore\3.5-32\PythonPath" },

            { "6710", @"ksoapp\shell\open\command" },
            { "6711", @"ksoapp\shell\open\command" },
            { "6718", @"ksoapp\shell\open\command" },

            { "1410", @"ksoapp\shell\open\command" },
            { "1411", @"ksoapp\shell\open\command" },
            { "1418", @"ksoapp\shell\open\command" },

            { "45", @"C:\" }

        };

        public static ResourceManager ResourceManager = new ResourceManager("Wellazo.Exams.Dratetra.QuestionTypeIcon", typeof(QuestionTypeIcon).Assembly);

        private VideoConfig _videoConfig { get; set; }
        #endregion

        #region methods

        /// <summary>
        /// Branches run in order: OldCode 44 or 25, then OldCode 70, 71 or 78, then No in the
        /// table. A missing registry key falls back to ExeFileName, and a type matching none of
        /// them gets null.
        /// </summary>
        public string ExeDefaultPath(IQuestionType type)
        {
            var qType = type as Exams.DataAccess.QuestionType;

            if (qType.OldCode == "44" || qType.OldCode == "25")
            {
                // The per-user install directory read here is joined with a fixed executable file
                // name.
                var reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\VCExpress\10.0_Config");
                if (reg != null)
                {
                    return Path.Combine(reg.GetValue("InstallDir").ToString(), "vcexpress.exe");
                }
                return qType.ExeFileName;
            }

            if (qType.OldCode == "70" || qType.OldCode == "71" | qType.OldCode == "78")
            {
                var path = QuestionNoMapToPath[qType.OldCode];
                var regpath = Microsoft.Win32.Registry.CurrentUser;

                var reg = regpath.OpenSubKey(path);
                if (reg != null)
                {
                    var v = reg.GetValue(null).ToString();
                    if (string.IsNullOrEmpty(v))
                    {
                        return "";
                    }
                    var vs = v.Split(';');

                    // The default value is split on semicolons and the first segment containing
                    // "lib", in any case, is used: "C:\P\Lib;C:\P\DLLs" gives C:\P\Lib joined with
                    // a fixed script path, and no match gives "".
                    foreach (var x in vs)
                    {
                        if (x.IndexOf("lib", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            return Path.Combine(x, @"idlelib\idle.pyw");
                        }
                    }
                    return "";
                }
                return qType.ExeFileName;
            }


            if (QuestionNoMapToPath.ContainsKey(qType.No.ToString()))
            {
                var path = QuestionNoMapToPath[qType.No.ToString()];
                var reg = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path);
                if (reg != null)
                {
                    // Only the program path is kept from the shell open command: a value of "C:\A
                    // B\app.exe" "%1" gives C:\A B\app.exe. Text without quotes is returned whole,
                    // and text with only an opening quote returns everything after it.
                    var v = reg.GetValue(null).ToString();
                    var openQuote = v.IndexOf("\"");
                    if (openQuote < 0)
                    {
                        return v;
                    }
                    var closeQuote = v.IndexOf("\"", openQuote + 1);
                    if (closeQuote < 0)
                    {
                        return v.Substring(openQuote + 1);
                    }
                    return v.Substring(openQuote + 1, closeQuote - openQuote - 1);
                }
                return qType.ExeFileName;
            }
            return null;

        }

        /// <summary>
        /// Tries in order: the No map below, OldCode for subject-dependent types, "25_" plus
        /// Difficulty for a group of OldCodes, and finally "p" plus Difficulty, so Difficulty 2
        /// gives "25_2" or "p2". A name missing from the resources yields null.
        /// </summary>
        public Bitmap GetIcon(Exams.DataAccess.QuestionType qt, IconMode mode, bool over = false)
        {
            IDictionary<int, string> mapDics = new Dictionary<int, string>()
            {
                
                {1101,"p_fill" },
                {1102,"31" },

                {70,"25_1"},
                {71,"25_2"},
                {78,"25_3"},

                {1410,"1410"},
                {1411,"1411"},
                {1418,"1418"}
            };

            if (mapDics.ContainsKey(qt.No))
            {
                return ((Bitmap)QuestionTypeIcon.ResourceManager.GetObject(mapDics[qt.No]));
            }

            if (qt.DifferentBySubjet)
            {
                var key = qt.OldCode;
                var obj = QuestionTypeIcon.ResourceManager.GetObject(key);
                if (obj == null)
                {
                    return ((Bitmap)QuestionTypeIcon.ResourceManager.GetObject(qt.OldCode));
                }
                return ((Bitmap)obj);
            }

            if (qt.OldCode == "25" || qt.OldCode == "28" || qt.OldCode == "21" || qt.OldCode == "14" || qt.OldCode == "45")
            {
                return ((Bitmap)QuestionTypeIcon.ResourceManager.GetObject("25_" + qt.Difficulty));
            }

            return ((Bitmap)QuestionTypeIcon.ResourceManager.GetObject("p" + qt.Difficulty));
        }

        /// <summary>
        /// With noattach set, only the resource named by OldCode is returned; otherwise names are
        /// tried in a different order from GetIcon.
        /// </summary>
        public Image Query(IQuestionType type, bool over = false, bool noattach = false)
        {
            var qType = type as Exams.DataAccess.QuestionType;
            if (!noattach)
            {
                // Subject-dependent types try the No name, then OldCode, then GetIcon, so
                // GetIcon's No map is reached only after both direct lookups miss.
                if (qType.DifferentBySubjet)
                {
                    var obj = QuestionTypeIcon.ResourceManager.GetObject(qType.No.ToString());
                    if (obj != null)
                    {
                        return ((Bitmap)obj);
                    }

                    obj = QuestionTypeIcon.ResourceManager.GetObject(qType.OldCode);
                    if (obj != null)
                    {
                        return ((Bitmap)obj);
                    }

                    return GetIcon(qType, IconMode.None, over);
                }

                if (qType.OldCode == "25" || qType.OldCode == "28" || qType.OldCode == "21" || qType.OldCode == "14" || qType.OldCode == "45")
                {
                    return ((Bitmap)QuestionTypeIcon.ResourceManager.GetObject("25_" + qType.Difficulty));
                }

                // OldCodes 70, 71 and 78 get the same resources that GetIcon's map gives for those
                // numbers as No values.
                if (qType.OldCode == "70")
                {
                    return ((Bitmap)QuestionTypeIcon.ResourceManager.GetObject("25_1"));
                }

                if (qType.OldCode == "71")
                {
                    return ((Bitmap)QuestionTypeIcon.ResourceManager.GetObject("25_2"));
                }

                if (qType.OldCode == "78")
                {
                    return ((Bitmap)QuestionTypeIcon.ResourceManager.GetObject("25_3"));
                }

                return ((Bitmap)QuestionTypeIcon.ResourceManager.GetObject("p" + qType.Difficulty));
            }

            return (Bitmap)QuestionTypeIcon.ResourceManager.GetObject(qType.OldCode);

        }

        /// <summary>
        /// Force-deletes the directory through DeleteForce. Its callback casts the first argument
        /// to FileInfo, calls FrmNoticeClose.CloseProcess and retries that file with its own
        /// DeleteForce, showing an error message box if the retry calls back; the second callback
        /// argument is ignored.
        /// </summary>
        public void DeleteFileByDirectory(DirectoryInfo info)
        {
            info.DeleteForce((a, b) =>
            {
                FrmNoticeClose.CloseProcess();
                (a as FileInfo).DeleteForce((d, c) =>
                {
                    MessageBox.Show("无法删除部分文件，请检查文件是否被某些程序打开。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            });
        }

        /// <summary>
        /// Clears an existing folder and then creates it again. Every exception is caught, so the
        /// result is true in every case, even when deletion or creation throws.
        /// </summary>
        public bool InitExamFolder(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    DeleteFileByDirectory(new DirectoryInfo(path));
                }

                try
                {
                    // The first attempt applies access rules read from the application's base
                    // directory; if that throws, the folder is created with default security.
                    Directory.CreateDirectory(path, new DirectorySecurity(AppDomain.CurrentDomain.BaseDirectory, AccessControlSections.All));
                }
                catch
                {
                    Directory.CreateDirectory(path);
                }

            }
            catch (Win32Exception)
            {
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Writes a lettered list of a choice question's options into rich, highlighting the
        /// correct one; operation-type questions and attachments without items write nothing.
        /// </summary>
        public void BuildChoiceItemRichTextBox(Exams.DataAccess.Question q, RichTextBox rich, RichTextBox richTemp)
        {
            if (!q.QuestionType.IsOperationType)
            {
                var attach = ChoiceItem.ParseFrom(q.SourceAttach);
                char a = 'A';
                int an = 0;
                if (attach?.Items == null)
                {
                    return;
                }
                foreach (var item in attach.Items)
                {
                    // Answer is parsed as an int and must be numeric, or int.Parse throws; option
                    // n is blue only when Answer equals 1 << n exactly. Answer "4" colors option
                    // C, while "5" colors none.
                    var color = int.Parse(q.Answer) == 1 << (an++) ? Color.Blue : Color.Black;
                    // Each option becomes its letter, its RTF content and a line break, all in the
                    // same color, with richTemp passed to each append.
                    rich.AppendString(string.Format("{0}、", a++), color, richTemp)
                         .AppendRtf(item.Content, richTemp, color).AppendString("\r\n", color, richTemp);
                }
            }
        }

        public string BuildFullHtml(Exams.DataAccess.Question question)
        {
            StringBuilder sb = new StringBuilder();
            // The base element makes relative links in the title resolve against the application
            // folder; the title is inserted as raw HTML.
            sb.Append($@"<!doctype html><html><head><base href=""{AppDomain.CurrentDomain.BaseDirectory}""><title></title></head><body>{question.Title}</body></html>");

            return sb.ToString();
        }
        #endregion
    }

    /// <summary>
    /// Gives QuestionType an extension-method form of GetIcon, backed by one shared static
    /// QuestionFileHelper.
    /// </summary>
    public static class QuestionFileHelperExtension
    {
        private static QuestionFileHelper QuestionFileHelper { get; } = new QuestionFileHelper();

        public static Bitmap GetIcon(this Exams.DataAccess.QuestionType qt, IconMode mode, bool over = false)
        {
            return QuestionFileHelper.GetIcon(qt, mode, over);
        }
    }
}
