using System.Collections.Generic;
using System.Linq;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.Helpers
{
    public static class QuestionTypeHeper
    {
        /// <summary>
        /// The programs a question type starts from the exam form's tool menu: Name is the menu
        /// text, Value the program (or "*IE"/"*OE" for the launchers beside the client).
        /// </summary>
        public static IEnumerable<NamedValuePair<string>> GetExecuteButtons(QuestionType questionType)
        {
            return questionType?.ExecuteButtons ?? Enumerable.Empty<NamedValuePair<string>>();
        }
    }
}
