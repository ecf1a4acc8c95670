/*
 * Graph node holding a value and linked to any number of parents and children.
 */
using System.Collections.Generic;


namespace Wellazo.Collections
{
    public interface IGraphNode<T>
    {
        IEnumerable<IGraphNode<T>> Parents { get; }
        IEnumerable<IGraphNode<T>> Children { get; }
        T Value { get; set; }
    }
}
