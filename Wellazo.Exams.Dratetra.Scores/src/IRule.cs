namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// 规则接口
    /// </summary>
    public interface IRule
    {
        /// <summary>
        /// 基目录，例如题库目录，硬盘
        /// </summary>
        string BasePath { get; set; }
        /// <summary>
        /// 作答过程
        /// </summary>
        string Body { get;}
        /// <summary>
        /// 权重，即分值
        /// </summary>
        int Weight { get;}
        /// <summary>
        /// 评分
        /// </summary>
        /// <returns></returns>
        int Score();
        /// <summary>
        /// 返回描述信息
        /// </summary>
        /// <returns></returns>
        string Message { get; }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        bool Initliaze(string content);

    }
}
