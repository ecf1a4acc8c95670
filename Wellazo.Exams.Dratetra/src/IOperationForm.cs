/*
 * Question filter modes, icon sizing, question UI kinds, and a form exposing its current question.
 */
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra
{
    public enum ChoiceQuestionMode
    {
        NoDone = 0,
        Done = 1,
        Error = 2,
        All = 3,
        /// <summary>
        /// Members without explicit values continue the count: AllQuestion is 4, NonError 5,
        /// NonExtracted 6.
        /// </summary>
        AllQuestion,
        NonError,
        NonExtracted
    }

    public enum IconMode
    {
        Small,
        None
    }

    public enum QuestionUI
    {
        Operation,Choice,Fill
    }

    public interface IOperationForm
    {
        Question CurrentQuestion { get; set; }

    }
}
