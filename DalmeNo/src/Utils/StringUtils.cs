/*
 * Normalises text according to an OperatorParam and compares an examinee answer with a standard
 * answer, returning a bool plus a message through a ref string. FormatString is the shared
 * normalisation step: IsEqualStdAnswer runs both sides through it, then dispatches on ValueType
 * and OperType and fills Result with either an error text or a GetResultDesc description.
 * IsEqualStdAnswerLst formats two lists with FormatListItem and compares them as multisets with
 * IsEqualsOfList. The remaining helpers parse and test numbers, cut text out between flag lines,
 * and serialise an XDocument. The only state shared across calls is the static PuncLst.
 */
using DalmeNo.ParseParam;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
namespace DalmeNo.Utils
{
    /// <summary>
    /// All members are static and the class holds no per-call state. PuncLst is a public mutable
    /// list, so any change made to it elsewhere changes what every later FormatString call strips.
    /// </summary>
    public class StringUtils
    {

        /// <summary>
        /// 标点符号
        /// </summary>
        public static List<string> PuncLst = new List<string>()
        {
            ";", "'", "\\"
        };

        /// <summary>
        /// 格式化
        /// </summary>
        /// <param name="operParam"></param>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static string FormatString(OperatorParam operParam, string strSrc)
        {
            // A null parameter or an empty source is returned as is, so no option applies and the
            // trailing '|' trim at the end is skipped too.
            if (operParam == null || string.IsNullOrEmpty(strSrc))
            {
                return strSrc;
            }

            if (operParam.IgnoreAllBlanks)
            {
                // Only the space and tab characters are dropped; other whitespace such as
                // non-breaking spaces stays.
                strSrc = strSrc.Replace(" ", "").Replace("\t", "");
            }

            if (operParam.IgnoreAllLineBreak)
            {
                // The platform NewLine sequence is removed first, then any remaining "\n". A "\r"
                // that is not part of the NewLine sequence is kept.
                strSrc = strSrc.Replace(System.Environment.NewLine, "").Replace("\n", "");
            }

            if (operParam.IgnorePunctuations)
            {
                // Each entry in PuncLst is removed with an ordinal Replace, so only the three
                // listed characters are affected.
                foreach (var punc in PuncLst)
                {
                    strSrc = strSrc.Replace(punc, "");
                }
            }

            //忽略标点符号
            if (!string.IsNullOrEmpty(operParam.IgnorePuncStrings))
            {
                // IgnorePuncStrings is read as a set of single characters, not as one word. For
                // example, "，。" removes every full-width comma and every full-width full stop.
                for (int i = 0; i < operParam.IgnorePuncStrings.Length; i++)
                {
                    strSrc = strSrc.Replace(operParam.IgnorePuncStrings.Substring(i, 1), "");
                }
            }
            //忽略特定字符串
            if (!string.IsNullOrEmpty(operParam.IgnorePuncWordStrings))
            {
                // Words are separated by "####" and empty pieces are discarded. For example,
                // "abc####de" yields ["abc","de"], and "####" alone yields nothing.
                string[] sArray = operParam.IgnorePuncWordStrings.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sArray.Count(); i++)
                {
                    // Each case-insensitive occurrence of the word in strSrc is first rewritten in
                    // upper case, and then the upper-case word is removed. This gives
                    // case-insensitive removal while text outside the matches keeps its case. For
                    // example, strSrc "xAbCy" with word "abc" becomes "xABCy" and then "xy".
                    strSrc = StringUtils.ReplaceSpecialCharToUpper(strSrc, sArray[i]);
                    sArray[i] = sArray[i].ToUpper();
                    strSrc = strSrc.Replace(sArray[i], "");
                }
            }

