/*
 * Two options, IncludeOutSide and NotIncludeOutSide, for splitting by header and tail.
 */
namespace Wellazo.Text
{
    public enum StringSplitByHeaderTailOption
    {
        IncludeOutSide,
        NotIncludeOutSide,
    }
}
