/*
 * Grades presentation files against an XML answer convention and produces a score, an error text
 * and a review text for teachers. Ping parses the convention through ReadXMLAnsCont,
 * GetMarkRuleGroup and GetMarkRule into file groups of score points, each holding a tree of mark
 * rules. It then sums the weights with GetTotalWeight, so each point is worth its weight's share
 * of the configured total. For each group it finds the file, opens it read-only in a new
 * PowerPoint instance held in objAppPpt, and walks each point's rule tree through PingMarkRule and
 * GetScore. AddPingMarkRule stores each leaf result as six entries in the nested ArrayList tree
 * kept in m_PingInfo, which ReplaceMessage later turns into indented review text. CloseApp quits
 * PowerPoint and kills POWERPNT processes after every group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Diagnostics;
using SysaTix.Utils;
using SysaTix.ParseParam;
using SysaTix.Com;

namespace SysaTix
{
    /// <summary>
    /// 金山演示文档评分程序

    /// </summary>
    public class KSWppPing
    {
        #region 对外接口
        #region 属性
        /// <summary>
        /// 待评分文档所在路径

        /// </summary>
        public string TestPath
        {
            // Ping adds a trailing backslash to the stored field when it lacks one, so the altered
            // path stays in the field after a run.
            set
            {
                m_TestPath = value;
            }

        }

        /// <summary>
        /// 获取总分

        /// </summary>
        public float GetTotalScore
        {
            // Write-only despite its name: this is the total that the rule weights are scaled to.
            // With weights summing to 10 and a value of 100, a point of weight 3 is worth 3 / 10 *
            // 100 = 30.
            set
            {
                m_GetTotalScore = value;
            }
        }

        /// <summary>
        /// 异常信息

        /// </summary>
        public string ShowErr
        {
            // Holds the per-point and per-group error lines of the last Ping, each prefixed with
            // its group and point numbers and ended with CRLF.
            get
            {
                return m_ShowErr;
            }
        }

        /// <summary>
        /// 评阅信息

        /// </summary>
        public string GradingMessage
        {
            // Built at the end of Ping by ReplaceMessage from the detail tree; it stays empty when
            // Ping returns before scoring.
            get
            {
                return m_GradingMessage;
            }
        }

        /// <summary>
        /// 评分约定信息

        /// </summary>
        public string AnsCont
        {
            // Read only when Ping runs. The text needs a single QuestItem root and no XML
            // declaration of its own, because ReadXMLAnsCont prepends one.
            set
            {
                m_AnsCont = value;
            }
        }
        /// <summary>
        /// 评分详细信息

        /// </summary>
        public ArrayList PingInfo
        {
            // One ArrayList per group: the file name, the parse label, and then either one
            // five-entry list per score point (WepName, full score, score got, description, rule
            // detail list) or a single error message string.
            get { return m_PingInfo; }
        }
        /// <summary>
        /// 阅读评分详细信息

        /// </summary>
        public bool AllGM
        {
            // Chooses whether ReplaceMessage lists every point and rule with its answers, or only
            // the points that lost marks and the rules that failed.
            set { m_AllGM = value; }
        }
        #endregion

        /// <summary>
        /// 评分

        /// </summary>
        /// <returns>返回分数，如果小于0无法评分</returns>
        public float Ping()
        {
            // Kept as decimal while the scaled shares are added; it is converted to float only on
            // return.
            decimal score = 0;
            //是否有文件组评分发生异常
            bool bGroupErr = false;
            m_ShowErr = "";
            m_GradingMessage = "";
            try
            {
                #region 验证过程
                // A missing or empty folder returns 0, not -1, and only ShowErr gives the reason.
                // Callers must read ShowErr to tell this apart from a real zero.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(score);
                }
                // The separator is added to the field itself, so it persists after this call;
                // Path.Combine below joins correctly either way.
                if (!m_TestPath.EndsWith("\\"))
                {
                    m_TestPath += "\\";
                }
                #endregion

                #region 解析评分约定
                // A null result means parsing failed and ReadXMLAnsCont has already written the
                // reason to m_ShowErr. An empty list means the root had no child elements.
                List<ScorePointGroup> lstScSpg = ReadXMLAnsCont(m_AnsCont);
                if (lstScSpg == null)
                {
                    return -1;
                }
                if (lstScSpg.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }
                #endregion

                #region 获取总权重
                // Every score point of every group is weighed before any scoring starts.
                // GetTotalWeight must pick the same weight for each rule shape as the scoring
                // branches below, or the awarded shares no longer add up to GetTotalScore.
                decimal TotalWeight = 0;
                foreach (ScorePointGroup spg in lstScSpg)
                {
                    foreach (ScorePointDefine scSpDefine in spg.ScorePointDefineLst)
                    {
                        TotalWeight += GetTotalWeight(scSpDefine.MarkRule);
                    }
                }
                #endregion

                #region 评分过程
                //评分详细信息，主要给阅卷老师使用
                m_PingInfo = new ArrayList();

                // One-based group number, used in the error lines.
                int tnum = 0;       // 评分技术点计数器

                foreach (ScorePointGroup spg in lstScSpg)
                {
                    string filefullpath = "";
                    tnum++;

                    // Entries 0 and 1 hold the file name and the parse label. From index 2 on
                    // there is one list per score point, or the group's error text, and
                    // ReplaceMessage reads from index 2.
                    ArrayList alPingResult = new ArrayList();       // 评分点评分结果

                    #region 获取评分文档信息
                    alPingResult.Add(spg.FileName);
                    // Only the label depends on ParseType; the file is opened through PowerPoint
                    // below whatever the value is.
                    string strParseType = spg.ParseType == 1 ? "Com" : "OpenXML";
                    alPingResult.Add(strParseType);
                    #endregion

                    try
                    {

                        #region 验证评分文档

                        filefullpath = Path.Combine(m_TestPath, spg.FileName);

                        // When the named file is absent, the name is split at its first dot and
                        // the folder is searched for head*foot. For "ppt1.pptx" the pattern is
                        // "ppt1*.pptx". A file "ppt1 .pptx" is accepted because its name without
                        // spaces equals the expected name, and "ppt1.pptx.pptx" is accepted as the
                        // doubled-extension case.
                        if (string.IsNullOrEmpty(spg.FileName) || !File.Exists(filefullpath))
                        {
                            int intLen = spg.FileName.IndexOf(".");
                            string strhead = spg.FileName.Substring(0, intLen);
                            string strfoot = spg.FileName.Substring(intLen);
                            var dirInfo = new DirectoryInfo(m_TestPath);
                            FileInfo[] tmpFilesInfo = dirInfo.GetFiles(strhead + "*" + strfoot);
                            foreach (FileInfo fileInfo in tmpFilesInfo)
                            {
                                if (fileInfo.Name.Replace(" ", "").Equals(spg.FileName, StringComparison.OrdinalIgnoreCase)
                                    || fileInfo.Name.Replace(" ", "").Equals(spg.FileName + strfoot, StringComparison.OrdinalIgnoreCase))
                                {
                                    filefullpath = fileInfo.FullName;
                                    break;
                                }
                            }
                            // If there is no exact or space-insensitive match, the first file the
                            // pattern found is graded instead, for example "ppt1(2).pptx". The
                            // group fails only when the pattern found nothing.
                            if (!File.Exists(filefullpath))
                            {
                                if (tmpFilesInfo.Length != 0)
                                    filefullpath = Path.Combine(m_TestPath, tmpFilesInfo[0].Name);
                                else
                                    throw new Utils.PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", spg.FileName));
                            }

                        }


                        // Sizes are checked on whichever file was chosen. Zero bytes is rejected,
                        // and after conversion to megabytes anything above 100 is rejected;
                        // 104,857,601 bytes is just over that limit.
                        FileInfo f = new FileInfo(filefullpath);
                        double fileLen = f.Length;
                        if (fileLen <= 0.01)
                        {
                            throw new Utils.PingException(string.Format("评分目标文件‘{0}’大小为0。", spg.FileName));
                        }
                        fileLen = fileLen / 1024 / 1024;
                        if (fileLen > 100)
                        {
                            throw new Utils.PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", spg.FileName));
                        }
                        #endregion

                        #region 获取操作对象
                        // Sets objAppPpt as a side effect, and the group's finally block relies on
                        // it to quit PowerPoint.
                        object obj = GetOperObjectByType(filefullpath);
                        #endregion

                        #region 开始评分
                        // One-based point number within the group, used in the error lines.
                        int ptnum = 0;  //评分点计数器
                        foreach (ScorePointDefine scSpDefine in spg.ScorePointDefineLst)
                        {
                            ptnum++;

                            ArrayList alInfo = new ArrayList();
                            // Both start at 0, so the finally block records 0 and 0 when an
                            // exception comes before they are computed.
                            decimal FullScore = 0;
                            decimal ScoreGet = 0;
                            try
                            {
                                string PingMsg = "";
                                string tmpPingMsg = "";
                                MarkRule markRuleInfo = scSpDefine.MarkRule;

                                #region 如果评分规则只有一组时
                                // A single child goes straight to GetScore as a leaf, and its own
                                // FullScore is the weight, as in GetTotalWeight's single-child
                                // case. AddPingMarkRule puts its six flat detail entries into
                                // alInfo with no And/Or header.
                                if (markRuleInfo.MarkRuleLst.Count == 1)
                                {
                                    FullScore = markRuleInfo.MarkRuleLst[0].FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    bool PingRtn = GetScore(obj, filefullpath, markRuleInfo.MarkRuleLst[0], out PingMsg);
                                    PingMsg = AddPingMarkRule(PingMsg, PingRtn, alInfo);
                                    if (PingRtn)
                                    {
                                        ScoreGet = FullScore;
                                        score += ScoreGet;
                                    }
                                    else
                                    {
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", tnum, ptnum, PingMsg);
                                    }
                                }
                                #endregion
                                #region 如果评分规则超过1组
                                else
                                {
                                    #region 如果运算操作符为规则组之间的与关系（And）
                                    // And: the group's own FullScore is the weight, not the sum of
                                    // its children. The header "And|n" lets ReplaceMessage print
                                    // the rule count. Children run in order and the first failure
                                    // stops the loop, so later children are neither graded nor
                                    // logged.
                                    if (markRuleInfo.LogicOper == (int)EnumMarkRuleLogicOper.And)
                                    {
                                        alInfo.Add("And|" + markRuleInfo.MarkRuleLst.Count.ToString());

                                        bool PingRtn = true;
                                        FullScore = markRuleInfo.FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);

                                        foreach (MarkRule subMarkRule in markRuleInfo.MarkRuleLst)
                                        {
                                            PingRtn = PingMarkRule(obj, filefullpath, subMarkRule, ref alInfo, out tmpPingMsg);
                                            if (!PingRtn)
                                            {
                                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", tnum, ptnum, tmpPingMsg);
                                                break;
                                            }
                                        }
                                        if (PingRtn)
                                        {
                                            ScoreGet = FullScore;
                                            score += ScoreGet;
                                        }
                                    }
                                    #endregion
                                    #region 如果运算操作符为规则组之间的或关系（Or）
                                    else if (markRuleInfo.LogicOper == (int)EnumMarkRuleLogicOper.Or)
                                    {
                                        // Or: the point's full score is the largest child weight,
                                        // as in GetTotalWeight, but the marks awarded are the
                                        // weight of the first child that passes. With children
                                        // weighted 4 and 2, total weight 10 and GetTotalScore 100,
                                        // FullScore is 40. If only the second child passes,
                                        // ScoreGet is 20, and the review marks the point wrong
                                        // because 20 < 40.
                                        alInfo.Add("Or|" + markRuleInfo.MarkRuleLst.Count.ToString());

                                        bool PingRtn = false;
                                        // Starting at -1 lets any child weight, including 0,
                                        // replace it.
                                        FullScore = -1;
                                        foreach (MarkRule subMarkRule in markRuleInfo.MarkRuleLst)
                                        {
                                            if (subMarkRule.FullScore > FullScore)
                                            {
                                                FullScore = subMarkRule.FullScore;
                                            }
                                        }
                                        FullScore = FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);

                                        PingRtn = false;
                                        PingMsg = "";
                                        foreach (MarkRule subMarkRule in markRuleInfo.MarkRuleLst)
                                        {
                                            bool PingRtn_tmp = false;
                                            PingRtn_tmp = PingMarkRule(obj, filefullpath, subMarkRule, ref alInfo, out tmpPingMsg);
                                            if (PingRtn_tmp)
                                            {
                                                ScoreGet = subMarkRule.FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                                score += ScoreGet;
                                                PingRtn = true;
                                                break;
                                            }
                                            else
                                            {
                                                // The failure texts of all tried children are
                                                // gathered and reported only when no child passes.
                                                PingMsg += tmpPingMsg;
                                            }
                                        }

                                        if (!PingRtn)
                                        {
                                            m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", tnum, ptnum, PingMsg);
                                        }
                                    }
                                    #endregion
                                }
                                #endregion

                            }
                            catch (Utils.PingException pex)
                            {
                                // These per-point catches stop a failing rule from halting the
                                // other points of the same group. PingException messages are shown
                                // as they are; other exceptions get a generic prefix.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", tnum, ptnum, pex.Message);
                            }
                            catch (Exception ex)
                            {
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}\r\n", tnum, ptnum, ex.Message);
                            }
                            finally
                            {
                                // Runs even after an exception, so every score point gets a
                                // five-entry record that ReplaceMessage reads by position:
                                // FullScore at 1, ScoreGet at 2 and the rule detail list at 4.
                                ArrayList alInfo2 = new ArrayList();
                                alInfo2.Add(scSpDefine.WepName);
                                alInfo2.Add(FullScore);
                                alInfo2.Add(ScoreGet);
                                alInfo2.Add(scSpDefine.ScorePointDesc);
                                alInfo2.Add(alInfo);
                                alPingResult.Add(alInfo2);
                            }
                        }
                        #endregion

                        #region 关闭评分文档
                        try
                        {
                            // Only a PowerPoint presentation is closed here. Any failure is
                            // ignored because CloseApp in the group's finally block quits the
                            // application anyway.
                            PowerPoint._Presentation tmpPresentation = obj as PowerPoint._Presentation;
                            if (tmpPresentation != null)
                            {
                                tmpPresentation.Close();
                                tmpPresentation = null;
                            }
                        }
                        catch
                        {

                        }
                        #endregion
                    }
                    catch (Utils.PingException pex)
                    {
                        // Group-level PingException: a missing, empty or oversized file. The
                        // message becomes the group's entry at index 2, which ReplaceMessage
                        // prints in place of score points. Unlike other exceptions, this leaves
                        // the score untouched, so the group's points simply earn nothing.
                        m_ShowErr += string.Format("第 {0} 组，{1}。\r\n", tnum, pex.Message);
                        alPingResult.Add(pex.Message);
                    }
                    catch (Exception ex)
                    {
                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常，详细信息如下：{1}\r\n", tnum, ex.Message);
                        alPingResult.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");
                        // Any unexpected failure in a group marks the whole result as ungradable
                        // (-1). Later groups keep scoring, and the result is set to -1 again after
                        // the last group.
                        score = -1;
                        bGroupErr = true;
                    }
                    finally
                    {
                        // Runs for every group, so the detail list keeps one entry per group in
                        // order, and PowerPoint is quit before the next group opens its own
                        // instance.
                        m_PingInfo.Add(alPingResult);
                        CloseApp();
                    }
                }
                if (bGroupErr)
                {
                    score = -1;
                }

                #endregion
                #region 拼接阅卷意见
                // Both texts are cleared when Ping starts, so calling Ping twice on the same
                // instance reports only the second run.
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM, 0);
                #endregion

            }
            catch (Exception ex)
            {
                // Anything thrown outside the per-group and per-point handlers, including from
                // ReplaceMessage, ends grading with -1 and keeps the errors gathered so far.
                m_ShowErr = m_ShowErr + "评分程序发生异常，详细信息如下：" + ex.Message;
                score = -1;
                return Convert.ToSingle(score);
            }

            return Convert.ToSingle(score);
        }
        #endregion
        #region 评分操作的相关方法



        #region 获取总权重
        /// <summary>
        /// 获取总权重

        /// </summary>
        /// <param name="markRule">评分规则对象</param>
        /// <returns></returns>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            // Mirrors the weight choice in Ping: a single child's own FullScore, an And group's
            // own FullScore, or the largest child FullScore for Or. Take two points, one an And
            // group with FullScore 3 and one an Or group with children 4 and 2: the total is 3 + 4
            // = 7.
            decimal FullScore = 0;

            #region 如果操作符为单一评分规则组时
            if (markRule.MarkRuleLst.Count == 1)
            {
                FullScore += markRule.MarkRuleLst[0].FullScore;
            }
            #endregion
            #region 如果操作符为规则组之间的与关系（And）
            else if (markRule.LogicOper == (int)EnumMarkRuleLogicOper.And)
            {
                FullScore += markRule.FullScore;
            }
            #endregion
            #region 如果操作符为规则组之间的或关系（Or）
            else if (markRule.LogicOper == (int)EnumMarkRuleLogicOper.Or)
            {
                // -1 is the starting maximum, so a child weight of 0 still counts.
                decimal iFullScore = -1;
                foreach (MarkRule subMarkRule in markRule.MarkRuleLst)
                {
                    if (subMarkRule.FullScore > iFullScore)
                    {
                        iFullScore = subMarkRule.FullScore;
                    }
                }
                FullScore += iFullScore;
            }
            #endregion

            return FullScore;
        }
        #endregion

        #region 评分操作
        /// <summary>
        /// 评分操作

        /// </summary>
        /// <param name="obj">PowerPoint.Presentation 对象</param>
        /// <param name="PingFile">待评分的文档全路径</param>
        /// <param name="markRule">评分规则对象</param>
        /// <param name="MsgInfo">评阅日志</param>
        /// <param name="ErrorInfo">错误信息</param>
        /// <returns></returns>
        private bool PingMarkRule(object obj, string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            // Evaluates one rule subtree recursively, appending detail entries to MsgInfo and
            // failure text to ErrorInfo. A MarkRuleGroup element is handled as a group here only
            // when it had NotLeaf="1"; otherwise it reaches GetScore as a single rule.
            string scoreMsg = "";
            string nodeScore = "";
            ErrorInfo = "";

            //如果不是单独规则时
            if (!markRule.IsSingleSr)
            {
                int LogicOper = markRule.LogicOper;
                List<MarkRule> lstMarkRule = markRule.MarkRuleLst;

                #region 规则组规则无规则时
                if (lstMarkRule == null || lstMarkRule.Count == 0)
                {
                    // Thrown as a plain Exception, so Ping reports it under the generic
                    // program-error wording for that point.
                    throw new Exception("没有定义评分规则");
                }
                #endregion
                #region 如果只有一条规则，那么获取评分结果
                else if (lstMarkRule.Count == 1)
                {
                    // A one-child group is flattened: its six detail entries go straight into the
                    // caller's list with no header.
                    bool PingRtn = GetScore(obj, PingFile, lstMarkRule[0], out scoreMsg);
                    scoreMsg = AddPingMarkRule(scoreMsg, PingRtn, MsgInfo);

                    if (PingRtn)
                    {
                        return true;
                    }
                    else
                    {
                        ErrorInfo += scoreMsg;
                    }
                }
                #endregion
                #region 如果规则数量大于1
                else
                {
                    #region 如果运算操作符为组之间的And关系时
                    if (LogicOper == (int)EnumMarkRuleLogicOper.And)
                    {
                        // Each nested group gets its own list headed "And|n", added to MsgInfo as
                        // one element; ReplaceMessage recurses into it and indents it one level
                        // deeper.
                        ArrayList alInfo = new ArrayList();
                        alInfo.Add("And|" + markRule.MarkRuleLst.Count.ToString());

                        bool PingRtn = true;
                        foreach (MarkRule subMarkRule in lstMarkRule)
                        {
                            scoreMsg = "";
                            nodeScore = "";
                            PingRtn = PingMarkRule(obj, PingFile, subMarkRule, ref alInfo, out nodeScore);
                            if (!PingRtn)
                            {
                                ErrorInfo += nodeScore;
                                break;
                            }
                        }
                        // The list is added even after a failure, so it shows the children graded
                        // up to and including the one that failed.
                        MsgInfo.Add(alInfo);
                        return PingRtn;
                    }
                    #endregion
                    #region 如果运算操作符为组之间的Or关系时
                    else if (LogicOper == (int)EnumMarkRuleLogicOper.Or)
                    {
                        ArrayList alInfo = new ArrayList();
                        alInfo.Add("Or|" + markRule.MarkRuleLst.Count.ToString());

                        bool PingRtn = false;
                        // Or stops at the first child that passes; failure messages are kept only
                        // when no child passes.
                        foreach (MarkRule subMarkRule in lstMarkRule)
                        {
                            PingRtn = PingMarkRule(obj, PingFile, subMarkRule, ref alInfo, out nodeScore);
                            if (!PingRtn)
                            {
                                ErrorInfo += nodeScore;
                            }
                            else
                            {
                                break;
                            }
                        }
                        if (PingRtn)
                        {
                            // The accumulated failure text is cleared when a child passed.
                            ErrorInfo = "";
                        }
                        MsgInfo.Add(alInfo);
                        return PingRtn;
                    }
                    #endregion
                }
                #endregion
            }
            //如果是单独规则时
            else
            {
                // Leaf rule: the six detail entries from AddPingMarkRule go into MsgInfo. On
                // failure, the formatted text becomes ErrorInfo, not the raw "@#$" record.
                bool PingRtn = GetScore(obj, PingFile, markRule, out scoreMsg);
                scoreMsg = AddPingMarkRule(scoreMsg, PingRtn, MsgInfo);
                if (PingRtn)
                {
                    return true;
                }
                else
                {
                    ErrorInfo += scoreMsg;
                }
            }

            // Reached only by a failed leaf or a failed one-child group, whose text is already in
            // ErrorInfo.
            return false;
        }
        /// <summary>
        /// 对评分节点进行评分

        /// </summary>
        /// <param name="obj">PowerPoint.Presentation 对象</param>
        /// <param name="PingFile">待评分的文档全路径</param>
        /// <param name="markRule">单独规则</param>
        /// <param name="ScoreMsg">反馈信息</param>
        /// <returns></returns>
        private bool GetScore(object obj, string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            // GetKsAnswer on the rule's parameter object returns the student's answer container. A
            // non-empty ErrInfo skips the comparison, so the rule fails.
            ScoreMsg = "";
            //根据评分方法得到一个答案容器
            KsAnswerOfString ksAnwsObj = markRule.FindParams.GetKsAnswer(obj, PingFile);

            string tmpscoreMsg = "";

            bool IsScore = false;
            if (string.IsNullOrEmpty(ksAnwsObj.ErrInfo))
            {
                // A null LstResult means a single text answer; otherwise the list form is compared
                // with the standard answer.
                if (ksAnwsObj.LstResult == null)
                {
                    IsScore = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, ksAnwsObj.KsAnswerTxt, markRule.StdAnswer, ref tmpscoreMsg);
                }
                else
                {
                    IsScore = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, ksAnwsObj.LstResult, markRule.StdAnswer, ref tmpscoreMsg);
                }
            }
            // Builds a "@#$"-separated record that AddPingMarkRule splits: description, standard
            // answer, then either "Err" plus the error, or the student answer, the operator
            // description and the comparison text. That gives 3 or 5 parts, for example
            // "desc@#$A@#$B@#$op@#$text" in the compared case.
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();

            if (!string.IsNullOrEmpty(ksAnwsObj.ErrInfo))
            {
                ScoreMsg += "@#$Err" + ksAnwsObj.ErrInfo;
            }
            else //把考生答案变成易读的样子
            {
                ScoreMsg += "@#$" + ksAnwsObj.GetKsAnswerInfo();
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                ScoreMsg += "@#$" + tmpscoreMsg;
            }
            return IsScore;
        }
        #endregion

        #region 解析评分约定
        /// <summary>
        /// 转化评分约定 xml 文本

        /// </summary>
        /// <param name="strAnsCont">评分约定 xml 文本</param>
        /// <returns>评分组对象容器，解析失败则为 null</returns>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            // A declaration is prepended, so the convention text must start directly with its root
            // element. A second declaration would make both load attempts fail and the method
            // return null.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            XmlDocument xdoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched during loading.
            xdoc.XmlResolver = null;
            XmlNode xnQuestItem = null;
            try
            {
                #region 把字符串加载到 XmlDocument 对象
                try
                {
                    xdoc.LoadXml(strAnsCont);
                }
                catch
                {
                    // The second attempt loads the same text from UTF-8 bytes. If it also throws,
                    // the outer catch reports a generic parse failure.
                    using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        xdoc.Load(stream);
                    }
                }
                #endregion

                #region 获取题库评分约定节点
                // Without a QuestItem root this is null, and the next access throws; the outer
                // catch reports that as "约定解析失败。".
                xnQuestItem = xdoc.SelectSingleNode("/QuestItem");
                #endregion
          
                List<ScorePointGroup> tmpLstSpg = new List<ScorePointGroup>();
                XmlNodeList xNodeListsub1 = xnQuestItem.ChildNodes;
                foreach (XmlNode node in xNodeListsub1)
                {
                    // Each child element of the root is one file group; text and comment nodes
                    // fail the XmlElement cast and are skipped.
                    XmlElement el = node as XmlElement;
                    if (el != null)
                    {
                        //文件名
                        string strFileName = el.GetAttribute("FileName");

                        //nTYPE_OPEN_XML = 0,  //采用 Open XML 方式解析。
                        //nTYPE_COM = 1,       //采用 Com 方式解析。
                        string strParseType = el.GetAttribute("ParseType");
                        // A missing ParseType means 0; a non-numeric value throws and fails the
                        // whole parse.
                        int ParseType = string.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType);
                        
                        //为了与word comm解析保持一致，wpp增加组对象
                        ScorePointGroup thisScorePointGroup = new ScorePointGroup();
                        thisScorePointGroup.FileName = strFileName;
                        thisScorePointGroup.ParseType = ParseType;
                        //如果加了密码

                        thisScorePointGroup.PassWord = el.GetAttribute("PassWord");
                        //获取当前组下的各技术点节
                        XmlNodeList xnlSubScorePoints = el.ChildNodes;
                        List<ScorePointDefine> tmpLstSpDefine = new List<ScorePointDefine>();
                        foreach (XmlNode xnChildScorePoints in xnlSubScorePoints)
                        {
                            XmlElement el2 = xnChildScorePoints as XmlElement;
                            if (el2 != null)
                            {
                                //根操作符或者单独操作符＝0时为单独操作符
                                //可选操作符=1表示规则评分点是 markRuleLst 之间选一个就得分，0 表示全选
                                string bisSPDfine = el2.GetAttribute("IsSingleMarkRule");
                                int isSPDfine = string.IsNullOrEmpty(bisSPDfine) ? 0 : Convert.ToInt32(bisSPDfine);

                                //指定元素名称
                                string WepName = el2.GetAttribute("WepName");
                                //元素类型
                                string WepType = el2.GetAttribute("WepType");
                                //仅支持wpp的几个题型

                                if (!WepType.Equals("Transition", StringComparison.OrdinalIgnoreCase)
                                    && !WepType.Equals("SlideFind", StringComparison.OrdinalIgnoreCase)
                                    && !WepType.Equals("TextEffect", StringComparison.OrdinalIgnoreCase)
                                    && !WepType.Equals("Body", StringComparison.OrdinalIgnoreCase)
                                    && !WepType.Equals("AnimationSet", StringComparison.OrdinalIgnoreCase)
                                    && !WepType.Equals("Table", StringComparison.OrdinalIgnoreCase))
                                {
                                    // One unsupported WepType aborts the whole convention, not
                                    // just this point, because the PingException reaches the outer
                                    // catch and null is returned.
                                    throw new Utils.PingException("暂不支持题型'" + WepType + "'的解析");
                                }

                                ScorePointDefine currentSpDefine = new ScorePointDefine();
                                currentSpDefine.IsSingleMarkRule = isSPDfine;
                                currentSpDefine.WepName = WepName;
                                currentSpDefine.WepType = WepType;

                                MarkRule tempMarkRule = null;
                                //获取当前技术点下的各项节点
                                XmlNodeList xnlMkRuleGroup = el2.ChildNodes;
                                foreach (XmlNode xnChildTechPoints in xnlMkRuleGroup)
                                {
                                    XmlElement el3 = xnChildTechPoints as XmlElement;
                                    if (el3 != null)
                                    {
                                        //判断评分规则
                                        if (el3.Name.ToLower() == "markrulegroup")
                                        {
                                            // Element names are compared case-insensitively. If a
                                            // point has several MarkRuleGroup children, the last
                                            // one parsed is kept.
                                            tempMarkRule = GetMarkRuleGroup(el3, WepType, ParseType);
                                        }
                                        if (el3.Name.ToLower() == "scorepointdesc")
                                        {
                                            currentSpDefine.ScorePointDesc = el3.InnerText;
                                        }
                                    }
                                }
                                // A score point without a MarkRuleGroup child also aborts the
                                // whole parse.
                                if (tempMarkRule == null)
                                {
                                    throw new Utils.PingException("解析评分规则对象为空");

                                }
                                currentSpDefine.MarkRule = tempMarkRule;
                                tmpLstSpDefine.Add(currentSpDefine);
                            }
                        }

                        thisScorePointGroup.ScorePointDefineLst = tmpLstSpDefine;
                        tmpLstSpg.Add(thisScorePointGroup);
                    }
                }
                return tmpLstSpg;
            }
            catch (Utils.PingException PingEx)
            {
                m_ShowErr += PingEx.Message;
                return null;
            }
            catch (Exception)
            {
                m_ShowErr += "约定解析失败。";
                return null;
            }
        }

        /// <summary>
        /// 获取评分规则组定义

        /// </summary>
        /// <param name="xmlElement">当前节点</param>
        /// <param name="WepType">当前题型</param>
        /// <param name="ParseType">解析方式</param>
        /// <returns></returns>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType)
        {
            #region 判断本次评分规则的类型
            // LogicOper is And only for the text "And" in any case; any other value, including a
            // missing attribute, becomes Or. A missing or non-numeric FullScore throws
            // FormatException, which ReadXMLAnsCont reports as a generic parse failure.
            MarkRule tempMarkRule = new MarkRule();
            //运算符表示多个得分点的逻辑关系 And Or
            tempMarkRule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? (int)(EnumMarkRuleLogicOper.And) : (int)(EnumMarkRuleLogicOper.Or);
            //分值
            tempMarkRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            //非leaf节点参数
            tempMarkRule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));
            #endregion
            //子节点
            List<MarkRule> tempLstMarkRule = new List<MarkRule>();
            // Child MarkRule and MarkRuleGroup elements are kept in document order. That order
            // sets the evaluation order for And and Or and the rule numbering in the review.
            foreach (XmlNode xnSubNode in xmlElement.ChildNodes)
            {
                XmlElement el = xnSubNode as XmlElement;
                if (el != null)
                {
                    if (el.Name.ToLower() == "markrule")
                    {
                        tempLstMarkRule.Add(GetMarkRule(el, WepType, ParseType));
                    }
                    if (el.Name.ToLower() == "markrulegroup")
                    {
                        tempLstMarkRule.Add(GetMarkRuleGroup(el, WepType, ParseType));
                    }

                }
            }
            tempMarkRule.MarkRuleLst = tempLstMarkRule;
            return tempMarkRule;
        }

        /// <summary>
        /// 获取评分规则对象

        /// </summary>
        /// <param name="xmlElement">评分规则节点</param>
        /// <param name="WepType">评分节点类型</param>
        /// <param name="ParseType">解析类型</param>
        /// <returns></returns>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType)
        {
            // FullScore is required and parsed the same way as for groups. FindParams,
            // OperatorParam and StdAnswer are filled from child elements, and an absent child
            // leaves that member at its default.
            MarkRule tempMarkRule = new MarkRule();
            //总分参数
            tempMarkRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));

            //查找属性参数
            foreach (XmlNode xnSubNode in xmlElement.ChildNodes)
            {
                XmlElement el = xnSubNode as XmlElement;
                if (el != null)
                {

                    // The parameter object type is chosen by the point's WepType. These six types
                    // are the same ones ReadXMLAnsCont accepts, so one branch always applies.
                    if (xnSubNode.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                    {
                        #region 切换动画
                        if ("Transition".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {

                            WppParseParamOfTransitionCom wptC = new WppParseParamOfTransitionCom();
                            wptC.SlideNum = ScoringConst.SetFindParam(el.GetAttribute("SlideNum"));
                            wptC.OpvbKey = OfficePropValueBase.SetStdAnswer(el);

                            tempMarkRule.FindParams = wptC;
                        }
                        #endregion
                        #region 幻灯片查找
                        else if ("SlideFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            WppParseParamOfSlideFindCom wpsC = new WppParseParamOfSlideFindCom();
                            wpsC.SlideNum = ScoringConst.SetFindParam(el.GetAttribute("SlideNum"));
                            wpsC.TextFrame = ScoringConst.SetFindParam(el.GetAttribute("TextFrame"));
                            wpsC.Find = el.GetAttribute("Find");
                            wpsC.PicFrame = ScoringConst.SetFindParam(el.GetAttribute("PicFrame"));
                            wpsC.Define1 = el.GetAttribute("Define1");
                            wpsC.Define2 = el.GetAttribute("Define2");
                            wpsC.Define3 = el.GetAttribute("Define3");
                            wpsC.OpvbKey = OfficePropValueBase.SetStdAnswer(el);
                            tempMarkRule.FindParams = wpsC;
                        }
                        #endregion
                        #region 文本艺术字
                        else if ("TextEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            WppParseParamOfTextEffectCom wpteC = new WppParseParamOfTextEffectCom();
                            wpteC.SlideNum = ScoringConst.SetFindParam(el.GetAttribute("SlideNum"));
                            wpteC.ShapeNum = ScoringConst.SetFindParam(el.GetAttribute("ShapeNum"));
                            wpteC.OpvbKey = OfficePropValueBase.SetStdAnswer(el);
                            tempMarkRule.FindParams = wpteC;
                        }
                        #endregion
                        #region 评分文本框
                        else if ("Body".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            WppParseParamOfBodyCom wpbC = new WppParseParamOfBodyCom();
                            wpbC.SlideNum = ScoringConst.SetFindParam(el.GetAttribute("SlideNum"));
                            wpbC.Find = el.GetAttribute("Find");
                            wpbC.OpvbKey = OfficePropValueBase.SetStdAnswer(el);
                            tempMarkRule.FindParams = wpbC;
                        }
                        #endregion
                        #region 动画设置
                        else if ("AnimationSet".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            WppParseParamOfAnimationSetCom wpasC = new WppParseParamOfAnimationSetCom();
                            wpasC.SlideNum = ScoringConst.SetFindParam(el.GetAttribute("SlideNum"));
                            wpasC.TextFrame = ScoringConst.SetFindParam(el.GetAttribute("TextFrame"));
                            wpasC.ShapeType = el.GetAttribute("ShapeType");
                            wpasC.ShapeTypeNum = ScoringConst.SetFindParam(el.GetAttribute("ShapeTypeNum"));
                            wpasC.ClassContent = el.GetAttribute("ClassContent");
                            wpasC.OpvbKey = OfficePropValueBase.SetStdAnswer(el);
                            tempMarkRule.FindParams = wpasC;
                        }
                        #endregion
                        #region 评分表格
                        else if ("Table".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                      
                            WppParseParamOfTableCom wptbC = new WppParseParamOfTableCom();
                            wptbC.SlideNum = ScoringConst.SetFindParam(el.GetAttribute("SlideNum"));
                            wptbC.TableNum = ScoringConst.SetFindParam(el.GetAttribute("TableNum"));
                            wptbC.Row = ScoringConst.SetFindParam(el.GetAttribute("Row"));
                            wptbC.Col = ScoringConst.SetFindParam(el.GetAttribute("Col"));
                            wptbC.CellsType = ScoringConst.SetFindParam(el.GetAttribute("CellsType"));
                            wptbC.LinkedExcelName = el.GetAttribute("LinkedExcelName");
                            wptbC.OpvbKey = OfficePropValueBase.SetStdAnswer(el);
                            tempMarkRule.FindParams = wptbC;
                        }
                        #endregion
                    }

                    //如果是对比操作类
                    if (el.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                    {
                        // Boolean flags are true only for the exact text "1". ValueType and
                        // OperType (the element text) are required integers; IsTrueOrFalseToInt
                        // defaults to 0 when empty.
                        tempMarkRule.OperatorParam = new OperatorParam();
                        tempMarkRule.OperatorParam.CaseSensitive = "1".Equals(el.GetAttribute("CaseSensitive"));
                        tempMarkRule.OperatorParam.IgnoreAllBlanks = "1".Equals(el.GetAttribute("IgnoreAllBlanks"));
                        tempMarkRule.OperatorParam.IgnorePunctuations = "1".Equals(el.GetAttribute("IgnorePunctuations"));
                        tempMarkRule.OperatorParam.IgnoreQuotesCase = "1".Equals(el.GetAttribute("IgnoreQuotesCase"));
                        tempMarkRule.OperatorParam.IgnorePuncStrings = el.GetAttribute("IgnorePuncStrings");
                        tempMarkRule.OperatorParam.IgnorePuncWordStrings = el.GetAttribute("IgnorePuncWordStrings");
                        tempMarkRule.OperatorParam.ValueType = Convert.ToInt32(el.GetAttribute("ValueType"));
                        tempMarkRule.OperatorParam.IsTrueOrFalseToInt = el.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(el.GetAttribute("IsTrueOrFalseToInt"));
                        tempMarkRule.OperatorParam.OperType = Convert.ToInt32(el.InnerText);
                    }
                    //如果是标准答案类
                    if (xnSubNode.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        tempMarkRule.StdAnswer = new StdAnswer();

                        string strAnsType = el.GetAttribute("AnsType");
                        // AnsType empty or 0 keeps one Value text, the last one if there are
                        // several. AnsType 1 collects every Value into a list. Any other number
                        // stores only AnsType, and ValueDesc is not read.
                        tempMarkRule.StdAnswer.AnsType = string.IsNullOrEmpty(strAnsType) ? 0 : Convert.ToInt32(strAnsType);

                        if (string.IsNullOrEmpty(strAnsType) || "0".Equals(strAnsType))
                        {
                            foreach (XmlNode xn in el.ChildNodes)
                            {
                                XmlElement el2 = xn as XmlElement;
                                if (el2 != null)
                                {
                                    if (xn.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        tempMarkRule.StdAnswer.StdAnswerText = xn.InnerText;
                                    }
                                    else if (xn.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        tempMarkRule.StdAnswer.StdAnswerValueDesc = xn.InnerText;
                                    }
                                }
                            }

                        }
                        else if ("1".Equals(strAnsType))
                        {
                            List<string> tmpStdAnswerLst = new List<string>();
                            foreach (XmlNode xn in el.ChildNodes)
                            {
                                XmlElement el2 = xn as XmlElement;
                                if (el2 != null)
                                {
                                    if (xn.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        tmpStdAnswerLst.Add(xn.InnerText);
                                    }
                                    else if (xn.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        tempMarkRule.StdAnswer.StdAnswerValueDesc = xn.InnerText;
                                    }
                                }

                            }
                            tempMarkRule.StdAnswer.StdAnswerLst = tmpStdAnswerLst;
                        }
                    }
                }
            }
            return tempMarkRule;
        }
        #endregion

        #region 关闭PPT
        /// <summary>
        /// 关闭PPT

        /// </summary>
        private void CloseApp()
        {
            // Quits the instance opened by GetOperObjectByType and then, even if Quit throws,
            // kills every process named POWERPNT on the machine, including ones this class did not
            // start. All errors are swallowed, so cleanup never interrupts grading.
            try
            {
                if (objAppPpt != null)
                {
                    try
                    {
                        objAppPpt.Quit();
                        objAppPpt = null;
                    }
                    finally
                    {
                        KillProcess("POWERPNT");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 杀死进程

        /// </summary>
        /// <param name="processName"></param>
        private static void KillProcess(string processName)
        {
            //杀死当前打开的进程

            Process[] processes = Process.GetProcessesByName(processName);
            // The catch is outside the loop, so a failure to kill one process leaves the remaining
            // processes running.
            try
            {
                foreach (Process p in processes)
                {
                    p.Kill();
                    p.Close();
                }
            }
            catch (Exception)
            {


            }
        }
        #endregion

        #region 获取当前操作对象
        /// <summary>
        /// 获取当前操作对象

        /// </summary>
        /// <param name="fileFullName">文件名</param>
        /// <returns></returns>
        private object GetOperObjectByType(string fileFullName)
        {
            // The Open arguments request read-only, not untitled, and no window. The application
            // is stored in objAppPpt before opening, so CloseApp can quit it even when Open
            // throws.
            object obj = null;
            objAppPpt = GetApplication_PowerPoint();
            obj = objAppPpt.Presentations.Open(fileFullName, PowerPoint.MsoTriState.msoTrue, PowerPoint.MsoTriState.msoFalse, PowerPoint.MsoTriState.msoFalse);
            return obj;
        }

        /// <summary>
        /// 获取基础对象

        /// </summary>
        /// <returns></returns>
        private static PowerPoint._Application GetApplication_PowerPoint()
        {
            // A fresh instance is created on each call (ProgID "PowerPoint.Application").
            return new PowerPoint.Application();
        }
        #endregion

        #region 评阅日志相关
        /// <summary>
        /// 增加评阅日志

        /// </summary>
        /// <param name="pingInfo"></param>
        /// <param name="PingRtn"></param>
        /// <param name="alMR"></param>
        /// <returns></returns>
        private string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            // Splits GetScore's record and appends exactly six entries to alMR. They are the
            // description and the standard answer, then either the Err text and two empty strings
            // or the student answer, operator and comparison, and last the pass flag as "True" or
            // "False". ReplaceMessage depends on this fixed width of six.
            string ShowInfo = "";
            string[] tmpPingInfo = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            // The Err case has three parts, and IndexOf > 0 holds because the marker follows the
            // description and the standard answer. A record with any other part count adds nothing
            // and returns an empty string.
            if (tmpPingInfo.Length == 3 && pingInfo.IndexOf("@#$" + "Err") > 0)
            {
                alMR.Add(tmpPingInfo[0]);
                alMR.Add(tmpPingInfo[1]);
                alMR.Add(tmpPingInfo[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(PingRtn.ToString());

                // Substring(3) drops the "Err" marker from the third part.
                ShowInfo = "标准答案：[" + tmpPingInfo[0] + "] " + tmpPingInfo[1] + "\r\n"
                         + "                      错误信息：" + tmpPingInfo[2].Substring(3) + "\r\n";

            }
            else if (tmpPingInfo.Length == 5)
            {
                alMR.Add(tmpPingInfo[0]);
                alMR.Add(tmpPingInfo[1]);
                alMR.Add(tmpPingInfo[2]);
                alMR.Add(tmpPingInfo[3]);
                alMR.Add(tmpPingInfo[4]);
                alMR.Add(PingRtn.ToString());

                ShowInfo = "标准答案：[" + tmpPingInfo[0] + "] " + tmpPingInfo[1] + "\r\n"
                         + "                      考生答案：" + tmpPingInfo[2] + "\r\n"
                         + "                      对比操作符：" + tmpPingInfo[3] + "\r\n"
                         + "                      对比结果：" + tmpPingInfo[4] + "\r\n";
            }

            return ShowInfo;
        }


        /// <summary>
        /// 解析阅卷意见拼接字符

        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="ShowAll"></param>
        /// <param name="intLevel"></param>
        /// <returns></returns>
        private string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            // Level 0 walks the groups in the detail tree. Deeper levels walk a rule detail list
            // made of an optional "And|n" or "Or|n" header, six-entry leaf records and nested
            // lists for subgroups.
            string strMessage = "";
            if (intLevel == 0)
            {
                for (int i = 0; i < Msg.Count; i++)
                {
                    ArrayList alinfo = Msg[i] as ArrayList;
                    if (alinfo != null)
                    {
                        string strtmp = "";
                        // Score points start at index 2, so the point number shown is j - 1.
                        for (int j = 2; j < alinfo.Count; j++)
                        {
                            ArrayList aintmp = alinfo[j] as ArrayList;
                            if (aintmp != null)
                            {
                                // A point is listed when it earned less than its full score, or
                                // always when ShowAll is set; "|" here is a plain boolean OR.
                                if ((Convert.ToSingle(aintmp[2]) < Convert.ToSingle(aintmp[1])) | ShowAll)
                                {
                                    strtmp += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", (j - 1), Math.Round(Convert.ToSingle(aintmp[1]), 1));
                                    ArrayList thisInfo = aintmp[4] as ArrayList;
                                    if (thisInfo != null && thisInfo.Count > 0)
                                    {
                                        strtmp += string.Format("{0}", ReplaceMessage(thisInfo, ShowAll, 1));
                                    }
                                    strtmp += string.Format("\t{0}{1}分\r\n\r\n",
                                        (Convert.ToSingle(aintmp[2]) < Convert.ToSingle(aintmp[1])) ? "错误：" : "正确：", Math.Round(Convert.ToSingle(aintmp[2]), 1));
                                }
                            }
                            else
                            {
                                // A non-list entry is a group error message, and for such groups
                                // it is the only entry at index 2.
                                strtmp += string.Format("\t{0}\r\n\r\n", alinfo[2]);
                            }
                        }
                        // Groups with nothing to report are left out entirely, so with ShowAll off
                        // a fully correct group prints no header.
                        if (!string.IsNullOrEmpty(strtmp))
                        {
                            strMessage += string.Format("第 {0} 组，评分文件：{1}\r\n{2}", i + 1, alinfo[0], strtmp);
                        }
                    }
                }
            }
            else
            {
                // Level 0 recurses with 1, which becomes 2 here, so a point's rules are indented
                // two tabs, and each nested group adds one more tab.
                intLevel = intLevel + 1;
                if (ShowAll)
                {
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                    {
                        strMessage += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                    {
                        strMessage += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                }

                int intIndex = 1;
                for (int i = 0; i < Msg.Count; i++)
                {
                    #region 跳过第一个字符串标识
                    if (i == 0 && (Msg[i].ToString().ToUpper().Contains("And|".ToUpper()) || Msg[i].ToString().ToUpper().Contains("Or|".ToUpper())))
                    {
                        continue;
                    }
                    #endregion

                    ArrayList alInfo = Msg[i] as ArrayList;
                    if (alInfo == null)
                    {
                        #region 如果不是打印全部规则的判断
                        if (!ShowAll)
                        {
                            // Msg[i + 5] is the pass flag of the six-entry record that starts at
                            // i. A passing rule is skipped by moving i onto that flag, and the
                            // loop step lands on the next record. intIndex still counts the
                            // skipped rule, so the numbering matches the ShowAll output.
                            if (Convert.ToBoolean(Msg[i + 5]))
                            {
                                i = i + 5;
                                intIndex = intIndex + 1;
                                continue;
                            }
                        }
                        #endregion

                        // Rule labels are zero-padded by depth. At level 2 the prefix is empty,
                        // giving "规则1"; at level 3 it is one zero, giving "规则01" for the first
                        // rule of a subgroup.
                        strMessage += string.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + intIndex, Msg[i]);
                        if (ShowAll)
                        {
                            // ShowAll walks the record field by field: the standard answer, then
                            // either the three compared fields or the Err text, after which i
                            // skips the two empty strings.
                            i = i + 1;
                            strMessage += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            i = i + 1;



                            if (!(Msg[i].ToString().StartsWith("Err")))
                            {
                                strMessage += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i = i + 1;
                                strMessage += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i = i + 1;
                                strMessage += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            }
                            else
                            {
                                strMessage += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i].ToString().Substring(3));
                                i = i + 2;
                            }
                        }
                        else
                        {
                            // Without ShowAll, only a failing rule's description is printed, and i
                            // jumps four entries.
                            i = i + 4;
                        }
                        // Leaves i on the record's sixth entry, so the loop step moves to the next
                        // record. Starting from i = k, every path reaches k+4 above, then k+5 here
                        // and k+6 after the step.
                        i = i + 1;
                    }
                    else
                    {
                        // A nested list is printed as a numbered rule whose body is the recursive
                        // rendering one level deeper.
                        strMessage += string.Format("{0}规则{1}：\r\n{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + intIndex, ReplaceMessage(alInfo, ShowAll, intLevel));
                    }
                    intIndex = intIndex + 1;
                }
            }

            return strMessage;
        }
        #endregion
        #endregion
        #region 私有变量
        /// <summary>
        /// 待评分的文档路径

        /// </summary>
        private string m_TestPath = "";

        /// <summary>
        /// 获取总分

        /// </summary>
        private float m_GetTotalScore = 0;

        /// <summary>
        /// 异常信息

        /// </summary>
        private string m_ShowErr = "";

        /// <summary>
        /// 评阅日志

        /// </summary>
        private string m_GradingMessage = "";

        /// <summary>
        /// 评分约定信息

        /// </summary>
        private string m_AnsCont = "";

        /// <summary>
        /// Replaced by a new list only once parsing succeeds, so a Ping that fails parsing leaves
        /// the previous run's details here.
        /// </summary>
        private ArrayList m_PingInfo = null;

        /// <summary>
        /// 阅读评分详细信息

        /// </summary>

        bool m_AllGM = false;

        #region 待测文件对象类
        /// <summary>
        /// 待测文件对象类

        /// </summary>
        private PowerPoint._Application objAppPpt = null;

        #endregion
        #endregion
    }
}
