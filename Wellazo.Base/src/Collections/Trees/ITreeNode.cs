/*
 * Tree node contract joining the input and output node interfaces: it holds a value, a settable
 * parent and a child sequence, grows by Add, reports layer, depth and leaf count, and applies a
 * caller function through Compute.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.Collections.Trees
{
    public interface ITreeNode<T>:ITreeNodeIn<T>,ITreeNodeOut<T>
    {
        IEnumerable<ITreeNode<T>> Children { get; }

        T Value { get; set; }

        ITreeNode<T> Parent { get; set; }

        void Add(ITreeNode<T> node);

        /// <summary>
        /// 层级。根节点为0，以此类推。
        /// </summary>
        int Layer { get; }


        /// <summary>
        /// 本节点到叶节点最大的层级数。
        /// </summary>
        int Depth { get; }

        /// <summary>
        /// 子树叶节点的数量。
        /// </summary>
        int LeafCount { get; }

        R Compute<R>(Func<ITreeNode<T>, R> fun);
    }
}
