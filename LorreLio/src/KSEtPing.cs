/*
 * Grades a candidate's spreadsheet files against an XML answer specification and returns a score
 * scaled to a configured total. The caller sets the folder, total score, answer XML and display
 * flag, then calls Ping. Ping parses the XML into file groups of score points, each holding an
 * And/Or rule tree, and opens each group's workbook read-only through COM automation. It evaluates
 * each rule by reading a value from the workbook and comparing it with the standard answer.
 * Per-rule details go into nested ArrayLists in PingInfo, failures are appended to ShowErr, and a
 * readable report is rendered into GradingMessage at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using Excel;                                      //Need to add Reference
using LorreLio.ParseParam;
using DalmeNo.Utils;
using LorreLio.Com;

namespace LorreLio
{
    /// <summary>
    /// KSEtPing:用WPS组件实现的Excel操作评分程序
    /// 
    /// 【use】：<br/>
    //          Dim objKSEtPing As New LorreLio.KSEtPing
    //          objKSEtPing.TestPath = strTestPath
    //          objKSEtPing.GetTotalScore = 100
    //          objKSEtPing.AnsCont = strAnsCont
    //          objKSEtPing.AllGM = False
    //          dblResult = objKSEtPing.Ping
    //          strErr = objKSEtPing.ShowErr
    //          strMsg = objKSEtPing.GradingMessage
    /// </summary>
    public class KSEtPing
    {
        /// <summary>
        /// 考生文件路径
        /// </summary>
        public string TestPath
        {
            // Ping appends a trailing backslash to this path when it is missing, and the changed
            // value is kept for later calls.
            set { m_TestPath = value; }
        }

        /// <summary>
        /// 题库中试题的总分
        /// </summary>
        public float GetTotalScore
        {
            // Points to distribute over all score points: each point is worth its weight divided
            // by the summed weight of every point, times this value.
            set { m_GetTotalScore = value; }
        }

        /// <summary>
        /// 标准答案
        /// </summary>
        public string AnsCont
        {
            // Expected to be the QuestItem XML fragment without a declaration, because
            // ReadXMLAnsCont prepends a UTF-8 declaration before parsing.
            set { m_AnsCont = value; }
        }

        /// <summary>
        /// 错评信息
        /// </summary>
        public string ShowErr
        {
            // Cleared when Ping starts, then appended to for each failing point, each failing
            // group and each parse error, one line each with the group and point numbers.
            get { return m_ShowErr; }
        }

        /// <summary>
        /// 评分信息(是否满足分组评分条件)
        /// </summary>
        public bool AllGM
        {
            // Passed to ReplaceMessage as its show-all switch. True lists every score point and
            // every rule with full details. False lists only points that scored below their full
            // value and, within them, only the failing rules by description.
            set { m_AllGM = value; }
        }

        /// <summary>
        /// 分组信息
        /// </summary>
        public string GradingMessage
        {
            // Filled once, after all groups are processed, so it stays empty when Ping returns
            // early.
            get { return m_GradingMessage; }
        }

        /// <summary>
        /// 考生评分结果
        /// </summary>
        public ArrayList PingInfo
        {
            // Null until a Ping call gets past parsing. After that it holds one ArrayList per
            // group: file name, "Com" or "OpenXML", then either one entry per score point (name,
            // full score, earned score, description, rule details) or an error message string.
            get { return m_PingInfo; }
        }

        private string m_TestPath = "";
        /// <summary>
        /// While this stays 0, every point's full and earned score is weight / total weight * 0, so
        /// all of them come out as 0.
        /// </summary>
        private float m_GetTotalScore = 0;
        private string m_ShowErr = "";
        private string m_GradingMessage = "";
        private string m_AnsCont = "";
        private ArrayList m_PingInfo = null;
        private bool m_AllGM = false;

        /// <summary>
        /// WPS对象变量
        /// </summary>
        private Excel._Application objAppExcel = null;

        #region 开放的函数 Ping
        /// <summary>
        /// 评分方法
        /// </summary>
        /// <returns>返回考生评分总分结果</returns>
        public float Ping()
        {
            // Summed in decimal and converted to float only when returned.
            decimal retScore = 0;
            //是否有文件组评分发生异常
            bool bGroupErr = false;
            m_ShowErr = "";
            m_GradingMessage = "";

            try
            {
                // A missing or empty folder returns 0 with a message in ShowErr, unlike the -1
                // returned when the specification cannot be parsed.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(retScore);
                }

                if (!m_TestPath.EndsWith("\\"))
                {
                    m_TestPath += "\\";
                }

                #region 读取Param表中Value的ParseParam对象
                // ReadXMLAnsCont writes its own reason into ShowErr before returning null, so only
                // -1 is returned here.
                List<ScorePointGroup> ScorePointGroupLst = ReadXMLAnsCont(m_AnsCont);                             //解析约定
                if (ScorePointGroupLst == null)
                {
                    return -1;
                }
                // A QuestItem with no element children parses to zero groups and also returns -1.
                if (ScorePointGroupLst.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                // Sum of every score point's weight across all groups, chosen the same way Ping
                // chooses each point's full score below. For example, weights 2, 3 and 5 give 10,
                // and with a total of 100 the weight-3 point is worth 3 / 10 * 100 = 30.
                decimal TotalWeight = 0;
                foreach (ScorePointGroup spg in ScorePointGroupLst)
                {
                    foreach (ScorePointDefine spd in spg.ScorePointDefineLst)
                    {
                        TotalWeight += GetTotalWeight(spd.MarkRule);
                    }
                }
                #endregion

                #region 处理关键点
                // Created only after parsing succeeds, so an early return leaves the previous
                // call's list in place.
                m_PingInfo = new ArrayList();
                int iGroup = 0;
                foreach (ScorePointGroup spg in ScorePointGroupLst)
                {
                    string strPingFile = "";
                    iGroup++;
                    ArrayList info = new ArrayList();                                //评分信息为一个二维数组
                    info.Add(spg.FileName);                                          //第一位为文件名
                    // The label only describes the group in the report; the workbook is opened the
                    // same way for either ParseType.
                    string type = spg.ParseType == 1 ? "Com" : "OpenXML";           //第二位为OfficePing类型
                    info.Add(type);
                    try
                    {
                        try
                        {
                            strPingFile = Path.Combine(m_TestPath, spg.FileName);
                            #region 检查评分文件
                            // When the exact name is absent, files matching name-part*extension
                            // are searched, split at the first dot, so "da ta.xlsx" is found for
                            // "data.xlsx". A match whose name equals the specified one once spaces
                            // are removed wins. Otherwise the first match is used, and no match
                            // raises a group-level PingException.
                            if (String.IsNullOrEmpty(spg.FileName) || !File.Exists(strPingFile))
                            {
                                int intPos = spg.FileName.IndexOf(".");
                                string strFileNameLeft = spg.FileName.Substring(0, intPos);
                                string strFileNameRight = spg.FileName.Substring(intPos);
                                DirectoryInfo TheFolder = new DirectoryInfo(m_TestPath);
                                FileInfo[] dir = TheFolder.GetFiles(strFileNameLeft + "*" + strFileNameRight);
                                foreach (FileInfo NextFile in dir)
                                {
                                    if (NextFile.Name.Replace(" ", "").Equals(spg.FileName, StringComparison.OrdinalIgnoreCase) ||
                                       NextFile.Name.Replace(" ", "").Equals(spg.FileName + strFileNameRight, StringComparison.OrdinalIgnoreCase))
                                    {
                                        strPingFile = NextFile.FullName;
                                        break;
                                    }
                                }
                                // Falls back to the first file in the order GetFiles returned them
                                // when no candidate matched after removing spaces.
                                if (!File.Exists(strPingFile))
                                {
                                    if (dir.Length > 0)
                                    {
                                        strPingFile = Path.Combine(m_TestPath, dir[0].Name);
                                    }
                                    else
                                    {
                                        throw new PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", spg.FileName));
                                    }
                                }
                            }

                            // Size is checked before opening. Zero bytes is rejected, and so is
                            // anything above 100 measured as bytes / 1024 / 1024: 104,857,601
                            // bytes gives just over 100. Both cases fail only this group.
                            FileInfo ff = new FileInfo(strPingFile);
                            double dblLen = ff.Length;
                            if (dblLen <= 0.01)
                            {
                                throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", spg.FileName));
                            }
                            dblLen = dblLen / 1024 / 1024;
                            if (dblLen > 100)
                            {
                                throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", spg.FileName));
                            }
                            #endregion

                            #region 根据ParseType初始化对象
                            // Also stores a newly created application in objAppExcel; the finally
                            // block of this group releases it through CloseApp.
                            object objPing = GetOperObjectByType(strPingFile);
                            #endregion

                            #region 处理该关键点
                            // Counts points within the group from 1, matching the numbers written
                            // to ShowErr.
                            int iSP = 0;
                            foreach (ScorePointDefine spd in spg.ScorePointDefineLst)
                            {
                                iSP++;
                                // Collects rule detail entries: six per evaluated leaf rule,
                                // optionally preceded by an "And|n" or "Or|n" header, with nested
                                // lists for subgroups. ReplaceMessage walks this same layout.
                                ArrayList info1 = new ArrayList();                   //评分关键点信息为一个二维数组,的第3个元素    
                                // Both stay 0 if an exception occurs before they are set, and the
                                // finally block records them as they are.
                                decimal fullScore = 0;
                                decimal pingScore = 0;
                                try
                                {
                                    try
                                    {
                                        string strMsg = "";
                                        string ErrorInfo = "";
                                        #region 根据规则获取考生得分
                                        MarkRule math = spd.MarkRule;
                                        // A rule node with exactly one child is scored by that
                                        // child alone. Its FullScore is the weight, the logic
                                        // operator is ignored and no header is added to info1,
                                        // matching GetTotalWeight.
                                        if (math.MarkRuleLst.Count == 1)
                                        {
                                            fullScore = math.MarkRuleLst[0].FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                            bool bRestlt = GetScore(objPing, strPingFile, math.MarkRuleLst[0], out strMsg);
                                            strMsg = AddPingMarkRule(strMsg, bRestlt, info1);
                                            if (bRestlt)
                                            {
                                                pingScore = fullScore;
                                                retScore += pingScore;
                                            }
                                            else
                                            {
                                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", iGroup, iSP, strMsg);
                                            }
                                        }
                                        else if (math.LogicOper == 0)
                                        {
                                            // And: every child must pass to earn the node's own
                                            // FullScore. Evaluation stops at the first failing
                                            // child, whose error is the only one reported.
                                            info1.Add("And|" + math.MarkRuleLst.Count.ToString());
                                            bool bRestlt = true;
                                            fullScore = math.FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                            foreach (MarkRule mr in math.MarkRuleLst)
                                            {
                                                bRestlt = PingMarkRule(objPing, strPingFile, mr, ref info1, out ErrorInfo);
                                                if (!bRestlt)
                                                {
                                                    m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", iGroup, iSP, ErrorInfo);
                                                    break;
                                                }
                                            }
                                            if (bRestlt)
                                            {
                                                pingScore = fullScore;
                                                retScore += pingScore;
                                            }
                                        }
                                        else if (math.LogicOper == 1)
                                        {
                                            info1.Add("Or|" + math.MarkRuleLst.Count.ToString());
                                            // Or: the full value is the largest child FullScore,
                                            // but the score earned is that of the first child that
                                            // passes. With children weighted 4 and 2, total weight
                                            // 10 and total 100, the full value is 40, and passing
                                            // only the second child earns 20.
                                            fullScore = -1;
                                            foreach (MarkRule mr in math.MarkRuleLst)
                                            {
                                                if (mr.FullScore > fullScore) fullScore = mr.FullScore;
                                            }
                                            fullScore = fullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                            bool bSuccess = false;
                                            string strErr = "";
                                            foreach (MarkRule mr in math.MarkRuleLst)
                                            {
                                                bool bRestlt = false;
                                                bRestlt = PingMarkRule(objPing, strPingFile, mr, ref info1, out ErrorInfo);
                                                if (bRestlt)
                                                {
                                                    pingScore = mr.FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                                    retScore += pingScore;
                                                    bSuccess = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    // Errors from each failing alternative are
                                                    // concatenated and reported only if no alternative
                                                    // passes.
                                                    strErr += ErrorInfo;
                                                }
                                            }
                                            if (!bSuccess)
                                            {
                                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", iGroup, iSP, strErr);
                                            }
                                        }
                                        #endregion
                                    }
                                    catch (PingException pe)
                                    {
                                        // An exception in one point is recorded and scoring
                                        // continues with the next point. This point then earns
                                        // nothing, and the group and the run are not marked as
                                        // failed.
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", iGroup, iSP, pe.Message);
                                    }
                                    catch (Exception ex)
                                    {
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}\r\n", iGroup, iSP, ex.Message);
                                    }
                                }
                                finally
                                {
                                    // Recorded for every point, including ones that threw, so
                                    // ReplaceMessage sees one entry per point, in order, starting
                                    // at index 2.
                                    ArrayList info2 = new ArrayList();               //评分关键点信息为一个五维数组                                                                       
                                    info2.Add(spd.WepName);                         //第一位：评分点名称 
                                    info2.Add(fullScore);                           //第二位：评分点满分
                                    info2.Add(pingScore);                           //第三位：评分点得分
                                    info2.Add(spd.ScorePointDesc);                 //第四位：评分点描述
                                    info2.Add(info1);                               //第五位：评分信息，该信息是一个动态多维数组

                                    info.Add(info2);
                                }
                            }
                            #endregion

                            // Closes the workbook without saving; errors here are ignored, so they
                            // neither change the score nor fail the group.
                            try
                            {
                                Object Nothing = System.Type.Missing;
                                Excel._Workbook wb = objPing as Excel._Workbook;
                                if (wb != null)
                                {
                                    wb.Close(false, Nothing, Nothing);
                                    wb = null;
                                }
                            }
                            catch
                            {
                            }
                        }
                        catch (PingException pe)
                        {
                            // A PingException from the file checks fails this group only. Its
                            // message becomes the group's third entry, and the score from other
                            // groups is untouched.
                            m_ShowErr += string.Format("第 {0} 组，{1}。\r\n", iGroup, pe.Message);
                            info.Add(pe.Message);
                        }
                        catch (Exception ex)
                        {
                            m_ShowErr += string.Format("第 {0} 组，评分程序发生异常，详细信息如下：{1}\r\n", iGroup, ex.Message);
                            info.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");

                            // Any other exception marks the whole run as failed. Later groups are
                            // still processed and their points still add to retScore, but
                            // bGroupErr forces the final result back to -1.
                            retScore = -1;
                            bGroupErr = true;
                        }
                    }
                    finally
                    {
                        // The group's info is stored even after a failure. CloseApp runs for every
                        // group, so the next group opens a fresh application.
                        m_PingInfo.Add(info);
                        CloseApp();
                    }
                }
                #endregion
                if (bGroupErr)
                {
                    retScore = -1;
                }

                // The summary is built only after all groups are done, from m_PingInfo. Both
                // texts are cleared when Ping starts, so a repeated call reports only its own run.
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM, 0);
            }
            catch (Exception ex)
            {
                // Catches anything outside the per-group handlers, such as an exception while
                // summing weights or rendering the report, and returns -1.
                m_ShowErr += "评分程序发生异常，详细信息如下：" + ex.Message;
                retScore = -1;
            }
            return Convert.ToSingle(retScore);
        }

        /// <summary>
        /// Returns one score point's weight using the same choice Ping uses for its full value: a
        /// single child's FullScore, an And node's own FullScore, or the largest child FullScore
        /// for Or. Only the top node is inspected, so nested groups count only through these
        /// numbers.
        /// </summary>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            decimal retWeight = 0;
            if (markRule.MarkRuleLst.Count == 1)
            {
                retWeight += markRule.MarkRuleLst[0].FullScore;
            }
            else if (markRule.LogicOper == 0)   //And
            {
                retWeight += markRule.FullScore;
            }
            else if (markRule.LogicOper == 1)   //Or
            {
                // Starts at -1 so that any child, even one weighted 0, replaces it; an Or node
                // with no children adds -1.
                decimal wei = -1;
                foreach (MarkRule mr in markRule.MarkRuleLst)
                {
                    if (mr.FullScore > wei)
                    {
                        wei = mr.FullScore;
                    }
                }
                retWeight += wei;
            }
            return retWeight;
        }

        /// <summary>
        /// 单条评分规则
        /// </summary>
        /// <param name="obj">WPS对象</param>
        /// <param name="PingFile">被遍历的文件</param>
        /// <param name="markRule">评分规则</param>
        /// <param name="MsgInfo">返回的信息包,二维数组</param>
        /// <param name="ErrorInfo">返回的错误信息包</param>
        /// <returns>本条规则评分后得分</returns>
        private bool PingMarkRule(object obj, string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            #region ---处理评分规则
            //定义评分信息
            string strMsg = "";
            // Evaluates one rule node recursively, appending its details to MsgInfo and its
            // failure text to ErrorInfo; the returned flag is the node's pass or fail.
            string strErr = "";
            ErrorInfo = "";
            //得到评分规则
            if (!markRule.IsSingleSr)                                              //如果是组合规则
            {
                // Each And or Or node with several children appends one nested ArrayList to
                // MsgInfo, headed by "And|n" or "Or|n", holding its children's entries, so MsgInfo
                // mirrors the rule tree for ReplaceMessage.
                int intLOper = markRule.LogicOper;
                List<MarkRule> LstMR = markRule.MarkRuleLst;
                // An empty group throws a plain Exception, which Ping reports with the point's
                // generic error text.
                if (LstMR == null || LstMR.Count == 0)
                {
                    throw new Exception("没有定义评分规则");
                }
                else if (LstMR.Count == 1)                                    //如果只有一个子规则则直接声明即可忽略组合条件
                {
                    // A one-child node is flattened: the child's six entries go straight into
                    // MsgInfo with no header.
                    bool bSuccess = GetScore(obj, PingFile, LstMR[0], out strMsg);
                    strMsg = AddPingMarkRule(strMsg, bSuccess, MsgInfo);
                    if (bSuccess) return true;
                    else ErrorInfo += strMsg;
                }
                else
                {
                    if (intLOper == 0) //And方式
                    {
                        ArrayList AndMsgInfo = new ArrayList();
                        AndMsgInfo.Add("And|" + markRule.MarkRuleLst.Count.ToString());
                        bool bSuccess = true;
                        foreach (MarkRule mr in LstMR)
                        {
                            strMsg = "";
                            strErr = "";
                            // Each child writes into AndMsgInfo. Only the first failing child's
                            // errors are kept, because the loop stops there.
                            bSuccess = PingMarkRule(obj, PingFile, mr, ref AndMsgInfo, out strErr);
                            if (!bSuccess)
                            {
                                ErrorInfo += strErr;
                                break;
                            }
                        }
                        // The nested list is attached even on failure, so the report can show
                        // which child failed.
                        MsgInfo.Add(AndMsgInfo);
                        return bSuccess;
                    }
                    else if (intLOper == 1)  //Or方式
                    {
                        ArrayList OrMsgInfo = new ArrayList();
                        OrMsgInfo.Add("Or|" + markRule.MarkRuleLst.Count.ToString());
                        bool bSuccess = false;
                        // Alternatives are evaluated in order and the first one that passes ends
                        // the Or. Errors are gathered from the failing alternatives before it and
                        // cleared when one passes.
                        foreach (MarkRule mr in LstMR)
                        {
                            bSuccess = PingMarkRule(obj, PingFile, mr, ref OrMsgInfo, out strErr);
                            if (!bSuccess)
                            {
                                ErrorInfo += strErr;
                            }
                            else
                            {
                                break;
                            }
                        }
                        if (bSuccess)
                        {
                            ErrorInfo = "";
                        }
                        MsgInfo.Add(OrMsgInfo);
                        return bSuccess;
                    }
                }
                // Reached when a one-child node fails or LogicOper is neither 0 nor 1.
                return false;
            }
            else                                                                   //如果是单条规则则直接引入对象验证
            {
                // Leaf rule: one GetScore call, whose six detail entries are appended directly to
                // MsgInfo.
                bool bSuccess = GetScore(obj, PingFile, markRule, out strMsg);
                strMsg = AddPingMarkRule(strMsg, bSuccess, MsgInfo);
                if (bSuccess)
                {
                    return true;
                }
                else
                {
                    ErrorInfo += strMsg;
                    return false;
                }
            }
            #endregion
        }

        /// <summary>
        /// 读取考生文件关键点属性
        /// </summary>
        /// <param name="obj">WPS对象</param>
        /// <param name="PingFile">评分文件</param>
        /// <param name="markRule">评分规则</param>
        /// <param name="ScoreMsg">该关键点的分数信息</param>
        /// <returns>本条规则评分后得分</returns>
        private bool GetScore(object obj, string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            // Reads the candidate's value through the rule's FindParams. It then compares it with
            // the standard answer, using the scalar comparer when the lookup produced only text
            // and the list comparer when it produced LstResult.
            ScoreMsg = "";
            //查找参数
            KsAnswerOfString KsAnsStr = markRule.FindParams.GetKsAnswer(obj, PingFile);
            string ErrorInfo = "";
            bool bResult = false;

            // A lookup error leaves bResult false without any comparison being made.
            if (String.IsNullOrEmpty(KsAnsStr.ErrInfo))
            {
                //对比标准答案与考生答案
                if (KsAnsStr.LstResult == null)
                {
                    bResult = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, KsAnsStr.KsAnswerTxt, markRule.StdAnswer, ref ErrorInfo);
                }
                else
                {
                    bResult = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, KsAnsStr.LstResult, markRule.StdAnswer, ref ErrorInfo);
                }
            }
            //标准答案
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            // ScoreMsg is a "@#$"-separated record that AddPingMarkRule splits: description and
            // standard answer first. Then comes either one part starting with "Err" plus the
            // lookup error, or the candidate answer, operator description and comparison message,
            // giving 3 or 5 parts.
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            if (!String.IsNullOrEmpty(KsAnsStr.ErrInfo))
            {
                ScoreMsg += "@#$Err" + KsAnsStr.ErrInfo;
            }
            else
            {
                ScoreMsg += "@#$" + KsAnsStr.GetKsAnswerInfo();
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                ScoreMsg += "@#$" + ErrorInfo;
            }
            return bResult;
        }

        /// <summary>
        /// 将约定内容string转换成数学对象ParsePram
        /// </summary>
        /// <param name="strAnsCont"></param>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            // The declaration is prepended so callers pass only the fragment. If LoadXml rejects
            // the text, it is parsed again from its UTF-8 bytes through a stream.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;

            XmlDocument xmlA = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while parsing.
            xmlA.XmlResolver = null;
            XmlNode xmlRoot = null;
            try
            {
                try
                {
                    xmlA.LoadXml(strAnsCont);
                }
                catch
                {
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        xmlA.Load(ms);
                    }
                }

                // Without a QuestItem root, xmlRoot is null and the next access throws, which the
                // generic handler reports as a parse failure.
                xmlRoot = xmlA.SelectSingleNode("/QuestItem");

                #region 读取Param表中Value的XML内容ParamDefine对象
                List<ScorePointGroup> retLstSPD = new List<ScorePointGroup>();
                XmlNodeList child1 = xmlRoot.ChildNodes;                          //解析上述内容的子节点
                // Each element child of the root becomes one file group; text and comment nodes
                // are dropped by the XmlElement cast.
                foreach (XmlNode item1 in child1)
                {
                    XmlElement childElement1 = item1 as XmlElement;
                    if (childElement1 != null)
                    {
                        string strFile = childElement1.GetAttribute("FileName");
                        string strParseType = childElement1.GetAttribute("ParseType");
                        // A missing ParseType means 0; a non-numeric value throws and fails the
                        // whole parse, as does a non-numeric IsSingleMarkRule below.
                        int intParseType = String.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType);
                        ScorePointGroup spd = new ScorePointGroup();
                        spd.FileName = strFile;
                        spd.ParseType = intParseType;
                        spd.PassWord = childElement1.GetAttribute("PassWord");

                        XmlNodeList child2 = childElement1.ChildNodes;            //解析上述内容的子节点
                        List<ScorePointDefine> lstSPD = new List<ScorePointDefine>();
                        foreach (XmlNode item2 in child2)
                        {
                            XmlElement childElement2 = item2 as XmlElement;
                            if (childElement2 != null)
                            {
                                string strIsSingleMarkRule = childElement2.GetAttribute("IsSingleMarkRule");//是否有MarkRule子类
                                int intIsSingleMarkRule = String.IsNullOrEmpty(strIsSingleMarkRule) ? 0 : Convert.ToInt32(strIsSingleMarkRule);
                                string strWepName = childElement2.GetAttribute("WepName");                      //评分点名
                                string strWepType = childElement2.GetAttribute("WepType");                      //评分点类型

                                //目前支持段落，边框，图表
                                if (!"ParaFind".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Border".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Chart".Equals(strWepType, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Any other score point type rejects the whole specification,
                                    // not just this point.
                                    throw new PingException("暂不支持题型'" + strWepType + "'的解析");
                                }

                                ScorePointDefine csp = new ScorePointDefine();
                                csp.IsSingleMarkRule = intIsSingleMarkRule;
                                csp.WepName = strWepName;
                                csp.WepType = strWepType;

                                MarkRule mr = null;
                                XmlNodeList child3 = childElement2.ChildNodes;            //解析上述内容的子节点
                                foreach (XmlNode item3 in child3)
                                {
                                    XmlElement childElement3 = item3 as XmlElement;
                                    if (childElement3 != null)
                                    {
                                        // If several MarkRuleGroup children exist, the last one
                                        // parsed replaces the earlier ones; other element names
                                        // are ignored.
                                        if (childElement3.Name.ToLower() == "markrulegroup")
                                        {
                                            mr = GetMarkRuleGroup(childElement3, strWepType, intParseType);
                                        }
                                        if (childElement3.Name.ToLower() == "scorepointdesc")
                                        {
                                            csp.ScorePointDesc = childElement3.InnerText;
                                        }
                                    }
                                }
                                if (mr == null)
                                {
                                    throw new PingException("解析评分规则对象为空");
                                }
                                csp.MarkRule = mr;

                                lstSPD.Add(csp);
                            }
                        }
                        spd.ScorePointDefineLst = lstSPD;

                        retLstSPD.Add(spd);
                    }
                }
                #endregion
                return retLstSPD;
            }
            catch (PingException pe)
            {
                // Returning null rather than throwing lets Ping stop with -1 while ShowErr keeps
                // the reason. PingExceptions keep their own text; all other errors get a generic
                // message.
                m_ShowErr += pe.Message;
                return null;
            }
            catch (Exception)
            {
                m_ShowErr += "约定解析失败。";
                return null;
            }
        }

        /// <summary>
        /// Builds one rule node from a MarkRuleGroup element. LogicOper "And" in any case gives 0,
        /// and any other value or a missing attribute gives 1 (Or). FullScore is required and read
        /// with Convert.ToDecimal, so an empty attribute throws, and NotLeaf "1" marks the node as
        /// not a leaf. Child MarkRule and MarkRuleGroup elements are added in document order, the
        /// latter recursively.
        /// </summary>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType)
        {
            MarkRule retMarkRule = new MarkRule();
            retMarkRule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            retMarkRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            retMarkRule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));

            List<MarkRule> lst = new List<MarkRule>();
            foreach (XmlNode item2 in xmlElement.ChildNodes)
            {
                XmlElement childElement2 = item2 as XmlElement;
                if (childElement2 != null)
                {
                    if (childElement2.Name.ToLower() == "markrule")
                    {
                        lst.Add(GetMarkRule(childElement2, WepType, ParseType));
                    }

                    if (childElement2.Name.ToLower() == "markrulegroup")
                    {
                        lst.Add(GetMarkRuleGroup(childElement2, WepType, ParseType));
                    }
                }
            }
            retMarkRule.MarkRuleLst = lst;
            return retMarkRule;
        }

        /// <summary>
        /// Builds a leaf rule from a MarkRule element. FindParams selects what to read according to
        /// the score point's WepType, OperatorParam how to compare, and StdAnswer what to compare
        /// against. Unknown child elements are ignored, and a missing child leaves that property
        /// unassigned here.
        /// </summary>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType)
        {
            MarkRule retMarkRule = new MarkRule();

            retMarkRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            foreach (XmlNode mr in xmlElement.ChildNodes)
            {
                XmlElement mrChD2E = mr as XmlElement;
                if (mrChD2E != null)
                {
                    if (mr.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase)) //查找参数
                    {
                        #region FindParams
                        if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            EtParseParamOfParaFindCom csp = new EtParseParamOfParaFindCom();
                            csp.SheetName = mrChD2E.GetAttribute("SheetName");
                            csp.SheetNameAlias = String.IsNullOrEmpty(mrChD2E.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(mrChD2E.GetAttribute("SheetNameAlias"));

                            csp.Find = mrChD2E.GetAttribute("Find");
                            csp.Row = mrChD2E.GetAttribute("Row");
                            csp.Range = mrChD2E.GetAttribute("Range");

                            csp.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(mrChD2E);

                            retMarkRule.FindParams = csp;
                        }
                        else if ("Border".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            EtParseParamOfBorderCom csp = new EtParseParamOfBorderCom();
                            csp.SheetName = mrChD2E.GetAttribute("SheetName");
                            csp.SheetNameAlias = String.IsNullOrEmpty(mrChD2E.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(mrChD2E.GetAttribute("SheetNameAlias"));

                            csp.BorderIndex = ScoringConst.SetFindParam(mrChD2E.GetAttribute("BorderIndex"));

                            csp.Row = mrChD2E.GetAttribute("Row");
                            csp.Range = mrChD2E.GetAttribute("Range");

                            csp.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(mrChD2E);

                            retMarkRule.FindParams = csp;
                        }
                        else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            EtParseParamOfChartCom csp = new EtParseParamOfChartCom();

                            csp.SheetName = mrChD2E.GetAttribute("SheetName");
                            csp.SheetNameAlias = String.IsNullOrEmpty(mrChD2E.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(mrChD2E.GetAttribute("SheetNameAlias"));
                            csp.FndChartIndex = ScoringConst.SetFindParam(mrChD2E.GetAttribute("FndChartIndex"));
                            csp.Find_SeriesIndex = ScoringConst.SetFindParam(mrChD2E.GetAttribute("Find_SeriesIndex"));
                            csp.Find_SeriesXValueIndex = ScoringConst.SetFindParam(mrChD2E.GetAttribute("Find_SeriesXValueIndex"));

                            csp.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(mrChD2E);

                            retMarkRule.FindParams = csp;
                        }
                        #endregion
                    }
                    else if (mr.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))       //操作符
                    {
                        #region OperatorParam
                        retMarkRule.OperatorParam = new OperatorParam();
                        retMarkRule.OperatorParam.CaseSensitive = "1".Equals(mrChD2E.GetAttribute("CaseSensitive"));
                        retMarkRule.OperatorParam.IgnoreAllBlanks = "1".Equals(mrChD2E.GetAttribute("IgnoreAllBlanks"));
                        retMarkRule.OperatorParam.IgnorePunctuations = "1".Equals(mrChD2E.GetAttribute("IgnorePunctuations"));
                        retMarkRule.OperatorParam.IgnoreQuotesCase = "1".Equals(mrChD2E.GetAttribute("IgnoreQuotesCase"));
                        retMarkRule.OperatorParam.IgnorePuncStrings = mrChD2E.GetAttribute("IgnorePuncStrings");
                        retMarkRule.OperatorParam.IgnorePuncWordStrings = mrChD2E.GetAttribute("IgnorePuncWordStrings");
                        // ValueType and the operator code in the inner text are required integers.
                        // IsTrueOrFalseToInt defaults to 0 when empty, and the flag attributes
                        // above count as true only for exactly "1".
                        retMarkRule.OperatorParam.ValueType = Convert.ToInt32(mrChD2E.GetAttribute("ValueType"));
                        retMarkRule.OperatorParam.IsTrueOrFalseToInt = mrChD2E.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(mrChD2E.GetAttribute("IsTrueOrFalseToInt"));
                        retMarkRule.OperatorParam.OperType = Convert.ToInt32(mrChD2E.InnerText);
                        #endregion
                    }
                    else if (mr.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))           //标准答案
                    {
                        #region StdAnswer
                        retMarkRule.StdAnswer = new StdAnswer();
                        List<string> stdAnsVals = new List<string>();
                        foreach (XmlNode val in mrChD2E.ChildNodes)
                        {
                            XmlElement valChD2E = val as XmlElement;
                            if (valChD2E != null)
                            {
                                if (val.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))           //标准答案
                                {
                                    stdAnsVals.Add(val.InnerText);
                                }
                                else if (val.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))  //标准答案描述
                                {
                                    retMarkRule.StdAnswer.StdAnswerValueDesc = val.InnerText;
                                }
                            }
                        }
                        // One Value gives a plain text answer (AnsType 0), two or more give a list
                        // answer (AnsType 1), and none rejects the whole specification through
                        // PingException.
                        if (stdAnsVals.Count == 0)
                        {
                            throw new PingException("未定义标准作答");
                        }
                        if (stdAnsVals.Count == 1)
                        {
                            retMarkRule.StdAnswer.AnsType = 0;
                            retMarkRule.StdAnswer.StdAnswerText = stdAnsVals[0];
                        }
                        else
                        {
                            retMarkRule.StdAnswer.AnsType = 1;
                            retMarkRule.StdAnswer.StdAnswerLst = stdAnsVals;
                        }
                        #endregion
                    }
                }
            }
            return retMarkRule;
        }
        #endregion
        #region 公有函数
        /// <summary>
        /// Quits the application opened by GetOperObjectByType. KillProcess runs in the finally
        /// block even if Quit throws, and every error is swallowed so grading continues with the
        /// next group. objAppExcel is cleared only when Quit succeeds.
        /// </summary>
        private void CloseApp()
        {
            try
            {
                if (objAppExcel != null)
                {
                    try
                    {
                        objAppExcel.Quit();
                        objAppExcel = null;
                    }
                    finally
                    {
                        KillProcess("EXCEL");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Kills every process on the machine with the given name, not only the one this class
        /// started. An exception on any process ends the loop silently, leaving the remaining
        /// processes in the array running.
        /// </summary>
        private static void KillProcess(string processName)
        {
            //根据进程名字获取进程列表
            Process[] myProcess = System.Diagnostics.Process.GetProcessesByName(processName);
            try
            {
                //循环获取的进程列表，释放进程
                foreach (Process thisProcess in myProcess)
                {
                    //关掉进程
                    thisProcess.Kill();
                    thisProcess.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region 报错信息
        /// <summary>
        /// 根据该对象的类型打开该对象
        /// </summary>
        /// <param name="fileFullName">评分文件完整路径</param>
        /// <returns>返回打开的工作簿对象</returns>
        private object GetOperObjectByType(string fileFullName)
        {
            // Each call replaces objAppExcel with a new application. The third Workbooks.Open
            // argument, ReadOnly, is true, so the candidate file is opened read-only.
            objAppExcel = GetApplication_Excel();
            object options = true;
            return objAppExcel.Workbooks.Open(fileFullName, System.Type.Missing, options, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
        }
        #endregion
        /// <summary>
        /// The caller owns the returned instance: GetOperObjectByType stores it in objAppExcel and
        /// CloseApp later releases it.
        /// </summary>
        private static Excel._Application GetApplication_Excel()
        {
            // Creates a new instance each call rather than attaching to a running one (ProgID
            // "Excel.Application", which resolves to whichever spreadsheet application is registered
            // for it); here it is the WPS stand-in's Application: no COM activation.
            return new Excel.Application();
        }

        /// <summary>
        /// 格式化得分
        /// </summary>
        /// <param name="pingInfo"></param>
        /// <param name="PingRtn"></param>
        /// <param name="alMR"></param>
        /// <returns></returns>
        private string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            // Turns a GetScore record into six entries appended to alMR: description, standard
            // answer, candidate answer or the "Err"-prefixed error, operator, comparison message,
            // and the pass flag as "True" or "False". The 3-part error form is padded with two
            // empty strings so every leaf fills exactly six slots. Returns matching readable text,
            // with "Err" removed by Substring(3).
            string retMsg = "";
            string[] arryMsg = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            if (arryMsg.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)
            {
                alMR.Add(arryMsg[0]);
                alMR.Add(arryMsg[1]);
                alMR.Add(arryMsg[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(PingRtn.ToString());
                retMsg = "标准答案：[" + arryMsg[0] + "] " + arryMsg[1] + "\r\n" +
                         "                      错误信息：" + arryMsg[2].Substring(3) + "\r\n";
            }
            else if (arryMsg.Length == 5)
            {
                alMR.Add(arryMsg[0]);
                alMR.Add(arryMsg[1]);
                alMR.Add(arryMsg[2]);
                alMR.Add(arryMsg[3]);
                alMR.Add(arryMsg[4]);
                alMR.Add(PingRtn.ToString());
                retMsg = "标准答案：[" + arryMsg[0] + "] " + arryMsg[1] + "\r\n" +
                         "                      考生答案：" + arryMsg[2] + "\r\n" +
                         "                      对比操作符：" + arryMsg[3] + "\r\n" +
                         "                      对比结果：" + arryMsg[4] + "\r\n";
            }
            // Any other part count adds nothing to alMR and returns an empty string.
            return retMsg;
        }

        /// <summary>
        /// 替换分组信息中的信息
        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="ShowAll"></param>
        /// <returns></returns>
        private string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            // Renders PingInfo as text. Level 0 walks groups and score points, and deeper levels
            // walk one rule list from info1. Nested And/Or lists are rendered recursively with one
            // more tab of indentation per level.
            string retMsg = "";
            if (intLevel == 0)
            {
                // Group entries from index 2 on are score points; a string there is a group error
                // message, printed as it is.
                for (int i = 0; i < Msg.Count; i++)
                {
                    ArrayList tmpMsg = Msg[i] as ArrayList;
                    if (tmpMsg != null)
                    {
                        string strItemTmp = "";
                        for (int j = 2; j < tmpMsg.Count; j++)
                        {
                            ArrayList itmMsg = tmpMsg[j] as ArrayList;
                            if (itmMsg != null)
                            {
                                // A point is shown when it earned less than its full value or
                                // ShowAll is set. Its number is j - 1, so it keeps its position
                                // even when earlier points are hidden.
                                if (Convert.ToSingle(itmMsg[2]) < Convert.ToSingle(itmMsg[1]) | ShowAll)
                                {
                                    strItemTmp += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", j - 1, Math.Round(Convert.ToSingle(itmMsg[1]), 1));
                                    ArrayList itmMsgOfMarkRule = itmMsg[4] as ArrayList;
                                    if (itmMsgOfMarkRule != null && itmMsgOfMarkRule.Count > 0)
                                    {
                                        strItemTmp += string.Format("{0}", ReplaceMessage(itmMsgOfMarkRule, ShowAll, 1));
                                    }
                                    strItemTmp += string.Format("\t{0}{1}分\r\n\r\n", Convert.ToSingle(itmMsg[2]) < Convert.ToSingle(itmMsg[1]) ? "错误：" : "正确：", Math.Round(Convert.ToSingle(itmMsg[2]), 1));
                                }
                            }
                            else
                            {
                                strItemTmp += string.Format("\t{0}\r\n\r\n", tmpMsg[2]);
                            }
                        }
                        // Groups with nothing to show are left out entirely, header included.
                        if (!string.IsNullOrEmpty(strItemTmp))
                        {
                            retMsg += string.Format("第 {0} 组，评分文件：{1}\r\n", i + 1, tmpMsg[0]) + strItemTmp;
                        }
                    }
                }
            }
            else
            {
                // The first call from level 0 passes 1, so top-level rule lists render at level 2
                // with two tabs.
                intLevel++;
                if (ShowAll)
                {
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                    {
                        retMsg += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split(new char[] { '|' })[1]);
                    }
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                    {
                        retMsg += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split(new char[] { '|' })[1]);
                    }
                }
                // Counts every child, shown or skipped, so rule numbers keep their position in the
                // list.
                int j = 1;
                for (int i = 0; i < Msg.Count; i++)
                {
                    if (i == 0 && (Msg[i].ToString().ToUpper().Contains("And|".ToUpper()) || Msg[i].ToString().ToUpper().Contains("Or|".ToUpper())))
                    {
                        continue;//跳过Add("And|" + count) && Add("Or|" + count)
                    }
                    ArrayList arrayTmp = Msg[i] as ArrayList;
                    if (arrayTmp == null)
                    {
                        // Leaf entries come in runs of six with the pass flag at Msg[i + 5]; a
                        // passing rule's whole run is skipped when ShowAll is off.
                        if (!ShowAll && Convert.ToBoolean(Msg[i + 5]))
                        {
                            i = i + 5;//跳过正确的规则
                            j++;
                            continue;
                        }
                        // The number prefix has intLevel - 2 zeros: the third rule at level 2
                        // shows as 3, and the second rule inside a nested group at level 3 shows
                        // as 02.
                        retMsg += string.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + j, Msg[i]);
                        if (ShowAll)
                        {
                            i++;
                            retMsg += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            i++;
                            // In the error form the third slot starts with "Err", and i + 3 skips
                            // the two empty padding slots. Otherwise i stops on the flag slot, and
                            // the loop increment moves on to the next run.
                            if (!Msg[i].ToString().StartsWith("Err"))
                            {
                                retMsg += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                retMsg += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                retMsg += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                            }
                            else
                            {
                                retMsg += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i].ToString().Substring(3));
                                i = i + 3;
                            }
                        }
                        else
                        {
                            // Without ShowAll only a failing rule's description line is printed,
                            // and its remaining five slots are skipped.
                            i = i + 5;
                        }
                    }
                    else
                    {
                        // A nested list is a subgroup; it is rendered recursively, and its own
                        // header line appears only in ShowAll mode.
                        retMsg += string.Format("{0}规则{1}：\r\n{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + j, ReplaceMessage(arrayTmp, ShowAll, intLevel));
                    }
                    j++;
                }
            }
            return retMsg;
        }
    }
}
