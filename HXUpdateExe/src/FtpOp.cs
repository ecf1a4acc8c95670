/*
 * Wraps FtpWebRequest to upload, download and delete files, create, remove and list directories,
 * and read file sizes on one FTP server described by an FtpInfo. Every URL starts with the server
 * address, port and ServerDir from Info. File operations then add RemotePath and a file name,
 * while directory operations add the given directory path directly. Each call builds a fresh
 * request with its own credentials and stores it in the shared req field, overwriting the previous
 * call's. On failure most calls flip the passive-mode flag and then throw a new Exception, so the
 * next call tries the other transfer mode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;

namespace HXUpdateExe
{
    public class FtpOp
    {
        /// <summary>
        /// Hold the most recent call's request and response only; every operation reassigns req, so
        /// nothing in them carries over between calls.
        /// </summary>
        FtpWebRequest req = null;
        FtpWebResponse res = null;

        private FtpInfo _info = null;

        public FtpInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// Sub-path under ServerDir used by the file operations (upload, delete, download, size)
        /// but not by the directory operations; empty by default.
        /// </summary>
        private string strRemotePath = string.Empty;
        /// <summary>
        /// Passive mode for the next request: starts true and is inverted after each failed
        /// operation except GetFileSize, so repeated attempts alternate between passive and active
        /// mode.
        /// </summary>
        private bool blnUsePassive = true;

        public FtpOp(FtpInfo info)
        {
            _info = info;
        }

        public string RemotePath
        {
            get { return strRemotePath; }
            // Backslashes become forward slashes so Windows-style paths form URL segments;
            // assigning null throws here because Replace is called on it.
            set { strRemotePath = value.Replace(@"\", "/"); }
        }

        #region func1

        public void UploadFile(string filename)
        {
            FileInfo finfo = new FileInfo(filename);

            string strUrl = "ftp://{2}:{4}/{3}/{1}/{0}";
            string uri = string.Format(strUrl, finfo.Name, strRemotePath, Info.ServerIP, Info.ServerDir, Info.ServerPort);

            req = (FtpWebRequest)FtpWebRequest.Create(uri);

            req.Credentials = new NetworkCredential(Info.UserName, Info.UserPwd);
            req.KeepAlive = false;
            req.Method = WebRequestMethods.Ftp.UploadFile;
            req.UseBinary = true;
            req.UsePassive = blnUsePassive;
            // Reading Length already throws for a missing local file, before the try, so such a
            // failure leaves the passive flag unchanged.
            req.ContentLength = finfo.Length;

            int buffLength = 2048;
            byte[] buff = new byte[buffLength];
            int contentLen;

            FileStream fs = finfo.OpenRead();
            try
            {
                // Disposing the request stream at the end of this block completes the upload; no
                // server response is read afterwards.
                using (Stream strem = req.GetRequestStream())
                {
                    //发送到Ftp服务器   
                    contentLen = fs.Read(buff, 0, buffLength);

                    // Copies 2048-byte chunks until Read returns 0; only the bytes actually read
                    // are written, so a short final chunk is not padded.
                    while (contentLen > 0)
                    {
                        strem.Write(buff, 0, contentLen);
                        contentLen = fs.Read(buff, 0, buffLength);
                    }
                }
            }
            catch (Exception ex)
            {
                // Flip the mode for the caller's next attempt, then rethrow with the original
                // message appended; the original exception is not attached as an inner exception.
                blnUsePassive = !blnUsePassive;
                throw new Exception("上传文件失败,原始信息：" + ex.Message);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Targets the same URL UploadFile would build for this name and returns the server's
        /// status line; only the file-name part of the argument is used.
        /// </summary>
        public string RemoveFile(string filename)
        {
            string result = string.Empty;
            FileInfo finfo = new FileInfo(filename);
            string strUrl = "ftp://{2}:{4}/{3}/{1}/{0}";
            string uri = string.Format(strUrl, finfo.Name, strRemotePath, Info.ServerIP, Info.ServerDir, Info.ServerPort);
            
            req = (FtpWebRequest)FtpWebRequest.Create(uri);

            req.Credentials = new NetworkCredential(Info.UserName, Info.UserPwd);
            req.KeepAlive = false;
            req.Method = WebRequestMethods.Ftp.DeleteFile;
            req.UseBinary = false;
            req.UsePassive = blnUsePassive;

            try
            {
                using (res = (FtpWebResponse)req.GetResponse())
                {
                    result = res.StatusDescription;
                    res.Close();
                }
            }
            catch (Exception ex)
            {
                blnUsePassive = !blnUsePassive;
                throw new Exception("文件移除失败,原始信息：" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Unlike UploadFile, filename is placed in the URL as given, so it may contain subfolders
        /// under RemotePath.
        /// </summary>
        public void DownloadFile(string filename, string localpath)
        {
            // OpenOrCreate does not truncate, so an existing local file keeps its contents if the
            // request fails; a file that did not exist is left behind empty.
            using (FileStream fs = new FileStream(localpath, FileMode.OpenOrCreate))
            {
                string strUrl = "ftp://{0}:{1}/{2}/{3}/{4}";
                string uri = string.Format(strUrl, Info.ServerIP, Info.ServerPort, Info.ServerDir, strRemotePath, filename);

                req = (FtpWebRequest)FtpWebRequest.Create(uri);

                req.Credentials = new NetworkCredential(Info.UserName, Info.UserPwd);
                req.KeepAlive = false;
                req.Method = WebRequestMethods.Ftp.DownloadFile;
                req.UseBinary = true;
                req.UsePassive = blnUsePassive;

                try
                {
                    using (res = (FtpWebResponse)req.GetResponse())
                    {
                        using (Stream ftpStream = res.GetResponseStream())
                        {
                            long cl = res.ContentLength;
                            // Truncation waits until the server has answered, and clears old bytes
                            // so a shorter download leaves no stale tail.
                            fs.SetLength(0);

                            int buffLength = 2048;
                            int readCount = 0;
                            byte[] buff = new byte[buffLength];
                            readCount = ftpStream.Read(buff, 0, buffLength);

                            while (readCount > 0)
                            {
                                fs.Write(buff, 0, readCount);

                                readCount = ftpStream.Read(buff, 0, buffLength);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    blnUsePassive = !blnUsePassive;
                    throw new Exception("下载文件失败，原始信息：" + ex.Message);
                }
            }
        }
        #endregion

        #region func2

        /// <summary>
        /// Creates ServerDir/dirname with backslashes in dirname turned into slashes; RemotePath is
        /// not applied. Returns the server's status line.
        /// </summary>
        public string CreateDirectory(string dirname)
        {
            string result = string.Empty;
            string strUrl = "ftp://{1}:{3}/{2}/{0}";
            string uri = string.Format(strUrl, dirname.Replace(@"\", "/"), Info.ServerIP,Info.ServerDir,Info.ServerPort);
            try
            {
                req = (FtpWebRequest)FtpWebRequest.Create(uri);

                req.Credentials = new NetworkCredential(Info.UserName, Info.UserPwd);
                req.KeepAlive = false;
                req.Method = WebRequestMethods.Ftp.MakeDirectory;
                req.UseBinary = false;
                req.UsePassive = blnUsePassive;

                using (res = (FtpWebResponse)req.GetResponse())
                {
                    result = res.StatusDescription;
                }
            }
            catch (Exception ex)
            {
                blnUsePassive = !blnUsePassive;
                throw new Exception("目录创建失败,原始信息：" + ex.Message);
            }
            return result;
        }

        public string RemoveDirectory(string dirname)
        {
            string result = string.Empty;
            string strUrl = "ftp://{1}:{3}/{2}/{0}";
            string uri = string.Format(strUrl, dirname.Replace(@"\", "/"), Info.ServerIP, Info.ServerDir, Info.ServerPort);

            req = (FtpWebRequest)FtpWebRequest.Create(uri);

            req.Credentials = new NetworkCredential(Info.UserName, Info.UserPwd);
            req.KeepAlive = false;
            req.Method = WebRequestMethods.Ftp.RemoveDirectory;
            req.UseBinary = false;
            req.UsePassive = blnUsePassive;

            try
            {
                using (res = (FtpWebResponse)req.GetResponse())
                {
                    result = res.StatusDescription;
                }
            }
            catch (Exception ex)
            {
                blnUsePassive = !blnUsePassive;
                throw new Exception("目录移除失败,原始信息：" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns the raw detail listing, one server-formatted line per entry, without parsing; an
        /// empty directory yields an empty list.
        /// </summary>
        public List<string> ListDirectory(string dirname)
        {
            string result = string.Empty;
            string strUrl = "ftp://{1}:{3}/{2}/{0}";
            string uri = string.Format(strUrl, dirname.Replace(@"\", "/"), Info.ServerIP, Info.ServerDir, Info.ServerPort);

            req = (FtpWebRequest)FtpWebRequest.Create(uri);

            req.Credentials = new NetworkCredential(Info.UserName, Info.UserPwd);
            req.KeepAlive = false;
            req.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            req.UseBinary = false;
            req.UsePassive = blnUsePassive;
            List<string> lstDir = new List<string>();

            try
            {
                using (res = (FtpWebResponse)req.GetResponse())
                {
                    // Entry names are decoded with Encoding.Default, so non-ASCII names depend on
                    // the runtime's default encoding.
                    using (StreamReader sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.Default))
                    {
                        string tmpLine = sr.ReadLine();
                        while (tmpLine != null)
                        {
                            lstDir.Add(tmpLine);
                            tmpLine = sr.ReadLine();
                        }
                    }

                    result = res.StatusDescription;
                }
            }
            catch (Exception ex)
            {
                blnUsePassive = !blnUsePassive;
                throw new Exception("获取目录列表败,原始信息：" + ex.Message);
            }
            return lstDir;
        }

        /// <summary>
        /// dirname is used as a file name under ServerDir/RemotePath and, unlike the directory
        /// operations, is not slash-converted.
        /// </summary>
        public long GetFileSize(string dirname)
        {
            long filesize = 0;
            try
            {
                string strUrl = "ftp://{2}:{4}/{3}/{1}/{0}";
                string uri = string.Format(strUrl, dirname, strRemotePath, Info.ServerIP, Info.ServerDir, Info.ServerPort);

                // This request leaves KeepAlive and UsePassive at their FtpWebRequest defaults,
                // and a failure here does not flip the passive flag.
                req = (FtpWebRequest)FtpWebRequest.Create(uri);

                req.Method = WebRequestMethods.Ftp.GetFileSize;
                req.UseBinary = true;
                req.Credentials = new NetworkCredential(Info.UserName, Info.UserPwd);

                FtpWebResponse response = (FtpWebResponse)req.GetResponse();
                Stream stream = response.GetResponseStream();
                // For a size request the server's answer arrives in ContentLength, so the stream
                // is closed unread.
                filesize = response.ContentLength;
                stream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("获取文件大小失败,原始信息：" + ex.Message);
            }
            return filesize;
        }
        #endregion

        #region func3

        /// <summary>
        /// Appends to log\FTP_ plus the current date as yyyy_MM_dd plus .log under the application
        /// base directory, creating the folder when missing.
        /// </summary>
        public void WriteLog(string msg)
        {
            string log_path = AppDomain.CurrentDomain.BaseDirectory + "\\log";
            // The empty catch below swallows every I/O error, so logging never throws to the
            // caller.
            try
            {
                if (!Directory.Exists(log_path))
                {
                    Directory.CreateDirectory(log_path);
                }

                using (StreamWriter sw = new StreamWriter(Path.Combine(log_path, "FTP_" 
                + DateTime.Now.ToString("yyyy_MM_dd") + ".log"), true, System.Text.Encoding.Default))
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss") + "    " + msg);
                }
            }
            catch { }
        }
        #endregion
    }
}
