/*
 * Holds a title and a debug flag that only this class can set.
 */
namespace Wellazo.Exams
{
    /// <summary>
    /// 运行配置
    /// </summary>
    public class RuntimeConfiguration
    {
        public bool IsDebug { get; private set; }

        public string Title { get; set; }
    }
}
