using System.Collections.Generic;
namespace AccessPing
{
    /// <summary>
    /// 分组信息
    /// </summary>
    class ScorePointGroup
    {
        /// <summary>
        /// 得分规则的大类
        ///1 检查Access word等
        ///2 成绩 目前来讲已经构成分抽取规则的大头
        ///3 目前暂时用不上
        /// </summary>
        public int FuncType { get { return intFuncType; } set { intFuncType = value; } }

        /// <summary>
        /// Defaults to 1 (checking Access, Word and similar files) when the group does not set it.
        /// </summary>
        private int intFuncType = 1;
        /// <summary>
        /// 得分规则来源于何方 直接取答案还是取得多余字符串内的KEY 然后分析文件得到具体的答案
        ///1 直接取文件中具体地方的答案
        ///2 先取出特殊格式的值 再查询答案
        /// </summary>
        public int ParseType { get { return intParseType; } set { intParseType = value; } }

        /// <summary>
        /// Defaults to 1, which takes the answer directly from the file.
        /// </summary>
        private int intParseType = 1;
        /// <summary>
        /// 分组研究的文件
        /// </summary>
        public string FileName { get { return strFileName; } set { strFileName = value; } }

        /// <summary>
        /// Starts empty rather than null, so string operations on an unset FileName do not throw.
        /// </summary>
        private string strFileName = "";

        /// <summary>
        /// 某个文件的得分点集合
        /// </summary>
        public List<ScorePointDefine> ScorePointDefineLst { get { return lstScorePointDefineLst; } set { lstScorePointDefineLst = value; } }

        /// <summary>
        ///某个文件的得分点集合
        /// </summary>
        private List<ScorePointDefine> lstScorePointDefineLst = new List<ScorePointDefine>();


    }
}
