/*
 * Tree over nodes of type T carrying C values, adding root, clear, size, depth and leaf count to
 * insertion and traversal.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.Collections.Trees
{
    public interface ITree<T, C> : ITreeIn<T>, ITreeOut<T> where T : ITreeNode<C>
    {
        T Root { get; set; }

        void Clear();

        int Count { get; }

        IEnumerable<T> DepthFirstTraversal(Func<T, object> expression);

        int Depth { get; }

        int LeafCount { get; }
    }
}
