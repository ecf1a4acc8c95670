namespace Wellazo.Text
{
    public enum ReplaceMethod
    {
        /// <summary>
        /// 完全替换。
        /// </summary>
        Replace,

        /// <summary>
        /// 优先以后继项替换前身项。
        /// </summary>
        BackOverride,
        /// <summary>
        /// 优先以前身项替换后继项。
        /// </summary>
        ForeOverride,
    }
}
