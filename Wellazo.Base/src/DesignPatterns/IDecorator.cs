/*
 * Exposes, read-only, the object of type T that a decorator holds.
 */
using System;

namespace Wellazo.DesignPatterns
{
    public interface IDecorator<T>
    {
        T Object { get; }
    }
}
