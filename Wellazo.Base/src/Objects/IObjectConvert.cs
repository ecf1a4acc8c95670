/*
 * Converts an object of type T into a U.
 */
using System;

namespace Wellazo.Objects
{
    public interface IObjectConvert<T,U>
    {
        U Convert(T obj);

    }
}
