/*
 * Grades a WPS Writer document-operation question. Ping parses the answer-key XML through
 * ReadXMLAnsCont, GetMarkRuleGroup and GetMarkRule into file groups of score points, each holding
 * a tree of And/Or mark rules, then opens each candidate file through WPS COM and checks every
 * score point against it. Leaf rules go through GetScore, which asks the rule's FindParams object
 * for the candidate's value and compares it with the standard answer; nested groups are walked
 * recursively by PingMarkRule. Each check appends its details to ArrayLists that ReplaceMessage
 * later turns into text. Callers set TestPath, AnsCont, GetTotalScore and AllGM before Ping, then
 * read its float result with ShowErr, GradingMessage and PingInfo; the WPS application lives in a
 * field from a group's document opening until CloseApp in that group's finally block.
 */
extern alias Wps;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using System.Text;
using Word = Wps::Word;
using MinoNex.Com;
using MinoNex.ParseParam;
using MinoNex.Utils;

namespace MinoNex
{
    /// <summary>
    /// 文档操作题评分类。
    /// </summary>
    public class KSWpsPing
    {
        /// <summary>
        /// 考生答案程序保存路径。
        /// </summary>
        private string m_TestPath = "";

        /// <summary>
        /// 该题型获得的总分数量。
        /// </summary>
        private float m_GetTotalScore = 0f;

        /// <summary>
        /// 系统评分日志提示错误的信息。
        /// </summary>
        private string m_ShowErr = "";

        /// <summary>
        /// 评分规则描述信息。
        /// </summary>
        private string m_GradingMessage = "";

        /// <summary>
        /// 标准答案XML。
        /// </summary>
        private string m_AnsCont = "";

        /// <summary>
        /// 详情评分明细码。
        /// </summary>
        private ArrayList m_PingInfo = null;

        /// <summary>
        /// 显示所有和详细评分明细码。
        /// </summary>
        private bool m_AllGM = false;

        /// <summary>
        /// 考生答案程序保存路径。
        /// </summary>
        public string TestPath
        {
            set
            {
                // Ping appends a trailing backslash to this value when it is missing and stores
                // the result back here, so the field can differ from what was set.
                m_TestPath = value;
            }
        }

        /// <summary>
        /// 该题型获得的总分数量。
        /// </summary>
        public float GetTotalScore
        {
            set
            {
                // The total that all score points share: each point gets its weight divided by the
                // sum of all weights, times this value, so full marks on every point add up to
                // exactly this total.
                m_GetTotalScore = value;
            }
        }

        /// <summary>
        /// 标准答案XML。
        /// </summary>
        public string AnsCont
        {
            set
            {
                // Expected to be XML with a QuestItem root and no XML declaration of its own,
                // because ReadXMLAnsCont prepends one; it is parsed again on every Ping call.
                m_AnsCont = value;
            }
        }

        /// <summary>
        /// 系统评分日志提示错误的信息。
        /// </summary>
        public string ShowErr
        {
            get
            {
                // Cleared at the start of each Ping and then extended with one line per failed
                // group or score point, numbered by group and by point within the group.
                return m_ShowErr;
            }
        }

        /// <summary>
        /// 评分规则描述信息。
        /// </summary>
        public string GradingMessage
        {
            get
            {
                // Cleared at the start of each Ping and filled from PingInfo by ReplaceMessage
                // only when grading gets past parsing.
                return m_GradingMessage;
            }
        }

        /// <summary>
        /// 显示所有和详细评分明细码。
        /// </summary>
        public bool AllGM
        {
            set
            {
                // When true, ReplaceMessage lists every score point and every rule field; when
                // false, it lists only points that lost marks and, inside them, only the leaf
                // rules that failed.
                m_AllGM = value;
            }
        }

        /// <summary>
        /// 详情评分明细码。
        /// </summary>
        public ArrayList PingInfo
        {
            get
            {
                // One ArrayList per file group: [0] file name, [1] "Com" or "OpenXML", then one
                // five-item list per score point (name, full marks, earned marks, description,
                // rule details), or a single error string when the group failed before its points.
                // It stays null if parsing fails before grading starts.
                return m_PingInfo;
            }
        }

