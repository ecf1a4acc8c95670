using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace DraleLio.WPSSet
{
    /// <summary>
    /// 操作WPS帮助类
    /// </summary>
    public class WpsOfficeUtils
    {
        public static string VersionRegPath = @"Software\Kingsoft\Office\6.0\Common";

        public enum OfficeAppType
        {
            Word,
            Excel,
            Outlook,
            Access,
            PowerPoint
        }

        /// <summary>
        /// WPS版本
        /// </summary>
        public enum KSOfficeVersion
        {
            [Description("NoVersion")]
            NoVersion,
            [Description("未知版本")]
            Unknown,
            [Description("WPS2013")]
            WPS2013,
            [Description("WPS2019")]
            WPS2019,
        }

        /// <summary>
        /// 如果不装微软Office,重置WPS单个程序的历史记录方式
        /// </summary>
        /// <param name="docPath"></param>
        /// <param name="type"></param>
        public static void ResetRecentFiles(string docPath, OfficeAppType type)
        {
            //WPS的历史记录保存在这：
            //计算机\HKEY_CURRENT_USER\Software\Kingsoft\Office\6.0\wps\RecentFiles
            string typeString = TypeToString(type);

            WinRegistry.DeleteRegistryKey(@"HKEY_CURRENT_USER\Software\Kingsoft\Office\6.0\" + typeString + @"\RecentFiles", true);

            var fs = SearchFileExtension(type).Split('|').SelectMany(x => Directory.GetFiles(docPath, x, SearchOption.AllDirectories)).ToArray();
            if (fs.Length == 0)
                return;

            WinRegistry.SetStringValue(@"HKEY_CURRENT_USER\Software\Kingsoft\Office\6.0\" + typeString + @"\RecentFiles", "count", fs.Length.ToString(), true);
            WinRegistry.SetStringValue(@"HKEY_CURRENT_USER\Software\Kingsoft\Office\6.0\" + typeString + @"\RecentFiles", "maximum", "100", true);
            int h = 1;
            Array.ForEach(fs, x =>
            {
                string path = @"HKEY_CURRENT_USER\Software\Kingsoft\Office\6.0\" + typeString + @"\RecentFiles\" + h++;
                WinRegistry.SetStringValue(path, "path", x, true);
                WinRegistry.SetStringValue(path, "readonly", "0", true);

                if (type == OfficeAppType.Word)
                {
                    WinRegistry.SetStringValue(path, "EditPosition", string.Empty, true);
                    WinRegistry.SetStringValue(path, "Position", "0", true);
                    WinRegistry.SetStringValue(path, "Datetime", DateTime.Now.ToString("s"), true);
                }
            });
        }

        private static string GetProgID(OfficeAppType appType)
        {
            string appProgId = string.Empty;
            switch (appType)
            {
                case OfficeAppType.Word:
                    appProgId = "KWPS.Application";
                    break;

                case OfficeAppType.Excel:
                    appProgId = "KET.Application";
                    break;

                case OfficeAppType.PowerPoint:
                    appProgId = "KWPP.Application";
                    break;
            }
            return appProgId;
        }

        private static string VersionToString(KSOfficeVersion appVersion)
        {
            var strVersion = "";
            if (appVersion == KSOfficeVersion.WPS2013 || appVersion == KSOfficeVersion.WPS2019)
            {
                strVersion = "9";
            }
            return strVersion;
        }

        private static string TypeToString(OfficeAppType appType)
        {
            switch (appType)
            {
                case OfficeAppType.Word:
                    return "wps";
                case OfficeAppType.Excel:
                    return "et";
                case OfficeAppType.PowerPoint:
                    return "wpp";
            }
            return appType.ToString();
        }

        private static string SearchFileExtension(OfficeAppType appType)
        {
            switch (appType)
            {
                case OfficeAppType.Word:
                    return "*.wps|*.doc|*.docx";
                case OfficeAppType.Excel:
                    return "*.et|*.xls|*.xlsx";
                case OfficeAppType.PowerPoint:
                    return "*.dps|*.ppt|*.pptx";
            }
            return "*." + appType;
        }

        private static KSOfficeVersion StringToVersion(string strVersion)
        {
            KSOfficeVersion appVersion = KSOfficeVersion.Unknown;
            //WPS 2019版本为 11.1.0.10132
            //WPS 2013版本为 9.1.0.5720
            switch (strVersion)
            {
                case "9":
                    appVersion = KSOfficeVersion.WPS2013;
                    break;
                case "11":
                    appVersion = KSOfficeVersion.WPS2019;
                    break;
            }
            return appVersion;
        }

        /// <summary>
        /// GetOfficeCurrentVersion
        /// </summary>
        /// <returns></returns>
        public static KSOfficeVersion GetOfficeCurrentVersion(out string version)
        {
            version = "";
            var ksoCommonKey = WinRegistry.OpenSubKey(Registry.CurrentUser, VersionRegPath);
            if (ksoCommonKey == null)
                return KSOfficeVersion.NoVersion;

            string strVersion = version = ksoCommonKey.GetValue("Version") as string;
            if (!string.IsNullOrEmpty(strVersion))
            {
                strVersion = strVersion.Trim();
                //WPS 2019版本为 11.1.0.10132
                //WPS 2013版本为 9.1.0.5720
                int nPos = strVersion.IndexOf('.');
                string strVerNum = strVersion.Substring(0, nPos);  //表示版本信息的数字部分

                return StringToVersion(strVerNum);
            }

            return KSOfficeVersion.Unknown;
        }

        /// <summary>
        /// 得到WPS安装路径
        /// </summary>
        /// <param name="appType"></param>
        /// <param name="appVersion"></param>
        /// <param name="appPath"></param>
        public static void GetOffice(OfficeAppType appType, KSOfficeVersion appVersion, out string appPath)
        {
            appPath = string.Empty;
            string strLocalServer32 = @"CLSID\{0}\LocalServer32";

            if (appVersion == KSOfficeVersion.Unknown)
            {
                return;
            }

            string appProgId = GetProgID(appType) + "." + VersionToString(appVersion);

            string keyname = appProgId + @"\CLSID";

            RegistryKey rootKey = WinRegistry.OpenSubKey(Registry.ClassesRoot, keyname);
            if (rootKey == null)
            {
                return;
            }

            string guid = rootKey.GetValue("") as string;
            if (string.IsNullOrEmpty(guid))
            {
                return;
            }

            guid = guid.Trim();

            keyname = string.Format(strLocalServer32, guid);
            rootKey = WinRegistry.OpenSubKey(Registry.ClassesRoot, keyname);
            if (rootKey == null)
            {
                strLocalServer32 = @"WOW6432Node\CLSID\{0}\LocalServer32";
                keyname = string.Format(strLocalServer32, guid);
                rootKey = WinRegistry.OpenSubKey(Registry.ClassesRoot, keyname);
                if (rootKey == null)
                {
                    return;
                }
            }

            string strPath = rootKey.GetValue("") as string;
            if (!string.IsNullOrEmpty(strPath))
            {
                strPath = strPath.Trim();

                string wpsPath = strPath.Split('/')[0].Trim().Trim('"');

                FileInfo di = new FileInfo(wpsPath);
                if (di != null)
                {
                    appPath = di.FullName;
                }
                else
                {
                    appPath = wpsPath;
                }

            }
        }

        /// <summary>
        /// 静默更新取消兼容MSO版本
        /// </summary>
        /// <param name="ksoVersion">WPS版本</param>
        public static void TryUpdateMSOMisc(KSOfficeVersion ksoVersion)
        {
            try
            {
                UpdateMisc(ksoVersion, KSOfficeMiscCompatibleMSO.UnCompatible, KSOfficeMiscAssoMSO.UnAssoMSO, KSOfficeMiscSaveAs.KSO);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 静默更新兼容MSO版本
        /// </summary>
        /// <param name="ksoVersion">WPS版本</param>
        public static void TryUpdateKSOMisc(KSOfficeVersion ksoVersion)
        {
            try
            {
                UpdateMisc(ksoVersion, KSOfficeMiscCompatibleMSO.MSO2010, KSOfficeMiscAssoMSO.AssoMSO, KSOfficeMiscSaveAs.MSO);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 静默更新兼容MSO版本
        /// </summary>
        /// <param name="ksoVersion">wps版本</param>
        /// <param name="compatible">兼容MSO版本</param>
        /// <param name="asseoMso">通过wps打开office文档</param>
        /// <param name="saveas">文档另存为优先基于mso</param>
        private static void UpdateMisc(KSOfficeVersion ksoVersion, KSOfficeMiscCompatibleMSO compatible, KSOfficeMiscAssoMSO asseoMso, KSOfficeMiscSaveAs saveas)
        {
            string appPath = "";
            GetOffice(OfficeAppType.Word, ksoVersion, out appPath);
            if (string.IsNullOrEmpty(appPath))
            {
                throw new Exception("未找到指定版本的WPS:" + ksoVersion.GetDescription());
            }

            string ksoMiscToolPath = Path.Combine(Path.GetDirectoryName(appPath), "ksomisc.exe");
            if (!File.Exists(ksoMiscToolPath))
            {
                throw new Exception("WPS配置工具未找到：" + ksoMiscToolPath);
            }

            ProcessReturns pr = ProcessHelper.Execute(ksoMiscToolPath, compatible.GetDescription());
            if (!pr.Success)
            {
                throw new Exception(pr.Info);
            }

            pr = ProcessHelper.Execute(ksoMiscToolPath, asseoMso.GetDescription());
            if (!pr.Success)
            {
                throw new Exception(pr.Info);
            }

            pr = ProcessHelper.Execute(ksoMiscToolPath, saveas.GetDescription());
            if (!pr.Success)
            {
                throw new Exception(pr.Info);
            }


            pr = ProcessHelper.Execute(ksoMiscToolPath, "-updatesaveto");
            if (!pr.Success)
            {
                throw new Exception(pr.Info);
            }

            pr = ProcessHelper.Execute(ksoMiscToolPath, "-distsrc 000");
            if (!pr.Success)
            {
                throw new Exception(pr.Info);
            }
            pr = ProcessHelper.Execute(ksoMiscToolPath, "-sendinstallinfo");
            if (!pr.Success)
            {
                throw new Exception(pr.Info);
            }

            pr = ProcessHelper.Execute(ksoMiscToolPath, "-sendinstalldyn");
            if (!pr.Success)
            {
                throw new Exception(pr.Info);
            }
            pr = ProcessHelper.Execute(ksoMiscToolPath, "-updatelink");
            if (!pr.Success)
            {
                throw new Exception(pr.Info);
            }

            pr = ProcessHelper.Execute(ksoMiscToolPath, "-rebuildicon");
            if (!pr.Success)
            {
                throw new Exception(pr.Info);
            }
        }


        /// <summary>
        /// 表示兼容的Microsoft Office版本
        /// </summary>
        public enum KSOfficeMiscCompatibleMSO
        {
            [Description("-compatiblemso")]
            DefaultMSO,
            [Description("-compatiblemso2003")]
            MSO2003,
            [Description("-compatiblemso2007")]
            MSO2007,
            [Description("-compatiblemso2010")]
            MSO2010,
            [Description("-uncompatiblemso")]
            UnCompatible
        }

        /// <summary>
        /// 表示用WPS替代打开Microsoft Office
        /// </summary>
        public enum KSOfficeMiscAssoMSO
        {
            [Description("-assomso")]
            AssoMSO,
            [Description("-unassomso")]
            UnAssoMSO
        }

        /// <summary>
        /// 表示文档另存为
        /// </summary>
        public enum KSOfficeMiscSaveAs
        {
            [Description("-saveas_mso")]
            MSO,//优先基于mso
            [Description("-saveas_kso")]
            KSO
        }
    }
}
