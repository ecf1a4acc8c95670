using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using DalmeNo.ParseParam;
using DalmeNo.Utils;
using ObroLio.PingClass;
using PythonConst = ObroLio.Utils.PythonConst;

namespace ObroLio
{
    /// <summary>
    /// Python 程序评分：执行考生的 Python 程序，按评分约定检查程序文本、输出与写出的文件
    /// </summary>
    public class PythonPing
    {
        //待评分文件存放的文件夹（同时是输入文件、标准输出文件等评分资源所在的文件夹）
        private string m_TestPath = "";
        //题分
        private float m_GetTotalScore = 0;
        //提示信息
        private string m_ShowErr = "";
        //评分信息
        private string m_GradingMessage = "";
        //评分约定
        private string m_AnsCont = "";
        //每一个答案的评分信息
        private ArrayList m_PingInfo = null;
        //所有评分信息是否打印
        private bool m_AllGM = false;
        //Python 解释器路径，为空时取配置或 PATH 中的 python3
        private string m_PythonProgramPath = null;

        #region 业务系统使用属性

        public string TestPath { get { return m_TestPath; } set { m_TestPath = value; } }

        public float GetTotalScore { get { return m_GetTotalScore; } set { m_GetTotalScore = value; } }

        public string ShowErr { get { return m_ShowErr; } }

        public string GradingMessage { get { return m_GradingMessage; } }

        public string AnsCont { get { return m_AnsCont; } set { m_AnsCont = value; } }

        public ArrayList PingInfo { get { return m_PingInfo; } }

        public bool AllGM { set { m_AllGM = value; } }

        /// <summary>
        /// Python 解释器路径（python3 程序），为空时取配置 appSettings 的 PythonProgramPath 或 PATH 中的 python3
        /// </summary>
        public string PythonProgramPath { get { return m_PythonProgramPath; } set { m_PythonProgramPath = value; } }

        #endregion

        /// <summary>
        /// 进行评分，返回得分，评分失败时为 -1
        /// </summary>
        public float Ping()
        {
            decimal dTotalScore = 0;
            try
            {
                if (string.IsNullOrEmpty(m_TestPath) || !Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return 0;
                }

                List<ScorePointGroup> scorePointGroups = ReadXMLAnsCont(m_AnsCont);
                if (scorePointGroups == null)
                {
                    return -1;
                }
                if (scorePointGroups.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                //题目总权重
                decimal dTotalWeight = 0;
                foreach (ScorePointGroup group in scorePointGroups)
                {
                    foreach (ScorePointDefine define in group.ScorePointDefineLst)
                    {
                        dTotalWeight += GetTotalWeight(define.MarkRule);
                    }
                }

                PythonConst.PythonProgramPath = m_PythonProgramPath;
                PythonConst.CompileOldOutput = "";
                m_PingInfo = new ArrayList();

                int intIndex = 0;
                foreach (ScorePointGroup group in scorePointGroups)
                {
                    intIndex++;
                    ArrayList alOneFileMSG = new ArrayList();
                    alOneFileMSG.Add(group.FileName);
                    alOneFileMSG.Add("Python");
                    try
                    {
                        string strPFile = FindTestFile(group.FileName);

                        int iSPDSeq = 0;
                        foreach (ScorePointDefine define in group.ScorePointDefineLst)
                        {
                            iSPDSeq++;
                            ArrayList alMarkRule = new ArrayList();
                            decimal dWep = 0;
                            decimal dGetWep = 0;
                            try
                            {
                                string strErrInfo = "";
                                MarkRule mr = define.MarkRule;
                                //只有一个规则
                                if (mr.MarkRuleLst.Count == 1)
                                {
                                    dWep = mr.MarkRuleLst[0].FullScore / dTotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    if (PingMarkRule(strPFile, mr.MarkRuleLst[0], alMarkRule, out strErrInfo))
                                    {
                                        dGetWep = dWep;
                                    }
                                }
                                //与逻辑：全部满足得满分
                                else if (mr.LogicOper == 0)
                                {
                                    alMarkRule.Add("And|" + mr.MarkRuleLst.Count);
                                    dWep = mr.FullScore / dTotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    bool bPanResult = true;
                                    foreach (MarkRule rule in mr.MarkRuleLst)
                                    {
                                        bPanResult = PingMarkRule(strPFile, rule, alMarkRule, out strErrInfo);
                                        if (!bPanResult)
                                        {
                                            break;
                                        }
                                    }
                                    if (bPanResult)
                                    {
                                        dGetWep = dWep;
                                    }
                                }
                                //或逻辑：取第一条满足的规则的分值
                                else
                                {
                                    alMarkRule.Add("Or|" + mr.MarkRuleLst.Count);
                                    decimal dMax = -1;
                                    foreach (MarkRule rule in mr.MarkRuleLst)
                                    {
                                        dMax = Math.Max(dMax, rule.FullScore);
                                    }
                                    dWep = dMax / dTotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    string strOrErr = "";
                                    foreach (MarkRule rule in mr.MarkRuleLst)
                                    {
                                        if (PingMarkRule(strPFile, rule, alMarkRule, out strErrInfo))
                                        {
                                            dGetWep = rule.FullScore / dTotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                            strOrErr = "";
                                            break;
                                        }
                                        strOrErr += strErrInfo;
                                    }
                                    strErrInfo = strOrErr;
                                }
                                dTotalScore += dGetWep;
                                if (dGetWep == 0)
                                {
                                    m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", intIndex, iSPDSeq, strErrInfo);
                                }
                            }
                            catch (PingException ioe)
                            {
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", intIndex, iSPDSeq, ioe.Message);
                            }
                            catch (Exception ioe)
                            {
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常。{2}\r\n", intIndex, iSPDSeq, ioe.Message);
                            }
                            finally
                            {
                                ArrayList alScorePointRst = new ArrayList();
                                alScorePointRst.Add(define.WepName);
                                alScorePointRst.Add(dWep);
                                alScorePointRst.Add(dGetWep);
                                alScorePointRst.Add(define.ScorePointDesc);
                                alScorePointRst.Add(alMarkRule);
                                alOneFileMSG.Add(alScorePointRst);
                            }
                        }
                    }
                    catch (PingException ioe)
                    {
                        m_ShowErr += string.Format("第 {0} 组，{1}。\r\n", intIndex, ioe.Message);
                        alOneFileMSG.Add(ioe.Message);
                    }
                    finally
                    {
                        m_PingInfo.Add(alOneFileMSG);
                    }
                }

                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM);
            }
            catch (Exception ioe)
            {
                m_ShowErr += "评分程序发生异常，详细信息如下：" + ioe.Message;
                dTotalScore = -1;
            }
            return Convert.ToSingle(dTotalScore);
        }

