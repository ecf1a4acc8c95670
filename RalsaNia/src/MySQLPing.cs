/*
 * Grades a candidate's files against an XML scoring agreement and returns a score scaled to the
 * question's total. Ping checks TestPath and has ReadXMLAnsCont build groups of scoring points
 * through GetMarkRuleGroup and GetMarkRule. It sums every point's weight with GetTotalWeight, then
 * evaluates each point, recursing through PingMarkRule for nested And/Or groups down to GetScore
 * for single rules. GetScore and AddPingMarkRule record each rule's outcome as six entries in
 * nested ArrayLists held in PingInfo, which ReplaceMessage walks afterwards to build
 * GradingMessage, while ShowErr collects failure and exception text. TestPath, AnsCont and
 * GetTotalScore, and optionally AllGM, are set before Ping is called.
 */
using DalmeNo.Utils;
using RalsaNia.DB;
using RalsaNia.ParseParam;
using RalsaNia.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace RalsaNia
{
    /// <summary>
    /// One instance holds both the inputs and the results of the latest Ping in its fields; ShowErr
    /// and GradingMessage are cleared on every call, but PingInfo is replaced only once AnsCont
    /// parses.
    /// </summary>
    public class MySQLPing
    {

        /// <summary>
        /// 测评文件所在目录
        /// </summary>
        public string TestPath
        {
            get { return m_TestPath; }
            // Ping appends a trailing backslash to this field when it is missing, so the value
            // read back after Ping may differ from the one set.
            set { m_TestPath = value; }
        }

        /// <summary>
        /// 题目分值
        /// </summary>
        public float GetTotalScore
        {
            get { return m_GetTotalScore; }
            // The question's total score; each scoring point's full value is its weight divided by
            // the summed weight of all points, times this number.
            set { m_GetTotalScore = value; }
        }
        /// <summary>
        /// XML格式的评分约定
        /// </summary>
        public string AnsCont
        {
            get { return m_AnsCont; }
            // Must hold XML whose root element is QuestItem; Ping prepends an XML declaration
            // before parsing, and a parse failure makes Ping return -1.
            set { m_AnsCont = value; }
        }
        /// <summary>
        /// 是否显示全部评分点信息
        /// </summary>
        public bool AllGM
        {
            // Write-only; Ping passes the value to ReplaceMessage, where true lists every point
            // and rule and false lists only points and rules that did not pass.
            set { m_AllGM = value; }
        }
        /// <summary>
        /// 返回评分错误信息，用于诊断评分约定
        /// </summary>
        public string ShowErr
        {
            get { return m_ShowErr; }
            set { m_ShowErr = value; }
        }
        /// <summary>
        /// 返回评分过程信息
        /// </summary>
        public string GradingMessage 
        {
            get { return m_GradingMessage; }
            set { m_GradingMessage = value; }
        }
        /// <summary>
        /// 返回评分过程信息
        /// </summary>
        public ArrayList PingInfo
        {
            // Null until the first Ping that parses AnsCont; each entry is one group's ArrayList:
            // file name, the text Com, then one list per scoring point, with an exception message
            // after them if the group failed.
            get { return m_PingInfo; }
        }


        #region
        /// <summary>
        /// 提交评分
        /// </summary>
        /// <returns>返回得分</returns>
        public float Ping()
        {
            // The running score is kept in decimal and converted to float only on return.
            decimal ReturnValue = 0;
            //是否有文件组评分发生异常
            bool bGroupErr = false;
            m_ShowErr = "";
            m_GradingMessage = "";
            try
            {
                // An empty or missing folder returns 0 rather than -1, with the reason in ShowErr;
                // PingInfo keeps whatever an earlier call left there.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(ReturnValue);
                }

                // Later code joins this path with '|' and a group's file name and passes the
                // result to the rule's FindParams.
                if (!m_TestPath.EndsWith("\\"))
                    m_TestPath += "\\";


                //分析评分定义文件
                List<ScorePointGroup> lstScorePointGroup = ReadXMLAnsCont(m_AnsCont);

                // Null means ReadXMLAnsCont caught a parse error and already wrote it to ShowErr.
                if (lstScorePointGroup == null)
                    return -1;

                if (lstScorePointGroup.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                // Sums the weight of every point in every group, using the same per-case rule as
                // the scoring loop below. Example: weights 2 and 3 with GetTotalScore 10 give
                // point values 2/5*10 = 4 and 3/5*10 = 6. A total of zero makes each later decimal
                // division throw, which the per-point catch turns into a zero score for that
                // point.
                decimal TotlaMarkRule = 0;
                foreach (ScorePointGroup spg in lstScorePointGroup)
                {
                    foreach (ScorePointDefine spd in spg.ScorePointDefineLst)
                    {
                        TotlaMarkRule += GetTotalWeight(spd.MarkRule);
                    }
                }

                // A fresh list per call, so records from earlier calls are dropped once parsing
                // succeeds.
                m_PingInfo = new ArrayList();
                int ScorePointGroupIndex = 0;
                foreach (ScorePointGroup spg in lstScorePointGroup)
                {
                    // Group and point counters are 1-based and appear only in ShowErr messages.
                    ScorePointGroupIndex++;
                    //文件 + 评分点 + 得分 + 评分过程
                    ArrayList alD1 = new ArrayList();
                    alD1.Add(spg.FileName);
                    // Slots 0 and 1 of every group record are the file name and this fixed tag;
                    // ReplaceMessage starts reading point records at index 2.
                    string TestType = "Com";
                    alD1.Add(TestType);

                    try
                    {
                        int ScorePointDefineIndex = 0;
                        foreach (ScorePointDefine spd in spg.ScorePointDefineLst)
                        {
                            ScorePointDefineIndex++;
                            ArrayList alR1 = new ArrayList();
                            // Both stay 0 if an exception occurs before they are set, and the
                            // finally block records them either way.
                            decimal m_MarkRule = 0;        //解析评分点分值
                            decimal m_GetMarkRule = 0;    //解析评分点得分
                            try
                            {
                                string PingRtn = "";
                                string PingRtnDesc = "";
                                MarkRule mr = spd.MarkRule;
                                // A single rule is scored directly with its own FullScore as
                                // weight, matching GetTotalWeight; AddPingMarkRule appends its six
                                // record entries to alR1 and returns readable text that is used
                                // only when the rule fails.
                                if (mr.MarkRuleLst.Count == 1)
                                {
                                    m_MarkRule = mr.MarkRuleLst[0].FullScore / TotlaMarkRule * Convert.ToDecimal(m_GetTotalScore);
                                    bool IsEqual = GetScore(m_TestPath + "|" + spg.FileName, mr.MarkRuleLst[0], out PingRtn);
                                    PingRtn = AddPingMarkRule(PingRtn, IsEqual, alR1);
                                    if (IsEqual)
                                    {
                                        m_GetMarkRule = m_MarkRule;
                                        ReturnValue += m_GetMarkRule;
                                    }
                                    else
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", ScorePointGroupIndex, ScorePointDefineIndex,  PingRtn);

                                }
                                else if (mr.LogicOper == 0)//And
                                {
                                    // The header 'And|count' at alR1[0] tells ReplaceMessage to
                                    // print a group line instead of numbering it as a rule.
                                    alR1.Add("And|" + mr.MarkRuleLst.Count);
                                    bool rtn = true;
                                    // An And point is all-or-nothing and is weighted by the
                                    // group's own FullScore, not by its children's scores.
                                    m_MarkRule = mr.FullScore / TotlaMarkRule * Convert.ToDecimal(m_GetTotalScore);
                                    foreach (MarkRule MarkRule in mr.MarkRuleLst)
                                    {
                                        // Children are evaluated in order and the loop stops at
                                        // the first failure, so later children leave no record in
                                        // alR1; rtn ends false exactly when a child fails.
                                        rtn = PingMarkRule(m_TestPath + "|" + spg.FileName, MarkRule, ref alR1, out PingRtnDesc);
                                        if (!rtn)
                                        {
                                            m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", ScorePointGroupIndex, ScorePointDefineIndex, PingRtnDesc);
                                            break;
                                        }
                                    }

                                    if (rtn)
                                    {
                                        m_GetMarkRule = m_MarkRule;
                                        ReturnValue += m_GetMarkRule;
                                    }
                                }
                                else if (mr.LogicOper == 1)//Or
                                {
                                    alR1.Add("Or|" + mr.MarkRuleLst.Count);
                                    // An Or point's full value is the largest child FullScore,
                                    // starting below any non-negative score, matching
                                    // GetTotalWeight's Or case.
                                    m_MarkRule = -1;
                                    foreach (MarkRule MarkRule in mr.MarkRuleLst)
                                    {
                                        if (MarkRule.FullScore > m_MarkRule)
                                            m_MarkRule = MarkRule.FullScore;
                                    }
                                    m_MarkRule = m_MarkRule / TotlaMarkRule * Convert.ToDecimal(m_GetTotalScore);
                                    bool rtn = false;
                                    string rtnDesc = "";
                                    // Children are tried in order and the first that passes
                                    // decides the score, using that child's own FullScore.
                                    // Example: children worth 2 and 5, total weight 5,
                                    // GetTotalScore 10: the point is worth 10, but if only the
                                    // first child passes it earns 2/5*10 = 4.
                                    foreach (MarkRule MarkRule in mr.MarkRuleLst)
                                    {
                                        bool flag = false;
                                        flag = PingMarkRule(m_TestPath + "|" + spg.FileName, MarkRule, ref alR1, out PingRtnDesc);
                                        if (flag)
                                        {
                                            m_GetMarkRule = MarkRule.FullScore / TotlaMarkRule * Convert.ToDecimal(m_GetTotalScore);
                                            ReturnValue += m_GetMarkRule;
                                            rtn = true;
                                            break;
                                        }
                                        else
                                            rtnDesc += PingRtnDesc;
                                    }
                                    // The failure text of every child is reported only when none
                                    // of them passes.
                                    if (!rtn)
                                    {
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", ScorePointGroupIndex, ScorePointDefineIndex, rtnDesc);
                                    }
                                }

                            }
                            catch (System.Exception ex)
                            {
                                // An exception in one point is logged and the point keeps whatever
                                // full and earned values were set before it; the remaining points
                                // still run.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常。\r\n{2}", ScorePointGroupIndex, ScorePointDefineIndex, ex.Message);
                            }
                            finally
                            {
                                // Runs even after an exception, so every point gets a record:
                                // WepName, full value, earned value, description and the rule
                                // entries in alR1, at the positions ReplaceMessage reads.
                                ArrayList alR2 = new ArrayList();
                                alR2.Add(spd.WepName);
                                alR2.Add(m_MarkRule);
                                alR2.Add(m_GetMarkRule);
                                alR2.Add(spd.ScorePointDesc);
                                alR2.Add(alR1);
                                alD1.Add(alR2);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached only by exceptions outside a point's own try, such as in its
                        // finally block; the message string then becomes one of the group's
                        // entries after index 1.
                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常，详细信息如下：{1}。\r\n", ScorePointGroupIndex, ex.Message);
                        alD1.Add(string.Format("评分程序发生异常，详细信息如下：{0}", ex.Message));
                        // A group-level failure sets the running total to -1 and does not stop
                        // later groups; the total is set to -1 again after the last one.
                        ReturnValue = -1;
                        bGroupErr = true;
                    }
                    finally
                    {
                        // Every group adds exactly one record, so PingInfo has one entry per
                        // parsed group, in document order.
                        m_PingInfo.Add(alD1);
                    }
                }

                if (bGroupErr)
                {
                    ReturnValue = -1;
                }

                // Both texts are cleared when Ping starts, so text from earlier Ping calls on the
                // same instance does not stay.
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM);

            }
            catch (Exception ex)
            {
                // Catches failures outside the group loop, such as in ReplaceMessage; the text is
                // appended, so earlier point messages stay.
                m_ShowErr += "评分程序发生异常，详细信息如下：" + ex.Message;
                ReturnValue = -1;
            }

            return Convert.ToSingle(ReturnValue);
        }
        #endregion

        #region 子函数 获取总评分权值
        /// <summary>
        /// 获取评分点的总评分权值
        /// </summary>
        /// <param name="markRule"></param>
        /// <returns></returns>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            // Mirrors the three cases Ping uses to value a point: one child gives that child's
            // FullScore, And gives the group's FullScore, Or gives the largest child FullScore.
            // Example: an Or group with children 3 and 5 weighs 5. Only the top level is
            // inspected; nested groups count through their own FullScore. GetMarkRuleGroup sets
            // LogicOper only to 0 or 1.
            decimal ReturnValue = 0;

            if (markRule.MarkRuleLst.Count == 1)  //单条评分规则
            {
                ReturnValue += markRule.MarkRuleLst[0].FullScore;
            }
            else if (markRule.LogicOper == 0)  //And：多条评分规则
            {
                ReturnValue += markRule.FullScore;
            }
            else if (markRule.LogicOper == 1)  //Or：多条评分规则
            {
                //在满足的规则中取最大值
                decimal MaxTotalScore = -1;
                foreach (MarkRule g in markRule.MarkRuleLst)
                {
                    if (g.FullScore > MaxTotalScore)
                        MaxTotalScore = g.FullScore;
                }
                ReturnValue += MaxTotalScore;
            }

            return ReturnValue;
        }


        #endregion

        #region 子函数递归

        /// <summary>
        /// 得到评分过程中的信息
        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="ShowAll"></param>
        /// <param name="intLevel"></param>
        private string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            // Builds the readable report from PingInfo in two modes. At intLevel 0 Msg is PingInfo
            // and each group record is walked from index 2; at deeper levels Msg is a rule list
            // from alR1 or a nested And/Or list, read as an optional header followed by six-entry
            // rule records and nested lists. intLevel sets the tab indent and the zero prefix of
            // rule labels.
            string ReturnValue = "";
            if (intLevel == 0)
            {
                //第一层
                for (int messagepoint = 0; messagepoint < Msg.Count; messagepoint++)
                {
                    ArrayList aly = Msg[messagepoint] as ArrayList;
                    if (aly != null)
                    {
                        string sMessage = "";
                        //第二层，评分点。
                        for (int intpoint = 2; intpoint < aly.Count; intpoint++)
                        {
                            ArrayList ScorePointLst = aly[intpoint] as ArrayList;
                            if (ScorePointLst != null)
                            {

                                // A point is listed when it earned less than its full value or
                                // when ShowAll is set. Values print rounded to one decimal, e.g.
                                // 3.3333 as 3.3.
                                if (Convert.ToSingle(ScorePointLst[2]) < Convert.ToSingle(ScorePointLst[1]) || ShowAll)
                                {
                                    // intpoint - 1 numbers points from 1, since the first point
                                    // record sits at index 2.
                                    sMessage += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", intpoint - 1, Math.Round(Convert.ToSingle(ScorePointLst[1]), 1));
                                    ArrayList lstMarkRule = ScorePointLst[4] as ArrayList;
                                    if (lstMarkRule != null && lstMarkRule.Count > 0)
                                    {
                                        // Level 1 is passed in; the recursive call raises it to 2
                                        // before printing, giving two tabs of indent.
                                        sMessage += string.Format("{0}", ReplaceMessage(lstMarkRule, ShowAll, 1));
                                    }
                                    sMessage += string.Format("\t{0}{1}分\r\n\r\n", (Convert.ToSingle(ScorePointLst[2]) < Convert.ToSingle(ScorePointLst[1]) ? "错误：" : "正确："), Math.Round(Convert.ToSingle(ScorePointLst[2]), 1));
                                }
                            }
                            else
                            {
                                // A non-list entry here is the exception message added by Ping's
                                // group-level catch.
                                sMessage += string.Format("\t{0}\r\n\r\n", aly[2]);
                            }
                        }

                        // A group heading is written only if some point of it was listed, so an
                        // all-correct group disappears unless ShowAll is set.
                        if (!string.IsNullOrEmpty(sMessage))
                        {
                            ReturnValue += string.Format("第 {0} 组，评分文件：{1}\r\n", messagepoint + 1, aly[0]) + sMessage;
                        }


                    }
                }
            }
            else
            {
                // The first nested level becomes 2: two tabs and an empty zero prefix, so rules
                // read 规则1, 规则2; one level deeper gives three tabs and labels 01, 02. The zero
                // string allows intLevel up to 8 and the tab string up to 16.
                intLevel++;

                // The And/Or header line, with the rule count taken after the '|', is printed only
                // when ShowAll is set.
                if (ShowAll)
                {
                    //带And、Or头信息的字符串
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                        ReturnValue += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);

                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                        ReturnValue += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);

                }

                //不带And、Or头信息的字符串
                int Mindex = 1;
                for (int i = 0; i < Msg.Count; i++)
                {
                    // Index 0 holds a header only for And/Or lists; a single rule's list starts
                    // directly with its record.
                    if (i == 0 && (Msg[i].ToString().ToUpper().Contains("And|".ToUpper()) || Msg[i].ToString().ToUpper().Contains("Or|".ToUpper())))
                        continue;
                    ArrayList aly = Msg[i] as ArrayList;
                    if (aly == null)
                    {
                        // A rule record spans six entries: value description, standard answer,
                        // candidate answer or Err-prefixed error, operator description, comparison
                        // result and the pass flag. With ShowAll off and the flag True, the jump
                        // plus the loop's increment lands on the next record; the skipped rule
                        // still advances Mindex, so numbering keeps gaps.
                        if (!ShowAll && Convert.ToBoolean(Msg[i + 5]))
                        {
                            i += 5;
                            Mindex++;
                            continue;
                        }

                        ReturnValue += string.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + Mindex, Msg[i]);

                        // Each branch leaves i on the record's fifth entry, and the i++ below plus
                        // the loop's increment move it to the next record. With ShowAll off, only
                        // the value description of a failed rule is printed.
                        if (ShowAll)
                        {
                            i++;
                            ReturnValue += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            i++;
                            // The Err prefix added by GetScore marks a failed answer lookup; then
                            // only the error text, without its three-letter prefix, is shown and
                            // the operator and result entries are skipped.
                            if (!(Msg[i].ToString().StartsWith("Err")))
                            {
                                ReturnValue += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                ReturnValue += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                ReturnValue += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            }
                            else
                            {
                                ReturnValue += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i].ToString().Substring(3));
                                i += 2;
                            }
                        }
                        else
                        {
                            i += 4;
                        }
                        i++;
                    }
                    else
                    {
                        // A nested list is an inner And/Or group; its label is printed and its
                        // contents are rendered one level deeper, since intLevel was already
                        // raised.
                        ReturnValue += string.Format("{0}规则{1}：\r\n{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + Mindex, ReplaceMessage(aly, ShowAll, intLevel));
                    }
                    Mindex++;
                }
            }
            return ReturnValue;
        }


        #endregion

        #region 子函数递归
        /// <summary>
        /// 递归提交规则  此程序基于标记包逐组执行
        /// </summary>
        /// <param name="PingFile"></param>
        /// <param name="markRule"></param>
        /// <param name="MsgInfo"></param>
        /// <param name="ErrorInfo"></param>
        /// <returns></returns>
        private bool PingMarkRule(string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            // Evaluates one rule node recursively and appends its records to MsgInfo. A leaf is
            // scored by GetScore; a group with one child scores that child directly with no
            // header; And and Or groups collect their children's records in a new list headed
            // 'And|n' or 'Or|n' and append it as one nested entry. ErrorInfo gathers the failure
            // text of the children that failed.
            string PingRtn = "";
            string PingRtnDesc = "";
            ErrorInfo = "";

            if (!markRule.IsSingleSr) //逻辑运算及评分规则
            {
                int iMarkRuleOperType = markRule.LogicOper;  //And:0; Or:1;
                List<MarkRule> lstMarkRule = markRule.MarkRuleLst;

                // An empty group throws; in Ping this lands in the per-point catch, so the point
                // earns nothing.
                if (lstMarkRule == null || lstMarkRule.Count == 0)
                    throw new Exception("没有定义评分规则");

                if (lstMarkRule.Count == 1)  //单条评分规则
                {
                    // The only child is scored with GetScore directly, and its six entries go
                    // straight into MsgInfo without a header.
                    bool flag = GetScore(PingFile, lstMarkRule[0], out PingRtn);
                    PingRtn = AddPingMarkRule(PingRtn, flag, MsgInfo);
                    if (flag)
                        return true;
                    else
                        ErrorInfo += PingRtn;
                }
                else if (lstMarkRule.Count > 1)
                {
                    if (iMarkRuleOperType == 0) //And：多条评分规则
                    {
                        ArrayList AlList = new ArrayList();
                        AlList.Add("And|" + markRule.MarkRuleLst.Count);
                        bool allPassed = true;
                        // Stops at the first failing child; its error text is the only one
                        // reported, and the list appended below holds records up to that child.
                        foreach (MarkRule MarkRule in lstMarkRule)
                        {
                            PingRtn = "";             //每次后都要赋空值；否则，当出现多个条件时，标准值会累加
                            PingRtnDesc = "";
                            if (!PingMarkRule(PingFile, MarkRule, ref AlList, out PingRtnDesc))
                            {
                                ErrorInfo += PingRtnDesc;
                                allPassed = false;
                                break;
                            }
                        }
                        MsgInfo.Add(AlList);

                        return allPassed;
                    }
                    else if (iMarkRuleOperType == 1)  //Or：多条评分规则
                    {
                        ArrayList AlList = new ArrayList();
                        AlList.Add("Or|" + markRule.MarkRuleLst.Count);
                        bool anyPassed = false;
                        // Stops at the first passing child; failure text of earlier children is
                        // discarded once one passes, leaving ErrorInfo empty.
                        foreach (MarkRule MarkRule in lstMarkRule)
                        {
                            anyPassed = PingMarkRule(PingFile, MarkRule, ref AlList, out PingRtnDesc);
                            if (!anyPassed)
                            {
                                ErrorInfo += PingRtnDesc;
                            }
                            else
                                break;
                        }

                        if (anyPassed)
                            ErrorInfo = "";

                        MsgInfo.Add(AlList);
                        return anyPassed;
                    }
                }

                // Reached when the single child fails, returning with the failure text gathered in
                // ErrorInfo.
                return false;
            }
            else //最小的评分单位
            {
                // A leaf is scored against the candidate file and adds its six entries to MsgInfo.
                bool passed = GetScore(PingFile, markRule, out PingRtn);
                PingRtn = AddPingMarkRule(PingRtn, passed, MsgInfo);
                if (passed)
                    return true;
                else
                {
                    ErrorInfo += PingRtn;
                    return false;
                }


            }
        }

        /// <summary>
        /// 提交并保存评分记录
        /// </summary>
        /// <param name="PingFile"></param>
        /// <param name="markRule"></param>
        /// <param name="ScoreMsg"></param>
        /// <returns></returns>
        private bool GetScore(string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            // Looks up the candidate's answer through the rule's FindParams and compares it with
            // the standard answer; a lookup error skips the comparison, so the rule fails. The
            // result text is built as fields joined by '@#$': value description and standard
            // answer, then either 'Err' plus the error, or the candidate answer, operator
            // description and comparison description, giving three or five fields for
            // AddPingMarkRule.
            ScoreMsg = "";
            KsAnswerOfString oKsAnswer = markRule.FindParams.GetKsAnswer(PingFile);
            string ValueDesc = "";

            bool flag = false;

            if (string.IsNullOrEmpty(oKsAnswer.ErrInfo))
            {
                // A non-null LstResult selects the list comparison; otherwise the text answer
                // KsAnswerTxt is compared. ValueDesc receives the comparison description either
                // way.
                if (oKsAnswer.LstResult == null)
                {
                    flag = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, oKsAnswer.KsAnswerTxt, markRule.StdAnswer, ref ValueDesc);
                }
                else
                {
                    flag = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, oKsAnswer.LstResult, markRule.StdAnswer, ref ValueDesc);
                }
            }

            //MarkRuleMessge
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            if (!string.IsNullOrEmpty(oKsAnswer.ErrInfo))
            {
                ScoreMsg += "@#$Err" + oKsAnswer.ErrInfo;
            }
            else
            {
                ScoreMsg += "@#$" + oKsAnswer.GetKsAnswerInfo();
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                ScoreMsg += "@#$" + ValueDesc;
            }

            return flag;

        }

        #endregion

        #region 子函数递归
        /// <summary>
        /// 读XML读取评分约定
        /// </summary>
        /// <param name="strAnsCont"></param>
        /// <returns></returns>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            // Builds the group list from the agreement XML. The expected shape is a QuestItem root
            // whose child elements are groups with FileName, ParseType and PassWord, each holding
            // point elements with IsSingleMarkRule, WepName and WepType that contain a
            // MarkRuleGroup and an optional ScorePointDesc. Any exception leaves its message in
            // ShowErr, replacing the content, and returns null.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, references to external resources such as DTDs are not fetched
            // while loading.
            xmlDoc.XmlResolver = null;
            XmlNode oScorePointDefineLst = null;

            try
            {
                    try
                    { 
                        xmlDoc.LoadXml(strAnsCont); 
                    }
                    catch
                    {
                        #region 改decode方式
                        // If parsing the string fails, the same text is parsed again from its
                        // UTF-8 bytes; an error here propagates to the outer catch.
                        using (MemoryStream oMemStream = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont)))
                        {
                            xmlDoc.Load(oMemStream);
                        }
                        #endregion
                    }
                   
                    // SelectSingleNode returns null when the root is not QuestItem; reading
                    // ChildNodes then throws and the outer catch reports it.
                    oScorePointDefineLst = xmlDoc.SelectSingleNode("/QuestItem");

                    #region 分析“标记包组”
                        List<ScorePointGroup> lstScorePointGroup = new List<ScorePointGroup>();

                        XmlNodeList oQuestItemXmlLst = oScorePointDefineLst.ChildNodes;

                        // Non-element nodes such as comments and whitespace text are skipped here
                        // and at every level below.
                        foreach (XmlNode xn in oQuestItemXmlLst)
                        {
                            XmlElement oqiXml = xn as XmlElement;
                            if (oqiXml != null)
                            {
                                string sFileName = oqiXml.GetAttribute("FileName");

                                string sParseType = oqiXml.GetAttribute("ParseType");
                                // A missing ParseType means 0; a non-numeric one throws and fails
                                // the whole parse.
                                int iParseType = string.IsNullOrEmpty(sParseType) ? 0 : Convert.ToInt32(sParseType);

                                ScorePointGroup scorePointGrp = new ScorePointGroup();
                                //评分文件
                                scorePointGrp.FileName = sFileName;
                                //评分方式：0为标准；1为单独；其他预留
                                scorePointGrp.ParseType = iParseType;
                                //考生文件密码
                                scorePointGrp.PassWord = oqiXml.GetAttribute("PassWord");

                                XmlNodeList ltCreateInsertTable = oqiXml.ChildNodes;
                                List<ScorePointDefine> lstScorePointDefine = new List<ScorePointDefine>();

                                //评分点项：是评分点的向量，而不是评分点的定义
                                #region 分析“标记包”

                                foreach (XmlNode n in ltCreateInsertTable)
                                {
                                    XmlElement xe = n as XmlElement;
                                    if (xe != null)
                                    {
                                        //判断SingleMarkRule存在与否
                                        string SingleMarkRule = xe.GetAttribute("IsSingleMarkRule");
                                        int IsSingleMarkRule = string.IsNullOrEmpty(SingleMarkRule) ? 0 : Convert.ToInt32(SingleMarkRule);

                                        string WepName = xe.GetAttribute("WepName");
                                        string WepType = xe.GetAttribute("WepType");

                                        // An unsupported question type aborts the whole parse, not
                                        // just this point, because the exception reaches the outer
                                        // catch.
                                        if (!"QueryRecord".Equals(WepType, StringComparison.OrdinalIgnoreCase) &&
                                            !"BlankFilling".Equals(WepType, StringComparison.OrdinalIgnoreCase) &&
                                            !"ProgText".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                                        {
                                            throw new Exception("暂不支持题型'" + WepType + "'的解析");
                                        }

                                        ScorePointDefine oScorePointDefine = new ScorePointDefine();

                                        oScorePointDefine.IsSingleMarkRule = IsSingleMarkRule;
                                        oScorePointDefine.WepName = WepName;
                                        oScorePointDefine.WepType = WepType;

                                        MarkRule oMarkRule = null;

                                        // If several MarkRuleGroup children appear, the last one
                                        // parsed is kept.
                                        foreach (XmlNode xn2 in xe.ChildNodes)
                                        {
                                            XmlElement xe2 = xn2 as XmlElement;
                                            if (xe2 != null)
                                            {
                                                if (xe2.Name.ToLower() == "markrulegroup")
                                                {
                                                    oMarkRule = GetMarkRuleGroup(xe2, WepType, iParseType);
                                                }

                                                if (xe2.Name.ToLower() == "scorepointdesc")
                                                {
                                                    //Specify有无说明
                                                    oScorePointDefine.ScorePointDesc = xe2.InnerText;
                                                }
                                            }
                                        }

                                        // A point without a MarkRuleGroup also fails the whole
                                        // parse.
                                        if (oMarkRule == null)
                                            throw new Exception("解析评分规则对象为空");

                                        oScorePointDefine.MarkRule = oMarkRule;
                                        lstScorePointDefine.Add(oScorePointDefine);
                                    }
                                }

                                #endregion

                                scorePointGrp.ScorePointDefineLst = lstScorePointDefine;


                                lstScorePointGroup.Add(scorePointGrp);
                            }
                        }

                    #endregion

                    return lstScorePointGroup;
            }
            catch (Exception ex)
            {
                m_ShowErr = "约定格式不正确，" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 将解析的评分约定个性对象保存到评分规则对象组中
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <param name="WepType"></param>
        /// <param name="ParseType"></param>
        /// <returns></returns>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType)
        {
            MarkRule MarkRuleGroup = new MarkRule();
            // Any LogicOper other than And, compared without case and including a missing
            // attribute, becomes Or (1).
            MarkRuleGroup.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            // GetAttribute returns an empty string for a missing attribute and Convert.ToDecimal
            // of that throws, so FullScore is required on every group.
            MarkRuleGroup.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // IsSingleSr stays true unless NotLeaf is exactly "1"; PingMarkRule treats a node with
            // IsSingleSr true as a leaf and scores it with GetScore.
            MarkRuleGroup.IsSingleSr = !("1".Equals(xmlElement.GetAttribute("NotLeaf")));

            List<MarkRule> lstMarkRule = new List<MarkRule>();
            // MarkRule and nested MarkRuleGroup children are kept in document order, which is the
            // order Ping and PingMarkRule evaluate them; element names are compared in lower case.
            foreach (XmlNode xn1 in (xmlElement.ChildNodes))//每一条评分规则
            {
                XmlElement xe1 = xn1 as XmlElement;

                if (xe1 != null)
                {
                    if (xe1.Name.ToLower() == "markrule")
                    {
                        lstMarkRule.Add(GetMarkRule(xe1, WepType, ParseType));
                    }

                    if (xe1.Name.ToLower() == "markrulegroup")
                    {
                        lstMarkRule.Add(GetMarkRuleGroup(xe1, WepType, ParseType));
                    }
                }
            }

            MarkRuleGroup.MarkRuleLst = lstMarkRule;

            return MarkRuleGroup;
        }

        /// <summary>
        /// 评分规则组项内的评分规则
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <param name="WepType"></param>
        /// <param name="ParseType"></param>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType)
        {
            MarkRule oMarkRule = new MarkRule();
            // FullScore is required here as well; an empty attribute throws and fails the parse.
            oMarkRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));

            //以下必须有三个参数（本Try异常将被抛出到Ping Method中）
            foreach (XmlNode xn1 in xmlElement.ChildNodes)
            {
                XmlElement xe1 = xn1 as XmlElement;
                if (xe1 != null)
                {
                    //SearchWay
                    if (xn1.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))   //得分点的获取方法
                    {
                        // The FindParams subtype follows the point's WepType; ReadXMLAnsCont has
                        // already rejected other types.
                        if ("QueryRecord".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            MySQLParseParamOfQueryRecord oFindParams = new MySQLParseParamOfQueryRecord();
                            oFindParams.PropKey = xe1.GetAttribute("PropKey");
                            oFindParams.PropKeyDesc = xe1.GetAttribute("PropKeyDesc");
                            oFindParams.SQLString = xe1.GetAttribute("SQLString");
                            oFindParams.SQLFileName = xe1.GetAttribute("SQLFileName");
                            oFindParams.ResultColumnsName = xe1.GetAttribute("ResultColumnsName");

                            oMarkRule.FindParams = oFindParams;
                        }
                        else if ("BlankFilling".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            MySQLParseParamOfBlankFilling oFindParams = new MySQLParseParamOfBlankFilling();
                            oFindParams.PropKey = xe1.GetAttribute("PropKey");
                            oFindParams.PropKeyDesc = xe1.GetAttribute("PropKeyDesc");
                            oFindParams.SQLFileName = xe1.GetAttribute("SQLFileName");
                            // Row and Col are assigned only when given, otherwise they keep the
                            // defaults of MySQLParseParamOfBlankFilling.
                            if (!string.IsNullOrWhiteSpace(xe1.GetAttribute("Row")))
                            {
                                oFindParams.Row = Convert.ToInt32(xe1.GetAttribute("Row"));
                            }
                            if (!string.IsNullOrWhiteSpace(xe1.GetAttribute("Col")))
                            {
                                oFindParams.Col = Convert.ToInt32(xe1.GetAttribute("Col"));
                            }
                            oFindParams.RegexStr = xe1.GetAttribute("RegexStr");
                            oFindParams.Define1 = xe1.GetAttribute("Define1");

                            oMarkRule.FindParams = oFindParams;
                        }
                        else if ("ProgText".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            MySQLParseParamOfProgText oFindParams = new MySQLParseParamOfProgText();
                            oFindParams.PropKey = xe1.GetAttribute("PropKey");
                            oFindParams.PropKeyDesc = xe1.GetAttribute("PropKeyDesc");
                            oFindParams.BeginFlag = xe1.GetAttribute("BeginFlag");
                            oFindParams.EndFlag = xe1.GetAttribute("EndFlag");
                            oFindParams.SeqOfFind = ScoringConst.SetFindParam(xe1.GetAttribute("Seq"));
                            oFindParams.SQLFileName = xe1.GetAttribute("SQLFileName");

                            oMarkRule.FindParams = oFindParams;
                        }
                    }
                    else if (xn1.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))  //字符串处理相关参数
                    {
                        oMarkRule.OperatorParam = new ParseParam.OperatorParam();
                        // Flags count as true only for the exact text "1".
                        oMarkRule.OperatorParam.CaseSensitive = "1".Equals(xe1.GetAttribute("CaseSensitive"));
                        oMarkRule.OperatorParam.IgnoreAllBlanks = "1".Equals(xe1.GetAttribute("IgnoreAllBlanks"));
                        oMarkRule.OperatorParam.IgnorePunctuations = "1".Equals(xe1.GetAttribute("IgnorePunctuations"));
                        oMarkRule.OperatorParam.IgnoreQuotesCase = "1".Equals(xe1.GetAttribute("IgnoreQuotesCase"));
                        oMarkRule.OperatorParam.IgnorePuncStrings = xe1.GetAttribute("IgnorePuncStrings");
                        oMarkRule.OperatorParam.IgnorePuncWordStrings = xe1.GetAttribute("IgnorePuncWordStrings");
                        // ValueType is required, since an empty attribute throws, while
                        // IsTrueOrFalseToInt defaults to 0 when absent.
                        oMarkRule.OperatorParam.ValueType = Convert.ToInt32(xe1.GetAttribute("ValueType"));
                        //IsTrueOrFalseToInt（可能不存在）
                        oMarkRule.OperatorParam.IsTrueOrFalseToInt = (xe1.GetAttribute("IsTrueOrFalseToInt") =="" ? 0 : Convert.ToInt32(xe1.GetAttribute("IsTrueOrFalseToInt")));

                        // The operator code comes from the element's inner text and must parse as
                        // an integer.
                        oMarkRule.OperatorParam.OperType = Convert.ToInt32(xe1.InnerText);
                    }
                    else if (xn1.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        oMarkRule.StdAnswer = new ParseParam.StdAnswer();

                        string strAnsType = xe1.GetAttribute("AnsType");
                        // A missing AnsType reads as 0, a single Value; 1 collects every Value
                        // child into a list; any other number is stored but no Value or ValueDesc
                        // is read.
                        oMarkRule.StdAnswer.AnsType = string.IsNullOrEmpty(strAnsType) ? 0 : Convert.ToInt32(strAnsType);

                        if (string.IsNullOrEmpty(strAnsType) || "0".Equals(strAnsType))
                        {
                            foreach (XmlNode xn2 in xe1.ChildNodes)
                            {
                                XmlElement xe2 = xn2 as XmlElement;
                                if (xe2 != null)
                                {
                                    if (xn2.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // With several Value elements in this mode, the last one
                                        // wins.
                                        oMarkRule.StdAnswer.StdAnswerText = xn2.InnerText;
                                    }
                                    else if (xn2.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        oMarkRule.StdAnswer.StdAnswerValueDesc = xn2.InnerText;
                                    }
                                }
                            }
                        }
                        else if ("1".Equals(strAnsType))
                        {
                            List<string> StdAnswerLst = new List<string>();

                            foreach (XmlNode xn2 in xe1.ChildNodes)
                            {
                                XmlElement xe2 = xn2 as XmlElement;
                                if (xe2 != null)
                                {
                                    if (xn2.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        StdAnswerLst.Add(xn2.InnerText);
                                    }
                                    else if (xn2.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        oMarkRule.StdAnswer.StdAnswerValueDesc = xn2.InnerText;
                                    }
                                }
                            }

                            oMarkRule.StdAnswer.StdAnswerLst = StdAnswerLst;
                        }
                    }
                }
            }
            return oMarkRule;
        }

        /// <summary>
        /// Splits GetScore's text on '@#$' and appends six entries to alMR: the fields, blank
        /// operator and result entries in the error case, and the pass flag as True or False. It
        /// returns the readable text Ping puts into ShowErr on failure. Text with any other field
        /// count, for instance a description that itself contains '@#$', adds nothing and returns
        /// an empty string.
        /// </summary>
        private string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            string ErrorInfo = "";
            string[] ss1 = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            // The error case has three fields, the third starting with Err; IndexOf is above zero
            // because that separator always follows the first one, and Substring(3) below strips
            // the prefix.
            if (ss1.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)
            {
                alMR.Add(ss1[0]);
                alMR.Add(ss1[1]);
                alMR.Add(ss1[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(Convert.ToString(PingRtn));

                ErrorInfo = "标准答案：[" + ss1[0] + "] " + ss1[1] + "\r\n                      错误信息：" + ss1[2].Substring(3) + "\r\n";
            }
            else if (ss1.Length == 5)
            {
                alMR.Add(ss1[0]);
                alMR.Add(ss1[1]);
                alMR.Add(ss1[2]);
                alMR.Add(ss1[3]);
                alMR.Add(ss1[4]);
                alMR.Add(Convert.ToString(PingRtn));

                ErrorInfo = "标准答案：[" + ss1[0] + "] " + ss1[1] + "\r\n                      考生答案：" + ss1[2] + "\r\n                      对比操作符：" + ss1[3] + "\r\n                      对比结果：" + ss1[4] + "\r\n";
            }

            return ErrorInfo;
        }

        #endregion

        #region Mine
        /// <summary>
        /// Ping appends a trailing backslash to this value.
        /// </summary>
        private string m_TestPath = "";        //考生文件所在路径(这里指某号考生)
        private float m_GetTotalScore = 0;    //题目分数
        /// <summary>
        /// Reset at the start of every Ping and appended to afterwards, except that ReadXMLAnsCont
        /// overwrites it on a parse error.
        /// </summary>
        private string m_ShowErr = "";//高考阅卷平台新的错误提示方法
        private string m_GradingMessage = "";    //评分公式
        private string m_AnsCont = "";        //  评分点的定义文件
        /// <summary>
        /// Replaced by a new list once AnsCont parses; see PingInfo for its layout.
        /// </summary>
        private ArrayList m_PingInfo = null;    //评分记录
        private bool m_AllGM = false;//是否显示全部评分信息
        #endregion
    }
}
