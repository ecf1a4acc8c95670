/*
 * Covariant tree contract giving depth-first and breadth-first node sequences.
 */
using System.Collections.Generic;

namespace Wellazo.Collections.Trees
{
    public interface ITreeOut<out T>
    {
        IEnumerable<T> DepthFirstTraversal();

        IEnumerable<T> BreadthFirstTraversal();
    }
}
