/*
 * Builds a collapsible practice tree of knowledge points, one block per subject, and starts an
 * exercise from a chosen point. InitliazeKnowledgeForm must run first, because it fills the static
 * KnowledgeTrees that Initliaze reads. Initliaze also needs ExamDbContext set, since it reads
 * question types from it. Initliaze writes each subject header and calls LoadKnowledge, which adds
 * rows for two levels and then calls UpdateTree to apply the selected radio mode. Start on a row
 * turns the subtree into a question list and raises OnStartExcise, while btnClear_Click zeroes
 * practice counters and rebuilds the tree.
 */
namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    using Wellazo.Base.Eventing;
    using Wellazo.Collections.Trees;
    using Wellazo.Configuration;
    using Wellazo.Exams;
    using Wellazo.Exams.DataAccess;
    using Wellazo.Exams.DataAccess.Contexts;
    using Wellazo.Exams.Dratetra;
    using Wellazo.Serializer;
    using Wellazo.Windows.UI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    // Wellazo.Exams also has a Subject; the knowledge trees are keyed by the bank's.
    using Subject = Wellazo.Exams.DataAccess.Subject;
    public partial class ChapterExcise : UserControl, IInitliazableControl
    {
        public bool UseNotice {
            get { return (bool)GetValue(UseNoticePorperty); }
            set { SetValue(UseNoticePorperty, value); }
        }
        /// <summary>
        /// Registered with a default of false.
        /// </summary>
        public static DependencyProperty UseNoticePorperty { get; } = DependencyProperty.Register("UseNotice", typeof(bool), typeof(ChapterExcise), new PropertyMetadata(false));
        public ExamDbContext ExamDbContext { get; set; }
        /// <summary>
        /// Static, so every instance of the control shows the same trees.
        /// </summary>
        private static IDictionary<Subject, Tree<Knowledge>> KnowledgeTrees { get; set; }
        public ChapterExcise()
        {
            InitializeComponent();
           
        }
        public void Initliaze()
        {
            spTree.Children.Clear();
            // Takes the question types of the first solution in the context, keeping order and
            // dropping operation types. Tb_OnStart later filters questions by these types.
            QuestionTypes = ExamDbContext.Solutions.FirstOrDefault().SolutionQuestiontypes
                .OrderBy(o => o.Order).Select(o => o.QuestionType).Distinct().Where(o => !o.IsOperationType).ToList();
            // Subjects are listed by OldCode, and each gets a title-only header at Level -1 that
            // UpdateTree leaves alone.
            foreach (var item in KnowledgeTrees.OrderBy(o => o.Key.OldCode))
            {
                var kt = new KnowledgeTitle { Title = item.Key.Name, IsOnlyTitle = true, Level = -1 };
                spTree.Children.Add(kt);
                // Starts from the first child of each root, so that child's children become the
                // Level 0 rows.
                LoadKnowledge(item.Value.Root.Children.FirstOrDefault());
            }
        }
        public void LoadKnowledge(ITreeNode<Knowledge> node, int layer = 0)
        {
            // Only layers 0 and 1 are shown, and deeper knowledge is reached through Tb_OnStart's
            // traversal.
            if (layer > 1)
            {
                return;
            }
            // Rows are sorted by SourceCode as an integer, so a non-numeric code makes Int32.Parse
            // throw.
            foreach (var item in node.Children.OrderBy(o => Int32.Parse(o.Value.SourceCode)))
            {
                // Each count sums only the entries for non-operation question types.
                var total = item.Value.TotalCount.Where(o => !o.Key.IsOperationType).Sum(o => o.Value);
                var excise = item.Value.TotalExcisedCount.Where(o => !o.Key.IsOperationType).Sum(o => o.Value);
                var error = item.Value.TotalErrorCount.Where(o => !o.Key.IsOperationType).Sum(o => o.Value);
                var child = new KnowledgeTitle
                {
                    Title = item.Value.Name,
                    IsOnlyTitle = layer >= 1,
                    IsCollaspe = true,
                    IsLost = (error * 100) > (excise * 40),
                    Level = layer,
                    Knowledge = item,
                    Correct = excise == 0 ? "--" : string.Format("{0}%", Math.Round(100d - (100f * error) / excise, 0)),
                    Process = total == 0 ? "100%" : string.Format("{0}%", Math.Round(100f * excise / total, 0)),
                    QuestionCount = string.Format("{0}-{1}-{2}", error, excise, total)
                };
                child.OnNodeClick += Tb_OnNodeClick;
                child.OnStart += Tb_OnStart; ;
                spTree.Children.Add(child);
                LoadKnowledge(item, layer + 1);
            }
            // Runs at the end of every call, recursive ones included, so the final call decides
            // the visible state.
            UpdateTree(rdError.IsChecked == true ? rdError : rdNoDo.IsChecked == true ? rdNoDo : rdAll);
        }
        IList<QuestionType> QuestionTypes { get;  set; }
        public event EventHandler<EventArgs<List<Question>>> OnStartExcise;
        /// <summary>
        /// rdAll maps to AllQuestion and rdError to NonError, and any other state falls through to
        /// NonExtracted.
        /// </summary>
        private ChoiceQuestionMode QuestionMode
        {
            get
            {
                if (rdAll.IsChecked == true)
                {
                    return ChoiceQuestionMode.AllQuestion;
                }
                else if (rdError.IsChecked == true)
                {
                    return ChoiceQuestionMode.NonError;
                }
                return ChoiceQuestionMode.NonExtracted;
            }
        }
        private void Tb_OnStart(object sender, EventArgs<ITreeNode<Knowledge>> e)
        {
            if (this.ExamDbContext != null)
            {
                // Collects the ids of the clicked node and all its descendants, so deeper levels
                // are included.
                var kids = new Tree<Knowledge>(e.Argument as TreeNode<Knowledge>).DepthFirstTraversal().Select(o => o.Value.Id).ToList();
                var questionids = QuestionTypes.Select(o => o.OldCode).ToList();

                var qs = ExamDbContext.Questions.Where(o => kids.Contains(o.Knowledge.Id) && questionids.Contains(o.QuestionType.OldCode)).OrderBy(o => o.SourceNo);
                var current = this.QuestionMode;
                // NonExtracted keeps questions never drawn, and NonError keeps questions with at
                // least one error.
                var pages = current == ChoiceQuestionMode.AllQuestion ? qs.ToList() :
                    current == ChoiceQuestionMode.NonExtracted ?
                    qs.Where(o => o.ExtractionTimes == 0).ToList() : qs.Where(o => o.ErrorTimes > 0).ToList();
                // With no matching questions, shows a message asking for another choice and raises
                // no event.
                if (pages.Count() == 0)
                {
                    MessageBox.Show("没有试题，请重新选择。");
                }
                else
                {
                    OnStartExcise(this, new EventArgs<List<Question>>(pages));
                }
            }
        }
        private void Tb_OnNodeClick(object sender, EventArgs<ITreeNode<Knowledge>> e)
        {
            var current = sender as KnowledgeTitle;
            // The rows that follow the clicked title in the panel are its visible children.
            var i = spTree.Children.IndexOf(current) + 1;

            for (int index = i; index < spTree.Children.Count; index++)
            {
                if (spTree.Children[index] is KnowledgeTitle sibling)
                {
                    if (sibling.Level != 1)
                    {
                        break;
                    }
                    // Reads IsCollaspe before it flips: true hides the Level 1 rows and false
                    // shows them.
                    sibling.Visibility = current.IsCollaspe ? Visibility.Collapsed : Visibility.Visible;
                }
                else
                {
                    break;
                }
            }
            // Flipping it makes the next click do the opposite.
            current.IsCollaspe = !current.IsCollaspe;
        }

        /// <summary>
        /// Only dbContext and solution are used to build the trees.
        /// </summary>
        public static void InitliazeKnowledgeForm(ExamDbContext dbContext, QuestionType[] questionTypes
            , PaperSolution solution)
        {
            KnowledgeTrees = Wellazo.Exams.DataAccess.Knowledge.KnowledgeTree(dbContext, solution);
        }

        private void rdAll_Checked(object sender, RoutedEventArgs e)
        {
        }
        private void UpdateTree(RadioButton b)
        {
            // Checked handlers can fire before the panel exists, so the method then does nothing.
            if (spTree?.Children == null)
            {
                return;
            }
            foreach (var item in spTree.Children)
            {
                if (item is KnowledgeTitle tree && tree.Knowledge != null)
                {
                    var kt = tree.Knowledge;
                    var total = kt.Value.TotalCount.Where(o => !o.Key.IsOperationType).Sum(o => o.Value);
                    var excise = kt.Value.TotalExcisedCount.Where(o => !o.Key.IsOperationType).Sum(o => o.Value);
                    var error = kt.Value.TotalErrorCount.Where(o => !o.Key.IsOperationType).Sum(o => o.Value);
                    // In error mode a row counts as empty when it has no errors, and in not-done
                    // mode when everything is done. All mode never marks rows as empty.
                    tree.IsZeroQuestion = b.Equals(rdError) ? error == 0 : b.Equals(rdNoDo) ? excise == total : false;
                }
            }
            // Each child is cast to KnowledgeTitle and dereferenced. Level 1 and deeper rows are
            // collapsed, and Level 0 rows get IsCollaspe false, so the first click expands them.
            for (int i = spTree.Children.Count; i > 0; i--)
            {
                var last = spTree.Children[i - 1] as KnowledgeTitle;
                if (last.Level > 0)
                {
                    last.Visibility = Visibility.Collapsed;
                }
                else if (last.Level == 0)
                {
                    last.IsCollaspe = false;
                }
            }
        }

        private void RadiodMode_Checked(object sender, RoutedEventArgs e)
        {
            UpdateTree(sender as RadioButton);
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Resets non-operation questions to never drawn and never wrong, and clears the stored
            // answer.
            foreach (var item in ExamDbContext.Questions.Where(o => o.QuestionType.IsOperationType == false))
            {
                item.ErrorTimes = 0;
                item.ExtractionTimes = 0;
                item.StudentAnswer = null;
            }

            // Zeroes the per-type error and done counts, looking up each non-operation type key in
            // TotalCountOfQuestion.
            foreach (var item in ExamDbContext.Set<Knowledge>())
            {
                foreach (var sub in item.TotalErrorCount)
                {
                    if (!sub.Key.IsOperationType)
                    {
                        item.TotalCountOfQuestion[sub.Key].ErrorCount = 0;
                    }
                }
                foreach (var sub in item.TotalExcisedCount)
                {
                    if (!sub.Key.IsOperationType)
                    {
                        item.TotalCountOfQuestion[sub.Key].ExciseCount = 0;
                    }
                }
            }
            // Saves before rebuilding, so Initliaze recomputes the rows from the cleared counts.
            ExamDbContext.SaveChanges();
            this.Initliaze();
            MessageBox.Show("清除数据成功!");
        }
    }
}
