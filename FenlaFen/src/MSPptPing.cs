/*
 * Scores PowerPoint or WPS presentations against an XML grading definition, building an error log,
 * a per-group result tree and a readable report. Ping drives the run: ReadXMLAnsCont,
 * GetMarkRuleGroup and GetMarkRule turn the definition into groups of score points with rule
 * trees, and GetTotalWeight sums their weights. Each group's file is then located and either
 * opened through COM or passed on as a path for OpenXML parsing, and scored through GetScore and
 * the recursive PingMarkRule. Rule results travel as '@#$'-joined strings that AddPingMarkRule
 * turns into six-entry records inside nested ArrayLists, which ReplaceMessage walks to write the
 * report. The COM application is shared between InitPptPresCom and CloseApp through objAppPpt, and
 * upadateExtFile keeps files that failed to open. Callers set TestPath, AnsCont, GetTotalScore and
 * AllGM before Ping and read ShowErr, GradingMessage and PingInfo after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using FenlaFen.ParseParam;
using FenlaFen.Utils;
using System.Diagnostics;

namespace FenlaFen
{
    /// <summary>
    /// Inputs arrive through set-only properties and results leave through get-only ones. An
    /// instance keeps objAppPpt between groups, and it keeps upadateExtFile between groups and also
    /// between Ping calls, because nothing in the class clears that list.
    /// </summary>
    public class MSPptPing
    {
        /// <summary>
        /// Folder that holds the files to grade. Ping requires it to exist and appends a trailing
        /// backslash to this stored value, so after the first call the field differs from what the
        /// caller set.
        /// </summary>
        private string m_TestPath = "";
        public string TestPath
        {
            set { m_TestPath = value; }
        }
        /// <summary>
        /// Total points shared out across all score points. Each point's full score is its weight
        /// divided by the sum of all weights, times this value.
        /// </summary>
        private float m_GetTotalScore = 0;
        public float GetTotalScore
        {
            set { m_GetTotalScore = value; }
        }
        
        /// <summary>
        /// Error log for the last Ping. It is reset at the start of Ping, then each failing point
        /// or group appends one line that carries its group number and point number.
        /// </summary>
        private string m_ShowErr = "";
        public string ShowErr
        {
            get { return m_ShowErr; }
        }

        /// <summary>
        /// Report built by ReplaceMessage at the end of a Ping run that gets through the group
        /// loop. It stays empty when parsing fails or an exception escapes the loop.
        /// </summary>
        private string m_GradingMessage = "";
        public string GradingMessage
        {
            get { return m_GradingMessage; }
        }

        /// <summary>
        /// Grading definition XML without its own XML declaration. ReadXMLAnsCont always prepends
        /// one, so text that already has a declaration will not load.
        /// </summary>
        private string m_AnsCont = "";
        public string AnsCont
        {
            set { m_AnsCont = value; }
        }

        /// <summary>
        /// One entry per group. Each entry is an ArrayList holding the file name and the parse mode
        /// text 'Com' or 'XML', followed by either one five-entry ArrayList per score point or a
        /// single error string.
        /// </summary>
        private ArrayList m_PingInfo = null;
        public ArrayList PingInfo
        {
            get { return m_PingInfo; }
        }

        /// <summary>
        /// Passed to ReplaceMessage as ShowAll. When true, every point and every rule detail is
        /// reported; when false, only points that earned less than their full score and only leaf
        /// rules that did not pass are reported.
        /// </summary>
        private bool m_AllGM = false;
        public bool AllGM 
        {
            set { m_AllGM = value; }
        }

        #region 评分方法
        /// <summary>
        /// Returns the earned score as a float, or -1 when the definition cannot be parsed, yields
        /// no groups, or any group hits an unexpected exception. Score points are independent: a
        /// point that throws is logged and contributes 0, and the other points still count.
        /// </summary>
        public float Ping()
        {
            //返回评分分值
            decimal doubleRtn = 0;
            // Set when a group hits an unexpected exception. It is checked after the loop because
            // later groups keep adding their points onto the -1 already stored in doubleRtn.
            bool blnGroupFailed = false;
            // Clears the text of any earlier call; PingInfo is replaced further down.
            m_ShowErr = "";
            m_GradingMessage = "";

            try
            {
                // A missing or empty folder path returns 0, not -1, with the reason placed in
                // ShowErr.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(doubleRtn);
                }
                if (!m_TestPath.EndsWith("\\"))
                {
                    m_TestPath += "\\";
                }

                string strSubjectType = "";//解析约定的SubjectType
                //1、解析XML
                List<ScorePointGroup> scorePointGroupLst = ReadXMLAnsCont(m_AnsCont,ref strSubjectType);
                // Null means ReadXMLAnsCont has already written the reason into m_ShowErr, so only
                // the -1 result is produced here.
                if (scorePointGroupLst == null)
                {
                    return -1;
                }
                // Parsing worked, but the QuestItem root held no group elements.
                if (scorePointGroupLst.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                //2、计算总权重
                decimal totalWeight = 0M;
                // Weights are summed using the same case rules Ping uses for each point's
                // FullScore, so the full scores of all points add up to GetTotalScore. Example:
                // weights 2, 3 and 5 with GetTotalScore 20 give full scores 4, 6 and 10. If the
                // sum is 0, the decimal divisions below throw, and each point is logged by the
                // generic handler with no score.
                foreach (ScorePointGroup scPtGp in scorePointGroupLst)
                {
                    foreach (ScorePointDefine scPtDef in scPtGp.ScorePointDefineLst)
                    {
                        //计算总和，平均到各个评分点上。
                        totalWeight += GetTotalWeight(scPtDef.MarkRule);
                    }
                }
                // Runs once per Ping, after the definition has parsed and before any group's file
                // is opened.
                OfficeAddin.UnloadOfficeAddin(DalmeNo.Utils.OfficeType.PowerPoint);

                //3、计算得分
                m_PingInfo = new ArrayList();   //初始化评分结果

                #region 分组
                // Group number used in log lines, counting from 1.
                int ScorePointGroupIndex = 0;
                foreach (ScorePointGroup scPtGp in scorePointGroupLst)
                {
                    string strPingFile = "";
                    ScorePointGroupIndex += 1;
                    // Index 0 holds the file name and index 1 the parse mode. ReplaceMessage
                    // depends on point records starting at index 2.
                    ArrayList PingInfoGroup = new ArrayList();
                    PingInfoGroup.Add(scPtGp.FileName);

                    // Stored at index 1 of the group record. ReplaceMessage does not print it.
                    string opt_type_log = scPtGp.ParseType == (int)OptType.Com ? "Com" : "XML";
                    PingInfoGroup.Add(opt_type_log);

                    try
                    {
                        strPingFile = Path.Combine(m_TestPath, scPtGp.FileName);

                        #region 不是以指定的文件名结尾，需要计算文件名
                        // When the exact name is absent, the name is split at its first dot and a
                        // wildcard search looks for variants. Example: FileName 'answer.pptx'
                        // searches for 'answer*.pptx'.
                        if (string.IsNullOrEmpty(scPtGp.FileName) || !File.Exists(strPingFile))
                        {
                            int idx_dot = scPtGp.FileName.IndexOf(".");
                            string str1 = scPtGp.FileName.Substring(0, idx_dot); //文件名
                            string str2 = scPtGp.FileName.Substring(idx_dot);    //扩展名

                            DirectoryInfo dirInfo = new DirectoryInfo(m_TestPath);//评分目录
                            FileInfo[] fileArr = dirInfo.GetFiles(str1 + "*" + str2);//查找所有添加 * 查询的文件

                            //验证文件名看是否有空格的情况
                            foreach (FileInfo fileInfo in fileArr)
                            {
                                // A candidate matches when its name, with spaces removed and case
                                // ignored, equals FileName or FileName with the extension doubled.
                                // For example, 'Answer .pptx' and 'answer.pptx.pptx' both match
                                // 'answer.pptx'.
                                if (fileInfo.Name.Replace(" ", "").Equals(scPtGp.FileName,StringComparison.OrdinalIgnoreCase)||
                                    fileInfo.Name.Replace(" ", "").Equals(scPtGp.FileName + str2, StringComparison.OrdinalIgnoreCase))//文件名添加扩展名直接找文件名可能有问题
                                {
                                    strPingFile = fileInfo.FullName;
                                    break;
                                }
                            }

                            if (!File.Exists(strPingFile))
                            {
                                // With no exact variant, the first wildcard hit is used, such as
                                // 'answer(1).pptx'. With no hit at all, the group fails with a
                                // PingException, which is logged but does not turn the total into
                                // -1.
                                if (fileArr.Length != 0)
                                {
                                    strPingFile = Path.Combine(m_TestPath, fileArr[0].Name);
                                }
                                else
                                {
                                    throw new PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", scPtGp.FileName));
                                }   
                            }
                        }

                        //验证文件大小
                        FileInfo TestfileInfo = new FileInfo(strPingFile);
                        double fileLength = TestfileInfo.Length;
                        // Length is a whole byte count, so this test rejects only empty files.
                        if (fileLength <= 0.01)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", scPtGp.FileName));
                        }
                        // Converts bytes to megabytes. 104,857,600 bytes comes to exactly 100 and
                        // still passes; one byte more is rejected.
                        fileLength = fileLength / 1024 / 1024;
                        if (fileLength > 100)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", scPtGp.FileName));
                        }

                        #endregion

                        // Files recorded in upadateExtFile after an earlier failure are skipped.
                        // The continue still runs the finally block below, so the group is
                        // recorded with only its name and mode, it adds no score and no log line,
                        // and the application is closed.
                        if (upadateExtFile.Contains(strPingFile))
                        {
                            continue;
                        }
                        // For COM this is an open presentation; for OpenXML it is the file path.
                        // Every FindParams object of the group receives whichever of the two
                        // applies.
                        object ObjPowerPoint = GetOperObjectByType(strPingFile, scPtGp.OfficeType, scPtGp.ParseType);

                        #region 计算得分
                        int ScorePointDefineIndex = 0;
                        foreach (ScorePointDefine ScPtDef in scPtGp.ScorePointDefineLst)
                        {
                            ScorePointDefineIndex += 1;
                            // Collects this point's rule records through AddPingMarkRule and
                            // PingMarkRule. It is stored as entry 4 of the point record, which
                            // ReplaceMessage expands.
                            ArrayList MsgInfo = new ArrayList();
                            decimal FullScore = 0;
                            decimal EarnScore = 0;
                            try
                            {
                                string strScoreMsg = "";
                                string strErrorMsg = "";
                                MarkRule markRule = ScPtDef.MarkRule;
                                // With exactly one child, that child is scored directly with its
                                // own weight, whatever the group's LogicOper says.
                                if (markRule.MarkRuleLst.Count == 1)
                                {//只有单个评分点时，直接计算分值
                                    // Example: child weight 3, totalWeight 12 and GetTotalScore
                                    // 100 give a full score of 25.
                                    FullScore = markRule.MarkRuleLst[0].FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    bool isTrue = GetScore(ObjPowerPoint, strPingFile, markRule.MarkRuleLst[0], out strScoreMsg);
                                    // AddPingMarkRule appends the six-entry record to MsgInfo and
                                    // returns readable text, which is logged only if the rule
                                    // fails.
                                    strScoreMsg = AddPingMarkRule(strScoreMsg, isTrue, MsgInfo);//增加评分点对象
                                    if (isTrue)
                                    {
                                        EarnScore = FullScore;
                                        doubleRtn += EarnScore;
                                    }
                                    else
                                    {
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n",
                                                ScorePointGroupIndex,
                                                ScorePointDefineIndex,
                                                strScoreMsg);
                                    }
                                }
                                else
                                {
                                    // AND: the group's own FullScore is the weight, and the point
                                    // earns all or nothing. Evaluation stops at the first child
                                    // that fails, so later children are neither evaluated nor
                                    // recorded.
                                    if (markRule.LogicOper == 0)//AND
                                    {
                                        // The 'And|n' header tells ReplaceMessage how many rules
                                        // the group defines.
                                        MsgInfo.Add("And|" + markRule.MarkRuleLst.Count);
                                        bool isMath = true;
                                        FullScore = markRule.FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                        foreach (MarkRule detailRule in markRule.MarkRuleLst)
                                        {
                                            isMath = PingMarkRule(ObjPowerPoint, strPingFile, detailRule, ref MsgInfo, out strErrorMsg);
                                            if (!isMath)
                                            {
                                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n",
                                                        ScorePointGroupIndex,
                                                        ScorePointDefineIndex,
                                                        strErrorMsg);
                                                break;
                                            }
                                        }
                                        if (isMath)
                                        {
                                            EarnScore = FullScore;
                                            doubleRtn += EarnScore;
                                        }
                                    }
                                    else if (markRule.LogicOper == 1)//OR
                                    {
                                        // OR: the full score uses the largest child weight, but
                                        // the earned score uses the weight of the first child that
                                        // passes. An earlier, smaller child can therefore earn
                                        // less than the full score.
                                        MsgInfo.Add("Or|" + markRule.MarkRuleLst.Count);
                                        FullScore = -1;
                                        foreach (MarkRule detailRule in markRule.MarkRuleLst)
                                        {
                                            if (detailRule.FullScore > FullScore)
                                                FullScore = detailRule.FullScore;
                                        }
                                        // Example: children weighted 2 then 4, totalWeight 10 and
                                        // GetTotalScore 20 give FullScore 8. If the first child
                                        // passes, EarnScore is 4 and the second child is never
                                        // evaluated.
                                        FullScore = FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                        bool isMath = false;
                                        // Joins the failure texts of every alternative tried, so
                                        // the log shows why each one failed.
                                        string strErrAllInfo = "";
                                        foreach (MarkRule detailRule in markRule.MarkRuleLst)
                                        {
                                            bool isCurMath = false;
                                            isCurMath = PingMarkRule(ObjPowerPoint, strPingFile, detailRule, ref MsgInfo, out strErrorMsg);
                                            if (isCurMath)
                                            {
                                                EarnScore = detailRule.FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                                doubleRtn += EarnScore;
                                                isMath = true;
                                                break;
                                            }
                                            else
                                            {
                                                strErrAllInfo += strErrorMsg;
                                            }
                                        }
                                        if (!isMath)
                                        {
                                            m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n",
                                                    ScorePointGroupIndex,
                                                    ScorePointDefineIndex,
                                                    strErrAllInfo);
                                        }
                                    }
                                }
                            }
                            catch (PingException ex)
                            {
                                // PingException messages are logged as they are; any other
                                // exception gets a generic line. In both cases the point earns 0,
                                // because EarnScore is only set after all checks succeed.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n",
                                    ScorePointGroupIndex,
                                    ScorePointDefineIndex,
                                    ex.Message);
                            }
                            catch (Exception)
                            {
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常。\r\n",
                                    ScorePointGroupIndex,
                                    ScorePointDefineIndex);

                            }
                            finally
                            {
                                // Runs even after an exception, so every score point gets a record
                                // holding WepName, FullScore, EarnScore, ScorePointDesc and the
                                // rule records. ReplaceMessage reads indexes 1, 2 and 4.
                                ArrayList MarkInfo = new ArrayList();
                                MarkInfo.Add(ScPtDef.WepName);
                                MarkInfo.Add(FullScore);
                                MarkInfo.Add(EarnScore);
                                MarkInfo.Add(ScPtDef.ScorePointDesc);
                                MarkInfo.Add(MsgInfo);
                                PingInfoGroup.Add(MarkInfo);
                            }
                        }

                        // Only the presentation is closed here; CloseApp quits the application in
                        // the group's finally block. Errors while closing are ignored, so they
                        // cannot turn a scored group into a failed one.
                        if (scPtGp.ParseType == (int)OptType.Com)
                        {
                            try
                            {
                                Microsoft.Office.Interop.PowerPoint._Presentation ppt = ObjPowerPoint as Microsoft.Office.Interop.PowerPoint._Presentation;
                                if (ppt != null)
                                {
                                    ppt.Close();
                                    ppt = null;
                                }
                            }
                            catch 
                            { 
                            }
                        }
                        #endregion

                    }
                    catch (PingException ex)
                    {
                        // Expected problems, such as a missing, empty or oversized file, land
                        // here. The message goes into the log and into the group record, where
                        // ReplaceMessage prints it in place of the points.
                        m_ShowErr += string.Format("第 {0} 组，{1}。\r\n",
                                            ScorePointGroupIndex, ex.Message);
                        PingInfoGroup.Add(ex.Message);
                    }
                    catch (Exception ex)
                    {
                        string strShowErrInfo = "";
                        // The exception text picks the log wording. The path is added to
                        // upadateExtFile in every case except 'Invalid Hyperlink' and messages
                        // that name another process using the file; later groups that point at the
                        // same path are then skipped.
                        if (ex.Message.Contains("Invalid Hyperlink"))
                        {
                            strShowErrInfo = string.Format("，文件'{0}'打开时发生异常，详细信息如下：{1}",
                                strPingFile, ex.Message);
                        }
                        else if (ex.Message.Contains("命令失败"))//命令失败（文件占用弹出提示框取消打开、或者其它提示后用户未操作）
                        {
                            strShowErrInfo = string.Format("，命令失败（文件占用弹出提示框取消打开、或者其它提示后用户未操作）导致文件 {0} 打开异常"
                                , strPingFile);

                            upadateExtFile.Add(strPingFile);
                        }
                        else if (ex.Message.Contains("扩展名") || ex.Message.ToLower().Contains("file extension"))//手动修改扩展名
                        {
                            strShowErrInfo = string.Format("，考生手动修改扩展名导致文件 {0} 打开异常"
                              , strPingFile);
                            upadateExtFile.Add(strPingFile);
                        }
                        else if (!IsExistsExceptionMsg(ex.Message, ArrUsedByProcessException))//文件占用失败信息
                        {
                            strShowErrInfo = string.Format("，考生手动修改扩展名导致文件 {0} 打开异常"
                              , strPingFile);
                            upadateExtFile.Add(strPingFile);
                        }

                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常{1}，详细信息如下：{2}。\r\n",
                            ScorePointGroupIndex,
                            strShowErrInfo,
                            ex.Message);
                        // The group record gets a reinstall hint chosen by the group's OfficeType.
                        if (scPtGp.OfficeType == (int)OfficeType.PowerPoint)
                        {
                            PingInfoGroup.Add("评分程序发生异常，请卸载所有的MS OFFICE版本，重新安装MS OFFICE 2016中文专业版。");
                        }
                        else
                        {
                            PingInfoGroup.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");
                        }
                        // Any unexpected group error makes the whole result -1.
                        doubleRtn = -1;
                        blnGroupFailed = true;
                    }
                    finally
                    {
                        // Runs on every path, including the skip above. PingInfo therefore gets
                        // one entry per group in definition order, and this group's application is
                        // closed before the next group opens its file.
                        m_PingInfo.Add(PingInfoGroup);//每组执行完成后记录评分信息
                        CloseApp(scPtGp.OfficeType);
                    }
                }
                #endregion

                // Needed because groups after a failed one keep adding to doubleRtn, which would
                // otherwise end above -1.
                if (blnGroupFailed)
                {
                    doubleRtn = -1;
                }

                // The report is built from this run's PingInfo, with AllGM choosing between the
                // full report and the failures-only report.
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM);
            }
            catch (Exception ex)
            {
                //记录比较结果
                m_ShowErr += "评分程序发生异常，详细信息如下：" + ex.Message;
                // Anything escaping the group loop, for example from the weight sum or the add-in
                // unload, ends the run with -1.
                doubleRtn = -1;
            }

            return Convert.ToSingle(doubleRtn);
        }
        #endregion

        #region 获取权重分值
        /// <summary>
        /// Returns the weight one score point adds to the total: the single child's FullScore, the
        /// group's own FullScore for AND, or the largest child FullScore for OR. Any other
        /// LogicOper adds 0. Example: an OR group with children 3, 1 and 2 adds 3. These cases must
        /// stay in step with the FullScore chosen in Ping.
        /// </summary>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            decimal markWeight = 0;
            if (markRule.MarkRuleLst.Count == 1)
            {
                markWeight += markRule.MarkRuleLst[0].FullScore;
            }
            else
            {
                if (markRule.LogicOper == 0)//AND
                {
                    markWeight += markRule.FullScore;
                }
                else if (markRule.LogicOper == 1)//OR
                {
                    decimal maxWeight = -1;
                    foreach (MarkRule detailRule in markRule.MarkRuleLst)
                    {
                        if (detailRule.FullScore > maxWeight)
                            maxWeight = detailRule.FullScore;
                    }
                    markWeight += maxWeight;
                }
            }
            return markWeight;
        }
        #endregion

        #region 计算指定评分点的值是否匹配
        /// <summary>
        /// Evaluates one rule node, appends its records to MsgInfo and returns whether it passed,
        /// with failure texts in ErrorInfo. A leaf, or a group with exactly one child, is scored by
        /// GetScore and appended as a flat six-entry record. A larger AND or OR group appends one
        /// nested ArrayList headed 'And|n' or 'Or|n', which lets ReplaceMessage rebuild the tree.
        /// </summary>
        private bool PingMarkRule(object obj, string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            string strScoreMsg = "";
            string strErrorMsg = "";
            ErrorInfo = "";
            if (!markRule.IsSingleSr)
            {
                int logicOper = markRule.LogicOper;
                List<MarkRule> markRuleLst = markRule.MarkRuleLst;
                // A non-leaf group without children counts as a definition error. The exception
                // reaches Ping's per-point handler and is logged as a generic failure.
                if (markRuleLst == null || markRuleLst.Count == 0)
                {
                    throw new Exception("没有定义评分规则");
                }
                // The single child goes straight to GetScore, and its record is appended to
                // MsgInfo without a header.
                if (markRuleLst.Count == 1)
                {
                    bool isTrue = GetScore(obj, PingFile, markRuleLst[0], out strScoreMsg);
                    strScoreMsg = AddPingMarkRule(strScoreMsg, isTrue, MsgInfo);//增加评分点对象
                    if (isTrue)
                    {
                        return true;
                    }
                    else
                    {
                        ErrorInfo += strScoreMsg;
                        return false;
                    }
                }
                else
                {
                    if (logicOper == 0)//AND
                    {
                        // A fresh list keeps this group's records together as one nested entry in
                        // the caller's list.
                        ArrayList alMarkRule = new ArrayList();
                        alMarkRule.Add("And|" + markRule.MarkRuleLst.Count);

                        bool isMath = true;
                        // Stops at the first failing child, so the report lists only the children
                        // tried so far.
                        foreach (MarkRule detailRule in markRuleLst)
                        {
                            isMath = PingMarkRule(obj, PingFile, detailRule, ref alMarkRule, out strErrorMsg);
                            if (!isMath)
                            {
                                ErrorInfo += strErrorMsg; 
                                break;
                            }
                        }
                        MsgInfo.Add(alMarkRule);
                        return isMath;
                    }
                    else if (logicOper == 1)//OR
                    {
                        ArrayList alMarkRule = new ArrayList();
                        alMarkRule.Add("Or|" + markRule.MarkRuleLst.Count);
                        bool blnReturn = false;
                        // Stops at the first passing child and gathers the failure texts of the
                        // children before it.
                        foreach (MarkRule detailRule in markRuleLst)
                        {
                            blnReturn = PingMarkRule(obj, PingFile, detailRule, ref alMarkRule, out strErrorMsg);
                            if (!blnReturn)
                            {
                                ErrorInfo += strErrorMsg;
                            }
                            else
                            {
                                break;
                            }
                        }
                        // A passing alternative clears the texts gathered from the failed ones, so
                        // the caller logs nothing for this group.
                        if (blnReturn)
                        {
                            ErrorInfo = "";
                        }
                        MsgInfo.Add(alMarkRule);
                        return blnReturn;
                    }
                }
                // Reached only for a LogicOper other than 0 or 1. GetMarkRuleGroup never assigns
                // any other value.
                return false;
            }
            else
            {
                bool isTrue = GetScore(obj, PingFile, markRule, out strScoreMsg);
                strScoreMsg = AddPingMarkRule(strScoreMsg, isTrue, MsgInfo);//增加评分点对象
                if (isTrue)
                {
                    return true;
                }
                else
                {
                    ErrorInfo += strScoreMsg;
                    return false;
                }
            }
        }
        #endregion

        #region 获取得分
        /// <summary>
        /// 获取得分
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="PingFile"></param>
        /// <param name="markRule"></param>
        /// <param name="ScoreMsg"></param>
        /// <returns></returns>
        private bool GetScore(object obj, string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            // GetScore reads the candidate's value through the rule's FindParams and compares it
            // with the standard answer using StringUtils. It returns a message joined by '@#$':
            // description, standard answer, then either 'Err' plus the read error (three parts in
            // all) or the candidate answer, operator description and comparison result (five
            // parts). AddPingMarkRule depends on these exact part counts.
            ScoreMsg = "";

            //1.0 读取考生答案
            KsAnswerOfString answer = markRule.FindParams.GetKsAnswer(obj, PingFile);
            string sCompareRtn = "";
            bool isTrue = false;
            // When reading fails, no comparison runs and the rule fails.
            if (string.IsNullOrEmpty(answer.ErrInfo))
            {
                // A null LstResult means one text value; otherwise the list comparison is used.
                if (answer.LstResult == null)
                {
                    isTrue = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, answer.KsAnswerTxt, markRule.StdAnswer, ref sCompareRtn);
                }
                else
                {
                    isTrue = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, answer.LstResult, markRule.StdAnswer, ref sCompareRtn);
                }
            }

            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();

            if (!string.IsNullOrEmpty(answer.ErrInfo))
            {
                ScoreMsg += "@#$Err" + answer.ErrInfo;
            }
            else
            {
                ScoreMsg += "@#$" + answer.GetKsAnswerInfo();
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                ScoreMsg += "@#$" + sCompareRtn;
            }
            return isTrue;
        }
        #endregion

        #region 解析约定 ReadXMLAnsCont
        /// <summary>
        /// 解析约定 ReadXMLAnsCont
        /// </summary>
        /// <param name="strAnsCont">解析约定模型</param>
        /// <param name="strSubjectType">解析约定中的SubjectType</param>
        /// <returns></returns>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont, ref string strSubjectType)
        {
            // Builds the groups. Each element child of the QuestItem root is a group with
            // FileName, ParseType, OfficeType and PassWord; each element child of a group is a
            // score point whose markrulegroup child becomes its rule tree. On failure it returns
            // null after adding to m_ShowErr: PingException messages as they are, anything else as
            // a generic parse failure. A missing root also ends in that generic failure.
            strSubjectType = "";
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            XmlDocument xmlDoc = new XmlDocument();
            // With a null resolver, loading does not fetch external resources such as DTDs.
            xmlDoc.XmlResolver = null;
            XmlNode xmlRoot = null;
            try
            {
                try
                {
                    xmlDoc.LoadXml(strAnsCont);
                }
                catch
                {
                    // The second attempt loads the same text as UTF-8 bytes through a stream.
                    using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        xmlDoc.Load(stream);
                    }
                }

                //读取根节点
                xmlRoot = xmlDoc.SelectSingleNode("/QuestItem");

                //解析约定 SubjectType
                strSubjectType = ((XmlElement)xmlRoot).GetAttribute("SubjectType");

                //解析约定组成的对象
                List<ScorePointGroup> scorePointGroupLst = new List<ScorePointGroup>();

                XmlNodeList xmlNodeListScorePointGroup = xmlRoot.ChildNodes;
                foreach (XmlNode xmlNodeScorePointGroup in xmlNodeListScorePointGroup)
                {
                    XmlElement xmlScorePointGroup = xmlNodeScorePointGroup as XmlElement;
                    // Comments and text between elements are skipped; only elements count as
                    // groups.
                    if (xmlScorePointGroup != null)
                    {
                        string strFileName = xmlScorePointGroup.GetAttribute("FileName");

                        string strParseType = xmlScorePointGroup.GetAttribute("ParseType");
                        string strOfficeType = xmlScorePointGroup.GetAttribute("OfficeType");
                        // A missing ParseType means 0 and a missing OfficeType means PowerPoint. A
                        // non-numeric value throws and fails the whole parse.
                        int intParseType = string.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType);
                        int intOfficeType = string.IsNullOrEmpty(strOfficeType) ? (int)OfficeType.PowerPoint : Convert.ToInt32(strOfficeType);

                        ScorePointGroup scPtGp = new ScorePointGroup();
                        scPtGp.FileName = strFileName;
                        scPtGp.OfficeType = intOfficeType;
                        scPtGp.ParseType = intParseType;
                        string strPassWord = xmlScorePointGroup.GetAttribute("PassWord");
                        scPtGp.PassWord = strPassWord;

                        XmlNodeList nodeListScorePointDefine = xmlScorePointGroup.ChildNodes;
                        List<ScorePointDefine> ScorePointDefineLst = new List<ScorePointDefine>();
                        foreach (XmlNode xmlNodeScorePointDefine in nodeListScorePointDefine)
                        {
                            XmlElement xmlScorePointDefine = xmlNodeScorePointDefine as XmlElement;
                            if (xmlScorePointDefine != null)
                            {
                                string strIsSingleMarkRule = xmlScorePointDefine.GetAttribute("IsSingleMarkRule");
                                int intIsSingleMarkRule = string.IsNullOrEmpty(strIsSingleMarkRule) ? 0 : Convert.ToInt32(strIsSingleMarkRule);
                                string strWepName = xmlScorePointDefine.GetAttribute("WepName");

                                string strWepType = xmlScorePointDefine.GetAttribute("WepType");
                                // A WepType outside these fourteen names fails the whole
                                // definition, not just this point. GetMarkRule needs a matching
                                // branch for every name listed here.
                                if (!("SlideFind".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "Body".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "Transition".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "Table".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "SmartArt".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "CustShow".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "AnimationSetting".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "SlideMasterEffect".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "TextEffect".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "ShapePicExist".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "Chart".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "Shape".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "ParseAllProps".Equals(strWepType, StringComparison.OrdinalIgnoreCase) ||
                                    "SlideCustom".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    ))
                                {
                                    throw new Exception("暂不支持题型'" + strWepType + "'的解析");
                                }

                                ScorePointDefine scPtDef = new ScorePointDefine();
                                scPtDef.IsSingleMarkRule = intIsSingleMarkRule;
                                scPtDef.WepName = strWepName;
                                scPtDef.WepType = strWepType;

                                MarkRule markRule = null;

                                // If there are several markrulegroup or scorepointdesc children,
                                // the last one of each wins.
                                foreach (XmlNode xmlNodeDefine in xmlScorePointDefine.ChildNodes)
                                {
                                    XmlElement xmlDefine = xmlNodeDefine as XmlElement;
                                    if (xmlDefine != null)
                                    {
                                        if (xmlDefine.Name.ToLower() == "markrulegroup")
                                        {
                                            markRule = GetMarkRuleGroup(xmlDefine, strWepType, intParseType);
                                        }
                                        if (xmlDefine.Name.ToLower() == "scorepointdesc")
                                        {
                                            scPtDef.ScorePointDesc = xmlDefine.InnerText;
                                        }
                                    }
                                }

                                // A score point without a markrulegroup fails the whole parse.
                                if (markRule == null)
                                {
                                    throw new Exception("解析评分规则对象为空");
                                }

                                scPtDef.MarkRule = markRule;

                                ScorePointDefineLst.Add(scPtDef);
                            }
                        }
                        scPtGp.ScorePointDefineLst = ScorePointDefineLst;
                        scorePointGroupLst.Add(scPtGp);
                    }
                }

                return scorePointGroupLst;
            }
            catch (PingException ex)
            {
                m_ShowErr += ex.Message;
                return null;
            }
            catch (Exception)
            {
                m_ShowErr += "约定解析失败。";
                return null;
            }
        }
        #endregion

        #region 获取一组判断。
        /// <summary>
        /// 获取一组判断。
        /// </summary>
        /// <param name="xmlElement">评分规则组节点</param>
        /// <param name="WepType"></param>
        /// <param name="ParseType"></param>
        /// <returns></returns>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType)
        {
            // LogicOper is 0 only when the attribute equals 'And', ignoring case; otherwise it is
            // 1, so a missing or misspelled value means OR. FullScore must parse as a decimal, and
            // an empty attribute throws. Children named markrule or markrulegroup, in any case,
            // are kept in document order, and nested groups recurse.
            MarkRule markRule = new MarkRule();
            markRule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            markRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));

            // IsSingleSr is true unless NotLeaf is exactly '1', so PingMarkRule treats a group
            // without that attribute as a leaf.
            markRule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));//单个评分点一定是 叶子节点

            List<MarkRule> markRuleLst = new List<MarkRule>();
            foreach (XmlNode xmlNodeDefine in xmlElement.ChildNodes)
            {
                XmlElement xmlDefine = xmlNodeDefine as XmlElement;
                if (xmlDefine != null)
                {
                    if (xmlDefine.Name.ToLower() == "markrule")
                    {
                        markRuleLst.Add(GetMarkRule(xmlDefine, WepType, ParseType));
                    }
                    if (xmlDefine.Name.ToLower() == "markrulegroup")
                    {
                        markRuleLst.Add(GetMarkRuleGroup(xmlDefine, WepType, ParseType));
                    }
                }
            }
            markRule.MarkRuleLst = markRuleLst;
            return markRule;
        }
        #endregion

        #region 获取评分单个细则
        /// <summary>
        /// 获取评分单个细则
        /// </summary>
        /// <param name="xmlElement">评分规则节点</param>
        /// <param name="WepType"></param>
        /// <param name="ParseType"></param>
        /// <returns></returns>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType)
        {
            // Builds a leaf rule from its FindParams, OperatorParam and StdAnswer children;
            // children with other names are ignored, and an absent child leaves its member unset.
            // For FindParams, WepType picks the parameter class: the OpenXML variant by default,
            // replaced by the Com variant when ParseType equals OptType.Com.
            MarkRule markRule = new MarkRule();
            markRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            foreach (XmlNode xmlNodeDefine in xmlElement.ChildNodes)
            {
                XmlElement xmlDefine = xmlNodeDefine as XmlElement;
                if (xmlDefine != null)
                {
                    if (xmlNodeDefine.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                    {
                        if ("SlideFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Created first and replaced only for COM, so any ParseType other than
                            // Com gets OpenXML parsing.
                            AbstractPptParseParamOfSlideFind pptParseParam = new FenlaFen.OpenXML.PptParseParamOfSlideFindXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfSlideFindCom();
                            }

                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.TextFrame = ScoringConst.SetFindParam(xmlDefine.GetAttribute("TextFrame"));
                            pptParseParam.Find = xmlDefine.GetAttribute("TextCharactor");
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            // FindNum is stored in SlideNums, alongside the single SlideNum.
                            pptParseParam.SlideNums = xmlDefine.GetAttribute("FindNum");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("Body".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfBody pptParseParam = new FenlaFen.OpenXML.PptParseParamOfBodyXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfBodyCom();
                            }
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.SectionNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SectionNum"));
                            pptParseParam.Find = xmlDefine.GetAttribute("Find");
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("Transition".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfTransition pptParseParam = new FenlaFen.OpenXML.PptParseParamOfTransitionXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfTransitionCom();
                            }
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("Table".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfTable pptParseParam = new FenlaFen.OpenXML.PptParseParamOfTableXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfTableCom();
                            }
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.TableNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("TableNum"));
                            pptParseParam.Row = ScoringConst.SetFindParam(xmlDefine.GetAttribute("Row"));
                            pptParseParam.Col = ScoringConst.SetFindParam(xmlDefine.GetAttribute("Col"));
                            pptParseParam.CellsType = ScoringConst.SetFindParam(xmlDefine.GetAttribute("CellsType"));
                            pptParseParam.LinkedExcelName = xmlDefine.GetAttribute("LinkedExcelName");
                            pptParseParam.Count = ScoringConst.SetFindParam(xmlDefine.GetAttribute("Count"));
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("SmartArt".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfSmartArt pptParseParam = new FenlaFen.OpenXML.PptParseParamOfSmartArtXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfSmartArtCom();
                            }
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.SmartArtNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SmartArtNum"));
                            pptParseParam.SmartArtNodeNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SmartArtNodeNum"));
                            pptParseParam.SmartArtSubNodeNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SmartArtSubNodeNum"));

                            pptParseParam.Find = xmlDefine.GetAttribute("Find");
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("CustShow".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // CustShow and Shape exist only for COM. A plain Exception here
                            // reaches ReadXMLAnsCont's generic handler, so the log shows only a
                            // general parse failure.
                            if (ParseType != (int)OptType.Com)
                            {
                                throw new Exception("[CustShow]不存在OpenXML解析方式");
                            }
                            AbstractPptParseParamOfCustShow pptParseParam = new FenlaFen.Com.PptParseParamOfCustShowCom();
                            pptParseParam.CustShowName = xmlDefine.GetAttribute("CustShowName");
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("AnimationSetting".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfAnimationSetting pptParseParam = new FenlaFen.OpenXML.PptParseParamOfAnimationSettingXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfAnimationSettingCom();
                            }
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.TextFrame = ScoringConst.SetFindParam(xmlDefine.GetAttribute("TextFrame"));
                            pptParseParam.MainSequenceIndex = ScoringConst.SetFindParam(xmlDefine.GetAttribute("MainSequenceIndex"));
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("SlideMasterEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfSlideMasterEffect pptParseParam = new FenlaFen.OpenXML.PptParseParamOfSlideMasterEffectXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfSlideMasterEffectCom();
                            }
                            pptParseParam.ShapeNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("ShapeNum"));
                            pptParseParam.WatermarkText = xmlDefine.GetAttribute("WatermarkText");
                            pptParseParam.Count = ScoringConst.SetFindParam(xmlDefine.GetAttribute("Count"));
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("TextEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfTextEffect pptParseParam = new FenlaFen.OpenXML.PptParseParamOfTextEffectXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfTextEffectCom();
                            }
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.ShapeNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("ShapeNum"));
                            pptParseParam.ViewType = xmlDefine.GetAttribute("ViewType");
                            pptParseParam.TextCharactor = xmlDefine.GetAttribute("TextCharactor");
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("ShapePicExist".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfShapePicExist pptParseParam = new FenlaFen.OpenXML.PptParseParamOfShapePicExistXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfShapePicExistCom();
                            }
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.PicFrame = ScoringConst.SetFindParam(xmlDefine.GetAttribute("PicFrame"));
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfChart pptParseParam = new FenlaFen.OpenXML.PptParseParamOfChartXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfChartCom();
                            }
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.ChartNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("ChartNum"));
                            pptParseParam.SeriesIndex = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SeriesIndex"));
                            pptParseParam.Find = xmlDefine.GetAttribute("Find");
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("Shape".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            if (ParseType != (int)OptType.Com)
                            {
                                throw new Exception("[Shape]不存在OpenXML解析方式");
                            }
                            AbstractPptParseParamOfShape pptParseParam = new FenlaFen.Com.PptParseParamOfShapeCom();
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.ShapeNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("ShapeNum"));
                            pptParseParam.Count = ScoringConst.SetFindParam(xmlDefine.GetAttribute("Count"));
                            pptParseParam.Find = xmlDefine.GetAttribute("Find");
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("ParseAllProps".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfParseProps pptParseParam = new FenlaFen.OpenXML.PptParseParamOfParsePropsXml();
                            if (ParseType == (int)OptType.Com)
                            {
                                pptParseParam = new FenlaFen.Com.PptParseParamOfParsePropsCom();
                            }
                            pptParseParam.SlideNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SlideNum"));
                            pptParseParam.SectionNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("SectionNum"));
                            pptParseParam.Find = xmlDefine.GetAttribute("Find");
                            pptParseParam.ShapeNum = ScoringConst.SetFindParam(xmlDefine.GetAttribute("ShapeNum"));
                            pptParseParam.Count = ScoringConst.SetFindParam(xmlDefine.GetAttribute("Count"));
                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            pptParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlDefine);
                            markRule.FindParams = pptParseParam;
                        }
                        else if ("SlideCustom".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            if (ParseType != (int)OptType.Com)
                            {
                                // Unlike the CustShow and Shape checks, this one throws a
                                // PingException, so its own message reaches the log.
                                throw new PingException("[SlideCustom]不存在OpenXML解析方式");
                            }
                            FenlaFen.Com.PptParseParamOfSlideCustomCom pptParseParam = new FenlaFen.Com.PptParseParamOfSlideCustomCom();
                            // The whole FindParams element is passed on, and no OpvbKey is set for
                            // this type.
                            pptParseParam.xeFindParams = xmlDefine;

                            pptParseParam.Define1 = xmlDefine.GetAttribute("Define1");
                            pptParseParam.Define2 = xmlDefine.GetAttribute("Define2");
                            pptParseParam.Define3 = xmlDefine.GetAttribute("Define3");
                            pptParseParam.Define4 = xmlDefine.GetAttribute("Define4");
                            pptParseParam.Define5 = xmlDefine.GetAttribute("Define5");
                            pptParseParam.Define6 = xmlDefine.GetAttribute("Define6");
                            pptParseParam.Define7 = xmlDefine.GetAttribute("Define7");
                            pptParseParam.Define8 = xmlDefine.GetAttribute("Define8");
                            markRule.FindParams = pptParseParam;
                        }
                    }
                    else if (xmlNodeDefine.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                    {
                        markRule.OperatorParam = new OperatorParam();
                        // Each flag is true only for the exact string '1'.
                        markRule.OperatorParam.CaseSensitive = "1".Equals(xmlDefine.GetAttribute("CaseSensitive"));
                        markRule.OperatorParam.IgnoreAllBlanks = "1".Equals(xmlDefine.GetAttribute("IgnoreAllBlanks"));
                        markRule.OperatorParam.IgnoreAllLineBreak = "1".Equals(xmlDefine.GetAttribute("IgnoreAllLineBreak"));
                        markRule.OperatorParam.IgnorePunctuations = "1".Equals(xmlDefine.GetAttribute("IgnorePunctuations"));
                        markRule.OperatorParam.IgnoreQuotesCase = "1".Equals(xmlDefine.GetAttribute("IgnoreQuotesCase"));
                        markRule.OperatorParam.IgnorePuncStrings = xmlDefine.GetAttribute("IgnorePuncStrings");
                        markRule.OperatorParam.IgnorePuncWordStrings = xmlDefine.GetAttribute("IgnorePuncWordStrings");
                        // ValueType is required, because Convert.ToInt32 throws on an empty
                        // attribute. IsTrueOrFalseToInt defaults to 0 when empty, and the operator
                        // code comes from the element's own text.
                        markRule.OperatorParam.ValueType = Convert.ToInt32(xmlDefine.GetAttribute("ValueType"));
                        markRule.OperatorParam.IsTrueOrFalseToInt = xmlDefine.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(xmlDefine.GetAttribute("IsTrueOrFalseToInt"));
                        markRule.OperatorParam.OperType = Convert.ToInt32(xmlDefine.InnerText);
                    }
                    else if (xmlNodeDefine.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        markRule.StdAnswer = new StdAnswer();
                        //单元标准答案
                        List<string> StdAnswerLst = new List<string>();

                        foreach (XmlNode xmlStdAns in xmlDefine.ChildNodes)
                        {
                            XmlElement xmlStdAnsDefine = xmlStdAns as XmlElement;
                            if (xmlStdAnsDefine != null)
                            {
                                if (xmlStdAns.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                {
                                    StdAnswerLst.Add(xmlStdAns.InnerText);
                                }
                                else if (xmlStdAns.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                {
                                    markRule.StdAnswer.StdAnswerValueDesc = xmlStdAns.InnerText;
                                }
                            }
                        }
                        // The Value children form the standard answer. None raises a PingException
                        // whose message reaches the log; one sets AnsType 0 with StdAnswerText;
                        // two or more set AnsType 1 with the whole list.
                        if (StdAnswerLst.Count == 0)
                        {
                            throw new PingException("未定义标准作答");
                        }
                        else if (StdAnswerLst.Count == 1)
                        {
                            markRule.StdAnswer.AnsType = 0;
                            markRule.StdAnswer.StdAnswerText = StdAnswerLst[0];
                        }
                        else
                        {
                            markRule.StdAnswer.AnsType = 1;
                            markRule.StdAnswer.StdAnswerLst = StdAnswerLst;
                        }
                    }
                }
            }
            return markRule;
        }
        #endregion

        #region 关闭已打开应用
        /// <summary>
        /// Quits the COM application started by InitPptPresCom and clears the shared field. It then
        /// kills every process named POWERPNT or WPP, chosen by OfficeType, and does so even when
        /// Quit throws. It does nothing while objAppPpt is null, and it ignores every error, so
        /// cleanup cannot change a group's result.
        /// </summary>
        private void CloseApp(int OfficeType)
        {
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
                        //关闭特定进程
                        KillProcess(OfficeType == (int)Utils.OfficeType.PowerPoint ? "POWERPNT" : "WPP");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set by InitPptPresCom and cleared by CloseApp, so the group loop can quit the
        /// application after scoring.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint._Application objAppPpt = null;

        /// <summary>
        /// Kills and releases every running process with this name, not only one started here. An
        /// exception from any process ends the loop and is ignored.
        /// </summary>
        private static void KillProcess(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);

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

        #region 根据类型打开应用

        private object GetOperObjectByType(string fileFullName, int OfficeType, int parseType)
        {
            // For COM, a first failure whose message matches ArrComExceptionKey kills the
            // application processes and retries exactly once; a second failure goes to Ping's
            // group handler. Other COM errors are rethrown at once. For OpenXML nothing is opened,
            // and the path itself is returned.
            if (parseType == (int)OptType.Com)
            {
                try
                {
                    return InitPptPresCom(fileFullName, OfficeType);
                }
                catch (Exception ex)
                {
                    if (IsExistsComExceptionMsg(ex.Message))
                    {
                        KillProcess(OfficeType == (int)Utils.OfficeType.PowerPoint ? "POWERPNT" : "WPP");
                        return InitPptPresCom(fileFullName, OfficeType);
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            else
            {
                //OpenXML不需要初始化，返回文件名。
                return fileFullName;
            }

            
        }

        private object InitPptPresCom(string fileFullName, int OfficeType)
        {
            // Starts an application through the PowerPoint interop class and stores it in
            // objAppPpt for CloseApp.
            Microsoft.Office.Interop.PowerPoint._Application objApp;
            if (OfficeType == (int)Utils.OfficeType.Wps)
            {
                objApp = new Microsoft.Office.Interop.PowerPoint.Application(); // ProgID "Kwpp.Application"
            }
            else
            {
                System.Guid guid = new Guid("91493441-5A91-11CF-8700-00AA0060263B");
                Microsoft.Office.Interop.PowerPoint._Application Officeappliaction = new Microsoft.Office.Interop.PowerPoint.Application();
                objApp = Officeappliaction;
            }

            objAppPpt = objApp;

            try
            {
                // Opens the file read-only, not as untitled and without a window. If that throws,
                // Open2007 is tried with the same settings plus repair on open, and its failure
                // propagates.
                return objAppPpt.Presentations.Open(
                   fileFullName,
                   Microsoft.Office.Core.MsoTriState.msoTrue,
                   Microsoft.Office.Core.MsoTriState.msoFalse,
                   Microsoft.Office.Core.MsoTriState.msoFalse);//打开当前文件 ReadOnly
            }
            catch
            {
                return objAppPpt.Presentations.Open2007(
                                       fileFullName,
                                       Microsoft.Office.Core.MsoTriState.msoTrue,
                                    Microsoft.Office.Core.MsoTriState.msoFalse,
                                       Microsoft.Office.Core.MsoTriState.msoFalse,
                        Microsoft.Office.Core.MsoTriState.msoTrue);//打开当前文件 ReadOnly
            }
        }
        #endregion

        #region 判断错误类型

        /// <summary>
        /// Message fragments that make GetOperObjectByType kill the application and retry the open
        /// once.
        /// </summary>
        string[] ArrComExceptionKey = new string[]{
            "远程过程调用失败",
            "HRESULT:0x800706BE",
            "HRESULT:0x800706BF",
            "RPC服务器不可用",
            "COM 组件创建实例失败",
            "HRESULT:0x800706B5",
            "HRESULT:0x800706BA",
            "检索COM类工厂中CLSID为",
            "000209FF-0000-0000-C000-000000000046",
            "{00024500-0000-0000-C000-000000000046}"
        };

        string[] ArrScoringPointException = new string[]{
            "库没有注册",
            "TYPE_E_LIBNOTREGISTERED",
            "0x8002801D",
            "没有注册接口",
            "Interface not registered",
            "0x80040155"
        };

        /// <summary>
        /// Fragments that mark a file locked by another process. Ping does not add such files to
        /// upadateExtFile.
        /// </summary>
        string[] ArrUsedByProcessException = new string[]{
            "另一进程使用",
            "being used by another process"
        };


        /// <summary>
        /// Paths whose opening failed in a way Ping treats as lasting; later groups skip them. The
        /// list is never cleared, so it also applies to later Ping calls on the same instance.
        /// </summary>
        private List<string> upadateExtFile = new List<string>();

        /// <summary>
        /// 判断COM组件是否存在异常
        /// </summary>
        /// <param name="exMsg"></param>
        /// <returns></returns>
        private bool IsExistsComExceptionMsg(string exMsg)
        {
            return IsExistsExceptionMsg(exMsg, ArrComExceptionKey);
        }

        /// <summary>
        /// 判断错误信息是否存在异常列表
        /// </summary>
        /// <param name="exMsg"></param>
        /// <param name="arrDefineExceptionMsg"></param>
        /// <returns></returns>
        private bool IsExistsExceptionMsg(string exMsg, string[] arrDefineExceptionMsg)
        {
            // Case-insensitive substring test: true as soon as any fragment occurs in the message,
            // and false for an empty array.
            foreach (string comExKey in arrDefineExceptionMsg)
            {
                if (exMsg.ToLower().Contains(comExKey.ToLower()))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region 增加评分点对象

        /// <summary>
        /// 增加评分点对象
        /// </summary>
        /// <param name="pingInfo"></param>
        /// <param name="PingRtn"></param>
        /// <param name="alMR"></param>
        /// <returns></returns>
        private string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            string strShowInfo = "";
            // Splits GetScore's message: a read error gives three parts, a finished comparison
            // five. Either way six entries are appended: description, standard answer, candidate
            // answer or 'Err' text, operator, result, and the pass flag as 'True' or 'False', with
            // empty strings in the slots an error lacks. Any other part count appends nothing and
            // returns an empty string.
            string[] ArrPingInfo = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            if (ArrPingInfo.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)
            {
                alMR.Add(ArrPingInfo[0]);
                alMR.Add(ArrPingInfo[1]);
                alMR.Add(ArrPingInfo[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(PingRtn.ToString());

                // Substring(3) drops the 'Err' marker; the long run of spaces indents continuation
                // lines in the log.
                strShowInfo = "标准答案：[" + ArrPingInfo[0] + "] " + ArrPingInfo[1] + "\r\n                      "
                    + "错误信息：" + ArrPingInfo[2].Substring(3) + "\r\n";
            }
            else if (ArrPingInfo.Length == 5)
            {
                alMR.Add(ArrPingInfo[0]);
                alMR.Add(ArrPingInfo[1]);
                alMR.Add(ArrPingInfo[2]);
                alMR.Add(ArrPingInfo[3]);
                alMR.Add(ArrPingInfo[4]);
                alMR.Add(PingRtn.ToString());

                strShowInfo = "标准答案：[" + ArrPingInfo[0] + "] " + ArrPingInfo[1] + "\r\n                      "
                    + "考生答案：" + ArrPingInfo[2] + "\r\n                      "
                    + "对比操作符：" + ArrPingInfo[3] + "\r\n                      "
                    + "对比结果：" + ArrPingInfo[4] + "\r\n";
            }

            return strShowInfo;
        }

        #endregion

        #region 自动生成反馈内容

        /// <summary>
        /// 自动生成反馈内容
        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="ShowAll"></param>
        /// <param name="intLevel"></param>
        /// <returns></returns>
        private string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            // Turns PingInfo into the report. Level 0 lists each group's score points, numbered
            // from 1 because records start at index 2, with full and earned scores rounded to one
            // decimal. Deeper levels print rule records with one tab per level. A group appears
            // only if it produced some text.
            string strRtn = "";
            if (intLevel == 0)
            {
                for (int i = 0; i < Msg.Count; i++)
                {
                    ArrayList arlGroup = Msg[i] as ArrayList;
                    if (arlGroup != null)
                    {
                        string strPtDef = "";
                        for (int j = 2; j < arlGroup.Count; j++)
                        {
                            ArrayList arlPointDefInfo = arlGroup[j] as ArrayList;
                            if (arlPointDefInfo != null)
                            {
                                // Shown when the point earned less than its full score, or always
                                // under ShowAll. Example: full 3.333 and earned 0 print 分值：3.3 and
                                // 错误：0.
                                if (Convert.ToSingle(arlPointDefInfo[2]) < Convert.ToSingle(arlPointDefInfo[1]) | ShowAll)
                                {
                                    strPtDef += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", j - 1, Math.Round((double)Convert.ToSingle(arlPointDefInfo[1]), 1));
                                    ArrayList arlDetailInfo = arlPointDefInfo[4] as ArrayList;
                                    if (arlDetailInfo != null && arlDetailInfo.Count > 0)
                                    {
                                        strPtDef += string.Format("{0}", ReplaceMessage(arlDetailInfo, ShowAll, 1));
                                    }
                                    strPtDef += string.Format("\t{0}{1}分\r\n\r\n",
                                        Convert.ToSingle(arlPointDefInfo[2]) < Convert.ToSingle(arlPointDefInfo[1]) ? "错误：" : "正确：",
                                            Math.Round((double)Convert.ToSingle(arlPointDefInfo[2]), 1));
                                }
                            }
                            else
                            {//异常时Info为string
                                // A group-level error is stored as a string at index 2, because it
                                // arises before any point record is added.
                                strPtDef += string.Format("\t{0}\r\n\r\n", arlGroup[2]);
                            }
                        }
                        if (!string.IsNullOrEmpty(strPtDef))
                        {
                            strRtn += string.Format("第 {0} 组，评分文件：{1}\r\n", i + 1, arlGroup[0]) + strPtDef;
                        }
                    }
                }
            }
            else
            {
                // intLevel is 2 for a point's own rule list and grows by one per nested group. It
                // sets the tab count and the number of leading zeros in labels, for example 规则1 at
                // level 2 and 规则01 at level 3. Past level 8, Substring on the six-zero literal
                // throws.
                intLevel += 1;
                if (ShowAll)
                {
                    // Rule counts from the headers are printed only in the full report.
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                    {
                        strRtn += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n",
                            "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                    {
                        strRtn += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n",
                           "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                }
                int k = 1;
                for (int j = 0; j < Msg.Count; j++)
                {
                    // The header at index 0 carries no rule and is skipped.
                    if (j == 0 && (Msg[j].ToString().ToUpper().Contains("And|".ToUpper()) || Msg[j].ToString().ToUpper().Contains("Or|".ToUpper())))
                    {
                    }
                    else
                    {
                        ArrayList arlPointDefInfo = Msg[j] as ArrayList;
                        // A non-list entry starts a six-entry record; a list entry is a nested
                        // group that is handled recursively.
                        if (arlPointDefInfo == null)
                        {
                            if (!ShowAll)
                            {
                                // Without ShowAll, a passing rule is skipped: j jumps to its pass
                                // flag, and the loop step moves past it.
                                if (Convert.ToBoolean(Msg[j + 5]))
                                {
                                    j = j + 5;
                                    k++;
                                    continue;
                                }
                            }
                            strRtn += string.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), ("000000").Substring(0, intLevel - 2) + k, Msg[j]);
                            if (ShowAll)
                            {
                                j++;
                                strRtn += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[j]);
                                j++;
                                // Error records carry 'Err' plus text in the candidate slot and
                                // empty operator and result slots.
                                if (!Msg[j].ToString().StartsWith("Err"))
                                {
                                    strRtn += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[j]);
                                    j++;
                                    strRtn += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[j]);
                                    j++;
                                    strRtn += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[j]);
                                }
                                else
                                {
                                    strRtn += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[j].ToString().Substring(3));
                                    j = j + 2;
                                }
                            }
                            else
                            {
                                j = j + 4;
                            }
                            // In every branch this moves j onto the pass flag at offset 5, so the
                            // loop step lands on the next record. For example, a record starting
                            // at index 1 spans 1 to 6, and the next one starts at 7.
                            j++;
                        }
                        else
                        {//递归
                            // A nested group prints its label, then its own lines from a deeper
                            // call.
                            strRtn += string.Format("{0}规则{1}：\r\n{2}",
                                "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel),
                                ("000000").Substring(0, intLevel - 2) + k,
                                ReplaceMessage(arlPointDefInfo, ShowAll, intLevel));
                        }
                        // k numbers records and nested groups alike. Skipped passing rules advance
                        // k in the branch above, so labels match rule positions.
                        k++;
                    }
                }
            }
            return strRtn;
        }
        #endregion
    }
}
