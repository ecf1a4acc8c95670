/*
 * Function delegate taking a U, returning an R and giving a second result through an out O.
 */
namespace Wellazo
{
    public delegate R OFunc<U,O,R>(U s,out O o);
}
