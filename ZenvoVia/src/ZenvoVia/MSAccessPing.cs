/*
 * Grades a folder of Access answer files against an XML marking scheme and returns the earned
 * score, 0 for a missing folder, or -1 when the scheme fails to parse or a group fails
 * unexpectedly. Ping parses AnsCont through ReadXMLAnsCont, GetMarkRuleGroup and GetMarkRule, sums
 * weights with GetTotalWeight to scale each point against GetTotalScore, and judges rules through
 * PingMarkRule and GetScore. GetScore packs a leaf result into a "@#$"-joined string that
 * AddPingMarkRule splits into six report slots. ReplaceMessage renders the report lists kept in
 * PingInfo into GradingMessage, while failure text gathers in ShowErr. Set TestPath,
 * GetTotalScore, AnsCont and AllGM before calling Ping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using ZenvoVia.ParseParam;
using System.IO;

namespace ZenvoVia {

    /// <summary>
    /// Results of the last Ping stay in ShowErr, GradingMessage and PingInfo until the next call
    /// overwrites them.
    /// </summary>
    public class MSAccessPing {

        //测试文件路径
        private string m_TestPath = "";
        /// <summary>
        /// Folder holding the files to grade. When it has no trailing backslash, Ping appends one,
        /// so the stored value can change after a call.
        /// </summary>
        public string TestPath {
            get { return m_TestPath; }
            set { m_TestPath = value; }
        }
        //题目总分
        private float m_GetTotalScore = 0;
        /// <summary>
        /// Total points for the whole question. Every score point receives the share of this value
        /// given by its weight over the summed weights: weight 2 out of a total weight of 10, with
        /// 20 points, gives 4.
        /// </summary>
        public float GetTotalScore {
            get { return m_GetTotalScore; }
            set { m_GetTotalScore = value; }
        }
        //错误信息
        private string m_ShowErr = "";
        //评分大纲信息
        private string m_GradingMessage = "";
        //评分标准
        private string m_AnsCont = "";
        /// <summary>
        /// Marking scheme XML without its declaration. It has a QuestItem root whose child elements
        /// are file groups, each holding score-point elements with a MarkRuleGroup and an optional
        /// ScorePointDesc. ReadXMLAnsCont prepends the declaration itself.
        /// </summary>
        public string AnsCont {
            get { return m_AnsCont; }
            set { m_AnsCont = value; }
        }
        //评分说明中是否显示所有评分点
        private bool m_AllGM = false;
        /// <summary>
        /// Write-only switch read by ReplaceMessage. When true, the outline lists every score point
        /// and every rule in detail; when false, it lists only points that lost marks and, for
        /// those, only the failing rules' descriptions.
        /// </summary>
        public bool AllGM {
            set { m_AllGM = value; }
        }
        //错误信息
        public string ShowErr {
            // Collects readable failure text per group and score point during Ping. It is cleared
            // at the start of each call, and ReadXMLAnsCont also writes its parse errors here.
            get { return m_ShowErr; }
            set { m_ShowErr = value; }
        }
        //返回评分大纲信息
        public string GradingMessage {
            // Outline text that ReplaceMessage builds from PingInfo after all groups have been
            // graded; cleared at the start of each Ping.
            get { return m_GradingMessage; }
            set { m_GradingMessage = value; }
        }
        //评分过程
        private System.Collections.ArrayList m_PingInfo = null;
        //返回评分过程信息
        public System.Collections.ArrayList PingInfo {
            // One entry per file group. A graded group is [FileName, "Com", point, point, ...],
            // where each point is [WepName, possible score, earned score, ScorePointDesc, rule
            // slots]. When the target file is missing, the entry is [FileName, "Com", message].
            get { return m_PingInfo; }
        }

        #region 公共函数

        //开始评分 得分返回值
        public float Ping() {
            // Scores are added up as decimal and converted to float only on return.
            decimal returnScore = 0;
            //是否有文件组评分发生异常
            bool bGroupErr = false;
            // Both outputs start empty on every call; the later steps add to them rather than
            // reset them, except the generic parse failure in ReadXMLAnsCont.
            m_ShowErr = "";
            m_GradingMessage = "";
            try {


                // A missing or empty folder path returns 0 rather than -1, with the reason in
                // ShowErr, and PingInfo is left as it was.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath)) {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(returnScore);
                }

                // Path.Combine below works either way, but this changes the stored TestPath for
                // later callers.
                if (!m_TestPath.EndsWith("\\")) m_TestPath += "\\";

                // On a parse failure, ReadXMLAnsCont has already written the reason to ShowErr and
                // returns null.
                List<ScorePointGroup> lstScorePointGroup = ReadXMLAnsCont(AnsCont);

                if (lstScorePointGroup == null) return -1;

                // A QuestItem root without any group element is rejected with -1.
                if (lstScorePointGroup.Count == 0) {
                    m_ShowErr = "约定个数为 0";
                    return -1;
                }

                //评分小组总分
                decimal dic_countScore = 0;
                // Sums the weight of every score point in every group. A point's possible score is
                // its weight divided by this sum, times GetTotalScore, so points that earn their
                // full weight add up to GetTotalScore. A sum of 0 makes the decimal divisions
                // below throw, and each point records that exception.
                foreach (ScorePointGroup scoreGroup in lstScorePointGroup) {
                    foreach (ScorePointDefine objSPD in scoreGroup.ScorePointDefineLst) {
                        dic_countScore += GetTotalWeight(objSPD.MarkRule);
                    }
                }

                //评分组

                m_PingInfo = new System.Collections.ArrayList();

                // One-based group and point counters, used only in the ShowErr messages.
                int intScorePoingGroupNo = 0;

                foreach (ScorePointGroup spg in lstScorePointGroup) {
                    intScorePoingGroupNo += 1;
                    //创建小组打分
                    System.Collections.ArrayList arrPinginfo = new System.Collections.ArrayList();
                    // Slots 0 and 1 are fixed in every group entry; ReplaceMessage reads the score
                    // points from slot 2 onward.
                    arrPinginfo.Add(spg.FileName);
                    arrPinginfo.Add("Com");

                    try {
                        // A missing target file throws an AccessResultException. The group-level
                        // catch turns it into the group's single message slot, so none of the
                        // group's points are graded or reported.
                        string pingfile = System.IO.Path.Combine(m_TestPath, spg.FileName);
                        if (string.IsNullOrEmpty(pingfile) || !System.IO.File.Exists(pingfile)) {
                            throw new AccessResultException(string.Format("评分目标文件‘{0}’不存在\r\n", spg.FileName));
                        }

                        int intScorePointNo = 0;

                        foreach (ScorePointDefine spd in spg.ScorePointDefineLst) {
                            intScorePointNo += 1;
                            //创建评分点标准答案打分
                            System.Collections.ArrayList scoreMarkRuleMsg = new System.Collections.ArrayList();
                            // dic_addScore is this point's possible score and dic_totlescore the
                            // score earned. Both stay 0 if an exception hits before they are set,
                            // and both are recorded in finally.
                            decimal dic_addScore = 0;
                            decimal dic_totlescore = 0;
                            try {
                                string pingMsg = "";
                                string scoreMsg = "";
                                MarkRule marks = spd.MarkRule;
                                //单个判断条件
                                if (marks.MarkRuleLst.Count == 1) {
                                    //每一个评分点的得分等于总分数除以所有评分点加和
                                    dic_addScore = (marks.MarkRuleLst[0].FullScore / dic_countScore) * Convert.ToDecimal(m_GetTotalScore);
                                    //返回结果
                                    // The single child may be a leaf or a nested group, so it
                                    // goes through PingMarkRule, which appends its report slots
                                    // to scoreMarkRuleMsg and returns the readable text used in
                                    // ShowErr.
                                    bool b_result = PingMarkRule(pingfile, marks.MarkRuleLst[0], ref scoreMarkRuleMsg, out pingMsg);
                                    // With one child no header is written, so scoreMarkRuleMsg
                                    // holds that child's slots directly and the point earns all or
                                    // nothing. A child weight of 1 in a total weight of 4, with 8
                                    // points, gives 2.
                                    if (b_result) {
                                        dic_totlescore = dic_addScore;
                                        returnScore += dic_totlescore;
                                    } else {
                                        // On failure, pingMsg carries the standard answer, the
                                        // student answer and the comparison text built by
                                        // AddPingMarkRule.
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intScorePoingGroupNo, intScorePointNo, pingMsg);
                                    }
                                }
                                // 不止一个判断条件
                                else {
                                    //AND
                                    if (marks.LogicOper == 0) {
                                        // The header tells ReplaceMessage how many rules follow
                                        // and how they are joined; it must come first because
                                        // ReplaceMessage checks only index 0.
                                        scoreMarkRuleMsg.Add("And|" + marks.MarkRuleLst.Count.ToString());
                                        bool b_result = true;
                                        // An And point is weighted by the group's own FullScore,
                                        // matching GetTotalWeight, not by the scores of its
                                        // children.
                                        dic_addScore = marks.FullScore / dic_countScore * Convert.ToDecimal(m_GetTotalScore);
                                        // Stops at the first failing child, so later children are
                                        // neither evaluated nor reported. With no children at all,
                                        // b_result stays true and the point is awarded.
                                        foreach (MarkRule mr in marks.MarkRuleLst) {
                                            b_result = PingMarkRule(pingfile, mr, ref scoreMarkRuleMsg, out scoreMsg);
                                            if (!b_result) {
                                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intScorePoingGroupNo, intScorePointNo, scoreMsg);
                                                break;
                                            }

                                        }
                                        if (b_result) {
                                            dic_totlescore = dic_addScore;
                                            returnScore += dic_totlescore;
                                        }
                                    } else if (marks.LogicOper == 1) {  //OR
                                        scoreMarkRuleMsg.Add("Or|" + marks.MarkRuleLst.Count.ToString());
                                        //取最大值的权重

                                        dic_addScore = -1;
                                        // The possible score of an Or point is its largest child
                                        // weight, the same value that GetTotalWeight counted.
                                        foreach (MarkRule mr in marks.MarkRuleLst) {
                                            if (mr.FullScore > dic_addScore) dic_addScore = mr.FullScore;
                                        }
                                        dic_addScore = dic_addScore / dic_countScore * Convert.ToDecimal(m_GetTotalScore);
                                        bool b_result = false;
                                        string OrMsg = "";
                                        // Children are tried in order, and the first one that
                                        // passes earns its own weight, which can be below the
                                        // possible score. With weights 3 and 5 in a total of 8 and
                                        // 16 points, the possible score is 10, but a pass on the
                                        // first child earns 6.
                                        foreach (MarkRule mr in marks.MarkRuleLst) {
                                            bool bl_result = false;
                                            // An exception in one alternative is noted in OrMsg,
                                            // and the next alternative is still tried.
                                            try {
                                                bl_result = PingMarkRule(pingfile, mr, ref scoreMarkRuleMsg, out scoreMsg);
                                                if (bl_result) {
                                                    dic_totlescore = mr.FullScore / dic_countScore * Convert.ToDecimal(m_GetTotalScore);
                                                    returnScore += dic_totlescore;
                                                    b_result = true;
                                                    break;
                                                }
                                                else {
                                                    OrMsg += scoreMsg;
                                                }
                                            }
                                            catch {
                                                OrMsg += "判定规则时发生异常\r\n";
                                                continue;
                                            }
                                        }
                                        // The collected failure text is reported only when no
                                        // alternative passed.
                                        if (!b_result) {
                                            m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intScorePoingGroupNo, intScorePointNo, OrMsg);
                                        }
                                    }
                                }
                            }
                            catch (AccessResultException axe) {
                                // Scheme problems found while judging, such as an empty rule list
                                // in PingMarkRule, are reported for this point only, and the
                                // remaining points still run.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", intScorePoingGroupNo, intScorePointNo, axe.Message);
                            }
                            catch (Exception ex) {
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常。\r\n{2}", intScorePoingGroupNo, intScorePointNo, ex.Message);
                            }
                            finally {
                                //创建得分点信息

                                System.Collections.ArrayList scorePointNoInfo = new System.Collections.ArrayList();
                                //得分点名称--
                                scorePointNoInfo.Add(spd.WepName);
                                //分数--
                                scorePointNoInfo.Add(dic_addScore);
                                //返回
                                scorePointNoInfo.Add(dic_totlescore);
                                //得分点描述--
                                scorePointNoInfo.Add(spd.ScorePointDesc);
                                // ReplaceMessage compares indices 1 and 2 to decide whether the
                                // point lost marks, and expands index 4 as the rule report.
                                // Because this runs in finally, every point gets an entry even
                                // after an exception.
                                scorePointNoInfo.Add(scoreMarkRuleMsg);

                                //将评分点添加到评分组之中
                                arrPinginfo.Add(scorePointNoInfo);
                            }
                        }

                    }
                    catch (AccessResultException  ex) {

                        // A missing file does not invalidate the result: the group simply adds
                        // nothing to the score.
                        m_ShowErr += string.Format("第 {0} 组，{1}。\r\n", intScorePoingGroupNo, ex.Message);
                        //打分组读取错误，记录错误消息
                        arrPinginfo.Add(ex.Message);
                    }
                    catch (Exception ex) {
                        // Any other group failure invalidates the whole result. Later groups keep
                        // adding to returnScore, so bGroupErr forces it back to -1 after the loop.
                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常{1}。\r\n", intScorePoingGroupNo, "，详细信息如下：" + ex.Message);
                        //打分组读取错误，记录错误消息
                        arrPinginfo.Add(string.Format("评分程序发生异常{0}", "，详细信息如下：" + ex.Message));
                        returnScore = -1;
                        bGroupErr = true;
                    }
                    finally {
                        //加入打分组至打分记录集
                        m_PingInfo.Add(arrPinginfo);

                        // Runs after every group, failed or not, before the next file is handled.
                        // killMsAccessProcess then ends every process named MSACCESS on the
                        // machine.
                        AccessAppMng.CloseAccessApp();
                        killMsAccessProcess();
                    }

                }

                if (bGroupErr)
                {
                    returnScore = -1;
                }

                //生成评分大纲信息
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM);

            }
            catch (Exception ex) {
                // Anything that escapes the loops, including a failure inside ReplaceMessage,
                // invalidates the result and is appended to ShowErr.
                m_ShowErr = m_ShowErr + "评分程序发生异常，详细信息如下：" + ex.Message;
                returnScore = -1;
            }
            return Convert.ToSingle(returnScore);
        }

        #endregion

        #region

        //获取总权重值
        private decimal GetTotalWeight(MarkRule markRule) {
            // Gives the weight of one score point, computed the same way as Ping's possible score.
            // That is the only child's FullScore, the group's own FullScore for And, or the
            // largest child FullScore for Or; an Or over weights 3 and 5 counts 5.
            decimal totalWeight = 0;

            //只有一个判定不管怎么样返回的，不是1就是0
            if (markRule.MarkRuleLst.Count == 1) {
                totalWeight += markRule.MarkRuleLst[0].FullScore;
            }
            else if (markRule.LogicOper == 0) {
                totalWeight += markRule.FullScore;
            }
            else if (markRule.LogicOper == 1) {
                // Starts at -1 so any non-negative weight replaces it; an Or with no children
                // therefore counts -1.
                decimal totalOr = -1;
                foreach (MarkRule mr in markRule.MarkRuleLst) {
                    if (mr.FullScore > totalOr) totalOr = mr.FullScore;
                }
                totalWeight += totalOr;
            }
            return totalWeight;
        }

        //做评分文件的给分判断
        private bool PingMarkRule(string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo) {
            // Evaluates one rule recursively: a leaf goes to GetScore, while a group joins its
            // children with And or Or. Leaves append six slots to MsgInfo, and a group with two or
            // more children appends one nested list that begins with its own header. ErrorInfo
            // returns the readable failure text and is empty on success.
            string pingMsg = "";
            string scoreMessage = "";
            ErrorInfo = "";
            // IsSingleSr is false only for a MarkRuleGroup with NotLeaf="1", so nested groups need
            // that attribute to be combined here rather than scored as a leaf.
            if (!markRule.IsSingleSr) {
                int LogicOper = markRule.LogicOper;
                List<MarkRule> mRuleLst = markRule.MarkRuleLst;
                // Thrown rather than returned, so that Ping reports it as a scheme problem for the
                // point.
                if (mRuleLst == null || mRuleLst.Count == 0)
                    throw new AccessResultException("没有定义评分规则");
                // A group with exactly one child passes that child straight to GetScore and adds
                // its slots to MsgInfo, with no header or nested list.
                if (mRuleLst.Count == 1) {
                    bool bl_result = GetScore(PingFile, mRuleLst[0], out pingMsg);
                    pingMsg = AddPingMarkRule(pingMsg, bl_result, MsgInfo);
                    if (bl_result) {
                        return true;
                    }
                    else {
                        ErrorInfo += pingMsg;
                    }

                } else {
                    if (LogicOper == 0)  //"And"
                    {
                        // Each nested group gathers its children in its own list, so
                        // ReplaceMessage can indent it one level deeper.
                        ArrayList scoreMarkMsg = new ArrayList();
                        scoreMarkMsg.Add("And|" + markRule.MarkRuleLst.Count.ToString());
                        bool bl_result = true;
                        foreach (MarkRule mr in mRuleLst) {
                            pingMsg = "";
                            scoreMessage = "";
                            // Children only append to scoreMarkMsg. The first failure ends the
                            // loop and its text becomes ErrorInfo.
                            bl_result = PingMarkRule(PingFile, mr, ref scoreMarkMsg, out scoreMessage);
                            if (!bl_result) {
                                ErrorInfo += scoreMessage;
                                break;
                            }
                        }
                        //打分组添加到scoreMarkRuleMsg中
                        MsgInfo.Add(scoreMarkMsg);
                        return bl_result;
                    }
                    else if (LogicOper == 1) //"Or"
                    {
                        ArrayList scoreMarkMsg = new ArrayList();
                        scoreMarkMsg.Add("Or|" + markRule.MarkRuleLst.Count.ToString());
                        bool bl_result = false;
                        foreach (MarkRule mr in mRuleLst) {
                            // Failure texts build up until one alternative passes, and are then
                            // cleared below.
                            bl_result = PingMarkRule(PingFile, mr, ref scoreMarkMsg, out scoreMessage);
                            if (!bl_result) {
                                ErrorInfo += scoreMessage;
                            }
                            else {
                                break;
                            }
                        }
                        if (bl_result) ErrorInfo = "";
                        //打分组添加到scoreMarkRuleMsg中
                        MsgInfo.Add(scoreMarkMsg);
                        return bl_result;
                    }
                }
                // Also the exit for a failing single child, which falls through to here after
                // recording its message.
                return false;
            }
            else {
                // A leaf is scored directly, and its six slots go into the caller's list.
                bool bl_result = GetScore(PingFile, markRule, out pingMsg);
                pingMsg = AddPingMarkRule(pingMsg, bl_result, MsgInfo);
                if (bl_result) {
                    return true;
                }
                else {
                    ErrorInfo += pingMsg;
                }
                return false;
            }

        }
        
        private void killMsAccessProcess() {
            // Ends every local process named MSACCESS, not only instances opened while grading.
            // The try wraps the whole loop, so an exception from one Kill, such as access denied
            // or a process that has already exited, silently skips the rest.
            string strtemp = "MSACCESS";
            System.Diagnostics.Process[] ProcessArray;
            ProcessArray = System.Diagnostics.Process.GetProcessesByName(strtemp);
            try {
                foreach (System.Diagnostics.Process tempProcess in ProcessArray) {
                    tempProcess.Kill();
                    tempProcess.Close();
                }
            }
            catch (Exception) {
            }
        }

        //实际的判断操作
        private bool GetScore(string PingFile, MarkRule markRule, out string ScoreMsg) {
            // Reads the student's value through the rule's FindParams and compares it with
            // StdAnswer. The message is "@#$"-joined: description and standard answer, then either
            // "Err" plus the read error (three parts) or the student answer, operator description
            // and comparison text (five parts). AddPingMarkRule relies on these part counts.
            ScoreMsg = "";
            KsAnswerOfString ksAns = markRule.FindParams.GetKsAnswer(PingFile);
            string Err = "";
            //返回操作符判定结果
            bool bl_result = false;
            // When reading fails, the comparison is skipped and the rule fails.
            if (string.IsNullOrEmpty(ksAns.ErrInfo)) {
                // A null LstResult means a single text value; otherwise the list form is compared.
                if (ksAns.LstResult == null) {
                    bl_result = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, ksAns.KsAnswerTxt, markRule.StdAnswer, ref Err);
                }
                else {
                    bl_result = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, ksAns.LstResult, markRule.StdAnswer, ref Err);
                }
            }
            //添加标准答案信息
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            if (!string.IsNullOrEmpty(ksAns.ErrInfo)) {
                ScoreMsg += "@#$Err" + ksAns.ErrInfo;
            }
            else {
                //返回考生表格信息
                ScoreMsg += "@#$" + ksAns.GetKsAnswerInfo();
                //追加操作符数据
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                //返回结果信息
                ScoreMsg += "@#$" + Err;
            }
            return bl_result;
        }


        //打分约定解析
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont) {
            // The declaration is prepended here, so AnsCont must not carry its own.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            XmlDocument ansDoc = new XmlDocument();
            XmlNode XMLRoot = null;
            try {
                try {
                    ansDoc.LoadXml(strAnsCont);
                }
                catch {
                    // Fallback that parses the UTF-8 bytes when LoadXml rejects the string.
                    using(MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont))) {
                        ansDoc.Load(stream);
                    }
                }


                // Without a QuestItem root, XMLRoot is null, and the resulting exception reaches
                // the generic catch, which replaces ShowErr.
                XMLRoot = ansDoc.SelectSingleNode("/QuestItem");

                List<ScorePointGroup> lstScorePointGroup = new List<ScorePointGroup>();

                XmlNodeList nodes = XMLRoot.ChildNodes;
                // Every child element of the root becomes a group whatever its name; non-element
                // nodes such as comments and whitespace are skipped.
                foreach (XmlNode node in nodes) {
                    XmlElement nodeEle = node as XmlElement;
                    if (nodeEle != null) {
                        //文件名称
                        string dic_filename = nodeEle.GetAttribute("FileName");
                        //解析类型
                        string dic_parsetype = nodeEle.GetAttribute("ParseType");
                        // An empty ParseType means 0; a non-numeric one throws FormatException and
                        // fails the whole parse.
                        int intParseType = string.IsNullOrEmpty(dic_parsetype) ? 0 : Convert.ToInt32(dic_parsetype);

                        ScorePointGroup group = new ScorePointGroup();
                        group.FileName = dic_filename;
                        group.ParseType = intParseType;

                        XmlNodeList nodeChildren = nodeEle.ChildNodes;
                        List<ScorePointDefine> scorePointDefineLst = new List<ScorePointDefine>();
                        // Each child element of a group is a score point, again whatever its
                        // element name.
                        foreach (XmlNode nodeCld in nodeChildren) {
                            XmlElement nodeCldEle = nodeCld as XmlElement;
                            if (nodeCldEle != null) {
                                string dic_issinglerule = nodeCldEle.GetAttribute("IsSingleMarkRule");
                                int bl_issinglerule = string.IsNullOrEmpty(dic_issinglerule) ? 0 : Convert.ToInt32(dic_issinglerule);
                                string str_wepName = nodeCldEle.GetAttribute("WepName");
                                string str_wepType = nodeCldEle.GetAttribute("WepType");
                                // An unsupported WepType, compared ignoring case, aborts the
                                // entire scheme, not just this point: ReadXMLAnsCont returns null
                                // and Ping returns -1.
                                if (!"TableSchema".Equals(str_wepType, StringComparison.OrdinalIgnoreCase)//表  
                                    && !"SqlQry".Equals(str_wepType, StringComparison.OrdinalIgnoreCase) //查询
                                    && !"Query".Equals(str_wepType, StringComparison.OrdinalIgnoreCase)//查询
                                    && !"Report".Equals(str_wepType, StringComparison.OrdinalIgnoreCase)//报表
                                    && !"Form".Equals(str_wepType, StringComparison.OrdinalIgnoreCase)//窗体
                                    && !"Relation".Equals(str_wepType, StringComparison.OrdinalIgnoreCase)//关联
                                    && !"Control".Equals(str_wepType, StringComparison.OrdinalIgnoreCase)//命令控件
                                    && !"Text".Equals(str_wepType, StringComparison.OrdinalIgnoreCase)//文本
                                    && !"Macro".Equals(str_wepType, StringComparison.OrdinalIgnoreCase)) {
                                    throw new AccessResultException("暂不支持题型'" + str_wepType + "'的解析");
                                }
                                var scoreDefine = new ScorePointDefine();
                                scoreDefine.IsSingleMarkRule = bl_issinglerule;
                                scoreDefine.WepName = str_wepName;
                                scoreDefine.WepType = str_wepType;
                                //获取每一个小组的判定方法
                                MarkRule markRule = null;
                                XmlNodeList nodeCldEles = nodeCldEle.ChildNodes;
                                // If several MarkRuleGroup children exist, the last one wins;
                                // ScorePointDesc is optional.
                                foreach (XmlNode nodeCldEle2 in nodeCldEles) {
                                    XmlElement nodeCldEle2Ele = nodeCldEle2 as XmlElement;
                                    if (nodeCldEle2Ele != null) {
                                        if (nodeCldEle2Ele.Name.ToLower() == "markrulegroup") {
                                            markRule = GetMarkRuleGroup(nodeCldEle2Ele, str_wepType);
                                        }
                                        if (nodeCldEle2Ele.Name.ToLower() == "scorepointdesc") {
                                            scoreDefine.ScorePointDesc = nodeCldEle2Ele.InnerText;
                                        }
                                    }
                                }

                                //判断markRule时候为null
                                if (markRule == null) {
                                    // A score point without a MarkRuleGroup child is a scheme
                                    // error.
                                    throw new AccessResultException("解析评分规则对象为空");
                                }

                                scoreDefine.MarkRule = markRule;
                                scorePointDefineLst.Add(scoreDefine);
                            }
                        }
                        group.ScorePointDefineLst = scorePointDefineLst;
                        lstScorePointGroup.Add(group);
                    }
                }
                return lstScorePointGroup;
            }
            catch (AccessResultException axe) {
                // AccessResultException text is appended to ShowErr, whereas any other error
                // replaces ShowErr with a generic format message.
                m_ShowErr += axe.Message;
                return null;
            }
            catch (Exception) {
                m_ShowErr = "约定格式不正确";
                return null;
            }
        }

        //对节点处理的函数
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType) {
            // Builds a group rule and its children recursively, keeping them in document order.
            MarkRule mkg = new MarkRule();
            // Only "And", in any case, gives 0; a missing or different value gives 1, which Ping
            // and PingMarkRule treat as Or.
            mkg.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;

            // FullScore is required: a missing attribute reads as an empty string, which
            // Convert.ToDecimal rejects with a FormatException that ReadXMLAnsCont reports as a
            // format error.
            mkg.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // Any NotLeaf value other than "1" sets IsSingleSr to true, which PingMarkRule treats
            // as a leaf.
            mkg.IsSingleSr = "1".Equals(xmlElement.GetAttribute("NotLeaf")) ? false : true;
            List<MarkRule> lstMarkRule = new List<MarkRule>();

            foreach (XmlNode nd in xmlElement.ChildNodes) {
                XmlElement nde = nd as XmlElement;
                if (nde != null) {
                    // Element names are matched ignoring case, and other child elements are
                    // ignored.
                    if (nde.Name.ToLower() == "markrule") {
                        lstMarkRule.Add(GetMarkRule(nde, WepType));
                    }
                    if (nde.Name.ToLower() == "markrulegroup") {
                        lstMarkRule.Add(GetMarkRuleGroup(nde, WepType));
                    }
                }
            }

            mkg.MarkRuleLst = lstMarkRule;

            return mkg;
        }

        //获取最底层的判定
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType) {
            // Builds a leaf rule from its FullScore and its FindParams, OperatorParam and
            // StdAnswer children; other child elements are ignored.
            MarkRule mr = new MarkRule();
            // A missing FullScore throws FormatException, as in GetMarkRuleGroup.
            mr.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));

            foreach (XmlNode nd in xmlElement.ChildNodes) {
                XmlElement nde = nd as XmlElement;
                if (nde != null) {
                    if (nd.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase)) {
                        // WepType picks the parameter class. Each class receives PropKey,
                        // PropKeyDesc, PropKeyParam and ReturnDataType plus its own attributes.
                        // These nine types are the ones ReadXMLAnsCont accepts before calling
                        // here, so one branch always applies.
                        if ("TableSchema".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                            AccessParseParamOfTableSchema tableSchema = new AccessParseParamOfTableSchema();

                            tableSchema.PropKey = nde.GetAttribute("PropKey");
                            tableSchema.PropKeyDesc = nde.GetAttribute("PropKeyDesc");
                            tableSchema.PropKeyParam = nde.GetAttribute("PropKeyParam");
                            tableSchema.ReturnDataType = nde.GetAttribute("ReturnDataType");

                            tableSchema.TableName = nde.GetAttribute("TableName");
                            tableSchema.ColumnName = nde.GetAttribute("ColumnName");
                            tableSchema.SQLString = nde.GetAttribute("SQLString");
                            tableSchema.Define1 = nde.GetAttribute("Define1");

                            mr.FindParams = tableSchema;
                        }
                        else if ("SqlQry".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                            AccessParseParamOfSqlQry SqlQry = new AccessParseParamOfSqlQry();
                            SqlQry.PropKey = nde.GetAttribute("PropKey");
                            SqlQry.PropKeyDesc = nde.GetAttribute("PropKeyDesc");
                            SqlQry.PropKeyParam = nde.GetAttribute("PropKeyParam");
                            SqlQry.ReturnDataType = nde.GetAttribute("ReturnDataType");

                            SqlQry.SQLString = nde.GetAttribute("SQLString");
                            SqlQry.StdAnswerSQLString = nde.GetAttribute("StdAnswerSQLString");

                            mr.FindParams = SqlQry;
                        } //查询
                        else if ("Query".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                            AccessParseParamOfQuery QueryQry = new AccessParseParamOfQuery();
                            QueryQry.PropKey = nde.GetAttribute("PropKey");
                            QueryQry.PropKeyDesc = nde.GetAttribute("PropKeyDesc");
                            QueryQry.PropKeyParam = nde.GetAttribute("PropKeyParam");
                            QueryQry.ReturnDataType = nde.GetAttribute("ReturnDataType");
                            QueryQry.QueryName = nde.GetAttribute("QueryName");

                            QueryQry.ColumnName = nde.GetAttribute("ColumnName");
                            QueryQry.Define1 = nde.GetAttribute("Define1");
                            QueryQry.Define8 = nde.GetAttribute("Define8");

                            mr.FindParams = QueryQry;
                        } //报表
                        else if ("Report".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                            AccessParseParamOfReport reportQry = new AccessParseParamOfReport();
                            reportQry.PropKey = nde.GetAttribute("PropKey");
                            reportQry.PropKeyDesc = nde.GetAttribute("PropKeyDesc");
                            reportQry.PropKeyParam = nde.GetAttribute("PropKeyParam");
                            reportQry.ReturnDataType = nde.GetAttribute("ReturnDataType");
                            reportQry.ReportName = nde.GetAttribute("ReportName");

                            reportQry.ColumnName = nde.GetAttribute("ColumnName");
                            reportQry.Define1 = nde.GetAttribute("Define1");
                            reportQry.Define2 = nde.GetAttribute("Define2");

                            mr.FindParams = reportQry;
                        } //窗体
                        else if ("Form".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                            AccessParseParamOfForm formQry = new AccessParseParamOfForm();
                            formQry.PropKey = nde.GetAttribute("PropKey");
                            formQry.PropKeyDesc = nde.GetAttribute("PropKeyDesc");
                            formQry.PropKeyParam = nde.GetAttribute("PropKeyParam");
                            formQry.ReturnDataType = nde.GetAttribute("ReturnDataType");
                            formQry.FormName = nde.GetAttribute("FormName");

                            formQry.ColumnName = nde.GetAttribute("ColumnName");

                            mr.FindParams = formQry;
                        } //关联
                        else if ("Relation".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                            AccessParseParamOfRelation relationQry = new AccessParseParamOfRelation();
                            relationQry.PropKey = nde.GetAttribute("PropKey");
                            relationQry.PropKeyDesc = nde.GetAttribute("PropKeyDesc");
                            relationQry.PropKeyParam = nde.GetAttribute("PropKeyParam");
                            relationQry.ReturnDataType = nde.GetAttribute("ReturnDataType");
                            relationQry.RelTable = nde.GetAttribute("RelTable");

                            relationQry.RelForeignTable = nde.GetAttribute("RelForeignTable");
                            mr.FindParams = relationQry;
                        }
                        else if ("Control".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                            AccessParseParamOfControl controlQry = new AccessParseParamOfControl();
                            controlQry.PropKey = nde.GetAttribute("PropKey");
                            controlQry.PropKeyDesc = nde.GetAttribute("PropKeyDesc");
                            controlQry.PropKeyParam = nde.GetAttribute("PropKeyParam");
                            controlQry.ReturnDataType = nde.GetAttribute("ReturnDataType");

                            controlQry.BeginFlag = nde.GetAttribute("BeginFlag");
                            controlQry.EndFlag = nde.GetAttribute("EndFlag");

                            mr.FindParams = controlQry;
                        }
                        else if ("Text".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                            AccessParseParamOfText textQry = new AccessParseParamOfText();
                            textQry.PropKey = nde.GetAttribute("PropKey");
                            textQry.PropKeyDesc = nde.GetAttribute("PropKeyDesc");
                            textQry.PropKeyParam = nde.GetAttribute("PropKeyParam");
                            textQry.ReturnDataType = nde.GetAttribute("ReturnDataType");

                            // The Text type takes its file name from the FileName attribute of
                            // FindParams.
                            textQry.TextFileName = nde.GetAttribute("FileName");

                            mr.FindParams = textQry;
                        } else if ("Macro".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                            AccessParseParamOfMacro macroQry = new AccessParseParamOfMacro();
                            macroQry.PropKey = nde.GetAttribute("PropKey");
                            macroQry.PropKeyDesc = nde.GetAttribute("PropKeyDesc");
                            macroQry.PropKeyParam = nde.GetAttribute("PropKeyParam");
                            macroQry.ReturnDataType = nde.GetAttribute("ReturnDataType");

                            macroQry.MacroName = nde.GetAttribute("MacroName");
                            macroQry.OldMacroName = nde.GetAttribute("OldMacroName");

                            mr.FindParams = macroQry;
                        }
                    }
                    else if (nd.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase)) {
                        mr.OperatorParam = new OperatorParam();
                        // Each flag is true only for the exact string "1".
                        mr.OperatorParam.CaseSensitive = nde.GetAttribute("CaseSensitive") == "1" ? true : false;
                        mr.OperatorParam.IgnoreAllBlanks = nde.GetAttribute("IgnoreAllBlanks") == "1" ? true : false;
                        mr.OperatorParam.IgnorePunctuations = nde.GetAttribute("IgnorePunctuations") == "1" ? true : false;
                        mr.OperatorParam.IgnoreQuotesCase = nde.GetAttribute("IgnoreQuotesCase") == "1" ? true : false;


                        mr.OperatorParam.IgnorePuncStrings = nde.GetAttribute("IgnorePuncStrings");
                        mr.OperatorParam.IgnorePuncWordStrings = nde.GetAttribute("IgnorePuncWordStrings");
                        // ValueType has no default, so a missing attribute throws FormatException;
                        // IsTrueOrFalseToInt falls back to 0 when empty.
                        mr.OperatorParam.ValueType = Convert.ToInt32(nde.GetAttribute("ValueType"));
                        mr.OperatorParam.IsTrueOrFalseToInt = nde.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(nde.GetAttribute("IsTrueOrFalseToInt"));
                        // The operator code is the element's inner text and must parse as an
                        // integer.
                        mr.OperatorParam.OperType = Convert.ToInt32(nde.InnerText);
                    }
                    else if (nd.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase)) {
                        mr.StdAnswer = new StdAnswer();
                        List<string> stdanswerlist = new List<string>();
                        string strAnsType = nde.GetAttribute("AnsType");
                        // An empty or "0" AnsType keeps a single value; if several Value elements
                        // exist, the last one wins.
                        if (string.IsNullOrEmpty(strAnsType) || "0".Equals(strAnsType)) {
                            mr.StdAnswer.AnsType = 0;
                            foreach (XmlNode n in nde.ChildNodes) {
                                XmlElement ne = n as XmlElement;
                                if (ne != null) {
                                    if (n.Name.Equals("Value", StringComparison.OrdinalIgnoreCase)) {
                                        mr.StdAnswer.StdAnswerText = n.InnerText;
                                    }
                                    else if (n.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase)) {
                                        mr.StdAnswer.StdAnswerValueDesc = n.InnerText;
                                    }
                                }
                            }
                        }
                        else if ("1".Equals(strAnsType)) {
                            // AnsType "1" collects every Value element into a list and requires at
                            // least one. Any other AnsType sets no answer value here.
                            mr.StdAnswer.AnsType = 1;
                            foreach (XmlNode n in nde.ChildNodes) {
                                XmlElement ne = n as XmlElement;
                                if (ne != null) {
                                    if (n.Name.Equals("Value", StringComparison.OrdinalIgnoreCase)) {
                                        stdanswerlist.Add(n.InnerText);
                                    }
                                    else if (n.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase)) {
                                        mr.StdAnswer.StdAnswerValueDesc = n.InnerText;
                                    }
                                }
                            }
                            if (stdanswerlist.Count == 0)
                                throw new AccessResultException("未定义标准作答");
                            mr.StdAnswer.StdAnswerLst = stdanswerlist;
                        }
                    }
                }
            }
            return mr;
        }

        //添加信息到msg字符传中
        private string AddPingMarkRule(string pingInfo, bool PingRtn, System.Collections.ArrayList alMR) {
            // Unpacks a GetScore message into six slots on alMR, the layout ReplaceMessage steps
            // through: description, standard answer, student answer or "Err"-prefixed error,
            // operator, comparison text, and the pass flag as "True" or "False". It returns the
            // readable text used in ShowErr.
            string pingMsg = "";
            string[] strs = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            // Error form: with three parts, the fourth and fifth slots are left empty, and
            // Substring(3) drops the "Err" prefix for display.
            if (strs.Length == 3 && pingInfo.IndexOf("@#$Err") > 0) {
                alMR.Add(strs[0]);
                alMR.Add(strs[1]);
                alMR.Add(strs[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(PingRtn.ToString());
                pingMsg = "标准答案：[" + strs[0] + "] " + strs[1] +
                                "\r\n                      错误信息：" + strs[2].Substring(3) + "\r\n";
            }
            else if (strs.Length == 5) {
                alMR.Add(strs[0]);
                alMR.Add(strs[1]);
                alMR.Add(strs[2]);
                alMR.Add(strs[3]);
                alMR.Add(strs[4]);
                alMR.Add(PingRtn.ToString());
                pingMsg = "标准答案：[" + strs[0] + "] " + strs[1] +
                               "\r\n                      考生答案：" + strs[2] +
                               "\r\n                      对比操作符：" + strs[3] +
                               "\r\n                      对比结果：" + strs[4] + "\r\n";
            }
            // Any other part count appends no slots and returns an empty message.
            return pingMsg;
        }

        #endregion

        #region 生成打分大纲的部分

        /// <summary>
        /// Turns PingInfo into the grading outline. Level 0 walks groups and score points, while
        /// any other level walks one rule-slot list and recurses into nested group lists.
        /// </summary>
        private string ReplaceMessage(ArrayList Msg, bool ShowAll,int intLevel = 0) {
            string strMsg = "";

            if (intLevel == 0) {
                for (int s = 0; s < Msg.Count; s++) {
                    System.Collections.ArrayList arrSteps = Msg[s] as System.Collections.ArrayList;
                    if (arrSteps != null) {
                        string strSinglSrMsg = "";
                        // Starts at 2 to skip FileName and the fixed second slot.
                        for (int n = 2; n < arrSteps.Count; n++) {
                            System.Collections.ArrayList stepno = arrSteps[n] as System.Collections.ArrayList;
                            if (stepno != null) {
                                //只显示错误的评分点
                                if ((Convert.ToSingle(stepno[2]) < Convert.ToSingle(stepno[1])) || ShowAll) {
                                    strSinglSrMsg += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", n - 1, Math.Round(Convert.ToSingle(stepno[1]), 1));
                                    System.Collections.ArrayList ar = stepno[4] as System.Collections.ArrayList;
                                    if (ar != null && ar.Count > 0) {
                                        strSinglSrMsg += string.Format("{0}", ReplaceMessage(ar, ShowAll, 1));
                                    }
                                    strSinglSrMsg += string.Format("\t{0}{1}分\r\n\r\n", Convert.ToSingle(stepno[2]) < Convert.ToSingle(stepno[1]) ? "错误：" : "正确：", Math.Round(Convert.ToSingle(stepno[2]), 1));
                                }

                            }
                            else {
                                // A non-list entry occurs only as the group's error message, which
                                // sits at index 2.
                                strSinglSrMsg += string.Format("\t{0}\r\n\r\n", arrSteps[2]);
                            }
                        }
                        // Groups with nothing to show get no header.
                        if (!string.IsNullOrEmpty(strSinglSrMsg)) {
                            strMsg += string.Format("第 {0} 组，评分文件：{1}\r\n", s + 1, arrSteps[0]);
                            strMsg += strSinglSrMsg;
                        }
                    }
                }
            }
            else {
                {
                    // Incremented before use, so the first rule level is indented by two tabs and
                    // each nested list by one more. Levels above 8 make the zero-prefix Substring
                    // throw.
                    intLevel++;

                    // The And/Or summary lines are printed only in detail mode.
                    if (ShowAll) {
                        //AND 时候的提示
                        if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                            strMsg += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                        //OR时候提示
                        if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                            strMsg += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }

                    // ii numbers the rules at this level, prefixed by intLevel - 2 zeros, so level
                    // 2 shows 1, 2, ... and level 3 shows 01, 02, ....
                    int ii = 1;
                    for (int i = 0; i < Msg.Count; i++) {
                        // Skips the And/Or header, which only index 0 can hold.
                        if (i == 0 && (Msg[i].ToString().ToUpper().Contains("And|".ToUpper()) || Msg[i].ToString().ToUpper().Contains("Or|".ToUpper()))) {
                            continue;
                        }
                        System.Collections.ArrayList arrSteps = Msg[i] as System.Collections.ArrayList;
                        if (arrSteps == null) {
                            // Each leaf occupies six consecutive slots, and Msg[i + 5] is its pass
                            // flag. In summary mode a passing leaf is skipped by moving i onto the
                            // flag, and the loop's increment then reaches the next rule.
                            if (!ShowAll && Convert.ToBoolean(Msg[i + 5])) {
                                i += 5;
                                ii++;
                                continue;
                            }
                            strMsg += string.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + ii, Msg[i]);
                            if (ShowAll) {

                                // In detail mode, i walks the slots: the standard answer, then
                                // either the student answer, operator and result, or the Err
                                // message followed by two empty slots that are skipped.
                                i++;
                                strMsg += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                if (!Msg[i].ToString().StartsWith("Err")) {
                                    strMsg += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                    i++;
                                    strMsg += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                    i++;
                                    strMsg += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                }
                                else {
                                    strMsg += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i].ToString().Substring(3));
                                    i += 2;
                                }
                            }
                            else {
                                // Summary mode shows only the description of a failing leaf, so
                                // the four middle slots are skipped.
                                i += 4;
                            }
                            // Moves i onto the pass flag, and the for loop's increment then
                            // reaches the next rule, so every path uses exactly six slots.
                            i++;
                        }
                        else {
                            // A nested list is a child group. The recursion receives the already
                            // incremented level, so the child group is indented one tab deeper.
                            strMsg += string.Format("{0}规则{1}：\r\n{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + ii, ReplaceMessage(arrSteps, ShowAll, intLevel));
                        }
                        ii++;
                    }
                }
            }

            return strMsg;
        }

        #endregion

    }

}