        /// <summary>
        /// 该方法进行评分处理。
        /// </summary>
        public float Ping()
        {
            // Marks are summed as decimal and converted to float only when returned.
            decimal decAll = 0;//定义评分的总分。
            //是否有文件组评分发生异常
            bool bGroupErr = false;
            // Both outputs are reset here so results from an earlier call on the same instance do
            // not carry over.
            m_ShowErr = "";
            m_GradingMessage = "";
            try
            {
                //判断文件夹是否存在。
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    // A missing folder returns 0 with a message, while parse failures below return
                    // -1.
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(decAll);
                }

                //判断最后是否结尾是“\”。
                if (!m_TestPath.EndsWith(@"\")) { m_TestPath = m_TestPath + @"\"; }

                // A null result means ReadXMLAnsCont has already written the reason into
                // m_ShowErr.
                List<ScorePointGroup> lstSPG = ReadXMLAnsCont(m_AnsCont);//解析规则。
                //判断是否有规则。
                if (lstSPG == null) { return -1; }
                if (lstSPG.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                // The weight sum is taken over all groups before any grading, because each point's
                // share needs the total. Example: two points weighing 2 and 3 with GetTotalScore
                // 10 give a sum of 5, so they are worth 4 and 6.
                decimal decWeight = 0;//定义分数权重和。
                //计算权重和。
                foreach (ScorePointGroup scorePointGroup in lstSPG)
                {
                    foreach (ScorePointDefine scorePointDefine in scorePointGroup.ScorePointDefineLst)
                    {
                        // GetTotalWeight uses the same choice of full score as the grading below
                        // (single child, And group score, or Or maximum), so the shares add up to
                        // the total.
                        decWeight = decWeight + GetTotalWeight(scorePointDefine.MarkRule);//计算权重和。
                    }
                }
                
                // A new list for each call; every group adds exactly one entry in its finally
                // block, even when it fails.
                m_PingInfo = new ArrayList();
                int intScorePointGroupNum = 0;//判断是第几组。
                //循环评分点分组。
                foreach (ScorePointGroup scorePointGroup in lstSPG)
                {
                    string strFile = "";//考生操作文档的路径。
                    intScorePointGroupNum++;
                    // Layout: [0] file name, [1] parse label, then score-point entries appended in
                    // order, which ReplaceMessage reads starting from index 2.
                    ArrayList alPingMsg = new ArrayList();
                    alPingMsg.Add(scorePointGroup.FileName);//0、评分文件名称。
                    // ParseType 1 is labelled "Com" and every other value "OpenXML"; the label
                    // only appears in the details.
                    string strFileTypeName = scorePointGroup.ParseType == 1 ? "Com" : "OpenXML";
                    alPingMsg.Add(strFileTypeName);//1、解析方式 

                    //解析评分规则。
                    try
                    {
                        // The exact name from the answer key is tried first.
                        strFile = Path.Combine(m_TestPath, scorePointGroup.FileName);
                        //判断文件是否存在。
                        if (string.IsNullOrEmpty(scorePointGroup.FileName) || !File.Exists(strFile))
                        {
                            // Fallback when the exact file is missing. The name is split at its
                            // first dot, so "a.b.docx" gives root "a" and extension ".b.docx".
                            int intExtensionIndex = scorePointGroup.FileName.IndexOf(".");
                            string strFileRoot = scorePointGroup.FileName.Substring(0, intExtensionIndex);
                            string strExtension = scorePointGroup.FileName.Substring(intExtensionIndex);
                            //根据文件匹配方式，打开考生文档。
                            DirectoryInfo fileDir = new DirectoryInfo(m_TestPath);
                            // Example: FileName "report.docx" searches "report*.docx" in the
                            // candidate folder.
                            FileInfo[] files = fileDir.GetFiles(strFileRoot + "*" + strExtension);
                            foreach (FileInfo file in files)
                            {
                                // A listed file matches when its name, with all spaces removed,
                                // equals the expected name or the expected name with the extension
                                // repeated; "report .docx" becomes "report.docx" and matches.
                                if (file.Name.Replace(" ", "").Equals(scorePointGroup.FileName, StringComparison.OrdinalIgnoreCase)
                                        || file.Name.Replace(" ", "").Equals(scorePointGroup.FileName + strExtension, StringComparison.OrdinalIgnoreCase))
                                {
                                    strFile = file.FullName;
                                    break;
                                }
                            }
                            if (!File.Exists(strFile)) 
                            {
                                // With no exact match, the first file the directory listing
                                // returned for the pattern is used; with no file at all, the group
                                // fails.
                                if (files.Length != 0) { strFile = Path.Combine(m_TestPath, files[0].Name); }
                                else
                                { throw new PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", scorePointGroup.FileName)); }
                            }
                        }

                        //判断是文件是否损坏。
                        FileInfo fi = new FileInfo(strFile);
                        // Length is in bytes here, so this test rejects only empty files.
                        double sizeKB = fi.Length;
                        if (sizeKB <= 0.01 ) { throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", scorePointGroup.FileName)); }    
                        //获得文件大小。
                        sizeKB = sizeKB / 1024 / 1024;
                        if (sizeKB > 100) { throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", scorePointGroup.FileName)); }
                        // This starts a new WPS Writer instance and stores it in objAppWps. CloseApp
                        // later quits that instance.
                        object objReferFile = GetOperObjectByType(strFile);

                        // One-based position of the score point inside its group, used only in
                        // messages.
                        int intScorePointDefineNum = 0;
                        //循环约定分组。
                        foreach (ScorePointDefine scorePointDefine in scorePointGroup.ScorePointDefineLst)
                        {
                            intScorePointDefineNum++;
                            ArrayList alMarkRule = new ArrayList();//判断每组约定。
                            // Both stay 0 when an exception occurs before they are set, and the
                            // finally block records them as they are.
                            decimal decFullScore = 0;//该评分点规则的满分。
                            decimal decScore = 0;//评分结果。
                            try
                            {
                                string strGetMsg = "";
                                string strMarkRule = "";

                                MarkRule markRule = scorePointDefine.MarkRule;
                                //单条规则。
                                if (markRule.MarkRuleLst.Count == 1)
                                {
                                    // Single child: the child's FullScore is the weight. Example:
                                    // FullScore 2, weight sum 5, total 10 gives 4 marks.
                                    decFullScore = markRule.MarkRuleLst[0].FullScore / decWeight * Convert.ToDecimal(m_GetTotalScore);//该评分点规则的满分。
  
                                    // GetScore returns the pass flag and a message packed with
                                    // "@#$"; AddPingMarkRule unpacks it into alMarkRule and
                                    // returns readable text for m_ShowErr.
                                    bool bolScore = GetScore(objReferFile, strFile, markRule.MarkRuleLst[0], out strGetMsg);
                                    //添加评分细则信息。
                                    strGetMsg = AddPingMarkRule(strGetMsg, bolScore, alMarkRule);
                                    // Marks are all or nothing for a single rule.
                                    if (bolScore) { decScore = decFullScore; decAll = decAll + decScore; }
                                    else
                                    {
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intScorePointGroupNum, intScorePointDefineNum, strGetMsg);
                                    }
                                }
                                else//组合规则。
                                {
                                    //并列关系。
                                    if (markRule.LogicOper == 0)
                                    {
                                        // The "And|count" header is the first element of
                                        // alMarkRule; ReplaceMessage recognises and skips it.
                                        alMarkRule.Add("And|" + markRule.MarkRuleLst.Count);
                                        bool bolAnd = true;
                                        // For And the group's own FullScore is used, not the sum
                                        // of its children's scores.
                                        decFullScore = markRule.FullScore / decWeight * Convert.ToDecimal(m_GetTotalScore);//该评分点规则的满分。
                                        //判断每条规则，只要有一条规则不满足，终止循环。
                                        foreach (MarkRule scoreItem in markRule.MarkRuleLst)
                                        {
                                            // Each child appends its details to alMarkRule. A
                                            // child that is itself a multi-rule group adds one
                                            // nested list instead of flat items.
                                            bolAnd = PingMarkRule(objReferFile, strFile, scoreItem, ref alMarkRule, out strMarkRule);
                                            //当前规则不满足，终止循环。
                                            if (!bolAnd)
                                            {
                                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intScorePointGroupNum, intScorePointDefineNum, strMarkRule);
                                                break;
                                            }
                                        }
                                        // All children must pass; the loop stops at the first
                                        // failure, so later children are neither checked nor
                                        // recorded.
                                        if (bolAnd) { decScore = decFullScore; decAll = decAll + decScore; }
                                    }
                                    //互斥关系（只要有一条规则满足即可）。
                                    if (markRule.LogicOper == 1)
                                    {
                                        alMarkRule.Add("Or|" + markRule.MarkRuleLst.Count);
                                        // -1 starts the search for the largest child FullScore,
                                        // which is the point's full value.
                                        decFullScore = -1;
                                        //计算互斥规则里的满分，找出最大值。
                                        foreach (MarkRule scoreItem in markRule.MarkRuleLst)
                                        {
                                            if (scoreItem.FullScore > decFullScore) { decFullScore = scoreItem.FullScore; }
                                        }
                                        // Example: children worth 2 and 4, weight sum 6, total 12
                                        // give a full value of 4/6*12 = 8.
                                        decFullScore = decFullScore / decWeight * Convert.ToDecimal(m_GetTotalScore);
                                        bool bolOr = false;
                                        string strMsg = "";
                                        foreach (MarkRule scoreItem in markRule.MarkRuleLst)
                                        {
                                            bool bolPing = false;
                                            //where中的规则判断。
                                            bolPing = PingMarkRule(objReferFile, strFile, scoreItem, ref alMarkRule, out strMarkRule);
                                            //只要有一组条件满足，终止循环。
                                            if (bolPing)
                                            {
                                                // The marks come from the child that passed, not the
                                                // maximum. In the example above, passing only the
                                                // child worth 2 earns 2/6*12 = 4 of the 8.
                                                decScore = scoreItem.FullScore / decWeight * Convert.ToDecimal(m_GetTotalScore);
                                                decAll = decAll + decScore;
                                                bolOr = true;
                                                break;
                                            }
                                            //记录未满足条件的信息。
                                            strMsg = strMsg + strMarkRule;
                                        }
                                        if (!bolOr)
                                        {
                                            m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intScorePointGroupNum, intScorePointDefineNum, strMsg);
                                        }
                                    }
                                }
                            }
                            catch (PingException MyEx)
                            {
                                // A PingException ends only this score point; the remaining points
                                // in the group are still graded.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", intScorePointGroupNum, intScorePointDefineNum, MyEx.Message);
                            }
                            catch (Exception e)
                            {
                                // Any other error, including division by zero when all weights sum
                                // to 0, also ends only this point and leaves its marks at whatever
                                // was set before the throw.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}\r\n", intScorePointGroupNum, intScorePointDefineNum, e.Message);
                            }
                            finally
                            {
                                // Recorded even after an exception, so every parsed score point
                                // has an entry in PingInfo.
                                ArrayList alDescSP = new ArrayList();   //2、评分点信息
                                alDescSP.Add(scorePointDefine.WepName); //2.1、就近段落信息。
                                alDescSP.Add(decFullScore);             //2.2、评分点满分。
                                alDescSP.Add(decScore);                 //2.3、评分点评分结果。
                                alDescSP.Add(scorePointDefine.ScorePointDesc);  //2.4、评分点描述。
                                alDescSP.Add(alMarkRule);               //2.5、评分规则信息。

                                alPingMsg.Add(alDescSP);
                            }
                        }
                        
                        //关闭Word文档。
                        try
                        {
                            // The document is closed without saving, so the candidate's file is
                            // not modified by grading.
                            object m11 = System.Type.Missing;
                            object noSaveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
                            Word._Document objReport1 = objReferFile as Word._Document;
                            // objReferFile is the Document returned by GetOperObjectByType; the
                            // cast fails only when something else was returned.
                            if (objReport1 != null)
                            {
                                objReport1.Close(ref noSaveChanges, ref m11, ref m11);
                                objReport1 = null;                               
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch (PingException MyEx)
                    {
                        m_ShowErr += string.Format("第 {0} 组，{1}。\r\n", intScorePointGroupNum, MyEx.Message);
                        // The group's entry gets a plain string in place of score-point lists;
                        // ReplaceMessage prints it as the group's error.
                        alPingMsg.Add(MyEx.Message);
                    }
                    catch (Exception e)
                    {
                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常，详细信息如下：{1}\r\n", intScorePointGroupNum, e.Message);
                        // This text goes to the details shown to the user, while m_ShowErr keeps
                        // the actual exception message.
                        alPingMsg.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");
                        // Any unexpected error in a group sets the running total to -1. Groups
                        // after it still run, and the total is set to -1 again after the last one.
                        decAll = -1;
                        bGroupErr = true;
                    }
                    finally
                    {
                        m_PingInfo.Add(alPingMsg);
                        // This runs after every group, whether it passed or failed. It quits the
                        // instance used for this group, and any WPS process still running is
                        // killed, including ones not started here.
                        CloseApp();//关闭Word程序 
                    }
                }//循环评分点分组结束。

                // Reapplied because groups after the failed one may have added marks to decAll
                // again.
                if (bGroupErr)
                {
                    decAll = -1;
                }

                //解析评分细则。
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM);
            }
            catch (Exception er)
            {
                // Catches failures outside the per-group handling, such as an error while building
                // the grading text; whatever was already in m_ShowErr is kept.
                m_ShowErr = m_ShowErr + "评分程序发生异常，详细信息如下：" + er.Message;
                decAll = -1;
            }
            // -1 signals a failed grading, while a positive total is the earned marks.
            return Convert.ToSingle(decAll);
        }

        /// <summary>
        /// 获得该规则对象里的权重总和。
        /// </summary>
        /// <param name="markRule">评分规则对象。</param>
        /// <returns></returns>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            // The weight of one score point, chosen the same way Ping chooses the point's full
            // value.
            decimal decTotal = 0;

            //单条规则。
            if (markRule.MarkRuleLst.Count == 1)
            {
                // One child: its own FullScore is the weight, and the group's FullScore is
                // ignored.
                decTotal = decTotal + markRule.MarkRuleLst[0].FullScore;
            }
            else
            {
                //并列关系。
                if (markRule.LogicOper == 0)
                {
                    // And group: the group's FullScore is the weight.
                    decTotal = decTotal + markRule.FullScore;
                }
                //互斥关系（只要有一条规则满足即可）。       
                if (markRule.LogicOper == 1)
                {
                    // Or group: the largest child FullScore is the weight, since at most one child
                    // is scored.
                    decimal decMaxFullScore = -1;
                    //找出规则里最大的满分值。
                    foreach (MarkRule scoreItem in markRule.MarkRuleLst)
                    {
                        if (scoreItem.FullScore > decMaxFullScore) { decMaxFullScore = scoreItem.FullScore; }
                    }
                    decTotal = decTotal + decMaxFullScore;
                }
            }
            return decTotal;
        }

        /// <summary>
        /// 循环判断规则。
        /// </summary>
        /// <param name="obj">考生操作的文档对象。</param>
        /// <param name="PingFile">被评分文档的路径。</param>
        /// <param name="markRule">评分规则对象。</param>
        /// <param name="MsgInfo">记录评分细则的ArrayList对象。</param>
        /// <param name="ErrorInfo">出错的原因。</param>
        /// <returns></returns>
        private bool PingMarkRule(object obj, string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            // getMsg takes packed GetScore output, and strErrMsg takes failure text returned by
            // recursive calls.
            string getMsg = "";//获得解析规则的信息。
            string strErrMsg = "";//记录失败的返回原因。
            ErrorInfo = "";//出错的原因。

            //判断是否是单条规则。
            if (markRule.IsSingleSr == false)
            {
                //0:and、1:or。
                int intLogicOper = markRule.LogicOper;
                List<MarkRule> lstMarkRule = markRule.MarkRuleLst;
                // An empty group is rejected here, and the PingException reaches the score-point
                // handler in Ping.
                if (lstMarkRule == null || lstMarkRule.Count == 0) { throw new PingException("没有定义评分规则"); }
                if (lstMarkRule.Count == 1)
                {
                    // A group with one child checks that child directly, and the details are
                    // appended flat into MsgInfo without an And/Or header.
                    bool bolReturnOne = GetScore(obj, PingFile, lstMarkRule[0], out getMsg);
                    //添加评分细则。
                    getMsg = AddPingMarkRule(getMsg, bolReturnOne, MsgInfo);
                    if (bolReturnOne) { return true; }
                    // After a failure the code reaches the final return false with the failure
                    // text in ErrorInfo.
                    ErrorInfo = ErrorInfo + getMsg;
                }
                else
                {
                    /*
                     * 1.Where直接：
                     * <MarkRuleGroup LogicOper="And" FullScore="10">
                     * 2.Where套where：
                     * <MarkRuleGroup LogicOper="Or" FullScore="10">
                     *     <MarkRuleGroup LogicOper="And" FullScore="5">
                     */
                    if (intLogicOper == 0)
                    {
                        //评分细则的主要信息（包括And、Or和规则的数量。），MsgInfo的第一个元素。
                        ArrayList RuleInfo1 = new ArrayList();
                        // Child details go into a new list whose first element is this header; the
                        // whole list is added to MsgInfo as one nested item.
                        RuleInfo1.Add("And|" + markRule.MarkRuleLst.Count);
                        bool bolAnd = true;
                        //判断每条规则，只要有一条规则不满足，终止循环。
                        foreach (MarkRule scoreItem in lstMarkRule)
                        {
                            getMsg = "";
                            //里面的规则不可能出现 MarkRuleGroup 组合规则（针对第1个规则），
                            //正常情况都是规则直接相加得的得分。
                            strErrMsg = "";
                            // The recursive call lets a child be a leaf or another group, to any
                            // depth.
                            bolAnd = PingMarkRule(obj, PingFile, scoreItem, ref RuleInfo1, out strErrMsg);
                            //当前规则不满足，终止循环。
                            if (!bolAnd)
                            {
                                ErrorInfo = ErrorInfo + strErrMsg;
                                break;
                            }
                        }
                        // Added even after an early stop, so it holds only the children that were
                        // checked.
                        MsgInfo.Add(RuleInfo1);
                        return bolAnd;
                    }
                    if (intLogicOper == 1)
                    {
                        //评分细则，MsgInfo的第一个元素。
                        ArrayList RuleInfo1 = new ArrayList();
                        // Same layout as the And case, with an "Or|count" header.
                        RuleInfo1.Add("Or|" + markRule.MarkRuleLst.Count);
                        bool bolOr = false;
                        foreach (MarkRule scoreItem in lstMarkRule)
                        {
                            strErrMsg = "";
                            // The loop stops at the first child that passes; children before it
                            // are logged with their failures.
                            bolOr = PingMarkRule(obj, PingFile, scoreItem, ref RuleInfo1, out strErrMsg);
                            //记录未满足规则的信息。
                            if (!bolOr)
                            {
                                ErrorInfo = ErrorInfo + strErrMsg;
                            }
                            else { break; }
                        }
                        //有一条规则满足，则认为该规则正确（错误信息置空）。
                        if (bolOr) { ErrorInfo = ""; }
                        MsgInfo.Add(RuleInfo1);
                        return bolOr;
                    }
                }
            }
            else
            {
                // Leaf rule: checked directly, and its six detail items are appended flat into
                // MsgInfo.
                bool bolReturnSingle = GetScore(obj, PingFile, markRule, out getMsg);
                getMsg = AddPingMarkRule(getMsg, bolReturnSingle, MsgInfo);
                if (bolReturnSingle) { return true; }
                else
                {
                    ErrorInfo = ErrorInfo + getMsg;
                    return false;
                } 
            }            
            // Reached when a one-child group fails or LogicOper is neither 0 nor 1.
            return false;
        }

        /// <summary>
        /// 获得操作的值。
        /// </summary>
        /// <param name="obj">考生文档的操作对象。</param>
        /// <param name="PingFile">被评分文档的路径。</param>
        /// <param name="markRule">评分规则。</param>
        /// <param name="ScoreMsg">操作返回的结果。</param>
        /// <returns></returns>
        private bool GetScore(object obj, string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            // Packed as desc@#$std answer and then either @#$Err plus the error, or
            // @#$answer@#$operator@#$result; AddPingMarkRule tells the two apart by the part
            // count.
            ScoreMsg = "";//记录注释信息。

            //获得考生文档的值。
            KsAnswerOfString ksAnswerOfString = markRule.FindParams.GetKsAnswer(obj, PingFile);
            string strOpDesc = "";
            bool bolScoreResult = false;
            //如果出错，返回false（评分失败）。
            if (string.IsNullOrEmpty(ksAnswerOfString.ErrInfo))
            {
                //未获取考生答案对象的List集合。
                if (ksAnswerOfString.LstResult == null)
                {
                    // With no result list, the single answer text is compared; strOpDesc receives
                    // a description of the comparison result.
                    bolScoreResult = StringUtils.IsEqualStdAnswer(markRule.OperatorParam,
                                                             ksAnswerOfString.KsAnswerTxt,
                                                             markRule.StdAnswer,
                                                             ref strOpDesc);
                }
                else
                {
                    //考生答案对象的List集合。
                    bolScoreResult = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam,
                                                             ksAnswerOfString.LstResult,
                                                             markRule.StdAnswer,
                                                             ref strOpDesc);
                }
            }
            // The value description always comes first, even when it is empty, so the part
            // positions stay fixed.
            ScoreMsg = ScoreMsg + markRule.StdAnswer.StdAnswerValueDesc;
            //标准答案的提示信息。
            ScoreMsg = ScoreMsg + "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            //错误信息。
            if (!string.IsNullOrEmpty(ksAnswerOfString.ErrInfo))
            {
                // Error form: three parts in total, the last starting with "Err".
                ScoreMsg = ScoreMsg + "@#$Err" + ksAnswerOfString.ErrInfo;
            }
            else
            {
                //返回考生答案对象的信息。
                ScoreMsg = ScoreMsg + "@#$" + ksAnswerOfString.GetKsAnswerInfo();
                //返回那种比较方式。
                ScoreMsg = ScoreMsg + "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                //返回评分结果。
                ScoreMsg = ScoreMsg + "@#$" + strOpDesc;
            }
            // Only the flag decides the marks; the message is for the details and m_ShowErr.
            return bolScoreResult;
        }

        /// <summary>
        /// XML解析成约定。
        /// </summary>
        /// <param name="strAnsCont"></param>
        /// <returns></returns>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            // A declaration is always prepended, so an AnsCont that already carries one fails both
            // load attempts below and ends in "约定解析失败。".
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            XmlDocument xd = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the XML are not fetched.
            xd.XmlResolver = null;
            XmlNode xnRoot = null;
            //解析XML。
            try
            {
                try
                {
                    //加载文档。
                    xd.LoadXml(strAnsCont);
                }
                catch
                {
                    // If LoadXml fails, the same text is loaded again from UTF-8 bytes; an
                    // exception here is caught by the generic handler below.
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont)))
                    { xd.Load(ms); }
                }
                
