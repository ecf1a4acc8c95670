/*
 * Pulls a piece of program text out of a file in the answer directory to serve as the expected
 * answer of a programming item. GetKsAnswer reads the file, and AnalyticalPrograming then does one
 * of two things. With an EndFlag it collects every block between BeginFlag and EndFlag and picks
 * block SeqOfFind. Without one it takes the first line after the SeqOfFind-th BeginFlag. Before
 * comments are stripped, StrFormatting swaps quoted literals for placeholder keys kept in two
 * instance dictionaries and tidies spaces. RecoveryJavaAndCAndCPlusStringFormat later puts the
 * literals back. The dictionaries and the counter WhileNum belong to the instance and keep their
 * state across calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RalsaNia.DB
{
    /// <summary>
    /// 编程题解析参数
    /// </summary>
    internal class MySQLParseParamOfProgText : RalsaNia.ParseParam.IFindParseParam
    {
        /// <summary>
        /// 开始标记符
        /// </summary>
        public string BeginFlag { get; set; }
        /// <summary>
        /// 结束标记符
        /// </summary>
        public string EndFlag { get; set; }
        /// <summary>
        /// 查找第几个数据，从1开始
        /// </summary>
        public int SeqOfFind { get; set; }
        /// <summary>
        /// 文件的完整文件名
        /// </summary>
        public string SQLFileName { get; set; }
        /// <summary>
        /// 科目名
        /// </summary>
        public string SubjectName { get; set; }
        /// <summary>
        /// 查找试题答案
        /// </summary>
        /// <param name="FilePathName">'workpath'+'|'+试题结果模块完整文件名称'</param>
        /// <returns></returns>
        public override RalsaNia.ParseParam.KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            // Part 0 of FilePathName is the directory that SQLFileName is resolved against.
            string[] PathValueItem = FilePathName.Split('|');//0:答案目录//1:试题结果模块完整文件名称
            RalsaNia.ParseParam.KsAnswerOfString objKsAnswer = new RalsaNia.ParseParam.KsAnswerOfString();
            string WorkPath = PathValueItem[0];
            string FileFullName = Path.Combine(WorkPath, SQLFileName);
            string AnalyticalFileContent = string.Empty;
            // Any failure, such as a missing file, an absent marker or an out-of-range SeqOfFind,
            // is thrown by the helpers and turned into ErrInfo here, leaving KsAnswerTxt unset.
            try
            {
                AnalyticalFileContent = ReadFileContent(FileFullName);
                string AnalyticalContent = AnalyticalPrograming(AnalyticalFileContent, BeginFlag, EndFlag, SeqOfFind);
                objKsAnswer.KsAnswerTxt = AnalyticalContent;
            }
            catch (Exception ex)
            {
                objKsAnswer.ErrInfo = ex.Message;
            }

            return objKsAnswer;
        }

        /// <summary>
        /// 获得查找参数表达式
        /// </summary>
        /// <returns></returns>
        public override string GetFindParseParamToString()
        {
            // Describes the search settings as text without reading any file.
            return "开始标记符:'" + BeginFlag + "';结束标记符:'" + EndFlag + "';查找序号:" + SeqOfFind;
        }

        /// <summary>
        /// 读取任意文件，返回文件内容
        /// </summary>
        /// <param name="fileFullName">文件完整文件名</param>
        /// <returns>文件内容</returns>
        private string ReadFileContent(string fileFullName)
        {
            FileInfo objInfo = new FileInfo(fileFullName);
            // A missing file throws, and GetKsAnswer turns the message into ErrInfo.
            if (!objInfo.Exists) { throw new Exception("目标文件'" + fileFullName + "'不存在"); }
            StringBuilder stringBuilder = new StringBuilder();
            using (StreamReader objReader = new StreamReader(fileFullName, Encoding.Default))
            {
                string line;
                while ((line = objReader.ReadLine()) != null)
                {
                    // Each line, the last included, ends in "\r\n" (not the platform newline,
                    // which is "\n" on Mono), which HandleNotes later splits on.
                    stringBuilder.Append(line).Append("\r\n");
                }
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// 编程题的正则表达式解析
        /// </summary>
        /// <param name="AnalyticalContent">待分析的文本内容</param>
        /// <param name="MarkStart">值的开始标记</param>
        /// <param name="MarkEnd">值的结束标记</param>
        /// <param name="SEQ">解析的参数序号</param>
        /// <returns>解析后的文本</returns>
        private string AnalyticalPrograming(string AnalyticalContent, string MarkStart, string MarkEnd, int SEQ)
        {
            StringBuilder AnalyticalScoreSb = new StringBuilder(string.Empty);
            //1.判断参数是否有效
            if (string.IsNullOrEmpty(AnalyticalContent)) { throw new Exception("[文件内容]文件内容不能为空。"); }
            // SEQ is 1-based, so 0 or less is rejected before any search.
            if (SEQ < 1) { throw new Exception("[试题编号]定义的参数序号必须大于等于1"); }
            //2.清除空格并判断
            AnalyticalContent = AnalyticalContent.Trim();
            // Trimming means surrounding spaces in either marker are ignored. A null marker makes
            // Trim throw, and GetKsAnswer reports that.
            MarkEnd = MarkEnd.Trim().Trim();
            MarkStart = MarkStart.Trim().Trim();
            // Only the start marker is required; an empty EndFlag selects the no-end-marker
            // syntax.
            if (string.IsNullOrEmpty(MarkStart)) { throw new Exception("[值标记]定义的值的开始标记或结束标记不能为空"); }
            //目前提供两种语法正则表达式分析
            //一:开始标记符:{CODE} 结束标记符:{/CODE} 
            //二:开始标记符:function_name() 结束标记符:无
            if (string.IsNullOrEmpty(MarkEnd))  //为空的时候
            {
                return GetNoMarkEndAnalyticalPrograming(AnalyticalContent, MarkStart, SEQ);
            }
            else
            {
                // Fails early when either marker is missing from the text, compared without regard
                // to case.
                if (!(AnalyticalContent.IndexOf(MarkEnd, StringComparison.OrdinalIgnoreCase) > -1 && AnalyticalContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase) > -1))
                {
                    throw new Exception("[值标记]在文本中找不到指定的开始标记或结束标记");
                }
                //先替换后分隔，以便再次分隔
                string[] ArrAnalyticalBootLoader = AnalyticalContent.Replace(MarkEnd, "@@##%").Split(new string[] { "@@##%" }, StringSplitOptions.RemoveEmptyEntries);
                List<String> ListGetContent = new List<string>();
                for (int i = 0; i < ArrAnalyticalBootLoader.Count(); i++)
                {
                    // Tabs are removed and the piece is trimmed before the start marker is
                    // searched for.
                    string itemResult = ArrAnalyticalBootLoader[i].ToString().Trim().Replace("\t", null);
                    int getStartMarkPos = itemResult.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase);
                    // Pieces without a start marker, such as text after the last block, are
                    // skipped, so the numbering counts blocks only.
                    if (getStartMarkPos > -1)    //有些不一定存在
                    {
                        // Text before the start marker is cut off and the marker itself removed,
                        // leaving the block body. In the example, " x {CODE}b=2" becomes "b=2".
                        itemResult = itemResult.Substring(getStartMarkPos, itemResult.Length - getStartMarkPos);
                        itemResult = itemResult.Replace(MarkStart, null);
                        StringBuilder strContentSb = new StringBuilder(itemResult);
                        // Formatting runs before HandleNotes so that comment markers inside paired
                        // quotes are already masked. HandleNotes with true then joins the
                        // remaining lines with nothing between them, so "a=1" and "b=2" on two
                        // lines become "a=1b=2".
                        itemResult = StrFormatting(strContentSb);
                        HandleNotes(ref itemResult, true);   //去除注释
                        ListGetContent.Add(itemResult);
                    }

                }
                int Count = ListGetContent.Count();
                // With the example, SEQ = 2 picks "b=2" and SEQ = 3 throws.
                if (SEQ > Count) { throw new Exception("[试题编号]定义的答案编号不在解析后范围之内..."); }
                if (ListGetContent != null && ListGetContent.Count() > 0)
                {
                    // Turns the 1-based SEQ into a list index. The append of the builder to itself
                    // followed by the removal leaves exactly the chosen block in the builder.
                    SEQ -= 1;
                    AnalyticalScoreSb.Append(ListGetContent[SEQ]);
                    AnalyticalScoreSb.Append(AnalyticalScoreSb);
                    AnalyticalScoreSb.Remove(0, ListGetContent[SEQ].Length);
                }
                // Placeholder keys inside the block are swapped back for their quoted literals
                // before returning.
                return RecoveryJavaAndCAndCPlusStringFormat(AnalyticalScoreSb.ToString(), DicDoubleMark, DicSingleMark);   //恢复替换掉的内容
            }
        }
        // 字符串格式化
        private int WhileNum = 0;
        /// <summary>
        /// Maps each placeholder key to its original double-quoted literal. HandleStringFormat
        /// fills it and RecoveryJavaAndCAndCPlusStringFormat reads it, and it keeps its entries for
        /// the life of the instance.
        /// </summary>
        Dictionary<string, string> DicDoubleMark = new Dictionary<string, string>();
        /// <summary>
        /// Maps keys to single-quoted literals in the same way; these keys use a different marker.
        /// </summary>
        Dictionary<string, string> DicSingleMark = new Dictionary<string, string>();

        /// <summary>
        /// Each call increments WhileNum and passes it as Seq, so keys made in different calls
        /// carry different call numbers.
        /// </summary>
        private string StrFormatting(StringBuilder strScore)
        {
            //1.定义变量
            string Result = string.Empty;
            string strContent = strScore.ToString().Trim();
            WhileNum++;
            return HandleStringFormat(strContent, ref DicDoubleMark, ref DicSingleMark, WhileNum);
        }
        /// <summary>
        /// 去掉注释
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="IsHasMark">是否含有标记</param>
        private void HandleNotes(ref string Content, bool IsHasMark)
        {
            StringBuilder stringBuilder = new StringBuilder("");
            string eachLine = "";
            int IsNote = 0;  //部分注释标记
            string[] lines = Content.Trim().Replace("\r\n", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                eachLine = line;
                if (string.IsNullOrWhiteSpace(eachLine)) continue;
                string strNote = "";
                // A line that opens a block without closing it keeps only the text before the
                // opener and sets IsNote, so the following lines are blanked until one holds a
                // closer.
                if (eachLine.Contains("/*") && !eachLine.Contains("*/"))
                {
                    IsNote = 1;
                    int Index = eachLine.IndexOf("/*");
                    strNote = eachLine.Substring(Index, eachLine.Length - Index);
                }
                else if (!eachLine.Contains("/*") && eachLine.Contains("*/"))
                {
                    // On the closing line, text up to and including the closer is removed and
                    // whatever follows it is kept.
                    IsNote = 0;
                    int Index = eachLine.IndexOf("*/");
                    strNote = eachLine.Substring(0, Index + "*/".Length);
                }
                else if (eachLine.Contains("/*") && eachLine.Contains("*/"))
                {
                    int BeginIndex = eachLine.IndexOf("/*");
                    int EndIndex = eachLine.IndexOf("*/");
                    strNote = eachLine.Substring(BeginIndex, EndIndex - BeginIndex + "*/".Length);
                }
                else if (eachLine.Contains("<!--") && !eachLine.Contains("-->"))
                {
                    IsNote = 1;
                    int Index = eachLine.IndexOf("<!--");
                    strNote = eachLine.Substring(Index, eachLine.Length - Index);
                }
                else if (!eachLine.Contains("<!--") && eachLine.Contains("-->"))
                {
                    IsNote = 0;
                    int Index = eachLine.IndexOf("-->");
                    strNote = eachLine.Substring(0, Index + "-->".Length);
                }
                else if (eachLine.Contains("<!--") && eachLine.Contains("-->"))
                {
                    int BeginIndex = eachLine.IndexOf("<!--");
                    int EndIndex = eachLine.IndexOf("-->");
                    strNote = eachLine.Substring(BeginIndex, EndIndex - BeginIndex + "-->".Length);
                }
                else if (IsNote == 1) //部分注释
                {
                    // A line inside an open block comment with no marker of its own is dropped
                    // whole.
                    eachLine = "";
                }

                // Replace removes every occurrence of that comment text in the line.
                if (strNote != "") { eachLine = eachLine.Replace(strNote, null); }
                // A "//" in the remaining text cuts the line from there on; a "//" inside paired
                // quotes was masked earlier and survives.
                if (eachLine.Contains("//"))
                {
                    int Index = eachLine.IndexOf("//");
                    strNote = eachLine.Substring(Index, eachLine.Length - Index);
                }
                if (strNote != "") { eachLine = eachLine.Replace(strNote, null); }

                // With IsHasMark the kept lines are concatenated. Without it, lines made only of
                // '*' and whitespace, such as the middle of a doc comment, are dropped, and each
                // kept line ends in "\r\n" for the caller to split again.
                if (!string.IsNullOrEmpty(eachLine))
                {
                    if (IsHasMark) stringBuilder.Append(eachLine);
                    else if (!string.IsNullOrWhiteSpace(eachLine.Replace("*", ""))) stringBuilder.Append(eachLine).Append("\r\n");
                }
            }
            Content = stringBuilder.ToString();
        }
        /// <summary>
        /// 解析没有结束标记的解析参数
        /// </summary>
        /// <param name="AnalyticalContent">待分析的文本内容</param>
        /// <param name="MarkStart">值的开始标记</param>
        /// <param name="SEQ">解析的参数序号</param>
        /// <returns></returns>
        private string GetNoMarkEndAnalyticalPrograming(string AnalyticalContent, string MarkStart, int SEQ)
        {
            StringBuilder AnalyticalScoreSb = new StringBuilder(string.Empty);
            List<String> ListGetContent = new List<string>();
            int GetDataPos = 0;
            if (!(AnalyticalContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase) > -1))
            {
                throw new Exception("[开始标记]开始标记：‘" + MarkStart + "’在解析文档中没有找到...");
            }
            // Steps past SEQ occurrences of the marker, matched without regard to case. Once no
            // further occurrence exists the position stays put, so a SEQ larger than the count
            // selects the last occurrence. Example: in "f() a f() b" with marker "f()", SEQ 2
            // starts just after the second "f()", and SEQ 5 does the same.
            int ReadDataStartPos = 0;
            for (int i = 0; i < SEQ; i++)
            {
                if (AnalyticalContent.IndexOf(MarkStart, ReadDataStartPos, StringComparison.OrdinalIgnoreCase) > -1)
                {
                    GetDataPos = AnalyticalContent.IndexOf(MarkStart, ReadDataStartPos, StringComparison.OrdinalIgnoreCase);
                    ReadDataStartPos = GetDataPos + MarkStart.Length;     //存储下次查找的位置
                }
            }
            // The length runs to the end of the content; the text is taken from
            // just past the chosen start marker.
            string AnalyticalContentTemp = AnalyticalContent.Substring(ReadDataStartPos, AnalyticalContent.Length - ReadDataStartPos);  //从开始位置截取字符串
            // The text is cut at the next start marker, so the result covers only what lies
            // between the chosen occurrence and the following one. An empty first piece is
            // dropped, which moves the result on to the next piece.
            string[] ArrAnalyticalBootLoader = AnalyticalContentTemp.Replace(MarkStart, "@@##%").Split(new string[] { "@@##%" }, StringSplitOptions.RemoveEmptyEntries);
            if (ArrAnalyticalBootLoader != null && ArrAnalyticalBootLoader.Count() > 0)
            {
                AnalyticalContentTemp = ArrAnalyticalBootLoader[0];
                AnalyticalContentTemp = StrFormatting(new StringBuilder(AnalyticalContentTemp));
                // HandleNotes with false keeps line breaks and drops lines made only of asterisks,
                // so the lines can be taken apart below.
                HandleNotes(ref AnalyticalContentTemp, false);
                string[] ArrLines = AnalyticalContentTemp.Trim().Replace("\r\n", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var line in ArrLines)
                {
                    string strLine = line;
                    if (string.IsNullOrEmpty(strLine)) { continue; }
                    // Only the first line is returned, with its literals restored and trimmed. For
                    // SEQ 1 in the example, the piece " a " gives "a".
                    AnalyticalScoreSb.Append(strLine);
                    return RecoveryJavaAndCAndCPlusStringFormat(AnalyticalScoreSb.ToString(), DicDoubleMark, DicSingleMark);
                }
            }
            // Reached when no line is left after formatting and comment removal.
            return string.Empty;
        }

        /// <summary>
        /// 恢复Java这样的语句(主要是恢复被替换的硬编码)
        /// </summary>
        /// <param name="HandleContent"></param>
        /// <returns></returns>
        private string RecoveryJavaAndCAndCPlusStringFormat(string HandleContent, Dictionary<string, string> DicDoubleMark, Dictionary<string, string> DicSingleMark)
        {
            string Content = HandleContent;
            // Single-quote keys are restored first because single-quoted literals were masked
            // after double-quoted ones and may contain a double-quote key; the double-quote pass
            // below then resolves those keys.
            foreach (var item in DicSingleMark)
            {
                Content = Content.Replace(item.Key, item.Value);
            }
            DicSingleMark = new Dictionary<string, string>();
            foreach (var item in DicDoubleMark)
            {
                Content = Content.Replace(item.Key, item.Value);
            }
            DicDoubleMark = new Dictionary<string, string>();
            return Content.Trim();
        }

        /// <summary>
        /// 处理字符串硬编码格式化(特殊字符串和写的空格空行)
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        private string HandleStringFormat(string Content, ref Dictionary<string, string> DicDoubleMark, ref Dictionary<string, string> DicSingleMark, int Seq)
        {
            // Masks literals in order: each double-quoted span first, then each single-quoted
            // span. Each span is recorded under a generated key, and every occurrence of its text
            // is replaced by that key. Spaces are then collapsed and trimmed around operators.
            // Masking first keeps the spaces and any comment markers inside literals untouched.
            string strContent = Content.Trim();
            bool IsExistOrNo = true;
            int pos = 0;  //查找的开始位置
            int pos2 = 0;
            // A key is the marker, then Seq, then the running number, then the marker again.
            // MaxCount keeps counting through both quote passes, so the single-quote numbers
            // continue where the double-quote numbers stopped.
            string strFlagThree = "@#&%!";
            //替换[""]
            int MaxCount = 1;
            while (IsExistOrNo)
            {
                // Quotes are paired in order of appearance, and pos moves past each closing quote.
                // Example: with Seq 1, the "hi" in say("hi") is recorded, quotes included, under
                // @#&%!11@#&%!.
                if (strContent.IndexOf("\"", pos) > -1)   //说明存在
                {
                    pos = strContent.IndexOf("\"", pos);    //取得如果后面的数据的位置
                    pos2 = strContent.IndexOf("\"", pos + 1);
                    if (pos2 > 0)
                    {
                        DicDoubleMark.Add(strFlagThree + Seq + MaxCount + strFlagThree, strContent.Substring(pos, pos2 - pos + 1));
                        MaxCount++;
                        pos = pos2 + 1;
                        IsExistOrNo = true;
                    }
                    else
                    {
                        // An opening quote without a partner records everything from it to the end
                        // as one literal and ends the scan.
                        string strData = strContent.Substring(pos);
                        string Key = strFlagThree + Seq + MaxCount + strFlagThree;
                        DicDoubleMark.Add(Key, strData);
                        break;
                    }
                }
                else
                {
                    IsExistOrNo = false;
                    continue;
                }
            }
            // Every occurrence of each recorded literal is replaced, including literals still held
            // from earlier calls.
            foreach (var item in DicDoubleMark)
            {
                strContent = strContent.Replace(item.Value, item.Key);
            }
            //替换''单引号
            IsExistOrNo = true;
            pos = 0;
            pos2 = 0;
            strFlagThree = "!%$@#";
            while (IsExistOrNo)
            {
                if (strContent.IndexOf("'", pos) > -1)   //说明存在
                {
                    pos = strContent.IndexOf("'", pos);    //取得如果后面的数据的位置
                    pos2 = strContent.IndexOf("'", pos + 1);
                    // An unpaired single quote, such as an apostrophe, ends the scan and stays as
                    // plain text.
                    if (pos2 > pos)
                    {
                        DicSingleMark.Add(strFlagThree + Seq + MaxCount + strFlagThree, strContent.Substring(pos, pos2 - pos + 1));
                        MaxCount++;
                        pos = pos2 + 1;
                        IsExistOrNo = true;
                    }
                    else
                    {
                        IsExistOrNo = false;
                        continue;
                    }
                }
                else
                {
                    IsExistOrNo = false;
                    continue;
                }
            }
            foreach (var item in DicSingleMark)
            {
                strContent = strContent.Replace(item.Value, item.Key);
            }
            //合并连续的空格
            bool IsExistOrNo2 = true;
            string strFront = string.Empty;  //标记的前半段
            string strRear = string.Empty;   //标记的后半段
            while (IsExistOrNo2)
            {
                // Collapses each run of spaces to a single space; tabs and line breaks are
                // untouched. Example: "a    b" becomes "a b".
                if (strContent.IndexOf("  ") > -1)   //两个空格
                {
                    int postemp = strContent.IndexOf("  ");
                    strFront = strContent.Substring(0, postemp);
                    strRear = strContent.Substring(postemp + 1).Trim(new char[] { ' ' });
                    strContent = strFront + " " + strRear;
                }
                else { IsExistOrNo2 = false; }
            }
            // Each listed value is replaced by its trimmed form, removing spaces beside operators
            // and brackets. Example: "a = b + c ;" becomes "a=b+c;" through the " =", "= ", "+ ",
            // " +" and " ;" entries.
            foreach (KeyValuePair<string, string> item in GetWriteCollection())
            {
                string keyBeforeTrim = item.Value.ToString();
                string keyAfterTrim = item.Value.ToString().Trim();
                strContent = strContent.Replace(keyBeforeTrim, keyAfterTrim);
            }
            return strContent;
        }

        /// <summary>
        /// 统一的替换字符串
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetWriteCollection()
        {
            // HandleStringFormat reads only the values; the keys are never used.
            Dictionary<string, string> myCollection = new Dictionary<string, string>();
            myCollection.Add("No1", " (");
            myCollection.Add("No2", " =");
            myCollection.Add("No3", "= ");
            myCollection.Add("No4", "] ");
            myCollection.Add("No5", " !=");
            myCollection.Add("No6", "!= ");
            myCollection.Add("No7", " <");
            myCollection.Add("No8", "< ");
            myCollection.Add("No9", " <=");
            myCollection.Add("No10", "<= ");
            myCollection.Add("No11", " >");
            myCollection.Add("No12", "> ");
            myCollection.Add("No13", " >=");
            myCollection.Add("No14", ">= ");
            myCollection.Add("No15", " <>");
            myCollection.Add("No16", "<> ");
            myCollection.Add("No17", "+ ");
            myCollection.Add("No18", " +");
            myCollection.Add("No19", "- ");
            myCollection.Add("No20", " -");
            myCollection.Add("No21", "* ");
            myCollection.Add("No22", " *");
            myCollection.Add("No23", "/ ");
            myCollection.Add("No24", " /");
            myCollection.Add("No25", ", ");
            myCollection.Add("No26", " ,");
            myCollection.Add("No27", "; ");
            myCollection.Add("No28", " ;");
            myCollection.Add("No29", "{ ");
            myCollection.Add("No30", " {");
            myCollection.Add("No31", "} ");
            myCollection.Add("No32", " }");
            myCollection.Add("No33", "( ");
            myCollection.Add("No34", "  )");
            myCollection.Add("No35", ") ");
            myCollection.Add("No36", " .");
            myCollection.Add("No37", ". ");
            myCollection.Add("No38", " ]");
            myCollection.Add("No39", "[ ");
            myCollection.Add("No40", ": ");
            myCollection.Add("No41", " :");
            myCollection.Add("No42", "? ");
            myCollection.Add("No43", " ?");
            return myCollection;
        }
    }
}
