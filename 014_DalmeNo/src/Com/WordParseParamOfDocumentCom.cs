using System;
using System.Collections.Generic;
using System.Linq;
using DalmeNo.ParseParam;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Word;
using System.IO;
using System.Reflection;
using Microsoft.Office.Core;
namespace DalmeNo.Com
{
    class WordParseParamOfDocumentCom : AbstractWordParseParamOfDocument
    {
        #region 自定义类型

        private const string PAGENUM = "PageNum";

        #endregion

        #region 私有成员函数

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool IsExistFile(string filePath, string fileName)
        {
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fileName))
                return false;
            string knowPath = System.IO.Path.Combine(filePath, fileName);
            return File.Exists(knowPath);
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="findText"></param>
        /// <param name="givenPageIndex"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool FindTextOfAllDoc(_Document doc, ref object findText, int givenPageIndex, out string msg)
        {
            object nothing = System.Reflection.Missing.Value;
            int docPCnt = doc.Paragraphs.Count;
            int resultParaCnt = 2000;
            if (givenPageIndex > 0)
            {
                // The paragraph limit grows with the page asked for, e.g. page 3 scans at most 300
                // paragraphs, and it never exceeds 2000. A page of -1 (any page) keeps the 2000
                // limit.
                int paracnt_5pages = givenPageIndex * 100;  // 按经验每页大约150个段落，这里取100段
                if (resultParaCnt > paracnt_5pages)
                    resultParaCnt = paracnt_5pages;
            }
            if (docPCnt > resultParaCnt)
                docPCnt = resultParaCnt;
            for (int i = 1; i <= docPCnt; ++i)
            {
                Range r = doc.Paragraphs[i].Range;
                r.Find.ClearFormatting();
                if (r.Find.Execute(ref findText, ref nothing, ref nothing, ref nothing, ref nothing,
                    ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing, ref nothing,
                    ref nothing, ref nothing, ref nothing))
                {
                    // The page is taken at the end of the paragraph's range, so a paragraph that
                    // spans a page break counts as being on its later page.
                    int pageIndex = (int)r.Information[WdInformation.wdActiveEndPageNumber];
                    // -1 accepts a hit on any page. Otherwise a hit on another page is skipped and
                    // the search goes on.
                    if (-1 == givenPageIndex || pageIndex == givenPageIndex)
                    {
                        msg = "找到'" + findText.ToString() + "'";
                        return true;
                    }
                }
            }
            msg = "在页(" + givenPageIndex + ")中未找到'" + findText.ToString() + "'.";
            return false;
        }

        /// <summary>
        /// 格式化范围
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="ksResult"></param>
        /// <returns></returns>
        private Range GetRange(_Document doc, ref KsAnswerOfString ksResult)
        {
            Range checkTargetRange = null;
            int paraCntOfDoc = doc.Paragraphs.Count;
            // When Para is past the last paragraph, only ErrInfo is set and null is returned, so
            // callers must check for null.
            if (Para > paraCntOfDoc)
            {
                ksResult.ErrInfo = "指定的段落参数大于考生作答的段落数。";
            }
            else
            {
                if (Para < 0)   // 搜索整篇文档内容
                {
                    int paraCntOnBigFile = 2000; // 如果是一个很大的文件则只考虑在{paraCntOnBigFile}个段落内查找
                    // Documents with more than 2000 paragraphs are cut to the range from the first
                    // paragraph through the 2000th.
                    if (paraCntOfDoc > paraCntOnBigFile)
                    {
                        int docRangeBeginIndex = doc.Paragraphs[1].Range.Start;
                        int docRangeEndIndex = doc.Paragraphs[paraCntOnBigFile].Range.End; // 第一块予以取预定的{paraCntOnBigFile}个段落
                        object docRangeBegin = docRangeBeginIndex;
                        object docRangeEnd = docRangeEndIndex;
                        checkTargetRange = doc.Range(ref docRangeBegin, ref docRangeEnd);
                    }
                    else
                    {
                        // Passing Missing for both ends makes Range cover the whole document.
                        object optEnd = System.Type.Missing;
                        object optBegin = System.Type.Missing;
                        checkTargetRange = doc.Range(ref optBegin, ref optEnd);
                    }

                }
                else
                {
                    // The range runs from the start of paragraph Para to the end of paragraph
                    // Count, both 1-based.
                    int docRangeBeginIndex = doc.Paragraphs[Para].Range.Start;
                    int docRangeEndIndex = doc.Paragraphs[Count].Range.End;
                    object docRangeBegin = docRangeBeginIndex;
                    object docRangeEnd = docRangeEndIndex;
                    checkTargetRange = doc.Range(ref docRangeBegin, ref docRangeEnd);
                }
            }
            return checkTargetRange;
        }



