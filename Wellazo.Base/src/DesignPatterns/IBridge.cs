/*
 * Holds a settable implementation object constrained to IImplement.
 */
namespace Wellazo.DesignPatterns
{
    public interface IBridge<I> where I : IImplement
    {
        I Implement { get; set; }
    }
}
