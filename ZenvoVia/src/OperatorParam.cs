/*
 * Bundles the options that steer how an extracted value is compared with the standard answer: case
 * sensitivity, which blanks, punctuation or punctuation words to ignore, the value type and the
 * operator type. The class only stores these settings through plain properties and performs no
 * comparison itself. A freshly created instance is case-insensitive, ignores nothing, and has
 * value type 0, operator 0 and IsTrueOrFalseToInt 0.
 */
using System;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 运算参数 与评分时选择运算类型及大小写敏感及其它忽略选项有关
    /// </summary>
    class OperatorParam
    {
        /// <summary>
        /// Every flag defaults to false, so case differences are ignored and no blanks, punctuation
        /// or quote casing are ignored unless a caller enables them.
        /// </summary>
        private bool blnCaseSensitive = false;
        private bool blnIgnoreAllBlanks = false;
        private bool blnIgnorePunctuations = false;
        private bool blnIgnoreQuotesCase = false;
        /// <summary>
        /// The three integer codes default to 0, which is the string value type and the first
        /// operator code according to their property comments.
        /// </summary>
        private int intValueType = 0;
        private int intOperType = 0;
        private int intIsTrueOrFalseToInt = 0;
        /// <summary>
        /// The ignore lists default to empty strings rather than null, so readers can call string
        /// methods on them without a null check.
        /// </summary>
        private string strIgnorePuncStrings = "";
        private string strIgnorePuncWordStrings = "";
        /// <summary>
        /// 大小写敏感   在用于Between时意义不大,但无须去掉
        /// </summary>
        public bool CaseSensitive
        {
            get { return blnCaseSensitive; }
            set { blnCaseSensitive = value; }
        }

        /// <summary>
        /// 忽略双引号大小写
        /// </summary>
        public bool IgnoreQuotesCase
        {
            get { return blnIgnoreQuotesCase; }
            set { blnIgnoreQuotesCase = value; }
        }

        /// <summary>
        /// 忽略所有空白字符
        /// </summary>
        public bool IgnoreAllBlanks
        {
            get { return blnIgnoreAllBlanks; }
            set { blnIgnoreAllBlanks = value; }
        }

        /// <summary>
        /// 忽略指定的标点
        /// </summary>
        public bool IgnorePunctuations
        {
            get { return blnIgnorePunctuations; }
            set { blnIgnorePunctuations = value; }
        }

        /// <summary>
        /// 0 字符串类型   1 区间数据类型  2 逻辑类型
        /// </summary>
        public int ValueType
        {
            get { return intValueType; }
            set { intValueType = value; }
        }

        /// <summary>
        /// 0 like   1 =    rang
        /// </summary>
        public int OperType
        {
            get { return intOperType; }
            set { intOperType = value; }
        }

        /// <summary>
        /// IsTrueOrFalseToInt   0 or 1   -1 not
        /// </summary>
        public int IsTrueOrFalseToInt
        {
            get { return intIsTrueOrFalseToInt; }
            set { intIsTrueOrFalseToInt = value; }
        }

        /// <summary>
        /// 忽略的标点
        /// </summary>
        public string IgnorePuncStrings
        {
            get { return strIgnorePuncStrings; }
            set { strIgnorePuncStrings = value; }
        }

        /// <summary>
        /// 忽略的标点词素
        /// </summary>
        public string IgnorePuncWordStrings 
        {
            get { return strIgnorePuncWordStrings; }
            set { strIgnorePuncWordStrings = value; }
        }

    }


}
