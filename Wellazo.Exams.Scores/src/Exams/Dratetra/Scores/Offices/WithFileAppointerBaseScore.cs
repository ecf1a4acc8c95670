/*
 * Parses rule text line by line into a list of appointers. #MAX and #ENDMAX open and close a group
 * whose children go into the group's SubAppointers. #B and #E bound a check block, #B@n opens a
 * block that is only referenced and not scored, and #E_x records a reference id. A line starting
 * with ## becomes its own expression appointer, and every other line is added to the last
 * appointer. Unbalanced tags add a message to msg, which makes BaseScore reject the whole text.
 */
using Wellazo.Exams.Scores.Offices;
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Wellazo.Exams.Scores;

namespace Wellazo.Exams.Dratetra.Scores.Offices
{
    /// <summary>
    /// 基于文件的评分器基类
    /// </summary>
    /// <typeparam name="T">规则枚举类型</typeparam>
    /// <typeparam name="D">文档对象类型</typeparam>
    public abstract class WithFileAppointerBaseScore<T, D> : BaseScore<T, D> where T : struct where D : DocumentFormat.OpenXml.Packaging.OpenXmlPackage
    {
        /// <summary>
        /// 将规则体分割为评分器
        /// </summary>
        /// <param name="text"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected override IList<Appointer> SplitAppointer(string text, out string msg)
        {
            IList<Appointer> appts = new List<Appointer>();
            StringBuilder sb = new StringBuilder();
            // Empty lines are dropped, so the line number given in error messages counts non-empty
            // lines only.
            string[] lines = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // 是否为分组
            bool isGroup = false;
            // 是否双评分器体
            bool inCheckBlock = false;
            // tapp is the list that receives new appointers: the top level, or the current group's
            // children while inside #MAX.
            IList<Appointer> tapp = appts;
            for (int l = 0; l < lines.Length; l++)
            {
                string line = lines[l].Trim();
                // Tags must fill the whole trimmed line, save the ## expression prefix; case is ignored.
                switch (line.ToUpper())
                {
                    case "#MAX":
                        if (isGroup) { sb.Append(string.Format("{0}：{1},行数 {2};", Resource.InValidBeginTag, line, l + 1)); continue; }
                        // Groups cannot nest; a second #MAX only adds an error.
                        isGroup = true; tapp.Add(new Appointer()); tapp = tapp.Last().SubAppointers; continue;
                    case "#ENDMAX":
                        if (!isGroup) { sb.Append(string.Format("{0}：{1},行数 {2};", Resource.InValidEndTag, line, l + 1)); continue; }
                        isGroup = false; tapp = appts; continue;
                    case "#B":
                        if (inCheckBlock) { sb.Append(string.Format("{0}：{1},行数 {2};", Resource.InValidBeginTag, line, l + 1)); continue; }
                        inCheckBlock = true; tapp.Add(new Appointer()); continue;
                    case "#E":
                        if (!inCheckBlock) { sb.Append(string.Format("{0}：{1},行数 {2};", Resource.InValidEndTag, line, l + 1)); continue; }
                        inCheckBlock = false; continue;
                    case string u when u.StartsWith("##"):
                        if (inCheckBlock) { sb.Append(string.Format("{0}：{1},行数 {2};", Resource.InValidBeginTag, line, l + 1)); }
                        // Inside an open check block this adds an error, but the expression
                        // appointer is still added.
                        Appointer apt = new Appointer() { Name = "##" }; apt.Lines.Add(line); tapp.Add(apt);
                        continue;
                    default:
                        // If the number after @ cannot be parsed, the block still opens but no new
                        // appointer is added, so its lines go to the previous appointer.
                        if (line.StartsWith("#B@"))
                        { if (inCheckBlock) { sb.Append(string.Format("{0}：{1},行数 {2};", Resource.InValidBeginTag, line, l + 1)); continue; } inCheckBlock = true; if (int.TryParse(line.Substring(line.IndexOf("@") + 1), out int f)) { tapp.Add(new Appointer() { RefrenceIdWithNotScore = f }); } }
                        else if (line.StartsWith("#E_")) { if (!inCheckBlock) { sb.Append(string.Format("{0}：{1},行数 {2};", Resource.InValidEndTag, line, l + 1)); } else { tapp.Last().RefrenceIdUsed = line.Substring(line.IndexOf("_") + 1); inCheckBlock = false; } }
                        else
                        {
                            // A content line that comes before any appointer exists makes Last()
                            // throw.
                            tapp.Last().Lines.Add(line);
                        }
                        break;
                }
            }
            msg = sb.ToString();
            return appts;
        }
    }
}
