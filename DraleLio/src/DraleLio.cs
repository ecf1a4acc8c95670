namespace DraleLio
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;

    using MSOptionUtils;
    using DraleLio.WPSSet;

    /// <summary>
    /// 统一评分
    /// </summary>
    /// <example>
    /// <code lang="C#">
    /// string ShowErr;
    /// QuestPing MIVETRO = new QuestPing();
    /// MIVETRO.TestPath = @"C:\Test";
    /// MIVETRO.GetTotalScore = 100;
    /// MIVETRO.AnsCont = LoadAnswerContent(@"d:\PingDL.txt");
    /// MIVETRO.AllGM = false;
    /// decimal dRet = Convert.ToDecimal(MIVETRO.Ping());
    /// ShowErr = MIVETRO.ShowErr;
    /// </code>
    /// </example>
    public class QuestPing
    {
        private string m_TestPath = "";

        public string TestPath
        {
            set { this.m_TestPath = value; }
        }

        private float m_GetTotalScore = 0;

        public float GetTotalScore
        {
            set { this.m_GetTotalScore = value; }
        }

        private string m_ShowErr = "";

        public string ShowErr
        {
            get { return this.m_ShowErr; }
        }

        /// <summary>
        /// QuestName评分信息
        /// </summary>
        private string m_GradingMessage = "";

        public string GradingMessage
        {
            get { return this.m_GradingMessage; }
        }

        private string m_AnsCont = "";

        public string AnsCont
        {
            set { this.m_AnsCont = value; }
        }


        /// <summary>
        /// PPT或EXCEL的每一个过程的命中信息
        /// </summary>
        private ArrayList m_PingInfo = null;

        public ArrayList PingInfo
        {
            get { return this.m_PingInfo; }
        }

        private bool m_AllGM = false;

        public bool AllGM
        {
            set { this.m_AllGM = value; }
        }

        public float Ping()
        {
            decimal dRet = -1;
            string SubjectType = "";
            string OfficeType = "";
            string sFileName = "";
            try
            {
                if (this.m_TestPath == "" || !Directory.Exists(this.m_TestPath))
                {
                    this.m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return 0;
                }
                if (this.m_GetTotalScore <= 0)
                {
                    this.m_ShowErr = "题分必须大于0。";
                    return Convert.ToSingle(dRet);
                }
                if (string.IsNullOrEmpty(this.m_AnsCont))
                {
                    this.m_ShowErr = "评分约定不能为空。";
                    return Convert.ToSingle(dRet);
                }

                string sAnswerContent = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + this.m_AnsCont;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.LoadXml(sAnswerContent);
                    }
                    catch (Exception)
                    {
                        using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(sAnswerContent)))
                        {
                            doc.Load(ms);
                        }
                    }

                    XmlNode node = doc.SelectSingleNode("/QuestItem");
                    SubjectType = ((XmlElement)node).GetAttribute("SubjectType");

                    XmlElement e = node.ChildNodes[0] as XmlElement;
                    OfficeType = e.GetAttribute("OfficeType");
                    sFileName = e.GetAttribute("FileName");
                }
                catch (Exception)
                {
                    int lineEnd = this.m_AnsCont.IndexOf("\n");
                    if (lineEnd == -1)
                    {
                        lineEnd = this.m_AnsCont.Length;
                    }
                    string sFirstLine = this.m_AnsCont.Substring(0, lineEnd);
                    if (sFirstLine.IndexOf("/testName", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        this.m_ShowErr = "约定格式不正确";
                        return Convert.ToSingle(dRet);
                    }
                    SubjectType = "PS";
                }

                string sAssemblyName = "";
                string sPingName = "";
                if ("MsOffice".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "Wps".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "Word".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                     "Excel".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "Ppt".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "PowerPoint".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(OfficeType))
                    {
                        if (sFileName.EndsWith(".docx", StringComparison.OrdinalIgnoreCase) ||
                             sFileName.EndsWith(".doc", StringComparison.OrdinalIgnoreCase))
                        {
                            sAssemblyName = "DalmeNo.dll";
                            sPingName = "DalmeNo.MSWordPing";
                        }
                        else if (sFileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ||
                            sFileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase))
                        {
                            sAssemblyName = "GalleRio.dll";
                            sPingName = "GalleRio.MSExcelPing";
                        }
                        else if (sFileName.EndsWith(".pptx", StringComparison.OrdinalIgnoreCase) ||
                            sFileName.EndsWith(".ppt", StringComparison.OrdinalIgnoreCase))
                        {
                            sAssemblyName = "FenlaFen.dll";
                            sPingName = "FenlaFen.MSPptPing";
                        }
                    }
                    else
                    {
                        switch (Convert.ToInt32(OfficeType))
                        {
                            case (int)MSOffice.Word:
                            case (int)WPSOffice.Writer:
                                {
                                    sAssemblyName = "DalmeNo.dll";
                                    sPingName = "DalmeNo.MSWordPing";
                                    break;
                                }
                            case (int)MSOffice.Excel:
                            case (int)WPSOffice.Excel:
                                {
                                    sAssemblyName = "GalleRio.dll";
                                    sPingName = "GalleRio.MSExcelPing";
                                    break;
                                }
                            case (int)MSOffice.PPT:
                            case (int)WPSOffice.Office:
                                {
                                    sAssemblyName = "FenlaFen.dll";
                                    sPingName = "FenlaFen.MSPptPing";
                                    break;
                                }
                            default: { break; }
                        }
                    }
                }
                else if ("KsOffice".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(OfficeType))
                    {
                        if (sFileName.EndsWith(".docx", StringComparison.OrdinalIgnoreCase) ||
                             sFileName.EndsWith(".doc", StringComparison.OrdinalIgnoreCase))
                        {
                            sAssemblyName = "MinoNex.dll";
                            sPingName = "MinoNex.KSWpsPing";
                        }
                        else if (sFileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ||
                            sFileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase))
                        {
                            sAssemblyName = "LorreLio.dll";
                            sPingName = "LorreLio.KSEtPing";
                        }
                        else if (sFileName.EndsWith(".pptx", StringComparison.OrdinalIgnoreCase) ||
                            sFileName.EndsWith(".ppt", StringComparison.OrdinalIgnoreCase))
                        {
                            sAssemblyName = "SysaTix.dll";
                            sPingName = "SysaTix.KSWppPing";
                        }
                    }
                    else
                    {
                        switch (Convert.ToInt32(OfficeType))
                        {
                            case (int)WPSOffice.Writer:
                                {
                                    sAssemblyName = "MinoNex.dll";
                                    sPingName = "MinoNex.KSWpsPing";
                                    break;
                                }
                            case (int)WPSOffice.Excel:
                                {
                                    sAssemblyName = "LorreLio.dll";
                                    sPingName = "LorreLio.KSEtPing";
                                    break;
                                }
                            case (int)WPSOffice.Office:
                                {
                                    sAssemblyName = "SysaTix.dll";
                                    sPingName = "SysaTix.KSWppPing";
                                    break;
                                }
                            default: { break; }
                        }
                    }
                }
                else if ("C".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "Java".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "CPlus2".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "Web".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "VB".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    sAssemblyName = "HXProgramPing.dll";
                    sPingName = "HXProgramPing.ProgramPing";
                }
                else if ("Access".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    sAssemblyName = "ZenvoVia.dll";
                    sPingName = "ZenvoVia.MSAccessPing";
                }
                //mysql
                else if ("MySQL".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    sAssemblyName = "RalsaNia.dll";
                    sPingName = "RalsaNia.MySQLPing";
                }
                else if ("Python".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    sAssemblyName = "ObroLio.dll";
                    sPingName = "ObroLio.PythonPing";
                }
                else if ("MsLevel1".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    sAssemblyName = "GARVETIABasicOperPing.dll";
                    sPingName = "GARVETIABasicOperPing.MSBasicOperPing";
                }
                else if ("PS".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    sAssemblyName = "HXPhotoshopPing.dll";
                    sPingName = "HXPhotoshopPing.PhotoshopPing";
                }
                else
                {
                    this.m_ShowErr = "[" + SubjectType + "]科目评分未实现。";
                    return Convert.ToSingle(dRet);
                }

                string locationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string sAssemblyFilePath = Path.Combine(locationPath, sAssemblyName);
                if (!File.Exists(sAssemblyFilePath))
                {
                    this.m_ShowErr = "[" + sAssemblyFilePath + "]" + "评分控件不存在";
                    return Convert.ToSingle(dRet);
                }

                if ("Wps".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "MsOffice".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "KsOffice".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    WpsOfficeUtils.TryUpdateMSOMisc(WpsOfficeUtils.KSOfficeVersion.WPS2019);
                }

                Assembly ass = Assembly.LoadFrom(sAssemblyFilePath);
                Type type = ass.GetType(sPingName);
                Object obj = Activator.CreateInstance(type);

                PropertyInfo prop;

                //设置赋分
                prop = type.GetProperty("GetTotalScore");
                prop.SetValue(obj, this.m_GetTotalScore, null);

                //评分所在文件夹
                prop = type.GetProperty("TestPath");
                prop.SetValue(obj, this.m_TestPath, null);


                //评分答案
                prop = type.GetProperty("AnsCont");
                prop.SetValue(obj, this.m_AnsCont, null);

                //设置评分深度
                prop = type.GetProperty("AllGM");
                prop.SetValue(obj, this.m_AllGM, null);

                MethodInfo method = type.GetMethod("Ping");
                dRet = Convert.ToDecimal(method.Invoke(obj, null));

                prop = type.GetProperty("GradingMessage");
                this.m_GradingMessage += prop.GetValue(obj, null).ToString();
                prop = type.GetProperty("ShowErr");
                this.m_ShowErr += prop.GetValue(obj, null).ToString();
                prop = type.GetProperty("PingInfo");
                this.m_PingInfo = prop.GetValue(obj, null) as ArrayList;
            }
            catch (Exception ex)
            {
                this.m_ShowErr += "统一评分程序发生异常。" + ex.Message;
            }
            finally
            {
                if ("Wps".Equals(SubjectType, StringComparison.OrdinalIgnoreCase) ||
                    "KsOffice".Equals(SubjectType, StringComparison.OrdinalIgnoreCase))
                {
                    WpsOfficeUtils.TryUpdateKSOMisc(WpsOfficeUtils.KSOfficeVersion.WPS2019);
                }
            }
            return Convert.ToSingle(dRet);
        }
    }
}

