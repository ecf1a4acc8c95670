/*
 * Enum of three file-combine choices: Replace, No and New.
 */
namespace Wellazo.IO
{
    public enum FileCombineMethod
    {
        Replace,
        No,
        New,
    }
}
