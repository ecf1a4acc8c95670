namespace Wellazo.Commands
{
    /// <summary>
    /// 描述命令。
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// 执行。
        /// </summary>
        /// <param name="paramter">参数。</param>
        /// <returns>如果成功则返回对应的结果值。无结果则返回 false。</returns>
        bool Execute(object paramter);

        /// <summary>
        /// 判断是否可执行。
        /// </summary>
        /// <param name="paramter">参数。</param>
        /// <returns>如果可执行则返回是，反之为否。</returns>
        bool CanExecute(object paramter);
    }

    /// <summary>
    /// 描述含参数命令。
    /// </summary>
    public interface ICommand<T> : ICommand
    {
        /// <summary>
        /// 执行。
        /// </summary>
        /// <param name="paramter">参数。</param>
        /// <returns>如果成功则返回对应的结果值。无结果则返回 false。</returns>
        bool Execute(T paramter);

        /// <summary>
        /// 判断是否可执行。
        /// </summary>
        /// <param name="paramter">参数。</param>
        /// <returns>如果可执行则返回是，反之为否。</returns>
        bool CanExecute(T paramter);
    }

}