        /// <summary>
        /// 待评分的程序文件：约定的文件名，不存在时取去掉空格后同名（如"a .py"）或同前后缀的文件
        /// </summary>
        private string FindTestFile(string fileName)
        {
            string strPFile = Path.Combine(m_TestPath, fileName);
            if (File.Exists(strPFile))
            {
                return strPFile;
            }
            int iPointIndex = fileName.LastIndexOf(".");
            if (iPointIndex > 0)
            {
                string extension = fileName.Substring(iPointIndex);
                FileInfo[] arrFile = new DirectoryInfo(m_TestPath).GetFiles(fileName.Substring(0, iPointIndex) + "*" + extension);
                foreach (FileInfo fileInfo in arrFile)
                {
                    if (fileInfo.Name.Replace(" ", "").Equals(fileName, StringComparison.OrdinalIgnoreCase))
                    {
                        return fileInfo.FullName;
                    }
                }
                if (arrFile.Length > 0)
                {
                    return arrFile[0].FullName;
                }
            }
            throw new PingException(string.Format("评分目标文件‘{0}’不存在", fileName));
        }

        /// <summary>
        /// 权重：与逻辑取规则组分值，或逻辑取最大分值
        /// </summary>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            if (markRule.MarkRuleLst.Count == 1)
            {
                return markRule.MarkRuleLst[0].FullScore;
            }
            if (markRule.LogicOper == 0)
            {
                return markRule.FullScore;
            }
            decimal dMaxWep = -1;
            foreach (MarkRule rule in markRule.MarkRuleLst)
            {
                dMaxWep = Math.Max(dMaxWep, rule.FullScore);
            }
            return dMaxWep;
        }