                //找到根节点,获得根节点的属性
                xnRoot = xd.SelectSingleNode("/QuestItem");
                
                List<ScorePointGroup> lstSPG = new List<ScorePointGroup>();
                //获得根下的节点列表。
                XmlNodeList ieFileList = xnRoot.ChildNodes;
                // Every element child of the root is a file group, whatever its tag name.
                foreach (XmlNode node in ieFileList)
                {
                    XmlElement ele = node as XmlElement;
                    if (ele != null)
                    {
                        string strFileName = ele.GetAttribute("FileName");
                        string strParseType = ele.GetAttribute("ParseType");
                        //解析方式，0默认，1COM方式。
                        int intParseType = string.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType);
                        
                        //约定的集合。
                        ScorePointGroup scorePointGroup = new ScorePointGroup();
                        scorePointGroup.FileName = strFileName;
                        scorePointGroup.ParseType = intParseType;
                        // Stored on the group only; the document opening in this file does not use
                        // it.
                        scorePointGroup.PassWord = ele.GetAttribute("PassWord");//密码。
          
                        //子节点列表。
                        XmlNodeList ieQuestionList = ele.ChildNodes;
                        List<ScorePointDefine> lstSPD = new List<ScorePointDefine>();
                        foreach (XmlNode quesNode in ieQuestionList)
                        {
                            XmlElement questEle = quesNode as XmlElement;
                            if (questEle != null)
                            {
                                string strIsSingleMarkRule = questEle.GetAttribute("IsSingleMarkRule");
                                //IsSingleMarkRule=0：需要进一步解析成MarkRule列表的评分规则。
                                //IsSingleMarkRule=1：仅包含一个元素MarkRule的评分规则。
                                int pIntIsSingleMarkRule = string.IsNullOrEmpty(strIsSingleMarkRule) 
                                                         ? 0 
                                                         : Convert.ToInt32(strIsSingleMarkRule);
                                                              
                               string strWepName = questEle.GetAttribute("WepName");//就近的段落内容，重定位。
                               string strWepType = questEle.GetAttribute("WepType");//解析类型。
                               //判断模块的解析类型。
                               if (!"ParaFind".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                   && !"FormatParaGraph".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    && !"TableTest".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    && !"TableSelectRowCol".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    && !"PageSetup".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    && !"FormatColumns".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    && !"FormatPicture".Equals(strWepType, StringComparison.OrdinalIgnoreCase) 
                                   ) { throw new PingException("暂不支持题型'" + strWepType + "'的解析"); }                                                  
  
                                //定义映射对象。
                                ScorePointDefine scorePointDefine = new ScorePointDefine();
                                scorePointDefine.IsSingleMarkRule = pIntIsSingleMarkRule;
                                scorePointDefine.WepName = strWepName;
                                scorePointDefine.WepType = strWepType;

                                // If several MarkRuleGroup elements are present, the last one
                                // overwrites the others.
                                MarkRule markRuleGroup = null;

                                //获得其中的子节点。
                                foreach (XmlNode markRuleNode in questEle.ChildNodes)
                                {
                                    XmlElement markRuleEle = markRuleNode as XmlElement;
                                    if (markRuleEle != null)
                                    {
                                        if (markRuleEle.Name.ToLower() == "markrulegroup")
                                        {
                                            // Top-level rule groups start at Level 1.
                                            markRuleGroup = GetMarkRuleGroup(markRuleEle, strWepType, intParseType, 1);
                                        }
                                        // Tag names are compared in lower case, so MarkRuleGroup
                                        // and ScorePointDesc match in any casing.
                                        if (markRuleEle.Name.ToLower() == "scorepointdesc") { scorePointDefine.ScorePointDesc = markRuleEle.InnerText; }
                                    }
                                }
                                // A score point without a MarkRuleGroup rejects the whole answer
                                // key.
                                if (markRuleGroup == null) { throw new PingException("解析评分规则对象为空"); }
                                scorePointDefine.MarkRule = markRuleGroup;
                                lstSPD.Add(scorePointDefine);
                            }
                        }
                        scorePointGroup.ScorePointDefineLst = lstSPD;
                        lstSPG.Add(scorePointGroup);
                    }
                }
                // May be empty when the root has no element children; Ping then reports a count of
                // 0.
                return lstSPG;
            }
            catch (PingException MyEx)
            {
                // PingException messages from this method or from GetMarkRuleGroup/GetMarkRule are
                // appended as they are.
                m_ShowErr += MyEx.Message;
                return null;
            }
            catch (Exception)
            {
                // Any other error, such as a missing or non-numeric FullScore or ValueType, is
                // reported only as this generic text.
                m_ShowErr += "约定解析失败。";
                return null;
            }
        }

        /// <summary>
        /// 获取评分规则。
        /// </summary>
        /// <param name="xmlElement">表示元素的XmlElement对象。</param>
        /// <param name="WepType">模块类型。</param>
        /// <param name="ParseType">评分方式(0:OpenXml,1:COM)。</param>
        /// <param name="Level">评分规则深度</param>
        /// <returns></returns>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType, int Level)
        {
            // Builds one group node; its children may be leaf rules or further groups.
            MarkRule markRuleGroup = new MarkRule();
            //计算方式。
            markRuleGroup.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            //满分。
            markRuleGroup.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // Only NotLeaf="1" makes the group walk its children; otherwise PingMarkRule checks
            // the group itself as one rule.
            markRuleGroup.IsSingleSr = !("1".Equals(xmlElement.GetAttribute("NotLeaf")));
            markRuleGroup.Level = Level;
            // Children are one level deeper than their group; the incremented value is passed to
            // both kinds of child.
            Level++;
            List<MarkRule> lstMarkRule = new List<MarkRule>();
            foreach (XmlNode quesNode in xmlElement.ChildNodes)
            {
                XmlElement markRuleEle = quesNode as XmlElement;
                if (markRuleEle != null)
                {
                    // Element names other than markrule and markrulegroup (in any case) are
                    // ignored.
                    if (markRuleEle.Name.ToLower() == "markrule")
                    {
                        lstMarkRule.Add(GetMarkRule(markRuleEle, WepType, ParseType, Level));
                    }
                    if (markRuleEle.Name.ToLower() == "markrulegroup")
                    {
                        lstMarkRule.Add(GetMarkRuleGroup(markRuleEle, WepType, ParseType, Level));
                    }
                }
            }
            markRuleGroup.MarkRuleLst = lstMarkRule;
            return markRuleGroup;
        }

        /// <summary>
        /// 获取评分点的单个规则。
        /// </summary>
        /// <param name="xmlElement">表示元素的XmlElement对象。</param>
        /// <param name="WepType">模块类型。</param>
        /// <param name="ParseType">评分方式。</param>
        /// <param name="Level">评分规则深度</param>
        /// <returns></returns>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType, int Level)
        {
            // Builds a leaf rule with three parts: FindParams, OperatorParam and StdAnswer.
            MarkRule markRule = new MarkRule();
            //满分。
            markRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            markRule.Level = Level;
            //获得其中的子节点。
            foreach (XmlNode markRuleNode in xmlElement.ChildNodes)
            {
                XmlElement markRuleEle = markRuleNode as XmlElement;
                if (markRuleEle != null)
                {
                    //查找的参数。
                    if (markRuleNode.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                    {
                        //判断模块类型是段落定位。
                        if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Paragraph search: the paragraph range and search text are taken from
                            // the element attributes.
                            WpsParseParamOfParaFindCom wpsParseParamOfParaFindCom = new WpsParseParamOfParaFindCom();
                            //确定段落范围。Para属性的格式为 “1,3”，第一个数字为段落开始，
                            //第二个数字为段落结束，“1”为从第1段到第1段，相当于仅第1段的段落；
                            //“2,3”为从第2段到第3段；“0,4”为从第0段到第4段，0表示从文档起始段落，
                            //既需查找文档的前4段，“0,end”表示查找全文。
                            wpsParseParamOfParaFindCom.Para = ScoringConst.SetFindParam(markRuleEle.GetAttribute("Para"));
                            
                            //找到文本。
                            wpsParseParamOfParaFindCom.Find = markRuleEle.GetAttribute("Find");
                            //需要查找文本出现的次数。
                            if (!string.IsNullOrEmpty(markRuleEle.GetAttribute("Count"))) wpsParseParamOfParaFindCom.Count = ScoringConst.SetFindParam(markRuleEle.GetAttribute("Count"));
                            //考生的答案值。
                            wpsParseParamOfParaFindCom.OpvbKey = OfficePropValueBase.SetStdAnswer(markRuleEle);

                            markRule.FindParams = wpsParseParamOfParaFindCom;
                        }
                        //判断模块类型是段落格式化。
                        else if ("FormatParaGraph".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Paragraph formatting: unlike Count above, DropCapNum is converted
                            // even when the attribute is absent.
                            WpsParseParamOfFormatParaGraphCom wpsParseParamOfFormatParaGraphCom = new WpsParseParamOfFormatParaGraphCom();
                            //确定段落范围。Para属性的格式为 “1,3”，第一个数字为段落开始，
                            //第二个数字为段落结束，“1”为从第1段到第1段，相当于仅第1段的段落；
                            //“2,3”为从第2段到第3段；“0,4”为从第0段到第4段，0表示从文档起始段落，
                            //既需查找文档的前4段，“0,end”表示查找全文。
                            wpsParseParamOfFormatParaGraphCom.Para = ScoringConst.SetFindParam(markRuleEle.GetAttribute("Para"));
                            //找到文本。
                            wpsParseParamOfFormatParaGraphCom.FindWordString = markRuleEle.GetAttribute("FindWordString");

                            //下沉段落行数
                            wpsParseParamOfFormatParaGraphCom.DropCapNum = ScoringConst.SetFindParam(markRuleEle.GetAttribute("DropCapNum"));
                            //转换单位种类。
                            if (!string.IsNullOrWhiteSpace(markRuleEle.GetAttribute("ConversionUnit")))
                            {
                                wpsParseParamOfFormatParaGraphCom.ConversionUnit = markRuleEle.GetAttribute("ConversionUnit");
                            }
                       
                            //考生的答案值。
                            wpsParseParamOfFormatParaGraphCom.OpvbKey = OfficePropValueBase.SetStdAnswer(markRuleEle);

                            markRule.FindParams = wpsParseParamOfFormatParaGraphCom;
                        }                      
                        //判断模块类型是表格。
                        else if ("TableTest".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Table checks: row, column, table number and Count are each set only
                            // when present.
                            WpsParseParamOfTableTestCom wpsParseParamOfTableTestCom = new WpsParseParamOfTableTestCom();
                            //行。
                            if (!string.IsNullOrEmpty(markRuleEle.GetAttribute("Row"))) wpsParseParamOfTableTestCom.Row = ScoringConst.SetFindParam(markRuleEle.GetAttribute("Row"));
                            //列。
                            if (!string.IsNullOrEmpty(markRuleEle.GetAttribute("Col"))) wpsParseParamOfTableTestCom.Col = ScoringConst.SetFindParam(markRuleEle.GetAttribute("Col"));
                            //第几个表格。
                            if (!string.IsNullOrEmpty(markRuleEle.GetAttribute("TableNo"))) wpsParseParamOfTableTestCom.TableNo = ScoringConst.SetFindParam(markRuleEle.GetAttribute("TableNo"));
                            //转换单位种类。
                            if (!string.IsNullOrWhiteSpace(markRuleEle.GetAttribute("ConversionUnit")))
                            {
                                wpsParseParamOfTableTestCom.ConversionUnit = markRuleEle.GetAttribute("ConversionUnit");
                            }
                            //第几行。
                            if (!string.IsNullOrEmpty(markRuleEle.GetAttribute("Count"))) wpsParseParamOfTableTestCom.Count = ScoringConst.SetFindParam(markRuleEle.GetAttribute("Count"));
                            //考生的答案值。
                            wpsParseParamOfTableTestCom.OpvbKey = OfficePropValueBase.SetStdAnswer(markRuleEle);

                            markRule.FindParams = wpsParseParamOfTableTestCom;
                        }
                        //判断模块类型是表格行列选择。
                        else if ("TableSelectRowCol".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Table row and column selection: the same optional Row, Col and
                            // TableNo handling, plus search text.
                            WpsParseParamOfTableSelectRowColCom wpsParseParamOfTableSelectRowColCom = new WpsParseParamOfTableSelectRowColCom();
                            //行。
                            if (!string.IsNullOrEmpty(markRuleEle.GetAttribute("Row"))) wpsParseParamOfTableSelectRowColCom.Row = ScoringConst.SetFindParam(markRuleEle.GetAttribute("Row"));
                            //列。
                            if (!string.IsNullOrEmpty(markRuleEle.GetAttribute("Col"))) wpsParseParamOfTableSelectRowColCom.Col = ScoringConst.SetFindParam(markRuleEle.GetAttribute("Col"));
                            //第几个表格。
                            if (!string.IsNullOrEmpty(markRuleEle.GetAttribute("TableNo"))) wpsParseParamOfTableSelectRowColCom.TableNo = ScoringConst.SetFindParam(markRuleEle.GetAttribute("TableNo"));
                            //查找字符串。
                            wpsParseParamOfTableSelectRowColCom.Find = markRuleEle.GetAttribute("Find");
                            //考生的答案值。
                            wpsParseParamOfTableSelectRowColCom.OpvbKey = OfficePropValueBase.SetStdAnswer(markRuleEle);

                            markRule.FindParams = wpsParseParamOfTableSelectRowColCom;
                        }
                        //页面设置
                        else if ("PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Page setup: the section number is optional, and Find is always
                            // copied, empty if absent.
                            WpsParseParamOfPageSetupCom wpsParseParamOfPageSetupCom = new WpsParseParamOfPageSetupCom();
                            //节数。
                            if (!string.IsNullOrEmpty(markRuleEle.GetAttribute("SectionsNum"))) wpsParseParamOfPageSetupCom.SectionsNum = ScoringConst.SetFindParam(markRuleEle.GetAttribute("SectionsNum"));
                            //查找字符串。
                            wpsParseParamOfPageSetupCom.Find = markRuleEle.GetAttribute("Find");
                            //考生的答案值。
                            wpsParseParamOfPageSetupCom.OpvbKey = OfficePropValueBase.SetStdAnswer(markRuleEle);

                            markRule.FindParams = wpsParseParamOfPageSetupCom;
                        }    
                         //判断模块类型是分栏格式。
                        else if ("FormatColumns".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Column formatting: Para and FndCount are converted whether present
                            // or not.
                            WpsParseParamOfFormatColumnsCom wpsParseParamOfFormatColumnsCom = new WpsParseParamOfFormatColumnsCom();
                            //确定段落范围。Para属性的格式为 “1,3”，第一个数字为段落开始，
                            //第二个数字为段落结束，“1”为从第1段到第1段，相当于仅第1段的段落；
                            //“2,3”为从第2段到第3段；“0,4”为从第0段到第4段，0表示从文档起始段落，
                            //既需查找文档的前4段，“0,end”表示查找全文。
                            wpsParseParamOfFormatColumnsCom.Para = ScoringConst.SetFindParam(markRuleEle.GetAttribute("Para"));
                            //找到文本。
                            wpsParseParamOfFormatColumnsCom.Find = markRuleEle.GetAttribute("Find");
                            //查找出现次数。
                            wpsParseParamOfFormatColumnsCom.FndCount = ScoringConst.SetFindParam(markRuleEle.GetAttribute("FndCount"));
                            //转换单位种类。
                            if (!string.IsNullOrWhiteSpace(markRuleEle.GetAttribute("ConversionUnit")))
                            {
                                wpsParseParamOfFormatColumnsCom.ConversionUnit = markRuleEle.GetAttribute("ConversionUnit");
                            }
                            //考生的答案值。
                            wpsParseParamOfFormatColumnsCom.OpvbKey = OfficePropValueBase.SetStdAnswer(markRuleEle);

                            markRule.FindParams = wpsParseParamOfFormatColumnsCom;
                        }
                        //判断模块类型是图片格式化。
                        else if ("FormatPicture".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Picture formatting: only the answer key is read; no locating
                            // attributes are used.
                            WpsParseParamOfFormatPictureCom wpsParseParamOfFormatPictureCom = new WpsParseParamOfFormatPictureCom();
                            //考生的答案值。
                            wpsParseParamOfFormatPictureCom.OpvbKey = OfficePropValueBase.SetStdAnswer(markRuleEle);

                            markRule.FindParams = wpsParseParamOfFormatPictureCom;
                        }
                    }
                    //操作参数。
                    else if (markRuleNode.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                    {
                        // Each flag is true only when its attribute is exactly "1".
                        markRule.OperatorParam = new OperatorParam();
                        markRule.OperatorParam.CaseSensitive = "1".Equals(markRuleEle.GetAttribute("CaseSensitive"));//区分大小写。
                        markRule.OperatorParam.IgnoreAllBlanks = "1".Equals(markRuleEle.GetAttribute("IgnoreAllBlanks"));//忽略所有空格。
                        markRule.OperatorParam.IgnorePunctuations = "1".Equals(markRuleEle.GetAttribute("IgnorePunctuations"));//忽略所有标点符号和空格。
                        markRule.OperatorParam.IgnoreQuotesCase = "1".Equals(markRuleEle.GetAttribute("IgnoreQuotesCase"));//忽略引号的差异。
                        //忽略指定的标点符号。
                        markRule.OperatorParam.IgnorePuncStrings = markRuleEle.GetAttribute("IgnorePuncStrings");
                        //忽略指定的标点符号和单词。
                        markRule.OperatorParam.IgnorePuncWordStrings = markRuleEle.GetAttribute("IgnorePuncWordStrings");
                        //填空题数据类型判断。
                        markRule.OperatorParam.ValueType = Convert.ToInt32(markRuleEle.GetAttribute("ValueType"));
                        //把真或假的值判断转换为1:0。
                        markRule.OperatorParam.IsTrueOrFalseToInt = markRuleEle.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(markRuleEle.GetAttribute("IsTrueOrFalseToInt"));
                        //对比方式。
                        markRule.OperatorParam.OperType = Convert.ToInt32(markRuleEle.InnerText);
                    }
                    //标准答案。
                    else if (markRuleNode.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        markRule.StdAnswer = new StdAnswer();
                        string anstype = markRuleEle.GetAttribute("AnsType");
                        // A missing AnsType means 0; AnsType values other than 0 and 1 set only
                        // the type, and no Value is read here for them.
                        markRule.StdAnswer.AnsType = (string.IsNullOrEmpty(anstype) ? 0 : Convert.ToInt32(anstype));//m_ansType与答案的那个类型匹配。默认0：字符串,1：字符串数组，2：整数，3：浮点数类型，4：集合
                        // AnsType 0: a single text answer; if several Value elements are present,
                        // the last one wins.
                        if (string.IsNullOrEmpty(anstype) || "0".Equals(anstype))
                        {
                            foreach (XmlNode childMarkRuleNode in markRuleNode.ChildNodes)
                            {
                                XmlElement childMarkRuleEle = childMarkRuleNode as XmlElement;
                                if (childMarkRuleEle != null)
                                {
                                    if (childMarkRuleNode.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        markRule.StdAnswer.StdAnswerText = childMarkRuleNode.InnerText;
                                    }
                                    else if (childMarkRuleNode.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        markRule.StdAnswer.StdAnswerValueDesc = childMarkRuleNode.InnerText;
                                    }
                                }
                            }
                        }
                        else if ("1".Equals(anstype))
                        {
                            List<string> objList = new List<string>();
                            foreach (XmlNode childMarkRuleNode in markRuleNode.ChildNodes)
                            {
                                XmlElement childMarkRuleEle = childMarkRuleNode as XmlElement;
                                if (childMarkRuleEle != null)
                                {
                                    if (childMarkRuleNode.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        objList.Add(childMarkRuleNode.InnerText);
                                    }
                                    else if (childMarkRuleNode.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        markRule.StdAnswer.StdAnswerValueDesc = childMarkRuleNode.InnerText;
                                    }
                                }
                            }
                            // The list replaces StdAnswerLst even when it is empty.
                            markRule.StdAnswer.StdAnswerLst = objList;
                        }
                    }
                }
            }
            return markRule;
        }       

        #region 评分关闭后清理段落【支持与辅助方法们】

        /// <summary>
        /// 建立一个Application类型的Word对象。
        /// </summary>
        private Word._Application objAppWps = null;

        /// <summary>
        /// 强制关闭Word的进程。
        /// </summary>
        private void CloseApp()
        {
            // All errors are swallowed so cleanup in Ping's finally block never throws.
            try
            {
                // When no application was created, for example because the file was missing,
                // neither Quit nor the process kill runs.
                if (objAppWps != null)
                {
                    try
                    {
                        object m11 = System.Type.Missing;
                        object objSaveOption = Word.WdSaveOptions.wdDoNotSaveChanges;
                        // Quits without saving; objAppWps is cleared only if Quit succeeds, and
                        // the process kill follows either way.
                        objAppWps.Quit(ref objSaveOption, ref m11, ref m11);
                        objAppWps = null;
                    }
                    finally
                    {
                        //关闭残留的WPS文字对象进程
                        KillProcess("WPS");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 杀死指定进程名的进程。
        /// </summary>
        /// <param name="processName">进程名称。</param>
        private static void KillProcess(string processName)
        {
            // Matches by process name without extension; an empty array means there is nothing to
            // do.
            Process[] MyProcess = Process.GetProcessesByName(processName);
            try
            {
                // The try encloses the whole loop, so an exception from one process skips the
                // processes after it in the array.
                foreach (Process p in MyProcess)
                {
                    p.Kill();
                    // Close releases this Process object's handle after the kill request.
                    p.Close();
                }
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// 获取Application对象。
        /// </summary>
        /// <returns>Word.Application。</returns>
        private Word._Application GetApplication_Word()
        {
            // Each call starts a separate WPS Writer instance (here the WPS Writer stand-in).
            return new Word.Application();
        }

        /// <summary>
        /// 根据文档路径打开相应的组件。
        /// </summary>
        /// <param name="fileFullName">文档的绝对路径。</param>
        /// <returns></returns>
        private object GetOperObjectByType(string fileFullName)
        {
            // COM Open takes every argument by ref, so each value is boxed into an object first.
            object fileName = fileFullName;
            object m11 = System.Reflection.Missing.Value;
            object ADD_TO_RECENT_FILE_LIST = false;
            // Stored in the field so CloseApp can quit this instance after the group finishes.
            objAppWps = GetApplication_Word();
            // The twelfth argument is Visible, so the document opens hidden; all other options use
            // their defaults through Missing.
            Word.Document objDoc = objAppWps.Documents.Open(/*FileName*/ref fileName,
                /*ConfirmConversions */ ref m11,
                /*ReadOnly*/ ref m11,
                /*AddToRecentFiles */ ref m11,
                /*PasswordDocument */ ref m11,
                /*PasswordTemplate */ ref m11,
                /*Revert*/           ref m11,
                /*WritePasswordDocument */ ref m11,
                /*WritePasswordTemplate */ ref m11,
                /*Format*/           ref m11,
                /*Encoding */         ref m11,
                /*Visible*/          ref ADD_TO_RECENT_FILE_LIST,
                /*OpenAndRepair*/     ref m11,
                /*DocumentDirection*/ref m11,
                /*NoEncodingDialog*/  ref m11,
                /*XMLTransform*/      ref m11);

            // Makes the opened document the active one before the FindParams readers use it.
            objDoc.Activate();

            // Returned as object and passed to GetKsAnswer unchanged; Ping later casts it back to
            // close it.
            return objDoc;
        }

        /// <summary>
        /// 追加评分明细。
        /// </summary>
        /// <param name="pingInfo">解析规则返回结果。</param>
        /// <param name="PingRtn">解析规则是否通过。</param>
        /// <param name="alMR">评分细则数组。</param>
        /// <returns>拆分之后的字符串。</returns>
        private string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            string strReturn = "";//记录评分提示信息。
            // Splits the text packed by GetScore at each "@#$".
            string[] arrM = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            //检查该操作错误。
            if (arrM.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)
            {
                alMR.Add(arrM[0]);//标准答案的值提示信息。
                alMR.Add(arrM[1]);//标准答案的描述信息。
                alMR.Add(arrM[2]);//返回错误信息。
                // Two empty placeholders keep each leaf at six items, the stride ReplaceMessage
                // steps by.
                alMR.Add("");
                alMR.Add("");
                // The sixth item is the pass flag as "True" or "False"; ReplaceMessage reads it
                // back with Convert.ToBoolean.
                alMR.Add(PingRtn.ToString());
                // Substring(3) removes the "Err" marker from the displayed message.
                strReturn = "标准答案：[" + arrM[0] + "] " + arrM[1] + "\r\n" +
                            "                      错误信息：" + arrM[2].Substring(3) + "\r\n";
            }
            else if (arrM.Length == 5)
            {
                alMR.Add(arrM[0]);//标准答案的值提示信息。
                alMR.Add(arrM[1]);//标准答案的描述信息。
                alMR.Add(arrM[2]);//返回考生答案对象的信息。
                alMR.Add(arrM[3]);//返回那种比较方式。
                alMR.Add(arrM[4]);//返回评分结果。
                alMR.Add(PingRtn.ToString());
                strReturn = "标准答案：[" + arrM[0] + "] " + arrM[1] + "\r\n" +
                            "                      考生答案：" + arrM[2] + "\r\n" +
                            "                      对比操作符：" + arrM[3] + "\r\n" +
                            "                      对比结果：" + arrM[4] + "\r\n";
            }
            // For any other part count nothing is appended and an empty string is returned.
            return strReturn;
        }

        /// <summary>
        /// 综合评分细则。
        /// </summary>
        /// <param name="Msg">评分细则的数组。</param>
        /// <param name="ShowAll">显示全部信息的标识。</param>
        /// <param name="intLevel">评分规则的级数。</param>
        /// <returns>整理验证后的描述信息。</returns>
        private string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            // Level 0 walks PingInfo group by group; deeper levels walk one rule-detail list.
            string StrMsg = "";

            //第一层。
            if (intLevel == 0)
            {
                for (int i = 0; i < Msg.Count; i++)
                {
                    ArrayList alMsg = Msg[i] as ArrayList;
                    if (alMsg != null)
                    {
                        string strInnerMsg = "";
                        // Starts at 2, skipping the file name and parse label.
                        for (int j = 2; j < alMsg.Count; j++)
                        {
                            ArrayList alMorkMsg = alMsg[j] as ArrayList;
                            if (alMorkMsg != null)
                            {
                                //判断评分点无分或者需要显示明细。
                                if (Convert.ToSingle(alMorkMsg[2]) < Convert.ToSingle(alMorkMsg[1]) | ShowAll)
                                {
                                    // j-1 numbers the first score point (index 2) as point 1.
                                    strInnerMsg += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", j - 1, Math.Round(Convert.ToSingle(alMorkMsg[1]), 1));
                                    ArrayList al = alMorkMsg[4] as ArrayList;
                                    if (al != null && al.Count > 0)
                                    {
                                        // Rule details are rendered one level down, starting at
                                        // intLevel 1.
                                        strInnerMsg += string.Format("{0}", ReplaceMessage(al, ShowAll, 1));
                                    }
                                    // Marks are rounded to one decimal place; "错误" marks a point
                                    // that earned less than its full value.
                                    strInnerMsg += string.Format("\t{0}{1}分\r\n\r\n", Convert.ToSingle(alMorkMsg[2]) < Convert.ToSingle(alMorkMsg[1]) ? "错误：" : "正确：", Math.Round(Convert.ToSingle(alMorkMsg[2]), 1));
                                }
                            }
                            else
                            {
                                // A non-list element is the group's error string stored by Ping's
                                // group catch.
                                strInnerMsg += string.Format("\t{0}\r\n\r\n", alMsg[2]);
                            }
                        }
                        //需要显示明细的情况：1、评分点扣分，需要提示具体原因；"ShowAll"是显示所有和详细。
                        if (!string.IsNullOrEmpty(strInnerMsg)) { StrMsg += string.Format("第 {0} 组，评分文件：{1}\r\n", (i + 1), alMsg[0]) + strInnerMsg; }
                    }
                }
            }
            else
            {
                //计数。
                intLevel++;
                //只有“And”或“Or”。
                if (ShowAll)
                {
                    // The header's second field is the number of rules in the group.
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                    { StrMsg += string.Format("{0}{1}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "共 " + Msg[0].ToString().Split('|')[1] + " 条规则，需满足全部规则\r\n"); }
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                    { StrMsg += string.Format("{0}{1}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "共 " + Msg[0].ToString().Split('|')[1] + " 条规则，需满足其中一条规则\r\n"); }
                }
                // Rule numbers count leaves and nested groups alike, including leaves that are
                // skipped.
                int intOrder = 1;

                //第二层开始。
                for (int i = 0; i < Msg.Count; i++)
                {
                    //跳过规则开头。
                    if (i == 0 && (Msg[i].ToString().ToUpper().Contains("And|".ToUpper())
                        || Msg[i].ToString().ToUpper().Contains("Or|".ToUpper()))) { continue; }

                    ArrayList alMsg = Msg[i] as ArrayList;
                    //不含规则。
                    if (alMsg == null)
                    {
                        // Each leaf is six items [desc, std, answer or Err, operator, result,
                        // flag]. Skipping a passed leaf moves five here and one more in the loop,
                        // landing on the next leaf.
                        if ((ShowAll == false) && Convert.ToBoolean(Msg[i + 5]))
                        { i += 5; intOrder++; continue; }
                        // Example labels: intLevel 2 gives "规则1"; intLevel 3, a nested group,
                        // gives "规则01".
                        StrMsg += string.Format("{0}{1}：{2}\r\n",
                            "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "规则" + "000000".Substring(0, intLevel - 2) + intOrder, Msg[i]);
                        if (ShowAll)
                        {
                            i++;
                            StrMsg += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            i++;
                            // The third item starts with "Err" when reading the candidate's value
                            // failed; then the operator and result items are the empty
                            // placeholders.
                            if (!Msg[i].ToString().StartsWith("Err"))
                            {
                                StrMsg += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                StrMsg += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                StrMsg += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            }
                            else
                            {
                                StrMsg += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i].ToString().Substring(3));
                                // Skips the two placeholders so the index lands on the flag, like
                                // the other paths.
                                i += 2;
                            }
                        }
                        else
                        { i += 4; }
                        // Now on the flag item; the loop's own increment moves to the next leaf or
                        // nested list.
                        i++;
                    }
                    //含有规则。
                    else
                    {
                        // A nested list is a child group; it is rendered recursively under its own
                        // label.
                        StrMsg += string.Format("{0}{1}：\r\n{2}",
                            "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel),
                            "规则" + "000000".Substring(0, intLevel - 2) + intOrder,
                            ReplaceMessage(alMsg, ShowAll, intLevel));
                    }
                    // Not reached for skipped passed leaves, which count themselves before
                    // continuing.
                    intOrder++;
                }
            }
            return StrMsg;
        }
        #endregion
    }
}
