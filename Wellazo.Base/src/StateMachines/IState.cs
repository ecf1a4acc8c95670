namespace Wellazo.StateMachines
{
    /// <summary>
    /// 指示状态。
    /// </summary>
    public interface IState
    {
        /// <summary>
        /// 指示当前状态是否是成功完成状态。
        /// </summary>
        bool IsCompletedState { get; }
    }
}
