/*
 * Displays the header of one knowledge node and reports clicks on its two buttons as events. Its
 * display state (title, level, question count, progress and correct text, and the collapse, start,
 * lost and zero-question flags) lives in dependency properties that the static constructor
 * registers once for the type. Each accessor reads or writes its value through
 * DependencyObjectHelper by the property's own name. The Knowledge node is assigned in code and
 * passed unchanged as the payload of OnStart and OnNodeClick.
 */
using Wellazo.Collections.Trees;
using Wellazo.Exams.DataAccess;
using Wellazo.Wpf;
using Wellazo.Wpf.Attributes;
using Wellazo.Wpf.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// KnowledgeTitle.xaml 的交互逻辑
    /// </summary>
    public partial class KnowledgeTitle : UserControl
    {
        #region Public Constructors

        public KnowledgeTitle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The static constructor runs before the first instance is created, so registration is
        /// done before any accessor below looks up its property by name.
        /// </summary>
        static KnowledgeTitle()
        {
            DependencyPropertyAttribute.RegisterDependencyProperties<KnowledgeTitle>();
        }
        #endregion Public Constructors

        #region Public Properties
        /// <summary>
        /// Each property is marked with DependencyPropertyAttribute and uses nameof for its lookup
        /// key, so renaming a property keeps the key in step. The getter's cast must match the
        /// declared type, which here is bool, int or string.
        /// </summary>
        [DependencyProperty]
        public bool IsCollaspe
        {
            get { return (bool)DependencyObjectHelper.GetValue(this, nameof(IsCollaspe), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(IsCollaspe), value, null); }
        }
        [DependencyProperty]
        public string Title
        {
            get { return (string)DependencyObjectHelper.GetValue(this, nameof(Title), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(Title), value, null); }
        }
        [DependencyProperty]
        public bool IsOnlyTitle
        {
            get { return (bool)DependencyObjectHelper.GetValue(this, nameof(IsOnlyTitle), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(IsOnlyTitle), value, null); }
        }
        [DependencyProperty]
        public bool IsEnableStart
        {
            get { return (bool)DependencyObjectHelper.GetValue(this, nameof(IsEnableStart), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(IsEnableStart), value, null); }
        }
        [DependencyProperty]
        public bool IsLost
        {
            get { return (bool)DependencyObjectHelper.GetValue(this, nameof(IsLost), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(IsLost), value, null); }
        }
        [DependencyProperty]
        public int Level
        {
            get { return (int)DependencyObjectHelper.GetValue(this, nameof(Level), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(Level), value, null); }
        }
        [DependencyProperty]
        public string QuestionCount
        {
            get { return (string)DependencyObjectHelper.GetValue(this, nameof(QuestionCount), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(QuestionCount), value, null); }
        }
        [DependencyProperty]
        public string Process
        {
            get { return (string)DependencyObjectHelper.GetValue(this, nameof(Process), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(Process), value, null); }
        }
        [DependencyProperty]
        public string Correct
        {
            get { return (string)DependencyObjectHelper.GetValue(this, nameof(Correct), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(Correct), value, null); }
        }
        [DependencyProperty]
        public bool IsZeroQuestion
        {
            get { return (bool)DependencyObjectHelper.GetValue(this, nameof(IsZeroQuestion), null); }
            set { DependencyObjectHelper.SetValue(this, nameof(IsZeroQuestion), value, null); }
        }
        /// <summary>
        /// Both events carry the Knowledge tree node rather than the control's display values, so
        /// handlers act on the node itself.
        /// </summary>
        public event EventHandler<EventArgs<ITreeNode<Knowledge>>> OnStart;
        public event EventHandler<EventArgs<ITreeNode<Knowledge>>> OnNodeClick;

        /// <summary>
        /// This is a plain auto-property, not a dependency property, so it cannot be a binding
        /// target. If it is left unset, both events carry null.
        /// </summary>
        public ITreeNode<Knowledge> Knowledge
        {
            get; set;
        }
        #endregion Public Properties

        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional invoke means a click with no subscribers does nothing.
            OnStart?.Invoke(this, new EventArgs<ITreeNode<Knowledge>>(Knowledge));
        }

        private void BtnNode_Click(object sender, RoutedEventArgs e)
        {
            OnNodeClick?.Invoke(this, new EventArgs<ITreeNode<Knowledge>>(Knowledge));
        }
    }
}
