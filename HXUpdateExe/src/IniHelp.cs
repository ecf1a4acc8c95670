/*
 * Reads and writes values in one INI file through the Windows private-profile API, with the file
 * path fixed when the object is built.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace HXUpdateExe
{
    public class IniHelp
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def,
            StringBuilder retVal,int size,string filePath);

        private string sPath = null;
    

        public IniHelp(string path)
        {
            sPath = path;
        }

        /// <summary>
        /// 写INI
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键值</param>
        /// <param name="value">内容</param>
        public void Writue(string section, string key, string value)
        {
            // The API's return value is ignored, so a failed write is not reported to the caller.
            WritePrivateProfileString(section, key, value, sPath);
        }

        /// <summary>
        /// 读取INI
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键值</param>
        /// <returns></returns>
        public string ReadValue(string section,string key)
        {
            StringBuilder temp = new StringBuilder(255);
            // A missing section or key yields the empty default; the 255-character buffer caps the
            // result, so longer values come back truncated.
            GetPrivateProfileString(section, key, "", temp, 255, sPath);
           return temp.ToString();
        }
    }
}
