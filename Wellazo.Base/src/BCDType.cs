/*
 * Names two binary-coded decimal weightings, 8421 and 2421.
 */
namespace Wellazo
{
    public enum BCDType
    {
        BCD8421,
        BCD2421,
    }
}
