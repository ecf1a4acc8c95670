namespace Wellazo
{
    /// <summary>
    /// 时间单位
    /// </summary>
    public enum TimeSpanKind
    {
        /// <summary>
        /// 年
        /// </summary>
        Year,
        /// <summary>
        /// 月
        /// </summary>
        Month,
        /// <summary>
        /// 星期
        /// </summary>
        Week,
        /// <summary>
        /// 天
        /// </summary>
        Day,
        /// <summary>
        /// 小时
        /// </summary>
        Hour,
        /// <summary>
        /// 分钟
        /// </summary>
        Minute,
        /// <summary>
        /// 秒
        /// </summary>
        Second,
    }
    
}