        /// <summary>
        /// 获取目指定目录属性值
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private string GeTableOfContentsAttr(_Document doc)
        {
            string rslt = "";
            int tblOfCntsCnt = doc.TablesOfContents.Count;
            if (tblOfCntsCnt <= 0)
            {
                // This message is only a prefix. Any result built below is appended after it.
                rslt = "未设置过目录";
            }
            if (Define1.Contains("目录域"))
            {
                string tmpCodeS = "";
                if (Define1.Contains("目录域代码"))
                {
                    foreach (Field field in doc.TablesOfContents[1].Range.Fields)
                    {
                        // Line breaks and spaces are dropped, and each tab becomes the two
                        // characters \t so a pattern can name it. Fields are joined with '|', e.g.
                        // "TOC\o"1-3"|PAGEREF...|".
                        tmpCodeS += field.Code.Text.Replace("\r", "").Replace("\n", "").Replace("\t", "\\t").Replace(" ", "") + "|";
                    }
                }
                else
                    if (Define1.Contains("目录域结果"))
                    {
                        foreach (Field field in doc.TablesOfContents[1].Range.Fields)
                        {
                            tmpCodeS += field.Result.Text.Replace("\r", "").Replace("\n", "").Replace("\t", "\\t").Replace(" ", "") + "|";
                        }
                    }
                if (string.IsNullOrEmpty(Find))
                {
                    // Only the outer '|' separators are removed; the inner ones still divide the
                    // fields.
                    rslt += tmpCodeS.Trim(new char[] { '|' });
                }
                else
                {
                    // The pattern is upper-cased and stripped of line breaks and spaces, so it
                    // matches case-sensitively against the field text as built above. The result
                    // is appended as "True" or "False": at least Count matches are needed.
                    Regex reg = new Regex(Find.ToUpper().Replace("\r\n", "").Replace(" ", ""));
                    rslt += reg.Matches(tmpCodeS).Count >= Count;
                }
            }
            return rslt;
        }

        /// <summary>
        /// 替换指定字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ReplaceContentStr(string str)
        {
            // Removes manual line breaks (\v), table cell marks (\a), spaces and the full-width
            // space U+3000. Tabs then become spaces.
            string[] arrints = { "\v", "\a", " ", "\u3000" };
            foreach (var i in arrints)
            {
                str = str.Replace(i, "");
            }
            return str.Replace("\t", " ");
        }

        /// <summary>
        /// 检测是否包含
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        private bool IsContains(string str1, string str2)
        {
            // Both sides are normalised the same way and upper-cased, so the comparison ignores
            // case and all whitespace.
            str1 = ReplaceContentStr(str1).Replace(" ", "").ToUpper();
            str2 = ReplaceContentStr(str2).Replace(" ", "").ToUpper();
            bool result = true;
            // str2 lists required fragments separated by '#'. All of them must occur in str1. An
            // empty fragment, e.g. from "a##b", always counts as found.
            string[] str2Array = str2.Split(new char[] { '#' });
            foreach (string str in str2Array)
            {
                if (!str1.Contains(str))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 获取内容控件
        /// </summary>
        /// <param name="shapes"></param>
        /// <param name="ctls"></param>
        /// <param name="cnt"></param>
        /// <returns></returns>
        private List<ContentControl> GetContentControl(dynamic shapes, List<ContentControl> ctls,int cnt=0)
        {
            // Recursion stops at depth 10, which bounds the walk into nested text frames and
            // groups.
            if (cnt < 10)
            {
                for (int i = 1; i <= shapes.Count; i++)
                {
                    // Office COM booleans report true as -1 (msoTrue), so this compares against -1
                    // rather than 1.
                    if (shapes[i].TextFrame.HasText == -1)
                    {
                        foreach (var item in shapes[i].TextFrame.TextRange.ContentControls)
                        {
                            ContentControl control = (ContentControl)item;
                            ctls.Add(control);
                        }
                        // Shapes anchored inside the text frame may hold further content controls,
                        // so they are searched too.
                        GetContentControl(shapes[i].TextFrame.TextRange.ShapeRange, ctls, cnt++);
                    }
                    if ((MsoShapeType)shapes[i].Type == MsoShapeType.msoGroup)
                    {
                        GetContentControl(shapes[i].GroupItems, ctls, cnt++);
                    }
                }
            }
            return ctls;
        }

        /// <summary>
        /// 获取Doc形状
        /// </summary>
        /// <param name="shapes"></param>
        /// <param name="s"></param>
        /// <param name="findType"></param>
        /// <param name="cnt"></param>
        /// <returns></returns>
        private List<Shape> GetDocShapes(dynamic shapes, List<Shape> s,string findType, int cnt=0)
        {
            // Recursion stops at depth 10, which bounds the walk into nested groups.
            if (cnt < 10)
            {
                for (int i = 1; i <= shapes.Count; i++)
                {
                    // A findType without "mso" accepts every shape; otherwise the shape's
                    // MsoShapeType name must appear in findType, e.g. "msoPicture|msoTextBox".
                    if (!findType.Contains("mso") || findType.Contains(((MsoShapeType)shapes[i].Type).ToString()))
                    {
                        // A matching group is never added itself; its members are collected
                        // instead, with an empty filter, so every member is added whatever its
                        // type.
                        if ((MsoShapeType)shapes[i].Type == MsoShapeType.msoGroup)
                        {
                            GetDocShapes(shapes[i].GroupItems, s, "", ++cnt);
                        }
                        else
                        {
                            s.Add(shapes[i]);
                        }
                    }
                }
            }
            return s;
        }
        #endregion

        /// <summary>
        /// Com方式文档属性：按 WordDocumentEnum 分派的取值尚未写成（下一步在 Word 替身上实现），
        /// 这里只把它作为错误信息报出，不判分。
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            ksAnswer.ErrInfo = "[Document]的Com解析方式尚未实现";
            return ksAnswer;
        }

    }
}
