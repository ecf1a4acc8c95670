/*
 * Grades a candidate's Access answer files against an XML answer contract and returns the points
 * earned for one sub-question. Ping checks the test folder, parses AnsCont through ReadXMLAnsCont
 * into groups of scoring points, and sums rule weights with GetTotalWeight. It then checks each
 * group's file with PingMarkRule and GetScore, which evaluate AND/OR rule trees recursively. A
 * point's share of GetTotalScore is proportional to its weight. Progress text builds up in
 * GradingMessage and failures in ShowErr, and Access is closed and its processes ended after each
 * group.
 */
using System;
using System.Collections.Generic;
//Access操作
using AccessPing.ParseParam;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;

namespace AccessPing
{
    /// <summary>
    /// Meant to be used as set TestPath, AnsCont and GetTotalScore, then call Ping and read its
    /// return value together with ShowErr and GradingMessage. The instance keeps state between
    /// calls: Ping appends to both message fields and may rewrite TestPath, so reusing an instance
    /// carries earlier text forward.
    /// </summary>
    public class AccessPing
    {
        //测试数据路径
        private string m_TestPath = "";
        //评分点定义字符串
        private string m_AnsCont = "";

        //一个子题的得分
        private float m_GetTotalScore;
        /// <summary>
        /// Folder that holds the answer files; each group's FileName is resolved against it. Ping
        /// appends a trailing backslash when one is missing, so after a call the getter may return
        /// a value that differs from what was set.
        /// </summary>
        public string TestPath
        {
            set { m_TestPath = value; }
            get { return m_TestPath; }
        }

        /// <summary>
        /// This is an input despite its name: the full marks for the sub-question, which Ping
        /// splits across scoring points by weight. Ping does not change it, and the earned score
        /// comes back as Ping's return value.
        /// </summary>
        public float GetTotalScore
        {
            set { m_GetTotalScore = value; }
            get { return m_GetTotalScore; }
        }

        private string m_ShowErr = "";
        /// <summary>
        /// Short error text for the caller. Missing-folder, empty-contract, bad-contract and
        /// whole-run failures replace it with =, while per-file and per-rule failures append to it,
        /// so it can mix text from several points.
        /// </summary>
        public string ShowErr
        {
            set { m_ShowErr = value; }
            get { return m_ShowErr; }
        }

        /// <summary>
        /// Only ever appended to, never cleared, including by ReadXMLAnsCont. It therefore holds
        /// the trace of every Ping call made on this instance.
        /// </summary>
        private string m_GradingMessage = "";
        //评分过程全文
        public string GradingMessage
        {
            set { m_GradingMessage = value; }
            get { return m_GradingMessage; }
        }

        //标准答案(检查约定)
        public string AnsCont
        {
            set { m_AnsCont = value; }
            get { return m_AnsCont; }
        }

