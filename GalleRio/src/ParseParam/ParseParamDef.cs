/*
 * Plain holder classes for scoring settings: text comparison options, a single score point with
 * its rule, a group of score points with the file and document details they apply to, and a
 * standard answer. Nearly every member is a get/set pair over a field with a default, so a new
 * object can be used without further setup; only StdAnswer has logic, rendering its answer or
 * answers as one text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalleRio.ParseParam
{
    /// <summary>
    /// 操作符参数类
    /// </summary>
    class OperatorParam
    {
        #region 私有变量
        /// <summary>
        /// 字母区分大小写：True是默认值，表示区分大小写；False表示不区分大小写
        /// </summary>
        private bool blnCaseSensitive = true;

        /// <summary>
        /// 文本取整类型：True表示忽略所有空格；False表示仅比较文本格式中的空格
        /// </summary>
        private bool blnIgnoreAllBlanks = true;

        /// <summary>
        /// 忽略标点符号
        /// </summary>
        private bool blnIgnorePunctuations = false;

        /// <summary>
        /// 忽略段落标记：True表示忽略首尾的段落标记；False表示不忽略首尾的段落标记_默认False
        /// </summary>
        private bool blnIgnoreAllLineBreak = false;

        /// <summary>
        /// 忽略括号全角半角：True表示忽略括号全角半角
        /// </summary>
        private bool blnIgnoreQuotesCase = false;

        /// <summary>
        /// 指定值类型
        /// </summary>
        private int intValueType = 0;

        /// <summary>
        /// 操作类型
        /// </summary>
        private int intOperType = 0;

        /// <summary>
        /// 是否将true、false转成数值
        /// </summary>
        private int intIsTrueOrFalseToInt = 0;

        /// <summary>
        /// 不算标点符号字符串
        /// </summary>
        private string strIgnorePuncStrings = "";

        /// <summary>
        /// 不算标点符号单词
        /// </summary>
        private string strIgnorePuncWordStrings = "";
        #endregion

        #region 构造集访问器函数
        /// <summary>
        /// 字母区分大小写：True是默认值，表示区分大小写；False表示不区分大小写
        /// </summary>
        public bool CaseSensitive
        {
            // Defaults to true, so comparisons distinguish letter case unless a caller switches it
            // off.
            get { return blnCaseSensitive; }
            set { blnCaseSensitive = value; }
        }

        /// <summary>
        /// 文本取整类型：True表示忽略括号全角半角；False表示不忽略括号全角半角
        /// </summary>
        public bool IgnoreQuotesCase
        {
            // Defaults to false, and the setter stores any value without linking it to the other
            // flags.
            get { return blnIgnoreQuotesCase; }
            set { blnIgnoreQuotesCase = value; }
        }

        /// <summary>
        /// 文本取整类型：True表示忽略所有空格；False表示仅比较文本格式中的空格
        /// </summary>
        public bool IgnoreAllBlanks
        {
            // Defaults to true, so all spaces are ignored unless a caller sets false.
            get { return blnIgnoreAllBlanks; }
            set { blnIgnoreAllBlanks = value; }
        }

        /// <summary>
        /// 文本取整类型：True表示忽略所有标记；False表示不忽略所有标记
        /// </summary>
        public bool IgnoreAllLineBreak
        {
            // Defaults to false.
            get { return blnIgnoreAllLineBreak; }
            set { blnIgnoreAllLineBreak = value; }
        }

        /// <summary>
        /// 文本取整类型：True表示忽略标点符号；False表示不忽略标点符号
        /// </summary>
        public bool IgnorePunctuations
        {
            // Defaults to false; IgnorePuncStrings and IgnorePuncWordStrings are held separately
            // and nothing in this class ties them to this flag.
            get { return blnIgnorePunctuations; }
            set { blnIgnorePunctuations = value; }
        }
        /// <summary>
        /// 指定值类型: 0:空字符串:默认;
        ///                              1:整数;
        ///                              2:小数型;
        ///                              4:公式;
        ///                              8:百分比;
        /// </summary>
        public int ValueType
        {
            // Defaults to 0; the listed codes 0, 1, 2, 4 and 8 are not checked here, so any
            // integer is stored as given.
            get { return intValueType; }
            set { intValueType = value; }
        }

        /// <summary>
        /// 操作类型：0：小于等于;1:等于;2:大于
        /// </summary>
        public int OperType
        {
            // Defaults to 0, the less-than-or-equal code; no range check is done.
            get { return intOperType; }
            set { intOperType = value; }
        }

        /// <summary>
        /// 是否将true、false转成数值
        /// </summary>
        public int IsTrueOrFalseToInt
        {
            // Held as an int rather than a bool, defaulting to 0.
            get { return intIsTrueOrFalseToInt; }
            set { intIsTrueOrFalseToInt = value; }
        }

        /// <summary>
        /// 忽略标点符号字符串
        /// </summary>
        public string IgnorePuncStrings
        {
            // Defaults to an empty string, and stays non-null unless a caller assigns null.
            get { return strIgnorePuncStrings; }
            set { strIgnorePuncStrings = value; }
        }

        /// <summary>
        /// 忽略标点符号单词
        /// </summary>
        public string IgnorePuncWordStrings
        {
            get { return strIgnorePuncWordStrings; }
            set { strIgnorePuncWordStrings = value; }
        }
        #endregion
    }

    /// <summary>
    /// 单个分值点定义类
    /// </summary>
    class ScorePointDefine
    {
        #region 私有变量
        /// <summary>
        /// 0:单页面标记, 1:不用单标记
        /// </summary>
        private int intIsSingleMarkRule = 1;

        /// <summary>
        /// 二进制部件名称
        /// </summary>
        private string strWepName = "";

        /// <summary>
        /// 二进制部件类型
        /// </summary>
        private string strWepType = "";

        /// <summary>
        /// 分值点描述
        /// </summary>
        private string strScorePointDesc = "";

        /// <summary>
        /// 评分规则对象
        /// </summary>
        private MarkRule markRule = new MarkRule();
        #endregion

        #region 构造集访问器函数
        /// <summary>
        /// 判断规则是否只要求 0:单页面打分规则 1继续判断其他页面
        /// </summary>
        public int IsSingleMarkRule
        {
            // Defaults to 1, so a new score point is set to go on to other pages.
            get { return intIsSingleMarkRule; }
            set { intIsSingleMarkRule = value; }
        }
        /// <summary>
        /// 二进制部件名称
        /// </summary>
        public string WepName
        {
            // Defaults to an empty string, as does WepType; the two are independent text values.
            get { return strWepName; }
            set { strWepName = value; }
        }

        /// <summary>
        /// 二进制部件类型
        /// </summary>
        public string WepType
        {
            get { return strWepType; }
            set { strWepType = value; }
        }

        /// <summary>
        /// 分值点描述
        /// </summary>
        public string ScorePointDesc
        {
            get { return strScorePointDesc; }
            set { strScorePointDesc = value; }
        }

        /// <summary>
        /// 评分规则对象
        /// </summary>
        public MarkRule MarkRule
        {
            // Starts as a new MarkRule instance, so a fresh score point returns an object here
            // rather than null; the setter accepts any value, null included.
            get { return markRule; }
            set { markRule = value; }
        }
        #endregion
    }

    /// <summary>
    /// 单个操作的分值点集合类[一个评分点可能会包含多个分值点]
    /// </summary>
    class ScorePointGroup
    {
        #region 私有变量
        /// <summary>
        /// 分值点列表
        /// </summary>
        private List<ScorePointDefine> lstScorePointDefineLst = new List<ScorePointDefine>();

        /// <summary>
        /// 文件名(已经解压)
        /// </summary>
        public string FileName
        {
            // An auto-property with no default, so it is null until set; DetermineFile,
            // JudgeAnswerFolder and PassWord behave the same way.
            get;
            set;
        }

        /// <summary>
        /// 判断答案文件(已经压缩)
        /// </summary>
        public string DetermineFile
        {
            get;
            set;
        }

        /// <summary>
        /// 学员打分点字典文件夹
        /// </summary>
        public string JudgeAnswerFolder
        {
            get;
            set;
        }

        /// <summary>
        /// 考试类型, 0:主观题；1客观题，2未知
        /// </summary>
        public int QuestType
        {
            // Starts at 0, the subjective code, since int auto-properties start at zero; ParseType
            // and OfficeType likewise start at 0, meaning external library and Word in their
            // codes.
            get;
            set;
        }

        /// <summary>
        /// 文档解析类型  0为外部库，1为内部库，2未知
        /// </summary>
        public int ParseType
        {
            get;
            set;
        }

        /// <summary>
        /// Office类型：0：word；1：Excel；2：PowerPoint，3：WPS文字，4：WPS表格，5：WPS演示
        /// </summary>
        public int OfficeType
        {
            get;
            set;
        }

        /// <summary>
        /// Office文档打开密码
        /// </summary>
        public String PassWord
        {
            // Held as plain text on the object.
            get;
            set;
        }
        #endregion

        #region 构造集访问器函数
        /// <summary>
        /// 分值点列表
        /// </summary>
        public List<ScorePointDefine> ScorePointDefineLst
        {
            // Starts as an empty list so points can be added at once; assigning replaces the list
            // object itself.
            get { return lstScorePointDefineLst; }
            set { lstScorePointDefineLst = value; }
        }
        #endregion
    }

    /// <summary>
    /// 单个标准答案类
    /// </summary>
    class StdAnswer
    {
        #region 一.私有变量
        /// <summary>
        /// 类型0：文本类型;1：数值类型;
        /// </summary>
        private int intAnsType = 0;

        /// <summary>
        /// 类型0:普通文本
        /// </summary>
        private string strStdAnswerText = "";

        /// <summary>
        /// 标准答案描述值
        /// </summary>
        private string strStdAnswerValueDesc = "";

        /// <summary>
        /// 类型0:普通文本
        /// </summary>
        private List<string> lstStdAnswerLst = null;
        #endregion

        #region 二.构造集访问器函数
        /// <summary>
        /// 类型0：文本类型;1：数值类型
        /// </summary>
        public int AnsType
        {
            // Defaults to 0, the text type.
            get { return intAnsType; }
            set { intAnsType = value; }
        }

        /// <summary>
        /// 答案描述
        /// </summary>
        public string StdAnswerText
        {
            get { return strStdAnswerText; }
            set { strStdAnswerText = value; }
        }

        /// <summary>
        /// 标准答案描述值
        /// </summary>
        public string StdAnswerValueDesc
        {
            get { return strStdAnswerValueDesc; }
            set { strStdAnswerValueDesc = value; }
        }
        /// <summary>
        /// 类型0：文本类型;1：数值类型
        /// </summary>
        public List<string> StdAnswerLst
        {
            // Null by default; while it is null GetStdAnswerToString falls back to StdAnswerText.
            get { return lstStdAnswerLst; }
            set { lstStdAnswerLst = value; }
        }
        #endregion

        /// <summary>
        /// 答案转换为字符串
        /// </summary>
        /// <returns></returns>
        public string GetStdAnswerToString()
        {
            // A non-null list wins even when empty: ["A","B"] gives "A 或 B", while an empty list
            // gives "" and StdAnswerText is ignored.
            if (lstStdAnswerLst != null)
            {
                return String.Join(" 或 ", lstStdAnswerLst.ToArray());
            }
            else
            {
                // Returns the single text answer, which is "" on a new object.
                return strStdAnswerText;
            }
        }
    }
}
