namespace SysaTix.Utils
{
    /// <summary>
    /// 评分中可预见的错误（文件不存在、约定无法解析等），其信息直接写入评分反馈；即共享评分核心的 PingException
    /// </summary>
    class PingException : DalmeNo.Utils.PingException
    {
        public PingException(string message)
            : base(message)
        { }
    }
}
