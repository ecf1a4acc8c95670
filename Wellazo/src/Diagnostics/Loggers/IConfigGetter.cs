namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 配置器服务.
    /// </summary>
    public interface IConfigGetter
    {
        /// <summary>
        /// 获取配置项Id
        /// </summary>
        /// <param name="configer"></param>
        /// <returns>配置项</returns>
        IConfigItem Get(ILogConfiger configer);
    }
}
