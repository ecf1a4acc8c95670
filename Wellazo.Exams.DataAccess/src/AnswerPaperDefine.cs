/*
 * Declares an empty class in the data-access namespace; it has no members.
 */
namespace Wellazo.Exams.DataAccess
{
    using Wellazo.Data.Entity.Core;

    public class AnswerPaperDefine
    {

    }
}
