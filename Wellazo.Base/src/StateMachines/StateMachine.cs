/*
 * Holds a transition table keyed by state and then by result. Current moves only through
 * ExecuteResult, and StateChanged fires only when a transition actually happens. Setting
 * BeginState also resets Current, so it must be set before results are executed.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.StateMachines
{
    /// <summary>
    /// 状态机事件参数
    /// </summary>
    public class StateMachineEventArgs : EventArgs
    {
        /// <summary>
        /// 原始状态
        /// </summary>
        public IState Before { get; set; }

        /// <summary>
        /// 现在的状态
        /// </summary>
        public IState After { get; set; }

        /// <summary>
        /// 引起改变的结果
        /// </summary>
        public IResult Result { get; set; }
    }
    /// <summary>
    /// 状态机
    /// </summary>
    public class StateMachine
    {
        /// <summary>
        /// 状态映射表
        /// </summary>
        protected IDictionary<IState, IDictionary<IResult, IState>> StateConvertMap = new Dictionary<IState, IDictionary<IResult, IState>>();

        private IState beginState;

        /// <summary>
        /// 获取或者设置当前状态
        /// </summary>
        public IState BeginState { get => beginState; set => Current = beginState = value; }

        /// <summary>
        /// 当前的状态
        /// </summary>
        public IState Current { get; set; }

        /// <summary>
        /// 状态改变等级事件
        /// </summary>
        public event Action<object, StateMachineEventArgs> StateChanged;

        /// <summary>
        /// 添加状态转换映射
        /// </summary>
        /// <param name="first">第一个状态</param>
        /// <param name="convert">转换条件</param>
        /// <param name="second">第二个状态</param>
        public void Add(IState first, IResult convert, IState second)
        {
            if (!StateConvertMap.ContainsKey(first))
                StateConvertMap.Add(first, new Dictionary<IResult, IState>());
            // Dictionary.Add throws ArgumentException if the same result is registered twice for
            // one state.
            StateConvertMap[first].Add(convert, second);
        }

        /// <summary>
        /// 执行一个结果
        /// </summary>
        /// <param name="result">结果</param>
        public IState ExecuteResult(IResult result)
        {
            // Indexing by Current throws KeyNotFoundException when Current has no transitions at
            // all. A result with no entry leaves Current unchanged and raises no event.
            if (StateConvertMap[Current].ContainsKey(result))
            {
                // Object initializers run in order, so Before captures the old state before
                // Current is reassigned in After.
                var e = new StateMachineEventArgs()
                {
                    Before = Current,
                    After = Current = StateConvertMap[Current][result],
                    Result = result
                };
                StateChanged?.Invoke(this, e);
            }
            return Current;
        }
    }
}
