using System;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI
{
    /// <summary>
    /// The bridge from the WPF pages to the WinForms exam forms. The pages reach it through
    /// WinFormStartHelper.WinFormStarter, which the client's start sets.
    /// </summary>
    public interface IWinFormStarter
    {
        /// <summary>
        /// Opens the exam form over the questions of one practice set; null when the set cannot be
        /// started.
        /// </summary>
        Form StartSpeicalExamFormWithQuestionType(GroupDictionary<QuestionType, Question> questions, int setNo);

        void StartNoteForm(Question question);

        /// <summary>
        /// Runs a gated action through the licence module.
        /// </summary>
        void StartAction(Action action);
    }

    public static class WinFormStartHelper
    {
        public static IWinFormStarter WinFormStarter { get; set; }
    }
}
