using System;

namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// Grades one question's rule against the candidate's answer folder.
    /// </summary>
    public interface IScore
    {
        /// <summary>
        /// 考试目录
        /// </summary>
        string ExamPath { get; set; }
        /// <summary>
        /// 程序目录
        /// </summary>
        string ProgramPath { get; set; }
        /// <summary>
        /// 评分方法
        /// </summary>
        /// <param name="rule">评分规则</param>
        /// <param name="totalscore">题目满分</param>
        /// <param name="message">评分出错信息</param>
        /// <param name="answer">标准答案文件路径</param>
        /// <returns></returns>
        Decimal Score(string rule,decimal totalscore, out string message,bool gradeStart = false, string answer=null);

        /// <summary>
        /// 调试模式
        /// </summary>
        bool IsDebugMode { get; set; }
        /// <summary>
        /// Checks whether the grading environment suits the given code before scoring.
        /// </summary>
        bool CheckEnvironment(string code);
        /// <summary>
        /// 判断是否支持文件列表模式
        /// </summary>
        bool SupportFileList { get; }
        /// <summary>
        /// 获取结果文件列表
        /// </summary>
        /// <param name="rule"></param>
        /// <returns></returns>
        string[] GetResultFiles(string rule, string basepath);
    }
}
