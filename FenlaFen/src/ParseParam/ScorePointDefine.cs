/*
 * Holds the definitions that drive scoring. ScorePointDefine describes one check: its application,
 * its parser type, its description and the MarkRule holding the reference answer. ScorePointGroup
 * bundles a list of these with the answer file, the replacement paths, the type codes and the
 * password used for one file. Fields with initializers start as "" or as new objects, so a fresh
 * instance returns an empty MarkRule and an empty list rather than null; the auto-properties of
 * ScorePointGroup start as null or 0.
 */
using System.Collections.Generic;

namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 评分点定义
    /// </summary>
    class ScorePointDefine
    {
        /// <summary>
        /// 用来标记评分规则是‘满足规则，得满分，否则得0分’还是‘正确则得到定义的分数’
        /// 如果是<=0的值，则按照默认方法处理，如果>0，则按照‘满足给出的具体规则，得满分，否则得0’处理。
        /// 当前默认是得零分的规则无效
        /// </summary>
        public int IsSingleMarkRule
        {
            get
            {
                return intIsSingleMarkRule;
            }
            set
            {
                intIsSingleMarkRule = value;
            }
        }
        /// <summary>
        /// The default of 1 is above 0, so a new definition uses the all-or-nothing rule described
        /// above unless a value of 0 or less is assigned.
        /// </summary>
        private int intIsSingleMarkRule = 1;

        /// <summary>
        /// 软件名称：如Word excel ppt等
        /// </summary>
        public string WepName
        {
            get
            {
                return strWepName;
            }
            set
            {
                strWepName = value;
            }
        }
        /// <summary>
        /// Starts as "" so readers get an empty name rather than null until one is assigned; the
        /// same holds for the other string fields here.
        /// </summary>
        private string strWepName = "";

        /// <summary>
        /// 类型：如 PptBodyEnum
        /// </summary>
        public string WepType
        {
            get
            {
                return strWepType;
            }
            set
            {
                strWepType = value;
            }
        }
        private string strWepType = "";

        /// <summary>
        /// 评分点描述
        /// </summary>
        public string ScorePointDesc
        {
            get
            {
                return strScorePointDesc;
            }
            set
            {
                strScorePointDesc = value;
            }
        }
        private string strScorePointDesc = "";

        /// <summary>
        /// 参照答案/评分规则
        /// </summary>
        public MarkRule MarkRule
        {
            get
            {
                return markRule;
            }
            set
            {
                markRule = value;
            }
        }
        /// <summary>
        /// Created up front so that MarkRule can be read before any rule is assigned; the setter
        /// can still replace it with null.
        /// </summary>
        private MarkRule markRule = new MarkRule();

    }

    /// <summary>
    /// 评分点组
    /// </summary>
    class ScorePointGroup
    {
        /// <summary>
        /// 评分点文件全名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 判断点为文件，则替换原始文件，否则，具体看解析过程需要。
        /// </summary>
        public string DetermineFile { get; set; }

        /// <summary>
        /// 评分点为文件时，不会找到特别的文件，则用默认文件替换原始文件
        /// </summary>
        public string JudgeAnswerFolder { get; set; }

        /// <summary>
        /// 题目类型
        /// </summary>
        public int QuestType { get; set; }

        /// <summary>
        /// 解析类型
        /// </summary>
        public int ParseType { get; set; }

        /// <summary>
        /// 文件类型0doc 1docx
        /// </summary>
        public int OfficeType { get; set; }

        /// <summary>
        /// 文档打开密码
        /// </summary>
        public string PassWord { get; set; }

        /// <summary>
        /// 评分点定义列表
        /// </summary>
        public List<ScorePointDefine> ScorePointDefineLst
        {
            get
            {
                return lstScorePointDefineLst;
            }
            set
            {
                lstScorePointDefineLst = value;
            }
        }
        /// <summary>
        /// Starts empty so that definitions can be added directly; assigning null through the
        /// setter removes that guarantee.
        /// </summary>
        private List<ScorePointDefine> lstScorePointDefineLst = new List<ScorePointDefine>();
    }
}
