/*
 * Drives a three-pass update of installed files from a local XML list whose first update element
 * nests d (directory) and f (file) elements. CheckForUpdate reads the project header and adds one
 * ListView row per f node in document order. ExamDownFile fetches each file over FTP, ExamBakFile
 * copies the installed files (or the database) to a backup folder, and ExamUpdateFile applies each
 * file's operation. Each pass walks the tree recursively and writes a statu attribute on the files
 * it handles (1 downloaded, 2 backed up, 3 updated). Each pass saves the XML even when it fails.
 * Each pass skips files whose saved statu or o value shows its stage is done or not needed.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Data;

namespace HXUpdateExe
{
    /// <summary>
    /// Class update the applications.  
    /// </summary>
    public class AppUpdater
    {
        private static string strVerXml = Path.Combine(Application.StartupPath, "Version.xml");

        /// <summary>
        /// Check Remote version
        /// </summary>
        /// <param name="localXmlFile"></param>
        /// <param name="lvFileLIst"></param>
        public static int CheckForUpdate(string localXmlFile, ListView lvFileLIst, out string project, out bool isEnfore, out string strContent, out string updateVer)
        {
            // Returns -1 when the list file or its project element is missing, otherwise the
            // number of f entries under the first update element, after adding a row for each to
            // lvFileLIst. Rows use FileName (relative path), FileVer and FileSatu (the statu
            // attribute), all filled by GetFilePath.
            DataTable dtList = new DataTable();
            dtList.Columns.Add("FileName");
            dtList.Columns.Add("FileVer");
            dtList.Columns.Add("FileSatu");
            // Every out parameter is assigned before the early returns, so on the -1 path callers
            // get these defaults.
            project = "";
            isEnfore = false;
            strContent = "";
            updateVer = "1.0.0.0";

            //如果文件不存在返回-1
            if (!System.IO.File.Exists(localXmlFile))
            {
                return -1;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(localXmlFile);

            XmlNodeList xnl = doc.GetElementsByTagName("project");

            //如果项目节点不存在返回-1
            if (xnl.Count == 0) return -1;

            // Only the first project element is read, and isEnfore is true only for the exact text
            // "1". No catch surrounds these reads, so a project element lacking isEnfore,
            // curVersion or n throws to the caller.
            isEnfore = xnl.Item(0).Attributes["isEnfore"].Value.ToString() == "1" ? true : false;
            updateVer = xnl.Item(0).Attributes["curVersion"].Value.ToString();
            project = xnl.Item(0).Attributes["n"].Value.ToString();
            XmlNodeList contentXnl = doc.GetElementsByTagName("desc");
            if (contentXnl.Count > 0)
            {
                // strContent takes the text of the first desc element anywhere in the document and
                // stays empty when there is none.
                strContent = contentXnl.Item(0).InnerText;
            }

            string path = "";
            xnl = doc.GetElementsByTagName("update");
            // If the document has no update element, Item(0) is null; GetFilePath then logs the
            // resulting exception itself, and the method returns 0 with no rows added.
            GetFilePath(xnl.Item(0), dtList, path);
            int count = dtList.Rows.Count;
            //显示更新文件列表
            for (int i = 0; i < dtList.Rows.Count; i++)
            {
                ListViewItem lvi = new ListViewItem();
                // Every ".dn" occurrence in the path is removed for display, e.g. "a.dll.dn" shows
                // as "a.dll".
                lvi.Text = dtList.Rows[i]["FileName"].ToString().Replace(".dn", "");
                lvi.SubItems.Add(dtList.Rows[i]["FileVer"].ToString());
                string txt = "准备下载";
                // Maps the saved statu to the row's third column. An empty or unknown value keeps
                // the ready-to-download text, so a rerun shows which files earlier passes
                // finished.
                switch (dtList.Rows[i]["FileSatu"].ToString())
                {
                    case "1"://下载成功
                        txt = "下载完成";
                        break;
                    case "2":
                        txt = "备份完成";
                        break;
                    case "3":
                        txt = "更新完成";
                        break;
                }
                lvi.SubItems.Add(txt);
                lvFileLIst.Items.Add(lvi);
            }
            return count;
        }         
        
        /// <summary>
        /// 获取更新文件列表
        /// </summary>
        /// <param name="xn"></param>
        /// <param name="dtUpdate"></param>
        /// <param name="dir"></param>
        public static void GetFilePath(XmlNode xn, DataTable dtUpdate, string dir)
        {
                // Depth-first walk that adds a row for each f child in document order, the same
                // order the other walks visit files. A d child extends dir with its n attribute,
                // and any other element is descended with dir unchanged. For example, <d
                // n="bin"><f n="a.dll"/></d> under dir "" yields FileName "bin\a.dll" on Windows.
                try
                {
                    if (xn.HasChildNodes)
                    {
                        XmlNodeList xnl = xn.ChildNodes;

                        for (int i = 0; i < xnl.Count; i++)
                        {
                            XmlNode node = xnl.Item(i);
                            if (node.Name == "f")
                            {
                                string strVer = XmlHelper.GetAttributeValue(node, "v");
                                string strName = XmlHelper.GetAttributeValue(node, "n");
                                string statu = XmlHelper.GetAttributeValue(node, "statu");
                                DataRow dr = dtUpdate.NewRow();
                                dr["FileName"] = Path.Combine(dir, strName);
                                dr["FileVer"] = strVer;
                                dr["FileSatu"] = statu;
                                dtUpdate.Rows.Add(dr);
                                continue;
                            }
                            string newdir = dir;
                            if (node.Name == "d")
                            {
                                newdir = XmlHelper.GetAttributeValue(node, "n");
                                // A d element with a missing or empty n leaves its files in the
                                // parent directory.
                                if (newdir != null && newdir != "")
                                {
                                    newdir = Path.Combine(dir, newdir);
                                }
                            }
                            GetFilePath(node, dtUpdate, newdir);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so the caller gets whatever rows were added
                    // before the failure.
                    MSSQLHelper.Note("获取文件更新列表失败:" + ex.Message);
                }
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        /// <param name="localXmlFile"></param>
        /// <param name="ftpOp"></param>
        /// <returns></returns>
        public static bool ExamDownFile(FtpOp ftpOp, string localXmlFile, string remotePath, string BasePath, ListView lv, Label lbl, ProgressBar pb)
        {
            //若文件不存在
            if (!System.IO.File.Exists(localXmlFile))
            {
                throw new Exception("更新列表文件不存在。");
            }

            // Unlike CheckForUpdate, a missing list file or update element throws instead of
            // returning a code. BasePath becomes the local root and remotePath the starting
            // relative directory of the walk.
            XmlDocument doc = new XmlDocument();
            doc.Load(localXmlFile);

            XmlNodeList xnl = doc.GetElementsByTagName("update");

            //如果更新节点不存在则抛出异常
            if (xnl.Count == 0)
            {
                throw new Exception("文件更新列表不存在。");
            }
            try
            {
                return ExamDownFile(ftpOp, xnl.Item(0), remotePath, BasePath, lv, lbl, pb);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Saved in finally so statu values written before a failure persist and the next
                // run skips those files.
                doc.Save(localXmlFile);
            }
        }

        /// <summary>
        /// Recursive download walk. remotePath is the relative directory, used both on the server
        /// under the version folder and locally under localPath.
        /// </summary>
        private static bool ExamDownFile(FtpOp ftpOp, XmlNode xn, string remotePath, string localPath, ListView lv, Label lbl, ProgressBar pb)
        {
                try
                {
                    // The recursion only ever returns this true value or throws, so the method
                    // yields true on success.
                    bool bIsDownOut = true;

                    if (xn.HasChildNodes)
                    {
                        XmlNodeList xnl = xn.ChildNodes;

                        for (int i = 0; i < xnl.Count; i++)
                        {
                            XmlNode node = xnl.Item(i);
                            if (node.Name == "f")
                            {
                                //更新逻辑
                                //1.下载到版本对应的更新交互区
                                string ver = XmlHelper.GetAttributeValue(node, "v");
                                string filename = XmlHelper.GetAttributeValue(node, "n");
                                string statuup = XmlHelper.GetAttributeValue(node, "o");
                                //远程目录和本地目录使用通用的方式处理
                                string remote = Path.Combine(ver.Substring(0, ver.LastIndexOf(".")).Replace(".", "/") , remotePath);
                                string strRemotFile = Path.Combine(remote, filename + ".dn");
                                string localDir = Path.Combine(localPath, remotePath);
                                string localFile = Path.Combine(localDir, filename);
                                // pb.Value serves as this file's ListView row. It advances once
                                // per f node, skipped or not, so it matches CheckForUpdate's rows
                                // only when the bar starts at 0 for this pass.
                                int iCur = pb.Value;
                                //如果已经完成下载或是备份或是更新
                                if (XmlHelper.GetAttributeValue(node, "statu") == "1" || XmlHelper.GetAttributeValue(node, "statu") == "2"
                                    || XmlHelper.GetAttributeValue(node, "statu") == "3" || statuup == "1")
                                {
                                }
                                else
                                {
                                    // Reached only for files whose statu is not 1, 2 or 3 and
                                    // whose o is not "1", the delete operation in ExamUpdateFile,
                                    // which needs no download.
                                    lv.Items[iCur].SubItems[2].Text = "正在下载";
                                    lbl.Text = "正在下载" + filename;
                                    // Pumps pending window messages so the row and label repaint
                                    // before the blocking download starts.
                                    Application.DoEvents();
                                    int filei = 0;
                                    // Two attempts at most. Each failure is logged and retried,
                                    // and a success breaks out with filei below 2.
                                    for (; filei < 2; filei++)
                                    {
                                        try
                                        {
                                            ////若本地文件夹不存在，则创建
                                            if (!System.IO.Directory.Exists(localDir))
                                            {
                                                System.IO.Directory.CreateDirectory(localDir);
                                            }
                                            // Both the download and the size query use the bare
                                            // name filename + ".dn", so RemotePath is set to
                                            // remote first.
                                            ftpOp.RemotePath = remote;
                                            ftpOp.DownloadFile(filename + ".dn", localFile);

                                            long size = 0;
                                            // A download counts only if the local file exists and
                                            // its length equals the size reported by the server.
                                            // Otherwise the throw sends the attempt to the catch
                                            // for a retry.
                                            size = ftpOp.GetFileSize(filename + ".dn");
                                            FileInfo fi = new FileInfo(localFile);
                                            if (!fi.Exists)
                                            {
                                                throw new Exception("下载的文件不存在");
                                            }
                                            if (fi.Length != size)
                                            {
                                                throw new Exception("下载的文件大小和服务器上不一致");
                                            }

                                            break;
                                        }
                                        catch (Exception fe)
                                        {
                                            MSSQLHelper.Note("下载文件" + strRemotFile + "到" + localFile + "失败" + fe.Message);
                                        }
                                    }
                                    // Both attempts failed, so the whole pass aborts; the wrapper
                                    // still saves the statu values written so far.
                                    if (filei >= 2)
                                    {
                                        throw new Exception("下载更新文件失败");
                                    }
                                }
                                // Skipped and freshly downloaded files both reach this point, so
                                // every f node advances the progress bar.
                                lv.Items[iCur].SubItems[2].Text = "下载完成";
                                lbl.Text = "下载" + filename + "完成";
                                pb.Value = (iCur + 1);
                                //记录已经下载的文件
                                XmlHelper.SetAttributeValue(node, "statu", "1");
                                Application.DoEvents();
                                continue;
                            }
                            string newRemotePath = remotePath;
                            if (node.Name == "d")
                            {
                                // Directory names accumulate in remotePath: nested d n="bin" then
                                // d n="x" gives "bin\x". The local folder localPath\bin\x is
                                // created before descending.
                                newRemotePath = Path.Combine(remotePath, node.Attributes["n"].Value.Trim().ToString());
                                string strNewDir = Path.Combine(localPath, newRemotePath);
                                if (!System.IO.Directory.Exists(strNewDir))
                                {
                                    System.IO.Directory.CreateDirectory(strNewDir);
                                }
                            }
                            bIsDownOut = ExamDownFile(ftpOp, node, newRemotePath, localPath, lv, lbl, pb);
                        }
                    }
                    return bIsDownOut;
                }
                catch (Exception ex)
                { 
                    // Every nesting level logs and rethrows, so a failure deep in the tree
                    // produces one log entry per enclosing level.
                    MSSQLHelper.Note("下载文件失败:"+ ex.Message);
                    throw ex;
                }
        }

        /// <summary>
        /// 检查、备份
        /// </summary>
        /// <param name="localXmlFile"></param>
        /// <returns></returns>
        public static bool ExamBakFile(string localXmlFile, string localPath, string bakPath, string connString, ListView lv, Label lbl, ProgressBar pb)
        {
            //若文件不存在
            if (!System.IO.File.Exists(localXmlFile))
            {
                throw new Exception("更新列表文件不存在。");
            }

            // Same loading rules as the download wrapper. The walk starts with an empty relative
            // directory and copies files from localPath into the same layout under bakPath.
            XmlDocument doc = new XmlDocument();
            doc.Load(localXmlFile);

            XmlNodeList xnl = doc.GetElementsByTagName("update");

            //如果更新节点不存在则抛出异常
            if (xnl.Count == 0)
            {
                throw new Exception("文件更新列表不存在。");
            }
            try
            {
                return ExamBakFile(xnl.Item(0), localPath, bakPath, "", connString, lv, lbl, pb);
            }
            catch
            {
                throw;
            }
            finally
            {
                // As in the download pass, progress is persisted even when a backup throws.
                doc.Save(localXmlFile);
            }
        }
        /// <summary>
        /// Recursive backup walk with DirPath as the relative directory. For example,
        /// localPath\bin\a.dll is copied to bakPath\bin\a.dll, overwriting an earlier backup.
        /// </summary>
        private static bool ExamBakFile(XmlNode xn, string localPath, string bakPath, string DirPath, string connString, ListView lv, Label lbl, ProgressBar pb)
        {
                try
                {
                    bool bIsDownOut = true;

                    if (xn.HasChildNodes)
                    {
                        XmlNodeList xnl = xn.ChildNodes;

                        for (int i = 0; i < xnl.Count; i++)
                        {
                            XmlNode node = xnl.Item(i);
                            if (node.Name == "f")
                            {
                                string filename = XmlHelper.GetAttributeValue(node, "n");
                                string statuup = XmlHelper.GetAttributeValue(node, "o");
                                string strLocalFile = Path.Combine(localPath, Path.Combine(DirPath, filename));
                                string bakDir = Path.Combine(bakPath, DirPath);
                                string bakFile = Path.Combine(bakDir, filename);
                                // The row index comes from pb.Value, as in the download pass.
                                int iCur = pb.Value;

                                if (XmlHelper.GetAttributeValue(node, "statu") != "2" && XmlHelper.GetAttributeValue(node, "statu") != "3"
                                    && statuup != "4" && statuup != "5" && statuup != "2")
                                {
                                    // Reached only when statu is neither 2 nor 3 and o is not 2, 4
                                    // or 5 (registry import, batch, run program in
                                    // ExamUpdateFile's list).
                                    lv.Items[iCur].SubItems[2].Text = "正在备份";
                                    lbl.Text = "正在备份" + filename + "文件";
                                    Application.DoEvents();
                                    try
                                    {
                                        // Operation 3 (SQL script) backs up the whole database to
                                        // bakPath instead of a file. connString has the form
                                        // type||connection, so "MYSQL||x" splits into "MYSQL" and
                                        // "x", and the type is matched case-insensitively.
                                        if (statuup == "3")
                                        {
                                            string[] conns = connString.Split(new string[] { "||" }, StringSplitOptions.None);
                                            string strConn = conns[1];
                                            // A type matching no case backs up nothing, and a
                                            // connString without "||" makes conns[1] throw.
                                            switch (conns[0].ToUpper())
                                            {
                                                case "MSSQL":
                                                case "SQLSERVICE":
                                                    MSSQLHelper.BackupDataBase(strConn, bakPath);
                                                    break;
                                                case "MYSQL":
                                                    MySQLHelper.BackupDataBase(strConn, bakPath);
                                                    break;
                                                case "SQLITE":
                                                    SQLiteHelper.BackupDataBase(strConn, bakPath);
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            if (!System.IO.Directory.Exists(bakDir))
                                            {
                                                System.IO.Directory.CreateDirectory(bakDir);
                                            }
                                            // A file absent from the installation is not copied,
                                            // yet it still falls through below and is marked statu
                                            // 2.
                                            if (System.IO.File.Exists(strLocalFile))
                                            {
                                                System.IO.File.Copy(strLocalFile, bakFile, true);
                                            }
                                        }
                                    }
                                    catch (Exception fe)
                                    {
                                        MSSQLHelper.Note("备份文件" + strLocalFile + "到" + bakFile + "失败" + fe.Message);
                                        // A failed copy or database backup aborts the pass after
                                        // logging.
                                        throw fe;
                                    }
                                }
                                lv.Items[iCur].SubItems[2].Text = "备份完成";
                                lbl.Text = "备份" + filename + "完成";
                                pb.Value = (iCur + 1);
                                // Skipped and processed files alike are marked statu 2 and advance
                                // the bar.
                                XmlHelper.SetAttributeValue(node, "statu", "2");
                                Application.DoEvents();
                                continue;
                            }

                            string newLocalPath = DirPath;
                            if (node.Name == "d")
                            {
                                // As in the download pass, the directory is created under
                                // localPath, the installation side. The backup folder is created
                                // per file above, only for plain copies.
                                newLocalPath = Path.Combine(DirPath, node.Attributes["n"].Value.Trim().ToString());
                                string strNewDir = Path.Combine(localPath, newLocalPath);
                                if (!System.IO.Directory.Exists(strNewDir))
                                {
                                    System.IO.Directory.CreateDirectory(strNewDir);
                                }
                            }
                            bIsDownOut = ExamBakFile(node, localPath, bakPath, newLocalPath, connString, lv, lbl, pb);
                        }
                    }
                    return bIsDownOut;
                }
                catch (Exception ex)
                {
                    MSSQLHelper.Note("备份文件失败:" + ex.Message);
                    throw ex;
                }
        }

        /// <summary>
        /// 执行更新
        /// </summary>
        /// <param name="localXmlFile"></param>
        /// <param name="tmpPath"></param>
        /// <param name="appPath"></param>
        /// <param name="connString"></param>
        /// <returns></returns>
        public static bool ExamUpdateFile(string localXmlFile, string tmpPath, string appPath, string connString, ListView lv, Label lbl, ProgressBar pb, int timeType)
        {
            //若文件不存在
            if (!System.IO.File.Exists(localXmlFile))
            {
                throw new Exception("更新列表文件不存在。");
            }

            // timeType selects which files this pass applies: only f nodes whose t attribute
            // equals it are touched, so a list can be applied in separate passes, one per value.
            XmlDocument doc = new XmlDocument();
            doc.Load(localXmlFile);

            XmlNodeList xnl = doc.GetElementsByTagName("update");

            //如果更新节点不存在则抛出异常
            if (xnl.Count == 0)
            {
                throw new Exception("文件更新列表不存在。");
            }
            try
            {
                return ExamUpdateFile(xnl.Item(0), tmpPath, appPath, "", connString, lv, lbl, pb, timeType);
            }
            catch
            {
                throw;
            }
            finally
            {
                doc.Save(localXmlFile);
            }
        }
        /// <summary>
        /// tmpPath holds the downloaded copies and appPath the installation. For each matching f
        /// node, the source is tmpPath\DirPath\n and the target is appPath\DirPath\n.
        /// </summary>
        private static bool ExamUpdateFile(XmlNode xn, string tmpPath, string appPath, string DirPath, string connString, ListView lv, Label lbl, ProgressBar pb, int timeType)
        {
                try
                {
                    bool bIsDownOut = true;

                    if (xn.HasChildNodes)
                    {
                        XmlNodeList xnl = xn.ChildNodes;

                        for (int i = 0; i < xnl.Count; i++)
                        {
                            XmlNode node = xnl.Item(i);
                            if (node.Name == "f")
                            {
                                //【0--文件替换  1--删除文件  2--注册表导入  3--SQL语句执行  4--批处理执行  5--文件替换并运行程序  6--DLL注册并替换】
                                string ftime = XmlHelper.GetAttributeValue(node, "t");
                                if (string.IsNullOrEmpty(ftime))
                                {
                                    // A missing or empty t counts as "0": such files are applied
                                    // when timeType is 0 and left alone for any other value.
                                    ftime = "0";
                                }
                                if (ftime == timeType.ToString())
                                {
                                    string filename = XmlHelper.GetAttributeValue(node, "n");
                                    string statuup = XmlHelper.GetAttributeValue(node, "o");
                                    string strLocalFile = Path.Combine(tmpPath, DirPath);//本地目录
                                    string strLocalFilePath = Path.Combine(strLocalFile, filename);//本地文件
                                    string realFilePath = Path.Combine(Path.Combine(appPath, DirPath), filename);                                    
                                    int iCur = pb.Value;
                                    // Only matching nodes advance pb, so pb.Value is not the row
                                    // here. The row is instead the number of f elements before
                                    // this one in the document, which matches the order
                                    // GetFilePath added rows. For example, the third f in the
                                    // document is row 2, whatever directories enclose it.
                                    int iRow = node.SelectNodes("preceding::f").Count;//文件在列表中的行
                                    // A file already at statu 3 is not applied again but still
                                    // advances the bar and keeps its status.
                                    if (XmlHelper.GetAttributeValue(node, "statu") != "3")
                                    {
                                        lv.Items[iRow].SubItems[2].Text = "正在更新";
                                        lbl.Text = "正在更新" + filename + "文件";
                                        Application.DoEvents();
                                        try
                                        {
                                            // o selects the operation listed above. An empty or
                                            // unlisted value, including "0", falls to the plain
                                            // copy.
                                            switch (statuup)
                                            {
                                                case "1":
                                                    // Deletes the installed file without using any
                                                    // downloaded copy, which is why the download pass
                                                    // skips o=1.
                                                    if (File.Exists(realFilePath))
                                                    {
                                                        File.Delete(realFilePath);
                                                    }
                                                    break;
                                                case "2":
                                                    // regedit /s imports the downloaded file silently;
                                                    // nothing is copied into the installation.
                                                    RunApp.ExecutionApp("regedit", string.Format(" /s \"{0}\"", strLocalFilePath));
                                                    //注册表文件只下载不更替
                                                    break;
                                                case "3":
                                                    // Runs the downloaded script against the database
                                                    // named by connString, split and matched as in the
                                                    // backup pass.
                                                    string[] conns = connString.Split(new string[] { "||" }, StringSplitOptions.None);
                                                    string strConn = conns[1];
                                                    switch (conns[0].ToUpper())
                                                    {
                                                        case "MSSQL":
                                                        case "SQLSERVICE":
                                                            MSSQLHelper.ExcuteSql(strConn, strLocalFilePath);
                                                            break;
                                                        case "MYSQL":
                                                            MySQLHelper.ExcuteSql(strConn, strLocalFilePath);
                                                            break;
                                                        case "SQLITE":
                                                            SQLiteHelper.ExcuteSql(strConn, strLocalFilePath);
                                                            break;
                                                    }
                                                    break;
                                                case "4":
                                                    // The downloaded file is read as UTF-8 text, and its
                                                    // whole content is passed to RunApp.Execute.
                                                    StreamReader reader = new StreamReader(strLocalFilePath, Encoding.UTF8);
                                                    string bat = reader.ReadToEnd();
                                                    reader.Close();
                                                    RunApp.Execute(bat, 0);
                                                    break;
                                                case "5":
                                                    // A file named hxupdateexe.exe (in any case) is
                                                    // written beside the target as hxupdateexe.exe.dn
                                                    // instead of overwriting it; other files replace the
                                                    // target.
                                                    if (filename.ToLower() == "hxupdateexe.exe")
                                                    {
                                                        File.Copy(strLocalFilePath, realFilePath + ".dn", true);
                                                    }
                                                    else
                                                    {
                                                        File.Copy(strLocalFilePath, realFilePath, true);
                                                    }
                                                    string paras = XmlHelper.GetAttributeValue(node, "paras");
                                                    // The program is then started from realFilePath with
                                                    // the node's paras attribute.
                                                    RunApp.ExecutionApp(realFilePath, paras);
                                                    break;
                                                case "6":
                                                    // An existing DLL is unregistered before it is
                                                    // overwritten, then the new copy is registered.
                                                    if (File.Exists(realFilePath))
                                                    {
                                                        DllRegister.RegisterDll(realFilePath, false);
                                                    }
                                                    File.Copy(strLocalFilePath, realFilePath, true); 
                                                    DllRegister.RegisterDll(realFilePath, true);
                                                    break;
                                                default://文件更新
                                                    // Same special case for hxupdateexe.exe as operation
                                                    // 5, without starting anything.
                                                    if (filename.ToLower() == "hxupdateexe.exe")
                                                    {
                                                        File.Copy(strLocalFilePath, realFilePath + ".dn", true);
                                                    }
                                                    else
                                                    {
                                                        File.Copy(strLocalFilePath, realFilePath, true);
                                                    }
                                                    break;
                                            }
                                        }
                                        catch (Exception fe)
                                        {
                                            MSSQLHelper.Note("更新文件" + strLocalFilePath + "失败" + fe.Message);
                                            // Any failed operation aborts the pass; nodes already
                                            // marked 3 stay marked because the wrapper saves in
                                            // finally.
                                            throw fe;
                                        }
                                    }
                                    // Reached only for nodes matching timeType, whether they were
                                    // applied now or earlier.
                                    pb.Value = (iCur + 1);
                                    XmlHelper.SetAttributeValue(node, "statu", "3");
                                    lv.Items[iRow].SubItems[2].Text = "更新完成";
                                    lbl.Text = "更新" + filename + "完成";
                                    Application.DoEvents();
                                }
                                continue;
                            }

                            string newLocalPath = DirPath;
                            if (node.Name == "d")
                            {
                                newLocalPath = Path.Combine(DirPath, node.Attributes["n"].Value.Trim().ToString());
                                // Missing target directories are created under appPath before
                                // descending, so copies into new subfolders have a destination.
                                string strNewDir = Path.Combine(appPath, newLocalPath);
                                if (!System.IO.Directory.Exists(strNewDir))
                                {
                                    System.IO.Directory.CreateDirectory(strNewDir);
                                }
                            }
                            bIsDownOut = ExamUpdateFile(node, tmpPath, appPath, newLocalPath, connString, lv, lbl, pb, timeType);
                        }
                    }
                    return bIsDownOut;
                }
                catch (Exception ex)
                {
                    MSSQLHelper.Note("更新文件失败:" + ex.Message);
                    throw ex;
                }
        }           
    }
}
