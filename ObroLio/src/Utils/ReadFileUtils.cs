using System.Collections.Generic;
using System.IO;

namespace ObroLio.Utils
{
    /// <summary>
    /// 读取作答与标准文件（有 BOM 时按 BOM，否则按 UTF-8）
    /// </summary>
    public static class ReadFileUtils
    {
        /// <summary>
        /// 读取文件全部内容
        /// </summary>
        public static string ReadFileContent(string file)
        {
            return File.ReadAllText(file);
        }

        /// <summary>
        /// 读取文件的全部行，文件不存在时为 null
        /// </summary>
        public static List<string> ReadFileStringList(string file)
        {
            if (!File.Exists(file))
            {
                return null;
            }
            return new List<string>(File.ReadAllLines(file));
        }
    }
}
