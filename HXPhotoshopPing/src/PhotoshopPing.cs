/*
 * Scores a Photoshop exercise by finding the submitted file in TestPath, checking it, and passing
 * the folder and the grading agreement text AnsCont to the native PSTEST function. Callers set
 * TestPath, AnsCont and GetTotalScore before Ping, which reads them and writes ShowErr and
 * GradingMessage as side effects. On success the raw PSTEST score is rescaled by the agreement
 * total from AnalysisAnsCont. The text PSTEST writes back is parsed by AnalysisResult into
 * numbered error lines. Negative PSTEST results are turned into messages by
 * GetPSTESTResultErrorMsg.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using HXPhotoshopPing.Utils;

namespace HXPhotoshopPing
{
    /// <summary>
    /// Photoshop评分程序
    /// </summary>
    public class PhotoshopPing
    {
        /// <summary>
        /// PSTEST接口
        /// </summary>
        /// <param name="PATH">测试文件目录</param>
        /// <param name="ANSWERSTRING">答案文件</param>
        /// <returns>评分结果，如果返回值小于0，则根据GetPSTESTResultErrorMsg中获得的关于“返回值”的错误描述</returns>
        [DllImport("PSLibrary\\PSTEST.DLL", EntryPoint = "PSTEST", CharSet = CharSet.Unicode)]
        private static extern double PSTEST([MarshalAs(UnmanagedType.LPStr)]ref string PATH, [MarshalAs(UnmanagedType.LPStr)]ref string ANSWERSTRING);

        /// <summary>
        /// 被评测的文件目录
        /// </summary>
        private string m_TestPath = "";

        /// <summary>
        /// 评分总分值
        /// </summary>
        private float m_GetTotalScore = 0;

        /// <summary>
        /// 错误信息
        /// </summary>
        private string m_ShowErr = "";

        /// <summary>
        /// 评分消息
        /// </summary>
        private string m_GradingMessage = "";

        /// <summary>
        /// 评分约定格式
        /// </summary>
        private string m_AnsCont = "";

        /// <summary>
        /// 评分约定详细信息
        /// </summary>
        private ArrayList m_PingInfo = null;

        /// <summary>
        /// 显示所有评分详细信息
        /// </summary>
        private bool m_AllGM = false;        

        /// <summary>
        /// 被评测文件目录
        /// </summary>
        public string TestPath
        {
            get { return m_TestPath; }
            set { m_TestPath = value; }
        }

        /// <summary>
        /// 设置总分值
        /// </summary>
        public float GetTotalScore
        {
            // Full-mark value the raw PSTEST score is scaled to in Ping.
            get { return m_GetTotalScore; }
            set { m_GetTotalScore = value; }
        }

        /// <summary>
        /// 评分约定格式
        /// </summary>
        public string AnsCont
        {
            get { return m_AnsCont; }
            set { m_AnsCont = value; }
        }

        /// <summary>
        /// 显示所有评分详细信息
        /// </summary>
        public bool AllGM
        {
            set { m_AllGM = value; }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ShowErr
        {
            get { return m_ShowErr; }
            set { m_ShowErr = value; }
        }

        /// <summary>
        /// 评分消息
        /// </summary>
        public string GradingMessage
        {
            get { return m_GradingMessage; }
            set { m_GradingMessage = value; }
        }

        /// <summary>
        /// 评分约定详细信息
        /// </summary>
        public ArrayList PingInfo
        {
            get { return m_PingInfo; }
        }

        /// <summary>
        /// 评分接口
        /// </summary>
        /// <returns>得分，评分失败时为-1</returns>
        public float Ping()
        {
            // Early returns for folder or file problems leave this at 0 with ShowErr set; only a
            // PSTEST failure or an exception yields -1.
            float getScore = 0.0f;

            try
            {
                //目标文件夹不存在？
                if (m_TestPath == "" || !System.IO.Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return getScore;
                }

                // Ping normalizes the stored path, so after a call TestPath always ends with a
                // backslash, and that form is what PSTEST receives.
                if (!m_TestPath.EndsWith("\\")) { m_TestPath = m_TestPath + "\\"; }

                // The target name comes from a "/testName" line at the start of AnsCont;
                // ReadDestFileName returns null when that line is absent.
                string dstFileName = ReadDestFileName(m_AnsCont);
                string testFileName = Path.Combine(m_TestPath, dstFileName);

                //如果文件不存在，查找相似的。一般为"mzp1.jpg"的结尾存在不确定的空格，如"mzp1 .jg"或"mzp1  .jpg "
                if (string.IsNullOrEmpty(dstFileName) || !File.Exists(testFileName))
                {
                    // Splits at the first dot, so "mzp1.jpg" gives head "mzp1" and tail ".jpg",
                    // and "a.b.jpg" gives head "a" and tail ".b.jpg".
                    int enumIndex = dstFileName.IndexOf(".");
                    string headName = dstFileName.Substring(0, enumIndex), tailName = dstFileName.Substring(enumIndex);

                    DirectoryInfo dirInfo = new DirectoryInfo(m_TestPath);
                    // The wildcard pattern "mzp1*.jpg" also matches names with spaces between the
                    // head and the extension.
                    FileInfo[] items = dirInfo.GetFiles(headName + "*" + tailName); //获得所有需要评分的文件
                    foreach (FileInfo item in items)
                    {
                        // Spaces are stripped before comparing, so "mzp1 .jpg" matches "mzp1.jpg";
                        // the second test also accepts a name that repeats the tail, such as
                        // "mzp1.jpg .jpg".
                        if (item.Name.Replace(" ", "").Equals(dstFileName, StringComparison.OrdinalIgnoreCase) ||
                            item.Name.Replace(" ", "").Equals(dstFileName + tailName, StringComparison.OrdinalIgnoreCase))
                        {
                            testFileName = item.FullName;
                            break;
                        }
                    }

                    //如果不存在相似的文件，返回没有目标文件
                    if (!File.Exists(testFileName))
                    {
                        // If no candidate matched after stripping spaces, the first file the
                        // wildcard found is graded instead; an error is reported only when the
                        // wildcard found nothing.
                        if (items.Length > 0) { testFileName = Path.Combine(m_TestPath, items[0].Name); }
                        else
                        {
                            m_ShowErr = string.Format("评分目标文件‘{0}’不存在。\r\n", dstFileName);
                            return getScore;
                        }
                    }
                }

                //目标文件是否创建？
                FileInfo n = new FileInfo(testFileName);
                // FileInfo.Length is in bytes, so the check below rejects only empty files.
                double fileLength = n.Length;
                if (fileLength <= 0.01)
                {
                    m_ShowErr = string.Format("评分目标文件‘{0}’大小为0。", dstFileName);
                    return getScore;
                }
                // Bytes to mebibytes, so the limit below is 100 × 1024 × 1024 = 104,857,600 bytes.
                fileLength = fileLength / 1024 / 1024;

                //限制评分文件的大小在100M以内，否则报错
                if (fileLength > 100)
                {
                    m_ShowErr = string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", dstFileName);
                    return getScore;
                }

                #region 调用PSTEST接口获得评分结果，并根据结果计算得分
                string asContent = m_AnsCont;
                // Pads the agreement with 65536 null characters as room for the result text that
                // PSTEST writes back through the same ref string.
                asContent += new string('\0', 65536); //预留空间

                // A local copy is passed by ref so that anything the native call writes back
                // cannot alter m_TestPath.
                string path = m_TestPath;
                double result_PSTEST = PSTEST(ref path, ref asContent);
                // Score = raw result / agreement total × GetTotalScore; for example, raw 6 with
                // clause scores summing to 12 and GetTotalScore 100 gives 50.
                if (IsPSTESTResultSuccess(result_PSTEST))
                {
                    //分析评分约定内容
                    AnalysisAnsCont analysiswide = new AnalysisAnsCont(m_AnsCont);

                    //评分结果/评分约定总分*设置的总分值 = 用户最终得分
                    getScore = Convert.ToSingle(result_PSTEST) / analysiswide.TotalScore * this.GetTotalScore;

                    // The buffer PSTEST filled becomes the grading message and is parsed against
                    // the top-level clauses of the agreement, turning the result into readable
                    // error lines in ShowErr.
                    string str1 = string.Copy(asContent);
                    m_GradingMessage = str1;

                    //分析评分约定结构
                    AnalysisResult analysisResult = new AnalysisResult(str1, analysiswide.PingInfo.Sub);
                    m_ShowErr = analysisResult.MsgInfo;
                }
                else
                {
                    getScore = -1;
                    // Turns the negative double into the integer code that the message table below
                    // is keyed on.
                    int enumIndex = ConvertToPSTESTResultErrorCode(result_PSTEST);
                    // The failure message is placed in both ShowErr and GradingMessage.
                    m_ShowErr = m_GradingMessage = GetPSTESTResultErrorMsg(enumIndex);
                }
                #endregion
            }
            catch (Exception er)
            {
                // Appends to any error text already set before the exception, rather than
                // replacing it.
                m_ShowErr = m_ShowErr + "评分程序发生异常，详细信息如下：" + er.Message;
                getScore = -1;
            }

            return getScore;
        }

        /// <summary>
        /// 读取目标文件
        /// </summary>
        /// <param name="ansCont">评分约定内容</param>
        /// <returns>目标文件名，未指定时为null</returns>
        private string ReadDestFileName(string ansCont)
        {
            // Only the first line is examined; a trailing "\r" from a "\r\n" ending is removed by
            // the Trim below, so "/testName mzp1.jpg\r\n..." yields "mzp1.jpg".
            int i = ansCont.IndexOf("\n");
            if (i == -1) i = ansCont.Length;
            string getCont = ansCont.Substring(0, i);
            if (getCont.IndexOf("/testName", StringComparison.OrdinalIgnoreCase) < 0) return null;
            else
            {
                getCont = getCont.Replace("/testName", string.Empty);
                return getCont.Trim();
            }
        }

        /// <summary>
        /// 是否评测成功
        /// </summary>
        /// <param name="resultValue">PSTEST返回值</param>
        /// <returns>是否成功</returns>
        private bool IsPSTESTResultSuccess(double resultValue)
        {
            //PS评分约定：结果大于等于0为评分成功;小于0为评分失败。
            return (resultValue >= 0);
        }

        /// <summary>
        /// 评分错误代码（评分成功返回错误代码为0）
        /// </summary>
        /// <param name="resultValue">PSTEST返回值</param>
        /// <returns>错误代码</returns>
        private int ConvertToPSTESTResultErrorCode(double resultValue)
        {
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so -2.5 becomes -2
            // and -2.6 becomes -3.
            return Convert.ToInt32(resultValue);
        }

        /// <summary>
        /// 取得错误消息
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        /// <returns>错误消息</returns>
        private string GetPSTESTResultErrorMsg(int errorCode)
        {
            // Covers codes -1 to -35; any other value is reported with its number in the default
            // branch.
            switch (errorCode)
            {
                case -1:
                    return "成功，但需要进行后续处理";
                case -2:
                    return "成功, 但有更多数据尚未处理";
                case -3:
                    return "数据已经存在";
                case -4:
                    return "空参数";
                case -5:
                    return "退出";
                case -6:
                    return "尚未实现";
                case -7:
                    return "不支持";
                case -8:
                    return "空指针";
                case -9:
                    return "内存不足";
                case -10:
                    return "超出范围";
                case -11:
                    return "输入无效";
                case -12:
                    return "索引无效";
                case -13:
                    return "参数无效";
                case -14:
                    return "标示无效";
                case -15:
                    return "上界溢出";
                case -16:
                    return "下界溢出";
                case -17:
                    return "数据不匹配";
                case -18:
                    return "对象未准备完全";
                case -19:
                    return "尚未进行计算";
                case -20:
                    return "缺少评分标准";
                case -21:
                    return "缺少答案标准";
                case -22:
                    return "无意义";
                case -23:
                    return "对象异常";
                case -24:
                    return "未发现相关数据";
                case -25:
                    return "数据格式错误";
                case -26:
                    return "操作错误";
                case -27:
                    return "文件无效";
                case -28:
                    return "写错误";
                case -29:
                    return "读错误";
                case -30:
                    return "文件句柄无效";
                case -31:
                    return "文件内容异常";
                case -32:
                    return "文件格式不匹配";
                case -33:
                    return "文件版本不匹配";
                case -34:
                    return "文件标示不匹配";
                case -35:
                    return "未知错误";
                default:
                    return "未知错误，错误号：" + errorCode;
            }
        }
    }
}
