/*
 * Works out the expected answer of a fill-in-the-blank item from a text file in the work
 * directory, which is the first '|' part of FilePathName. PropKey, parsed without regard to case
 * into MySQLBlankFillingEnum, picks one of three modes. The first takes the word at Row and Col.
 * The second takes the first capture group of RegexStr on line Row. The third tests whether the
 * whole file matches RegexStr. A missing file, an out-of-range index or a failed match is reported
 * in ErrInfo on the returned object and is not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;


namespace RalsaNia.DB
{
    /// <summary>
    /// 填空
    /// </summary>
    internal class MySQLParseParamOfBlankFilling : RalsaNia.ParseParam.IFindParseParam
    {
        /// <summary>
        /// Sql文件的文件名全（包括后缀'.txt'）
        /// </summary>
        public string SQLFileName { get; set; }

        /// <summary>
        /// 定义的行
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// 定义的列
        /// </summary>
        public int Col { get; set; }

        /// <summary>
        /// 定义的正则表达式
        /// </summary>
        public string RegexStr { get; set; }

        /// <summary>
        /// 自定义的参数1
        /// </summary>
        public string Define1 { get; set; }

        /// <summary>
        /// 取得试题准确答案（与题面无关）
        /// </summary>
        /// <param name="FilePathName">'workpath'+'|'+试题结果模块完整文件名称'</param>
        /// <returns></returns>
        public override RalsaNia.ParseParam.KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            // FilePathName must contain at least one '|', because part 1 is read below outside any
            // try; part 0 is the work directory.
            string[] PathValueItem = FilePathName.Split('|');//0:试卷目录//1:试题结果模块完整文件名称
            RalsaNia.ParseParam.KsAnswerOfString objKsAnswer = new RalsaNia.ParseParam.KsAnswerOfString();
            string WorkPath = PathValueItem[0];
            string ScriptFilePath = PathValueItem[1];
            RalsaNia.ParseParam.MySQLBlankFillingEnum MyEnumType = RalsaNia.ParseParam.MySQLBlankFillingEnum.NotSupport;
            try
            {
                // Enum.Parse ignores case and also accepts numeric strings such as "2". A null or
                // unknown name throws, and the catch turns it into NotSupport, so the switch
                // reports an unsupported type.
                MyEnumType = (RalsaNia.ParseParam.MySQLBlankFillingEnum)Enum.Parse(typeof(RalsaNia.ParseParam.MySQLBlankFillingEnum), PropKey, true);
            }
            catch (Exception)
            {
                MyEnumType = RalsaNia.ParseParam.MySQLBlankFillingEnum.NotSupport;
            }

            try
            {
                switch (MyEnumType)
                {
                    case RalsaNia.ParseParam.MySQLBlankFillingEnum.NotSupport:
                        objKsAnswer.ErrInfo = "不支持的属性类型！";
                        return objKsAnswer;
                    case RalsaNia.ParseParam.MySQLBlankFillingEnum.GetBlankByRowCol:

                        try
                        {
                            // If SQLFileName is an absolute path, Path.Combine returns it
                            // unchanged and the work directory is ignored.
                            string FileFullName = Path.Combine(WorkPath, SQLFileName);
                            if (!File.Exists(FileFullName))
                            {
                                objKsAnswer.ErrInfo = "找不到文件：" + FileFullName;
                                return objKsAnswer;
                            }
                            string[] btyes = File.ReadAllLines(FileFullName, Encoding.Default);
                            // Row is zero-based, so Row = 3 needs at least four lines. A negative
                            // Row passes this test but fails at the index below, and the catch
                            // puts that message into ErrInfo.
                            if (btyes.Count() < Row + 1)
                            {
                                objKsAnswer.ErrInfo = string.Format("Row：{0},文件的行数：{1},超出索引", Row, btyes.Count());
                                return objKsAnswer;
                            }
                            // Words are split on ASCII spaces and the full-width space U+3000,
                            // with empty entries dropped, so a run of spaces counts once; tabs do
                            // not separate words. Example: the line "SELECT  name FROM t" with Col
                            // = 1 gives SELECT, name, FROM, t, and the answer is "name".
                            string[] words = btyes[Row].Split(new string[] { " ", "　" }, StringSplitOptions.RemoveEmptyEntries);
                            if (words.Count() < Col + 1)
                            {
                                objKsAnswer.ErrInfo = string.Format("Col：{0},单词数：{1},超出索引", Col, words.Count());
                                return objKsAnswer;
                            }
                            objKsAnswer.KsAnswerTxt = words[Col];

                        }
                        catch (Exception ex)
                        {
                            objKsAnswer.ErrInfo = ex.Message;
                        }

                        break;
                    case RalsaNia.ParseParam.MySQLBlankFillingEnum.GetBlankByRowAndRegex:
                        try
                        {
                            string strFullName = Path.Combine(WorkPath, SQLFileName);
                            if (!File.Exists(strFullName))
                            {
                                objKsAnswer.ErrInfo = "找不到文件：" + strFullName;
                                return objKsAnswer;
                            }
                            List<string> lines = File.ReadAllLines(strFullName, Encoding.Default).ToList();
                            //移除空行
                            if (Define1 == "1")
                            {
                                // Only when Define1 is "1" are blank lines dropped, so Row then
                                // counts non-blank lines. The loop runs backwards so that RemoveAt
                                // does not shift lines not yet visited.
                                for (int i = (lines.Count - 1); i >= 0; i--)
                                {
                                    // ReadAllLines already strips line breaks, so in effect a line
                                    // is dropped when it holds nothing but ASCII spaces; a line
                                    // containing a tab stays.
                                    if (lines[i].Replace(" ", "").Replace("\r\n", "") == "")
                                    {
                                        lines.RemoveAt(i);
                                    }
                                }
                            }
                            if (lines.Count() < Row + 1)
                            {
                                objKsAnswer.ErrInfo = string.Format("Row：{0},文件的行数：{1},超出索引", Row, lines.Count());
                                return objKsAnswer;
                            }
                            string line = lines[Row];
                            // The pattern is built on every call and ignores case; an invalid
                            // pattern throws and the catch below puts the message into ErrInfo.
                            Regex MyRegex = new Regex(RegexStr, RegexOptions.IgnoreCase);
                            Match m = MyRegex.Match(line);
                            if (m.Success)
                            {
                                // The answer is group 1, trimmed, and a pattern without a capture
                                // group yields an empty string here. Example: RegexStr
                                // where\s+(\w+) on "select * from t where id=1" gives "id".
                                objKsAnswer.KsAnswerTxt = m.Groups[1].ToString().Trim();

                            }
                            else
                            {
                                // On no match KsAnswerTxt stays unset, and the message quotes both
                                // the line and the pattern.
                                objKsAnswer.ErrInfo = string.Format("正则表达式匹配失败,正则表达式：{1},匹配字符：{0}", line, RegexStr);
                            }
                        }
                        catch (Exception ex)
                        {
                            objKsAnswer.ErrInfo = ex.Message;
                        }
                        break;
                    case RalsaNia.ParseParam.MySQLBlankFillingEnum.IsFileTextMatchRegex:
                        try
                        {
                            string strFullName = Path.Combine(WorkPath, SQLFileName);
                            if (!File.Exists(strFullName))
                            {
                                objKsAnswer.ErrInfo = "找不到文件:" + strFullName;
                                return objKsAnswer;
                            }
                            Regex MyRegex = new Regex(RegexStr, RegexOptions.IgnoreCase);
                            // The whole file is tested as one string, so the pattern may span
                            // several lines.
                            string strFileText = File.ReadAllText(strFullName, Encoding.Default);

                            if (MyRegex.IsMatch(strFileText))
                            {
                                // The answer is the literal text "true"; a mismatch sets only
                                // ErrInfo, which quotes the full file content.
                                objKsAnswer.KsAnswerTxt = "true";
                            }
                            else
                            {
                                objKsAnswer.ErrInfo = string.Format("不匹配,正则表达式为：{0},文件内容为：{1}", RegexStr, strFileText);
                            }
                        }
                        catch (Exception ex)
                        {
                            objKsAnswer.ErrInfo = ex.Message;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {

                objKsAnswer.ErrInfo = ex.Message;
            }
            return objKsAnswer;
        }
    }
}
