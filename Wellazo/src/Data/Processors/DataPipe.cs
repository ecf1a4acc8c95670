/*
 * Passes a data item through a tree of processors. Each node's processor runs, and if it returns
 * true the item goes to every child on its own Task. The root holds a processor that always
 * returns true, so Push reaches every top-level processor. Push returns once the current node has
 * run, and deeper levels continue in the background, all sharing the same DataContext.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Wellazo.Collections.Trees;

namespace Wellazo.Data.Processors
{
    /// <summary>
    /// 数据管道
    /// </summary>
    /// <typeparam name="C">数据上下文类型</typeparam>
    public class DataPipe<C> : IDataPipe<C>
    {
        /// <summary>
        /// 获取或者设置数据上下文
        /// </summary>
        public C DataContext { get; set; }

        /// <summary>
        /// 推送数据
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="data">数据</param>
        public void Push<T>(T data) where T : IData
        {
            Push(data, ProcessorTree.Root);
        }

        private void ExecutePush(object state)
        {
            (IData data, ITreeNode<IProcessor<C>> processor) = ((IData data, ITreeNode<IProcessor<C>> processor))state;
            // Unpacks the (data, node) tuple passed as task state and resumes the walk at that
            // node.
            Push(data, processor);
        }

        /// <summary>
        /// 推送数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="processor">数据处理器</param>
        public void Push(IData data, ITreeNode<IProcessor<C>> processor)
        {
            var cancel = processor.Value.Process(data, DataContext);
            // Returning false stops this branch only; sibling branches that are already scheduled
            // keep running.
            if (!cancel) return;
            if (processor.Children.Count() == 0) return;
            foreach (var child in processor.Children)
            {
                // Each child gets its own task on the default scheduler, so the children of one
                // node may run concurrently and in any order.
                Task task = new Task(ExecutePush, (data, child));
                task.Start();
            }
        }

        /// <summary>
        /// 获取数据管道树
        /// </summary>
        public Tree<IProcessor<C>> ProcessorTree { get; } = new Tree<IProcessor<C>>(new TreeNode<IProcessor<C>>(EmptyProcessor<C>.Empty));
    }

    /// <summary>
    /// 空数据处理器
    /// </summary>
    /// <typeparam name="C">数据上下文类型</typeparam>
    public class EmptyProcessor<C> : IProcessor<C>
    {
        /// <summary>
        /// The private constructor means the shared Empty is the only instance.
        /// </summary>
        private EmptyProcessor()
        {

        }
        /// <summary>
        /// 处理数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="context">数据上下文</param>
        /// <returns>终止状态，False终止，True继续</returns>
        public bool Process(IData data, C context)
        {
            return true;
        }
        /// <summary>
        /// 获取空数据处理器
        /// </summary>
        public static IProcessor<C> Empty { get; } = new EmptyProcessor<C>();
    }
}
