using System;
using System.Collections.Generic;
using System.IO;

namespace ObroLio.Utils
{
    /// <summary>
    /// Python 程序文本（或输出）的按行解析
    /// </summary>
    public class PythonParser
    {
        /// <summary>
        /// 读取程序文件的全部行
        /// </summary>
        public List<string> ReadFileContent(string file)
        {
            return new List<string>(File.ReadAllLines(file));
        }

        /// <summary>
        /// 取行：row 为 0 时取全部行，1..n 时取该行（不存在时为空）
        /// </summary>
        public List<string> GetLines(List<string> src, int row)
        {
            if (row < 1)
            {
                return new List<string>(src);
            }
            List<string> lines = new List<string>();
            if (row <= src.Count)
            {
                lines.Add(src[row - 1]);
            }
            return lines;
        }

        /// <summary>
        /// 在指定行（0 为全部行）中查找文本，忽略大小写与空格；未给查找文本时返回行的内容
        /// </summary>
        /// <returns>True / False，或行的内容</returns>
        public string FindText(List<string> src, int row, string find)
        {
            string text = string.Join("\n", GetLines(src, row).ToArray());
            if (string.IsNullOrEmpty(find))
            {
                return text;
            }
            return text.ToUpper().Replace(" ", "").Contains(find.Replace(" ", "").ToUpper()).ToString();
        }

        /// <summary>
        /// 取第 seq 处开始标记所在行起、到其后结束标记所在行止的行（含两行标记；无结束标记时到末尾）。
        /// 标记的查找忽略大小写与空格；找不到开始标记时为空。
        /// </summary>
        public List<string> ReadConentByFlag(List<string> src, string beginFlag, string endFlag, int seq)
        {
            List<string> result = new List<string>();
            string begin = beginFlag.Replace(" ", "").ToUpper();
            string end = string.IsNullOrWhiteSpace(endFlag) ? null : endFlag.Replace(" ", "").ToUpper();
            int found = 0;
            for (int i = 0; i < src.Count; i++)
            {
                if (!src[i].Replace(" ", "").ToUpper().Contains(begin) || ++found < Math.Max(seq, 1))
                {
                    continue;
                }
                for (int j = i; j < src.Count; j++)
                {
                    result.Add(src[j]);
                    if (end != null && j > i && src[j].Replace(" ", "").ToUpper().Contains(end))
                    {
                        break;
                    }
                }
                break;
            }
            return result;
        }
    }
}
