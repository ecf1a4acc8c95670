/*
 * Runs an input array through a chain of SimpleState nodes while keeping a set of active states.
 * Each input is pushed to every active state: a state advances to Next when the input equals its
 * Input or AnyJumpNext is set, and it stays active on any input when AnyJumpSelf is set. An empty
 * active set rejects at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.StateMachines
{
    /// <summary>
    /// 简单的确定有限状态机(DFA)
    /// </summary>
    public class SimpleDFA<T>
    {
        /// <summary>
        /// 从指定的状态构造状态机
        /// </summary>
        /// <param name="start">起始状态</param>
        public SimpleDFA(SimpleState<T> start)
        {
            Start = start;
        }

        /// <summary>
        /// 感知指定的输入
        /// </summary>
        /// <param name="inputs">输入的数值</param>
        /// <returns>成功失败</returns>
        public bool Accept(T[] inputs)
        {
            IList<SimpleState<T>> curStates = new List<SimpleState<T>>() { Start };
            foreach (var input in inputs)
            {
                curStates = Push(input, curStates);
                if (curStates.Count == 0)
                    return false;
            }
            // Only the first remaining state is checked. With an empty input array, acceptance
            // depends on whether Start itself has no Next.
            return curStates[0].Next == null;
        }

        /// <summary>
        /// 推送输入
        /// </summary>
        /// <param name="t">输入的值</param>
        /// <returns>推进之后的值，如果没有元素表示出现错误</returns>
        private IList<SimpleState<T>> Push(T t, IList<SimpleState<T>> curStates)
        {
            IList<SimpleState<T>> nextStates = new List<SimpleState<T>>();
            SimpleState<T> curState = null;
            for (int i = 0; i < curStates.Count; i++)
            {
                curState = curStates[i];
                if (curState.Next != null)
                {
                    if (curState.AnyJumpNext || t.Equals(curState.Input))
                    {
                        // Next states are deduplicated, so two active states that share a
                        // successor put it in the list once.
                        if(!nextStates.Contains(curState.Next))
                            nextStates.Add(curState.Next);
                    }
                }
                // A self-looping state is added after its Next, so a state with both behaviours
                // puts its successor ahead of itself in the list.
                if (curState.AnyJumpSelf)
                    nextStates.Add(curState);
            }
            return nextStates;
        }
        /// <summary>
        /// 起始状态
        /// </summary>
        public SimpleState<T> Start { get; set; }
    }

    /// <summary>
    /// 一个简单的有限状态机
    /// </summary>
    public class SimpleState<T> : IState
    {
        /// <summary>
        /// 下一个节点任意触发
        /// </summary>
        public bool AnyJumpNext { get; set; }

        /// <summary>
        /// 当前的状态任意跳转
        /// </summary>
        public bool AnyJumpSelf { get; set; }

        /// <summary>
        /// 触发的值
        /// </summary>
        public T Input { get; set; }

        /// <summary>
        /// 是否已经完成所有的状态
        /// </summary>
        public bool IsCompletedState => Next == null;

        /// <summary>
        /// 下一个节点
        /// </summary>
        public SimpleState<T> Next { get; set; }
    }
}
