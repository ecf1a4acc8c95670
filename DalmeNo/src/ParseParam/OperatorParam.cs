/*
 * Holds the comparison options of a scoring rule as plain settable values: case, quotes, blanks,
 * line breaks, punctuation, value type, operator code, and lists of ignored punctuation and words.
 * The class has no logic of its own, so only the defaults set below shape how a new instance
 * behaves.
 */
using System;

namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 常用预览参数
    /// </summary>
    public class OperatorParam
    {
        /// <summary>
        /// 是否区分大小写
        /// CaseSensitive代表比较的对象是否要区分字母的大小写，一般情况下为False。
        /// </summary>
        private bool blnCaseSensitive = true;

        /// <summary>
        /// The field starts as true, so a new OperatorParam is case-sensitive until CaseSensitive
        /// is set to false.
        /// </summary>
        public bool CaseSensitive
        {
            get { return blnCaseSensitive; }
            set { blnCaseSensitive = value; }
        }

        /// <summary>
        /// 是否忽略引号差异
        /// IgnoreQuotesCase这个属性可以忽略在比较信息时引号类型的不同。
        /// 如外域设置为True，那么单引号、双引号、弯单引号、弯双引号这四个引号在比较信息的时候会忽略掉
        /// </summary>
        private bool blnIgnoreQuotesCase = false;

        /// <summary>
        /// Starts as false, so the four quote kinds named above count as different characters until
        /// this is turned on.
        /// </summary>
        public bool IgnoreQuotesCase
        {
            get { return blnIgnoreQuotesCase; }
            set { blnIgnoreQuotesCase = value; }
        }

        /// <summary>
        /// 是否忽略空白
        /// </summary>
        private bool blnIgnoreAllBlanks = true;

        /// <summary>
        /// Blanks are ignored by default, while line-break and punctuation differences are not.
        /// </summary>
        public bool IgnoreAllBlanks
        {
            get { return blnIgnoreAllBlanks; }
            set { blnIgnoreAllBlanks = value; }
        }

        /// <summary>
        /// 忽略换行符差异
        /// </summary>
        private bool blnIgnoreAllLineBreak = false;

        public bool IgnoreAllLineBreak
        {

            get { return blnIgnoreAllLineBreak; }
            set { blnIgnoreAllLineBreak = value; }
        }

        /// <summary>
        /// IgnorePunctuations属性意味着忽略标点符好。
        /// </summary>
        private bool blnIgnorePunctuations = false;

        public bool IgnorePunctuations
        {
            get { return blnIgnorePunctuations; }
            set { blnIgnorePunctuations = value; }
        }

        /// <summary>
        /// ValueType代表值的表达式是属于字符串还是数值型。
        /// 取当赋值为0时是属性表达式为字符串类型，而取当赋值为1的时候属性表达式是数值型的。
        /// </summary>
        private int intValueType = 0;

        /// <summary>
        /// Starts at 0, the string form described above.
        /// </summary>
        public int ValueType
        {
            get { return intValueType; }
            set { intValueType = value; }
        }

        /// <summary>
        /// 赋值为0的时候代表运算符类型是等于，赋值为2的时候代表是运算方式是大于。
        /// 赋值为1的时候代表比较方式是不等于，
        /// 赋值为3的时候代表是运算符是小于，当然取为4的时候就是大于等于，赋值为5的时候就是小与等于了。
        /// 更加特殊点的就是运算符可以赋值为6，值为6的时候就是所谓的区间了。
        /// 在赋值为6的时候属性Value属性的值是由两个值组成的，形式是例如0-90的区间表达式，值之间的换算符号是瘦减符号
        /// 形式为：属性中用来比较的值(比如是90值)-要比较的两边的值;
        /// 所以假如用0-90的比较的值为90的属性表达式就类似于0-90-90这种结构。使用比较进行的比较是从左边往右边进行的比较，
        /// 如果使用减号分隔模式的超过了2的话那么只是比较中间的那两个元素而已。比如90-0-90这种结构的属性，只会比较0和90两个值。
        /// </summary>
        private int intOperType = 0;

        /// <summary>
        /// Starts at 0, so a new OperatorParam compares for equality.
        /// </summary>
        public int OperType
        {
            get { return intOperType; }
            set { intOperType = value; }
        }

        /// <summary>
        /// 逻辑型（bool值转int型）:1; 数值型:0;
        ///  非逻辑及数值型:-1;
        /// </summary>
        private int intIsTrueOrFalseToInt = 0;

        /// <summary>
        /// Starts at 0, the numeric case in the codes above.
        /// </summary>
        public int IsTrueOrFalseToInt
        {
            get { return intIsTrueOrFalseToInt; }
            set { intIsTrueOrFalseToInt = value; }
        }

        /// <summary>
        /// 忽略的标点符号
        /// </summary>
        private string strIgnorePuncStrings = "";

        /// <summary>
        /// Both ignore lists start as empty strings rather than null, so string methods can be
        /// called on them without a null check.
        /// </summary>
        public string IgnorePuncStrings
        {
            get { return strIgnorePuncStrings; }
            set { strIgnorePuncStrings = value; }
        }

        /// <summary>
        /// 忽略的词语符号
        /// </summary>
        private string strIgnorePuncWordStrings = "";

        public string IgnorePuncWordStrings
        {
            get { return strIgnorePuncWordStrings; }
            set { strIgnorePuncWordStrings = value; }
        }


    }
}
