/*
 * Flags for a question's state; New and TryUse can combine.
 */
using System;

namespace Wellazo.Exams.DataAccess
{
    [Flags]
    public enum QuestionFlag
    {
        NoSet=0,
        New=1,
        TryUse=2
    }
}
