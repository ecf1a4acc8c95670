/*
 * A wizard-style update form that downloads, backs up and applies the files listed in a local
 * update manifest, then relaunches the main program. The Load handler reads the settings that
 * later steps need: the connection string, the program to start afterwards, and the update list,
 * version and enforced flag from AppUpdater.CheckForUpdate. The form then shows one of three
 * stacked panels. Next runs download, backup and apply in that order, stamps the new version into
 * Version.xml and removes the temporary files. Finish or Cancel may start the main program and
 * then exit. In automatic mode a timer presses Next or Finish so no user input is needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Xml;
using System.Threading;

namespace HXUpdateExe
{
    /// <summary>
    /// The three panels inside pl_Main overlap at the same size, and each step shows exactly one of
    /// them. The window has no control box, so the Next, Cancel and Finish buttons are the only way
    /// to move on or quit.
    /// </summary>
    public class frmUpdate : Form
    {
        /// <summary>
        /// Set from the constructor argument. When true, Load starts the timer that drives the
        /// wizard by itself, the success path clicks Finish, and UpdatedRun is allowed to launch
        /// the main program.
        /// </summary>
        public static bool l_blnIsAuto = false;
        public frmUpdate(bool isAuto)
        {
            InitializeComponent();
            l_blnIsAuto = isAuto;
        }
        /// <summary>
        /// Filled by CheckForUpdate. When true, the red warning label is shown and Cancel exits
        /// without starting the main program.
        /// </summary>
        private bool l_blnIsEnfore = false;

        #region 公共变量

        /// <summary>
        /// Overwritten by CheckForUpdate with the version being installed, and written into
        /// Version.xml only after all three apply passes succeed.
        /// </summary>
        private string l_strUpdateVer = "1.0.0.0"; //更新版本

        /// <summary>
        /// Returned by CheckForUpdate. It names the subfolder of the download directory that the
        /// apply step copies from, and it is also passed to the download step.
        /// </summary>
        private string l_strProject = "";  //更新项目

        /// <summary>
        /// After Load this holds "servicetype||connection", for example "sqlservice||Data
        /// Source=...". It is passed in that combined form to the backup and apply steps.
        /// </summary>
        private string l_strConnString = ""; //连接串

        /// <summary>
        /// Downloads land here. The folder is deleted recursively once an update succeeds.
        /// </summary>
        private string l_strTmpPath = Path.Combine(Application.StartupPath, "UpdateTmp"); //更新文件下载目录

        /// <summary>
        /// Each backup goes into a subfolder named after the version installed before the update.
        /// </summary>
        private string l_strBakPath = Path.Combine(Application.StartupPath, "HXUpdateBak"); //备份数据目录

        private string l_strVerXml = Path.Combine(Application.StartupPath, "Version.xml");///应用程序版本文件路径

        /// <summary>
        /// The update manifest. It is deleted after a successful update, on Finish, and when
        /// loading it fails, so a stale list is not offered again on the next start.
        /// </summary>
        private string l_strlocalXmlFile = Application.StartupPath + "\\HXAutoUpdate.xml";///本地更新文件路径

        private string l_strAppPath = Application.StartupPath;//程序更新根目录

        /// <summary>
        /// The updater runs from a subfolder, so the program it updates lives one level up. Files
        /// are installed here and the program to run is resolved relative to this folder.
        /// </summary>
        private string l_strRootPath = new DirectoryInfo(Application.StartupPath).Parent.FullName; //程序的根目录

        /// <summary>
        /// After Load, an EXE-type value is a full path under the root folder. Other types keep the
        /// raw text from Version.xml.
        /// </summary>
        private string l_strRunApp = ""; //更新后运行的文件

        private string l_strAppType = "EXE"; //更新程序类型

        #endregion


        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmUpdate_Load(object sender, EventArgs e)
        {
            // Any failure while preparing the form is shown, logged with its stack trace, and ends
            // the application.
            try
            {
                //获取界面参数设置
                string l_strIniFile = Path.Combine(l_strAppPath, "HXOnlineUpdate.ini");
                // The ini file is optional. Without it, the designer's default logo and texts stay
                // in place.
                if (File.Exists(l_strIniFile))
                {
                    IniHelp l_objIniHelp = new IniHelp(l_strIniFile);
                    string l_strLogoImg = l_objIniHelp.ReadValue("LoginImg", "name");
                    string l_strCopyRight = l_objIniHelp.ReadValue("Copyright", "name");
                    string l_strWebsite = l_objIniHelp.ReadValue("Website", "name");
                    string l_strInfo = l_objIniHelp.ReadValue("Info", "name");
                    string l_strWelcome = l_objIniHelp.ReadValue("Wecome", "name");
                    string l_strExtension = l_objIniHelp.ReadValue("Extension", "name");

                    // The logo is replaced only when the named image exists in the updater folder.
                    if (File.Exists(l_strAppPath + "\\" + l_strLogoImg))
                    {
                        pb_Logo.Image = Image.FromFile(Path.Combine(l_strAppPath, l_strLogoImg));
                    }
                    lbl_FinishInfo.Text = "  " + l_strInfo;
                    lbl_Copyright.Text = l_strCopyRight;
                    lbl_WelcomeUse.Text = l_strWelcome;
                    lbl_Extension.Text = "  " + l_strExtension;
                    llb_Site.Text = l_strWebsite;
                }
                //调整版权和网址绘制位置
                if (lbl_Copyright.Width > llb_Site.Width)
                {
                    lbl_Copyright.Left = lbl_FinishInfo.Left + lbl_FinishInfo.Width - lbl_Copyright.Width;
                    llb_Site.Left = lbl_Copyright.Left + (lbl_Copyright.Width - llb_Site.Width) / 2;
                }
                else
                {
                    llb_Site.Left = lbl_FinishInfo.Left + lbl_FinishInfo.Width - llb_Site.Width;
                    lbl_Copyright.Left = llb_Site.Left + (llb_Site.Width - lbl_Copyright.Width) / 2;
                }

                // Finish takes Cancel's position, so on the last page it appears where Cancel was.
                btnFinish.Location = btnCancel.Location;
                btnNext.Visible = true;
                btnCancel.Visible = true;
                btnFinish.Visible = false;
                lbl_IsEnfore.Visible = false;

                //(1)读取版本配置文件
                if (!File.Exists(l_strVerXml))
                {
                    // Without Version.xml there is no connection string or version to work with,
                    // so the updater stops at once.
                    MessageBox.Show("更新系统文件不全，配置文件不存在。");
                    Application.Exit();
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(l_strVerXml);
                // Only the first ConnString element is used. Its DBServiceType attribute selects
                // the database kind and defaults to "sqlservice" when empty.
                XmlNodeList nodes = doc.GetElementsByTagName("ConnString");
                string l_strServiceType = "sqlservice";

                if (nodes.Count > 0)
                {
                    l_strConnString = nodes[0].InnerText;
                    l_strServiceType = XmlHelper.GetAttributeValue(nodes[0], "DBServiceType");
                    l_strServiceType = (string.IsNullOrEmpty(l_strServiceType)) ? "sqlservice" : l_strServiceType;
                }
                // Fallback used when Version.xml gives no connection string. If both web configs
                // exist, the itembaseweb value is read second and replaces the one built from the
                // ERServer settings. A missing appSettings key throws here and is handled by the
                // outer catch.
                if (string.IsNullOrEmpty(l_strConnString))
                {
                    string l_strOnlineWeb = Path.Combine(l_strRootPath, "ERServer\\Web.config");
                    string l_strWebConfig = Path.Combine(l_strRootPath, "itembaseweb\\web.config");
                    string l_strIp, l_strCatalog, l_strUid, l_strPwd, l_strPort;
                    if (File.Exists(l_strOnlineWeb))
                    {
                        ExeConfigurationFileMap l_objFileMap = new ExeConfigurationFileMap();
                        l_objFileMap.ExeConfigFilename = l_strOnlineWeb;
                        Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(l_objFileMap, ConfigurationUserLevel.None);
                        l_strIp = config.AppSettings.Settings["ServerIp"].Value;
                        l_strPort = config.AppSettings.Settings["ServerPort"].Value;
                        l_strCatalog = config.AppSettings.Settings["ServerDataBase"].Value;
                        l_strUid = config.AppSettings.Settings["ServerUser"].Value;
                        l_strPwd = config.AppSettings.Settings["ServerPwd"].Value;

                        l_strConnString = "Data Source=" + l_strIp + ";Database=" + l_strCatalog + ";Uid=" + l_strUid + ";Pwd=" + l_strPwd + ";";
                    }
                    if (File.Exists(l_strWebConfig))
                    {
                        ExeConfigurationFileMap l_objFileMap = new ExeConfigurationFileMap();
                        l_objFileMap.ExeConfigFilename = l_strWebConfig;
                        Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(l_objFileMap, ConfigurationUserLevel.None);
                        l_strConnString = config.AppSettings.Settings["ExamDBcon"].Value;
                    }
                }
                // The service type is prefixed even when no connection string was found, which
                // leaves just "sqlservice||".
                l_strConnString = l_strServiceType + "||" + l_strConnString;
                nodes = doc.GetElementsByTagName("RunApp");
                if (nodes.Count > 0)
                {
                    l_strRunApp = nodes[0].InnerText;
                    // RunType is upper-cased so "exe" and "EXE" compare alike. An empty value
                    // falls back to EXE.
                    l_strAppType = XmlHelper.GetAttributeValue(nodes[0], "RunType").ToUpper();
                    l_strAppType = string.IsNullOrEmpty(l_strAppType) ? "EXE" : l_strAppType;
                }
                if (l_strAppType == "EXE")
                {
                    if (l_strRunApp == "")
                    {
                        // With no RunApp configured, the EXE default is this executable in the
                        // root folder.
                        l_strRunApp = Path.Combine(l_strRootPath, "WyVirtualIE.exe");
                    }
                    else
                    {
                        l_strRunApp = Path.Combine(l_strRootPath, l_strRunApp);
                    }
                }
                //(2)加载更新文件到界面
                if (File.Exists(l_strlocalXmlFile))
                {
                    #region 界面加载文件列表
                    try
                    {
                        string l_strInfo = "";
                        // Fills lv_UpdateList and returns the project, enforced flag, release
                        // notes and target version through out parameters.
                        AppUpdater.CheckForUpdate(l_strlocalXmlFile, this.lv_UpdateList, out l_strProject, out l_blnIsEnfore, out l_strInfo, out l_strUpdateVer);
                        // A non-empty list opens the release-notes page and returns early. An
                        // empty list falls through to the finish page, just as a missing manifest
                        // does.
                        if (lv_UpdateList.Items.Count > 0)
                        {
                            if (l_blnIsEnfore)
                            {
                                lbl_IsEnfore.Visible = true;
                            }
                            // A multiline TextBox needs CRLF to break lines, so bare LF line
                            // breaks are widened here.
                            txb_UpdateInfo.Text = l_strInfo.Replace("\n", "\r\n");
                            // Puts the caret at the start with nothing selected, so the text is
                            // not shown highlighted.
                            txb_UpdateInfo.Select(0, 0);

                            pl_UpdateInfo.Visible = true;
                            pl_UpdateFiles.Visible = false;
                            pl_Finish.Visible = false;

                            btnNext.Visible = true;
                            btnCancel.Visible = true;
                            btnFinish.Visible = false;

                            //自动更新时启动定时器
                            if (l_blnIsAuto)
                            {
                                // Its first tick, about 500 ms later, presses Next because the
                                // list has items.
                                tmr_AutoUpdate.Enabled = true;
                            }
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("获取更新列表失败。\r\n" + ex.Message);
                        MSSQLHelper.Note("载入更新文件出错:" + ex.Message);
                        if (File.Exists(l_strlocalXmlFile))
                        {
                            // The manifest is removed so the next start does not try to load the
                            // same failing file.
                            File.Delete(l_strlocalXmlFile);
                        }
                        Application.Exit();
                        return;
                    }
                    #endregion
                }

                //(3)显示完成提示界面
                pl_UpdateInfo.Visible = false;
                pl_UpdateFiles.Visible = false;
                pl_Finish.Visible = true;
                btnNext.Visible = false;
                btnCancel.Visible = false;
                btnFinish.Visible = true;
                // With nothing to install, the timer's tick presses Finish because the list is
                // empty.
                if (l_blnIsAuto)
                {
                    tmr_AutoUpdate.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化界面失败。\r\n" + ex.Message);
                MSSQLHelper.Note("初始化界面失败：" + ex.Message + "\r\n" + ex.StackTrace);
                Application.Exit();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // For an enforced update, cancelling quits without starting the main program.
            // Otherwise the program is started unchanged.
            if (!l_blnIsEnfore)
            {
                UpdatedRun();
            }
            this.Close();
            Application.ExitThread();
            Application.Exit();
        }

        /// <summary>
        /// Starts the main program only when a target is set and the run was automatic or
        /// Program.IsArgs equals 1. An IE-type target opens the RunApp text in the browser path
        /// returned by RunApp.IEFilePath. An EXE target is started with the argument "update", but
        /// only if the file exists.
        /// </summary>
        private void UpdatedRun()
        {
            //更新完成后运行程序主程序
            if ((l_strRunApp != "") && (l_strAppType != "") && (l_blnIsAuto || Program.IsArgs == 1))
            {
                if (l_strAppType == "IE")
                {
                    RunApp.ExecutionApp(RunApp.IEFilePath(), l_strRunApp);
                }
                else
                {
                    if (File.Exists(l_strRunApp))
                    {
                        RunApp.ExecutionApp(l_strRunApp, "update");
                    }
                }
            }
        }


        /// <summary>
        /// 升级处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {

            try
            {
                pl_UpdateInfo.Visible = false;
                pl_UpdateFiles.Visible = true;
                pl_Finish.Visible = false;

                btnNext.Visible = true;
                btnCancel.Visible = true;
                btnFinish.Visible = false;
                // Next stays disabled while the work runs on the UI thread and is re-enabled only
                // on full success. If any step returns false, the file page remains with only
                // Cancel usable.
                btnNext.Enabled = false;

                // Lets the file page paint before the blocking download starts.
                Application.DoEvents();
                // Each step runs only if the one before it returned true: download, then backup,
                // then apply. The backup therefore reads the version number from before the
                // update.
                if (DownUpdateFile())//下载文件
                {
                    if (BakUpdateFile())//备份文件
                    {
                        if (ExuteUpdateFile())//执行更新
                        {
                            //更新后系统版本号
                            XmlDocument doc = new XmlDocument();
                            doc.Load(l_strVerXml);
                            // Stamps the first Item element. A missing version or publishDate
                            // attribute throws, and the catch below reports it.
                            XmlNodeList nodeList = doc.GetElementsByTagName("Item");
                            if (nodeList.Count > 0)
                            {
                                //更改版本配置文件
                                nodeList.Item(0).Attributes["version"].Value = l_strUpdateVer;
                                nodeList.Item(0).Attributes["publishDate"].Value = DateTime.Now.ToString("");
                            }
                            doc.Save(l_strVerXml);

                            //删除临时目录
                            if (Directory.Exists(l_strTmpPath))
                            {
                                // Clearing the downloads and the manifest means the next start
                                // finds no pending update and goes straight to the finish page.
                                Directory.Delete(l_strTmpPath, true);
                            }
                            if (File.Exists(l_strlocalXmlFile))
                            {
                                File.Delete(l_strlocalXmlFile);
                            }

                            btnNext.Enabled = true;
                            pl_UpdateInfo.Visible = false;
                            pl_UpdateFiles.Visible = false;
                            pl_Finish.Visible = true;
                            btnNext.Visible = false;
                            btnCancel.Visible = false;
                            btnFinish.Visible = true;
                            if (l_blnIsAuto)
                            {
                                //自动更新自动完成
                                btnFinish.PerformClick();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the three steps or the version stamp is shown, and the form
                // stays open on its current page.
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private bool DownUpdateFile()
        {
            //创建下载目录并下载更新文件
            if (!Directory.Exists(l_strTmpPath))
            {
                Directory.CreateDirectory(l_strTmpPath);
            }
            this.pb_DownFile.Value = 0;
            // The progress bar counts one unit per listed file.
            this.pb_DownFile.Maximum = lv_UpdateList.Items.Count;
            // GetFtpInfo throws when the manifest has no ftp element, and that exception reaches
            // the catch in btnNext_Click.
            FtpOp l_objFtp = new FtpOp(GetFtpInfo());
            return AppUpdater.ExamDownFile(l_objFtp, l_strlocalXmlFile, l_strProject, l_strTmpPath, lv_UpdateList, this.lbl_State, this.pb_DownFile);
        }

        /// <summary>
        /// 获取FTP的连接参数
        /// </summary>
        /// <returns></returns>
        private FtpInfo GetFtpInfo()
        {
            //从本地升级配置文件中读取FTP连接信息
            XmlDocument doc = new XmlDocument();
            // Connection details come from the first ftp element of the manifest.
            doc.Load(l_strlocalXmlFile);
            XmlNodeList nodes = doc.GetElementsByTagName("ftp");
            if (nodes.Count == 0)
            {
                throw new Exception("未获取到更新服务器的FTP账号信息。");
            }
            // The u and p attributes hold the user name and password in encrypted form and are
            // decrypted with NetExamEncrypt's Rijndael method. If either attribute is missing,
            // this line throws.
            string l_ftpUser = NetExamEncrypt.GetDencryptString(nodes.Item(0).Attributes["u"].Value.Trim(), NetExamEncrypt.EncryMethod.Rijndael);
            string l_ftpPass = NetExamEncrypt.GetDencryptString(nodes.Item(0).Attributes["p"].Value.Trim(), NetExamEncrypt.EncryMethod.Rijndael);
            string l_ftpServerIP = XmlHelper.GetAttributeValue(nodes.Item(0), "ftpServer");
            string l_ftpServerPort = XmlHelper.GetAttributeValue(nodes.Item(0), "ftpPort");
            // When ftpPort is absent or empty, the standard FTP port 21 is used.
            if (string.IsNullOrEmpty(l_ftpServerPort))
            {
                l_ftpServerPort = "21";
            }
            string l_ftpRoot = XmlHelper.GetAttributeValue(nodes.Item(0), "ftpRoot");
            if (string.IsNullOrEmpty(l_ftpRoot))
            {
                // Turns a null ftpRoot into an empty string, so ServerDir is never null.
                l_ftpRoot = "";
            }
            FtpInfo l_objInfo = new FtpInfo();
            l_objInfo.UserName = l_ftpUser;
            l_objInfo.UserPwd = l_ftpPass;
            l_objInfo.ServerIP = l_ftpServerIP;
            l_objInfo.ServerPort = l_ftpServerPort;
            l_objInfo.ServerDir = l_ftpRoot;

            return l_objInfo;
        }

        /// <summary>
        /// 备份文件:按当前版本号创建备份目录,并备份更新文件
        /// </summary>
        /// <returns></returns>
        private bool BakUpdateFile()
        {
            #region 文件备份­
            // Used as the backup folder name when Version.xml has no Item element.
            string l_strCurrentVer = "1.0.0.0";
            XmlDocument doc = new XmlDocument();
            doc.Load(l_strVerXml);
            XmlNodeList nodeList = null;
            nodeList = doc.GetElementsByTagName("Item");
            if (nodeList.Count > 0)
            {
                l_strCurrentVer = nodeList[0].Attributes["version"].Value;
            }
            //(1)创建要复制的目标目录­……………………
            string l_strNewPath = Path.Combine(l_strBakPath, l_strCurrentVer);
            // For example, HXUpdateBak\1.0.0.0. An existing folder for the same version is reused
            // rather than recreated.
            if (!Directory.Exists(l_strNewPath))
            {
                Directory.CreateDirectory(l_strNewPath);
            }
            this.pb_DownFile.Value = 0;
            this.pb_DownFile.Maximum = lv_UpdateList.Items.Count;
            // The backup works from the manifest, so it covers the listed files under the root
            // folder and receives the combined connection string.
            return AppUpdater.ExamBakFile(l_strlocalXmlFile, l_strRootPath, l_strNewPath, l_strConnString, lv_UpdateList, this.lbl_State, this.pb_DownFile);
            #endregion
        }

        /// <summary>
        /// Copies from UpdateTmp\&lt;project&gt; into the root folder in three
        /// AppUpdater.ExamUpdateFile passes, with modes 1, 0 and 2 in that order. Each pass resets
        /// the progress bar, and the first pass that fails stops the sequence and returns false.
        /// </summary>
        private bool ExuteUpdateFile()
        {
            //(1)更新覆盖文件到指定目录
            string l_strNewPath = Path.Combine(l_strTmpPath, l_strProject);
            this.pb_DownFile.Value = 0;
            this.pb_DownFile.Maximum = lv_UpdateList.Items.Count;
            //更新文件
            if (AppUpdater.ExamUpdateFile(l_strlocalXmlFile, l_strNewPath, l_strRootPath, l_strConnString, lv_UpdateList, this.lbl_State, this.pb_DownFile, 1))
            {
                this.pb_DownFile.Value = 0;
                if (AppUpdater.ExamUpdateFile(l_strlocalXmlFile, l_strNewPath, l_strRootPath, l_strConnString, lv_UpdateList, this.lbl_State, this.pb_DownFile, 0))
                {
                    this.pb_DownFile.Value = 0;
                    return AppUpdater.ExamUpdateFile(l_strlocalXmlFile, l_strNewPath, l_strRootPath, l_strConnString, lv_UpdateList, this.lbl_State, this.pb_DownFile, 2);
                }
            }
            return false;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the link label's current text, which may come from the ini file, in the
            // browser path given by RunApp.IEFilePath.
            RunApp.ExecutionApp(RunApp.IEFilePath(),this.llb_Site.Text);
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Removes the manifest, starts the main program if UpdatedRun allows it, then exits.
            // On an exception the message is shown and the form stays open.
            try
            {
                //要删除生成的文件
                if (File.Exists(l_strlocalXmlFile))
                {
                    File.Delete(l_strlocalXmlFile);
                }
                UpdatedRun();

                this.Close();
                Application.ExitThread();
                Application.Exit();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private System.Windows.Forms.PictureBox pb_Logo;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnFinish;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pl_Main;
        private System.Windows.Forms.Panel pl_UpdateInfo;
        private System.Windows.Forms.TextBox txb_UpdateInfo;
        private System.Windows.Forms.Label lbl_UpdateTips;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pl_Finish;
        private System.Windows.Forms.Label lbl_Copyright;
        private System.Windows.Forms.LinkLabel llb_Site;
        private System.Windows.Forms.Label lbl_Extension;
        private System.Windows.Forms.Label lbl_FinishInfo;
        private System.Windows.Forms.Label lbl_WelcomeUse;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel pl_UpdateFiles;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label lbl_UpdateFiles;
        private System.Windows.Forms.ProgressBar pb_DownFile;
        private System.Windows.Forms.Label lbl_State;
        private System.Windows.Forms.ListView lv_UpdateList;
        private System.Windows.Forms.ColumnHeader chFileName;
        private System.Windows.Forms.ColumnHeader chVersion;
        private System.Windows.Forms.ColumnHeader chProgress;
        private System.Windows.Forms.Label lbl_IsEnfore;
        /// <summary>
        /// Enabled only from Load. Its Tick event disables it again after one run.
        /// </summary>
        private System.Windows.Forms.Timer tmr_AutoUpdate;

        /// <summary>
        /// Designer layout. pl_UpdateFiles, pl_UpdateInfo and pl_Finish all fill pl_Main, so
        /// whichever panel is visible decides the wizard step. The timer interval is 500 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdate));
            this.pb_Logo = new System.Windows.Forms.PictureBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.pl_Main = new System.Windows.Forms.Panel();
            this.pl_UpdateFiles = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lbl_UpdateFiles = new System.Windows.Forms.Label();
            this.pb_DownFile = new System.Windows.Forms.ProgressBar();
            this.lbl_State = new System.Windows.Forms.Label();
            this.lv_UpdateList = new System.Windows.Forms.ListView();
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.chVersion = new System.Windows.Forms.ColumnHeader();
            this.chProgress = new System.Windows.Forms.ColumnHeader();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lbl_IsEnfore = new System.Windows.Forms.Label();
            this.pl_UpdateInfo = new System.Windows.Forms.Panel();
            this.lbl_UpdateTips = new System.Windows.Forms.Label();
            this.txb_UpdateInfo = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pl_Finish = new System.Windows.Forms.Panel();
            this.lbl_Copyright = new System.Windows.Forms.Label();
            this.llb_Site = new System.Windows.Forms.LinkLabel();
            this.lbl_Extension = new System.Windows.Forms.Label();
            this.lbl_FinishInfo = new System.Windows.Forms.Label();
            this.lbl_WelcomeUse = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tmr_AutoUpdate = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Logo)).BeginInit();
            this.pl_Main.SuspendLayout();
            this.pl_UpdateFiles.SuspendLayout();
            this.pl_UpdateInfo.SuspendLayout();
            this.pl_Finish.SuspendLayout();
            this.SuspendLayout();
            // 
            // pb_Logo
            // 
            this.pb_Logo.Image = ((System.Drawing.Image)(resources.GetObject("pb_Logo.Image")));
            this.pb_Logo.Location = new System.Drawing.Point(8, 8);
            this.pb_Logo.Name = "pb_Logo";
            this.pb_Logo.Size = new System.Drawing.Size(96, 240);
            this.pb_Logo.TabIndex = 1;
            this.pb_Logo.TabStop = false;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(233, 262);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "下一步(&N)>";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(321, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(145, 262);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 24);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "完成(&F)";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // pl_Main
            // 
            this.pl_Main.Controls.Add(this.pl_UpdateFiles);
            this.pl_Main.Controls.Add(this.pl_UpdateInfo);
            this.pl_Main.Controls.Add(this.pl_Finish);
            this.pl_Main.Location = new System.Drawing.Point(110, 8);
            this.pl_Main.Name = "pl_Main";
            this.pl_Main.Size = new System.Drawing.Size(310, 240);
            this.pl_Main.TabIndex = 7;
            // 
            // pl_UpdateFiles
            // 
            this.pl_UpdateFiles.Controls.Add(this.groupBox6);
            this.pl_UpdateFiles.Controls.Add(this.lbl_UpdateFiles);
            this.pl_UpdateFiles.Controls.Add(this.pb_DownFile);
            this.pl_UpdateFiles.Controls.Add(this.lbl_State);
            this.pl_UpdateFiles.Controls.Add(this.lv_UpdateList);
            this.pl_UpdateFiles.Controls.Add(this.groupBox5);
            this.pl_UpdateFiles.Controls.Add(this.lbl_IsEnfore);
            this.pl_UpdateFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_UpdateFiles.Location = new System.Drawing.Point(0, 0);
            this.pl_UpdateFiles.Name = "pl_UpdateFiles";
            this.pl_UpdateFiles.Size = new System.Drawing.Size(310, 240);
            this.pl_UpdateFiles.TabIndex = 9;
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(0, 20);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(310, 10);
            this.groupBox6.TabIndex = 11;
            this.groupBox6.TabStop = false;
            // 
            // lbl_UpdateFiles
            // 
            this.lbl_UpdateFiles.AutoSize = true;
            this.lbl_UpdateFiles.Location = new System.Drawing.Point(5, 8);
            this.lbl_UpdateFiles.Name = "lbl_UpdateFiles";
            this.lbl_UpdateFiles.Size = new System.Drawing.Size(77, 12);
            this.lbl_UpdateFiles.TabIndex = 10;
            this.lbl_UpdateFiles.Text = "更新文件列表";
            // 
            // pb_DownFile
            // 
            this.pb_DownFile.Location = new System.Drawing.Point(5, 215);
            this.pb_DownFile.Name = "pb_DownFile";
            this.pb_DownFile.Size = new System.Drawing.Size(300, 10);
            this.pb_DownFile.TabIndex = 9;
            // 
            // lbl_State
            // 
            this.lbl_State.AutoSize = true;
            this.lbl_State.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_State.Location = new System.Drawing.Point(5, 194);
            this.lbl_State.Name = "lbl_State";
            this.lbl_State.Size = new System.Drawing.Size(161, 12);
            this.lbl_State.TabIndex = 8;
            this.lbl_State.Text = "点击“下一步”开始更新文件";
            // 
            // lv_UpdateList
            // 
            this.lv_UpdateList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFileName,
            this.chVersion,
            this.chProgress});
            this.lv_UpdateList.Location = new System.Drawing.Point(5, 35);
            this.lv_UpdateList.Name = "lv_UpdateList";
            this.lv_UpdateList.Size = new System.Drawing.Size(300, 150);
            this.lv_UpdateList.TabIndex = 7;
            this.lv_UpdateList.UseCompatibleStateImageBehavior = false;
            this.lv_UpdateList.View = System.Windows.Forms.View.Details;
            // 
            // chFileName
            // 
            this.chFileName.Text = "文件名";
            this.chFileName.Width = 150;
            // 
            // chVersion
            // 
            this.chVersion.Text = "版本号";
            this.chVersion.Width = 75;
            // 
            // chProgress
            // 
            this.chProgress.Text = "进度";
            this.chProgress.Width = 70;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(0, 230);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(310, 10);
            this.groupBox5.TabIndex = 12;
            this.groupBox5.TabStop = false;
            // 
            // lbl_IsEnfore
            // 
            this.lbl_IsEnfore.AutoSize = true;
            this.lbl_IsEnfore.ForeColor = System.Drawing.Color.Red;
            this.lbl_IsEnfore.Location = new System.Drawing.Point(77, 8);
            this.lbl_IsEnfore.Name = "lbl_IsEnfore";
            this.lbl_IsEnfore.Size = new System.Drawing.Size(233, 12);
            this.lbl_IsEnfore.TabIndex = 13;
            this.lbl_IsEnfore.Text = "（注意:当前有重要更新,请更新后再使用）";
            this.lbl_IsEnfore.Visible = false;
            // 
            // pl_UpdateInfo
            // 
            this.pl_UpdateInfo.Controls.Add(this.lbl_UpdateTips);
            this.pl_UpdateInfo.Controls.Add(this.txb_UpdateInfo);
            this.pl_UpdateInfo.Controls.Add(this.groupBox2);
            this.pl_UpdateInfo.Controls.Add(this.groupBox1);
            this.pl_UpdateInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_UpdateInfo.Location = new System.Drawing.Point(0, 0);
            this.pl_UpdateInfo.Name = "pl_UpdateInfo";
            this.pl_UpdateInfo.Size = new System.Drawing.Size(310, 240);
            this.pl_UpdateInfo.TabIndex = 3;
            // 
            // lbl_UpdateTips
            // 
            this.lbl_UpdateTips.AutoSize = true;
            this.lbl_UpdateTips.Location = new System.Drawing.Point(5, 8);
            this.lbl_UpdateTips.Name = "lbl_UpdateTips";
            this.lbl_UpdateTips.Size = new System.Drawing.Size(53, 12);
            this.lbl_UpdateTips.TabIndex = 9;
            this.lbl_UpdateTips.Text = "更新说明";
            // 
            // txb_UpdateInfo
            // 
            this.txb_UpdateInfo.Location = new System.Drawing.Point(5, 35);
            this.txb_UpdateInfo.Multiline = true;
            this.txb_UpdateInfo.Name = "txb_UpdateInfo";
            this.txb_UpdateInfo.Size = new System.Drawing.Size(300, 195);
            this.txb_UpdateInfo.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 230);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(310, 10);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(0, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 10);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // pl_Finish
            // 
            this.pl_Finish.Controls.Add(this.lbl_Copyright);
            this.pl_Finish.Controls.Add(this.llb_Site);
            this.pl_Finish.Controls.Add(this.lbl_Extension);
            this.pl_Finish.Controls.Add(this.lbl_FinishInfo);
            this.pl_Finish.Controls.Add(this.lbl_WelcomeUse);
            this.pl_Finish.Controls.Add(this.groupBox3);
            this.pl_Finish.Controls.Add(this.groupBox4);
            this.pl_Finish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_Finish.Location = new System.Drawing.Point(0, 0);
            this.pl_Finish.Name = "pl_Finish";
            this.pl_Finish.Size = new System.Drawing.Size(310, 240);
            this.pl_Finish.TabIndex = 10;
            // 
            // lbl_Copyright
            // 
            this.lbl_Copyright.AutoSize = true;
            this.lbl_Copyright.Location = new System.Drawing.Point(144, 184);
            this.lbl_Copyright.Name = "lbl_Copyright";
            this.lbl_Copyright.Size = new System.Drawing.Size(149, 12);
            this.lbl_Copyright.TabIndex = 13;
            this.lbl_Copyright.Text = "示例软件出品";
            // 
            // llb_Site
            // 
            this.llb_Site.AutoSize = true;
            this.llb_Site.Location = new System.Drawing.Point(136, 208);
            this.llb_Site.Name = "llb_Site";
            this.llb_Site.Size = new System.Drawing.Size(149, 12);
            this.llb_Site.TabIndex = 12;
            this.llb_Site.TabStop = true;
            this.llb_Site.Text = "http://www.vendor.example";
            this.llb_Site.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lbl_Extension
            // 
            this.lbl_Extension.Location = new System.Drawing.Point(5, 120);
            this.lbl_Extension.Name = "lbl_Extension";
            this.lbl_Extension.Size = new System.Drawing.Size(300, 25);
            this.lbl_Extension.TabIndex = 11;
            this.lbl_Extension.Text = "欢迎以后继续关注我们的产品。";
            // 
            // lbl_FinishInfo
            // 
            this.lbl_FinishInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_FinishInfo.Location = new System.Drawing.Point(5, 45);
            this.lbl_FinishInfo.Name = "lbl_FinishInfo";
            this.lbl_FinishInfo.Size = new System.Drawing.Size(298, 62);
            this.lbl_FinishInfo.TabIndex = 10;
            this.lbl_FinishInfo.Text = "     程序更新完成,如果程序更新期间被关闭,点击\"完成\"自动更新程序会自动重新启动系统。";
            // 
            // lbl_WelcomeUse
            // 
            this.lbl_WelcomeUse.AutoSize = true;
            this.lbl_WelcomeUse.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_WelcomeUse.Location = new System.Drawing.Point(5, 8);
            this.lbl_WelcomeUse.Name = "lbl_WelcomeUse";
            this.lbl_WelcomeUse.Size = new System.Drawing.Size(101, 12);
            this.lbl_WelcomeUse.TabIndex = 9;
            this.lbl_WelcomeUse.Text = "感谢使用在线升级";
            // 
            // groupBox3
            // 
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Location = new System.Drawing.Point(0, 230);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(310, 10);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(0, 20);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(310, 10);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            // 
            // tmr_AutoUpdate
            // 
            this.tmr_AutoUpdate.Interval = 500;
            this.tmr_AutoUpdate.Tick += new System.EventHandler(this.tmr_AutoUpdate_Tick);
            // 
            // frmUpdate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(427, 297);
            this.ControlBox = false;
            this.Controls.Add(this.pl_Main);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.pb_Logo);
            this.Controls.Add(this.btnFinish);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动更新";
            this.Load += new System.EventHandler(this.FrmUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Logo)).EndInit();
            this.pl_Main.ResumeLayout(false);
            this.pl_UpdateFiles.ResumeLayout(false);
            this.pl_UpdateFiles.PerformLayout();
            this.pl_UpdateInfo.ResumeLayout(false);
            this.pl_UpdateInfo.PerformLayout();
            this.pl_Finish.ResumeLayout(false);
            this.pl_Finish.PerformLayout();
            this.ResumeLayout(false);

        }

        private void tmr_AutoUpdate_Tick(object sender, EventArgs e)
        {
            // Acts once in automatic mode, pressing Next when files are listed and Finish when
            // none are, then switches itself off so the click is not repeated.
            if (lv_UpdateList.Items.Count > 0)
            {
                btnNext.PerformClick();
            }
            else
            {
                btnFinish.PerformClick();
            }
            tmr_AutoUpdate.Enabled = false;
        }
    }

}
