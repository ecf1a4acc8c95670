/*
 * Holds a set of comparison options as plain get/set properties over private fields, with no logic
 * of its own. All four flags start false, both integer codes start at 0, and both ignore strings
 * start empty, so a new instance carries these defaults until a caller sets otherwise. Setters
 * store whatever they receive without checks, so any integer can go into the coded fields and the
 * strings can be replaced with null.
 */
using System;

namespace AccessPing
{
    internal class OperatorParam
    {
        private bool blnCaseSensitive = false;
        private bool blnIgnoreAllBlanks = false;

        private bool blnIgnorePunctuations = false;
        private bool blnIgnoreQuotesCase = false;
        /// <summary>
        /// ValueType and OperType are bare integers with no enum or range check behind them, and 0
        /// is their starting code.
        /// </summary>
        private int intValueType = 0;
        private int intOperType = 0;

        /// <summary>
        /// 是否识别朔否的0和1和其它数字，0--识别，1--不识别
        /// </summary>
        private int intIsTrueOrFalseToInt = 0;

        /// <summary>
        /// Starts as an empty string rather than null, so a fresh instance returns "" from
        /// IgnorePuncStrings and IgnorePuncWordStrings.
        /// </summary>
        private string strIgnorePuncStrings = "";
        private string strIgnorePuncWordStrings = "";

        public bool CaseSensitive
        {
            get
            {
                return blnCaseSensitive;
            }
            set
            {
                blnCaseSensitive = value;
            }
        }

        public bool IgnoreQuotesCase
        {
            get
            {
                return blnIgnoreQuotesCase;
            }
            set
            {
                blnIgnoreQuotesCase = value;
            }
        }

        public bool IgnoreAllBlanks
        {
            get
            {
                return blnIgnoreAllBlanks;
            }
            set
            {
                blnIgnoreAllBlanks = value;
            }
        }

        /// <summary>
        /// 忽略标点符号
        /// </summary>
        public bool IgnorePunctuations
        {
            get
            {
                return blnIgnorePunctuations;
            }
            set
            {
                blnIgnorePunctuations = value;
            }
        }

        /// <summary>
        ///  值类型
        /// </summary>
        public int ValueType
        {
            get
            {
                return intValueType;
            }
            set
            {
                intValueType = value;
            }
        }

        /// <summary>
        ///  运算类型
        /// </summary>
        public int OperType
        {
            get
            {
                return intOperType;
            }
            set
            {
                intOperType = value;
            }
        }

        /// <summary>
        /// 是否将true或false或1或0转化为1和0【0--转化，1--不转化】
        /// </summary>
        public int IsTrueOrFalseToInt
        {
            get
            {
                return intIsTrueOrFalseToInt;
            }
            // Any integer is stored as given, so values other than 0 and 1 are not rejected here.
            set
            {
                intIsTrueOrFalseToInt = value;
            }
        }

        /// <summary>
        /// 忽略的内容字符
        /// </summary>
        public string IgnorePuncStrings
        {
            get
            {
                // Returns the stored text unchanged; nothing here splits it into separate
                // characters or words.
                return strIgnorePuncStrings;
            }
            set
            {
                strIgnorePuncStrings = value;
            }
        }

        /// <summary>
        /// 忽略的文字(比如“的”“得”“地”)
        /// </summary>
        public string IgnorePuncWordStrings
        {
            get
            {
                return strIgnorePuncWordStrings;
            }
            set
            {
                strIgnorePuncWordStrings = value;
            }
        }
    }
}