namespace DraleLio.WPSSet
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using Microsoft.Win32;

    /// <summary>  
    /// 枚举值的扩展类  
    /// </summary>  
    internal static class EnumExtensions
    {
        /// <summary>  
        /// 获取枚举值的自定义属性描述  
        /// </summary>  
        /// <param name="value">枚举值</param>  
        /// <returns>属性描述</returns>  
        public static string GetDescription(this Enum value)
        {
            string strDescription = string.Empty;
            DescriptionAttribute objItem = GetAttribute<DescriptionAttribute>(value);
            if (objItem != null)
            {
                return objItem.Description;
            }
            return value.ToString();
        }

        /// <summary>  
        /// 获取带有标记的枚举值的属性描述  
        /// </summary>  
        /// <param name="value">枚举值</param>  
        /// <param name="delimiter">分割符</param>  
        /// <returns>属性描述</returns>  
        public static string GetFlagsDescription(this Enum value, string delimiter = ",")
        {
            Type type = value.GetType();
            System.Array values = System.Enum.GetValues(type);

            var setFlags = new List<Enum>();
            foreach (Enum @enum in values)
            {
                if (value.HasFlag(@enum))
                {
                    setFlags.Add(@enum);
                }
            }

            var lstDescriptions = new List<string>();
            foreach (Enum item in setFlags)
            {
                string strName = System.Enum.GetName(type, item);
                if (strName == null)
                {
                    continue;
                }

                FieldInfo objFieldInfo = type.GetField(strName);
                if (objFieldInfo == null)
                {
                    continue;
                }

                var objAttrs =
                    System.Attribute.GetCustomAttribute(objFieldInfo, typeof(DescriptionAttribute)) as
                        DescriptionAttribute;
                if (objAttrs != null)
                {
                    lstDescriptions.Add(objAttrs.Description);
                }
            }
            return string.Join(delimiter, lstDescriptions.ToArray());
        }

        ///<summary>  
        /// 获取枚举值的特性标签  
        /// </summary>  
        /// <typeparam name="T">特性类型</typeparam>  
        /// <param name="value">枚举值</param>  
        /// <returns>特性标签</returns>  
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            return (T)Attribute.GetCustomAttribute(fi, typeof(T));
        }
    }

    internal static class ProcessHelper
    {
        /// <summary>
        /// 杀进程，应该直接调用Process.GetProcessByName(…).Kill()，但是考虑到KILL不能失败
        /// </summary>
        /// <param name="processNames"></param>
        /// <param name="ignoreError">
        /// 忽略错误，正常来说杀死进程会有错误发生，就是没有从进程表中移除
        /// </param>
        public static void KillProcesses(IEnumerable<string> processNames, bool ignoreError = true)
        {
            foreach (var processName in processNames)
            {
                var currentName = Path.GetFileNameWithoutExtension(processName);
                var processeArray = Process.GetProcessesByName(currentName);
                foreach (var process in processeArray)
                {
                    try
                    {
                        process.Kill();
                        process.WaitForExit(1000);
                    }
                    catch (Exception ex)
                    {
                        if (!ignoreError) { throw ex; }
                    }
                }
            }
        }

        #region 执行进程
        /// <summary>
        /// 执行某个进程
        /// </summary>
        /// <param name="exePath">执行文件路经</param>
        /// <param name="paramString">参数列表</param>
        /// <param name="inputInfo">输入内容</param>
        /// <param name="setProcessProperty">设置参数</param>
        /// <param name="waitSeconds">等待时间，默认为无限长</param>
        /// <param name="standardOutputEncoding">标注输出的编码，如果使用管道显示内容的话，必须自己指定Encoding.GetEncoding("utf-8") 或者 Encoding.GetEncoding("gb2312"); 等等</param>
        /// <param name="sStandardErrorEncoding">报错输出的编码，如果使用管道显示内容的话，必须自己指定Encoding.GetEncoding("utf-8") 或者 Encoding.GetEncoding("gb2312"); 等等</param>
        /// <returns>进程的退出代码，成功为0</returns>
        public static ProcessReturns Execute(string exePath, string paramString = "", string[] inputInfo = null, SetProcessProperty setProcessProperty = null, int waitSeconds = -1, Encoding standardOutputEncoding = null, Encoding sStandardErrorEncoding = null)
        {
            standardOutputEncoding = standardOutputEncoding ?? Encoding.Default;
            sStandardErrorEncoding = sStandardErrorEncoding ?? Encoding.Default;
            Process myProcess = new Process();
            myProcess.StartInfo.UseShellExecute = false;//是否使用操作系统shell启动；
            myProcess.StartInfo.RedirectStandardInput = true;//是否从流中读取
            myProcess.StartInfo.RedirectStandardOutput = true;//是否写入流
            myProcess.StartInfo.StandardOutputEncoding = standardOutputEncoding;//输出是包括中文 
            myProcess.StartInfo.RedirectStandardError = true;//重定向错误输出
            myProcess.StartInfo.StandardErrorEncoding = sStandardErrorEncoding;
            myProcess.StartInfo.CreateNoWindow = true;//是否创建窗口
            myProcess.StartInfo.Verb = "runas";
            myProcess.StartInfo.FileName = exePath;
            myProcess.StartInfo.Arguments = paramString;

            //优先调用方法，处理可能会覆盖上一个参数的结果
            setProcessProperty?.Invoke(myProcess);

            myProcess.Start();

            if (inputInfo != null && inputInfo.Length > 0)
            {
                foreach (var item in inputInfo)
                {
                    myProcess.StandardInput.WriteLine(item);
                }
            }

            bool isTimeout = false;
            if (waitSeconds <= 0)
            {
                myProcess.WaitForExit();
            }
            else
            {
                isTimeout = !myProcess.WaitForExit(waitSeconds * 1000);
            }

            ProcessReturns processReturns = null;
            if (isTimeout)
            {
                processReturns = new ProcessReturns(999, "进程执行超时，设定时限" + waitSeconds + "秒");
            }
            else
            {
                int code = myProcess.ExitCode;
                processReturns = code != 0
                          ? new ProcessReturns(code, ConvertToWinNewLine(myProcess.StandardError.ReadToEnd()))
                          : new ProcessReturns(code, ConvertToWinNewLine(myProcess.StandardOutput.ReadToEnd()));
            }
            myProcess.Close();
            return processReturns;
        }

        /// <summary>
        /// 用CMD执行某个进程,(不等待)
        /// </summary>
        /// <param name="paramString">参数列表</param>
        /// <param name="inputInfo">输入内容</param>
        public static void ExecuteCMDWithNotWait(string paramString = "", string[] inputInfo = null, SetProcessProperty setProcessProperty = null, string workingDirectory = "")
        {
            ExecuteWithNotWait("cmd.exe", paramString, inputInfo, setProcessProperty, true, workingDirectory);
        }

        /// <summary>
        /// 执行某个进程,(不等待)
        /// </summary>
        /// <param name="exePath">执行文件路经</param>
        /// <param name="paramString">参数列表</param>
        /// <param name="inputInfo">输入内容</param>
        public static void ExecuteWithNotWait(string exePath, string paramString = "", string[] inputInfo = null, SetProcessProperty setProcessProperty = null, bool createNoWindow = true, string workingDirectory = "")
        {
            Process myProcess = new Process();

            if (!string.IsNullOrWhiteSpace(workingDirectory))
            {
                myProcess.StartInfo.WorkingDirectory = workingDirectory;
            }

            myProcess.StartInfo.UseShellExecute = false;//是否使用操作系统shell启动；
            myProcess.StartInfo.RedirectStandardInput = true;//是否从流中读取
            myProcess.StartInfo.RedirectStandardOutput = true;//是否写入流
            myProcess.StartInfo.StandardOutputEncoding = Encoding.Default;//输出是包括中文 
            myProcess.StartInfo.RedirectStandardError = true;//重定向错误输出
            myProcess.StartInfo.StandardErrorEncoding = Encoding.Default;
            myProcess.StartInfo.CreateNoWindow = createNoWindow;//是否创建窗口
            myProcess.StartInfo.Verb = "runas";
            myProcess.StartInfo.FileName = exePath;
            myProcess.StartInfo.Arguments = paramString;

            //优先调用方法，处理可能会覆盖上一个参数的结果
            setProcessProperty?.Invoke(myProcess);

            myProcess.Start();

            if (inputInfo != null && inputInfo.Length > 0)
            {
                foreach (var item in inputInfo)
                {
                    myProcess.StandardInput.WriteLine(item);
                }
            }
        }

        /// <summary>
        /// 执行某个进程,(不等待)
        /// </summary>
        /// <param name="paramString">参数列表</param>
        /// <param name="inputInfo">输入内容</param>
        public static void ExecuteExplorerWithNotWait(string paramString = "", string[] inputInfo = null, SetProcessProperty setProcessProperty = null)
        {
            ExecuteWithNotWait("explorer.exe", paramString, null, null, true);
        }
        #endregion

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        public static ProcessReturns StartService(string service)
        {
            string argument = "start \"" + service + "\"";
            return ProcessHelper.Execute("net.exe", argument, null, null);
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        public static ProcessReturns StopService(string service)
        {
            string argument = "stop \"" + service + "\"";
            return ProcessHelper.Execute("net.exe", argument, null, null);
        }

        /// <summary>
        /// 删除服务
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        public static ProcessReturns RemoveService(string service)
        {
            string argument = "delete \"" + service + "\"";
            return ProcessHelper.Execute("sc.exe", argument, null, null);
        }

        /// <summary>
        /// 检测服务是否正在运行
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        public static ProcessReturns CheckService(string service)
        {
            string argument = "query \"" + service + "\"";
            return ProcessHelper.Execute("sc.exe", argument, null, null);
        }

        /// <summary>
        /// 杀死进程
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static ProcessReturns KillProcess(string processName)
        {
            return ProcessHelper.Execute("taskkill.exe", string.Format("/f /im \"{0}\"", processName), null, null);
        }

        /// <summary>
        /// 进程是否存在
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static bool ExsitsProcess(string processName)
        {
            if (processName == null)
            {
                return false;
            }
            int index = processName.LastIndexOf(@".");
            if (index > 0) processName = processName.Substring(0, index);

            Process[] myProcesses = Process.GetProcessesByName(processName);
            return myProcesses.Length > 0;
        }

        /// <summary>
        /// 执行vbs
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static ProcessReturns ExecuteVBS_ChangePath(string filePath)
        {
            FileInfo file = new FileInfo(filePath);
            return ProcessHelper.Execute("cscript.exe", "\"" + filePath + "\" \"" + file.DirectoryName + "\"", null, null);
        }

        /// <summary>
        /// 将指定String转换为符合Windows的换行符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ConvertToWinNewLine(string str)
        {
            // Implements Negative Lookbehind 负向反后预查
            // https://msdn.microsoft.com/en-us/library/az24scfc.aspx#lookbehind
            return Regex.Replace(str, @"(\r(?!\n)|(?<!\r)\n)", "\r\n");
        }
    }


    internal class ProcessReturns
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get { return Flag == 0; } }
        /// <summary>
        /// 标记
        /// </summary>
        public int Flag { get; private set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string Info { get; private set; }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="flag">返回值</param>
        /// <param name="info">消息</param>
        public ProcessReturns(int flag, string info)
        {
            Flag = flag;
            Info = info;
        }
    }
}

