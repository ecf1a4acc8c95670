/*
 * Grades candidate spreadsheet files in one folder against an XML specification and returns the
 * score earned. Ping first turns the specification into groups of scoring points through
 * ReadXMLAnsCont, GetMarkRuleGroup and GetMarkRule; each point holds a tree of And/Or rules whose
 * leaves carry a reader (FindParams), a comparison setting and a standard answer. For each group
 * it locates the file, opens it either as an Excel COM workbook or as a read-only OpenXML
 * SpreadsheetDocument, scores every point through PingMarkRule and GetScore, and then calls
 * CloseApp. Each point's score is scaled by the total of all top-level weights, so full marks
 * equal the configured total. Results go into nested ArrayLists in m_PingInfo, which
 * ReplaceMessage renders as the report, while error text builds up in m_ShowErr; TestPath, AnsCont
 * and GetTotalScore must be set before Ping runs.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using System.Linq;

using System.Collections;
using System.Collections.Generic;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using ExcelSpreadsheet = DocumentFormat.OpenXml.Spreadsheet;


namespace GalleRio
{
    /// <summary>
    /// One instance carries the state of a grading run in its fields: the application or document
    /// that is open between opening a file and CloseApp, the report lists and the error text. Ping
    /// does not clear upadateExtFile, so paths recorded in one run are also skipped in later runs
    /// on the same instance.
    /// </summary>
    public class MSExcelPing
    {
        /// <summary>
        /// Write-only. Ping rejects an empty or missing folder and appends a trailing backslash to
        /// the stored value before combining it with each group's FileName.
        /// </summary>
        public string TestPath
        {
            set { m_TestPath = value; }
        }

        /// <summary>
        /// Write-only total that all normalised point scores add up to. Ping converts it to decimal
        /// for each point's share, so a value of 0 gives every point a full score of 0.
        /// </summary>
        public float GetTotalScore
        {
            set { m_GetTotalScore = value; }
        }
        
        /// <summary>
        /// Write-only specification text. It is expected without an XML declaration and with a
        /// QuestItem root, because ReadXMLAnsCont prepends the declaration and selects /QuestItem.
        /// </summary>
        public string AnsCont
        {
            set { m_AnsCont = value; }
        }

        /// <summary>
        /// Passed to ReplaceMessage as ShowAll. When true, every point and every rule with its
        /// answers is written to GradingMessage; when false, only points that lost marks and the
        /// rules that failed are listed.
        /// </summary>
        public bool AllGM
        {
            set { m_AllGM = value; }
        }

        /// <summary>
        /// Error text gathered during the last Ping. It is reset at the start of each call, so it
        /// only describes that run.
        /// </summary>
        public string ShowErr
        {
            get { return m_ShowErr; }
        }

        /// <summary>
        /// Report text produced by ReplaceMessage after all groups have been processed. It stays
        /// empty when Ping returns before that step or the outer catch fires.
        /// </summary>
        public string GradingMessage
        {
            get { return m_GradingMessage; }
        }

        /// <summary>
        /// Holds one ArrayList per group: index 0 is the file name, index 1 is "Com" or "XML", and
        /// the rest is either one row list per scoring point or a single error string. Ping
        /// replaces the list only after the specification has parsed, so an early return leaves the
        /// previous run's list here.
        /// </summary>
        public ArrayList PingInfo
        {
            get { return m_PingInfo; }
        }

        private string m_TestPath = "";
        private float m_GetTotalScore = 0;
        private string m_ShowErr = "";
        private string m_GradingMessage = "";
        private string m_AnsCont = "";
        private ArrayList m_PingInfo = null;

        private bool m_AllGM = false;

        //记录的app
        private Microsoft.Office.Interop.Excel._Application objAppExcel = null;

        /// <summary>
        /// OpenXML document opened by GetOperObjectByType for groups that do not use COM. CloseApp
        /// closes and clears it after each group.
        /// </summary>
        private SpreadsheetDocument excelDocument = null;

        /// <summary>
        /// Message fragments that GetOperObjectByType matches case-insensitively as substrings. On
        /// a hit it kills the spreadsheet process and opens the workbook once more.
        /// </summary>
        private string[] ArrComExceptionKey = new string[] { 
            "远程过程调用失败",
            "HRESULT:0x800706BE",
            "HRESULT:0x800706BF",
            "RPC服务器不可用",
            "COM 组件创建实例失败",
            "HRESULT:0x800706B5",
            "HRESULT:0x800706BA",
            "检索COM类工厂中CLSID为",
            "000209FF-0000-0000-C000-000000000046",
            "{00024500-0000-0000-C000-000000000046}",
        };
        private string[] ArrScoringPointException = new string[] { 
            "库没有注册",
            "TYPE_E_LIBNOTREGISTERED",
            "0x8002801D",
            "没有注册接口",
            "Interface not registered",
            "0x80040155",
        };
        /// <summary>
        /// Fragments, in Chinese and English, of the message raised when another process holds the
        /// file. When one matches, GetOperObjectByType kills the spreadsheet process and retries,
        /// and Ping does not add the file to upadateExtFile.
        /// </summary>
        private string[] ArrUsedByProcessException = new string[] { 
            "另一进程使用",
            "being used by another process",
        };

        /// <summary>
        /// Full paths of files that Ping's group-level catch recorded as unopenable. Later groups
        /// that name the same path skip opening and scoring.
        /// </summary>
        private List<string> upadateExtFile = new List<string>();

        /// <summary>
        /// Returns the total as a float: 0 when the folder is missing; -1 when the specification
        /// cannot be parsed or yields no groups, when any group fails with an unexpected exception,
        /// or when the outer catch fires; otherwise the sum of the scores gained. A failure inside
        /// a single point, or a PingException for a whole group, only loses those marks. The sum is
        /// kept in decimal and converted once at the end.
        /// </summary>
        public float Ping()
        {
            decimal PingRtn = 0;
            //是否有文件组评分发生异常
            bool bGroupErr = false;
            m_ShowErr = "";
            m_GradingMessage = "";
            try
            {
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(PingRtn);
                }
                if (!m_TestPath.EndsWith(@"\")) m_TestPath += @"\";

                string SubjectType = "";
                // ReadXMLAnsCont writes its own explanation to m_ShowErr before returning null, so
                // nothing more is added here. SubjectType is filled from the root element's
                // attribute.
                List<ParseParam.ScorePointGroup> ScorePointGroupLst = ReadXMLAnsCont(m_AnsCont, ref SubjectType);
                if (ScorePointGroupLst == null)
                    return -1F;
                // An empty list comes from a QuestItem root that has no element children.
                if (ScorePointGroupLst.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1F;
                }

                // The sum of top-level weights across every group; each point's share is its
                // weight divided by this. A zero total makes the later division throw, and that
                // exception is reported per point.
                decimal TotalWeight = 0;
                foreach (ParseParam.ScorePointGroup ScorePointGroup in ScorePointGroupLst)
                {
                    foreach (ParseParam.ScorePointDefine scorePointDefine in ScorePointGroup.ScorePointDefineLst)
                    {
                        TotalWeight += GetTotalWeight(scorePointDefine.MarkRule);
                    }
                }

                // Office add-ins are unloaded before any workbook is opened through automation.
                Utils.OfficeAddin.UnloadOfficeAddin(Utils.OfficeType.Excel);

                m_PingInfo = new ArrayList();
                // Group and point counters start at 1 and appear in every ShowErr line, so each
                // message can be matched to the order of groups and points in the specification.
                int ScorePointGroup_Num = 0;
                foreach (ParseParam.ScorePointGroup ScorePointGroup in ScorePointGroupLst)
                {
                    string PingFile = "";
                    ScorePointGroup_Num++;
                    // Detail for this group. The finally block adds it to m_PingInfo whatever
                    // happens in between.
                    ArrayList alScorePointGroup = new ArrayList();
                    alScorePointGroup.Add(ScorePointGroup.FileName);
                    // Only ParseType 1 is labelled Com. 0, 2 or any other value reads the file
                    // through OpenXML in GetOperObjectByType.
                    string txtParseType = ScorePointGroup.ParseType == 1 ? "Com" : "XML";//1为Com解析 2为Xml解析
                    alScorePointGroup.Add(txtParseType);
                    try
                    {
                        // ---------------------------------------------- 判断文件是否有效
                        PingFile = Path.Combine(m_TestPath, ScorePointGroup.FileName);
                        // The file named in the specification is used directly when it exists;
                        // otherwise a renamed copy is searched for below.
                        if (string.IsNullOrEmpty(ScorePointGroup.FileName) || !File.Exists(PingFile))
                        {
                            // Fallback lookup, for example when a candidate renamed the file with
                            // spaces or a doubled extension. This assumes FileName contains a dot;
                            // an empty or dot-less name makes Substring throw, which is reported
                            // as a general group error.
                            int index = ScorePointGroup.FileName.IndexOf(".");
                            // With FileName "Book1.xlsx", index is 5, file is "Book1" and ext is
                            // ".xlsx", so the search pattern is "Book1*.xlsx". IndexOf finds the
                            // first dot, so "a.b.xlsx" gives file "a" and ext ".b.xlsx".
                            string file = ScorePointGroup.FileName.Substring(0, index);
                            string ext = ScorePointGroup.FileName.Substring(index);
                            //考生变对  excel 文件扩展名做变化时
                            DirectoryInfo searchInfo = new DirectoryInfo(m_TestPath);
                            FileInfo[] searchFile = searchInfo.GetFiles(file + "*" + ext);
                            foreach (FileInfo searchF in searchFile)
                            {
                                //两种修改文件名的方式处理
                                if (searchF.Name.Replace(" ", "").Equals(ScorePointGroup.FileName, StringComparison.OrdinalIgnoreCase)
                                    || searchF.Name.Replace(" ", "").Equals(ScorePointGroup.FileName + ext, StringComparison.OrdinalIgnoreCase))
                                {
                                    PingFile = searchF.FullName;
                                    break;
                                }
                            }
                            // After a match, PingFile points at an existing file, so this block
                            // only runs when no candidate matched exactly.
                            if (!File.Exists(PingFile))
                            {
                                // When nothing matched exactly, the first wildcard hit is graded
                                // instead.
                                if (searchFile.Length > 0)
                                {
                                    PingFile = Path.Combine(m_TestPath, searchFile[0].Name);
                                }
                                else throw new Utils.PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", ScorePointGroup.FileName));
                            }
                        }
                        FileInfo fi = new FileInfo(PingFile);
                        double fileLength = fi.Length;
                        // A length below 1 byte means an empty file. The limit is applied after
                        // converting bytes to megabytes, so 100 means 104,857,600 bytes.
                        if (fileLength <= 0.01)
                            throw new Utils.PingException(string.Format("评分目标文件‘{0}’大小为0。", ScorePointGroup.FileName));
                        fileLength = fileLength / 1024 / 1024; //转换为m
                        if (fileLength > 100)
                            throw new Utils.PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", ScorePointGroup.FileName));

                        // A file that already failed to open because of a changed extension or a
                        // cancelled prompt is not opened again for later groups that name the same
                        // file. Such groups add no rows beyond the file name and parse type.
                        if (upadateExtFile.Contains(PingFile))
                            continue;

                        // The returned object is a COM workbook for ParseType 1 and the
                        // SpreadsheetDocument otherwise, and it is passed unchanged to every rule
                        // of this group. GetMarkRule picked each rule's FindParams class from the
                        // same ParseType. Any failure here skips all points and lands in the
                        // group-level catch.
                        object operObject = GetOperObjectByType(PingFile, ScorePointGroup.OfficeType, ScorePointGroup.ParseType, ScorePointGroup.PassWord);

                        // ------------------------------------------------- 识别评分点
                        int ScorePointDefine_Num = 0;
                        foreach (ParseParam.ScorePointDefine scorePointDefine in ScorePointGroup.ScorePointDefineLst)
                        {
                            ScorePointDefine_Num++;
                            // Rule detail for this point. AddPingMarkRule and PingMarkRule fill
                            // it, and it is stored as entry 4 of the point's row.
                            ArrayList alFullScore = new ArrayList();
                            // Both stay 0 when an exception occurs before they are assigned, for
                            // example a zero TotalWeight, so such a point is recorded as 0 of 0.
                            // ReplaceMessage then lists it only when AllGM is set, though its
                            // error still reaches ShowErr.
                            decimal FullScore = 0;
                            decimal GainScore = 0;
                            try
                            {
                                string MS = "";
                                string EM;
                                DalmeNo.ParseParam.MarkRule markRule = scorePointDefine.MarkRule;
                                // With exactly one child, that child is passed to GetScore
                                // directly and no And/Or header goes into the detail list. The
                                // multi-child branches below go through PingMarkRule, which
                                // handles nesting.
                                if (markRule.MarkRuleLst.Count == 1)
                                {
                                    // Scores are normalised so all points together add up to
                                    // m_GetTotalScore. For example, weights 2, 3 and 5 give
                                    // TotalWeight 10; with a total of 20 the weight-3 point is
                                    // worth 3 / 10 * 20 = 6.
                                    FullScore = markRule.MarkRuleLst[0].FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    bool PingRtn1 = GetScore(operObject, PingFile, markRule.MarkRuleLst[0], out MS);
                                    // AddPingMarkRule appends the leaf's six detail entries and
                                    // returns the formatted comparison, which becomes the error
                                    // text when the rule fails.
                                    MS = AddPingMarkRule(MS, PingRtn1, alFullScore);
                                    if (PingRtn1)
                                    {
                                        GainScore = FullScore;
                                        PingRtn += GainScore;
                                    }
                                    else
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", ScorePointGroup_Num, ScorePointDefine_Num, MS);
                                }
                                else if (markRule.LogicOper == 0)//and
                                {
                                    // The "And|n" header is the first entry of the detail list.
                                    // ReplaceMessage recognises it to print how many rules must
                                    // pass and to keep it out of rule numbering.
                                    alFullScore.Add("And|" + markRule.MarkRuleLst.Count.ToString());
                                    bool PingRtn1 = true;
                                    // An And group uses the group's own FullScore attribute, not
                                    // the sum of its children, in line with GetTotalWeight.
                                    FullScore = markRule.FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);

                                    // Children are evaluated in order and evaluation stops at the
                                    // first failure, so later children are neither scored nor
                                    // recorded in the detail. A group with no children passes with
                                    // full marks because PingRtn1 starts true.
                                    foreach (DalmeNo.ParseParam.MarkRule m in markRule.MarkRuleLst)
                                    {
                                        //评分
                                        PingRtn1 = PingMarkRule(operObject, PingFile, m, ref alFullScore, out EM);
                                        if (!PingRtn1)
                                        {
                                            m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", ScorePointGroup_Num, ScorePointDefine_Num, EM);
                                            break;
                                        }
                                    }
                                    // Only an And group whose children all passed earns its share;
                                    // partial success earns nothing.
                                    if (PingRtn1)
                                    {
                                        GainScore = FullScore;
                                        PingRtn += GainScore;
                                    }
                                }
                                else if (markRule.LogicOper == 1)//or
                                {
                                    // The "Or|n" header is consumed by ReplaceMessage in the same
                                    // way as the And header.
                                    alFullScore.Add("Or|" + markRule.MarkRuleLst.Count.ToString());
                                    // For an Or group the point is worth its largest branch,
                                    // matching GetTotalWeight. The score actually gained is the
                                    // weight of the first branch that passes, which can be lower
                                    // than this maximum.
                                    FullScore = -1;
                                    // With no children, the maximum stays at -1, which is the same
                                    // value GetTotalWeight adds for such a group.
                                    foreach (DalmeNo.ParseParam.MarkRule m in markRule.MarkRuleLst)
                                    {
                                        if (m.FullScore > FullScore) FullScore = m.FullScore;
                                    }
                                    FullScore = FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);

                                    bool TempRtn = false;
                                    // Failure texts of every branch tried are concatenated and are
                                    // reported only when no branch passes.
                                    string TmeEM = "";
                                    foreach (DalmeNo.ParseParam.MarkRule m in markRule.MarkRuleLst)
                                    {
                                        bool PingRtn1 = false;
                                        PingRtn1 = PingMarkRule(operObject, PingFile, m, ref alFullScore, out EM);
                                        if (PingRtn1)
                                        {
                                            // For example, branches weighing 4 and 2 with
                                            // TotalWeight 10 and a total of 20 give FullScore 8.
                                            // If only the second branch passes, GainScore is 2 /
                                            // 10 * 20 = 4, and the report marks the point as wrong
                                            // with 4 points.
                                            GainScore = m.FullScore / TotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                            PingRtn += GainScore;
                                            TempRtn = true;
                                            break;
                                        }
                                        else
                                            TmeEM += EM;
                                    }
                                    if (!TempRtn)
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", ScorePointGroup_Num, ScorePointDefine_Num, TmeEM);
                                }
                            }
                            catch (Utils.PingException ex)
                            {
                                // A PingException here, such as a nested group without rules
                                // raised by PingMarkRule, costs only this point. The loop
                                // continues with the next point and PingRtn is not set to -1.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", ScorePointGroup_Num, ScorePointDefine_Num, ex.Message);
                            }
                            catch (Exception ex)
                            {
                                // Any other exception is handled the same way: it is reported for
                                // this point only, and the group goes on.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}。\r\n", ScorePointGroup_Num, ScorePointDefine_Num, ex.Message);
                            }
                            finally
                            {
                                // Runs even after an exception, so each point adds exactly one
                                // row. This keeps row positions in the group list aligned with
                                // ScorePointDefine_Num, which ReplaceMessage uses for numbering.
                                ArrayList tmeAL = new ArrayList();
                                tmeAL.Add(scorePointDefine.WepName);
                                tmeAL.Add(FullScore);
                                tmeAL.Add(GainScore);
                                tmeAL.Add(scorePointDefine.ScorePointDesc);
                                tmeAL.Add(alFullScore);
                                alScorePointGroup.Add(tmeAL);
                            }
                        }
                        // Only COM parsing leaves an open workbook; it is closed without saving so
                        // the candidate's file is left unchanged.
                        if (ScorePointGroup.ParseType == 1)
                        {
                            // Closing failures are ignored; CloseApp in the finally block below
                            // still quits the application.
                            try
                            {
                                object obj = Type.Missing;
                                Microsoft.Office.Interop.Excel._Workbook excelWorkbook = operObject as Microsoft.Office.Interop.Excel._Workbook;

                                if (excelWorkbook != null)
                                {
                                    excelWorkbook.Close(false, obj, obj);
                                    excelWorkbook = null;
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    catch (Utils.PingException ex)
                    {
                        // Expected group failures, such as a missing, empty or oversized file, end
                        // up here. The group scores nothing, but the overall result is not set to
                        // -1.
                        m_ShowErr += string.Format("第 {0} 组，{1}\r\n", ScorePointGroup_Num, ex.Message);
                        // The message is placed right after the two header entries, where
                        // ReplaceMessage prints it as the group's error line.
                        alScorePointGroup.Add(ex.Message);//记录错误信息
                    }
                    catch (Exception ex)
                    {
                        // Unexpected group failures are classified by their message text. The
                        // result adds a hint to ShowErr and decides whether the file goes into
                        // upadateExtFile.
                        string strErrMesg = "";
                        if (ex.Message.Contains("Invalid Hyperlink"))
                            strErrMesg = string.Format("，文件'{0}'打开时发生异常，详细信息如下：{1}", PingFile, ex.Message);
                        else if (ex.Message.Contains("命令失败"))
                        {
                            strErrMesg = string.Format("，命令失败（文件占用弹出提示框取消打开、或者其它提示后用户未操作）导致文件 {0} 打开异常", PingFile);
                            // Recording the path stops later groups from opening the same file
                            // again.
                            upadateExtFile.Add(PingFile);
                        }
                        else if (ex.Message.Contains("扩展名") || ex.Message.ToLower().Contains("file extension"))
                        {
                            strErrMesg = string.Format("，考生手动修改扩展名导致文件 {0} 打开异常", PingFile);
                            upadateExtFile.Add(PingFile);
                        }
                        else if (!IsExistsExceptionMsg(ex.Message, ArrUsedByProcessException))
                        {
                            strErrMesg = string.Format("，考生手动修改扩展名导致文件 {0} 打开异常", PingFile);
                            upadateExtFile.Add(PingFile);
                        }
                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常{1}，详细信息如下：{2}。\r\n", ScorePointGroup_Num, strErrMesg, ex.Message);
                        // OfficeType 2 and every other value get different installation hints,
                        // stored as the group's report line.
                        if (ScorePointGroup.OfficeType == 2) { alScorePointGroup.Add("评分程序发生异常，请卸载所有的MS OFFICE版本，重新安装MS OFFICE 2016中文专业版。"); }
                        else { alScorePointGroup.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。"); }
                        // Any unexpected group-level failure makes the whole result -1, even if
                        // earlier or later points scored.
                        PingRtn = -1;
                        bGroupErr = true;
                    }
                    finally
                    {
                        // The group's report entry is always recorded and the application always
                        // closed, so each group starts with a fresh Excel or WPS instance.
                        m_PingInfo.Add(alScorePointGroup);
                        // The group's OfficeType selects which process name CloseApp kills.
                        CloseApp(ScorePointGroup.OfficeType);
                    }
                }
                // Later groups keep adding to PingRtn after it was set to -1, so the flag resets
                // it here. For example, -1 followed by a later point worth 6 would otherwise
                // return 5.
                if (bGroupErr)
                {
                    PingRtn = -1;
                }

                // The report covers every group, including those that failed, and depends on the
                // row layout built above.
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM);
            }
            catch (Exception ex)
            {
                // Reached by exceptions outside the per-group handling, such as those from
                // unloading add-ins or building the report; the result is then -1.
                m_ShowErr += "评分程序发生异常，详细信息如下：" + ex.Message;
                PingRtn = -1;
            }
            return Convert.ToSingle(PingRtn);
        }

        /// <summary>
        /// 计算权重
        /// </summary>
        /// <param name="markRule"></param>
        /// <returns></returns>
        private decimal GetTotalWeight(DalmeNo.ParseParam.MarkRule markRule)
        {
            // Returns a point's weight the same way Ping computes its FullScore: a single child's
            // FullScore, an And group's own FullScore, or the largest child FullScore of an Or
            // group. For example, an Or group with children 3 and 5 weighs 5. Nested groups below
            // the top level add nothing of their own.
            decimal TotalWeight = 0;
            if (markRule.MarkRuleLst.Count == 1)
            {
                TotalWeight += markRule.MarkRuleLst[0].FullScore;
            }
            else if (markRule.LogicOper == 0)//and
            {
                TotalWeight += markRule.FullScore;
            }
            else if (markRule.LogicOper == 1)//or
            {
                decimal max = -1;
                foreach (DalmeNo.ParseParam.MarkRule m in markRule.MarkRuleLst)
                {
                    if (m.FullScore > max) max = m.FullScore;
                }
                TotalWeight += max;
            }
            return TotalWeight;
        }

        /// <summary>
        /// 评分
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="markRule"></param>
        private bool PingMarkRule(object obj, string PingFile, DalmeNo.ParseParam.MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            // Evaluates one rule node for the multi-child branches of Ping, recursing into nested
            // groups. It returns whether the node passed, appends report detail to MsgInfo, and
            // gives the failure text back through ErrorInfo.
            string ScoreMsg = "";
            string ErrorMsg = "";
            ErrorInfo = "";

            // IsSingleSr is true unless the XML sets NotLeaf="1". A leaf is scored directly;
            // otherwise its children are combined with And or Or.
            if (!markRule.IsSingleSr)
            {
                int lo = markRule.LogicOper;
                List<DalmeNo.ParseParam.MarkRule> lst = markRule.MarkRuleLst;
                // Ping catches this PingException and reports it for the current point only.
                if (lst == null || lst.Count == 0)
                {
                    throw new Utils.PingException("没有定义评分规则");
                }
                // A nested group with one child is scored directly, without a header sublist. On
                // failure, control falls through to the return false after this block.
                if (lst.Count == 1)
                {
                    bool result = GetScore(obj, PingFile, lst[0], out ScoreMsg);
                    ScoreMsg = AddPingMarkRule(ScoreMsg, result, MsgInfo);
                    if (result) return true; else ErrorInfo += ScoreMsg;
                }
                else
                {
                    if (lo == 0)//and
                    {
                        // Each nested group gets its own list, so ReplaceMessage can indent it and
                        // number its rules separately.
                        ArrayList alMarkRuleGroup = new ArrayList();
                        alMarkRuleGroup.Add("And|" + markRule.MarkRuleLst.Count.ToString());
                        bool result = true;
                        foreach (DalmeNo.ParseParam.MarkRule m in lst)
                        {
                            // Nested groups record their detail in their own sub-list, headed
                            // "And|n" or "Or|n", which ReplaceMessage renders one indentation
                            // level deeper.
                            result = PingMarkRule(obj, PingFile, m, ref alMarkRuleGroup, out ErrorMsg);
                            if (!result) { ErrorInfo += ErrorMsg; break; }
                        }
                        // The sublist is added even on failure, so the report shows the children
                        // evaluated up to and including the one that failed.
                        MsgInfo.Add(alMarkRuleGroup);
                        return result;
                    }
                    else if (lo == 1)//or
                    {
                        ArrayList alMarkRuleGroup = new ArrayList();
                        alMarkRuleGroup.Add("Or|" + markRule.MarkRuleLst.Count.ToString());
                        bool result = false;
                        // Children are tried in order until one passes. The detail list keeps
                        // every child tried, and the failure texts of earlier branches are dropped
                        // once a later branch passes.
                        foreach (DalmeNo.ParseParam.MarkRule m in lst)
                        {
                            result = PingMarkRule(obj, PingFile, m, ref alMarkRuleGroup, out ErrorMsg);
                            if (!result) ErrorInfo += ErrorMsg; else break;
                        }
                        //释放这里的错误信息
                        if (result) ErrorInfo = "";
                        
                        MsgInfo.Add(alMarkRuleGroup);
                        return result;
                    }
                }
                // Reached only when a multi-rule group's operator is neither 0 nor 1;
                // GetMarkRuleGroup only produces 0 or 1.
                return false;
            }
            else
            {
                // A leaf is scored by GetScore, and its six detail entries go straight into the
                // caller's list.
                bool result = GetScore(obj, PingFile, markRule, out ScoreMsg);
                ScoreMsg = AddPingMarkRule(ScoreMsg, result, MsgInfo);
                if (result) return true;
                else
                {
                    ErrorInfo += ScoreMsg;
                    return false;
                }
            }
        }

        /// <summary>
        /// 得到分数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="markRule"></param>
        /// <returns></returns>
        private bool GetScore(object obj, string PingFile, DalmeNo.ParseParam.MarkRule markRule, out string ScoreMsg)
        {
            // Reads the candidate's value for this rule and compares it with the standard answer.
            // It returns the verdict, and through ScoreMsg an "@#$"-separated record that
            // AddPingMarkRule splits into report entries.
            ScoreMsg = "";
            //获取学生答案
            DalmeNo.ParseParam.KsAnswerOfString ksAnswer = markRule.FindParams.GetKsAnswer(obj, PingFile);
            string msg = "";
            bool result = false;
            // The comparison runs only if reading the candidate's answer succeeded; otherwise the
            // rule fails.
            if (string.IsNullOrEmpty(ksAnswer.ErrInfo))
            {
                // A list result is compared element-wise against the standard answer; otherwise
                // the single text value is compared.
                if (ksAnswer.LstResult == null)
                    result = DalmeNo.Utils.StringUtils.IsEqualStdAnswer(markRule.OperatorParam, ksAnswer.KsAnswerTxt, markRule.StdAnswer, ref msg);
                else result = DalmeNo.Utils.StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, ksAnswer.LstResult, markRule.StdAnswer, ref msg);
            }

            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;//计算式
            // "@#$" separates the segments that AddPingMarkRule splits again. It must not appear
            // in the descriptions, answers or messages, or the segment count changes and no detail
            // is recorded.
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();//*标准答案
            // The "Err" prefix is what AddPingMarkRule and ReplaceMessage test for and strip with
            // Substring(3).
            if (!string.IsNullOrEmpty(ksAnswer.ErrInfo))
                ScoreMsg += "@#$Err" + ksAnswer.ErrInfo;//返回错误信息
            else
            {
                ScoreMsg += "@#$" + ksAnswer.GetKsAnswerInfo();//*考试答案
                ScoreMsg += "@#$" + DalmeNo.Utils.StringUtils.GetOperDesc(markRule.OperatorParam.OperType);//*对比操作符
                ScoreMsg += "@#$" + msg;//*对比结果
            }
            return result;
        }

        /// <summary>
        /// 解析标准答案
        /// </summary>
        /// <returns></returns>
        private List<ParseParam.ScorePointGroup> ReadXMLAnsCont(string strAnsCont, ref string SubjectType)
        {
            // The specification arrives without an XML declaration, so a UTF-8 declaration is
            // prepended. If LoadXml rejects the text, it is retried by loading UTF-8 bytes through
            // a stream.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;

            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver prevents external DTDs or entities from being fetched while parsing.
            xmlDoc.XmlResolver = null;
            XmlNode node = null;
            try
            {
                try
                {
                    xmlDoc.LoadXml(strAnsCont);
                }
                catch
                {
                    // The retry parses the same text from its UTF-8 bytes, so the prepended
                    // declaration matches the stream's encoding.
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        xmlDoc.Load(ms);
                    }
                }

                // The root must be QuestItem; otherwise the cast or node access throws and this
                // returns null with a generic message.
                node = xmlDoc.SelectSingleNode("/QuestItem");
                // SubjectType receives the attribute's text, which is an empty string when the
                // attribute is absent.
                SubjectType = ((XmlElement)node).GetAttribute("SubjectType");
                List<ParseParam.ScorePointGroup> ScorePointGroupLst = new List<ParseParam.ScorePointGroup>();
                //脚本多个 节点

                XmlNodeList ScorePointGroupNodeLst = node.ChildNodes;
                // Every element child of QuestItem is taken as a file group, whatever its name.
                // Text, whitespace and comment nodes are skipped because the cast to XmlElement
                // yields null for them.
                foreach (XmlNode childNode in ScorePointGroupNodeLst)
                {
                    XmlElement element = childNode as XmlElement;
                    if (element != null)
                    {
                        // Missing attributes read as empty strings. An empty FileName is accepted
                        // here and only fails when Ping looks for the file.
                        string FileName = element.GetAttribute("FileName");
                        // A non-numeric ParseType or OfficeType makes Convert.ToInt32 below throw,
                        // and the general catch reports that as a parse failure.
                        string strParseType = element.GetAttribute("ParseType");
                        string strOfficeType = element.GetAttribute("OfficeType");
                        // ParseType defaults to 0, which behaves as OpenXML parsing because only 1
                        // selects COM. OfficeType defaults to 2; 5 selects WPS elsewhere in this
                        // class.
                        int ParseType = string.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType);
                        int OfficeType = string.IsNullOrEmpty(strOfficeType) ? 2 : Convert.ToInt32(strOfficeType);
                        ParseParam.ScorePointGroup ScorePointGroup = new ParseParam.ScorePointGroup();
                        ScorePointGroup.FileName = FileName;
                        ScorePointGroup.ParseType = ParseType;
                        ScorePointGroup.OfficeType = OfficeType;
                        // PassWord is only used when the workbook is opened through COM, where it
                        // is passed to Workbooks.Open.
                        ScorePointGroup.PassWord = element.GetAttribute("PassWord");
                        XmlNodeList ScorePointDefineNodeLst = element.ChildNodes;
                        List<ParseParam.ScorePointDefine> ScorePointDefineLst = new List<ParseParam.ScorePointDefine>();
                        // Each element child of a group is one scoring point, in document order.
                        // That order gives the point numbers used in messages and in the report.
                        foreach (XmlNode childSNode in ScorePointDefineNodeLst)
                        {
                            XmlElement childSElement = childSNode as XmlElement;
                            if (childSElement != null)
                            {
                                string strIsSingleMarkRule = childSElement.GetAttribute("IsSingleMarkRule");
                                int IsSingleMarkRule = string.IsNullOrEmpty(strIsSingleMarkRule) ? 0 : Convert.ToInt32(strIsSingleMarkRule);
                                string WepName = childSElement.GetAttribute("WepName");
                                string WepType = childSElement.GetAttribute("WepType");

                                //限制简答题的试题类型
                                if (!"ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Border".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"FormatCondition".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"WorksheetTab".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"ParaFont".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Subtotal".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Table".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"PivotTable".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"ParaTitleFind".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Workbook".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Sheet".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Custom".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    )
                                    throw new Utils.PingException("暂不支持题型'" + WepType + "'的解析");

                                ParseParam.ScorePointDefine ScorePointDefine = new ParseParam.ScorePointDefine();
                                ScorePointDefine.IsSingleMarkRule = IsSingleMarkRule;
                                ScorePointDefine.WepName = WepName;
                                ScorePointDefine.WepType = WepType;

                                DalmeNo.ParseParam.MarkRule markRule = null;
                                // Child elements are matched by their lower-cased name. If there
                                // are several MarkRuleGroup children, the last one wins;
                                // ScorePointDesc is stored as entry 3 of the point's report row.
                                foreach (XmlNode childMNode in childSElement.ChildNodes)
                                {
                                    XmlElement childMElement = childMNode as XmlElement;
                                    if (childMElement != null)
                                    {
                                        if (childMElement.Name.ToLower() == "markrulegroup")
                                        {
                                            markRule = GetMarkRuleGroup(childMElement, WepType, ParseType);
                                        }
                                        if (childMElement.Name.ToLower() == "scorepointdesc")
                                        {
                                            ScorePointDefine.ScorePointDesc = childMElement.InnerText;
                                        }
                                    }
                                }
                                // Every scoring point needs a MarkRuleGroup child, otherwise the
                                // specification is rejected.
                                if (markRule == null)
                                    throw new Utils.PingException("解析评分规则对象为空");
                                ScorePointDefine.MarkRule = markRule;
                                ScorePointDefineLst.Add(ScorePointDefine);
                            }
                        }
                        ScorePointGroup.ScorePointDefineLst = ScorePointDefineLst;
                        ScorePointGroupLst.Add(ScorePointGroup);
                    }
                }
                return ScorePointGroupLst;
            }
            catch (Utils.PingException ex1)
            {
                m_ShowErr += ex1.Message;
                return null;
            }
            catch (Exception)
            {
                m_ShowErr += "约定解析失败。";
                return null;
            }
        }

        /// <summary>
        /// Builds a rule tree from a MarkRuleGroup element. MarkRule children become leaves through
        /// GetMarkRule and nested MarkRuleGroup children recurse, both kept in document order;
        /// other elements are ignored. This method sets no FindParams, OperatorParam or StdAnswer
        /// on the group node itself.
        /// </summary>
        private DalmeNo.ParseParam.MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType)
        {
            DalmeNo.ParseParam.MarkRule markRule = new DalmeNo.ParseParam.MarkRule();
            // Any LogicOper other than "And", including a missing one, is treated as Or (1).
            markRule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            // A missing FullScore makes Convert.ToDecimal throw, which rejects the whole
            // specification.
            markRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // A nested group needs NotLeaf="1": without it, PingMarkRule treats the group as a
            // leaf and hands it to GetScore. Ping handles top-level groups without looking at this
            // flag.
            markRule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));
            List<DalmeNo.ParseParam.MarkRule> MarkRuleLst = new List<DalmeNo.ParseParam.MarkRule>();
            XmlNodeList nodeLst = xmlElement.ChildNodes;
            foreach (XmlNode childNode in nodeLst )
            {
                XmlElement element = childNode as XmlElement;
                if (element != null)
                {
                    if (element.Name.ToLower() == "markrule")
                    {
                        // WepType and ParseType are passed down so that every leaf builds the
                        // reader that matches the point's type and the group's parse mode.
                        MarkRuleLst.Add(GetMarkRule(element, WepType, ParseType));
                    }
                    if (element.Name.ToLower() == "markrulegroup")
                    {
                        MarkRuleLst.Add(GetMarkRuleGroup(element, WepType, ParseType));
                    }
                }
            }
            markRule.MarkRuleLst = MarkRuleLst;
            return markRule;
        }

        /// <summary>
        /// Builds one leaf rule: a required FullScore weight, then, by child element name, a
        /// FindParams reader, an OperatorParam comparison setting and a StdAnswer. The FindParams
        /// class depends on WepType and ParseType. Types with only a COM reader throw PingException
        /// unless ParseType is 1, and Subtotal throws when it is 1; children with other names are
        /// ignored.
        /// </summary>
        private DalmeNo.ParseParam.MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType)
        {
            DalmeNo.ParseParam.MarkRule markRule = new DalmeNo.ParseParam.MarkRule();
            markRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            //获取节点
            XmlNodeList xmlNodeList = xmlElement.ChildNodes;
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                XmlElement element = xmlNode as XmlElement;
                if (element != null)
                {
                    // Names are compared case-insensitively. If the same child appears twice, the
                    // later one replaces the earlier.
                    if (xmlNode.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                    {
                        // ReadXMLAnsCont has already restricted WepType to the supported names, so
                        // one of the branches below applies, and it compares names
                        // case-insensitively as that check does.
                        if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //段落查找
                        {
                            // The OpenXML reader is created first and replaced when ParseType is
                            // 1; both readers share the abstract parameter type, so the
                            // assignments below serve either one.
                            ParseParam.AbstractExcelParseParamOfParaFind findParaFind = new OpenXML.ExcelParseParamOfParaFindXml();
                            // For types that support both modes, the OpenXML reader is the default
                            // and ParseType 1 switches to COM. Types that only have one
                            // implementation reject the other mode during parsing.
                            if (ParseType == 1)
                            {
                                findParaFind = new Com.ExcelParseParamOfParaFindCom();
                            }
                            findParaFind.SheetName = element.GetAttribute("SheetName");
                            // A missing SheetNameAlias defaults to 1; a value that is present is
                            // converted by SetFindParam.
                            findParaFind.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            findParaFind.Row = element.GetAttribute("Row");
                            findParaFind.Range = element.GetAttribute("Range");
                            findParaFind.FindParams = element.GetAttribute("FindParams");
                            // The attribute is read under the name FindReault exactly as written,
                            // so the specification must use that spelling.
                            findParaFind.FindResult = element.GetAttribute("FindReault");
                            findParaFind.FindContent = element.GetAttribute("Find");
                            // An absent FindTableIndex means 0; a non-numeric one throws and
                            // rejects the specification.
                            findParaFind.SheetIndex = (element.GetAttribute("FindTableIndex") == "") ? 0 : Convert.ToInt32(element.GetAttribute("FindTableIndex"));
                            findParaFind.BorderType = (ParseParam.BorderEnu)Utils.ScoringConst.SetFindParam(element.GetAttribute("BorderType"));
                            findParaFind.FormatString = element.GetAttribute("FormatString");
                            findParaFind.Define1 = element.GetAttribute("Define1");
                            findParaFind.Define2 = element.GetAttribute("Define2");
                            findParaFind.Define3 = element.GetAttribute("Define3");
                            findParaFind.Define4 = element.GetAttribute("Define4");
                            findParaFind.Define5 = element.GetAttribute("Define5");
                            findParaFind.Define6 = element.GetAttribute("Define6");
                            findParaFind.Define7 = element.GetAttribute("Define7");
                            findParaFind.Define8 = element.GetAttribute("Define8");
                            findParaFind.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = findParaFind;
                        }
                        else if ("Border".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //表格边框
                        {
                            if (ParseType != 1)
                            {
                                throw new Utils.PingException("[Border]不存在OpenXML解析方式");
                            }
                            ParseParam.AbstractExcelParseParamOfBorder findParaFind = new Com.ExcelParseParamOfBorderCom();
                            findParaFind.SheetName = element.GetAttribute("SheetName");
                            findParaFind.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            findParaFind.Row = element.GetAttribute("Row");
                            findParaFind.Range = element.GetAttribute("Range");
                            findParaFind.BorderType = (ParseParam.BorderEnu)Utils.ScoringConst.SetFindParam(element.GetAttribute("BorderType"));
                            findParaFind.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = findParaFind;
                        }
                        else if ("FormatCondition".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //单元格查找
                        {
                            ParseParam.AbstractExcelParseParamOfFormatCondition findParaFind = new OpenXML.ExcelParseParamOfFormatConditionXml();
                            if (ParseType == 1)
                            {
                                findParaFind = new Com.ExcelParseParamOfFormatConditionCom();
                            }
                            findParaFind.SheetName = element.GetAttribute("SheetName");
                            findParaFind.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            findParaFind.Row = element.GetAttribute("Row");
                            findParaFind.Range = element.GetAttribute("Range");
                            // Find_FormatConditionsIndex defaults to 0 when the attribute is
                            // absent.
                            findParaFind.Find_FormatConditionsIndex = Convert.ToInt32(element.GetAttribute("Find_FormatConditionsIndex") == "" ? "0" : element.GetAttribute("Find_FormatConditionsIndex"));
                            findParaFind.BorderType = (ParseParam.BorderEnu)Utils.ScoringConst.SetFindParam(element.GetAttribute("BorderType")); //边框设置
                            findParaFind.Define1 = element.GetAttribute("Define1"); //阴影
                            findParaFind.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = findParaFind;
                        }
                        else if ("WorksheetTab".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //工作表属性
                        {
                            if (ParseType != 1)
                            {
                                throw new Utils.PingException("[WorksheetTab]不存在OpenXML解析方式");
                            }
                            ParseParam.AbstractExcelParseParamOfWorkSheetTab abs = new Com.ExcelParseParamOfWorkSheetTabCom();
                            abs.SheetName = element.GetAttribute("SheetName");
                            abs.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            abs.SheetNum = Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNum"));
                            abs.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = abs;
                        }
                        else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //图表
                        {
                            ParseParam.AbstractExcelParseParamOfCharts chartsParam = new OpenXML.ExcelParseParamOfChartsXml();
                            if (ParseType == 1)
                            {
                                chartsParam = new Com.ExcelParseParamOfChartsCom();
                            }
                            chartsParam.SheetName = element.GetAttribute("SheetName");
                            // FndChartIndex has no default here; it takes whatever SetFindParam
                            // returns.
                            chartsParam.FndChartIndex = Utils.ScoringConst.SetFindParam(element.GetAttribute("FndChartIndex"));
                            // A result of zero or below for the series index or the point count
                            // becomes 1. SetFindParam is called twice on the same attribute, once
                            // for the test and once for the value.
                            chartsParam.Find_SeriesIndex = Utils.ScoringConst.SetFindParam(element.GetAttribute("Find_SeriesIndex")) <= 0 ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("Find_SeriesIndex"));
                            chartsParam.Find_SeriesPoints = Utils.ScoringConst.SetFindParam(element.GetAttribute("Find_SeriesPoints")) <= 0 ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("Find_SeriesPoints"));
                            chartsParam.Find_SeriesPointsFormat = element.GetAttribute("PointsFormat");
                            chartsParam.SeriesName = element.GetAttribute("SeriesName");
                            chartsParam.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            chartsParam.SortIndexNum = string.IsNullOrEmpty(element.GetAttribute("SortIndexNum")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SortIndexNum"));
                            chartsParam.Define1 = element.GetAttribute("Define1");  //指定颜色
                            chartsParam.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = chartsParam;
                        }
                        else if ("ParaFont".Equals(WepType, StringComparison.OrdinalIgnoreCase))  //单元格格式（字体）
                        {
                            ParseParam.AbstractExcelParamOfParaFont findParaFont = new OpenXML.ExcelParseParamOfParaFontXml();
                            if (ParseType == 1)
                            {
                                findParaFont = new Com.ExcelParseParamOfParaFontCom();
                            }
                            findParaFont.SheetName = element.GetAttribute("SheetName");
                            findParaFont.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            findParaFont.Row = element.GetAttribute("Row");
                            findParaFont.Col = element.GetAttribute("Col");
                            // Unlike the other types, SortIndexNum here goes through
                            // StringUtils.SetFindParam and gets no default of 1.
                            findParaFont.SortIndexNum = DalmeNo.Utils.StringUtils.SetFindParam(element.GetAttribute("SortIndexNum"));
                            findParaFont.Define1 = element.GetAttribute("Define1");
                            findParaFont.Define2 = element.GetAttribute("Define2");
                            findParaFont.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = findParaFont;
                        }
                        else if ("Subtotal".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //分类汇总
                        {
                            // Subtotal has only an OpenXML reader, the reverse of the COM-only
                            // types.
                            if (ParseType == 1)
                            {
                                throw new Utils.PingException("[Subtotal]不存在Com解析方式");
                            }
                            ParseParam.AbstractExcelParamOfSubtotal abs = new OpenXML.ExcelParseParamOfSubtotalXml();
                            abs.SheetName = element.GetAttribute("SheetName");
                            abs.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            abs.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = abs;
                        }
                        else if ("Table".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //表格
                        {
                            if (ParseType != 1) { throw new Utils.PingException("[Table]不存在OpenXML解析方式"); }
                            ParseParam.AbstractExcelParamOfTable abs = new Com.ExcelParseParamOfTableCom();
                            abs.SheetName = element.GetAttribute("SheetName");
                            abs.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            // FindTableIndex feeds FndTableIndex with the same default of 0 and
                            // the same conversion as for ParaFind.
                            abs.FndTableIndex = (element.GetAttribute("FindTableIndex") == "") ? 0 : Convert.ToInt32(element.GetAttribute("FindTableIndex"));
                            abs.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = abs;
                        }
                        else if ("PivotTable".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //数据透视表
                        {
                            if (ParseType != 1) { throw new Utils.PingException("[PivotTable]不存在OpenXML解析方式"); }
                            ParseParam.AbstractExcelParamOfPivotTable abs = new Com.ExcelParseParamOfPivotTableCom();
                            abs.SheetName = element.GetAttribute("SheetName");
                            abs.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            abs.ExcelFieldName = element.GetAttribute("ExcelFieldName");
                            // FilterIndexNum has no default, while PivotTablesNum defaults to 1
                            // when absent.
                            abs.FilterIndexNum = Utils.ScoringConst.SetFindParam(element.GetAttribute("FilterIndexNum"));
                            abs.PivotTablesNum = string.IsNullOrEmpty(element.GetAttribute("PivotTablesNum")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("PivotTablesNum"));
                            abs.ExcelFieldType = element.GetAttribute("ExcelFieldType");
                            abs.SourceName = element.GetAttribute("SourceName");
                            abs.Range = element.GetAttribute("Range");
                            // Cell is read from the Row attribute.
                            abs.Cell = element.GetAttribute("Row");
                            abs.Find = element.GetAttribute("Find");
                            abs.Define1 = element.GetAttribute("Define1"); //筛选类型
                            abs.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = abs;
                        }
                        else if ("ParaTitleFind".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //段落项目符号和编号-自动编号-独立段落
                        {
                            if (ParseType != 1) { throw new Utils.PingException("[ParaTitleFind]不存在OpenXML解析方式"); }
                            ParseParam.AbstractExcelParamOfParaTitleFind findOne = new Com.ExcelParseParamOfParaTitleFindCom();
                            findOne.SheetName = element.GetAttribute("SheetName");
                            findOne.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            findOne.Row = element.GetAttribute("Row");
                            findOne.Range = element.GetAttribute("Range");
                            findOne.Find = element.GetAttribute("Find");
                            findOne.FindNum = Utils.ScoringConst.SetFindParam(element.GetAttribute("FindNum"));
                            findOne.FindResult = element.GetAttribute("FindResult");
                            findOne.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = findOne;
                        }
                        else if ("Workbook".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //工作簿
                        {
                            ParseParam.AbstractExcelParseParamOfWorkbook findParam = new OpenXML.ExcelParseParamOfWorkbookXml();
                            if (ParseType == 1)
                            {
                                findParam = new Com.ExcelParseParamOfWorkbookCom();
                            }
                            // Workbook readers take no sheet name, only Find and the alias.
                            findParam.Find = element.GetAttribute("Find");
                            findParam.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            findParam.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = findParam;
                        }
                        else if ("Sheet".Equals(WepType, StringComparison.OrdinalIgnoreCase)) //Sheet查找
                        {
                            if (ParseType != 1)
                            {
                                throw new Utils.PingException("[Sheet]不存在OpenXML解析方式");
                            }
                            ParseParam.AbstractExcelParseParamOfWorkOrChartSheetTab abs = new Com.ExcelParseParamOfWorkOrChartSheetTabCom();
                            abs.SheetName = element.GetAttribute("SheetName");
                            abs.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            abs.SheetNum = Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNum"));
                            abs.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = abs;
                        }
                        else if ("PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            //页眉
                            if (ParseType != 1)
                            {
                                throw new Utils.PingException("[PageSetup]不存在OpenXML解析方式");
                            }
                            ParseParam.AbstractExcelParamOfPageSetup paraHeader = new Com.ExcelParseParamOfPageSetupCom();
                            paraHeader.SheetName = element.GetAttribute("SheetName");
                            paraHeader.SheetNameAlias = string.IsNullOrEmpty(element.GetAttribute("SheetNameAlias")) ?
                                1 : Utils.ScoringConst.SetFindParam(element.GetAttribute("SheetNameAlias"));
                            // Define1 is kept as "H" or "V" literally, defaults to "0", and is
                            // otherwise converted through SetFindParam and stored as text.
                            paraHeader.Define1 = string.IsNullOrEmpty(element.GetAttribute("Define1")) ? "0" :
                                ("H".Equals(element.GetAttribute("Define1"), StringComparison.OrdinalIgnoreCase)
                                    || "V".Equals(element.GetAttribute("Define1"), StringComparison.OrdinalIgnoreCase))
                                ? element.GetAttribute("Define1") : Utils.ScoringConst.SetFindParam(element.GetAttribute("Define1")).ToString();//水平垂直居中
                            paraHeader.Define2 = element.GetAttribute("Define2");//页眉页脚要求
                            paraHeader.OpvbKey = DalmeNo.ParseParam.OfficePropValueBase.SetStdAnswer(element);
                            markRule.FindParams = paraHeader;

                        }
                        else if ("Custom".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            if (ParseType != 1)
                            {
                                throw new Utils.PingException("[Custom]不存在OpenXML解析方式");
                            }
                            // The whole FindParams element is kept, so ExcelParseParamOfCustom can
                            // read its own attributes from it.
                            Com.ExcelParseParamOfCustom custom = new Com.ExcelParseParamOfCustom();
                            custom.xeFindParams = element;
                            markRule.FindParams = custom;
                        }
                    }
                    else if (xmlNode.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                    {
                        // Each flag is true only when its attribute is exactly "1"; an absent
                        // attribute or any other value gives false.
                        markRule.OperatorParam = new DalmeNo.ParseParam.OperatorParam();
                        markRule.OperatorParam.CaseSensitive = "1".Equals(element.GetAttribute("CaseSensitive"));
                        markRule.OperatorParam.IgnoreAllBlanks = "1".Equals(element.GetAttribute("IgnoreAllBlanks"));
                        markRule.OperatorParam.IgnoreAllLineBreak = "1".Equals(element.GetAttribute("IgnoreAllLineBreak"));
                        markRule.OperatorParam.IgnorePunctuations = "1".Equals(element.GetAttribute("IgnorePunctuations"));
                        markRule.OperatorParam.IgnoreQuotesCase = "1".Equals(element.GetAttribute("IgnoreQuotesCase"));
                        markRule.OperatorParam.IgnorePuncStrings = element.GetAttribute("IgnorePuncStrings");
                        markRule.OperatorParam.IgnorePuncWordStrings = element.GetAttribute("IgnorePuncWordStrings");
                        // ValueType and the operator in the inner text are required integers; a
                        // missing or non-numeric value rejects the specification.
                        markRule.OperatorParam.ValueType = Convert.ToInt32(element.GetAttribute("ValueType"));
                        // IsTrueOrFalseToInt defaults to 0 when the attribute is absent.
                        markRule.OperatorParam.IsTrueOrFalseToInt =
                            element.GetAttribute("IsTrueOrFalseToInt") == "" ?
                            0 : Convert.ToInt32(element.GetAttribute("IsTrueOrFalseToInt"));
                        markRule.OperatorParam.OperType = Convert.ToInt32(element.InnerText);
                    }
                    else if (xmlNode.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        // Value children are collected in document order. When several ValueDesc
                        // children exist, the last one sets the description.
                        markRule.StdAnswer = new DalmeNo.ParseParam.StdAnswer();
                        List<string> strValues = new List<string>();
                        foreach (XmlNode childSNode in element.ChildNodes)
                        {
                            XmlElement childSElement = childSNode as XmlElement;
                            if (childSElement != null)
                            {
                                if (childSNode.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                {
                                    strValues.Add(childSNode.InnerText);
                                }
                                else if (childSNode.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                {
                                    markRule.StdAnswer.StdAnswerValueDesc = childSNode.InnerText;
                                }
                            }
                        }
                        // One Value element gives a plain-text answer (AnsType 0); several give a
                        // list answer (AnsType 1).
                        if (strValues.Count == 0)
                        {
                            throw new Utils.PingException("未定义标准作答");
                        }
                        else if (strValues.Count == 1)
                        {
                            markRule.StdAnswer.AnsType = 0;
                            markRule.StdAnswer.StdAnswerText = strValues[0];
                        }
                        else//逻辑
                        {
                            markRule.StdAnswer.AnsType = 1;
                            markRule.StdAnswer.StdAnswerLst = strValues;
                        }
                    }
                }
            }
            return markRule;
        }

        /// <summary>
        /// Releases whatever the group opened. If a COM application exists, it is quit and the
        /// matching process killed; then the OpenXML document is closed. Exceptions are ignored, so
        /// the call from Ping's finally block cannot fail.
        /// </summary>
        private void CloseApp(int officeType)
        {
            try
            {
                if (objAppExcel != null)
                {
                    // The process is killed even if Quit fails, so a hung instance does not
                    // survive into the next group. WPS runs as ET, Excel as EXCEL.
                    try
                    {
                        objAppExcel.Quit();
                        objAppExcel = null;
                    }
                    finally
                    {
                        KillProcess(officeType == 5 ? "ET" : "EXCEL");
                    }
                }
                if (excelDocument != null)
                {
                    // Both resources are checked on their own because, depending on the group's
                    // ParseType, either one may be set.
                    excelDocument.Close();
                    excelDocument = null;
                }
            }
            catch (Exception)
            {
            }
        }

        private static void KillProcess(string processName)
        {
            // This kills every process with that name, including instances the user opened
            // separately.
            Process[] processes = Process.GetProcessesByName(processName);
            try
            {
                foreach (Process process in processes)
                {
                    // Close releases the Process object's handle after Kill; exceptions are
                    // ignored.
                    process.Kill();
                    process.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the group's file and returns the object that the FindParams readers receive. For
        /// ParseType 1 this is an Excel COM workbook; otherwise it is a read-only
        /// SpreadsheetDocument that is also stored in excelDocument for CloseApp.
        /// </summary>
        private object GetOperObjectByType(string fileFullName, int officeType, int parseType, string passWord)
        {
            if (parseType == 1)
            {
                try
                {
                    return InitExcelWorBookCom(fileFullName, passWord, officeType);
                }
                catch (Exception ex)
                {
                    // Only RPC or COM-creation failures lead to killing the process and making one
                    // more attempt; other errors propagate unchanged.
                    if (IsExistsComExceptionMsg(ex.Message))
                    {
                        KillProcess(officeType == 5 ? "ET" : "EXCEL");
                        // The second attempt runs after the process has been killed. If it fails
                        // as well, its exception propagates to Ping's group-level catch.
                        return InitExcelWorBookCom(fileFullName, passWord, officeType); //重启获取只有重启
                    }
                    else throw ex;
                }
            }
            else//最大进入三次 
            {
                // The condition increments before the body, so the body runs with attempt set to
                // 1, 2 and 3. A file locked by another process triggers a kill and a 500 ms wait
                // between attempts, and the third locked attempt rethrows. Other IO errors simply
                // retry; if all three fail that way, the final PingException is thrown.
                for (int attempt = 0; attempt++ < 3;)
                {
                    try
                    {
                        // The false argument opens the package without editing rights, so the
                        // candidate's file is left unchanged.
                        excelDocument = SpreadsheetDocument.Open(fileFullName, false);
                        return excelDocument;
                    }
                    catch (IOException ex)
                    {
                        // The lock test uses the same substring matching as the COM keys.
                        if (IsExistsExceptionMsg(ex.Message, ArrUsedByProcessException))
                        {
                            if (attempt == 3)
                            {
                                throw ex;
                            }
                            else
                            {
                                KillProcess(officeType == 5 ? "ET" : "EXCEL");
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                        else continue;
                    }
                }
                throw new Utils.PingException("创建EXCELXml对象失败。");
            }
        }

        //尝试3次 正常，修复，强制打开
        private object InitExcelWorBookCom(string fileFullName, string passWord, int officeType)
        {
            // OfficeType 5 creates the WPS spreadsheet application (ProgID "Ket.Application"). Otherwise
            // Excel is created (CLSID 00024500-0000-0000-C000-000000000046, also in the COM error keys
            // above). Both are the Excel stand-in's Application here: no COM activation.
            if (officeType == 5)
            {
                objAppExcel = new Microsoft.Office.Interop.Excel.Application();
            }
            else objAppExcel = new Microsoft.Office.Interop.Excel.Application();

            try
            {
                // Opening is tried normally first, then with repair, and finally with data
                // extraction; only the last failure propagates.
                return OpenWorkbooks(fileFullName, passWord, Microsoft.Office.Interop.Excel.XlCorruptLoad.xlNormalLoad);
            }
            catch
            {
                try
                {
                    // The repair and extraction attempts reuse the application created above, and
                    // objAppExcel keeps it for CloseApp whatever the outcome.
                    return OpenWorkbooks(fileFullName, passWord, Microsoft.Office.Interop.Excel.XlCorruptLoad.xlRepairFile);
                }
                catch
                {
                    return OpenWorkbooks(fileFullName, passWord, Microsoft.Office.Interop.Excel.XlCorruptLoad.xlExtractData);
                }
            }
        }

        private object OpenWorkbooks(string fileFullName, string passWord, Microsoft.Office.Interop.Excel.XlCorruptLoad loadType)
        {
            // Missing.Value leaves each optional Open parameter at its default.
            object Nothing = System.Reflection.Missing.Value;
            object oTrue = true;
            object oFalse = false;
            object oZero = 0;
            // The workbook is opened read-only (third argument true), links are not updated (0),
            // the password is passed, and the read-only recommendation is ignored.
            return objAppExcel.Workbooks.Open(fileFullName, oZero,oTrue, Nothing, passWord, Nothing, oTrue, Nothing, Nothing, Nothing,
                                Nothing, Nothing, Nothing, Nothing, loadType);
        }

        /// <summary>
        /// Used for COM open failures in GetOperObjectByType.
        /// </summary>
        private bool IsExistsComExceptionMsg(string exMsg)
        {
            return IsExistsExceptionMsg(exMsg, ArrComExceptionKey);
        }
        /// <summary>
        /// Returns true for the first key found as a substring of exMsg, and false when none is
        /// found or the array is empty. For example, "The process cannot access the file because it
        /// is being used by another process." contains "being used by another process", so a lock
        /// is detected. Both strings are lower-cased on every comparison.
        /// </summary>
        private bool IsExistsExceptionMsg(string exMsg, string[] arrDefineExceptionMsg)
        {
            foreach (string msg in arrDefineExceptionMsg)
            {
                // Matching is a case-insensitive substring test, so message keys may be either
                // Chinese or English fragments.
                if (exMsg.ToLower().Contains(msg.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits the record built by GetScore, appends it to alMR in the fixed six-slot layout,
        /// and returns the formatted comparison text that Ping and PingMarkRule use as failure
        /// messages.
        /// </summary>
        private string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            string ErrorInfo = "";
            string[] strInfo = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            // GetScore emits three segments (description, standard answer, "Err"+message) when
            // reading the answer failed, or five segments on a normal comparison. Each leaf
            // therefore always adds exactly six entries to alMR, which ReplaceMessage relies on
            // when stepping through the list. Other segment counts add nothing and return an empty
            // message.
            if (strInfo.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)//读取内容时错误的取值
            {
                alMR.Add(strInfo[0]);
                alMR.Add(strInfo[1]);
                alMR.Add(strInfo[2]);
                alMR.Add("");
                alMR.Add("");
                // The flag is stored as "True" or "False", which ReplaceMessage reads back with
                // Convert.ToBoolean.
                alMR.Add(PingRtn.ToString());
                // Substring(3) drops the "Err" marker that GetScore prefixed to the error text.
                ErrorInfo = "标准答案：[" + strInfo[0] + "] " + strInfo[1] + "\r\n                      错误信息：" + strInfo[2].Substring(3) + "\r\n";
            }
            else if (strInfo.Length == 5)
            {
                alMR.Add(strInfo[0]);
                alMR.Add(strInfo[1]);
                alMR.Add(strInfo[2]);
                alMR.Add(strInfo[3]);
                alMR.Add(strInfo[4]);
                alMR.Add(PingRtn.ToString());
                // For example, the record "Sum@#$100@#$95@#$equals@#$mismatch" for a failed rule
                // adds its five parts plus "False" and returns four labelled lines: standard
                // answer, candidate answer, operator and result.
                ErrorInfo = "标准答案：[" + strInfo[0] + "] " + strInfo[1] + "\r\n                      考生答案：" + strInfo[2] + "\r\n                      对比操作符：" + strInfo[3] + "\r\n                      对比结果：" + strInfo[4] + "\r\n";
            }
            return ErrorInfo;
        }

        /// <summary>
        /// Turns the nested lists from m_PingInfo into report text. At level 0 it walks groups and
        /// their point rows and calls itself with level 1 for each point's rule detail. Nested
        /// And/Or sublists recurse further, and each level increments intLevel on entry to set the
        /// tab indentation.
        /// </summary>
        private string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            string ReplacedMsg = "";
            if (intLevel == 0)
            {
                for (int ip = 0; ip < Msg.Count; ip++)
                {
                    ArrayList alPing = Msg[ip] as ArrayList;
                    if (alPing != null)
                    {
                        string ErrMsg = "";
                        // Entries 0 and 1 are the file name and parse type; point rows start at
                        // index 2, so ii - 1 numbers the points from 1. A non-list entry is a
                        // group-level error string.
                        for (int ii = 2; ii < alPing.Count; ii++)
                        {
                            ArrayList alSPoint = alPing[ii] as ArrayList;
                            if (alSPoint != null)
                            {
                                // Report row layout built in Ping: [0] scoring-point name, [1]
                                // full score, [2] gained score, [3] description, [4] rule detail
                                // list. A point is listed when gained is below full, or always
                                // when ShowAll is set. The bitwise | evaluates both sides, so both
                                // conversions always run.
                                if (Convert.ToSingle(alSPoint[2]) < Convert.ToSingle(alSPoint[1]) | ShowAll)
                                {
                                    // The full score is rounded to one decimal, so a share of
                                    // 6.6667 prints as 6.7. Point numbers come from ii - 1, so the
                                    // first row is point 1.
                                    ErrMsg += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", (ii - 1), Math.Round(Convert.ToSingle(alSPoint[1]), 1));
                                    ArrayList al = alSPoint[4] as ArrayList;
                                    if (al != null && al.Count > 0)
                                        ErrMsg += string.Format("{0}", ReplaceMessage((ArrayList)alSPoint[4], ShowAll, 1));
                                    // The verdict depends only on whether gained is below full, so
                                    // partial credit from an Or branch is labelled as wrong with
                                    // the marks it earned.
                                    ErrMsg += string.Format("\t{0}{1}分\r\n\r\n", Convert.ToSingle(alSPoint[2]) < Convert.ToSingle(alSPoint[1]) ? "错误：" : "正确：", Math.Round(Convert.ToSingle(alSPoint[2]), 1));
                                }
                            }
                            else
                            {
                                // A group-level error string follows the two header entries, so it
                                // is printed from index 2.
                                ErrMsg += string.Format("\t{0}\r\n\r\n", alPing[2]);
                            }
                        }
                        if (!string.IsNullOrEmpty(ErrMsg))
                        {
                            // A group appears in the report only if it produced at least one line.
                            ReplacedMsg += string.Format("第 {0} 组，评分文件：{1}\r\n", (ip + 1), alPing[0]) + ErrMsg;
                        }
                    }
                }
            }
            else
            {
                intLevel++;
                if (ShowAll)
                {
                    // Headers are printed only when ShowAll is set. The number after the bar, n in
                    // "And|n", is the count of direct children.
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                        ReplacedMsg += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                        ReplacedMsg += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                }
                // Rule numbers restart at 1 in each list and count leaves and sublists alike.
                int intRule = 1;
                for (int ip = 0; ip < Msg.Count; ip++)
                {
                    // The first entry of a nested list may be the "And|n" or "Or|n" header; it is
                    // not a rule and must not advance the rule counter.
                    if (ip == 0 && (Msg[ip].ToString().ToUpper().Contains("And|".ToUpper()) || Msg[ip].ToString().ToUpper().Contains("Or|".ToUpper())))
                    { }
                    else
                    {
                        ArrayList alPing = Msg[ip] as ArrayList;
                        if (alPing == null)
                        {
                            // A leaf rule occupies six consecutive entries written by
                            // AddPingMarkRule; the sixth (ip + 5) is the pass flag. When only
                            // failures are shown, passed leaves are skipped whole and still
                            // counted so rule numbers stay stable.
                            if (!ShowAll && Convert.ToBoolean(Msg[ip + 5]))
                            {
                                // For example, with ShowAll off, a passed leaf whose six entries
                                // start at index 1 moves ip to 6, and the loop's increment lands
                                // on index 7, the start of the next rule.
                                ip += 5;
                                intRule++;
                                continue;
                            }
                            // intLevel is at least 2 here because the level-1 call increments
                            // before use, so the zero prefix has length intLevel - 2. At level 2
                            // the prefix is empty; at level 3 a rule reads "0" followed by its
                            // number. Nesting beyond eight levels would overrun the six-character
                            // string.
                            ReplacedMsg += string.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, (intLevel - 2)) + intRule, Msg[ip]);
                            if (ShowAll)
                            {
                                ip++;
                                // Follows the six-slot layout: the description, then the standard
                                // answer, then either candidate, operator and result, or the Err
                                // entry followed by two empty slots.
                                ReplacedMsg += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[ip]);
                                ip++;
                                if (!Msg[ip].ToString().StartsWith("Err"))
                                {
                                    ReplacedMsg += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[ip]);
                                    ip++;
                                    ReplacedMsg += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[ip]);
                                    ip++;
                                    ReplacedMsg += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[ip]);
                                }
                                else
                                {
                                    ReplacedMsg += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[ip].ToString().Substring(3));
                                    // An error entry leaves the two comparison slots empty, so
                                    // this jumps past them to land on the pass flag, which the
                                    // trailing ip++ then skips.
                                    ip += 2;
                                }
                            }
                            else
                            {
                                // Without ShowAll only the description is printed; advance over
                                // the answer, candidate, operator and result slots, then the ip++
                                // below skips the pass flag.
                                ip += 4;
                            }
                            // This lands ip on the pass flag at offset 5 of the leaf, so the for
                            // loop's increment moves to the first entry of the next rule.
                            ip++;
                        }
                        else
                        {
                            // A nested sublist prints a heading with this level's indentation and
                            // rule number. Its contents come from the recursive call, which
                            // indents one level further.
                            ReplacedMsg += string.Format("{0}规则{1}：\r\n{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, (intLevel - 2)) + intRule, ReplaceMessage(alPing, ShowAll, intLevel));
                        }
                        // Leaves and sublists both advance the counter; only the header entry does
                        // not.
                        intRule++;
                    }
                }
            }
            return ReplacedMsg;
        }
    }
}