        /// <summary>
        /// 评一条规则（叶子规则或嵌套的规则组）
        /// </summary>
        private bool PingMarkRule(string pingFile, MarkRule markRule, ArrayList msgInfo, out string errorInfo)
        {
            errorInfo = "";
            if (markRule.IsSingleSr)
            {
                string strPingMarkRule;
                bool bPanResult = GetScore(pingFile, markRule, out strPingMarkRule);
                strPingMarkRule = AddPingMarkRule(strPingMarkRule, bPanResult, msgInfo);
                if (!bPanResult)
                {
                    errorInfo = strPingMarkRule;
                }
                return bPanResult;
            }
            if (markRule.MarkRuleLst == null || markRule.MarkRuleLst.Count == 0)
            {
                throw new PingException("没有定义评分规则");
            }
            ArrayList alMarkRule = new ArrayList();
            alMarkRule.Add((markRule.LogicOper == 0 ? "And|" : "Or|") + markRule.MarkRuleLst.Count);
            bool result = markRule.LogicOper == 0;
            foreach (MarkRule rule in markRule.MarkRuleLst)
            {
                string err;
                bool b = PingMarkRule(pingFile, rule, alMarkRule, out err);
                if (markRule.LogicOper == 0 && !b)
                {
                    errorInfo += err;
                    result = false;
                    break;
                }
                if (markRule.LogicOper != 0)
                {
                    if (b)
                    {
                        errorInfo = "";
                        result = true;
                        break;
                    }
                    errorInfo += err;
                }
            }
            msgInfo.Add(alMarkRule);
            return result;
        }

