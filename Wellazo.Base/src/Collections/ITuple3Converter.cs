/*
 * Maps a three-part tuple of one set of types to another.
 */
using System;


namespace Wellazo.Collections
{
    public interface ITuple3Converter<X, Y, Z, U, V, W>
    {
        Tuple3<U, V, W> Convert(Tuple3<X, Y, Z> tuple3);
    }
}