            //忽略大小写
            if (!operParam.CaseSensitive)
            {
                // When case is ignored and quotes are not special, the whole string is
                // lower-cased.
                if (!operParam.IgnoreQuotesCase)
                {
                    strSrc = strSrc.ToLower();
                }
                else
                {
                    //区分双引号
                    var sArray = strSrc.Split('"');
                    // Splitting on '"' puts text inside quotes at odd indexes, which keep their
                    // case and get their quotes back; even indexes are lower-cased. For example,
                    // 'A"B"C' gives 'a"B"c'. An unmatched quote gains a closing quote: 'A"B' gives
                    // 'a"B"'.
                    strSrc = "";
                    for (int i = 0; i < sArray.Length; i++)
                    {
                        if (i % 2 == 1)
                        {
                            strSrc += ("\"" + sArray[i] + "\"");
                        }
                        else
                        {
                            strSrc += sArray[i].ToLower();
                        }
                    }
                }
            }
            // Trailing '|' characters are trimmed after every other step, whether or not any
            // option was set.
            return strSrc.TrimEnd('|');
        }

        /// <summary>
        /// 设置FindParam
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static int SetFindParam(string strSrc)
        {
            // Null or empty input counts as 0. Any other input goes to Convert.ToInt32, which
            // throws on non-numeric or out-of-range text rather than returning a default.
            if (string.IsNullOrEmpty(strSrc))
            {
                return 0;
            }

            return Convert.ToInt32(strSrc);
        }

        /// <summary>
        /// 是否数字
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsNumberic(string input)
        {
            double x;
            // Parses with the current culture's number format; null or unparsable input returns
            // false.
            return Double.TryParse(input, out x);
        }

        /// <summary>
        /// 是否整数
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsInteger(string input)
        {
            int y;
            // Same as IsNumberic but for Int32. "1.5" and values outside the int range return
            // false.
            return int.TryParse(input, out y);
        }

        /// <summary>
        /// 是否字母
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsAlpha(string input)
        {
            string strRegEx = "^[A-Za-z]+$";
            // Matches ASCII letters only. The + quantifier makes the empty string fail, and a null
            // input makes IsMatch throw.
            Regex re = new Regex(strRegEx);
            return re.IsMatch(input);
        }

        /// <summary>
        /// 将repstr中与str相等(不区分大小写)的字段替换为大写
        /// </summary>
        /// <param name="repstr"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ReplaceSpecialCharToUpper(string repstr, string str)
        {
            // Matching is done on an upper-cased copy, while the replacement is spliced into the
            // original string, so only the matched spans change case. str must be non-empty;
            // FormatString's split with RemoveEmptyEntries ensures this.
            int count = 0;
            int startIndex = 0;
            var sUpper = repstr.ToUpper();
            str = str.ToUpper();
            // The search resumes after each match, so matches never overlap. For example, repstr
            // "aXbx" with str "x" matches at 1 and 3 and returns "aXbX".
            while (sUpper.IndexOf(str, startIndex) != -1)
            {
                startIndex = sUpper.IndexOf(str, startIndex);
                repstr = repstr.Substring(0, startIndex) + str.ToUpper() + repstr.Substring(startIndex + str.Length);
                count++;
                startIndex += str.Length;
            }
            return repstr;
        }

        /// <summary>
        /// 比较数值两个字段是否相等
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static bool IsEqualOfNumberic(string s1, string s2)
        {
            // Two empty or null values count as equal; exactly one empty value is never equal to
            // the other.
            if (string.IsNullOrEmpty(s1) && string.IsNullOrEmpty(s2))
            {
                return true;
            }

            if (string.IsNullOrEmpty(s1) || string.IsNullOrEmpty(s2))
            {
                return false;
            }

            double d1;
            bool bIsD1 = Double.TryParse(s1.Trim(), out d1);

            double d2;
            bool bIsD2 = Double.TryParse(s2.Trim(), out d2);

            if (bIsD1 && bIsD2)
            {
                // Uses an absolute tolerance of 0.01. "1.005" and "1.01" differ by 0.005 and
                // compare equal. If either side fails to parse the result is false, even when the
                // two texts are identical.
                return Math.Abs(d1-d2) <=0.01;
            }

            return false;
        }