        /// <summary>
        /// 取考生答案并与标准答案比较，评分信息为 "描述@#$标准答案@#$考生答案@#$操作符@#$对比结果" 或 "描述@#$标准答案@#$Err错误信息"
        /// </summary>
        private bool GetScore(string pingFile, MarkRule markRule, out string scoreMsg)
        {
            if (markRule.FindParams == null || markRule.StdAnswer == null || markRule.OperatorParam == null)
            {
                throw new PingException("评分规则缺少 FindParams、OperatorParam 或 StdAnswer");
            }
            KsAnswerOfString ksAnswer = markRule.FindParams.GetKsAnswer(pingFile, m_TestPath);
            string strOperInfo = "";
            bool bPanResult = false;
            if (string.IsNullOrEmpty(ksAnswer.ErrInfo))
            {
                if (ksAnswer.LstResult == null)
                {
                    bPanResult = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, ksAnswer.KsAnswerTxt, markRule.StdAnswer, ref strOperInfo);
                }
                else
                {
                    bPanResult = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, ksAnswer.LstResult, markRule.StdAnswer, ref strOperInfo);
                }
            }
            scoreMsg = markRule.StdAnswer.StdAnswerValueDesc + "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            if (!string.IsNullOrEmpty(ksAnswer.ErrInfo))
            {
                scoreMsg += "@#$Err" + ksAnswer.ErrInfo;
            }
            else
            {
                scoreMsg += "@#$" + ksAnswer.GetKsAnswerInfo() + "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType) + "@#$" + strOperInfo;
            }
            return bPanResult;
        }

        /// <summary>
        /// 读取评分约定：QuestItem 下每个元素为一个程序文件（FileName），其下每个评分点（WepType 为 ProgText）含一个 MarkRuleGroup
        /// </summary>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
                try
                {
                    doc.LoadXml(xml);
                }
                catch
                {
                    using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                    {
                        doc.Load(stream);
                    }
                }
                List<ScorePointGroup> lstScorePoint = new List<ScorePointGroup>();
                foreach (XmlNode rootNode in doc.SelectSingleNode("/QuestItem").ChildNodes)
                {
                    XmlElement eGroup = rootNode as XmlElement;
                    if (eGroup == null)
                    {
                        continue;
                    }
                    ScorePointGroup group = new ScorePointGroup();
                    group.FileName = eGroup.GetAttribute("FileName");
                    foreach (XmlNode vNode in eGroup.ChildNodes)
                    {
                        XmlElement eVNode = vNode as XmlElement;
                        if (eVNode == null)
                        {
                            continue;
                        }
                        string strWepType = eVNode.GetAttribute("WepType");
                        if (!"ProgText".Equals(strWepType, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new PingException("暂不支持题型'" + strWepType + "'的解析");
                        }
                        ScorePointDefine define = new ScorePointDefine();
                        define.WepName = eVNode.GetAttribute("WepName");
                        define.WepType = strWepType;
                        define.MarkRule = null;
                        foreach (XmlNode item in eVNode.ChildNodes)
                        {
                            if (item.Name.Equals("MarkRuleGroup", StringComparison.OrdinalIgnoreCase))
                            {
                                define.MarkRule = GetMarkRuleGroup((XmlElement)item);
                            }
                            else if (item.Name.Equals("ScorePointDesc", StringComparison.OrdinalIgnoreCase))
                            {
                                define.ScorePointDesc = item.InnerText;
                            }
                        }
                        if (define.MarkRule == null)
                        {
                            throw new PingException("解析评分规则对象为空");
                        }
                        group.ScorePointDefineLst.Add(define);
                    }
                    lstScorePoint.Add(group);
                }
                return lstScorePoint;
            }
            catch (PingException ex)
            {
                m_ShowErr += ex.Message;
                return null;
            }
            catch (Exception ex)
            {
                m_ShowErr = "约定格式不正确，" + ex.Message;
                return null;
            }
        }

        //规则组
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement)
        {
            MarkRule markRule = new MarkRule();
            markRule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            markRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            markRule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));
            foreach (XmlNode item in xmlElement.ChildNodes)
            {
                if (item.Name.Equals("MarkRule", StringComparison.OrdinalIgnoreCase))
                {
                    markRule.MarkRuleLst.Add(GetMarkRule((XmlElement)item));
                }
                else if (item.Name.Equals("MarkRuleGroup", StringComparison.OrdinalIgnoreCase))
                {
                    markRule.MarkRuleLst.Add(GetMarkRuleGroup((XmlElement)item));
                }
            }
            return markRule;
        }

        //规则：FindParams（检查类型与参数）、OperatorParam（比较方式）、StdAnswer（标准答案）
        private MarkRule GetMarkRule(XmlElement xmlElement)
        {
            MarkRule markRule = new MarkRule();
            markRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            foreach (XmlNode item in xmlElement.ChildNodes)
            {
                XmlElement eItem = item as XmlElement;
                if (eItem == null)
                {
                    continue;
                }
                if (item.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                {
                    PythonParseParamOfProgText findParam = new PythonParseParamOfProgText();
                    findParam.PropKey = eItem.GetAttribute("PropKey");
                    findParam.BeginFlag = eItem.GetAttribute("BeginFlag");
                    findParam.EndFlag = eItem.GetAttribute("EndFlag");
                    findParam.Seq = StringUtils.SetFindParam(eItem.GetAttribute("Seq"));
                    findParam.Find = eItem.GetAttribute("Find");
                    findParam.Row = StringUtils.SetFindParam(eItem.GetAttribute("Row"));
                    findParam.RegexStr = eItem.GetAttribute("RegexStr");
                    findParam.CompileOutput = eItem.GetAttribute("CompileOutput");
                    findParam.Define1 = eItem.GetAttribute("Define1");
                    findParam.Define2 = eItem.GetAttribute("Define2");
                    findParam.Define3 = eItem.GetAttribute("Define3");
                    findParam.Define4 = eItem.GetAttribute("Define4");
                    findParam.Define5 = eItem.GetAttribute("Define5");
                    markRule.FindParams = findParam;
                }
                else if (item.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                {
                    markRule.OperatorParam = new OperatorParam();
                    markRule.OperatorParam.CaseSensitive = "1".Equals(eItem.GetAttribute("CaseSensitive"));
                    markRule.OperatorParam.IgnoreAllBlanks = "1".Equals(eItem.GetAttribute("IgnoreAllBlanks"));
                    markRule.OperatorParam.IgnoreAllLineBreak = "1".Equals(eItem.GetAttribute("IgnoreAllLineBreak"));
                    markRule.OperatorParam.IgnorePunctuations = "1".Equals(eItem.GetAttribute("IgnorePunctuations"));
                    markRule.OperatorParam.IgnoreQuotesCase = "1".Equals(eItem.GetAttribute("IgnoreQuotesCase"));
                    markRule.OperatorParam.IgnorePuncStrings = eItem.GetAttribute("IgnorePuncStrings");
                    markRule.OperatorParam.IgnorePuncWordStrings = eItem.GetAttribute("IgnorePuncWordStrings");
                    markRule.OperatorParam.ValueType = StringUtils.SetFindParam(eItem.GetAttribute("ValueType"));
                    markRule.OperatorParam.IsTrueOrFalseToInt = StringUtils.SetFindParam(eItem.GetAttribute("IsTrueOrFalseToInt"));
                    markRule.OperatorParam.OperType = StringUtils.SetFindParam(eItem.InnerText);
                }
                else if (item.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                {
                    markRule.StdAnswer = new StdAnswer();
                    List<string> values = new List<string>();
                    foreach (XmlNode value in eItem.ChildNodes)
                    {
                        if (value.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                        {
                            values.Add(value.InnerText);
                        }
                        else if (value.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                        {
                            markRule.StdAnswer.StdAnswerValueDesc = value.InnerText;
                        }
                    }
                    if (values.Count == 0)
                    {
                        throw new PingException("未定义标准作答");
                    }
                    if (values.Count == 1 && !"1".Equals(eItem.GetAttribute("AnsType")))
                    {
                        markRule.StdAnswer.AnsType = 0;
                        markRule.StdAnswer.StdAnswerText = values[0];
                    }
                    else
                    {
                        markRule.StdAnswer.AnsType = 1;
                        markRule.StdAnswer.StdAnswerLst = values;
                    }
                }
            }
            return markRule;
        }

        // 增加评分信息：6 项（描述、标准答案、考生答案或Err错误、操作符、对比结果、是否通过），返回未通过时的说明
        private string AddPingMarkRule(string pingInfo, bool pingRtn, ArrayList alMR)
        {
            string[] itemp = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            if (itemp.Length == 3)
            {
                alMR.Add(itemp[0]);
                alMR.Add(itemp[1]);
                alMR.Add(itemp[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(pingRtn.ToString());
                return "标准答案：[" + itemp[0] + "] " + itemp[1] + "\r\n                      错误信息：" + itemp[2].Substring(3) + "\r\n";
            }
            alMR.Add(itemp[0]);
            alMR.Add(itemp[1]);
            alMR.Add(itemp[2]);
            alMR.Add(itemp[3]);
            alMR.Add(itemp[4]);
            alMR.Add(pingRtn.ToString());
            return "标准答案：[" + itemp[0] + "] " + itemp[1] + "\r\n                      考生答案：" + itemp[2] + "\r\n                      对比操作符：" + itemp[3] + "\r\n                      对比结果：" + itemp[4] + "\r\n";
        }

        //拼接评分详情：只列失分的评分点，AllGM 时列出全部评分点与每条规则
        private string ReplaceMessage(ArrayList msg, bool showAll, int intLevel = 0)
        {
            StringBuilder sb = new StringBuilder();
            if (intLevel == 0)
            {
                for (int i = 0; i < msg.Count; i++)
                {
                    ArrayList msgItem = (ArrayList)msg[i];
                    StringBuilder points = new StringBuilder();
                    for (int k = 2; k < msgItem.Count; k++)
                    {
                        ArrayList point = msgItem[k] as ArrayList;
                        if (point == null)
                        {
                            points.Append("\t" + msgItem[k] + "\r\n\r\n");
                            continue;
                        }
                        decimal full = Convert.ToDecimal(point[1]), got = Convert.ToDecimal(point[2]);
                        if (got < full || showAll)
                        {
                            points.AppendFormat("\t第 {0} 个评分点：(分值：{1}分)\r\n", k - 1, Math.Round(full, 1));
                            points.Append(ReplaceMessage((ArrayList)point[4], showAll, 1));
                            points.AppendFormat("\t{0}：{1}分\r\n\r\n", got < full ? "错误" : "正确", Math.Round(got, 1));
                        }
                    }
                    if (points.Length > 0)
                    {
                        sb.AppendFormat("第 {0} 组，评分文件：{1}\r\n", i + 1, msgItem[0]).Append(points);
                    }
                }
                return sb.ToString();
            }

            string tabs = new string('\t', intLevel + 1);
            int times = 1;
            for (int i = 0; i < msg.Count; i++)
            {
                string head = msg[i] as string;
                if (i == 0 && head != null && (head.StartsWith("And|") || head.StartsWith("Or|")))
                {
                    if (showAll)
                    {
                        sb.AppendFormat("{0}共 {1} 条规则，需满足{2}\r\n", tabs, head.Split('|')[1], head.StartsWith("And|") ? "全部规则" : "其中一条规则");
                    }
                    continue;
                }
                ArrayList sub = msg[i] as ArrayList;
                if (sub != null)
                {
                    sb.AppendFormat("{0}规则{1}：\r\n{2}", tabs, times++, ReplaceMessage(sub, showAll, intLevel + 1));
                    continue;
                }
                //单条规则的 6 项
                bool passed = Convert.ToBoolean(msg[i + 5]);
                if (showAll || !passed)
                {
                    sb.AppendFormat("{0}规则{1}：{2}\r\n", tabs, times, msg[i]);
                    sb.AppendFormat("{0}    标准答案：{1}\r\n", tabs, msg[i + 1]);
                    string answer = msg[i + 2].ToString();
                    if (answer.StartsWith("Err"))
                    {
                        sb.AppendFormat("{0}    错误信息：{1}\r\n", tabs, answer.Substring(3));
                    }
                    else
                    {
                        sb.AppendFormat("{0}    考生答案：{1}\r\n", tabs, answer);
                        sb.AppendFormat("{0}    对比操作符：{1}\r\n", tabs, msg[i + 3]);
                        sb.AppendFormat("{0}    对比结果：{1}\r\n", tabs, msg[i + 4]);
                    }
                }
                times++;
                i += 5;
            }
            return sb.ToString();
        }
    }
}
