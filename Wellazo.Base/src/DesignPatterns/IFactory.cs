/*
 * Factories creating any subtype of B, with or without a parameter of type P.
 */
namespace Wellazo.DesignPatterns
{
    public interface IFactory<B>
    {
        U Create<U>() where U : B;
    }

    public interface IFactory<B,P>
    {
        U Create<U>(P paramter) where U : B;
    }
}
