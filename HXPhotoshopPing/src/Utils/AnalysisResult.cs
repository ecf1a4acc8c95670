/*
 * Turns the result text written back by PSTEST into a ResultInfo tree and reports errors by
 * checking that tree against the agreement clauses. Analysis runs when Data is set; it strips the
 * outer "#[" and "]#" and splits entries on "]#[". Each entry has three ';'-separated fields and
 * is attached under the nearest earlier node whose key equals its relative key. Reading MsgInfo
 * walks the leaves and looks up each one in the agreement with GetLastPingInfo to decide whether
 * to number it as an error.
 */
using System;
using System.Collections.Generic;
using HXPhotoshopPing.Entity;

namespace HXPhotoshopPing.Utils
{
    /// <summary>
    /// 分析评分结果
    /// </summary>
    class AnalysisResult
    {
        /// <summary>
        /// Running error number, shared between recursive GenerateMsgInfo calls and reset on each
        /// MsgInfo read.
        /// </summary>
        private int _intIndex = 0;
        private string _Data = "";
        private ResultInfo _ResultInfo = null;
        /// <summary>
        /// Top-level agreement clauses; Ping passes the root clause's children.
        /// </summary>
        private List<PingInfo> _PingInfos = new List<PingInfo>();
        private string _MsgInfo = "";

        public AnalysisResult()
        { }

        public AnalysisResult(string data, List<PingInfo> pingInfos) 
        {
            _Data = data;
            _PingInfos = pingInfos;
            Analysis();
        }

        /// <summary>
        /// 分析内容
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
        /// 解析结果实体
        /// </summary>
        public ResultInfo ResultInfo
        {
            get { return _ResultInfo; }
        }

        /// <summary>
        /// 评分约定实体转换
        /// </summary>
        public List<PingInfo> PingInfos
        {
            set { _PingInfos = value; }
        }

        /// <summary>
        /// 评分错误消息
        /// </summary>
        public string MsgInfo
        {
            get
            {
                // The message is rebuilt on every read, so numbering starts again at 1 each time.
                _intIndex = 0; _MsgInfo = "";
                GenerateMsgInfo(_ResultInfo); return _MsgInfo;
            }
        }

