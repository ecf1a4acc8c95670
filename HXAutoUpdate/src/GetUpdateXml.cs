using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;

namespace HXAutoUpdate
{
    /// <summary>
    /// 获取更新清单:从app.config配置的FTP服务器下载HXAutoUpdate.xml,
    /// 版本比Version.xml新时写到更新程序旁边,并以auto参数启动更新程序
    /// </summary>
    internal class GetUpdateXml
    {
        private string l_strFtpServer;
        private string l_strFtpPort;
        private string l_strFtpUser;
        private string l_strFtpPwd;
        private string l_strUpdateXml;
        private string l_strUpdatePath;//更新程序目录

        public GetUpdateXml()
        {
            l_strFtpServer = ConfigurationManager.AppSettings["FtpServer"];
            if (string.IsNullOrEmpty(l_strFtpServer))
            {
                throw new Exception("未配置更新服务器。");
            }
            l_strFtpPort = ConfigurationManager.AppSettings["FtpPort"];
            l_strFtpPort = string.IsNullOrEmpty(l_strFtpPort) ? "21" : l_strFtpPort;
            l_strFtpUser = ConfigurationManager.AppSettings["FtpUser"];
            l_strFtpPwd = ConfigurationManager.AppSettings["FtpPwd"];
            l_strUpdateXml = ConfigurationManager.AppSettings["UpdateXml"];
            l_strUpdateXml = string.IsNullOrEmpty(l_strUpdateXml) ? "HXAutoUpdate.xml" : l_strUpdateXml;
            l_strUpdatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["UpdatePath"] ?? "");
        }

        /// <summary>
        /// 定时获取更新清单
        /// </summary>
        public void tcGet_Callback()
        {
            string l_strLocalXml = Path.Combine(l_strUpdatePath, "HXAutoUpdate.xml");
            //更新程序尚未完成上次的更新
            if (File.Exists(l_strLocalXml))
            {
                return;
            }
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(string.Format("ftp://{0}:{1}/{2}", l_strFtpServer, l_strFtpPort, l_strUpdateXml));
            req.Credentials = new NetworkCredential(l_strFtpUser, l_strFtpPwd);
            req.Method = WebRequestMethods.Ftp.DownloadFile;
            req.UseBinary = true;
            req.KeepAlive = false;
            byte[] data;
            using (FtpWebResponse res = (FtpWebResponse)req.GetResponse())
            using (Stream ftpStream = res.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                ftpStream.CopyTo(ms);
                data = ms.ToArray();
            }
            XmlDocument doc = new XmlDocument();
            using (MemoryStream ms = new MemoryStream(data))
            {
                doc.Load(ms);
            }
            XmlNodeList xnl = doc.GetElementsByTagName("project");
            if (xnl.Count == 0 || xnl[0].Attributes["curVersion"] == null)
            {
                throw new Exception("更新清单中没有版本号。");
            }
            Version l_newVer = new Version(xnl[0].Attributes["curVersion"].Value);

            XmlDocument verDoc = new XmlDocument();
            verDoc.Load(Path.Combine(l_strUpdatePath, "Version.xml"));
            XmlNodeList items = verDoc.GetElementsByTagName("Item");
            Version l_curVer = new Version(items.Count > 0 ? items[0].Attributes["version"].Value : "1.0.0.0");
            if (l_newVer <= l_curVer)
            {
                return;
            }
            File.WriteAllBytes(l_strLocalXml, data);
            Process.Start(Path.Combine(l_strUpdatePath, "HXUpdateExe.exe"), "auto");
        }
    }
}
