/*
 * Searches question titles for a keyword and shows the chosen question in full. SearchQuestion
 * takes the checked question types, loading every type from ExamDbContext on first use. It
 * flattens each question's RTF title to plain text through a shared hidden RichTextBox and keeps
 * titles containing the keyword as numbered rows. Selecting a row rebuilds rtfTitle from the title
 * and, for choice questions, adds lettered options, the answer letter and the analysis.
 * BtnSetting_Click narrows the types through the SearchSetting dialog, and collecting a question
 * writes the flag back through the same context, which must be assigned before use.
 */
using Wellazo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Dratetra.Exams.UI.Windows;
using System.Runtime.CompilerServices;
using Wellazo.Dratetra.Exams.UI;
using Wellazo.Exams.Dratetra;
using System.Windows.Documents;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCSearch.xaml 的交互逻辑
    /// </summary>
    public partial class UCSearch : UserControl
    {
        public ExamDbContext ExamDbContext { get; set; }

        public event EventHandler<RoutedEventArgs> OnChartClick;
        public event EventHandler OnNoteClick;
        public event EventHandler OnMyCollectionClick;

        /// <summary>
        /// This one box is reused off-screen for every title in a search; each LoadFromRTF call
        /// replaces its previous content.
        /// </summary>
        private RichTextBox RichTextBox { get; set; } = new RichTextBox();

        /// <summary>
        /// Maps stored answer codes to option letters, one power of two per option A to D. Looking
        /// up any other code, such as "3", throws KeyNotFoundException.
        /// </summary>
        private IDictionary<string, string> ChoiceAnswer { get; } = new Dictionary<string, string>()
        {
            {"1", "A" },
            {"2", "B" },
            {"4", "C" },
            {"8", "D" },
        };



        public UCSearch()
        {
            InitializeComponent();
        }

        public bool ShowExpriseDate { set { } }
        public bool ShowLogo { set { } }
        public IEncryptModuleEntry<ExamDbContext> EncryptModule { get; set; }

        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            // With no selection, or with a selected item of another type, question is null and
            // nothing is saved.
            var question = (lstSearchResult.SelectedItem as QuestionSearchResult)?.Question;
            if (question != null)
            {
                question.Collected = true;
                // SaveChanges persists every pending change the context tracks, not only this
                // flag.
                ExamDbContext.SaveChanges();
                MessageBox.Show("收藏成功");
            }
        }

        private void BtnNote_Click(object sender, RoutedEventArgs e)
        {
            OnNoteClick?.Invoke(sender, e);
        }

        private void btnCharts_Click(object sender, RoutedEventArgs e)
        {
            OnChartClick?.Invoke(sender, e);
        }

        public static void LoadFromRTF(System.Windows.Controls.RichTextBox richTextBox, string rtf)
        {
            // Null or empty input throws ArgumentNullException. None of SearchQuestion, ToRichText
            // or the selection handler catches it, so it leaves those methods.
            if (string.IsNullOrEmpty(rtf))
            {
                throw new ArgumentNullException();
            }
            // Convert the Rtf string to a TextRange. This target "TextRange" object covers the content
            //  of the RichTextBox.
            TextRange target = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
            // Convert the Rtf string content to a memory stream while encoding UTF8.
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(stream))
                {
                    sw.Write(rtf);
                    sw.Flush();
                    // Reset the stream pointer back to the start to load the result stream into the target TextRange.
                    stream.Seek(0, SeekOrigin.Begin);
                    // Load Rtf Stream into TextRange (target).
                    target.Load(stream, DataFormats.Rtf);
                }
            }

        }

        void SearchQuestion()
        {
            // A blank or whitespace-only keyword returns before anything is cleared, so earlier
            // results stay. The match below uses the untrimmed text, so any leading or trailing
            // spaces must also appear in the title.
            if (string.IsNullOrEmpty(txtSearch.Text.Trim()))
            {
                return;
            }
            rtfTitle.Document.Blocks.Clear();
            // SearchQuestion and BtnSetting_Click load the full type list, ordered by Order, in
            // the same way. Both lists then refer to the same objects, and their IsChecked values
            // decide what is searched until the settings dialog replaces SelectedQuestionTypes.
            if (SelectedQuestionTypes == null)
            {
                AllQuestionTypes = SelectedQuestionTypes = ExamDbContext.Set<QuestionType>().OrderBy(o => o.Order).ToList();
            }
            var questionTypes = SelectedQuestionTypes.Where(o => o.IsChecked).ToList();

            var rows = new List<QuestionSearchResult>();
            int index = 0;
            foreach (var item in questionTypes)
            {
                // One query runs per checked type; each title is then converted and matched in
                // memory.
                var questions = ExamDbContext.Questions.Where(o => o.QuestionType.Id == item.Id).ToList();
                foreach (var o in questions)
                {
                    LoadFromRTF(RichTextBox, o.Title);
                    // Removing line breaks lets a keyword that spans a break in the title still
                    // match. This flattened text also becomes the row's Title.
                    var html = new System.Windows.Documents.TextRange(RichTextBox.Document.ContentStart, RichTextBox.Document.ContentEnd).Text.Replace("\r", "").Replace("\n", "");
                    // String.IndexOf(string) compares using the current culture and is
                    // case-sensitive.
                    if (html.IndexOf(txtSearch.Text) >= 0)
                    {
                        // Matches are numbered 1, 2, 3 and so on across all types in search order.
                        // The number is stored on the entity, and index also serves as the match
                        // count checked after the loop.
                        o.TempOrder = ++index;

                        // Looks up a set containing this question only if it is an operation type;
                        // other questions, or those in no set, get a null SetNo.
                        var setNo = ExamDbContext.SetInfos.Where(s => s.Question.Id == o.Id && s.Question.QuestionType.IsOperationType)?.FirstOrDefault()?.No;
                        rows.Add(new QuestionSearchResult()
                        {
                            Question = o,
                            No = o.TempOrder,
                            Title = html,
                            SetNo = setNo.HasValue ? setNo.Value.ToString() : null,
                            QuestionType = o.QuestionType.Name,

                        });

                    }
                }

            }
            // The rows are assigned even when empty, which clears the previous results before the
            // message appears.
            lstSearchResult.ItemsSource = rows;
            if (index == 0)
            {
                MessageBox.Show("未找到匹配的试题，请重新选择关键字。", "提示");
            }
        }


        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            WinFormStartHelper.WinFormStarter.StartAction(SearchQuestion);
        }

        public List<QuestionType> AllQuestionTypes { get; set; }
        public List<QuestionType> SelectedQuestionTypes { get; set; }

        /// <summary>
        /// Display row for the result list. Question keeps the entity so that selecting and
        /// collecting can reach it.
        /// </summary>
        class QuestionSearchResult
        {
            public Question Question { get; set; }
            public string Title { get; set; }
            public int No { get; set; }
            public string SetNo { get; set; }
            public string QuestionType { get; set; }

        }

        private void BtnSetting_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same lazy load as SearchQuestion, so the dialog always receives the full
            // ordered list.
            if (SelectedQuestionTypes == null)
            {
                SelectedQuestionTypes = AllQuestionTypes = ExamDbContext.Set<QuestionType>().OrderBy(o => o.Order).ToList();
            }

            var win = new SearchSetting(AllQuestionTypes);
            var result = win.ShowDialog();
            // ShowDialog returns bool?. Only an explicit true applies the dialog's selection;
            // cancelling or closing keeps the previous one.
            if (result == true)
            {
                SelectedQuestionTypes = win.SelectQuestionTypes;
            }

        }

        private void lstSearchResult_Selected(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Loads s into a throwaway RichTextBox and saves the content back out as RTF, giving a
        /// string in the format AppendRichtextBox loads.
        /// </summary>
        private string ToRichText(string s)
        {
            var richTextbox = new RichTextBox();
            LoadFromRTF(richTextbox, s);
            return RTF(richTextbox);
        }

        /// <summary>
        /// The empty range sits at the document end, so each call places its content after
        /// everything loaded so far. The selection handler relies on this to build title, options,
        /// answer and analysis in order.
        /// </summary>
        private void AppendRichtextBox(System.Windows.Controls.RichTextBox richTextBox, string rtf)
        {
            // Create a TextRange for the RichTextBox using the end of the content.
            TextRange target = new TextRange(richTextBox.Document.ContentEnd, richTextBox.Document.ContentEnd);
            // Convert the Rtf string content to a memory stream while encoding UTF8.
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(stream))
                {
                    sw.Write(rtf);
                    sw.Flush();
                    // Reset the stream pointer back to the start to load the result stream into the target TextRange.
                    stream.Seek(0, SeekOrigin.Begin);
                    // Load Rtf Stream into TextRange (target).
                    target.Load(stream, DataFormats.Rtf);
                }
            }
        }

        public string RTF(System.Windows.Controls.RichTextBox richTextBox)
        {
            string data = string.Empty;
            System.Windows.Documents.TextRange source = new System.Windows.Documents.TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // Save writes the whole content as one RTF document, and the stream is rewound so
                // the reader starts at its beginning.
                source.Save(ms, System.Windows.DataFormats.Rtf);

                ms.Seek(0, SeekOrigin.Begin);
                System.IO.StreamReader sr = new System.IO.StreamReader(ms);
                data = sr.ReadToEnd();

            }

            return data;
        }
        private void lstSearchResult_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lstSearchResult.SelectedItem != null)
            {
                // The as cast relies on the list holding only QuestionSearchResult rows, which
                // SearchQuestion supplies.
                var question = (lstSearchResult.SelectedItem as QuestionSearchResult).Question;
                // Loading over the whole document range replaces whatever the previous selection
                // left.
                LoadFromRTF(rtfTitle, question.Title);
                // Operation questions show only their title; every other type is shown as a choice
                // question.
                if (!question.QuestionType.IsOperationType)
                {
                    var items = ChoiceItem.ParseFrom(question.SourceAttach);
                    AppendRichtextBox(rtfTitle, "\\\r");
                    // Letters come from incrementing a char, so options are labelled A、, B、, C、
                    // and so on in the order ParseFrom returns them.
                    var ch = 'A';
                    foreach (var item in items.Items)
                    {
                        AppendRichtextBox(rtfTitle, ch + "、");
                        ch++;
                        AppendRichtextBox(rtfTitle, item.Content);
                    }

                    // Answer must be a ChoiceAnswer key; for example, "4" shows 本题答案：C.
                    var anwser = ToRichText("本题答案：" + ChoiceAnswer[question.Answer]);
                    AppendRichtextBox(rtfTitle, anwser);
                    AppendRichtextBox(rtfTitle, question.Analyse);
                }
            }

        }

    }
}