namespace DraleLio.WPSSet
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Microsoft.Win32;

    /// <summary>
    /// Windows注册表操作方法集
    /// </summary>
    internal class WinRegistry
    {
        public const string HKEY_CLASSES_ROOT = "HKEY_CLASSES_ROOT";
        public const string HKEY_CURRENT_USER = "HKEY_CURRENT_USER";
        public const string HKEY_LOCAL_MACHINE = "HKEY_LOCAL_MACHINE";
        public const string HKEY_USERS = "HKEY_USERS";
        public const string HKEY_CURRENT_CONFIG = "HKEY_CURRENT_CONFIG";

        #region 注册表对象方法

        /// <summary>
        /// 将表示形式的keyPath解析为root和subkey
        /// </summary>
        /// <param name="keyPath">X:\X\X</param>
        /// <param name="rootKey">Root</param>
        /// <param name="subKey">Subkey</param>
        private static void ParseKeyPath(string keyPath, out string rootKey, out string subKey)
        {
            rootKey = keyPath.Substring(0, keyPath.IndexOf("\\"));
            subKey = keyPath.Substring(keyPath.IndexOf("\\") + 1, keyPath.Length - keyPath.IndexOf("\\") - 1);
        }

        /// <summary>
        /// 获取root对象实例
        /// </summary>
        /// <param name="rootKey"></param>
        /// <returns></returns>
        private static RegistryKey GetRootKey(string rootKey)
        {
            string rootKeyUpper = rootKey.ToUpper();
            if (rootKeyUpper.Equals(HKEY_CLASSES_ROOT))
            {
                return Registry.ClassesRoot;
            }
            else if (rootKeyUpper.Equals(HKEY_CURRENT_USER))
            {
                return Registry.CurrentUser;
            }
            else if (rootKeyUpper.Equals(HKEY_LOCAL_MACHINE))
            {
                return Registry.LocalMachine;
            }
            else if (rootKeyUpper.Equals(HKEY_USERS))
            {
                return Registry.Users;
            }
            else if (rootKeyUpper.Equals(HKEY_CURRENT_CONFIG))
            {
                return Registry.CurrentConfig;
            }
            throw new ArgumentOutOfRangeException("rootKey");
        }

        /// <summary>
        /// open注册表对象
        /// </summary>
        /// <param name="root"></param>
        /// <param name="path"></param>
        /// <param name="option_createNew"></param>
        /// <returns></returns>
        public static RegistryKey OpenSubKey(RegistryKey root, string path, bool option_createNew = false)
        {
            RegistryKey key = null;
            try
            {
                key = root.OpenSubKey(path);
            }
            catch (Exception)
            {
                key = null;
            }
            if (key == null && option_createNew)
            {
                key = root.CreateSubKey(path);
            }

            return key;
        }

        /// <summary>
        /// 获取对应keypath的值
        /// </summary>
        /// <param name="keyPath"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static object GetRegistryKeyValue(string keyPath, string name)
        {
            string rootKey, subKey;

            ParseKeyPath(keyPath, out rootKey, out subKey);
            using (RegistryKey rKey = GetRootKey(rootKey))
            {
                RegistryKey key = null;

                try
                {
                    key = rKey.OpenSubKey(subKey, true);
                    if (key == null)
                    {
                        return null;
                    }
                    return key.GetValue(name);
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 设置注册表某一个键的值
        /// </summary>
        /// <param name="keyPath"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="valueKind"></param>
        public static void SetRegistryKeyValue(string keyPath, string name, object value, RegistryValueKind valueKind, bool option_createNew = false)
        {
            string rootKey, subKey;

            ParseKeyPath(keyPath, out rootKey, out subKey);

            using (RegistryKey rKey = GetRootKey(rootKey))
            {
                RegistryKey key = null;

                try
                {
                    key = rKey.OpenSubKey(subKey, true);
                    if (key == null)
                    {
                        if (option_createNew)
                        {
                            key = rKey.CreateSubKey(subKey);
                        }
                        else
                        {
                            return;
                        }
                    }
                    key.SetValue(name, value, valueKind);
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 删除对应的注册表键
        /// </summary>
        /// <param name="keyPath"></param>
        /// <param name="deleteSubKeyTree"></param>
        public static void DeleteRegistryKey(string keyPath, bool deleteSubKeyTree = false)
        {
            string rootKey, subKey;

            ParseKeyPath(keyPath, out rootKey, out subKey);

            using (RegistryKey rKey = GetRootKey(rootKey))
            {
                RegistryKey key = null;
                try
                {
                    if (deleteSubKeyTree)
                    {
                        rKey.DeleteSubKeyTree(subKey, false);
                    }
                    rKey.DeleteSubKey(subKey, false);
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 删除对应的注册表
        /// </summary>
        /// <param name="keyPath"></param>
        /// <param name="valueName"></param>
        public static void DeleteRegistryKeyValue(string keyPath, string valueName)
        {
            string rootKey, subKey;

            ParseKeyPath(keyPath, out rootKey, out subKey);

            using (RegistryKey rKey = GetRootKey(rootKey))
            {
                RegistryKey key = null;
                try
                {
                    key = rKey.OpenSubKey(subKey, true);
                    if (key != null)
                    {
                        key.DeleteValue(valueName, false);
                    }
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
        }
        #endregion

        #region 常用注册表项快捷处理工具

        /// <summary>
        /// 获取某项String类型的值
        /// </summary>
        /// <param name="keyPath"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetStringValue(string keyPath, string name)
        {
            object result = GetRegistryKeyValue(keyPath, name);
            return result == null ? null : Convert.ToString(result);
        }


        /// <summary>
        /// 设置某项注册表的值，如果不存在则创建
        /// </summary>
        /// <remarks>
        /// 执行修改操作需要用户以管理员方式运行应用程序，避免权限不足问题
        /// </remarks>
        /// <param name="keyPath"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void SetStringValue(string keyPath, string name, string value, bool option_createNew = false)
        {
            SetRegistryKeyValue(keyPath, name, value, RegistryValueKind.String, option_createNew);
        }

        /// <summary>
        /// 获取某项Dword类型的值
        /// </summary>
        /// <param name="keyPath"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static uint? GetDWordValue(string keyPath, string name)
        {
            object result = GetRegistryKeyValue(keyPath, name);
            return result != null ? (uint?)Convert.ToUInt32(result) : null;
        }


        /// <summary>
        /// 设置某项注册表的Bool值，如果不存在则创建
        /// </summary>
        /// <remarks>
        /// 执行修改操作需要用户以管理员方式运行应用程序，避免权限不足问题
        /// </remarks>
        /// <param name="keyPath"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void SetDWordValue(string keyPath, string name, uint value, bool option_createNew = false)
        {
            SetRegistryKeyValue(keyPath, name, value, RegistryValueKind.DWord, option_createNew);
        }
        #endregion
    }
}
