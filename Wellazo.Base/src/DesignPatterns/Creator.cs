/*
 * Delegates that produce a T, with no argument or with one.
 */
namespace Wellazo.DesignPatterns
{
    public delegate T Creator<T>();

    public delegate T Creator<T, A>(A args);
}
