/*
 * Parses the grading agreement text into a PingInfo tree and adds up its clause scores. Parsing
 * runs eagerly whenever Data is set, either through the constructor or the setter.
 * RecursiveProcess consumes the text line by line, and each "<<" ... ">>" block becomes the
 * children of the clause before it. The first top-level clause becomes PingInfo, and Ping uses
 * TotalScore as the divisor when rescaling.
 */
using System;
using System.Collections.Generic;
using HXPhotoshopPing.Entity;

namespace HXPhotoshopPing.Utils
{
    /// <summary>
    /// 分析PS评分约定
    /// </summary>
    class AnalysisAnsCont
    {
        private string _Data = "";
        private PingInfo _PingInfo = null;
        /// <summary>
        /// Sum of every clause score found at any depth, reset on each parse.
        /// </summary>
        private float _TotalScore = 0.0f;

        public AnalysisAnsCont()
        { }

        /// <summary>
        /// 分析及解析
        /// </summary>
        /// <param name="data">PS评分约定内容</param>
        public AnalysisAnsCont(string data)
        {
            _Data = data;
            // An agreement with no usable clause makes this throw, so construction itself fails.
            Analysis();
        }

        /// <summary>
        /// 评分约定内容
        /// </summary>
        public string Data
        {
            get { return _Data; }
            set
            {
                _Data = value;
                Analysis();
            }
        }

        /// <summary>
        /// 评分子项列表
        /// </summary>
        public PingInfo PingInfo
        {
            get { return _PingInfo; }
        }

        /// <summary>
        /// 评分总分
        /// </summary>
        public float TotalScore
        {
            get { return _TotalScore; }
        }

        /// <summary>
        /// 分析评分约定内容
        /// </summary>
        private void Analysis()
        {
            try
            {
                string strData = _Data; 
                // Reset so that setting Data a second time does not add to the previous total.
                _TotalScore = 0.0f;

                // strData is consumed by reference as parsing advances, leaving _Data intact.
                List<PingInfo> pingInfos = RecursiveProcess(ref strData);
                if (pingInfos.Count == 0) throw new Exception("评分约定不合法");
                // Only the first top-level clause is kept as the root; other top-level clauses
                // still add to the total but are not reachable afterwards.
                _PingInfo = pingInfos[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 逐行递归解析评分约定条款
        /// </summary>
        /// <param name="data">剩余的评分约定内容</param>
        /// <returns>当前层级的评分条款</returns>
        private List<PingInfo> RecursiveProcess(ref string data)
        {
            bool flagData = false;  //判断是否为Content_Data
            List<PingInfo> result = new List<PingInfo>();
            PingInfo item = null;

            // Only text ended by "\r\n" is taken as a line; anything after the last "\r\n" is not
            // parsed.
            int endLine = data.IndexOf("\r\n");
            while (endLine > -1)
            {
                string line = data.Substring(0, endLine).Trim();
                // Trimming the remainder also skips blank lines before the next clause.
                data = data.Substring(endLine + 2).Trim();

                //嵌套开始
                if (line == "<<")
                {
                    // The child call consumes data up to and including the matching ">>", so this
                    // level resumes right after the block; the children are attached to the most
                    // recent clause.
                    List<PingInfo> pingInfo = RecursiveProcess(ref data);
                    foreach (PingInfo p in pingInfo) { item.Sub.Add(p); }
                }
                //嵌套结束
                else if (line == ">>")
                {
                    break;
                }
                else
                {
                    // Tokens are split on single spaces; a line with one token, such as a bare
                    // keyword, adds no clause.
                    string[] keys = line.Split(' ');
                    //必须包含评分条款
                    if (keys.Length > 1)
                    {
                        item = new PingInfo();
                        //属性名称
                        item.PingKey = keys[0].Substring(1).Trim();

                        //有分值？
                        if (keys.Length == 3)
                        {
                            // Three tokens carry a value and a score; for "/Text (Hello 2)" the
                            // value drops the first character of "(Hello" to give "Hello", the
                            // score drops the last character of "2)" to give 2, and the total
                            // grows by 2.
                            item.PingValue = keys[1].Substring(1);
                            item.PingScore = Convert.ToSingle(keys[2].Substring(0, keys[2].Length - 1));                            
                            _TotalScore += item.PingScore;
                        }
                        //以_Data结尾的数据，第一次出现的子项，即内容或数据
                        else if (keys[0].EndsWith("_data", StringComparison.OrdinalIgnoreCase))
                        {
                            // The flag makes the next two-token line read its second token as a
                            // score instead of a value.
                            flagData = true;
                            item.PingValue = keys[1].Trim();                            
                        }
                        //如果是Content_Data，即内容或数据
                        else if (flagData)
                        {
                            //分值
                            item.PingScore = Convert.ToSingle(keys[1]);
                            _TotalScore += item.PingScore;
                            // Cleared so that only the first line after a "_data" line is treated
                            // as a score.
                            flagData = false;
                        }
                        //属性值
                        else
                        {
                            item.PingValue = keys[1].Trim();
                        }

                        result.Add(item);
                    }                  
                }
                endLine = data.IndexOf("\r\n");
            }
            return result;
        }

    }
}
