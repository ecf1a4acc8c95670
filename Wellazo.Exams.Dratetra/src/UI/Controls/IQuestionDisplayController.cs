/*
 * Common surface for question views: answer sync, correctness check, mark and answer-change
 * events, grade-button use.
 */
using Wellazo.Exams.DataAccess;
using System;
namespace Wellazo.Exams.Dratetra.UI.Controls
{
    public interface IQuestionDisplayController
    {
        bool IsCorrect { get; }

        void UpdateAnswer();

        event EventHandler OnAnswerChnanged;

        Question Question { get; }

        //是否使用答案对错按钮
        bool UseGradeButton { get; }
        event EventHandler QuestionMarked;
    }
}