        /// <summary>
        /// Returns the summed score, or 0 when the folder is missing, the contract yields no
        /// groups, or an unexpected error escapes. Failures are caught at three levels: per scoring
        /// point, per file group, and for the whole run. One bad point therefore costs only that
        /// point, and the loop goes on with the next one.
        /// </summary>
        public float Ping()
        {
            float fScore = 0;

            try
            {
                // An empty path is rejected before Directory.Exists is called, and nothing else is
                // evaluated in that case.
                if (m_TestPath == "" || !System.IO.Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    m_GradingMessage += "被评分文件所在的文件夹不存在, 路径：" + m_TestPath;
                    return fScore;
                }

                // This mutates the stored path, so later reads of TestPath see the backslash.
                // Path.Combine below would join the parts correctly either way.
                if (!m_TestPath.EndsWith("\\"))
                {
                    m_TestPath = m_TestPath + "\\";
                }

                // ReadXMLAnsCont returns null on any parse failure and has already recorded the
                // reason. The null check and the empty-list check both end up in the same "0
                // contracts" exit.
                List<ScorePointGroup> ScorePointGroupLst = ReadXMLAnsCont(AnsCont);
                if (ScorePointGroupLst == null || ScorePointGroupLst.Count == 0)
                {
                    m_ShowErr = "约定个数为 0";
                    m_GradingMessage += "约定个数为 0";
                    return fScore;
                }

                // Weight is summed over every point in every group before any file is checked. A
                // point whose file turns out to be missing still counts in the denominator and
                // simply earns nothing. Example: weights 2 and 3 give TotalWeight 5. If
                // TotalWeight is 0, the float division below produces infinity or NaN rather than
                // throwing.
                float TotalWeight = 0;
                foreach (ScorePointGroup spg in ScorePointGroupLst)
                {
                    foreach (ScorePointDefine spd in spg.ScorePointDefineLst)
                    {
                        TotalWeight += GetTotalWeight(spd.MarkRule);
                    }
                }

                // 1-based group index, used only in exception messages. It is incremented before
                // the try, so a message always names the group that failed.
                int iSSG = 0;
                //遍历每个文件组
                foreach (ScorePointGroup curScorePointGroup in ScorePointGroupLst)
                {
                    iSSG++;
                    try
                    {
                        //检测文件是否存在
                        string PingFile = Path.Combine(m_TestPath, curScorePointGroup.FileName);
                        // For a missing file the group is skipped and scores 0. Because continue
                        // sits inside the try, the finally block still runs and closes Access for
                        // this group.
                        if (string.IsNullOrEmpty(PingFile) || !File.Exists(PingFile))
                        {
                            m_ShowErr += "作答文件'" + PingFile + "'不存在，评分继续！";
                            m_GradingMessage += "作答文件" + PingFile + "不存在，评分继续！\r\n";
                            m_GradingMessage += "【错误】---得分为：" + "0\r\n";
                            continue;
                        }

                        // 1-based index of the point inside its group, used only in the per-point
                        // exception message.
                        int iCnt = 0;
                        //遍历本文件组的评分点
                        foreach (ScorePointDefine curScorePointDefine in curScorePointGroup.ScorePointDefineLst)
                        {
                            iCnt++;
                            try
                            {
                                string mScoringMsg = "";
                                string ErrorInfo = "";

                                // Single versus composite is decided by the child count of the
                                // parsed rule group. The IsSingleMarkRule value stored from the
                                // contract is not consulted here.
                                MarkRule curMarkRule = curScorePointDefine.MarkRule;
                                //本评分点为单一规则
                                if (curMarkRule.MarkRuleLst.Count == 1)
                                {
                                    //region 本评分点为单一规则
                                    bool bCur = GetScore(PingFile, curMarkRule.MarkRuleLst[0], out mScoringMsg, out ErrorInfo);
                                    if (bCur)
                                    {
                                        // Example: FullScore 2, TotalWeight 5 and GetTotalScore 10
                                        // earn 2 / 5 * 10 = 4. The single child's FullScore is
                                        // used, the same figure GetTotalWeight counted for this
                                        // shape.
                                        float fCurScore = curMarkRule.MarkRuleLst[0].FullScore / TotalWeight * m_GetTotalScore;
                                        m_GradingMessage += mScoringMsg;
                                        m_GradingMessage += "【正确】---得分为：" + fCurScore.ToString() + "\r\n";
                                        fScore += fCurScore;
                                    }
                                    else
                                    {
                                        m_ShowErr += ErrorInfo + "\r\n";
                                        m_GradingMessage += mScoringMsg + ErrorInfo;
                                        m_GradingMessage += "【错误】---得分为：" + "0\r\n";
                                    }
                                    //endregion 本评分点为单一规则
                                }
                                else
                                {
                                    //本评分点为复合规则
                                    //操作符。1是OR，0是AND
                                    //规则列表,元素一定大于等于2
                                    List<MarkRule> mkRuleLst = curMarkRule.MarkRuleLst;

                                    //region 本评分点为复合规则之AND之点
                                    if (curMarkRule.LogicOper == 0)
                                    {
                                        // AND short-circuits: the first failing sub-rule ends the
                                        // loop, and later sub-rules are never opened. mScoringMsg
                                        // is passed by ref, so it gathers the trace of every rule
                                        // checked so far. ErrorInfo holds only the failing rule's
                                        // text.
                                        bool bAND = true;
                                        //遍历每个子规则，只要其中有一条子规则没有满足，则规则失败，不需要继续判断后面的规则了
                                        foreach (MarkRule curRule in mkRuleLst)
                                        {
                                            if (!PingMarkRule(PingFile, curRule, ref mScoringMsg, out ErrorInfo))
                                            {
                                                bAND = false;
                                                break;
                                            }
                                        }

                                        if (bAND)
                                        {
                                            // The AND group is credited with its own FullScore,
                                            // not the sum of its children's. This matches what
                                            // GetTotalWeight counted for it.
                                            float fCurScore = curMarkRule.FullScore / TotalWeight * m_GetTotalScore;
                                            m_GradingMessage += mScoringMsg;
                                            m_GradingMessage += "【正确】---得分为：" + fCurScore.ToString() + "\r\n";
                                            fScore += fCurScore;
                                        }
                                        else
                                        {
                                            m_ShowErr += ErrorInfo;
                                            m_GradingMessage += mScoringMsg + ErrorInfo;
                                            m_GradingMessage += "【错误:其中一条不满足评分规则】---得分为：" + "0\r\n";
                                        }
                                        // continue skips the OR block below. A group whose
                                        // LogicOper is neither 0 nor 1 falls through both blocks
                                        // and is neither scored nor logged.
                                        continue;
                                    }
                                    //endregion 本评分点为复合规则之AND之点

                                    //region 本评分点为复合规则之OR之点
                                    if (curMarkRule.LogicOper == 1)
                                    {
                                        // OR stops at the first sub-rule that passes. An exception
                                        // in one sub-rule is caught inside the loop, so the
                                        // remaining alternatives are still tried.
                                        bool boolIsR = false;
                                        string strErrInfo = "";
                                        //循环扫描本评分点下面的各子规则，其中满足一条则本规则成立
                                        foreach (MarkRule curRule in mkRuleLst)
                                        {
                                            bool b1 = false;
                                            try
                                            {
                                                b1 = PingMarkRule(PingFile, curRule, ref mScoringMsg, out ErrorInfo);
                                                if (b1)
                                                {
                                                    // The score comes from the matching sub-rule's own
                                                    // FullScore, so which alternative matches can change
                                                    // the points earned. GetTotalWeight always counts
                                                    // the first child's FullScore for an OR group.
                                                    float fCurScore = curRule.FullScore / TotalWeight * m_GetTotalScore;
                                                    m_GradingMessage += mScoringMsg;
                                                    m_GradingMessage += "【正确:满足上述规则,返回】---得分为：" + fCurScore.ToString() + "\r\n";
                                                    fScore += fCurScore;
                                                    boolIsR = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    m_GradingMessage += mScoringMsg + ErrorInfo;
                                                    strErrInfo += ErrorInfo;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                strErrInfo += "判定规则时发生异常，程序继续，详细信息：'" + ex.Message + "'\r\n";
                                                m_GradingMessage += "判定规则时发生异常，程序继续，详细信息：'" + ex.Message + "'\r\n";
                                            }
                                            // A successful match leaves the loop via break before
                                            // this line, so this note follows only failed or
                                            // thrown alternatives.
                                            m_GradingMessage += "【不满足上述规则,继续判定其它规则】\r\n";
                                        }
                                        // The error texts gathered from every failed alternative
                                        // go to ShowErr only when no alternative passed.
                                        if (!boolIsR)
                                        {
                                            m_ShowErr += strErrInfo + "【错误:任意规则都不满足】---得分为：" + "0\r\n";
                                            m_GradingMessage += "【错误:任意规则都不满足】---得分为：" + "0\r\n";
                                        }
                                        continue;
                                    }
                                    //endregion 本评分点为复合规则之OR之点
                                }
                            }
                            catch (Exception ex)
                            {
                                // This catches failures in a single point, for example a sub-rule
                                // whose evaluation throws. The point scores 0 and the loop moves
                                // on to the next point in the same group.
                                m_ShowErr += string.Format("第 {0} 组，第 {1} 个评分点评分时发生异常。详细信息：{2}\r\n【错误】---得分为：0\r\n", iSSG, iCnt, ex.Message);
                                m_GradingMessage += string.Format("第 {0} 组，第 {1} 个评分点评分时发生异常。详细信息：{2}\r\n【错误】---得分为：0\r\n", iSSG, iCnt, ex.Message);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached only by errors outside the per-point handler, such as
                        // Path.Combine rejecting a FileName with invalid characters. The rest of
                        // this group is abandoned, but later groups are still graded.
                        m_ShowErr += string.Format("第 {0} 组评分点评分时发生异常。详细信息：{1}\r\n【错误】---得分为：0\r\n", iSSG, ex.Message);
                        m_GradingMessage += string.Format("第 {0} 组评分点评分时发生异常。详细信息：{1}\r\n【错误】---得分为：0\r\n", iSSG, ex.Message);
                    }
                    finally
                    {
                        //关闭Access文档
                        AccessAppMng.CloseAccessApp();
                        // This runs after every group, whether it ended normally, by continue or
                        // by exception. Every process named MSACCESS on the machine is ended, not
                        // only ones started for this file.
                        killMsAccessProcess();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure outside the group loop, for example in the weight pass, lands here.
                // Points already added to fScore are still returned.
                m_ShowErr = "评分程序发生异常错误：" + ex.Message;
                m_GradingMessage += "评分程序发生异常错误：" + ex.Message;
            }
            return fScore;
        }

        /// <summary>
        ///12/3/2008   Add 计算出每条评分点的总得分
        /// </summary>
        /// <param name="markRule"></param>
        /// <returns></returns>
        private float GetTotalWeight(MarkRule markRule)
        {
            // Weight counted for one scoring point in Ping's denominator. A single-child rule
            // counts its child's FullScore, an AND group its own FullScore, and an OR group its
            // first child's FullScore. Any other operator counts 0. An OR group with an empty list
            // throws here, and Ping's outer handler turns that into a whole-run error.
            float fTotalWeight = 0;
            //为单一规则
            if (markRule.MarkRuleLst.Count == 1)
            {
                fTotalWeight += markRule.MarkRuleLst[0].FullScore;
            }
            else
            {
                //为复合规则之“且”之点。
                if (markRule.LogicOper == 0)
                {
                    fTotalWeight += markRule.FullScore;
                }
                else
                {
                    //为复合规则之“或”之点
                    if (markRule.LogicOper == 1)
                    {
                        fTotalWeight += markRule.MarkRuleLst[0].FullScore;
                    }

                }

            }
            return fTotalWeight;
        }



        /// <summary>
        /// 12/3/2008 : Add 评分规则之判定
        /// </summary>
        /// <param name="PingFile">被评分文件</param>
        /// <param name="markRule">规则</param>
        /// <param name="ScoringMsg">评分过程信息</param>
        /// <returns></returns>
        private bool PingMarkRule(string PingFile, MarkRule markRule, ref string ScoringMsg, out string ErrorInfo)
        {
            // Recursively decides whether a rule or rule tree passes for PingFile, appending its
            // trace to ScoringMsg. Leaf rules go straight to GetScore. Groups combine their
            // children with AND or OR, and a group with one child behaves as that child checked by
            // GetScore. ErrorInfo starts empty and collects failure texts.
            string mScoringMsg = "";
            string mErrorInfo = "";
            ErrorInfo = "";

            // IsSingleSr is set false only for a parsed group whose NotLeaf attribute is "1"; that
            // case takes the group branch.
            if (!markRule.IsSingleSr)
            {
                //操作符。1是OR，0是AND
                int iLogicOper = markRule.LogicOper;
                //规则列表,元素一定大于等于2
                List<MarkRule> markRuleLst = markRule.MarkRuleLst;
                // A group with no children cannot be evaluated. The exception goes up to Ping's
                // per-point or OR-loop handler.
                if (markRuleLst == null || markRuleLst.Count == 0)
                {
                    throw new Exception("没有定义评分规则");
                }
                // The lone child is handed to GetScore directly, without recursing, whatever its
                // own shape.
                if (markRuleLst.Count == 1)
                {
                    bool bResult = GetScore(PingFile, markRuleLst[0], out mScoringMsg, out mErrorInfo);
                    ScoringMsg += mScoringMsg;
                    if (bResult)
                        return true;
                    else
                        ErrorInfo += mErrorInfo;
                }
                else
                {
                    //region 操作符。0是AND
                    if (iLogicOper == 0)
                    {
                        // Each child gets fresh local buffers, so the trace records its result
                        // ahead of its own messages. Evaluation stops at the first failure.
                        bool bAND = true;
                        foreach (MarkRule curRule in markRuleLst)
                        {
                            mScoringMsg = "";
                            mErrorInfo = "";
                            if (!PingMarkRule(PingFile, curRule, ref mScoringMsg, out mErrorInfo))
                            {
                                ScoringMsg += "本规则不满足。\r\n" + mScoringMsg;
                                ErrorInfo += mErrorInfo;
                                bAND = false;
                                break;
                            }
                            else
                                ScoringMsg += "本规则满足。\r\n" + mScoringMsg;

                        }
                        if (bAND)
                            ScoringMsg += "满足本复合规则所有规则【AND操作符】。\r\n";
                        else
                            ScoringMsg += "不满足本复合规则所要求规则【AND操作符】。\r\n";
                        // An AND group returns here and never reaches the OR block or the final
                        // return false.
                        return bAND;
                    }
                    //endregion 操作符。0是AND

                    //region 操作符。1是OR
                    if (iLogicOper == 1)
                    {
                        // Unlike the AND loop, the local buffers are not reset between children,
                        // and each child's trace goes to ScoringMsg after its pass/fail label.
                        bool boolIsR = false;
                        //任何一个满足规则就行了
                        foreach (MarkRule curRule in markRuleLst)
                        {
                            if (PingMarkRule(PingFile, curRule, ref mScoringMsg, out mErrorInfo))
                            {
                                ScoringMsg += "满足本条规则【OR操作符】。";
                                ScoringMsg += mScoringMsg;
                                boolIsR = true;
                                break;
                            }
                            else
                            {
                                ScoringMsg += "没有满足本条规则【OR操作符】。";
                                ScoringMsg += mScoringMsg;
                                ErrorInfo += mErrorInfo;
                            }
                        }
                        if (boolIsR)
                        {
                            // Errors from earlier failed alternatives are cleared once one passes,
                            // so callers see no error for a passing OR.
                            ErrorInfo = "";
                            return true;
                        }
                    }
                    //endregion 操作符。1是OR
                }
                // Reached by a failed single child, a failed OR, or an operator that is neither 0
                // nor 1.
                return false;
            }
            else
            {
                // The leaf case: a rule built by GetMarkRule is checked against the file.
                bool bResult = GetScore(PingFile, markRule, out mScoringMsg, out mErrorInfo);
                ScoringMsg += mScoringMsg;
                if (bResult)
                    return true;
                else
                    ErrorInfo += mErrorInfo;
                return false;
            }

        }

        /// <summary>
        /// Ends Access processes by name after a group is graded. Exceptions from Kill, for example
        /// on a process that has already exited, are swallowed. Because the try wraps the whole
        /// loop, the first such exception also stops the remaining processes from being ended.
        /// </summary>
        private void killMsAccessProcess()
        {
            string serverName = "MSACCESS";

            // All processes with this name are collected, whoever started them.
            Process[] processes = Process.GetProcessesByName(serverName);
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

        /// <summary>
        /// Checks one leaf rule. Its FindParams reads the candidate's answer from PingFile, and the
        /// StringUtils comparison is matched against StdAnswer under the rule's OperatorParam.
        /// Returns true only when that comparison reports "1". ScoreMsg carries the expected and
        /// actual values, and ErrorInfo explains a failure.
        /// </summary>
        private bool GetScore(string PingFile, MarkRule markRule, out string ScoreMsg, out string ErrorInfo)
        {
            ScoreMsg = "";
            ErrorInfo = "";

            // The rule's parameter object, built per WepType by GetMarkRule, decides how the
            // answer is read from the file.
            KsAnswerOfString Ks = markRule.FindParams.GetKsAnswer(PingFile);
            string[] _retArr = null;
            // The standard answer is written into the trace before the read result is checked, so
            // it appears even when the read fails.
            ScoreMsg += "标准答案为：'" + markRule.StdAnswer.GetStdAnswerToString() + "'\r\n";
            //获取考生答案
            if (!string.IsNullOrEmpty(Ks.ErrInfo))
            {
                // A read error fails the rule without any comparison.
                ErrorInfo = "读取作答属性出错：'" + Ks.ErrInfo + "'。\r\n";
                return false;
            }
            ScoreMsg += "考生作答为：'" + Ks.GetKsAnswerInfo() + "'\r\n";
            //判定
            if (Ks.LstResult == null)
            {
                // Without a list result, the single text answer is compared.
                _retArr = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, Ks.KsAnswerTxt, markRule.StdAnswer);
            }
            else
            {
                // With a list result present, the list form of the comparison is used instead.
                _retArr = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, Ks.LstResult, markRule.StdAnswer);
            }
            ScoreMsg += _retArr[1] + "\r\n";
            // The comparison returns a two-element array: element 0 is "1" for a match, and
            // element 1 is a message logged in both cases.
            if (_retArr[0] != "1")
            {
                ErrorInfo = _retArr[1];
            }

            // Any value other than "1" in element 0 counts as a failure.
            return _retArr[0] == "1";
        }

        /// <summary>
        /// 读约定格式返回XML对象
        /// </summary>
        /// <param name="strAnsCont"></param>
        /// <returns></returns>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            // A UTF-8 declaration is put in front of the contract, so the text passed in must
            // start directly with its root element and must not carry its own declaration.
            strAnsCont = @"<?xml version=""1.0"" encoding=""UTF-8""?>" + "\r\n" + strAnsCont;
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode _ns = null;
            try
            {
                // Malformed XML fails here; the method records "format incorrect" and returns
                // null.
                xmlDoc.LoadXml(strAnsCont);
                // When there is no QuestItem root, _ns is null and the next block fails when
                // reading its children. That failure is caught the same way and gives null.
                _ns = xmlDoc.SelectSingleNode("/QuestItem");
            }
            catch (Exception ex)
            {
                ShowErr = "约定格式不正确";
                GradingMessage += "约定格式不正确，" + ex.Message;
                return null;
            }

            try
            {
                //返回考评组对象
                List<ScorePointGroup> retScorePointGroupLst = new List<ScorePointGroup>();
                // Expected shape: QuestItem, then one element per file group, then one element per
                // scoring point, then one rule-group element per point. Element names at the group
                // and point levels are not checked, and non-element nodes such as comments are
                // skipped.
                XmlNodeList _xnLst = _ns.ChildNodes;
                foreach (XmlNode x1 in _xnLst)
                {
                    XmlElement x1El = x1 as XmlElement;
                    if (x1El != null)
                    {
                        //文件名
                        string FileName = x1El.GetAttribute("FileName");
                        //解析类型，为变化预留(8种)
                        string strParseType = x1El.GetAttribute("ParseType");
                        // A missing ParseType defaults to 0. Non-numeric text throws, and the
                        // whole contract is then rejected with null.
                        int ParseType = (string.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType));

                        //定义一个ScorePointGroup类
                        ScorePointGroup sScorePointGroup = new ScorePointGroup();

                        sScorePointGroup.FileName = FileName;
                        sScorePointGroup.ParseType = ParseType;
                        //获取子节点(评分点)
                        XmlNodeList _sxnLst = x1El.ChildNodes;

                        //定义一个List记录评分点
                        List<ScorePointDefine> RetScorePointDefineLst = new List<ScorePointDefine>();
                        //遍历所有的评分点
                        foreach (XmlNode _sx1 in _sxnLst)
                        {
                            XmlElement _sx1El = _sx1 as XmlElement;
                            if (_sx1El != null)
                            {
                                string isSingleMarkRule = _sx1El.GetAttribute("IsSingleMarkRule");
                                // A missing flag is stored as 0, and non-numeric text rejects the
                                // contract. The shown grading code does not read this flag.
                                int _IsSingleMarkRule = (string.IsNullOrEmpty(isSingleMarkRule) ? 0 : Convert.ToInt32(isSingleMarkRule));
                                string WepName = _sx1El.GetAttribute("WepName");
                                string WepType = _sx1El.GetAttribute("WepType");
                                //判断wepType类型
                                if ((!"TableSchema".Equals(WepType, StringComparison.OrdinalIgnoreCase)) &&
                                    (!"SqlQry".Equals(WepType, StringComparison.OrdinalIgnoreCase)) &&
                                    (!"Query".Equals(WepType, StringComparison.OrdinalIgnoreCase)) &&
                                    (!"Report".Equals(WepType, StringComparison.OrdinalIgnoreCase)) &&
                                    (!"Form".Equals(WepType, StringComparison.OrdinalIgnoreCase)) &&
                                    (!"Relation".Equals(WepType, StringComparison.OrdinalIgnoreCase)) &&
                                    (!"Control".Equals(WepType, StringComparison.OrdinalIgnoreCase)) &&
                                    (!"Text".Equals(WepType, StringComparison.OrdinalIgnoreCase)) &&
                                    (!"Macro".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                                    )
                                {
                                    // Only the nine WepType values listed above, in any letter
                                    // case, are accepted. Any other value, including a missing
                                    // one, rejects the whole contract rather than just this point.
                                    throw new Exception("暂不支持题型'" + WepType + "'的解析");
                                }
                                //记录一个评分点
                                ScorePointDefine sScorePointDefine = new ScorePointDefine();
                                //记录是否单一规则
                                sScorePointDefine.IsSingleMarkRule = _IsSingleMarkRule;
                                //记录评分点名称
                                sScorePointDefine.WepName = WepName;
                                //记录wepType类型
                                sScorePointDefine.WepType = WepType;

                                //解析出节点的子节点，然后判断是评组还是评分点。
                                MarkRule retMarkRule = null;
                                // Each child element is parsed as a rule group, and each result
                                // overwrites the previous one. With several child elements, only
                                // the last one is kept.
                                foreach (XmlNode _sxa in _sx1El.ChildNodes)
                                {
                                    XmlElement _sxa1El = _sxa as XmlElement;
                                    if (_sxa1El != null)
                                    {
                                        //此处为判定单个节点应该返回评分点对象还是评组对象
                                        retMarkRule = GetMarkRuleGroup(_sxa1El, WepType);
                                    }
                                }
                                // A point with no child element has no rule, and this also rejects
                                // the whole contract.
                                if (retMarkRule == null)
                                    throw new Exception("解析评分规则对象为空");
                                //记录评分点对象到评分点结构体
                                sScorePointDefine.MarkRule = retMarkRule;

                                //记录评分点
                                RetScorePointDefineLst.Add(sScorePointDefine);
                            }
                        }
                        // A group with no scoring points is kept with an empty list. It adds no
                        // weight and earns nothing, but its file is still checked for existence.
                        sScorePointGroup.ScorePointDefineLst = RetScorePointDefineLst;
                        retScorePointGroupLst.Add(sScorePointGroup);
                    }
                }
                return retScorePointGroupLst;
            }
            catch (Exception ex)
            {
                // Any error during the structure walk, from this method or from GetMarkRuleGroup /
                // GetMarkRule, ends up here and discards every group parsed so far.
                ShowErr = "约定格式不正确";
                GradingMessage += "约定格式不正确，" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 体现作用为选择对象规则组，见名知意
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <returns></returns>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType)
        {
            // Builds a rule node from a rule-group element and recurses into nested MarkRuleGroup
            // children. MarkRule children become leaves through GetMarkRule. Children with other
            // names are ignored. Child order is kept, which matters for AND/OR short-circuiting
            // and for the OR weight taken from the first child.
            MarkRule retMarkRule = new MarkRule();
            // Only "And", in any letter case, gives 0. Anything else, including a missing
            // attribute, makes the group an OR (1).
            retMarkRule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;

            // FullScore is required: a missing attribute gives an empty string, which
            // Convert.ToSingle rejects, so the contract fails.
            retMarkRule.FullScore = Convert.ToSingle(xmlElement.GetAttribute("FullScore"));
            // The node counts as a leaf unless NotLeaf is exactly "1". That decides whether
            // PingMarkRule passes it to GetScore or evaluates its children.
            retMarkRule.IsSingleSr = !("1".Equals(xmlElement.GetAttribute("NotLeaf")));

            List<MarkRule> retMarkRuleLst = new List<MarkRule>();
            //取子节点<MarkRuleGroup>元素，如果是复合规则，下面还有<MarkRuleGroup>和<MarkRule>节点
            foreach (XmlNode x1 in xmlElement.ChildNodes)
            {
                XmlElement x1El = x1 as XmlElement;
                if (x1El != null)
                {
                    // Element names are compared in lower case, so "MarkRule" and "markrule" are
                    // both accepted.
                    if (x1El.Name.ToLower() == "markrule")
                    {
                        retMarkRuleLst.Add(GetMarkRule(x1El, WepType));
                    }
                    if (x1El.Name.ToLower() == "markrulegroup")
                    {
                        retMarkRuleLst.Add(GetMarkRuleGroup(x1El, WepType));
                    }
                }
            }
            // An empty list is possible here if no recognised children exist; PingMarkRule and
            // Ping handle that case differently.
            retMarkRule.MarkRuleLst = retMarkRuleLst;

            return retMarkRule;
        }

        /// <summary>
        /// 处理文件定位
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <returns></returns>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType)
        {
            // Builds a leaf rule from its FindParams, OperatorParam and StdAnswer children,
            // matched by name without regard to case. A later child with the same name replaces an
            // earlier one. A missing child leaves that member unset, and FullScore is required as
            // in GetMarkRuleGroup.
            MarkRule _retMarkRule = new MarkRule();
            _retMarkRule.FullScore = Convert.ToSingle(xmlElement.GetAttribute("FullScore"));

            //取所有子节点XmlNodeList
            foreach (XmlNode _sx in xmlElement.ChildNodes)
            {
                XmlElement _sxEl = _sx as XmlElement;
                if (_sxEl != null)
                {
                    // The WepType of the scoring point, checked earlier against the accepted list,
                    // picks which parameter class is filled. The same four common attributes are
                    // copied for every type, plus type-specific ones.
                    if (_sx.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                    {
                        //region 如果是子元素FindParams
                        if ("TableSchema".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Any attribute missing from the element is stored as an empty string,
                            // since GetAttribute returns "" rather than null.
                            AccessParseParamOfTableSchema q = new AccessParseParamOfTableSchema();
                            q.PropKey = _sxEl.GetAttribute("PropKey");
                            q.PropKeyDesc = _sxEl.GetAttribute("PropKeyDesc");
                            q.PropKeyParam = _sxEl.GetAttribute("PropKeyParam");
                            q.ReturnDataType = _sxEl.GetAttribute("ReturnDataType");
                            q.TableName = _sxEl.GetAttribute("TableName");
                            q.ColumnName = _sxEl.GetAttribute("ColumnName");
                            q.SQLString = _sxEl.GetAttribute("SQLString");
                            q.Define1 = _sxEl.GetAttribute("Define1");
                            _retMarkRule.FindParams = q;
                        }
                        if ("SqlQry".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AccessParseParamOfSqlQry q = new AccessParseParamOfSqlQry();
                            q.PropKey = _sxEl.GetAttribute("PropKey");
                            q.PropKeyDesc = _sxEl.GetAttribute("PropKeyDesc");
                            q.PropKeyParam = _sxEl.GetAttribute("PropKeyParam");
                            q.ReturnDataType = _sxEl.GetAttribute("ReturnDataType");
                            q.SQLString = _sxEl.GetAttribute("SQLString");
                            q.StdAnswerSQLString = _sxEl.GetAttribute("StdAnswerSQLString");
                            _retMarkRule.FindParams = q;
                        }
                        if ("Query".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AccessParseParamOfQuery q = new AccessParseParamOfQuery();
                            q.PropKey = _sxEl.GetAttribute("PropKey");
                            q.PropKeyDesc = _sxEl.GetAttribute("PropKeyDesc");
                            q.PropKeyParam = _sxEl.GetAttribute("PropKeyParam");
                            q.ReturnDataType = _sxEl.GetAttribute("ReturnDataType");
                            q.QueryName = _sxEl.GetAttribute("QueryName");
                            q.ColumnName = _sxEl.GetAttribute("ColumnName");
                            q.Define1 = _sxEl.GetAttribute("Define1");
                            q.Define8 = _sxEl.GetAttribute("Define8");
                            _retMarkRule.FindParams = q;
                        }

                        if ("Report".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AccessParseParamOfReport q = new AccessParseParamOfReport();
                            q.PropKey = _sxEl.GetAttribute("PropKey");
                            q.PropKeyDesc = _sxEl.GetAttribute("PropKeyDesc");
                            q.PropKeyParam = _sxEl.GetAttribute("PropKeyParam");
                            q.ReturnDataType = _sxEl.GetAttribute("ReturnDataType");
                            q.ReportName = _sxEl.GetAttribute("ReportName");
                            q.ColumnName = _sxEl.GetAttribute("ColumnName");
                            q.Define1 = _sxEl.GetAttribute("Define1");
                            q.Define2 = _sxEl.GetAttribute("Define2");
                            _retMarkRule.FindParams = q;
                        }
                        if ("Form".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AccessParseParamOfForm q = new AccessParseParamOfForm();
                            q.PropKey = _sxEl.GetAttribute("PropKey");
                            q.PropKeyDesc = _sxEl.GetAttribute("PropKeyDesc");
                            q.PropKeyParam = _sxEl.GetAttribute("PropKeyParam");
                            q.ReturnDataType = _sxEl.GetAttribute("ReturnDataType");
                            q.FormName = _sxEl.GetAttribute("FormName");
                            q.ColumnName = _sxEl.GetAttribute("ColumnName");
                            _retMarkRule.FindParams = q;
                        }
                        if ("Relation".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AccessParseParamOfRelation q = new AccessParseParamOfRelation();
                            q.PropKey = _sxEl.GetAttribute("PropKey");
                            q.PropKeyDesc = _sxEl.GetAttribute("PropKeyDesc");
                            q.PropKeyParam = _sxEl.GetAttribute("PropKeyParam");
                            q.ReturnDataType = _sxEl.GetAttribute("ReturnDataType");
                            q.RelTable = _sxEl.GetAttribute("RelTable");
                            q.RelForeignTable = _sxEl.GetAttribute("RelForeignTable");
                            _retMarkRule.FindParams = q;
                        }

                        if ("Control".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AccessParseParamOfControl q = new AccessParseParamOfControl();
                            q.PropKey = _sxEl.GetAttribute("PropKey");
                            q.PropKeyDesc = _sxEl.GetAttribute("PropKeyDesc");
                            q.PropKeyParam = _sxEl.GetAttribute("PropKeyParam");
                            q.ReturnDataType = _sxEl.GetAttribute("ReturnDataType");
                            q.BeginFlag = _sxEl.GetAttribute("BeginFlag");
                            q.EndFlag = _sxEl.GetAttribute("EndFlag");

                            _retMarkRule.FindParams = q;
                        }
                        if ("Text".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AccessParseParamOfText q = new AccessParseParamOfText();
                            q.PropKey = _sxEl.GetAttribute("PropKey");
                            q.PropKeyDesc = _sxEl.GetAttribute("PropKeyDesc");
                            q.PropKeyParam = _sxEl.GetAttribute("PropKeyParam");
                            q.ReturnDataType = _sxEl.GetAttribute("ReturnDataType");
                            // For Text the file name comes from the FileName attribute of
                            // FindParams, not from the group's FileName.
                            q.TextFileName = _sxEl.GetAttribute("FileName");
                            _retMarkRule.FindParams = q;
                        }
                        if ("Macro".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AccessParseParamOfMacro q = new AccessParseParamOfMacro();
                            q.PropKey = _sxEl.GetAttribute("PropKey");
                            q.PropKeyDesc = _sxEl.GetAttribute("PropKeyDesc");
                            q.PropKeyParam = _sxEl.GetAttribute("PropKeyParam");
                            q.ReturnDataType = _sxEl.GetAttribute("ReturnDataType");
                            q.MacroName = _sxEl.GetAttribute("MacroName");
                            q.OldMacroName = _sxEl.GetAttribute("OldMacroName");

                            _retMarkRule.FindParams = q;
                        }
                        //endregion 如果是子元素FindParams
                    }
                    else if (_sx.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                    {
                        //region 如果是OperatorParam元素
                        _retMarkRule.OperatorParam = new OperatorParam();
                        // Each flag is on only when the attribute is exactly "1"; missing or other
                        // values leave it off.
                        _retMarkRule.OperatorParam.CaseSensitive = "1".Equals(_sxEl.GetAttribute("CaseSensitive"));
                        _retMarkRule.OperatorParam.IgnoreAllBlanks = "1".Equals(_sxEl.GetAttribute("IgnoreAllBlanks"));
                        _retMarkRule.OperatorParam.IgnorePunctuations = "1".Equals(_sxEl.GetAttribute("IgnorePunctuations"));
                        _retMarkRule.OperatorParam.IgnoreQuotesCase = "1".Equals(_sxEl.GetAttribute("IgnoreQuotesCase"));
                        _retMarkRule.OperatorParam.IgnorePuncStrings = _sxEl.GetAttribute("IgnorePuncStrings");
                        _retMarkRule.OperatorParam.IgnorePuncWordStrings = _sxEl.GetAttribute("IgnorePuncWordStrings");
                        // ValueType is required: an empty or non-numeric value throws and rejects
                        // the contract.
                        _retMarkRule.OperatorParam.ValueType = Convert.ToInt32(_sxEl.GetAttribute("ValueType"));
                        // IsTrueOrFalseToInt defaults to 0 when the attribute is absent.
                        _retMarkRule.OperatorParam.IsTrueOrFalseToInt = _sxEl.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(_sxEl.GetAttribute("IsTrueOrFalseToInt"));

                        // The operator type is taken from the element's text content, which must
                        // be numeric.
                        _retMarkRule.OperatorParam.OperType = Convert.ToInt32(_sxEl.InnerText);
                        //endregion 如果是OperatorParam元素
                    }
                    else if (_sx.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        //region 如果是标准答案元素
                        _retMarkRule.StdAnswer = new StdAnswer();
                        string strAnsType = _sxEl.GetAttribute("AnsType");
                        // AnsType defaults to 0. Non-numeric text throws and rejects the contract,
                        // because this conversion runs before the branches below.
                        _retMarkRule.StdAnswer.AnsType = string.IsNullOrEmpty(strAnsType) ? 0 : Convert.ToInt32(strAnsType);
                        //region AnsType=0时
                        if ((string.IsNullOrEmpty(strAnsType)) || ("0".Equals(strAnsType)))
                        {
                            // For AnsType 0 a single answer is kept; if several Value elements
                            // appear, the last one wins.
                            foreach (XmlNode x1 in _sxEl.ChildNodes)
                            {
                                XmlElement x1El = x1 as XmlElement;
                                if (x1El != null)
                                {
                                    if (x1.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        _retMarkRule.StdAnswer.StdAnswerText = x1.InnerText;
                                    }
                                    else if (x1.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        _retMarkRule.StdAnswer.StdAnswerValueDesc = x1.InnerText;
                                    }
                                }
                            }
                        }
                        //endregion AnsType=0时
                        //region AnsType=1时
                        else if ("1".Equals(strAnsType))
                        {
                            // For AnsType 1 every Value element is collected in document order.
                            // Any other AnsType leaves both the text and the list unset.
                            List<string> strARR = new List<string>();
                            foreach (XmlNode x1 in _sxEl.ChildNodes)
                            {
                                XmlElement x1El = x1 as XmlElement;
                                if (x1El != null)
                                {
                                    if (x1.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        strARR.Add(x1.InnerText);
                                    }
                                    else if (x1.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        _retMarkRule.StdAnswer.StdAnswerValueDesc = x1.InnerText;
                                    }
                                }
                            }
                            // The list is attached even when empty, so a type-1 answer with no
                            // Value elements gives an empty list, not null.
                            _retMarkRule.StdAnswer.StdAnswerLst = strARR;
                        }
                        //endregion AnsType=1时
                        //endregion 如果是标准答案元素
                    }
                }
            }
            // Returned even if some children were absent, so problems such as a missing StdAnswer
            // only show up later during grading.
            return _retMarkRule;
        }
    }
}
