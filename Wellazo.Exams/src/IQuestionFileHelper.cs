/*
 * Contract that maps a question type to a default executable path and an image.
 */
using Wellazo.Exams.Questions;
using System.Drawing;

namespace Wellazo.Exams
{
    public interface IQuestionFileHelper
    {
        string ExeDefaultPath(IQuestionType questionType);
        Image Query(IQuestionType qt, bool over = false, bool noattach = false);
    }
}
