/*
 * Tree node holding a value, a parent reference and a list of children, with both sides of each
 * link kept in step. Add puts a node into this node's list, removes it from its former parent's
 * list and points its parent at this node, and the Parent setter calls Add on the new parent.
 * LeafCount, Depth and Layer are recomputed recursively on every read, downward for the first two
 * and upward for Layer, so their cost grows with the size or height of the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections.Trees
{
    /// <summary>
    /// 实现树的节点类型。可以被实例化。
    /// </summary>
    public class TreeNode<T> : ITreeNode<T>
    {

        /// <summary>
        /// 获取这个节点描述的子树的叶子数量。
        /// </summary>
        public int LeafCount
        {
            get
            {
                // A node without children counts as one leaf; otherwise the children's counts are
                // summed, e.g. a node with children B (which has one child) and C (which has none)
                // gives 2.
                if (Count > 0)
                {
                    return Children.Sum(o => o.LeafCount);
                }
                else
                {
                    return 1;
                }
            }
        }
        /// <summary>
        /// 从构造提供了一个内容值的初始化。
        /// </summary>
        /// <param name="value">内容</param>
        public TreeNode(T value)
        {
            Value = value;
        }

        /// <summary>
        /// 树上的节点是由类型来创建的。
        /// 这是基于通用的列化对象等元素的创造。
        /// </summary>
        protected internal TreeNode()
        { }

        /// <summary>
        /// Written both by the Parent setter and directly by Add on another node.
        /// </summary>
        private ITreeNode<T> parent;

        /// <summary>
        /// 获取当前点的父节点，体现节点逻辑上的从属关系
        /// </summary>
        public ITreeNode<T> Parent
        {
            get
            {
                return parent;
            }
            set
            {
                // Reassigning the current parent does nothing; for a new non-null parent, Add on
                // that parent runs before the field is written.
                if (parent != value)
                {
                    //如果没有父亲，并且指令不是移除节点（设置pareht为null），那么就加入树中。
                    if (value != null)
                    {
                        value.Add(this);
                    }
                    parent = value;
                }
            }
        }
        /// <summary>
        /// 实际的值
        /// </summary>
        public T Value { get; set; }
        /// <summary>
        /// Children returns this same list instance, so callers see later changes to it.
        /// </summary>
        private IList<ITreeNode<T>> nodes = new List<ITreeNode<T>>();
        /// <summary>
        /// 为当前节点加入一个节点到Nodes集合
        /// </summary>
        /// <param name="node">新节点</param>
        /// <remarks>在这个操作中，当node的父类不是当前的节点时，node会被加入并更换其Parent。 </remarks>
        /// <remarks>如果一个node被加入到多个节点的，那么这些多个节点在表现关系上属于具有相同子节点状态的不同节点。</remarks>
        public void Add(ITreeNode<T> node)
        {
            // The node is appended even if it is already listed, so adding the same child twice
            // lists it twice.
            nodes.Add(node);
            var t = node.Parent as TreeNode<T>;
            // A former TreeNode parent loses the node from its list, and the parent field is set
            // directly so the Parent setter's Add does not run again; a node that is not a
            // TreeNode<T> makes the cast null and throws NullReferenceException.
            if (t != this)
            {
                if (t != null)
                {
                    t.nodes.Remove(node);
                }
                (node as TreeNode<T>).parent = this;
            }
        }

        /// <summary>
        /// 获得这个节点的深度
        /// </summary>
        /// <remarks>
        /// 这个数字对图形的展现是有意义的
        /// </remarks>
        public int Depth
        {
            get
            {
                // 1 for a leaf and one more than the deepest child otherwise, e.g. root, then B,
                // then D gives 3.
                return 1 + (Count == 0 ? 0 : Children.Max(o => o.Depth));
            }
        }
        /// <summary>
        /// 计算这个节点的子节点在
        /// </summary>
        /// <remarks>这个数据和图形的相关性成立，也可以做其他的相关件描述的引用数据。</remarks>
        public int Layer
        {
            // Counts steps up to the top: a node without a parent is 0 and its children are 1.
            get { return Parent == null ? 0 : Parent.Layer + 1; }
        }

        /// <summary>
        /// 使用AnnonyMouseFunction提供的一个匿名委托执行针对这个节点的操作
        /// </summary>
        /// <typeparam name="R">返回值</typeparam>
        /// <param name="fun">函数</param>
        /// <returns>执行结果</returns>
        /// <remarks>如果不提供fun，但是R只提供括号，则他的结果也会返回它的实际值，</remarks>
        public R Compute<R>(Func<ITreeNode<T>, R> fun)
        {
            // Applies fun to this node and returns its result; a null fun throws
            // NullReferenceException.
            return fun(this);
        }
        /// <summary>
        /// 获得子节点的数量
        /// </summary>
        public int Count => nodes.Count;
        /// <summary>
        /// 获取子节点集合
        /// </summary>
        public IEnumerable<ITreeNode<T>> Children { get { return nodes; } }

    }
}