        /// <summary>
        /// 数值比较
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <param name="precision">精度</param>
        /// <returns></returns>
        public static bool IsEqualOfNumberic(double d1, double d2, double precision = 0.01)
        {
            // The default precision matches the fixed tolerance used by the string overload and by
            // the numeric branch of IsEqualStdAnswer.
            return Math.Abs(d1 - d2) <= precision;
        }

        /// <summary>
        /// For each non-empty text, finds the first line that contains beginFlag after removing
        /// spaces and ignoring case, then collects the following lines until a line containing
        /// endFlag. Lines are joined with no separator. Because spaces are stripped only from the
        /// line, a beginFlag containing spaces never matches.
        /// </summary>
        public static string SubTextByFlag(List<string> srcListText, string beginFlag, string endFlag)
        {
            StringBuilder sb = new StringBuilder();
            bool bBeginTitle = false;

            foreach (var text in srcListText)
            {
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }

                // The begin state is reset for every text, so collection never continues from one
                // list entry into the next. Output from several entries is still accumulated in
                // the one builder.
                bBeginTitle = false;
                // Splits only on "\r\n", so LF-only text is one line. Empty lines are dropped, so
                // "next line" means the next non-empty line.
                var Lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var strLin in Lines)
                {
                    if (!bBeginTitle && !string.IsNullOrEmpty(strLin) && strLin.Replace(" ", "").ToLower().Contains(beginFlag.ToLower()))
                    {
                        bBeginTitle = true;
                        continue;
                    }
                    else if (bBeginTitle)
                    {
                        //没有结束段落只返回下一行
                        if (string.IsNullOrEmpty(endFlag))
                        {
                            // With no endFlag, returns everything collected so far plus the first
                            // line after the begin line.
                            sb.Append(strLin);
                            return sb.ToString();
                        }

                        //获取到最后一个段落
                        if (bBeginTitle && !string.IsNullOrEmpty(strLin) && strLin.Replace(" ", "").ToLower().Contains(endFlag.ToLower()))
                        {
                            // The line holding endFlag is not included. If endFlag never appears,
                            // every line to the end of the text is kept and the search for
                            // beginFlag starts again in the next text.
                            return sb.ToString();
                        }

                        //新增段落文字
                        sb.Append(strLin);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the document into a StringBuilder through a StringWriter. The XML declaration
        /// therefore reports the writer's UTF-16 encoding rather than any encoding set on the
        /// document.
        /// </summary>
        public static string XmlDocument2String(XDocument doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            StringBuilder builder = new StringBuilder();

            using (TextWriter writer = new StringWriter(builder))
            {
                doc.Save(writer);
            }

            return builder.ToString();
        }

        /// <summary>
        /// True 1  False 0
        /// </summary>
        /// <param name="operParam"></param>
        /// <param name="strSrc"></param>
        /// <param name="strAnswer"></param>
        public static bool IsTrueOrFalseToInt(OperatorParam operParam, string strSrc, string strAnswer)
        {
            // strSrc acts as the pattern text and strAnswer as the text tested; IsEqualStdAnswer
            // passes the standard answer first and the examinee answer second. For 等于, an ordinal
            // case-insensitive match returns at once; otherwise the regex is anchored with ^ and
            // $. For 包含, containment returns at once; otherwise the regex is unanchored. For any
            // other operator, the regex is unanchored and there is no early return.
            bool Res = false;
            string strPrefix = "";
            string strPrefixend = "";
            if (operParam.OperType == (int)EnmOperType.等于)
            {
                if (strSrc.Equals(strAnswer, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                strPrefix = "^";
                strPrefixend = "$";
            }
            else if (operParam.OperType == (int)EnmOperType.包含)
            {
                if (strAnswer.ToUpper().Contains(strSrc.ToUpper()))
                {
                    return true;
                }
                strPrefix = "";
                strPrefixend = "";
            }

            // strSrc is upper-cased before escaping so that its literal TRUE/FALSE tokens can be
            // found by the Replace calls below.
            strSrc = strSrc.ToUpper();
            string strAnswerFormat = strAnswer;
            //正则表达式关键字需要加\\\\
            string[] sArr = new string[14] { "（", "*", "+", "?", "|", "{", "[", "(", ")", "^", "$", ".", "#", "=" };
            // A backslash is put before each listed character in both strings, so that the pattern
            // text matches literally. The inserted backslash is not in the list, so nothing is
            // escaped twice.
            for (int i = 0; i < sArr.Length; i++)
            {
                strSrc = strSrc.Replace(sArr[i], "\\" + sArr[i]);
                strAnswerFormat = strAnswerFormat.Replace(sArr[i], "\\" + sArr[i]);
            }

            strAnswer = strAnswer.ToUpper();
            // Only the True1False0 mode can succeed past the early checks; in any other mode Res
            // stays false.
            if (operParam.IsTrueOrFalseToInt == (int)EnmTrueOrFalseToInt.True1False0)
            {
                // TRUE becomes "any signed integer or TRUE" and FALSE becomes "signed zeros or
                // FALSE", matched case-insensitively. For example, strSrc "VALUE=TRUE" gives
                // ^VALUE\=((-|\+)?\d+|TRUE)$, which matches the answer "VALUE=1".
                string strReg = "(?i)" + strPrefix + strSrc.Replace("TRUE", "((-|\\+)?\\d+|TRUE)").Replace("FALSE", "((-|\\+)?[0]+|FALSE)") + strPrefixend;
                Regex re = new Regex(strReg);
                Res = re.IsMatch(strAnswer);
                if (Res)
                {
                    // \d+ in the first pattern also accepts zero, so a second pattern with TRUE
                    // meaning zero is built to reject it. For the answer "VALUE=0", the first
                    // pattern matches, the escaped answer differs from strSrc, and the zero
                    // pattern matches, so Res becomes false.
                    strReg = "(?i)" + strPrefix + strSrc.Replace("TRUE", "((-|\\+)?[0]+|TRUE)") + strPrefixend;
                    re = new Regex(strReg);

                    strAnswerFormat = strAnswerFormat.ToUpper();
                    // When the escaped, upper-cased answer is textually the same as the pattern
                    // text, the zero check is skipped and the first match stands.
                    if (strSrc != strAnswerFormat)
                    {
                        Res = !re.IsMatch(strAnswer);
                    }
                    
                }
            }
            return Res;
        }

        /// <summary>
        /// 比较字符串是否一致
        /// </summary>
        /// <param name="operParam"></param>
        /// <param name="ksAnswer"></param>
        /// <param name="stdAnswer"></param>
        /// <returns></returns>
        public static bool IsEqualStdAnswer(OperatorParam operParam, string ksAnswer, StdAnswer stdAnswer, ref string Result)
        {
            // Result is cleared first so that later code can treat an empty Result as "no error".
            // A missing standard answer is judged correct, while a null examinee answer is judged
            // wrong.
            Result = "";
            if (stdAnswer == null)
            {
                Result = "标准答案类型未定义，判定正确";
                return true;
            }

            if (ksAnswer == null)
            {
                Result = "考生作答为空";
                return false;
            }

            //与答案列表进行比较
            if (stdAnswer.StdAnswerLst != null)
            {
                // The list branch runs whenever StdAnswerLst is non-null; StdAnswerText is then
                // ignored even if it is set.
                var KSSrc = StringUtils.FormatString(operParam, ksAnswer);
                bool bRes = false;
                // Lists support only string values. 等于 and 包含 succeed if any item matches (OR);
                // 不等于 and 不包含 succeed only if no item matches (AND).
                if (operParam.ValueType == (int)EnumValueType.字符串)
                {
                    //等于 或者 包含
                    if ((operParam.OperType == (int)EnmOperType.等于) ||
                        (operParam.OperType == (int)EnmOperType.包含))
                    {
                        //任意满足其中一项就行了
                        foreach (var item in stdAnswer.StdAnswerLst)
                        {
                            // Each list item is normalised with the same options as the examinee
                            // answer, so both sides go through identical stripping and case
                            // folding.
                            var STDSrc = StringUtils.FormatString(operParam, item);
                            //三态问题
                            if (operParam.IsTrueOrFalseToInt != (int)EnmTrueOrFalseToInt.None)
                            {
                                // In tri-state mode the regex comparison replaces the plain
                                // comparison for that item, and continue skips the Equals/Contains
                                // checks below.
                                bRes = StringUtils.IsTrueOrFalseToInt(operParam, STDSrc, KSSrc);
                                if (bRes)
                                {
                                    break;
                                }

                                continue;
                            }
                            if (operParam.OperType == (int)EnmOperType.等于)
                            {
                                bRes = STDSrc.Equals(KSSrc);
                                if (bRes)
                                {
                                    break;
                                }
                            }
                            else if (operParam.OperType == (int)EnmOperType.包含)
                            {
                                // 包含 here tests whether the formatted examinee answer contains the
                                // formatted standard item.
                                bRes = KSSrc.Contains(STDSrc);
                                if (bRes)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else if ((operParam.OperType == (int)EnmOperType.不等于) || (operParam.OperType == (int)EnmOperType.不包含))
                    {
                        //需要全部满足才可以
                        bool bNot = true;

                        // With an empty list this loop does nothing, so 不等于/不包含 return true; with
                        // 等于/包含 an empty list leaves bRes false.
                        foreach (var item in stdAnswer.StdAnswerLst)
                        {
                            var STDSrc = StringUtils.FormatString(operParam, item);
                            if (operParam.OperType == (int)EnmOperType.不等于)
                            {
                                if (STDSrc.Equals(KSSrc))
                                {
                                    bNot = false;
                                    break;
                                }
                            }
                            else if (operParam.OperType == (int)EnmOperType.不包含)
                            {
                                if (KSSrc.Contains(STDSrc))
                                {
                                    bNot = false;
                                    break;
                                }
                            }
                        }
                        bRes = bNot;
                    }
                    else
                    {
                        Result = "操作符与对比的数据类型不匹配";
                    }
                }
                else
                {
                    Result = "列表类型只支持字符串，不支持当前数据类型。";
                }

                // A description from GetResultDesc is used only when no error text was set; every
                // error path leaves bRes false.
                if (string.IsNullOrEmpty(Result))
                {
                    Result = GetResultDesc(operParam.OperType, bRes);
                }

                return bRes;
            }

            //与答案文本进行比较
            else
            {
                //获取到源字符串
                var KSSrc = StringUtils.FormatString(operParam, ksAnswer);
                // The text branch compares against StdAnswerText after the same normalisation as
                // the examinee answer.
                var STDSrc = StringUtils.FormatString(operParam, stdAnswer.StdAnswerText);
                bool bRes = false;
                if (operParam.ValueType == (int)EnumValueType.字符串)
                {
                    if (operParam.OperType == (int)EnmOperType.等于)
                    {
                        bRes = STDSrc.Equals(KSSrc);
                    }
                    else if (operParam.OperType == (int)EnmOperType.不等于)
                    {
                        bRes = !STDSrc.Equals(KSSrc);
                    }
                    else if (operParam.OperType == (int)EnmOperType.包含)
                    {
                        bRes = KSSrc.Contains(STDSrc);
                    }
                    else if (operParam.OperType == (int)EnmOperType.不包含)
                    {
                        bRes = !KSSrc.Contains(STDSrc);
                    }
                    else
                    {
                        Result = "操作符与对比的数据类型不匹配";
                    }
                }
                else if (operParam.ValueType == (int)EnumValueType.整数)
                {
                    // 介于 treats the standard text as a range parsed by BetweenValue. A parse
                    // failure puts BetweenValue's own message into Result.
                    if (operParam.OperType == (int)EnmOperType.介于)
                    {
                        int ksintOut = 0;
                        if (!int.TryParse(KSSrc, out ksintOut))
                        {
                            Result = "考生答案不是合法的整数类型。";
                        }
                        else
                        {
                            BetweenValue beVal = new BetweenValue();
                            string strMsg = string.Empty;
                            if (!beVal.ParseValue(STDSrc, out strMsg))
                            {
                                Result = strMsg;
                            }
                            else
                            {
                                // The range is half-open: with Begin 1 and End 5, the value 1
                                // passes and 5 fails.
                                bRes = ksintOut >= beVal.Begin && ksintOut < beVal.End;
                            }
                        }
                    }
                    else
                    {
                        // Both sides must parse as Int32. A bad standard value also produces the
                        // examinee error message. Operators not listed here leave bRes false with
                        // an empty Result, so the negative GetResultDesc text is used.
                        bool bSrc = int.TryParse(KSSrc, out int _srcInt);
                        bool bDest = int.TryParse(STDSrc, out int _destInt);
                        if (bSrc && bDest)
                        {
                            if (operParam.OperType == (int)EnmOperType.等于)
                            {
                                bRes = _srcInt == _destInt;
                            }
                            else if (operParam.OperType == (int)EnmOperType.大于)
                            {
                                bRes = _srcInt > _destInt;
                            }
                            else if (operParam.OperType == (int)EnmOperType.大于等于)
                            {
                                bRes = _srcInt >= _destInt;
                            }
                            else if (operParam.OperType == (int)EnmOperType.小于)
                            {
                                bRes = _srcInt < _destInt;
                            }
                            else if (operParam.OperType == (int)EnmOperType.小于等于)
                            {
                                bRes = _srcInt <= _destInt;
                            }
                            else if (operParam.OperType == (int)EnmOperType.不等于)
                            {
                                bRes = _srcInt != _destInt;
                            }
                        }
                        else
                        {
                            Result = "考生答案不是合法的整数类型";
                        }
                    }
                }
                else if (operParam.ValueType == (int)EnumValueType.数值)
                {
                    // The decimal range check uses the same half-open [Begin, End) rule as the
                    // integer case.
                    if (operParam.OperType == (int)EnmOperType.介于)
                    {
                        double ksintOut = 0;
                        if (!double.TryParse(KSSrc, out ksintOut))
                        {
                            Result = "考生答案不是合法的数值类型。";
                        }
                        else
                        {
                            BetweenValue beVal = new BetweenValue();
                            string strMsg = string.Empty;
                            if (!beVal.ParseValue(STDSrc, out strMsg))
                            {
                                Result = strMsg;
                            }
                            else
                            {
                                bRes = ksintOut >= beVal.Begin && ksintOut < beVal.End;
                            }
                        }
                    }
                    else
                    {
                        bool bSrc = double.TryParse(KSSrc, out double _srcInt);
                        bool bDest = double.TryParse(STDSrc, out double _destInt);
                        if (bSrc && bDest)
                        {
                            if (operParam.OperType == (int)EnmOperType.等于)
                            {
                                // Equality and inequality use the 0.01 absolute tolerance, while
                                // the ordering operators compare exactly. So 1.005 equals 1.01,
                                // yet 1.005 < 1.01 is also true.
                                bRes = Math.Abs(_srcInt - _destInt) <= 0.01;
                            }
                            else if (operParam.OperType == (int)EnmOperType.大于)
                            {
                                bRes = _srcInt > _destInt;
                            }
                            else if (operParam.OperType == (int)EnmOperType.大于等于)
                            {
                                bRes = _srcInt >= _destInt;
                            }
                            else if (operParam.OperType == (int)EnmOperType.小于)
                            {
                                bRes = _srcInt < _destInt;
                            }
                            else if (operParam.OperType == (int)EnmOperType.小于等于)
                            {
                                bRes = _srcInt <= _destInt;
                            }
                            else if (operParam.OperType == (int)EnmOperType.不等于)
                            {
                                bRes = Math.Abs(_srcInt - _destInt) > 0.01;
                            }
                        }
                        else
                        {
                            Result = "考生答案不是合法的数值类型。";
                        }
                    }
                }
                else if (operParam.ValueType == (int)EnumValueType.Bool)
                {
                    // bool.TryParse ignores case and surrounding whitespace, so lower-cased "true"
                    // from FormatString still parses, but "1" or "0" do not.
                    bool bSrc = bool.TryParse(KSSrc, out bool _srcInt);
                    bool bDest = bool.TryParse(STDSrc, out bool _destInt);
                    if (bSrc && bDest)
                    {
                        if (operParam.OperType == (int)EnmOperType.等于)
                        {
                            bRes = _srcInt == _destInt;
                        }
                        else if (operParam.OperType == (int)EnmOperType.不等于)
                        {
                            bRes = _srcInt != _destInt;
                        }
                    }
                    else
                    {
                        Result = "考生答案不是合法的bool类型。";
                    }
                }
                else
                {
                    // A ValueType outside the four handled kinds returns false with this message.
                    Result = "未知的数据类型";
                }
                if (string.IsNullOrEmpty(Result))
                {
                    Result = GetResultDesc(operParam.OperType, bRes);
                }
                return bRes;
            }
        }


        /// <summary>
        /// Maps an operator and its outcome to a Chinese description. An operator not listed
        /// returns an empty string, which leaves Result empty in the callers.
        /// </summary>
        private static string GetResultDesc(int operType, bool Res)
        {
            string str = "";
            if (operType == (int)EnmOperType.等于)
            {
                if (Res)
                {
                    str = "考生答案等于标准答案";
                }
                else
                {
                    str = "考生答案不等于标准答案";
                }
            }
            else if (operType == (int)EnmOperType.大于)
            {
                if (Res)
                {
                    str = "考生答案大于标准答案";
                }
                else
                {
                    str = "考生答案小于等于标准答案";
                }
            }
            else if (operType == (int)EnmOperType.大于等于)
            {
                if (Res)
                {
                    str = "考生答案大于等于标准答案";
                }
                else
                {
                    str = "考生答案小于标准答案";
                }
            }
            else if (operType == (int)EnmOperType.小于)
            {
                if (Res)
                {
                    str = "考生答案小于标准答案";
                }
                else
                {
                    str = "考生答案大于等于标准答案";
                }
            }
            else if (operType == (int)EnmOperType.小于等于)
            {
                if (Res)
                {
                    str = "考生答案小于等于标准答案";
                }
                else
                {
                    str = "考生答案大于标准答案";
                }
            }
            else if (operType == (int)EnmOperType.不等于)
            {
                if (Res)
                {
                    str = "考生答案不等于标准答案";
                }
                else
                {
                    str = "考生答案等于标准答案";
                }
            }
            else if (operType == (int)EnmOperType.包含)
            {
                if (Res)
                {
                    str = "标准答案包含考生答案";
                }
                else
                {
                    str = "标准答案不包含考生答案";
                }
            }
            else if (operType == (int)EnmOperType.不包含)
            {
                if (Res)
                {
                    str = "标准答案不包含考生答案";
                }
                else
                {
                    str = "标准答案包含考生答案";
                }
            }
            else if (operType == (int)EnmOperType.介于)
            {
                if (Res)
                {
                    str = "考生答案介于标准答案";
                }
                else
                {
                    str = "考生答案不介于标准答案";
                }
            }
            else if (operType == (int)EnmOperType.集合相等)
            {
                if (Res)
                {
                    str = "考生答案集合相等标准答案集合";
                }
                else
                {
                    str = "考生答案集合不相等标准答案集合";
                }
            }
            return str;
        }

        /// <summary>
        /// Returns the operator's name, or "未知" for any code not listed. 集合相等, which GetResultDesc
        /// handles, falls into that default.
        /// </summary>
        public static string GetOperDesc(int operType)
        {
            string strDesc = "未知";
            string str = "";
            if (operType == (int)EnmOperType.等于)
            {
                str += "等于";
            }
            else if (operType == (int)EnmOperType.大于)
            {
                str += "大于";
            }
            else if (operType == (int)EnmOperType.大于等于)
            {
                str += "大于等于";
            }
            else if (operType == (int)EnmOperType.小于)
            {
                str += "小于";
            }
            else if (operType == (int)EnmOperType.小于等于)
            {
                str += "小于等于";
            }
            else if (operType == (int)EnmOperType.不等于)
            {
                str += "不等于";
            }
            else if (operType == (int)EnmOperType.包含)
            {
                str += "包含";
            }
            else if (operType == (int)EnmOperType.不包含)
            {
                str += "不包含";
            }
            else if (operType == (int)EnmOperType.介于)
            {
                str += "介于";
            }
            else
            {
                str += strDesc;
            }
            return str;
        }

        /// <summary>
        /// Only 等于 is supported: the counts must match first, then the formatted lists are compared
        /// as multisets, so order is ignored but duplicates count. Result is set to the mismatch
        /// message whichever way the comparison goes.
        /// </summary>
        public static bool IsEqualStdAnswerLst(OperatorParam operParam, List<string> ksAnsLst, StdAnswer stdAnswer, ref string Result)
        {
            Result = "";
            string strKsDesc = StringUtils.GetOperDesc(operParam.OperType);
            if (stdAnswer == null)
            {
                Result = "标准答案类型未定义，判定正确！";
                return true;
            }
            else if (operParam.OperType == (int)EnmOperType.等于)
            {
                if (stdAnswer.StdAnswerLst.Count != ksAnsLst.Count)
                {
                    Result = "考生答案集合数量和标准答案集合数量不一致";
                    return false;
                }

                var res = StringUtils.IsEqualsOfList(StringUtils.FormatListItem(operParam, stdAnswer.StdAnswerLst), StringUtils.FormatListItem(operParam, ksAnsLst));
                Result = "考生答案集合中的内容与标准答案集合中内容存在全部或部分不匹配";
                return res;
            }
            else
            {
                Result = "未知的标准答案类型。";
                return false;
            }
        }

        /// <summary>
        /// Counts the items of list1, then decrements a count for each item of list2. An unseen
        /// item ends the check early, and any count left non-zero means a surplus or a shortfall.
        /// For example, [a,b] against [a,a] leaves a at -1 and b at 1, so the result is false. A
        /// null item throws, because Dictionary rejects null keys.
        /// </summary>
        public static bool IsEqualsOfList<T>(IEnumerable<T> list1, IEnumerable<T> list2)
        {
            Dictionary<T, int> dir = new Dictionary<T, int>();
            foreach (var vk in list1)
            {
                if (dir.ContainsKey(vk))
                {
                    dir[vk] = dir[vk] + 1;
                }
                else
                {
                    dir.Add(vk, 1);
                }
            }

            foreach (var vk in list2)
            {
                if (!dir.ContainsKey(vk))
                {
                    return false;
                }
                dir[vk] = dir[vk] - 1;
            }
            return dir.Values.All(c => c == 0);
        }

        /// <summary>
        /// 格式化列表
        /// </summary>
        /// <param name="operParam"></param>
        /// <param name="srcLst"></param>
        /// <returns></returns>
        private static List<string> FormatListItem(OperatorParam operParam, List<string> srcLst)
        {
            // Order and count are kept, so IsEqualsOfList sees exactly one formatted value per
            // source item.
            List<string> tempLst = new List<string>();
            foreach (var item in srcLst)
            {
                tempLst.Add(FormatString(operParam, item));
            }
            return tempLst;
        }

        /// <summary>
        /// 包含搜索
        /// </summary>
        /// <param name="strSrc"></param>
        /// <param name="strDest"></param>
        /// <returns></returns>
        public static bool IsContainsString(string strSrc, string strDest)
        {
            // An empty source never contains anything, even an empty target. Once the source is
            // known to be non-empty, an empty target always counts as contained.
            if (string.IsNullOrEmpty(strSrc))
            {
                return false;
            }

            if (string.IsNullOrEmpty(strDest))
            {
                return true;
            }

            // Only spaces are removed before an ordinal, case-sensitive containment test. For
            // example, "a b c" contains "bc".
            strSrc = strSrc.Replace(" ", "");
            strDest = strDest.Replace(" ", "");
            return strSrc.Contains(strDest);
        }
    }
}
