/*
 * Wraps a root TreeNode<T>: CreateFrom and CreateForeset build node links from child-to-parent
 * maps, and the instance members walk, count and measure the nodes below Root. All links live in
 * the nodes themselves, so a Tree holds nothing but Root, and several Tree objects can view parts
 * of the same nodes, as Children does by wrapping each child of Root. Enumerating a Tree is a
 * depth-first pre-order walk, which Count also uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections.Trees
{
    /// <summary>
    /// 实现ITree接口的泛型类型。
    /// 虽然在理论上T应该是一个class指针，但是在处理上不存在障碍这么做是没有意义也是做不到的。
    /// </summary>
    public class Tree<T> : ITree<TreeNode<T>, T>, IEnumerable<TreeNode<T>>
    {
        /// <summary>
        /// 元素初始化提供的树状结构。
        /// </summary>
        /// <remarks>
        /// 实际的值由TreeNode元素提供。
        /// </remarks>
        public static Tree<T> CreateFrom(IDictionary<TreeNode<T>, TreeNode<T>> sets, TreeNode<T> root)
        {
            // Each key is hung below its value through the Parent setter, which also adds it to
            // that parent's children; root is only wrapped, so linked nodes not reachable from it
            // are not in the result.
            foreach (var pair in sets)
            {
                pair.Key.Parent = pair.Value;
            }
            return new Tree<T>(root);
        }
        /// <summary>
        /// 获得层数
        /// </summary>
        public int Layer => Root?.Depth ?? 0;

        /// <summary>
        /// 叶子的数量
        /// </summary>
        public int LeafCount => Root.LeafCount;
        /// <summary>
        /// 根据一个基础的字典对象创建出一个树对象的表述，使用相对简单的方式来创建树化表达
        /// </summary>
        /// <param name="root">根节点，由于第一次指定，此节点是一个不完全的节点。所以，其值相等</param>
        /// <remarks>自动创建TreeNode的值类型并将其对应到对象值类型的引用</remarks>
        public static Tree<U> CreateFrom<U>(IDictionary<U, U> sets, U root, bool addRootElements = true)
        {
            // One node is created per key before linking, so entry order does not matter for
            // parents that are also keys; the anonymous wrapper keeps each key beside its node.
            var temp = sets.Select(v => new { key = v.Key, value = new TreeNode<U> { Value = v.Key } }).ToDictionary(o => o.key);
            // rootNode is a separate node holding root, even if root also appears as a key.
            var rootNode = new TreeNode<U>(root);
            foreach (var pair in sets)
            {
                // A null parent marks a top-level entry, hung under rootNode only when
                // addRootElements is true; for a non-nullable value type U this test is never
                // true.
                if (pair.Value == null)
                {

                    if (addRootElements)
                    {
                        temp[pair.Key].value.Parent = rootNode;
                    }
                }
                else
                {
                    // A parent that is itself a key links the two created nodes directly.
                    if (temp.ContainsKey(pair.Value))
                    {
                        temp[pair.Key].value.Parent = temp[pair.Value].value;
                    }
                    else
                    {
                        // A parent equal to root that is not a key gets its own node under
                        // rootNode, recorded so later children share it; e.g. {b: a, c: a} with
                        // root a gives rootNode(a), then node a, then b and c.
                        if (pair.Value.Equals(root))
                        {
                            var zeroNode = new TreeNode<U> { Value = pair.Value, Parent = rootNode };
                            temp.Add(pair.Value, new { key = pair.Value, value = zeroNode });
                            temp[pair.Key].value.Parent = zeroNode;
                        }
                        else if (addRootElements)
                        {
                            var node = new TreeNode<U> { Value = pair.Value, Parent = rootNode };
                            temp.Add(pair.Value, new { key = pair.Value, value = node });
                            temp[pair.Key].value.Parent = node;
                        }
                    }
                }
            }
            return new Tree<U>(rootNode);

        }
        /// <summary>
        /// 可以产生一些列子树状状态。
        /// set中的key或者value出现重复，则重复的节点被作为同一个节点来表现，并可能由多个节点来管理。
        /// </summary>
        public static IEnumerable<Tree<U>> CreateForeset<U>(IDictionary<U, U> set)
        {
            // Lazy iterator: links are made only as the result is enumerated, so a tree yielded
            // early can still gain nodes. Each entry with a null parent yields a tree rooted at
            // its node.
            var temp = set.Select(v => new { key = v.Key, value = new TreeNode<U> { Value = v.Key } }).ToDictionary(o => o.key);
            foreach (var pair in set)
            {

                if (pair.Value != null)
                {

                    // The parent must also be a key, or the lookup throws KeyNotFoundException.
                    temp[pair.Key].value.Parent = temp[pair.Value].value;

                }
                else
                {
                    yield return new Tree<U>(temp[pair.Key].value);
                }
            }
        }
        /// <summary>
        /// 子节点的深度优先
        /// </summary>
        public IEnumerable<TreeNode<T>> DepthFirstTraversal()
        {
            // A stack gives pre-order: each node is yielded before its children, which are pushed
            // in reverse so the first child pops next; e.g. A with children B, C, and B with child
            // D, gives A, B, D, C.
            var childtrees = new Stack<TreeNode<T>>();
            childtrees.Push(Root);
            while (childtrees.Count > 0)
            {
                var tree = childtrees.Pop();
                yield return tree;
                foreach (var v in tree.Children.Reverse())
                {
                    childtrees.Push((TreeNode<T>)v);

                }
            }
        }
        /// <summary>
        /// 子节点的深度优先。使用一个附加的函数对象来实现排序
        /// </summary>
        /// <param name="order">排序函数</param>
        public IEnumerable<TreeNode<T>> DepthFirstTraversal(Func<TreeNode<T>, object> order)
        {
            var childtrees = new Stack<TreeNode<T>>();
            childtrees.Push(Root);
            while (childtrees.Count > 0)
            {
                var tree = childtrees.Pop();
                yield return tree;
                // Children are pushed in descending key order, so the child with the smallest key
                // is popped and yielded first.
                foreach (var v in tree.Children.OrderByDescending(o => order((TreeNode<T>)o)))
                {
                    childtrees.Push((TreeNode<T>)v);

                }
            }
        }
        /// <summary>
        /// 宽度优先。
        /// </summary>
        public IEnumerable<TreeNode<T>> BreadthFirstTraversal()
        {
            // A queue takes the nodes level by level, each level in its stored order.
            var childtrees = new Queue<TreeNode<T>>();
            childtrees.Enqueue(Root);
            // Root is yielded before the null check, so a tree without a root yields one null and
            // stops.
            yield return Root;
            if (Root == null)
                yield break;
            do
            {
                var root = childtrees.Dequeue();
                // Each child is yielded when its parent is dequeued and then queued for its own
                // children; e.g. A with B, C, and B with D, gives A, B, C, D.
                foreach (TreeNode<T> v in root.Children)
                {
                    yield return v;
                    childtrees.Enqueue(v);
                }
            } while (childtrees.Count > 0);

        }

        /// <summary>
        /// 表示树的根节点
        /// </summary>
        public TreeNode<T> Root { get; set; }

        /// <summary>
        /// 清除了一个树的根节点时是无法继续使用树中的成员的。
        /// </summary>
        public void Clear()
        {
            // Only the reference is dropped; the nodes keep their parent and child links.
            Root = null;
        }

        /// <summary>
        /// 新加一个节点。
        /// </summary>
        /// <param name="v">待加入的节点</param>
        /// <returns>新加入的节点</returns>
        public virtual ITreeNode<T> NewNode(T v)
        {
            // The node is returned detached and is not placed under Root.
            return new TreeNode<T> { Value = v };
        }

        /// <summary>
        /// 树的节点数量
        /// </summary>
        public int Count => Root == null ? 0 : DepthFirstTraversal().Count();

        /// <summary>
        /// 加入某点的为他加入一个父节点。
        /// </summary>
        /// <param name="curNode">待研究的节点</param>
        /// <param name="parentNode">他们的父节点</param>
        public void InsertParent(TreeNode<T> curNode, TreeNode<T> parentNode)
        {
            curNode.Add(parentNode);
            parentNode.Add(curNode);
        }
        #region ITree members

        /// <summary>
        /// 计算这株树的深度
        /// </summary>
        /// <returns>深度数</returns>
        public int Depth
        {
            get
            {
                // Depth counts levels including the root, so a single node gives 1; unlike Layer,
                // Depth and LeafCount read Root directly and throw NullReferenceException when it
                // is null.
                return Root.Depth;
            }
        }

        /// <summary>
        /// 判断指定的树中是否包含一个节点。
        /// </summary>
        /// <param name="first">父热点</param>
        /// <param name="second">测试节点</param>
        /// <returns>True被包含，否则不是被包含的</returns>
        public bool IsAncestor(TreeNode<T> first, TreeNode<T> second)
        {
            // Walks up from second through Parent links and returns true on reaching first,
            // including when second is first itself; reaching the top first returns false, as does
            // a parent that is not a TreeNode<T>.
            var node = second;
            do
            {
                if (node == first)
                {
                    break;
                }
                if (node == null)
                {
                    return false;
                }
                node = node.Parent as TreeNode<T>;
            } while (true);
            return true;
        }

        /// <summary>
        /// 获取进入遍历状态的枚举生命所令
        /// </summary>
        /// <returns>列举的结果</returns>
        public IEnumerator<TreeNode<T>> GetEnumerator()
        {
            return DepthFirstTraversal().GetEnumerator();
        }

        /// <summary>
        /// 获取子节点集合
        /// </summary>
        public IEnumerable<Tree<T>> Children
        {
            get
            {
                // Each child of Root is wrapped in a new Tree over the same nodes, so changes made
                // through a child tree show up in this one.
                foreach (var child in Root.Children)
                {
                    yield return new Tree<T>(child as TreeNode<T>);
                }
            }
        }
        #endregion

        #region IEnumerable members

        /// <summary>
        /// The non-generic enumerator delegates to the generic one, so a foreach over either
        /// interface walks depth-first.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Root may be null; Layer and Count then give 0, while Depth, LeafCount and Children need
        /// a root.
        /// </summary>
        public Tree(TreeNode<T> root)
        {
            Root = root;
            
        }

      
    }
}
