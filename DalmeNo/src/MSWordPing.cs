/*
 * Scores candidate Word documents against an XML marking convention. Ping parses the convention
 * text into groups of score points and opens each group's file through either Word COM automation
 * or the Open XML SDK. It then evaluates every point's nested And/Or rule tree against that
 * document and adds up a weighted total. Callers set TestPath, AnsCont, GetTotalScore and AllGM
 * before calling Ping, then read ShowErr, GradingMessage and PingInfo. Per-rule results are kept
 * as nested ArrayLists in PingInfo, which ReplaceMessage renders as indented text, and the opened
 * document, application or package is released after every group.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using Ionic.Zip;
using Microsoft.Office.Interop.Word;
using System.Xml;
using DocumentFormat.OpenXml.Packaging;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using DalmeNo.OpenXML;
using DalmeNo.ParseParam;
using DalmeNo.Utils;
using DalmeNo.Com;

namespace DalmeNo
{
    //评分服务对象
    public class MSWordPing
    {
        //数学题型，待评分文件存放的文件夹
        private string m_TestPath = "";
        //数学题型，当前考生成绩（以对0方式获取的总成绩）
        private float m_GetTotalScore = 0;
        //数学题型，业务系统使用，提示信息
        private string m_ShowErr = "";
        //数学题型，业务系统使用，评分信息
        private string m_GradingMessage = "";
        //数学题型，评分约定解析后的评分点集合
        private string m_AnsCont = "";
        //数学题型，每一个答案的评分信息
        private ArrayList m_PingInfo = null;
        //数学题型，业务系统使用，所有评分信息是否打印
        private bool m_AllGM = false;
        //Com方式应用程序对象
        private Microsoft.Office.Interop.Word._Application objAppWord = null;
        //OpenXML方式文件对象
        private WordprocessingDocument wordDocument = null;

        //Com方式，打开文档会抛出的异常信息
        private string[] ArrComExceptionKey = { "远程过程调用失败", "HRESULT:0x800706BE", "HRESULT:0x800706BF", "RPC服务器不可用",
                                                "COM 组件创建实例失败","HRESULT:0x800706B5","HRESULT:0x800706BA",
                                                "检索COM类工厂中CLSID为", "000209FF-0000-0000-C000-000000000046", "{00024500-0000-0000-C000-000000000046}" };

        //解析条件，评分方式不匹配异常信息
        private string[] ArrScoringPointException = { "库没有注册", "TYPE_E_LIBNOTREGISTERED", "0x8002801D", "没有注册接口", "Interface not registered", "0x80040155" };
        /// <summary>
        /// 生产上偶尔会出现独占文件的，进程未释放。导致文件读取异常
        /// </summary>
        private string[] ArrUsedByProcessException = { "另一进程使用", "being used by another process" };

        //修正扩展名异常，防止重复循环修改
        private List<string> upadateExtFile = new List<string>();

        #region 业务系统使用属性，注意：不赋值的话，根据【小于等于0】判断

        //数学题型，待评分文件存放的文件夹
        public string TestPath { set { m_TestPath = value; } }

        //数学题型，当前考生成绩（以对0方式获取的总成绩）
        public float GetTotalScore { set { m_GetTotalScore = value; } }

        //数学题型，提示信息
        public string ShowErr { get { return m_ShowErr; } }

        //数学题型，评分信息
        public string GradingMessage { get { return m_GradingMessage; } }

        //数学题型，评分约定解析后的评分点集合
        public string AnsCont { set { m_AnsCont = value; } }

        //数学题型，每一个答案的评分信息
        public ArrayList PingInfo { get { return m_PingInfo; } }

        //数学题型，业务系统使用，所有评分信息是否打印
        public bool AllGM { set { m_AllGM = value; } }

        #endregion 业务系统使用属性，注意：不赋值的话，根据【小于等于0】判断

        #region 数学题型评分

        /// <summary>
        /// 进行评分，返回评分结果
        /// </summary>
        public float Ping()
        {
            //总成绩
            decimal dTotalScore = 0;
            //是否有文件组评分发生异常
            bool bGroupErr = false;
            // Both outputs are reset on every call, so messages from an earlier Ping on the same
            // instance do not carry over; PingInfo is only replaced after parsing succeeds, and
            // upadateExtFile keeps its entries across calls.
            m_ShowErr = "";
            m_GradingMessage = "";
            // The outer try turns any failure not handled per group or per score point, such as
            // add-in unloading or message rendering, into a -1 result with the text in ShowErr.
            try
            {
                // An unset or missing folder ends scoring at once with 0 rather than -1, leaving
                // only the message in ShowErr.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return System.Convert.ToSingle(dTotalScore);
                }

                //文件目录
                if (!m_TestPath.EndsWith("\\"))
                {
                    // The field itself is changed, so the separator is added once and later calls
                    // on the same instance see the already-terminated path.
                    m_TestPath += "\\";
                }

                string strIsSubjectId = "";
                //解析解析约定，返回约定对象集合
                List<ScorePointGroup> ScorePointGroups = ReadXMLAnsCont(m_AnsCont, ref strIsSubjectId);
                // A null list means parsing failed and ReadXMLAnsCont has already written the
                // reason into m_ShowErr, so -1 is returned without touching PingInfo.
                if (ScorePointGroups == null)
                {
                    return -1;
                }
                // A QuestItem with no element children parses to an empty list, which is also
                // treated as a failure with -1.
                if (ScorePointGroups.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                //题目总权重
                decimal dTotalWeight = 0;
                // The denominator for all weighting is summed over every score point of every
                // group before any file is opened. Example: points weighing 2 (single leaf), 3
                // (And group) and an Or group of 1 and 4 give 2 + 3 + 4 = 9. If the sum is 0, each
                // later division throws and is reported per score point, so no marks are given.
                foreach (ScorePointGroup scorePointGroup in ScorePointGroups)
                {
                    foreach (ScorePointDefine scorePointDefine in scorePointGroup.ScorePointDefineLst)
                    {
                        dTotalWeight += GetTotalWeight(scorePointDefine.MarkRule);
                    }
                }

                // 卸载Office加载项
                OfficeAddin.UnloadOfficeAddin(OfficeType.Word);

                //初始化评分信息对象
                m_PingInfo = new System.Collections.ArrayList();

                // One-based group number used in every ShowErr line; it advances even for groups
                // that are later skipped or fail.
                int intIndex = 0;

                //开始评分
                foreach (ScorePointGroup scorePointGroup in ScorePointGroups)
                {
                    ScorePointGroup sPointGroup = scorePointGroup;

                    //待评分文件路径
                    string strPFile = "";

                    //序号加1
                    intIndex++;

                    //单个评分文件评分约定集合
                    ArrayList alOneFileMSG = new ArrayList();
                    // Every group record starts with the file name and the parser label at indexes
                    // 0 and 1. Score point results or error strings follow from index 2, which is
                    // where ReplaceMessage starts reading.
                    alOneFileMSG.Add(sPointGroup.FileName);
                    // ParseType 1 selects COM automation; any other value, including the parser
                    // default 0, is handled as Open XML throughout this class.
                    string strParseType = sPointGroup.ParseType == 1 ? "Com" : "OpenXML";
                    alOneFileMSG.Add(strParseType);

                    // Exceptions from this group's file lookup, opening or closing are caught
                    // below, so the remaining groups are still scored.
                    try
                    {
                        #region 判断待评分文件是否存在

                        //待评分文件
                        strPFile = Path.Combine(m_TestPath, sPointGroup.FileName);
                        // When the exact file is absent, a looser search runs: the name is split
                        // at its first dot and the folder is searched for name*extension. Example:
                        // FileName 'a.docx' searches 'a*.docx', and a file named 'a .docx' matches
                        // because spaces are removed before the case-insensitive comparison.
                        if (string.IsNullOrEmpty(sPointGroup.FileName) || !File.Exists(strPFile))
                        {
                            // 由于保存修改扩展名，导致打开报错文件不存在。1.当前目录存在同半部文件，（且匹配）、2.

                            //文件名
                            int iPointIndex = sPointGroup.FileName.IndexOf(".");
                            string strWORDFileName = sPointGroup.FileName.Substring(0, iPointIndex);
                            string strWORDExtension = sPointGroup.FileName.Substring(iPointIndex);

                            DirectoryInfo dir = new DirectoryInfo(m_TestPath);
                            FileInfo[] arrFile = dir.GetFiles(strWORDFileName + "*" + strWORDExtension);
                            foreach (var fileInfo in arrFile)
                            {
                                // A candidate is accepted if, after its spaces are removed, it
                                // equals the expected name or the expected name with the extension
                                // part repeated.
                                if (fileInfo.Name.Replace(" ", "").Equals(sPointGroup.FileName, StringComparison.OrdinalIgnoreCase)
                                    || fileInfo.Name.Replace(" ", "").Equals(sPointGroup.FileName + strWORDExtension, StringComparison.OrdinalIgnoreCase))
                                {
                                    strPFile = fileInfo.FullName;
                                    break;
                                }
                            }

                            // If no candidate matched but the search found any file, the first one
                            // GetFiles returned is graded instead; only an empty search result
                            // makes this a hard error for the group.
                            if (!File.Exists(strPFile))
                            {
                                if (arrFile.Length > 0)
                                {
                                    // 开启以下代码的目的，考生答案文件名有可能不是约定的答案文件名。
                                    // 答案约定文件名：  skillexam-word-cert-success-offlinecase-line1.docx
                                    // 考生答案文件名：  skillexam-word-cert-success-offlinecase-line1.doc
                                    // 考生答案文件名：  skillexam-word-cert-success-offlineca se-line1.doc

                                    strPFile = Path.Combine(m_TestPath, arrFile[0].Name);
                                }
                                else
                                {
                                    // A PingException here skips every point of the group and its
                                    // message goes into the group record, but bGroupErr stays
                                    // false, so the total is still returned.
                                    throw new PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", sPointGroup.FileName));
                                }
                            }
                        }

                        //文件存在，但是文件标准为空
                        FileInfo fileInfo2 = new FileInfo(strPFile);
                        // An empty file is rejected before any parser sees it. The byte length is
                        // then converted to MiB for the 100 limit, so 104857600 bytes pass and one
                        // byte more fails.
                        double fileInfoLen = fileInfo2.Length;
                        if (fileInfoLen <= 0.01)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", sPointGroup.FileName));
                        }
                        //Byte换算M
                        fileInfoLen = fileInfoLen / 1024 / 1024;
                        //判断是否过大
                        if (fileInfoLen > 100)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", sPointGroup.FileName));
                        }

                        // A path recorded by an earlier open failure (see the catch below) is
                        // skipped. continue still runs the finally block, so a record holding only
                        // name and parser label is added and CloseApp runs, and ReplaceMessage
                        // prints nothing for such a group.
                        if (upadateExtFile.Contains(strPFile))
                        {
                            continue;
                        }

                        #endregion

                        //创建文档对象
                        object objOper = GetOperObjectByType(strPFile, sPointGroup.OfficeType, sPointGroup.ParseType, sPointGroup.PassWord);

                        //序号
                        int iSPDSeq = 0;
                        //对约定进行逻辑判断（评分点信息和考生答案匹配）
                        foreach (ScorePointDefine scorePointDefine in sPointGroup.ScorePointDefineLst)
                        {
                            ScorePointDefine sPointDefine = scorePointDefine;

                            //评分点序号加+1
                            iSPDSeq++;

                            //规则消息
                            ArrayList alMarkRule = new ArrayList();
                            // Full and earned value stay 0 if an exception occurs before they are
                            // set; the finally block records them either way.
                            decimal dWep = 0;
                            decimal dGetWep = 0;
                            try
                            {
                                string strPingMarkRule = "";
                                string strErrInfo = "";
                                // The point's root rule is the parsed markrulegroup element, and
                                // the number of its children and its LogicOper choose which of the
                                // three branches below applies.
                                MarkRule mr = sPointDefine.MarkRule;

                                //只有一个叶子节点
                                if (mr.MarkRuleLst.Count == 1)
                                {
                                    // A root with exactly one child is priced by that child's own
                                    // FullScore, whatever LogicOper says. Example: child weight 2,
                                    // total weight 9 and GetTotalScore 90 give 2 / 9 * 90 = 20.
                                    dWep = mr.MarkRuleLst[0].FullScore / dTotalWeight * System.Convert.ToDecimal(m_GetTotalScore);
                                    // The single child goes straight to GetScore, so its
                                    // IsSingleSr flag and any children it might have are not
                                    // consulted.
                                    bool bPanResult = GetScore(objOper, strPFile, mr.MarkRuleLst[0], out strPingMarkRule);
                                    // AddPingMarkRule appends the six detail entries to alMarkRule
                                    // and returns the readable block that is written to ShowErr on
                                    // failure.
                                    strPingMarkRule = AddPingMarkRule(strPingMarkRule, bPanResult, alMarkRule);
                                    if (bPanResult)
                                    {
                                        dGetWep = dWep;
                                        dTotalScore += dGetWep;
                                    }
                                    else
                                    {
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intIndex, iSPDSeq, strPingMarkRule);
                                    }
                                }
                                //评分规则属于与逻辑
                                else if (mr.LogicOper == 0)
                                {
                                    // The header entry 'And|count' lets ReplaceMessage print how
                                    // many rules must all hold; child results are appended after
                                    // it.
                                    alMarkRule.Add("And|" + mr.MarkRuleLst.Count.ToString());
                                    bool bPanResult = true;
                                    // An And root is worth the group's own FullScore, not the sum
                                    // of its children's weights, matching what GetTotalWeight
                                    // added for it.
                                    dWep = mr.FullScore / dTotalWeight * System.Convert.ToDecimal(m_GetTotalScore);
                                    foreach (MarkRule mrr in mr.MarkRuleLst)
                                    {
                                        // Children are evaluated in order and evaluation stops at
                                        // the first failure, so later children leave no entries in
                                        // alMarkRule.
                                        bPanResult = PingMarkRule(objOper, strPFile, mrr, ref alMarkRule, out strErrInfo);

                                        if (!bPanResult)
                                        {
                                            m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intIndex, iSPDSeq, strErrInfo);
                                            break;
                                        }
                                    }

                                    if (bPanResult)
                                    {
                                        dGetWep = dWep;
                                        dTotalScore += dGetWep;
                                    }
                                }
                                //评分规则属于或逻辑
                                else if (mr.LogicOper == 1)
                                {
                                    alMarkRule.Add("Or|" + mr.MarkRuleLst.Count.ToString());
                                    // The full value of an Or root is its largest child weight;
                                    // starting from -1 lets any non-negative weight replace it.
                                    dWep = -1;
                                    foreach (MarkRule mrr in mr.MarkRuleLst)
                                    {
                                        if (mrr.FullScore > dWep)
                                        {
                                            dWep = mrr.FullScore;
                                        }
                                    }
                                    dWep = dWep / dTotalWeight * System.Convert.ToDecimal(m_GetTotalScore);
                                    bool bPanResult = false;
                                    bool bPan = false;
                                    // Children are tried in order, and the first that passes sets
                                    // the earned value from its own weight, which may be below the
                                    // full value. Example: children weighing 3 then 5, total
                                    // weight 10 and GetTotalScore 100 give full value 50; if the
                                    // first passes, 30 is earned and the point is later shown as
                                    // wrong.
                                    foreach (MarkRule mrr in mr.MarkRuleLst)
                                    {
                                        bPanResult = false;
                                        bPanResult = PingMarkRule(objOper, strPFile, mrr, ref alMarkRule, out strErrInfo);
                                        if (bPanResult)
                                        {
                                            bPan = true;
                                            dGetWep = mrr.FullScore / dTotalWeight * System.Convert.ToDecimal(m_GetTotalScore);
                                            dTotalScore += dGetWep;
                                            break;
                                        }
                                        else
                                        {
                                            // Failure texts of all tried children are joined, so
                                            // when none passes ShowErr lists every alternative
                                            // that failed.
                                            strPingMarkRule += strErrInfo;
                                        }
                                    }

                                    if (!bPan)
                                    {
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intIndex, iSPDSeq, strPingMarkRule);
                                    }
                                }
                            }
                            catch (PingException ioe)
                            {
                                // A PingException, for example from a group node with an empty
                                // rule list, is reported for this point only and the loop
                                // continues with the next point.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", intIndex, iSPDSeq, ioe.Message);
                            }
                            catch (Exception ioe)
                            {
                                // Any other exception, including division by a zero total weight,
                                // is also confined to this point and does not set bGroupErr.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常。{2}\r\n", intIndex, iSPDSeq, ioe.Message);
                            }
                            finally
                            {
                                // The record layout is fixed as name, full value, earned value,
                                // description and detail list; ReplaceMessage reads indexes 1, 2
                                // and 4 by position.
                                ArrayList alScorePointRst = new ArrayList();
                                alScorePointRst.Add(sPointDefine.WepName);
                                alScorePointRst.Add(dWep);
                                alScorePointRst.Add(dGetWep);
                                alScorePointRst.Add(sPointDefine.ScorePointDesc);
                                alScorePointRst.Add(alMarkRule);
                                alOneFileMSG.Add(alScorePointRst);
                            }
                        }// ScorePointGroup循环完毕

                        // Only COM documents are closed here, asking Word not to save changes; the
                        // Open XML package lives in wordDocument and is closed by CloseApp.
                        if (sPointGroup.ParseType == 1)
                        {
                            try
                            {
                                object missing = System.Reflection.Missing.Value;
                                object SaveChanges = WdSaveOptions.wdDoNotSaveChanges;
                                Microsoft.Office.Interop.Word._Document _objDocument = objOper as Microsoft.Office.Interop.Word._Document;
                                if (_objDocument != null)
                                {
                                    _objDocument.Close(ref SaveChanges, ref missing, ref missing);
                                    _objDocument = null;
                                }
                            }
                            catch { }

                        }
                    }
                    catch (PingException ioe)
                    {
                        // Group-level PingExceptions, such as a missing, empty or oversized file,
                        // add their message to the group record, where ReplaceMessage prints it as
                        // a string entry.
                        m_ShowErr += string.Format("第 {0} 组，{1}。\r\n", intIndex, ioe.Message);
                        alOneFileMSG.Add(ioe.Message);
                    }
                    catch (Exception ioe)
                    {
                        //错误信息
                        string errorDetail = "";
                        // The exception text picks an extra explanation. Paths whose open failed
                        // with the command-failed or extension text are added to upadateExtFile,
                        // so later groups resolving to the same path, in this or a later Ping on
                        // this instance, are skipped.
                        if (ioe.Message.Contains("Invalid Hyperlink"))
                        {
                            errorDetail = string.Format("，文件'{0}'打开时发生异常", strPFile);
                        }
                        else if (ioe.Message.Contains("命令失败"))
                        {
                            errorDetail = string.Format("，命令失败（文件占用弹出提示框取消打开、或者其它提示后用户未操作）导致文件 {0} 打开异常", strPFile);
                            upadateExtFile.Add(strPFile);
                        }
                        else if (ioe.Message.Contains("扩展名") || ioe.Message.ToLower().Contains("file extension"))
                        {
                            errorDetail = string.Format("，考生手动修改扩展名导致文件 {0} 打开异常", strPFile);
                            upadateExtFile.Add(strPFile);
                        }

                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常{1}{2}。\r\n", intIndex, errorDetail, "，详细信息如下：" + ioe.Message);

                        // The advice stored in the group record depends only on OfficeType: 1 gets
                        // one installation hint and any other value gets another.
                        if (sPointGroup.OfficeType == 1)
                        {
                            alOneFileMSG.Add("评分程序发生异常，请卸载所有的MS OFFICE版本，重新安装MS OFFICE 2016中文专业版。");
                        }
                        else
                        {
                            alOneFileMSG.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");
                        }
                        // Unlike a PingException, an unexpected exception in any group makes the
                        // final total -1, even though the other groups were still scored and
                        // reported.
                        bGroupErr = true;
                    }
                    finally
                    {
                        // 每个ScorePointGroup评分对象评分点集合添加
                        m_PingInfo.Add(alOneFileMSG);

                        // CloseApp runs after every group, including skipped and failed ones, so
                        // each group opens its own application or package from scratch.
                        CloseApp(sPointGroup.OfficeType);
                    }
                }

                if (bGroupErr)
                {
                    dTotalScore = -1;
                }

                //填充信息
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM);
            }
            catch (Exception ioe)
            {
                m_ShowErr += "评分程序发生异常，详细信息如下：" + ioe.Message;
                dTotalScore = -1;
            }
            // The decimal total is returned as float. Because each point's full value uses the
            // same weight it added to dTotalWeight, the full values of all points add up to
            // GetTotalScore.
            return System.Convert.ToSingle(dTotalScore);
        }


        /// <summary>
        /// 权重对象获取总权重
        /// </summary>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            // Mirrors the three cases Ping uses to price a score point: one child counts that
            // child's weight, an And root counts the root's FullScore, and an Or root counts its
            // largest child. Example: an Or root with children 1 and 4 adds 4.
            decimal dPScorePointWep = 0;
            // The one-child case is checked first, so a one-child root uses the child's weight
            // even when the root has a different FullScore of its own.
            if (markRule.MarkRuleLst.Count == 1)
            {
                dPScorePointWep += markRule.MarkRuleLst[0].FullScore;
            }
            //代表该节点为And
            else if (markRule.LogicOper == 0)
            {
                dPScorePointWep += markRule.FullScore;
            }

            //代表该节点为Or
            else if (markRule.LogicOper == 1)
            {
                // 取权重最大值
                decimal dMaxWep = -1;
                foreach (MarkRule _marklaws in markRule.MarkRuleLst)
                {
                    if (_marklaws.FullScore > dMaxWep)
                    {
                        dMaxWep = _marklaws.FullScore;
                    }
                }
                dPScorePointWep += dMaxWep;
            }

            return dPScorePointWep;
        }

        /// <summary>
        /// 评分方法
        /// </summary>
        private bool PingMarkRule(object obj, string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            // Evaluates one rule node recursively. Leaves go to GetScore, groups combine their
            // children with And or Or, and each level appends detail entries to MsgInfo, while
            // ErrorInfo collects the readable failure text Ping writes to ShowErr.
            string strPingMarkRule = ""; // 内层评分信息
            string pingErrorInfo = ""; // 内层错误信息
            ErrorInfo = "";

            // GetMarkRuleGroup sets IsSingleSr true unless the element has NotLeaf='1'; a true
            // value sends the node straight to GetScore.
            if (!markRule.IsSingleSr)
            {
                //规则组 And Or
                int iLogicOper = markRule.LogicOper;
                //获取规则组
                List<MarkRule> _marklawsLst = markRule.MarkRuleLst;
                //有效性验证
                if (_marklawsLst == null || _marklawsLst.Count == 0)
                {
                    // A group node with no children is an error for the whole score point, caught
                    // in Ping's per-point handler.
                    throw new PingException("没有定义评分规则");
                }

                //规则组存在单个规则
                if (_marklawsLst.Count == 1)
                {
                    //获取考生答案和标准答案对比结果
                    bool bPanResult = GetScore(obj, PingFile, _marklawsLst[0], out strPingMarkRule);
                    //获取评分详情信息
                    strPingMarkRule = AddPingMarkRule(strPingMarkRule, bPanResult, MsgInfo);

                    //判别是否有评分点
                    if (bPanResult)
                    {
                        return true;
                    }
                    else
                    {
                        // The block returned by AddPingMarkRule becomes the error text; its
                        // entries were added to MsgInfo flat, without an And/Or header.
                        ErrorInfo += strPingMarkRule;
                        return false;
                    }
                }
                //And操作
                else if (iLogicOper == 0)
                {
                    //结构：And|markRuleLst.Count~{false}{Answer}{Operator}{ Result}
                    ArrayList alMarkRule = new ArrayList();
                    // Nested groups get their own list with a header, added to the parent's
                    // MsgInfo as one element, which ReplaceMessage recurses into.
                    alMarkRule.Add("And|" + markRule.MarkRuleLst.Count.ToString());

                    bool bPanResult = true;
                    foreach (MarkRule _marklaws in _marklawsLst)
                    {
                        // Each child gets fresh out-values; only the failing child's text is added
                        // to ErrorInfo before the loop stops.
                        strPingMarkRule = "";
                        pingErrorInfo = "";
                        bPanResult = PingMarkRule(obj, PingFile, _marklaws, ref alMarkRule, out pingErrorInfo);

                        if (!bPanResult)
                        {
                            ErrorInfo += pingErrorInfo;
                            break; //And操作方法只要有一个值为False则整个表达式就False
                        }
                    }
                    // The nested list is attached even when evaluation stopped early, so the
                    // display shows the children tried up to the failure.
                    MsgInfo.Add(alMarkRule);
                    return bPanResult;//And操作都无异常，且全部为True则整个表达式就True。

                }
                //Or运算
                else if (iLogicOper == 1)
                {
                    //结构：Or|markRuleLst.Count~{false}{Answer}{Operator}{ Result}
                    ArrayList alMarkRule = new ArrayList();
                    alMarkRule.Add("Or|" + markRule.MarkRuleLst.Count.ToString());

                    bool bPanResult = false;
                    foreach (MarkRule _marklaws in _marklawsLst)
                    {

                        // Or children are tried in order until one passes; each failed one appends
                        // its text to ErrorInfo.
                        bPanResult = PingMarkRule(obj, PingFile, _marklaws, ref alMarkRule, out pingErrorInfo);

                        if (!bPanResult)
                        {
                            ErrorInfo += pingErrorInfo;
                            continue; //Or操作方法有一条为True则整个表达式就True
                        }
                        else
                        {
                            break;
                        }
                    }
                    // When an alternative passed, the texts of the earlier failed alternatives are
                    // discarded, so a satisfied Or reports no error.
                    if (bPanResult)
                    {
                        ErrorInfo = "";
                    }
                    MsgInfo.Add(alMarkRule);

                    return bPanResult; //Or操作，全部都无异常，但，如果全部规则为False则整个表达式就False

                }
            }
            else
            {
                //获取填空题考生的答案
                bool bPanResult = GetScore(obj, PingFile, markRule, out strPingMarkRule);
                //获取评分详情信息
                //存储到评分消息体中
                strPingMarkRule = AddPingMarkRule(strPingMarkRule, bPanResult, MsgInfo);

                if (bPanResult)
                {
                    return true;
                }
                else
                {
                    ErrorInfo += strPingMarkRule;
                    return false;
                }
            }
            // Reached only when LogicOper is neither 0 nor 1, a value GetMarkRuleGroup does not
            // produce.
            return false;
        }

        //获取打分类型和打分消息
        private bool GetScore(object obj, string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            // Extracts the candidate's value through the rule's FindParams and compares it with
            // the standard answer, returning pass or fail plus a '@#$'-separated detail string for
            // AddPingMarkRule. FindParams and StdAnswer are used unconditionally, and
            // OperatorParam whenever extraction succeeds.
            ScoreMsg = "";
            // The object passed in is the COM Document or the Open XML MainDocumentPart from
            // GetOperObjectByType, matching the parameter class chosen by GetMarkRule for the
            // group's ParseType.
            KsAnswerOfString ksAnswer = markRule.FindParams.GetKsAnswer(obj, PingFile);

            //比较信息
            string strOperInfo = "";
            bool bPanResult = false;
            // An extraction error skips the comparison entirely, so the rule fails.
            if (string.IsNullOrEmpty(ksAnswer.ErrInfo))
            {
                // A list result is compared with the list comparison; otherwise the single text is
                // compared.
                if (ksAnswer.LstResult == null)
                {
                    bPanResult = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, ksAnswer.KsAnswerTxt, markRule.StdAnswer, ref strOperInfo);
                }
                else
                {
                    bPanResult = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, ksAnswer.LstResult, markRule.StdAnswer, ref strOperInfo);
                }
            }
            // 获取评分详情信息
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            //标准答案
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            // The layout is description@#$standard@#$Err plus message (three parts) on error, or
            // description@#$standard@#$candidate@#$operator@#$comparison (five parts) otherwise;
            // AddPingMarkRule relies on these part counts.
            if (!string.IsNullOrEmpty(ksAnswer.ErrInfo))
            {
                ScoreMsg += "@#$" + "Err" + ksAnswer.ErrInfo;
            }
            else
            {
                //考生答案
                ScoreMsg += "@#$" + ksAnswer.GetKsAnswerInfo();
                //操作符
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                //比较结果
                ScoreMsg += "@#$" + strOperInfo;
            }
            return bPanResult;
        }

        //读取评分配置信息
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont, ref string SubjectType)
        {
            // Parses the convention into groups (element children of QuestItem), each holding
            // score points (their element children), each carrying one rule tree. Any problem
            // aborts the whole parse and returns null with a message in m_ShowErr.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            XmlDocument doc = new XmlDocument();
            // Clearing XmlResolver stops loading from resolving external DTDs or entities.
            doc.XmlResolver = null;
            XmlNode root = null;
            try
            {
                //加载xml格式字符串
                try
                {
                    // If LoadXml rejects the text, the same text is loaded again from its UTF-8
                    // bytes; a failure there too goes to the general catch.
                    doc.LoadXml(strAnsCont);
                }
                catch
                {
                    //解决编码解析问题
                    using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        doc.Load(stream);
                    }

                }
                root = doc.SelectSingleNode("/QuestItem");
                // A missing QuestItem root makes this cast yield null and throw, which is reported
                // as a format error.
                SubjectType = (root as XmlElement).GetAttribute("SubjectType");

                List<ScorePointGroup> lstScorePoint = new List<ScorePointGroup>();
                //获取跟节点虚拟的节点列表
                XmlNodeList rootNodes = root.ChildNodes;
                foreach (XmlNode rootNode in rootNodes)
                {
                    // Comments, text and other non-element nodes between groups are ignored, here
                    // and in the inner loops.
                    if ((rootNode as XmlElement) == null)
                    {
                        continue;
                    }
                    //文件名
                    string strFileName = (rootNode as XmlElement).GetAttribute("FileName");
                    //解析类型
                    string strParseType = (rootNode as XmlElement).GetAttribute("ParseType");
                    //Office版本
                    string strOfficeType = (rootNode as XmlElement).GetAttribute("OfficeType");

                    // A missing ParseType means Open XML (0) and a missing OfficeType means 1;
                    // non-numeric values throw and fail the whole parse.
                    int intParseType = string.IsNullOrEmpty(strParseType) ? 0 : System.Convert.ToInt32(strParseType);
                    int intOfficeType = string.IsNullOrEmpty(strOfficeType) ? 1 : System.Convert.ToInt32(strOfficeType);
                    ScorePointGroup scorePointGroup = new ScorePointGroup();
                    scorePointGroup.FileName = strFileName;
                    scorePointGroup.ParseType = intParseType;
                    scorePointGroup.OfficeType = intOfficeType;
                    scorePointGroup.PassWord = (rootNode as XmlElement).GetAttribute("PassWord");
                    XmlNodeList vNodes = rootNode.ChildNodes;
                    List<ScorePointDefine> lstMarkRule = new List<ScorePointDefine>();
                    foreach (XmlNode vNode in vNodes)
                    {
                        XmlElement eVNode = vNode as XmlElement;
                        if (eVNode == null)
                        {
                            continue;
                        }

                        string sVIsSingleMarkRule = eVNode.GetAttribute("IsSingleMarkRule");
                        int iVIsSingleMarkRule = string.IsNullOrEmpty(sVIsSingleMarkRule) ? 0 : System.Convert.ToInt32(sVIsSingleMarkRule);
                        string strVWepName = eVNode.GetAttribute("WepName");

                        string strVWepType = eVNode.GetAttribute("WepType");
                        // WepType is matched case-insensitively against the fourteen names that
                        // GetMarkRule handles; any other value, including a missing attribute,
                        // aborts parsing.
                        if (!"ParaFind".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"TextFrameFind".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"PageSetup".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"FormatParaGraph".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"Document".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"TableTestRowCol".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"TableSelectRowCol".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"FormatPicture".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"SmartArt".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"Chart".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"Shape".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"TableTest".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"Common".Equals(strVWepType, StringComparison.OrdinalIgnoreCase)
                            && !"Custom".Equals(strVWepType, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new PingException("暂不支持题型'" + strVWepType + "'的解析");
                        }

                        ScorePointDefine scorePointDefine = new ScorePointDefine();
                        scorePointDefine.IsSingleMarkRule = iVIsSingleMarkRule;
                        scorePointDefine.WepName = strVWepName;
                        scorePointDefine.WepType = strVWepType;

                        //规则集合
                        MarkRule markRule = null;
                        foreach (XmlNode item in eVNode.ChildNodes)
                        {
                            XmlElement eItem = item as XmlElement;
                            if (eItem == null)
                            {
                                continue;
                            }

                            // Element names are compared case-insensitively; if several
                            // markrulegroup children exist, the last one parsed replaces the
                            // earlier ones.
                            if (eItem.Name.ToLower() == "markrulegroup")
                            {
                                markRule = GetMarkRuleGroup(eItem, strVWepType, intParseType);
                            }
                            if (eItem.Name.ToLower() == "scorepointdesc")
                            {
                                scorePointDefine.ScorePointDesc = eItem.InnerText;
                            }
                        }
                        // A score point without a markrulegroup child aborts the whole parse.
                        if (markRule == null)
                        {
                            throw new PingException("解析评分规则对象为空");
                        }
                        scorePointDefine.MarkRule = markRule;
                        lstMarkRule.Add(scorePointDefine);
                    }
                    scorePointGroup.ScorePointDefineLst = lstMarkRule;
                    lstScorePoint.Add(scorePointGroup);
                }
                return lstScorePoint;
            }
            catch (PingException ex)
            {
                // PingException messages are appended, while any other exception (malformed XML,
                // missing root, non-numeric attribute) overwrites ShowErr with a generic format
                // message.
                m_ShowErr += ex.Message;
                return null;
            }
            catch (Exception)
            {
                m_ShowErr = "约定格式不正确";
                return null;
            }
        }

        //规则集合
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType)
        {
            // Builds one rule node from a markrulegroup element. Only 'And' (any case) gives
            // LogicOper 0, and a missing or different value means Or (1). FullScore must parse as
            // a decimal or the whole convention fails. markrule and markrulegroup children are
            // kept in document order, recursing into nested groups.
            MarkRule markRule = new MarkRule();
            //规则组逻辑And Or
            markRule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            //满分
            markRule.FullScore = System.Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            //是否为叶子规则
            markRule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));

            //子规则集合
            List<MarkRule> lstMRule = new List<MarkRule>();

            foreach (XmlNode item in xmlElement.ChildNodes)
            {
                XmlElement eItem = item as XmlElement;
                if (eItem == null)
                {
                    continue;
                }

                //子规则
                if (eItem.Name.ToLower() == "markrule")
                {
                    // GetMarkRule builds the leaf that GetScore evaluates; a nested group comes
                    // from the recursive call below.
                    lstMRule.Add(GetMarkRule(eItem, WepType, ParseType));
                }
                //父规则,递归调用
                if (eItem.Name.ToLower() == "markrulegroup")
                {
                    lstMRule.Add(GetMarkRuleGroup(eItem, WepType, ParseType));
                }
            }

            markRule.MarkRuleLst = lstMRule;

            return markRule;
        }

        /// <summary>
        /// Builds a leaf rule from a markrule element. FindParams picks an extraction class by
        /// WepType and ParseType, OperatorParam sets the comparison options and operator, and
        /// StdAnswer collects the expected values. Children with other names are ignored, and a
        /// repeated child replaces the earlier one.
        /// </summary>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType)
        {
            MarkRule markRule = new MarkRule();
            // A missing or non-decimal FullScore throws and aborts the whole convention parse.
            markRule.FullScore = System.Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));

            //规则集合
            foreach (XmlNode item in xmlElement.ChildNodes)
            {
                XmlElement eItem = item as XmlElement;
                if (eItem == null)
                {
                    continue;
                }
                if (item.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))             //查找字符集合
                {
                    // For most types ParseType 1 swaps the Open XML parameter class for the COM
                    // one, so the class matches the object opened for the group.
                    if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))   //普通查找
                    {
                        AbstractWordParseParamOfParaFind findParam = new WordParseParamOfParaFindXml();// Xml方式解析
                        if (ParseType == 1)
                        {
                            findParam = new WordParseParamOfParaFindCom();
                        }
                        //段落号
                        int iPara = ScoringConst.SetFindParam(eItem.GetAttribute("Para"));
                        // A 0 from SetFindParam leaves the class's own default in place rather
                        // than overwriting it; Count and SectionsNum below follow the same
                        // pattern.
                        if (iPara != 0)
                        {
                            findParam.Para = iPara; // 在vb中，未订制，置为0
                        }
                        //查找值
                        findParam.Find = eItem.GetAttribute("Find");

                        //数量
                        int iRC = ScoringConst.SetFindParam(eItem.GetAttribute("Count"));
                        if (iRC != 0)
                        {
                            findParam.Count = iRC; // 在vb中，未订制，置为0
                        }

                        //SectionNum                                           
                        int iSectionsNum = ScoringConst.SetFindParam(eItem.GetAttribute("SectionsNum"));
                        if (iSectionsNum != 0)
                        {
                            findParam.SectionsNum = iSectionsNum; // 在vb中，未订制，置为0
                        }

                        //标准答案
                        findParam.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);

                        findParam.Define1 = eItem.GetAttribute("Define1");
                        findParam.Define2 = eItem.GetAttribute("Define2");
                        findParam.Define3 = eItem.GetAttribute("Define3");
                        findParam.Define4 = eItem.GetAttribute("Define4");

                        markRule.FindParams = findParam;
                    }
                    else if ("TextFrameFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))//文本框查找
                    {
                        // 业务系统配置查询文本框段落号为0
                        AbstractWordParseParamOfTextFrameFind findParam3 = new WordParseParamOfTextFrameFindXml(); // Xml方式解析
                        if (ParseType == 1)
                        {
                            findParam3 = new WordParseParamOfTextFrameFindCom();
                        }
                        //修复元素空时异常
                        if (!string.IsNullOrWhiteSpace(eItem.GetAttribute("Find_TextFrameNum")))
                        {
                            // Reached only for a non-blank attribute, so an empty
                            // Find_TextFrameNum keeps the class default.
                            findParam3.Find_TextFrameNum = ScoringConst.SetFindParam(eItem.GetAttribute("Find_TextFrameNum"));
                        }
                        //查找值
                        findParam3.Find = eItem.GetAttribute("Find");

                        //数量
                        findParam3.Count = ScoringConst.SetFindParam(eItem.GetAttribute("Count"));

                        //标准答案
                        findParam3.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);

                        //修复段落为空时异常
                        findParam3.Para = ScoringConst.SetFindParam(eItem.GetAttribute("Para"));

                        //首字下沉段落包含5个字符
                        findParam3.DropCapNum = ScoringConst.SetFindParam(eItem.GetAttribute("DropCapNum"));
                        //原始取值
                        findParam3.RelativeObj = eItem.GetAttribute("RelativeObj");

                        findParam3.Define1 = eItem.GetAttribute("Define1");
                        findParam3.Define2 = eItem.GetAttribute("Define2");
                        findParam3.Define3 = eItem.GetAttribute("Define3");

                        markRule.FindParams = findParam3;
                    }
                    else if ("PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase))//页面设置
                    {
                        AbstractWordParseParamOfPageSetup findParam4 = new WordParseParamOfPageSetupXml(); // Xml方式解析
                        if (ParseType == 1)
                        {
                            findParam4 = new WordParseParamOfPageSetupCom();
                        }

                        string NumSectionNum = eItem.GetAttribute("SectionsNum");
                        // SectionsNum and HeaderFooterIndex use Convert.ToInt32 directly, so a
                        // non-numeric value aborts parsing, while an empty one keeps the default.
                        if (!string.IsNullOrEmpty(NumSectionNum))
                        {
                            findParam4.SectionsNum = System.Convert.ToInt32(NumSectionNum);
                        }

                        if (!string.IsNullOrWhiteSpace(eItem.GetAttribute("Find_TextFrameNum")))
                        {
                            findParam4.Find_TextFrameNum = ScoringConst.SetFindParam(eItem.GetAttribute("Find_TextFrameNum"));
                        }

                        string Define3 = eItem.GetAttribute("HeaderFooterIndex");
                        if (!string.IsNullOrEmpty(Define3))
                        {
                            findParam4.HeaderFooterIndex = System.Convert.ToInt32(Define3);
                        }

                        findParam4.Define1 = eItem.GetAttribute("Define1");
                        findParam4.Define2 = eItem.GetAttribute("Define2");

                        findParam4.Define7 = eItem.GetAttribute("Define7");
                        findParam4.Define8 = eItem.GetAttribute("Define8");

                        //标准答案
                        findParam4.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);

                        markRule.FindParams = findParam4;
                    }
                    else if ("FormatParaGraph".Equals(WepType, StringComparison.OrdinalIgnoreCase))//段落格式查找
                    {
                        // This type exists only as a COM class, so asking for Open XML is a parse
                        // error rather than a fallback.
                        if (ParseType != 1)
                        {
                            throw new PingException("[FormatParaGraph]不存在OpenXML解析方式");
                        }
                        AbstractWordParseParamOfFormatParaGraph findParam6 = new WordParseParamOfFormatParaGraphCom();
                        findParam6.Para = ScoringConst.SetFindParam(eItem.GetAttribute("Para"));
                        findParam6.Count = ScoringConst.SetFindParam(eItem.GetAttribute("Count"));
                        findParam6.DropCapNum = ScoringConst.SetFindParam(eItem.GetAttribute("DropCapNum"));
                        findParam6.FindWordString = eItem.GetAttribute("FindWordString");

                        //标准答案
                        findParam6.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);
                        markRule.FindParams = findParam6;
                    }
                    else if ("Document".Equals(WepType, StringComparison.OrdinalIgnoreCase))//文档属性查找
                    {
                        AbstractWordParseParamOfDocument findParam7 = new WordParseParamOfDocumentXml();
                        if (ParseType == 1)
                        {
                            findParam7 = new WordParseParamOfDocumentCom();
                        }

                        // 节号
                        string NumPageIndex = eItem.GetAttribute("PageIndex");
                        if (!string.IsNullOrEmpty(NumPageIndex))
                        {
                            findParam7.PageIndex = ScoringConst.SetFindParam(NumPageIndex);
                        }

                        // 查找值
                        findParam7.Find = eItem.GetAttribute("Find");

                        findParam7.Para = ScoringConst.SetFindParam(eItem.GetAttribute("Para")); // 行（段落号）
                        // For this type the Row and Col attributes feed BeginPara and EndPara.
                        findParam7.BeginPara = ScoringConst.SetFindParam(eItem.GetAttribute("Row"));
                        findParam7.EndPara = ScoringConst.SetFindParam(eItem.GetAttribute("Col"));
                        findParam7.Count = ScoringConst.SetFindParam(eItem.GetAttribute("Count"));
                        findParam7.ExtendDefine = eItem.GetAttribute("ExtendDefine"); //列（扩展属性名称）
                        findParam7.Find_Result = eItem.GetAttribute("Find_Result"); //标准答案

                        //节
                        string NumSectionNum = eItem.GetAttribute("SectionsNum");
                        if (!string.IsNullOrEmpty(NumSectionNum))
                        {
                            findParam7.SectionsNum = System.Convert.ToInt32(NumSectionNum);
                        }

                        //标准答案
                        findParam7.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);
                        findParam7.Define1 = eItem.GetAttribute("Define1");
                        markRule.FindParams = findParam7;
                    }
                    else if ("TableTestRowCol".Equals(WepType, StringComparison.OrdinalIgnoreCase))//表格查行查列
                    {
                        AbstractWordParseParamOfTableTestRowCol findParam8 = new WordParseParamOfTableTestRowColXml();
                        if (ParseType == 1)
                        {
                            findParam8 = new WordParseParamOfTableTestRowColCom();
                        }
                        // TableNo below falls back to 1 whenever SetFindParam gives less than 1.
                        findParam8.Row = ScoringConst.SetFindParam(eItem.GetAttribute("Row"));
                        findParam8.Col = ScoringConst.SetFindParam(eItem.GetAttribute("Col"));
                        findParam8.ColsToBeCompared = eItem.GetAttribute("ColsToBeCompared"); // 在vb中，未订制，置为0
                        //表格设置，默认是1
                        findParam8.TableNo = ScoringConst.SetFindParam(eItem.GetAttribute("TableNo")) < 1 ? 1 : ScoringConst.SetFindParam(eItem.GetAttribute("TableNo"));
                        findParam8.CellsType = eItem.GetAttribute("CellsType");
                        findParam8.LinkedExcelName = eItem.GetAttribute("LinkedExcelName");
                        //标准答案
                        findParam8.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);
                        findParam8.Find = eItem.GetAttribute("Find");
                        //数量
                        findParam8.Count = ScoringConst.SetFindParam(eItem.GetAttribute("Count"));
                        // 添加shapeType以及shapeName解析
                        findParam8.ShapeType = eItem.GetAttribute("ShapeType");
                        findParam8.ShapeName = eItem.GetAttribute("PictureName");
                        findParam8.Define1 = eItem.GetAttribute("Define1");
                        findParam8.Define2 = eItem.GetAttribute("Define2");
                        findParam8.Define3 = eItem.GetAttribute("Define3");
                        findParam8.Define4 = eItem.GetAttribute("Define4");
                        findParam8.Define5 = eItem.GetAttribute("Define5");
                        findParam8.Define6 = eItem.GetAttribute("Define6");
                        findParam8.Define7 = eItem.GetAttribute("Define7");
                        findParam8.Define8 = eItem.GetAttribute("Define8");
                        markRule.FindParams = findParam8;
                    }
                    else if ("TableSelectRowCol".Equals(WepType, StringComparison.OrdinalIgnoreCase))//表格选定行列
                    {
                        // Like FormatParaGraph, only the COM class exists for this type.
                        if (ParseType != 1)
                        {
                            throw new PingException("[TableSelectRowCol]不存在OpenXML解析方式");
                        }
                        AbstractWordParseParamOfTableSelectRowCol findParam9 = new WordParseParamOfTableSelectRowColCom();
                        findParam9.Row = ScoringConst.SetFindParam(eItem.GetAttribute("Row"));  //1（vb中的用户设计行，次数）
                        findParam9.Col = ScoringConst.SetFindParam(eItem.GetAttribute("Col")); //1（vb中的用户设计列，大小）
                        //表格设置，默认是1
                        findParam9.TableNo = ScoringConst.SetFindParam(eItem.GetAttribute("TableNo")) < 1 ? 1 : ScoringConst.SetFindParam(eItem.GetAttribute("TableNo"));
                        findParam9.ColsToBeCompared = eItem.GetAttribute("ColsToBeCompared");
                        //标准答案
                        findParam9.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);

                        markRule.FindParams = findParam9;
                    }
                    else if ("FormatPicture".Equals(WepType, StringComparison.OrdinalIgnoreCase))//图片格式
                    {
                        AbstractWordParseParamOfFormatPicture findParam10 = new WordParseParamOfPictureXml();
                        if (ParseType == 1)
                        {
                            findParam10 = new WordParseParamOfFormatPictureCom();
                        }

                        //段落号
                        findParam10.Para = ScoringConst.SetFindParam(eItem.GetAttribute("Para")); // 在vb中，未订制，置为0
                        findParam10.Row = ScoringConst.SetFindParam(eItem.GetAttribute("Row"));
                        findParam10.Col = ScoringConst.SetFindParam(eItem.GetAttribute("Col"));
                        findParam10.Pic_Name = eItem.GetAttribute("PictureName");
                        //标准答案
                        findParam10.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);
                        findParam10.Define1 = eItem.GetAttribute("Define1");
                        findParam10.Define2 = eItem.GetAttribute("Define2");
                        findParam10.Define3 = eItem.GetAttribute("Define3");
                        findParam10.Define4 = eItem.GetAttribute("Define4");
                        markRule.FindParams = findParam10;
                    }
                    else if ("SmartArt".Equals(WepType, StringComparison.OrdinalIgnoreCase))//SmartArt
                    {
                        AbstractWordParseParamOfSmartArt findParam11 = new WordParseParamOfSmartArtXml();
                        if (ParseType == 1)
                        {
                            findParam11 = new WordParseParamOfSmartArtCom();
                        }

                        findParam11.Para = ScoringConst.SetFindParam(eItem.GetAttribute("Para"));  // 在vb中，未订制，置为0
                        findParam11.SmartArtNum = ScoringConst.SetFindParam(eItem.GetAttribute("SmartArtNum")); // 在vb中，未订制，置为0
                        findParam11.SmartArtNodeNum = ScoringConst.SetFindParam(eItem.GetAttribute("SmartArtNodeNum"));

                        //查找值
                        findParam11.Find = eItem.GetAttribute("Find");

                        findParam11.Define1 = eItem.GetAttribute("Define1");
                        findParam11.Define2 = eItem.GetAttribute("Define2");

                        //标准答案
                        findParam11.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);
                        markRule.FindParams = findParam11;
                    }
                    else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))//图表
                    {
                        if (ParseType != 1)
                        {
                            throw new PingException("[Chart]不存在OpenXML解析方式");
                        }
                        AbstractWordParseParamOfChart findParam12 = new WordParseParamOfChartCom();
                        // Find_SeriesPoints below becomes 1 whenever SetFindParam gives 0 or less.
                        findParam12.ChartNum = ScoringConst.SetFindParam(eItem.GetAttribute("ChartNum")); // 在vb中，未订制，置为0
                        findParam12.SeriesIndex = ScoringConst.SetFindParam(eItem.GetAttribute("SeriesIndex")); // 在vb中，未订制，置为0
                        findParam12.ExtendDefine = eItem.GetAttribute("ExtendDefine"); // 在vb中，未订制，置为0

                        //新常量：系列点格式
                        findParam12.Find_SeriesPointsFormat = eItem.GetAttribute("Find_SeriesPointsFormat");
                        //新常量：系列点数
                        findParam12.Find_SeriesPoints = ScoringConst.SetFindParam(eItem.GetAttribute("Find_SeriesPoints")) <= 0 ? 1 : ScoringConst.SetFindParam(eItem.GetAttribute("Find_SeriesPoints"));

                        findParam12.Define1 = eItem.GetAttribute("Define1");

                        //标准答案
                        findParam12.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);
                        markRule.FindParams = findParam12;
                    }
                    else if ("Shape".Equals(WepType, StringComparison.OrdinalIgnoreCase))//图形
                    {
                        if (ParseType != 1)
                        {
                            throw new PingException("[Shape]不存在OpenXML解析方式");
                        }
                        AbstractWordParseParamOfShape findParam13 = new WordParseParamOfShapeCom();
                        findParam13.ShapeNum = ScoringConst.SetFindParam(eItem.GetAttribute("ShapeNum")); // 在vb中，未订制，置为0
                        findParam13.Find = eItem.GetAttribute("Find");

                        //标准答案
                        findParam13.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);

                        findParam13.Define1 = eItem.GetAttribute("Define1");
                        findParam13.Define2 = eItem.GetAttribute("Define2");
                        findParam13.Define3 = eItem.GetAttribute("Define3");
                        markRule.FindParams = findParam13;
                    }
                    else if ("TableTest".Equals(WepType, StringComparison.OrdinalIgnoreCase))//表格
                    {
                        // TableTest is the reverse case: only an Open XML class exists, so
                        // ParseType 1 is rejected.
                        if (ParseType == 1)
                        {
                            throw new PingException("[TableTest]不存在Com解析方式");
                        }
                        AbstractWordParseParamOfTableTest findParam14 = new WordParseParamOfTableTestXml();
                        findParam14.Row = ScoringConst.SetFindParam(eItem.GetAttribute("Row")); // 在vb中，未订制，置为0
                        findParam14.Col = ScoringConst.SetFindParam(eItem.GetAttribute("Col"));
                        findParam14.ColsToBeCompared = eItem.GetAttribute("ColsToBeCompared");
                        //表格设置，默认是1
                        findParam14.TableNo = ScoringConst.SetFindParam(eItem.GetAttribute("TableNo")) < 1 ? 1 : ScoringConst.SetFindParam(eItem.GetAttribute("TableNo"));

                        //标准答案
                        findParam14.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);

                        markRule.FindParams = findParam14;
                    }
                    else if ("Common".Equals(WepType, StringComparison.OrdinalIgnoreCase)) // 通用查找
                    {
                        // Common always uses the COM class, whatever ParseType the group declares.
                        AbstractParseParamOfCommon findParam15 = new ParseParamOfCommonCom();
                        //段落号
                        int iPara = ScoringConst.SetFindParam(eItem.GetAttribute("Para"));
                        if (iPara != 0)
                        {
                            findParam15.Para = iPara; // 在vb中，未订制，置为0
                        }
                        //查找值
                        findParam15.Find = eItem.GetAttribute("Find");
                        findParam15.FindResult = eItem.GetAttribute("FindResult");
                        //shape类型
                        findParam15.ShapeType = eItem.GetAttribute("ShapeType");
                        //Field域类型
                        findParam15.FieldType = eItem.GetAttribute("FieldType");
                        //数量
                        int iRC = ScoringConst.SetFindParam(eItem.GetAttribute("Count"));
                        if (iRC != 0)
                        {
                            findParam15.Count = iRC; // 在vb中，未订制，置为0
                        }

                        //SectionNum                                           
                        int iSectionsNum = ScoringConst.SetFindParam(eItem.GetAttribute("SectionsNum"));
                        if (iSectionsNum != 0)
                        {
                            findParam15.SectionsNum = iSectionsNum; // 在vb中，未订制，置为0
                        }

                        //标准答案
                        findParam15.OpvbKey = OfficePropValueBase.SetStdAnswer(eItem);

                        findParam15.Define1 = eItem.GetAttribute("Define1");
                        findParam15.Define2 = eItem.GetAttribute("Define2");
                        findParam15.Define3 = eItem.GetAttribute("Define3");
                        findParam15.Define4 = eItem.GetAttribute("Define4");
                        findParam15.Define5 = eItem.GetAttribute("Define5");
                        findParam15.Define6 = eItem.GetAttribute("Define6");
                        findParam15.Define7 = eItem.GetAttribute("Define7");
                        findParam15.Define8 = eItem.GetAttribute("Define8");

                        markRule.FindParams = findParam15;
                    }
                    else if ("Custom".Equals(WepType, StringComparison.OrdinalIgnoreCase))//自定义查找
                    {
                        if (ParseType != 1)
                        {
                            throw new PingException("[Custom]不存在OpenXML解析方式");
                        }
                        // Custom keeps the whole FindParams element for the class to read by
                        // itself.
                        WordParseParamOfCustomCom findParam5 = new WordParseParamOfCustomCom();
                        findParam5.xeFindParams = eItem;
                        markRule.FindParams = findParam5;
                    }
                }
                else if (item.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))//比较条件
                {
                    // Each boolean option is true only for the exact value '1'. ValueType and the
                    // operator code in the element text must be integers, or parsing aborts.
                    markRule.OperatorParam = new OperatorParam();
                    markRule.OperatorParam.CaseSensitive = "1".Equals(eItem.GetAttribute("CaseSensitive"));
                    markRule.OperatorParam.IgnoreAllBlanks = "1".Equals(eItem.GetAttribute("IgnoreAllBlanks"));
                    markRule.OperatorParam.IgnoreAllLineBreak = "1".Equals(eItem.GetAttribute("IgnoreAllLineBreak"));
                    markRule.OperatorParam.IgnorePunctuations = "1".Equals(eItem.GetAttribute("IgnorePunctuations"));
                    //忽略双引号的大小写
                    markRule.OperatorParam.IgnoreQuotesCase = "1".Equals(eItem.GetAttribute("IgnoreQuotesCase"));
                    //忽略分隔符
                    markRule.OperatorParam.IgnorePuncStrings = eItem.GetAttribute("IgnorePuncStrings");

                    //忽略忽略分隔符分割的字符
                    markRule.OperatorParam.IgnorePuncWordStrings = eItem.GetAttribute("IgnorePuncWordStrings");

                    //对比字符串:  0代表字符串，1代表数字，2代表日期，3代表字符串集合
                    markRule.OperatorParam.ValueType = System.Convert.ToInt32(eItem.GetAttribute("ValueType"));
                    markRule.OperatorParam.IsTrueOrFalseToInt = eItem.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : System.Convert.ToInt32(eItem.GetAttribute("IsTrueOrFalseToInt"));
                    //对比字符串
                    markRule.OperatorParam.OperType = System.Convert.ToInt32(eItem.InnerText);
                }
                else if (item.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))//标准答案
                {
                    // Value children become the expected answers, and ValueDesc supplies the label
                    // shown before the standard answer in messages.
                    markRule.StdAnswer = new StdAnswer();
                    List<string> tmp = new List<string>();
                    foreach (XmlNode temp in eItem.ChildNodes)
                    {
                        XmlElement eItem2 = temp as XmlElement;
                        if (eItem2 == null)
                        {
                            continue;
                        }
                        if (temp.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                        {
                            tmp.Add(temp.InnerText);
                        }
                        else if (temp.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                        {
                            markRule.StdAnswer.StdAnswerValueDesc = temp.InnerText;
                        }
                    }
                    // One Value gives AnsType 0 with a single text, two or more give AnsType 1
                    // with a list, and none aborts parsing.
                    if (tmp.Count == 0)
                    {
                        throw new PingException("未定义标准作答");
                    }
                    else if (tmp.Count == 1)
                    {
                        markRule.StdAnswer.AnsType = 0;
                        markRule.StdAnswer.StdAnswerText = tmp[0];
                    }
                    else
                    {
                        markRule.StdAnswer.AnsType = 1;
                        markRule.StdAnswer.StdAnswerLst = tmp;
                    }
                }
            }

            return markRule;
        }

        //关闭应用对象
        private void CloseApp(int OfficeType)
        {
            // Releases whatever the last group opened: it quits the COM application without saving
            // and closes the Open XML package. Errors are swallowed so that cleanup does not
            // replace the group's result.
            try
            {
                if (this.objAppWord != null)
                {
                    try
                    {
                        object missing = System.Reflection.Missing.Value;
                        object SaveChanges = WdSaveOptions.wdDoNotSaveChanges;
                        this.objAppWord.Quit(ref SaveChanges, ref missing, ref missing);
                        this.objAppWord = null;
                    }
                    finally
                    {
                        // Runs even if Quit fails and kills every process with the chosen name on
                        // the machine, not only the one started here.
                        KillProcess(OfficeType == 1 ? "WINWORD" : "WPS");
                    }
                }
                // Closing the package releases its file handle before the next group opens a file.
                if (this.wordDocument != null)
                {
                    this.wordDocument.Close();
                    this.wordDocument = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// 结束所有进程
        /// </summary>
        private static void KillProcess(string processName)
        {
            // Process.Kill ends each process immediately; the try wraps the whole loop, so one
            // failure leaves later processes running.
            System.Diagnostics.Process[] proc = Process.GetProcessesByName(processName);
            try
            {
                foreach (Process p in proc)
                {
                    p.Kill();
                    p.Close();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 获取操作对象
        /// </summary>
        private object GetOperObjectByType(string fileFullName, int OfficeType, int parseType, string passWord)
        {
            // Returns the object GetScore hands to the parameter classes: a COM Document for
            // parseType 1, otherwise a MainDocumentPart.
            object objOper;
            if (parseType == 1)
            {
                try
                {
                    objOper = InitWordDocmentCom(fileFullName, OfficeType);
                }
                catch (Exception ex)
                {
                    // Only errors whose text contains an entry of ArrComExceptionKey get one more
                    // attempt after the application processes are killed; a failure of the retry
                    // propagates.
                    if (IsExistsComExceptionMsg(ex.Message))
                    {
                        //有些操作打开文件比较慢
                        KillProcess(OfficeType == 1 ? "WINWORD" : "WPS");
                        objOper = InitWordDocmentCom(fileFullName, OfficeType);
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            else
            {
                // Up to three Open XML attempts are made. A sharing-violation IOException kills
                // the processes and waits 500 ms before retrying, and fails outright on the third
                // attempt. Other IOExceptions retry immediately and, after three, end in the
                // PingException below; non-IO exceptions propagate at once.
                int safeTimeIndex = 0;
                //加入循环解决“另一进程使用，无法访问/being used by another process”
                while (safeTimeIndex++ < 3)
                {
                    try
                    {
                        objOper = GetWordXmlObject(fileFullName);
                    }
                    catch (IOException ex)
                    {
                        if (IsExistsExceptionMsg(ex.Message, ArrUsedByProcessException))
                        {
                            if (safeTimeIndex == 3)
                            {
                                throw ex;
                            }
                            KillProcess(OfficeType == 1 ? "WINWORD" : "WPS");
                            System.Threading.Thread.Sleep(500);
                        }
                        continue;
                    }
                    return objOper;
                }
                throw new PingException("创建WordXml对象失败。");
            }

            return objOper;
        }

        /// <summary>
        /// 加载com方式word文档对象
        /// </summary>
        private Object InitWordDocmentCom(string fileFullName, int officeType)
        {
            // Starts a new automation application on every call and keeps it in objAppWord, where
            // CloseApp later quits it.
            Object fileName = fileFullName;
            Object missingValue = System.Reflection.Missing.Value;
            Object confirmConversions = true;
            Object readOnly = false;//是否可见
            // Both branches construct the same interop Application class and store it in
            // objAppWord.
            if (officeType != 4)
            {
                objAppWord = new Microsoft.Office.Interop.Word.Application();
            }
            else
            {
                // WPS Writer (ProgID "Kwps.Application") answers through Word's object model: the Word
                // stand-in's Application here, no COM activation.
                object comObject = new Microsoft.Office.Interop.Word.Application();
                objAppWord = comObject as Microsoft.Office.Interop.Word.Application;
            }

            try
            {
                // In Documents.Open argument order, the variable readOnly fills the Visible and
                // OpenAndRepair slots, so the first attempt opens the document hidden and without
                // repair.
                Microsoft.Office.Interop.Word.Document tmpDocument = objAppWord.Documents.Open(ref fileName,
                     ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                     ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                     ref missingValue, ref missingValue, ref readOnly, ref readOnly,
                     ref missingValue, ref missingValue, ref missingValue);

                tmpDocument.Activate();
                return tmpDocument;
            }
            catch
            {
                // After any failure, FixWord edits header parts of the file on disk. The file is
                // then opened again with the confirmConversions variable (true) in the
                // OpenAndRepair slot, and a second failure propagates.
                FixWord(fileFullName);
                Microsoft.Office.Interop.Word.Document tmpDocument = objAppWord.Documents.Open(ref fileName,
                     ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                     ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                     ref missingValue, ref missingValue, ref readOnly, ref confirmConversions,
                     ref missingValue, ref missingValue, ref missingValue);

                tmpDocument.Activate();

                return tmpDocument;
            }
        }

        /// <summary>
        /// 加载OpenXml方式word文档对象
        /// </summary>
        private MainDocumentPart GetWordXmlObject(string fileFullName)
        {
            try
            {
                // Opens read-only (second argument false) and keeps the package in wordDocument so
                // that CloseApp can close it.
                wordDocument = WordprocessingDocument.Open(fileFullName, false);
            }
            catch (Exception ex)
            {
                // Only failures whose text contains 'Invalid Hyperlink' are handled. The file is
                // copied to the temp folder, bad external relationship targets are rewritten in
                // the copy, and the copy is opened editable, leaving the candidate's own file
                // unchanged.
                if (!ex.Message.Contains("Invalid Hyperlink"))
                {
                    throw ex;
                }
                else
                {
                    // Both arguments are the same path, and CopyFile only uses the second for its
                    // file name; FixUri then gives every invalid target the same replacement.
                    string targetFile = CopyFile(fileFullName, fileFullName);
                    FixInvalidUri(targetFile, (brokenUri) => { return this.FixUri(brokenUri); });
                    wordDocument = WordprocessingDocument.Open(targetFile, true);
                }
            }
            return wordDocument.MainDocumentPart;
        }

        /// <summary>
        /// Rewrites the candidate's file in place. In each zip entry whose name starts with
        /// word/header, it deletes every stretch from a &lt;w:dataBinding start to the next
        /// &lt;w:text/&gt; and then saves the archive. Any exception is swallowed.
        /// </summary>
        private void FixWord(string filePath)
        {
            try
            {
                // The lazy .+? stops at the first <w:text/> after each dataBinding, and without
                // RegexOptions.Singleline a match does not cross a line break.
                Regex regex = new Regex("<w:dataBinding.+?<w:text/>");

                using (ZipFile zipFile = ZipFile.Read(filePath))
                {
                    // Entry names are copied to a list first, so the loop is not iterating the
                    // archive's entries while UpdateEntry changes them.
                    foreach (string fileName in zipFile.EntryFileNames.ToList())
                    {
                        if (!fileName.StartsWith("word/header"))
                        {
                            continue;
                        }

                        using (Ionic.Crc.CrcCalculatorStream zipStream = zipFile[fileName].OpenReader())
                        {
                            using (StreamReader reader = new StreamReader(zipStream, Encoding.UTF8))
                            {
                                string documentContent = reader.ReadToEnd();

                                if (regex.IsMatch(documentContent))
                                {
                                    string fix = regex.Replace(documentContent, m => "");
                                    zipFile.UpdateEntry(fileName, fix, Encoding.UTF8);
                                }
                            }
                        }
                    }
                    // Save writes the archive back to the path it was read from.
                    zipFile.Save();
                }
            }
            catch { }
        }

        //拷贝文件
        private string CopyFile(string fileFullName, string newFileFullName)
        {
            //系统临时目录
            string tempFullName = Path.GetTempPath();
            // The copy goes into the user's temp folder under the source file name and overwrites
            // any earlier copy with that name.
            if (!Directory.Exists(tempFullName))
            {
                Directory.CreateDirectory(tempFullName);
            }
            //拷贝文件生存地址（有读写权限的地方）
            string newFileFullName2 = Path.Combine(tempFullName, Path.GetFileName(newFileFullName));

            File.Copy(fileFullName, newFileFullName2, true);

            //重新返回新地址
            return newFileFullName2;
        }

        /// <summary>
        /// Ignores the broken target and returns the same fixed absolute URI for every input.
        /// </summary>
        private Uri FixUri(string brokenUri)
        {
            return new Uri("http://broken-link/");
        }

        /// <summary>
        /// Opens the copied package as a zip and, in every .rels part that uses the package
        /// relationships namespace, replaces each External Target that new Uri cannot parse with
        /// the handler's result. Changed parts are removed and re-added, then the archive is saved.
        /// </summary>
        private void FixInvalidUri(string file, Func<string, Uri> invalidUriHandler)
        {
            XNamespace relNs = "http://schemas.openxmlformats.org/package/2006/relationships";
            using (ZipFile zip = new ZipFile(file))
            {
                // Entries are snapshotted with ToList because RemoveEntry and AddEntry change the
                // collection inside the loop.
                foreach (ZipEntry part in zip.Entries.ToList())
                {
                    if (!part.FileName.EndsWith(".rels", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    bool replaceKey = false;
                    XDocument relFile = null;
                    using (Stream stream = part.OpenReader())
                    {
                        try
                        {
                            relFile = XDocument.Load(stream);
                            if (relFile.Root != null && relFile.Root.Name.Namespace == relNs)
                            {
                                var urisToCheck = relFile.Descendants(relNs + "Relationship")
                                                         .Where(r => r.Attribute("TargetMode") != null &&
                                                                     (string)r.Attribute("TargetMode") == "External");
                                foreach (var uri in urisToCheck)
                                {
                                    var target = (string)uri.Attribute("Target");
                                    if (target != null)
                                    {
                                        try
                                        {
                                            // The one-argument Uri constructor accepts only
                                            // absolute URIs, so relative external targets are
                                            // replaced as well as malformed ones.
                                            Uri check = new Uri(target);
                                        }
                                        catch (UriFormatException)
                                        {
                                            var newUri = invalidUriHandler(target);
                                            uri.Attribute("Target").Value = newUri.ToString();
                                            replaceKey = true;
                                        }
                                    }
                                }
                            }
                        }
                        catch (XmlException)
                        {
                            // A .rels part that is not well-formed XML is left as it is.
                            continue;
                        }
                    }

                    if (!replaceKey)
                    {
                        continue;
                    }

                    string fileName = part.FileName;
                    // The part is replaced by removing it and adding the serialized XDocument
                    // under the same entry name.
                    zip.RemoveEntry(fileName);

                    string newContent = relFile.ToString();
                    byte[] newRelsPart = Encoding.Default.GetBytes(newContent);
                    zip.AddEntry(fileName, newRelsPart);
                }
                // Saves back to the temp copy that was passed in.
                zip.Save();
            }
        }

        /// <summary>
        /// Tells whether a COM open error matches one of the fragments in ArrComExceptionKey, which
        /// is what allows a retry in GetOperObjectByType.
        /// </summary>
        private bool IsExistsComExceptionMsg(string exMsg)
        {
            return IsExistsExceptionMsg(exMsg, ArrComExceptionKey);
        }

        /// <summary>
        /// A case-insensitive substring search using ToLower on both sides; it returns true on the
        /// first listed fragment found, and false for an empty list.
        /// </summary>
        private bool IsExistsExceptionMsg(string exMsg, string[] arrDefineExceptionMsg)
        {
            foreach (string item in arrDefineExceptionMsg)
            {
                if (exMsg.ToLower().Contains(item.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        // 增加评分信息
        // pingInfo 被增加的评分信息 ："标准答案@#$考生答案@#$操作符@#$对比结果" 或者 "标准答案@#$错误信息"
        // 注意：Or逻辑组节点数只有两位的2,Or逻辑组中的And逻辑组如果下面有多个分组，2当作2位数处理
        // PingRtn 是否评分通过
        // alMR 添加的目的集合

        private string AddPingMarkRule(string pingInfo, bool PingRtn, System.Collections.ArrayList alMR)
        {
            // Turns GetScore's '@#$' string into six flat entries on alMR (description, standard,
            // candidate or Err text, operator, comparison, pass flag) and returns a readable
            // block. Example: 'D@#$A@#$Errnone' with a failed rule adds D, A, 'Errnone', '', '',
            // 'False'.
            string PingMarkRule = "";
            string[] itemp;
            itemp = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            // The error layout is recognised by exactly three parts plus an '@#$Err' marker after
            // position 0. Any other part count, for example when a value itself contains '@#$',
            // adds nothing and returns an empty string.
            if (itemp.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)
            {
                alMR.Add(itemp[0]);
                alMR.Add(itemp[1]);
                alMR.Add(itemp[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(PingRtn.ToString());

                // Substring(3) strips the 'Err' prefix that GetScore put before the message.
                PingMarkRule = PingMarkRule + "标准答案：[" + itemp[0] + "] " + itemp[1] + "\r\n                      错误信息：" + itemp[2].Substring(3) + "\r\n";
            }
            else if (itemp.Length == 5)
            {
                alMR.Add(itemp[0]);
                alMR.Add(itemp[1]);
                alMR.Add(itemp[2]);
                alMR.Add(itemp[3]);
                alMR.Add(itemp[4]);
                alMR.Add(PingRtn.ToString());

                PingMarkRule = PingMarkRule + "标准答案：[" + itemp[0] + "] " + itemp[1] + "\r\n                      考生答案：" + itemp[2] + "\r\n                      对比操作符：" + itemp[3] + "\r\n                      对比结果：" + itemp[4] + "\r\n";
            }

            return PingMarkRule;
        }

        //拼接评分详情
        private string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            // Renders PingInfo as text. Level 0 walks the group records, while deeper levels walk
            // a detail list of flat six-entry leaf records and nested And/Or lists, indenting one
            // tab per level.
            string retMsg = "";
            if (intLevel == 0)
            {
                for (int i = 0; i < Msg.Count; i++)
                {
                    ArrayList msgItem = Msg[i] as ArrayList;
                    if (msgItem != null)
                    {
                        string _MR = "";
                        // Score point records start at index 2, after file name and parser label,
                        // so MarkRuleCnt - 1 numbers them from 1.
                        for (int MarkRuleCnt = 2; MarkRuleCnt < msgItem.Count; MarkRuleCnt++)
                        {
                            ArrayList _MRR = msgItem[MarkRuleCnt] as ArrayList;
                            if (_MRR != null)
                            {
                                // A point is printed when it earned less than its full value, or
                                // always when ShowAll is set. Values are rounded to one decimal,
                                // so a full value of 100/3 shows as 33.3.
                                if (System.Convert.ToSingle(_MRR[2]) < System.Convert.ToSingle(_MRR[1]) || ShowAll)
                                {
                                    //拼接分值
                                    _MR += "\t" + string.Format($"第 {MarkRuleCnt - 1} 个评分点：(分值：{Math.Round(Convert.ToSingle(_MRR[1]), 1)}分)\r\n");

                                    ArrayList detailMF = _MRR[4] as ArrayList;
                                    // The detail list is rendered at level 1, which the recursive
                                    // call raises to 2 before indenting.
                                    if (detailMF != null && detailMF.Count > 0)
                                    {
                                        _MR += string.Format("{0}", ReplaceMessage(detailMF, ShowAll, 1));
                                    }
                                    if (System.Convert.ToSingle(_MRR[2]) < System.Convert.ToSingle(_MRR[1]))
                                    {
                                        _MR += "\t" + string.Format($"错误：{Math.Round(Convert.ToSingle(_MRR[2]), 1)}分\r\n\r\n");
                                    }
                                    else
                                    {
                                        _MR += "\t" + string.Format($"正确：{Math.Round(Convert.ToSingle(_MRR[2]), 1)}分\r\n\r\n");
                                    }
                                }
                            }
                            else
                            {
                                // A string entry is the group's error message; the entry printed
                                // is the one at index 2.
                                _MR += "\t" + msgItem[2] + "\r\n\r\n";
                            }
                        }
                        // 拼接文件组
                        if (!string.IsNullOrEmpty(_MR))
                        {
                            // A group with nothing to print, such as a skipped group, or one whose
                            // points are all correct without ShowAll, gets no header.
                            retMsg += string.Format("第 {0} 组，评分文件：{1}\r\n", i + 1, msgItem[0]) + _MR;
                        }
                    } //第一层结束
                }
            }
            else
            {
                // The first nested call arrives with 1 and works at level 2, so rules get two tabs
                // and no zero prefix; level 3 adds prefix '0', making its first rule '01'. Past
                // level 8 the zero string is too short and Substring throws, which Ping's outer
                // catch turns into -1.
                intLevel++;

                if (ShowAll)
                {
                    // Header lines are printed only with ShowAll, and the count after '|' is the
                    // number of children declared, not how many were evaluated.
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                    {
                        retMsg += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                    {
                        retMsg += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                }

                int times = 1;
                for (int i = 0; i < Msg.Count; i++)
                {
                    // Index 0 holds the header for group lists but a plain description for a
                    // single-leaf point, so it is skipped only when it looks like a header.
                    if (i == 0 && (Msg[i].ToString().ToUpper().Contains("And|".ToUpper())
                            || Msg[i].ToString().ToUpper().Contains("Or|".ToUpper()))
                        )
                    {
                        continue;
                    }
                    // A non-list entry is the first of a leaf's six entries, and Msg[i + 5] is its
                    // pass flag. Without ShowAll, a passed leaf is skipped whole and only its
                    // number is used up.
                    ArrayList msgItem = Msg[i] as ArrayList;
                    if (msgItem == null)
                    {
                        //不需要展示全部评分依据并且False情况下
                        if (!ShowAll && System.Convert.ToBoolean(Msg[i + 5]))
                        {
                            //下一项的条件是True，则跳过 如果下一项条件是False，依然需要打印
                            i += 5;
                            //必须continue  不然每次循环结束会加1，导致二级是 11  12
                            times++;
                            continue;
                        }

                        //单项比较信息
                        //输出结构：  序号.（规则属于二级节点）比较{0}和{1,3}：
                        retMsg += string.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, (intLevel - 2)) + times, Msg[i]);

                        // With ShowAll, i steps through the standard, candidate, operator and
                        // comparison entries, and an Err entry replaces the last three. i += 2
                        // keeps the index aligned, so both paths end on the comparison slot before
                        // the pass flag is skipped.
                        if (ShowAll)
                        {
                            i++;
                            retMsg += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            i++;
                            if (!Msg[i].ToString().StartsWith("Err"))
                            {
                                retMsg += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                retMsg += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                retMsg += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            }
                            else
                            {
                                // Substring(3) drops the 'Err' prefix kept in the candidate slot.
                                retMsg += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i].ToString().Substring(3));
                                i += 2;
                            }
                        }
                        else
                        {
                            //剩余4个元素
                            i += 4;
                        }
                        //for循环会+1，此处+1，专门用来跳过Bool，因为Bool为True情况下，不需要回显信息
                        i++;
                    }
                    else
                    {
                        // A nested list counts as one numbered rule and is rendered recursively
                        // one level deeper.
                        retMsg += string.Format("{0}规则{1}：\r\n{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, (intLevel - 2)) + times, ReplaceMessage(msgItem, ShowAll, intLevel));
                    }
                    times++;
                }
            }
            return retMsg;
        }
        #endregion 数学题型评分
    }
}
