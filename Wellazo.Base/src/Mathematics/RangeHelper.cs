/*
 * Declares an empty class with no members, state or behavior.
 */
namespace Wellazo.Mathematics
{
    public class RangeHelper
    {
    }
}