        /// <summary>
        /// 分析评分结果
        /// </summary>
        private void Analysis()
        {
            try
            {
                //如果内容为空，直接返回空结果
                if (_Data.Length < 5)
                {
                    // Text shorter than five characters yields no tree, and MsgInfo is then empty.
                    _ResultInfo = null; return;
                }
                
                // Strips any run of leading '#'/'[' and trailing ']'/'#', so "#[a]#[b]#" becomes
                // "a]#[b".
                string strData = _Data.TrimStart(new char[] { '#','[' }).TrimEnd(new char[] { ']', '#' }); 
                _ResultInfo = new ResultInfo();

                _ResultInfo.ERelative = "";
                // A synthetic root; entries whose relative key is "root" attach directly under it.
                _ResultInfo.EKey = "root";
                _ResultInfo.EText = "";
                RecursiveProcess(ref strData, _ResultInfo);
                // If no entry could be attached, the result is treated as empty.
                if (_ResultInfo.Sub.Count == 0) _ResultInfo = null;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 递归解析评分结果条目，并挂接到对应的上级节点
        /// </summary>
        /// <param name="data">剩余的评分结果内容</param>
        /// <param name="parent">上一个解析的节点</param>
        private void RecursiveProcess(ref string data, ResultInfo parent)
        {
            ResultInfo item = null;
            string str = "";
            // Each call consumes one entry up to the next "]#[" separator and then recurses for
            // the rest, so recursion depth equals the number of entries.
            int intIndex = data.IndexOf("]#[");

            //检查是否为最后一次数据分析
            if (intIndex > -1) 
            { 
                str = data.Substring(0, intIndex).Trim(); 
                data = data.Substring(intIndex + 3).Trim(); 
            }
            else { str = data; data = ""; }

            string[] keys = str.Split(new char[] { ';' });
            // Parsing stops at the first entry that does not split into exactly three fields, for
            // example one whose text contains ';', and later entries are ignored.
            if (keys.Length == 3)
            {
                item = new ResultInfo();
                foreach (string key in keys)
                {
                    // Field names are matched case-insensitively by prefix and may appear in any
                    // order.
                    if (key.Substring(0, 5).ToLower() == "ekey=") item.EKey = key.Substring(5);
                    else if (key.Substring(0, 6).ToLower() == "etext=") item.EText = key.Substring(6);
                    else if (key.Substring(0, 10).ToLower() == "erelative=") item.ERelative = key.Substring(10);
                }

                // Starting from the previous entry, walks up through its ancestors until a key
                // equals this entry's relative key, which is a case-sensitive comparison.
                while (true)
                {
                    if (parent.EKey == item.ERelative)
                    {
                        item.Parent = parent; 
                        parent.Sub.Add(item);
                        break;
                    }

                    // If no ancestor matches, the entry is left unattached but still becomes the
                    // starting point for the next entry.
                    if (parent.Parent != null) parent = parent.Parent;
                    else break;
                }
                RecursiveProcess(ref data, item);
            }
        }

        /// <summary>
        /// 生成评分错误消息
        /// </summary>
        /// <param name="result">评分结果节点</param>
        private void GenerateMsgInfo(ResultInfo result)
        {
            if (result == null) return;

            foreach (ResultInfo item in result.Sub)
            {
                // Only leaves are checked; nodes with children are just descended into.
                if (item.Sub.Count > 0)
                {
                    GenerateMsgInfo(item);
                }
                else
                {
                    // Looks for the leaf's key anywhere in the agreement tree to decide whether
                    // this leaf counts as an error.
                    int isFlag = GetLastPingInfo(_PingInfos, item);
                    //检查最后一级的评分条款是否存在
                    if (isFlag == 2)
                    {
                        // A leaf whose matching clause has no sub-clauses is always numbered as an
                        // error.
                        _intIndex = _intIndex + 1;
                        // Under a shadow, glow or bevel effect node, the parent's text is shown in
                        // brackets before the leaf text so the effect it belongs to is clear.
                        if (item.Parent != null && (item.Parent.EKey.Equals("DropShadow", StringComparison.OrdinalIgnoreCase) || item.Parent.EKey.Equals("InnerShadow", StringComparison.OrdinalIgnoreCase) || item.Parent.EKey.Equals("OuterGlow", StringComparison.OrdinalIgnoreCase) || item.Parent.EKey.Equals("InnerGlow", StringComparison.OrdinalIgnoreCase) || item.Parent.EKey.Equals("Bevel", StringComparison.OrdinalIgnoreCase)))
                        {
                            _MsgInfo += string.Format("错误{0}：【{2}】{1}\r\n", _intIndex, item.EText, item.Parent.EText);
                        }
                        else
                        {
                            _MsgInfo += string.Format("错误{0}：{1}\r\n", _intIndex, item.EText);
                        }                        
                    }
                    //未执行最后一级的评分条款
                    else if(isFlag == 0)
                    {
                        //不对添加的阴影或光效
                        if (item.Parent != null && (item.Parent.EKey.Equals("DropShadow", StringComparison.OrdinalIgnoreCase) || item.Parent.EKey.Equals("InnerShadow", StringComparison.OrdinalIgnoreCase) || item.Parent.EKey.Equals("OuterGlow", StringComparison.OrdinalIgnoreCase) || item.Parent.EKey.Equals("InnerGlow", StringComparison.OrdinalIgnoreCase) || item.Parent.EKey.Equals("Bevel", StringComparison.OrdinalIgnoreCase)))
                        {
                            // A leaf with no matching clause is reported only under an effect
                            // node; elsewhere it is ignored, and so is a matched clause that still
                            // has sub-clauses.
                            _intIndex = _intIndex + 1;
                            _MsgInfo += string.Format("错误{0}：【{2}】{1}\r\n", _intIndex, item.EText, item.Parent.EText);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取评分约定最后一层的条款内容
        /// </summary>
        /// <param name="pingInfos">评分约定条款</param>
        /// <param name="resultInfo">条款节点</param>
        /// <returns>0:未发现；1:发现；2：发现，而且没有下一级条款</returns>
        private int GetLastPingInfo(List<PingInfo> pingInfos, ResultInfo resultInfo)
        {
            // Depth-first search in list order where the first match wins; the key comparison
            // ignores case.
            int intFlag = 0;
            foreach (PingInfo item in pingInfos)
            {
                if (item.PingKey.ToLower() == resultInfo.EKey.ToLower())
                {
                    intFlag = 1;
                    // 2 means the matching clause is a leaf of the agreement, 1 means it still has
                    // sub-clauses.
                    if (item.Sub.Count == 0) intFlag = 2;
                    break;
                }
                else if (item.Sub.Count > 0)
                {
                    // A hit in a subtree stops the scan; a miss (0) continues with the next
                    // sibling.
                    intFlag = GetLastPingInfo(item.Sub, resultInfo);
                    if (intFlag > 0) break;
                }
            }
            return intFlag;
        }
    }
}
