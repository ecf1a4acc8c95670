using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenvoVia
{
    /// <summary>
    /// 共通工具类
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// 删除下表并返回删除的
        /// </summary>
        /// <param name="sourceStr">源字符串(等分比)</param>
        /// <param name="delIndex">指定位置删除之</param>
        /// <returns>返回字符串</returns>
        public static string GetDelStr(string sourceStr, int delIndex)
        {
            if (sourceStr == null)
            {
                return string.Empty;
            }
            sourceStr = sourceStr.Trim();
            string[] targetStrAry = sourceStr.Split(':');
            if (targetStrAry.Length != 2)
            {
                return sourceStr;
            }
            string[] delStrAry = targetStrAry[0].Split('_');
            if (delStrAry.Length != 2)
            {
                return sourceStr;
            }
            // delIndex must be 0 or 1. Any other value throws IndexOutOfRangeException.
            string delStr = delStrAry[delIndex];
            return targetStrAry[1].Replace(delStr, "");
        }
        /// <summary>
        /// 欧氏距离
        /// </summary>
        /// <returns></returns>
        public static double EDistance(string targetStr1, string targetStr2, int distance)
        {
            if (string.IsNullOrEmpty(targetStr1) && string.IsNullOrEmpty(targetStr2))
            {
                return 0;
            }
            if (string.IsNullOrEmpty(targetStr1))
            {
                // When one side is empty, the result is the length of the other side.
                return targetStr2.Length;
            }
            if (string.IsNullOrEmpty(targetStr2))
            {
                return targetStr1.Length;
            }

            if (targetStr1.Length > targetStr2.Length)
                targetStr1 = targetStr1.Substring(0, targetStr2.Length);
            int rst = 0;
            for (int i = 0; i < targetStr1.Length; ++i)
            {
                rst += Math.Abs(targetStr1[i] - targetStr2[i]);
            }
            return rst;
        }
        /// <summary>
        /// 冒号分割的等分比字符串中的邻近点 
        /// </summary>
        /// <param name="targetStr">等分比字符串(形如 12_13::121_232)</param>
        /// <param name="intervalNum">等分区间数目</param>
        /// <param name="clickPoint">点击坐标</param>
        /// <returns>返回新的冒号分割的字符串</returns>
        public static string GetNearColonStr(string targetStr, int intervalNum, string clickPoint)
        {
            var pointAryStr = clickPoint.Split(',');
            // Empty input, intervalNum below 2, or a click point that is not "x,y" returns the
            // input unchanged.
            if (null == targetStr || targetStr.Length == 0 ||
               (intervalNum < 2) || (pointAryStr.Length != 2))
                return targetStr;

            //单个热区字符串数组
            var partSPlot = new char[] { '^' };
            double pointX = Convert.ToDouble(pointAryStr[0]),
                   pointY = Convert.ToDouble(pointAryStr[1]);
            var unitNum = intervalNum - 1;
            //等分比字符串中的临界点数
            var critIntervarNum = (int)Math.Floor(Math.Sqrt(unitNum));
            var partAry = targetStr.Split(partSPlot);
            var rstBuf = new System.Text.StringBuilder();
            for (int ii = 0; ii < partAry.Length; ++ii)
            {
                string partStr = partAry[ii];
                if (string.IsNullOrEmpty(partStr))
                    continue;
                //分割成点子集
                var partInterval = partStr.Split(':');
                for (int jj = 0; jj < partInterval.Length; ++jj)
                {
                    var partPoint = partInterval[jj].Split('_');
                    // Pieces that are not "x_y" pairs are always kept, followed by '^'.
                    if (2 != partPoint.Length)
                    {
                        rstBuf.Append(partInterval[jj].Replace(":", string.Empty));
                        rstBuf.Append(partSPlot[0]);
                        continue;
                    }
                    double x = Convert.ToDouble(partPoint[0]),
                           y = Convert.ToDouble(partPoint[1]);
                    //计算横纵坐标最近的x个点
                    double xCrit = Math.Abs(pointX - x);
                    double yCrit = Math.Abs(pointY - y);
                    // The distances are truncated to integers before the comparison, so a distance
                    // of 3.9 still counts as 3.
                    if (!(((int)xCrit) <= critIntervarNum && ((int)yCrit) <= critIntervarNum))
                        continue;
                    rstBuf.Append(partInterval[jj].Replace(":", string.Empty));
                    rstBuf.Append(partSPlot[0]);
                }
            }

            // Each kept piece is followed by '^', so a non-empty result ends with '^'.
            return rstBuf.ToString();
        }

        /// <summary>
        /// Returns the entries from the first one equal to beginFlag up to, but not including, the
        /// entry equal to endFlag. Comparisons ignore case and later begin/end pairs are collected
        /// too. Entries are joined with CRLF. Returns null for an empty list or an empty flag.
        /// </summary>
        public static string SubTextByFlag(List<string> srcTextLst, string beginFlag, string endFlag)
        {
            if (srcTextLst == null || srcTextLst.Count == 0)
                return null;
            if (string.IsNullOrEmpty(beginFlag) || string.IsNullOrEmpty(endFlag))
                return null;
            // The filter keeps state across entries, so the query is valid only for the single
            // pass made by string.Join.
            var foundFlag = false;
            var rstRegex = srcTextLst.Where(editText =>
            {
                if (!foundFlag)
                {
                    if (editText.Equals(beginFlag, StringComparison.OrdinalIgnoreCase))
                        foundFlag = true;
                }
                else
                {
                    if (editText.Equals(endFlag, StringComparison.OrdinalIgnoreCase))
                        foundFlag = false;
                }
                return foundFlag;
            });
            // When beginFlag never matches, the result is an empty string, not null.
            return string.Join("\r\n", rstRegex);
        }

        // The answer comparers are DalmeNo's (DalmeNo.Utils.StringUtils); these hand the Access
        // grader's rule objects on to them.
        internal static bool IsEqualStdAnswer(ParseParam.OperatorParam operParam, string ksAnswer, ParseParam.StdAnswer stdAnswer, ref string Result)
        {
            return DalmeNo.Utils.StringUtils.IsEqualStdAnswer(ToDalmeNo(operParam), ksAnswer, ToDalmeNo(stdAnswer), ref Result);
        }

        internal static bool IsEqualStdAnswerLst(ParseParam.OperatorParam operParam, List<string> ksAnsLst, ParseParam.StdAnswer stdAnswer, ref string Result)
        {
            return DalmeNo.Utils.StringUtils.IsEqualStdAnswerLst(ToDalmeNo(operParam), ksAnsLst, ToDalmeNo(stdAnswer), ref Result);
        }

        public static string GetOperDesc(int operType)
        {
            return DalmeNo.Utils.StringUtils.GetOperDesc(operType);
        }

        private static DalmeNo.ParseParam.OperatorParam ToDalmeNo(ParseParam.OperatorParam op)
        {
            return new DalmeNo.ParseParam.OperatorParam
            {
                CaseSensitive = op.CaseSensitive,
                IgnoreAllBlanks = op.IgnoreAllBlanks,
                IgnorePunctuations = op.IgnorePunctuations,
                IgnoreQuotesCase = op.IgnoreQuotesCase,
                IgnorePuncStrings = op.IgnorePuncStrings,
                IgnorePuncWordStrings = op.IgnorePuncWordStrings,
                ValueType = op.ValueType,
                OperType = op.OperType,
                IsTrueOrFalseToInt = op.IsTrueOrFalseToInt
            };
        }

        private static DalmeNo.ParseParam.StdAnswer ToDalmeNo(ParseParam.StdAnswer std)
        {
            if (std == null) return null;
            return new DalmeNo.ParseParam.StdAnswer
            {
                AnsType = std.AnsType,
                StdAnswerText = std.StdAnswerText,
                StdAnswerValueDesc = std.StdAnswerValueDesc,
                StdAnswerLst = std.StdAnswerLst
            };
        }
    }
    
}
