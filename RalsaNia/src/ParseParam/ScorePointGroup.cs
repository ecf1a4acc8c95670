using System.Collections.Generic;

namespace RalsaNia.ParseParam
{
    /// <summary>
    /// 1个评分对象的1组评分点
    /// </summary>
    internal class ScorePointGroup
    {
        /// <summary>
        /// 评分组的 FileName：查询记录用它作 MySQL 连接字符串
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 评分方式：0为标准；1为单独；其他预留
        /// </summary>
        public int ParseType { get; set; }

        /// <summary>
        /// 考生文件密码
        /// </summary>
        public string PassWord { get; set; }

        public List<ScorePointDefine> ScorePointDefineLst { get; set; }
    }
}
