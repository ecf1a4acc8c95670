namespace ObroLio.Utils
{
    /// <summary>
    /// 字符串工具：DalmeNo 的 StringUtils（IsInteger、IsNumberic、IsEqualOfNumberic、IsEqualStdAnswer……）
    /// </summary>
    public class StringUtils : DalmeNo.Utils.StringUtils
    {
    }
}
