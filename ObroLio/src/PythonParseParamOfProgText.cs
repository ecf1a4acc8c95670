/*
 * Scores a Python answer file by running it, reading files it writes, or searching text.
 * GetKsAnswer parses PropKey into a PythonProgTextEnum case. Each case reads its inputs from the
 * inherited Define1–Define5, Find, Row, BeginFlag, EndFlag and Seq settings and fills a
 * KsAnswerOfString: KsAnswerTxt holds the answer, KsAnswerDescription holds the explanation, and
 * ErrInfo holds the failure text. Every run goes through ExecPython, which wraps
 * PythonCompileUtils and re-runs the script on an EOFError or on empty output. The static
 * PythonConst.CompileOldOutput carries one run's output to later items, so an item that saves it
 * must run before any item that reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObroLio.ParseParam;
using System.IO;
using ObroLio.Utils;
using System.Text.RegularExpressions;
using System.Threading;

namespace ObroLio.PingClass
{
    /// <summary>
    /// 对程序Python的代码文本评分解析
    /// </summary>
    class PythonParseParamOfProgText:IFindParseParam
    {
        /// <summary>
        /// Entry point. It checks that the answer file exists, picks a case from PropKey, and hands
        /// off to one private helper per case. Missing files and unknown keys come back as an
        /// answer whose only content is ErrInfo; it does not throw for them.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The object passed in is treated only as a file path; its directory is later the base
            // for output files named in Define1.
            string targetFile = obj.ToString();
            KsAnswerOfString result = new KsAnswerOfString();
            if (!File.Exists(targetFile))
            {
                result.ErrInfo = "找不到文件:" + targetFile;
                return result;
            }            
            // Enum.Parse ignores case here, so a PropKey of "findtext" selects FindText. Any
            // unknown or empty key throws, and the catch maps that to NotSupport.
            PythonProgTextEnum tmpEnum = PythonProgTextEnum.NotSupport;
            try
            {
                tmpEnum = (PythonProgTextEnum)Enum.Parse(typeof(PythonProgTextEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                tmpEnum = PythonProgTextEnum.NotSupport;
            }
            switch (tmpEnum)
            {
                case PythonProgTextEnum.NotSupport:
                    result.ErrInfo = "不支持的属性类型！";
                    return result;
                case PythonProgTextEnum.IsCompiledSuccessByPython:
                    return this.CompilePython(targetFile, scoringResourcePath);
                case PythonProgTextEnum.PythonInputTxtOutputString:
                    return this.GetInputTxtOutputString(targetFile, scoringResourcePath);
                case PythonProgTextEnum.PythonOutDataCompare:
                    return this.PyOutDataCompare(targetFile, scoringResourcePath);
                // Both keyword cases share PythonKeyWordsCompare, which branches again on the enum
                // value passed through.
                case PythonProgTextEnum.FindText:
                case PythonProgTextEnum.GetBlankByRegex:
                    return this.PythonKeyWordsCompare(targetFile, scoringResourcePath, tmpEnum);
                // Shared shape of the FindTargetFile* cases: Define1 names a file beside the
                // answer file, Define2 is the search text or pattern, Define3 is the row selector,
                // and Define4 is an optional encoding name.
                case PythonProgTextEnum.FindTargetFileByRegex:
                    {
                        string kswjj = this.GetKswjj(targetFile, this.Define1);

                        if (!File.Exists(kswjj))
                        {
                            result.ErrInfo = string.Format("评分目标文件{0}不存在！", kswjj);
                            return result;
                        }
                        // An empty Define4 leaves Encoding.Default. Otherwise Encoding.GetEncoding
                        // resolves the name and throws if it is unknown.
                        Encoding code = Encoding.Default;
                        if (!string.IsNullOrEmpty(this.Define4))
                        {
                            code = Encoding.GetEncoding(this.Define4);
                            return this.FindTargetFileByRegex(scoringResourcePath, kswjj, this.Define2, this.Define3, code);
                        }
                        return this.FindTargetFileByRegex(scoringResourcePath, kswjj, this.Define2, this.Define3, code);
                    }
                case PythonProgTextEnum.FindTargetFileByText:
                    {
                        string realFile = this.GetKswjj(targetFile, this.Define1);

                        if (!File.Exists(realFile))
                        {
                            result.ErrInfo = string.Format("评分目标文件{0}不存在！", realFile);
                            return result;
                        }
                        Encoding code = Encoding.Default;
                        if (!string.IsNullOrEmpty(this.Define4))
                        {
                            code = Encoding.GetEncoding(this.Define4);
                            return this.FindTargetFileByText(scoringResourcePath, realFile, this.Define2, this.Define3, code);
                        }
                        return this.FindTargetFileByText(scoringResourcePath, realFile, this.Define2, this.Define3, code);
                    }
                case PythonProgTextEnum.FindTargetFileByCount:
                    {
                        string realFile = this.GetKswjj(targetFile, this.Define1);

                        if (!File.Exists(realFile))
                        {
                            result.ErrInfo = string.Format("评分目标文件{0}不存在！", realFile);
                            return result;
                        }
                        Encoding code = Encoding.Default;
                        if (!string.IsNullOrEmpty(this.Define4))
                        {
                            code = Encoding.GetEncoding(this.Define4);
                            return this.FindTargetFileByCount(scoringResourcePath, realFile, this.Define2, this.Define3, code);
                        }
                        return this.FindTargetFileByCount(scoringResourcePath, realFile, this.Define2, this.Define3, code);
                    }
                // Counts the lines of the named output file. For a file of "a\nb\n", ReadAllLines
                // yields 2 entries, so the answer is "2".
                case PythonProgTextEnum.FindTargetFileTotalRow:
                    {
                        string realFile = this.GetKswjj(targetFile, this.Define1);

                        if (!File.Exists(realFile))
                        {
                            result.ErrInfo = string.Format("评分目标文件{0}不存在！", realFile);
                            return result;
                        }
                        Encoding code = Encoding.Default;
                        if (!string.IsNullOrEmpty(this.Define4))
                        {
                            code = Encoding.GetEncoding(this.Define4);
                        }
                        // Files of 1 MB or more are refused before they are read; see
                        // FileSizeTooLargeError.
                        KsAnswerOfString ksAns = FileSizeTooLargeError(realFile);
                        if (!string.IsNullOrEmpty(ksAns.ErrInfo))
                        {
                            return ksAns;
                        }
                        KsAnswerOfString result1 = new KsAnswerOfString();
                        result1.KsAnswerTxt = File.ReadAllLines(realFile, code).Length.ToString();
                        return result1;
                    }
                case PythonProgTextEnum.PythonFileCompareByLine:
                    return this.PyFileCompareByLine(targetFile);
                // Works on the output kept by an earlier item that had Define4 set to "保留输出结果",
                // not on a new run. If no such item has run, the text is whatever
                // PythonConst.CompileOldOutput already holds.
                case PythonProgTextEnum.FindCompileOldOutput:
                    string flag = "";
                    string compileOld = PythonConst.CompileOldOutput;
                    if (!string.IsNullOrEmpty(this.BeginFlag))
                    {
                        string flag1 = "";
                        // The begin flag is matched without regard to case and the text keeps the
                        // flag itself. If the flag is not found, the whole stored output is used
                        // unchanged.
                        var index = compileOld.ToUpper().IndexOf(this.BeginFlag.ToUpper());
                        if (index != -1)
                        {
                            compileOld = compileOld.Substring(index);
                        }
                        if (!string.IsNullOrWhiteSpace(this.EndFlag))
                        {
                            var end = compileOld.ToUpper().IndexOf(this.EndFlag.ToUpper());
                            if (end != -1)
                            {
                                // The end flag is searched only after the begin position and is
                                // kept in the result. For "BEGIN x END y" with flags BEGIN and
                                // END, the text becomes "BEGIN x END".
                                compileOld = compileOld.Substring(0, end + this.EndFlag.Length);
                            }
                            flag1 = string.Format(" - 结束标记：{0}", this.EndFlag);
                        }
                        flag = string.Format("(开始标记：{0}{1})", this.BeginFlag, flag1);
                    }
                    // With Find set, the answer becomes the True/False list from IsContains;
                    // otherwise the narrowed output itself is the answer.
                    if (!string.IsNullOrEmpty(this.Find))
                    {
                        result = this.IsContains(compileOld, this.Find);
                    }
                    else
                    {
                        result.KsAnswerTxt = compileOld;
                    }
                    // A Define4 containing "--" prepends the flag summary and the narrowed output
                    // to the description, so the grader sees what was searched.
                    if (this.Define4.Contains("--"))
                    {
                        result.KsAnswerDescription = flag + "\n" + compileOld + result.KsAnswerDescription;
                    }
                    return result;
                default:
                    return result;
            }
        }

        /// <summary>
        /// Checks groups of alternatives. Find is split on "|" into groups, and each group is split
        /// on "####" into alternatives; a group is True if any alternative occurs. Both sides are
        /// uppercased and stripped of spaces and parentheses before Contains, so "print(x)" matches
        /// "PRINT X". An empty find returns an answer with nothing set.
        /// </summary>
        private KsAnswerOfString IsContains(string str, string find)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            if (!string.IsNullOrEmpty(find))
            {
                var isContainText = "";
                var finds = find.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var s in finds)
                {
                    bool isContains = false;
                    var oStrs = s.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var source in oStrs)
                    {
                        var sourceTrim = str.ToUpper().Replace(" ", "").Replace("(", "").Replace(")", "");
                        var targetTrim = source.ToUpper().Replace(" ", "").Replace("(", "").Replace(")", "");
                        // The break stops at the first alternative that hits, so later
                        // alternatives in the same group are not tested.
                        if (sourceTrim.Contains(targetTrim))
                        {
                            isContains = true;
                            break;
                        }
                    }
                    // The description shows alternatives joined by " 或 " with each result, e.g.
                    // "a####b:True|c:False".
                    isContainText += string.Format("{0}:{1}|", s.Replace("####", " 或 "), isContains);
                    // KsAnswerTxt collects one bool.ToString() per group in order. For find
                    // "input|def####lambda" against source containing only "input", the answer
                    // after trimming is "True|False".
                    result.KsAnswerTxt = result.KsAnswerTxt + isContains + "|";
                }
                result.KsAnswerDescription = string.Format("是否包含:{0}", isContainText.Trim('|'));
                result.KsAnswerTxt = result.KsAnswerTxt.Trim('|');
            }
            return result;
        }

        /// <summary>
        /// Python文件评分的结束结果文件比较
        /// </summary>
        private KsAnswerOfString PyFileCompareByLine(string targetFile)
        {
            // Does not compare anything itself. It returns the lines of the output file named by
            // Define1 in LstResult, not in KsAnswerTxt, read with the encoding named in Define2 or
            // Encoding.Default.
            KsAnswerOfString result = new KsAnswerOfString();
            string srcFile = this.GetKswjj(targetFile, this.Define1);
            if (!File.Exists(srcFile))
            {
                result.ErrInfo = string.Format("评分目标文件{0}不存在！", srcFile);
                return result;
            }
            Encoding code = Encoding.Default;
            if (!string.IsNullOrEmpty(this.Define2))
            {
                code = Encoding.GetEncoding(this.Define2);
            }
            result.LstResult = new List<string>(File.ReadAllLines(srcFile, code));
            return result;
        }

        /// <summary>
        /// Resolves ksOutputFile against the directory holding targetFile. If ksOutputFile is an
        /// absolute path, Path.Combine returns it as given.
        /// </summary>
        private string GetKswjj(string targetFile, string ksOutputFile)
        {
            FileInfo info = new FileInfo(targetFile);
            string dir = info.DirectoryName;
            return Path.Combine(dir, ksOutputFile);
        }
        /// <summary>
        /// 取输入数据文件作为输入内容进行评分，取输出内容进行比较
        /// </summary>
        private KsAnswerOfString GetInputTxtOutputString(string targetFile, string scoringResourcePath)
        {
            // Define2 takes precedence over Define3. Define2 is fed as literal stdin text (type
            // 1), while Define3 names an input file under scoringResourcePath (type 2). With
            // neither set, the script runs with no input (type 0).
            if (string.IsNullOrEmpty(this.Define2) && string.IsNullOrEmpty(this.Define3))
            {
                //无输入参数，执行python文件，返回执行后的结果
                return this.GetPythonExecOutputString(targetFile, scoringResourcePath, 0, "");
            }
            else if (!string.IsNullOrEmpty(this.Define2))
            {
                //输入参数1作为输入内容执行python文件，只返回执行后的结果
                return this.GetPythonExecOutputString(targetFile, scoringResourcePath, 1, this.Define2);
            }
            else if (!string.IsNullOrEmpty(this.Define3))
            {
                //输入参数2执行python文件，input.txt作为重定向文件，只返回执行后的结果
                return this.GetPythonExecOutputString(targetFile, scoringResourcePath, 2, this.Define3);
            }
            KsAnswerOfString result = new KsAnswerOfString();
            result.ErrInfo = "参数错误，评分返回！";
            return result;
        }
        /// <summary>
        /// 程序文件编译
        /// </summary>
        /// <param name="scoringResourcePath">作答文件目录+其它资源文件目录（如input.txt)</param>
        private KsAnswerOfString CompilePython(string pythonFile, string scoringResourcePath)
        {
            // Compiling means a full run with no input. Success is judged only by exit code 0; the
            // answer is then "0" and the program's output becomes the description.
            KsAnswerOfString result = new KsAnswerOfString();
            PythonExecResultInfo execResult = this.ExecPython(pythonFile, scoringResourcePath, 0, "");
            if (execResult.ExitCode == 0)
            {
                result.KsAnswerTxt = execResult.ExitCode.ToString();
                result.KsAnswerDescription = execResult.OutputInfo;
            }
            else
            {
                // On failure only ErrInfo is filled, so KsAnswerTxt stays unset for a non-zero
                // exit.
                result.ErrInfo = string.Format("文件{0}未正确编译执行，错误码={1}，错误信息：{2}", pythonFile, execResult.ExitCode.ToString(), execResult.ErrorInfo.ToString());
            }
            return result;
        }
        /// <summary>
        /// 执行Python文件，获取执行后的输出内容进行比较
        /// </summary>
        /// <param name="type">0 无重定向输入文件|1 有输入参数重定向|2 从文件重定向</param>
        private KsAnswerOfString GetPythonExecOutputString(string pythonFile, string scoringResourcePath, int type, string inputStringOrFile)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            // "取上次输出结果" skips execution entirely and answers with the output stored by an earlier
            // "保留输出结果" item. That output may be error text if that earlier run failed.
            if (this.Define4 == "取上次输出结果")
            {
                result.KsAnswerTxt = PythonConst.CompileOldOutput;
                return result;
            }
            PythonExecResultInfo execResult = this.ExecPython(pythonFile, scoringResourcePath, type, inputStringOrFile);
            // A non-zero exit gives ErrInfo with the exit code and stderr instead of an answer.
            if (execResult.ExitCode == 0)
            {
                result.KsAnswerTxt = execResult.OutputInfo;
                result.KsAnswerDescription = "返回码：0";
            }
            

            else
            {
                result.ErrInfo = string.Format("文件{0}未正确编译执行，错误码={1}，错误信息：{2}", pythonFile, execResult.ExitCode.ToString(), execResult.ErrorInfo.ToString());
            }
            // Called after both success and failure, so a failing run can also become the stored
            // output.
            SaveCompileOldOutput(result);
            return result;
        }

        /// <summary>
        /// Stores this run's output in the static PythonConst.CompileOldOutput only when Define4 is
        /// exactly "保留输出结果". If the output is empty, the error text is stored instead, so a
        /// following "取上次输出结果" item sees why the run failed.
        /// </summary>
        private void SaveCompileOldOutput(KsAnswerOfString ksResult)
        {
            if (this.Define4 == "保留输出结果")
            {
                PythonConst.CompileOldOutput = string.IsNullOrEmpty(ksResult.KsAnswerTxt) ? ksResult.ErrInfo : ksResult.KsAnswerTxt;
            }
        }

        /// <summary>
        /// Runs the script in its own directory with the prepared stdin. For type 2, a missing
        /// input file is reported as exit code 1 without running anything.
        /// </summary>
        private PythonExecResultInfo ExecPython(string pythonFile, string scoringResourcePath, int type, string inputStringOrFile)
        {
            string input = inputStringOrFile;
            if (type == 2)
            {
                string file = Path.Combine(scoringResourcePath, inputStringOrFile);
                if (!File.Exists(file))
                {
                    return new PythonExecResultInfo() { ExitCode = 1, ErrorInfo = string.Format("指定的重定向输入文件‘{0}’不存在", file) };
                }
                // For type 2 the input file's whole contents become stdin. For types 0 and 1 the
                // argument itself is used, "" for type 0.
                input = File.ReadAllText(file);
            }

            FileInfo info = new FileInfo(pythonFile);
            //准备编译/执行的文件夹路径
            string execDir = info.DirectoryName;
            //创建Python编译类
            PythonCompileUtils compile = new PythonCompileUtils(pythonFile, input, execDir);
            //编译Python并返回编译信息与输出内容
            var result = compile.CompileExecPython();

            // An EOFError in stderr means the script read past the end of stdin. The script is run
            // once more with two extra newlines appended, so up to two more input() calls get
            // empty strings.
            if (result.ErrorInfo.Contains("EOFError"))
            {
                input = input + "\n\n";
                //创建Python编译类
                compile = new PythonCompileUtils(pythonFile, input, execDir);
                //编译Python并返回编译信息与输出内容
                result = compile.CompileExecPython();
            }

            //如果编译成功（终端执行时间长）N次，特殊文件（读取文件内容为空时，但未报错）重新读取（终端执行时间长）
            var i = 1;
            // A successful run with empty output is retried after 0.5 s, at most twice more (i = 1
            // and i = 2). Counting the EOFError retry, one call can start the script up to four
            // times.
            while (result.ExitCode == 0 && string.IsNullOrEmpty(result.OutputInfo) && i < 3)
            {
                //执行后，睡眠0.5S后再次执行
                Thread.Sleep(500);
                result = compile.CompileExecPython();
                i++;
            }
            return result;
        }

        /// <summary>
        /// 输出文件与选手文件比较
        /// </summary>
        private KsAnswerOfString PyOutDataCompare(string pythonFile, string scoringResourcePath)
        {
            // Compares an output file the script wrote with a reference file. Define1 is the
            // output file in the script's directory, Define2 the reference under
            // scoringResourcePath, Define3 the value type, Define4 the compare mode, and Define5
            // "####"-separated text to ignore. A non-integer Define3 or Define4 falls back to 0.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            int valueType = 0;
            if (!string.IsNullOrEmpty(this.Define3) && Utils.StringUtils.IsInteger(this.Define3))
            {
                valueType = Convert.ToInt32(this.Define3);
            }
            int compareType = 0;
            if (!string.IsNullOrEmpty(this.Define4) && Utils.StringUtils.IsInteger(this.Define4))
            {
                compareType = Convert.ToInt32(this.Define4);
            }
            FileInfo info = new FileInfo(pythonFile);
            //准备编译/执行的文件夹路径
            string execDir = info.DirectoryName;

            // Only the student's output file is checked for existence and size; the reference file
            // is assumed to be present.
            if (!File.Exists(Path.Combine(execDir, this.Define1)))
            {
                ksAnswer.ErrInfo = string.Format("评分目标文件{0}不存在！", Path.Combine(execDir, this.Define1));
                return ksAnswer;
            }
            KsAnswerOfString result = FileSizeTooLargeError(Path.Combine(execDir, this.Define1));
            if (!string.IsNullOrEmpty(result.ErrInfo))
            {
                return result;
            }

            if (valueType == 0)
            {
                if (compareType == 0)
                {
                    // Mode 0/0 is a whole-file compare. Trailing CR/LF is stripped, ignored text
                    // is removed, and the compare is case-insensitive, so "Yes\r\n" matches "yes".
                    string srcText = RemoveLastTrim(File.ReadAllText(Path.Combine(execDir, this.Define1)));
                    string destText = RemoveLastTrim(File.ReadAllText(Path.Combine(scoringResourcePath, this.Define2)));
                    //替换掉忽略文本
                    srcText = this.ReplaceIgnoreWordStrings(srcText, this.Define5);
                    destText = this.ReplaceIgnoreWordStrings(destText, this.Define5);
                    ksAnswer.KsAnswerTxt = destText.Equals(srcText, StringComparison.OrdinalIgnoreCase) ? "true" : "false";
                    return ksAnswer;
                }
                else if (compareType == 1)
                {
                    // Mode 1 with valueType 0 is a line-by-line text compare.
                    return this.PythonTextCompareByLine(scoringResourcePath, execDir, valueType);
                }
                else if (compareType == 2)
                {
                    // Mode 2 starts from "true" and fails on the first missing piece. The
                    // reference is uppercased, CRLFs are removed, and it is split on "####"; every
                    // piece must occur somewhere in the uppercased output. A reference of
                    // "ABC####12" needs both "ABC" and "12".
                    ksAnswer.KsAnswerTxt = "true";
                    string srcText = ReadFileUtils.ReadFileContent(Path.Combine(execDir, this.Define1));
                    string destText = ReadFileUtils.ReadFileContent(Path.Combine(scoringResourcePath, this.Define2));
                    //替换掉忽略文本
                    srcText = this.ReplaceIgnoreWordStrings(srcText, this.Define5).ToUpper();
                    destText = this.ReplaceIgnoreWordStrings(destText, this.Define5).ToUpper();
                    var destTexts = destText.Replace("\r\n", "").Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                    for (var i = 0 ; i < destTexts.Length; i++)
                    {
                        if (!srcText.Contains(destTexts[i]))
                        {
                            ksAnswer.KsAnswerTxt = "false";
                            break;
                        }
                    }
                    return ksAnswer;
                }
            }
            else
            {
                // Any non-zero valueType goes to the line-by-line compare as numbers, whatever the
                // compare mode.
                return this.PythonTextCompareByLine(scoringResourcePath, execDir, valueType);
            }
            // Reached only for valueType 0 with an unknown compare mode; the answer then has
            // nothing set.
            return ksAnswer;
        }

        /// <summary>
        /// 逐行比对指定的输出文本
        /// </summary>
        /// <param name="scoringResourcePath">评分资源目录</param>
        /// <param name="kswjj">选手作答文件目录</param>
        /// <param name="valueType">0 文本比较，1数值比较</param>
        private KsAnswerOfString PythonTextCompareByLine(string scoringResourcePath, string kswjj, int valueType)
        {
            // Loads the reference lines from scoringResourcePath and the output lines from the
            // directory passed as kswjj. An empty or missing reference counts as a pass before the
            // output is even checked.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            var file = Path.Combine(scoringResourcePath, Define2);
            List<string> targetAnswerList = ReadFileUtils.ReadFileStringList(file);
            var openfile = Path.Combine(kswjj, Define1);
            List<string> srcAnswerList = ReadFileUtils.ReadFileStringList(openfile);
            if (targetAnswerList == null || targetAnswerList.Count == 0)
            {
                ksAnswer.KsAnswerTxt = "true";
                return ksAnswer;
            }

            // The line counts must match exactly, so one extra trailing line makes the result
            // false without any further compare.
            if (srcAnswerList == null || srcAnswerList.Count == 0 || srcAnswerList.Count != targetAnswerList.Count)
            {
                ksAnswer.KsAnswerTxt = "false";
                return ksAnswer;
            }

            int len = targetAnswerList.Count;
            bool isTotalEqual = true;
            string srcText = "";
            string destText = "";
            for (int i = 0; i < len; i++)
            {
                srcText = srcAnswerList[i].Trim();
                destText = targetAnswerList[i].Trim();
                //替换掉忽略文本
                srcText = this.ReplaceIgnoreWordStrings(srcText, this.Define5);
                destText = this.ReplaceIgnoreWordStrings(destText, this.Define5);
                // A line that is empty on both sides after trimming and removing ignored text is
                // skipped rather than compared.
                if (string.IsNullOrEmpty(srcText) && string.IsNullOrEmpty(destText))
                {
                    continue;
                }
                // Text compare here is ordinal and case-sensitive, unlike the whole-file compare
                // in PyOutDataCompare. Number compare is delegated to
                // StringUtils.IsEqualOfNumberic.
                if (valueType == 0)
                {
                    if (!srcText.Equals(destText))
                    {
                        isTotalEqual = false;
                    }
                }
                else if (!StringUtils.IsEqualOfNumberic(srcText, destText))
                {
                    isTotalEqual = false;
                }
                if (!isTotalEqual)
                {
                    // Stops at the first mismatch and reports the total and the 1-based row, e.g.
                    // "共5行，第3行和标准作答不符！".
                    ksAnswer.ErrInfo = string.Format("共{0}行，第{1}行和标准作答不符！", len.ToString(), (i + 1).ToString());
                    break;
                }
            }
            ksAnswer.KsAnswerTxt = isTotalEqual ? "true" : "false";
            return ksAnswer;
        }

        /// <summary>
        /// Removes every occurrence of each "####"-separated entry, in list order. Order matters:
        /// removing "ab" then "b" from "abb" gives "" while the reverse gives "a". A blank setting
        /// returns the text unchanged.
        /// </summary>
        private string ReplaceIgnoreWordStrings(string strSrc, string splitterStr)
        {
            if (string.IsNullOrWhiteSpace(splitterStr))
            {
                return strSrc;
            }

            string[] splitter = splitterStr.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < splitter.Length; i++)
            {
                strSrc = strSrc.Replace(splitter[i], "");
            }
            return strSrc;
        }

        /// <summary>
        /// Strips trailing '\r' and '\n' only, not spaces, and never below one character. So
        /// "42\r\n" becomes "42" while "\n" stays "\n".
        /// </summary>
        private string RemoveLastTrim(string strSrc)
        {
            while ((strSrc.Length > 1) && (((strSrc.Substring(strSrc.Length - 1) == "\r")) || ((strSrc.Substring(strSrc.Length - 1) == "\n"))))
            {
                strSrc = strSrc.Substring(0, strSrc.Length - 1);
            }
            return strSrc;
        }

        /// <summary>
        /// Gets the lines to inspect through GetDataLine (source file or program output, optionally
        /// narrowed by flags). Then it runs the FindText or GetBlankByRegex check on them.
        /// </summary>
        private KsAnswerOfString PythonKeyWordsCompare(string pythonFile, string scoringResourcePath, PythonProgTextEnum pyEnum)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            PythonParser parser = new PythonParser();
            string description = "";

            List<string> src = this.GetDataLine(pythonFile, scoringResourcePath, ref description);

            switch (pyEnum)
            {
                case PythonProgTextEnum.FindText:
                    // The row and search text go to PythonParser.FindText. The description then
                    // drops "Find:''" and "Row:0", so unset options are not shown.
                    ksAnswer.KsAnswerTxt = parser.FindText(src, this.Row, this.Find);
                    ksAnswer.KsAnswerDescription = string.Format("{0} Find:'{1}' Row:{2}", description, this.Find, this.Row).Replace("Find:''", "").Replace("Row:0", "");
                    break;
                case PythonProgTextEnum.GetBlankByRegex:
                    List<string> dataList = parser.GetLines(src, this.Row);
                    StringBuilder strResult = new StringBuilder();
                    // Matching here ignores case, unlike RegexMatchText. Only the first capture
                    // group of each matching line is kept, trimmed, one per output line.
                    Regex regex = new Regex(this.RegexStr, RegexOptions.IgnoreCase);
                    foreach (string line in dataList)
                    {
                        System.Text.RegularExpressions.Match match = regex.Match(line);
                        if (match.Success)
                        {
                            strResult.AppendLine(match.Groups[1].ToString().Trim());
                        }
                    }
                    // Trailing newlines from the last AppendLine are removed, so two matches give
                    // "a\r\nb" (Environment.NewLine between them).
                    ksAnswer.KsAnswerTxt = strResult.ToString().TrimEnd('\r', '\n');
                    ksAnswer.KsAnswerDescription = string.Format("{0}正则表达式匹配 RegexStr:{1}", description, this.RegexStr);
                    break;
            }
            return ksAnswer;
        }

        //compileOutput,1 输出,0不输出
        private List<string> GetDataLine(string targetFile, string scoringResourcePath, ref string desc)
        {
            // CompileOutput "1" runs the script via GetInputTxtOutputString and uses its output;
            // any other value reads the source file through PythonParser. The ref desc gains a
            // prefix saying which source was used.
            PythonParser parser = new PythonParser();
            List<string> src = new List<string>();
            if (this.CompileOutput.Equals("1"))
            {
                KsAnswerOfString execResult = this.GetInputTxtOutputString(targetFile, scoringResourcePath);
                //执行脚本取输出结果作为评分内容
                string outputInfo = execResult.KsAnswerTxt;
                // Output is split on "\n" with empty entries dropped, so blank output lines vanish
                // and lines may keep a trailing '\r'.
                src = new List<string>(outputInfo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));
                desc += "程序输出结果：";
            }
            else
            {
                src = parser.ReadFileContent(targetFile);
                desc += "文件内容：";
            }
            //根据开始/结束标记找到此中的代码
            if (!string.IsNullOrWhiteSpace(this.BeginFlag))
            {
                // PythonParser narrows the lines to the Seq-th block between the flags. The
                // description names the occurrence only when Seq is above 1, e.g. "第2处".
                src = parser.ReadConentByFlag(src, this.BeginFlag, this.EndFlag, this.Seq);
                string tmpDesc = this.Seq > 1 ? string.Format("第{0}处 ", this.Seq) : "";
                string tmpEnd = !string.IsNullOrWhiteSpace(this.EndFlag) ? string.Format(" - 结束标记：{0}", this.EndFlag) : "";
                desc += string.Format("({0}开始标记：{1}{2})", tmpDesc, this.BeginFlag, tmpEnd);
            }
            return src;
        }

        /// <summary>
        /// 通过正则式查找文本内容
        /// </summary>
        /// <param name="regexStr">查找内容正则表达式</param>
        /// <param name="row">行号 0 整个文件,1..n具体行</param>
        private KsAnswerOfString FindTargetFileByRegex(string scoringResourcePath, string givenFile, string regexStr, string row, Encoding encoding)
        {
            // Row selector semantics: empty or 0 means the whole file, a positive number means
            // that 1-based line, and any other text is parsed by BetweenValue as a line range. An
            // empty regexStr returns the selected text itself instead of a match.
            KsAnswerOfString result = FileSizeTooLargeError(givenFile);
            if (!string.IsNullOrEmpty(result.ErrInfo))
            {
                return result;
            }
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            if (string.IsNullOrEmpty(row))
            {
                row = "0";
            }
            if (StringUtils.IsNumberic(row))
            {
                int rowIndex = Convert.ToInt32(row);
                if (rowIndex < 1)
                {
                    // Whole-file search, so a pattern can span lines here but not in the
                    // single-line branch.
                    string srcFile = File.ReadAllText(givenFile, encoding);
                    if (string.IsNullOrEmpty(regexStr))
                    {
                        ksAnswer.KsAnswerTxt = srcFile;
                        return ksAnswer;
                    }
                    //正则表达式
                    this.RegexMatchText(ksAnswer, regexStr, srcFile);
                }
                else
                {
                    int rowCount = 1;
                    string[] arrSrcs = File.ReadAllLines(givenFile, encoding);
                    foreach (string sr in arrSrcs)
                    {
                        // rowCount starts at 1 and is post-incremented, so rowIndex 3 selects the
                        // third line. A rowIndex beyond the end falls through to the "未找到指定行"
                        // error.
                        if (rowCount++ == rowIndex)
                        {
                            if (string.IsNullOrEmpty(regexStr))
                            {
                                ksAnswer.KsAnswerTxt = sr;
                                return ksAnswer;
                            }
                            // A blank selected line is reported as an error rather than passed to
                            // the regex.
                            if (string.IsNullOrEmpty(sr))
                            {
                                ksAnswer.ErrInfo = string.Format("指定行{0}为空，未找到指定文本{1}！", rowIndex.ToString(), regexStr);
                            }
                            else
                            {
                                this.RegexMatchText(ksAnswer, regexStr, sr);
                            }
                            return ksAnswer;
                        }
                    }
                    ksAnswer.ErrInfo = string.Format("未找到指定行{0}文本！", rowIndex.ToString());
                }
                return ksAnswer;
            }
            BetweenValue bet = new BetweenValue();
            string err = string.Empty;
            // Any row text that IsNumberic rejects must parse as a range; a parse failure is
            // reported against Define3, where GetKsAnswer takes this value from.
            if (!bet.ParseValue(row, out err))
            {
                ksAnswer.ErrInfo = string.Format("评分文件参数Define3定义错误：{0}", err);
            }
            else
            {
                int intBegin = (int)bet.Begin;
                int intEnd = (int)bet.End;
                int line = 0;
                string[] arrSrcs = File.ReadAllLines(givenFile, encoding);
                //取指定行的内容
                StringBuilder strBuilder = new StringBuilder();
                foreach (string sr in arrSrcs)
                {
                    line++;
                    if (line >= intBegin && line < intEnd)
                    {
                        strBuilder.AppendLine(sr);
                    }
                }
                var text = strBuilder.ToString();
                if (string.IsNullOrEmpty(regexStr))
                {
                    ksAnswer.KsAnswerTxt = text;
                    return ksAnswer;
                }

                if (string.IsNullOrEmpty(text))
                {
                    ksAnswer.ErrInfo = string.Format("指定区间行{0}为空，未找到指定文本{1}！", row, regexStr);
                }
                else
                {
                    this.RegexMatchText(ksAnswer, regexStr, text);
                }
            }
            return ksAnswer;
        }
        /// <summary>
        /// Keeps only the first match's full value, ignoring groups, and is case-sensitive. With no
        /// match only ErrInfo is set.
        /// </summary>
        private void RegexMatchText(KsAnswerOfString ksAns, string regexStr, string s)
        {
            var regex = new Regex(regexStr);
            var match = regex.Match(s);
            if (match.Success)
            {
                ksAns.KsAnswerTxt = match.Value;
                ksAns.KsAnswerDescription = string.Format("根据指定表达式‘{0}’查找到相关文本", regexStr);
            }
            else
            {
                ksAns.ErrInfo = string.Format("未找到指定的表达式‘{0}’！", regexStr);
            }
        }

        /// <summary>
        /// Selects text by row like FindTargetFileByRegex but without ranges; a non-numeric row
        /// returns an empty answer. With FindText set, the answer is "True" or "False" for a
        /// containment test that ignores spaces and case.
        /// </summary>
        private KsAnswerOfString FindTargetFileByText(string scoringResourcePath, string givenFile, string FindText, string row, Encoding encoding)
        {
            KsAnswerOfString result = FileSizeTooLargeError(givenFile);
            if (!string.IsNullOrEmpty(result.ErrInfo))
            {
                return result;
            }
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            if (string.IsNullOrEmpty(row))
            {
                row = "0";
            }
            if (StringUtils.IsNumberic(row))
            {
                int rowIndex = Convert.ToInt32(row);
                string rowText = "";
                if (rowIndex < 1)
                {
                    rowText = File.ReadAllText(givenFile, encoding);
                }
                else
                {
                    string[] arrSrcs = File.ReadAllLines(givenFile, encoding);
                    // A row past the end sets ErrInfo but leaves rowText empty and still computes
                    // an answer, so such a result carries both ErrInfo and "False" (or "").
                    if (rowIndex > 0 && arrSrcs.Length >= rowIndex)
                    {
                        rowText = arrSrcs[rowIndex - 1];
                    }
                    else
                    {
                        ksAnswer.ErrInfo = string.Format("未找到指定行{0}文本！", rowIndex.ToString());
                    }
                }
                if (string.IsNullOrEmpty(FindText))
                {
                    ksAnswer.KsAnswerTxt = rowText;
                }
                else
                {
                    ksAnswer.KsAnswerTxt = rowText.ToUpper().Replace(" ", "").Contains(FindText.Replace(" ", "").ToUpper()).ToString();
                }
            }
            return ksAnswer;
        }

        /// <summary>
        /// Counts hits over a row span: empty means every line, "a-b" lines a to b inclusive, and a
        /// single number that one line. The span is clamped to the file.
        /// </summary>
        private KsAnswerOfString FindTargetFileByCount(string scoringResourcePath, string givenFile, string FindText, string row, Encoding encoding)
        {
            KsAnswerOfString result = FileSizeTooLargeError(givenFile);
            if (!string.IsNullOrEmpty(result.ErrInfo))
            {
                return result;
            }
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            int finds = 0;

            string[] arrSrcs = File.ReadAllLines(givenFile, encoding);
            int startRow = 0;
            int endRow = 0;
            if (string.IsNullOrEmpty(row))
            {
                startRow = 1;
                endRow = arrSrcs.Length;
            }
            else if (row.IndexOf("-") != -1)
            {
                startRow = Convert.ToInt32(row.Split(new char[] { '-' })[0]);
                endRow = Convert.ToInt32(row.Split(new char[] { '-' })[1]);
            }
            else
            {
                startRow = endRow = Convert.ToInt32(row);
            }

            // Each line scores one hit per "####" expression whose "##|##" parts all occur in it,
            // ignoring spaces and case. With "print####for##|##in", the line "for i in x:
            // print(i)" adds 2.
            for (int i = Math.Max(startRow, 1); i <= Math.Min(endRow, arrSrcs.Length); i++)
            {
                //查找说明文本：####分隔多个查找表达，每行每满足一个表达计数一次；
                //##|##分隔同一表达中须在同一行同时存在的多个文本
                string[] findTexts = FindText.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var findText in findTexts)
                {
                    var isFined = true;
                    var texts = findText.Split(new string[] { "##|##" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var text in texts)
                    {
                        // A single missing part ends the inner loop with isFined false, so the
                        // expression scores nothing on that line.
                        isFined = arrSrcs[i - 1].ToUpper().Replace(" ", "").Contains(text.Replace(" ", "").ToUpper());
                        if (!isFined)
                        {
                            break;
                        }
                    }
                    if (isFined)
                    {
                        finds++;
                    }
                }
            }
            ksAnswer.KsAnswerTxt = finds.ToString();
            // The description shows the requested rows, not the clamped ones, so "Row:0-0" means
            // an empty selector was not given.
            ksAnswer.KsAnswerDescription = string.Format("Row:{0}-{1};Find:{2}", startRow, endRow, FindText);
            return ksAnswer;
        }

        /// <summary>
        /// Rejects files of 1 MiB (1,048,576 bytes) or more with ErrInfo giving the size to two
        /// decimals, e.g. 1,572,864 bytes is shown as "1.50". Otherwise it returns an answer with
        /// ErrInfo unset, which callers test with IsNullOrEmpty.
        /// </summary>
        private KsAnswerOfString FileSizeTooLargeError(string file)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            FileInfo info = new FileInfo(file);
            const int MAXFILESIZE = 1;
            if (info.Length >= MAXFILESIZE * 1024 * 1024)
            {
                ksAnswer.ErrInfo = string.Format("作答文件‘{0}’过大，共{1}M，超过{2}M", file, (info.Length / 1024.0 / 1024.0).ToString("0.00"), MAXFILESIZE);
            }
            return ksAnswer;
        }
    }
}
