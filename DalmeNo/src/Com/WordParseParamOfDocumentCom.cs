/*
 * Reads properties of a Word document through Office COM automation and returns them as grading
 * answers. GetKsAnswer is the only public entry point. It casts the supplied object to _Document,
 * parses OpvbKey.PropKey into a WordDocumentEnum and dispatches through one switch, where each
 * case fills the answer text, a description or ErrInfo on a KsAnswerOfString. The cases read
 * members such as Find, Find_Result, Count, Para, PageIndex, SectionsNum and Define1, which this
 * class reads but never sets. Private helpers do the shared work: searching paragraphs, building
 * ranges, walking shapes recursively, normalising text, and mapping Word enum values to the names
 * OpenXML uses. An exception thrown inside the switch becomes a generic ErrInfo, and anything
 * written before the failure is kept.
 */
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
    /// <summary>
    /// The COM variant of the document-property grader. Yes/no checks answer "true" or "false" in
    /// lower case, and value reads answer the value's ToString text. Several cases give the same
    /// answers as an OpenXML reading of the same file.
    /// </summary>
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
            // An empty folder or file name returns false without touching the file system.
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fileName))
                return false;
            // Path.Combine returns fileName on its own when it is rooted, so an absolute name in
            // Find is checked as given and filePath is ignored.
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
            // Missing.Value fills every optional argument of Find.Execute, so Word applies its own
            // defaults to all settings except the text.
            object nothing = System.Reflection.Missing.Value;
            // The paragraph count is capped below, so long documents are only scanned in part.
            int docPCnt = doc.Paragraphs.Count;
            // The upper bound on paragraphs scanned, whichever page is asked for.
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
            // Example: a document with 5000 paragraphs searched on page 3 scans paragraphs 1 to
            // 300, while a 120-paragraph document is scanned in full.
            if (docPCnt > resultParaCnt)
                docPCnt = resultParaCnt;
            // Word collections are 1-based, so the loop runs from 1 through docPCnt inclusive.
            for (int i = 1; i <= docPCnt; ++i)
            {
                // Each paragraph gets its own Range, so a match can never run across two
                // paragraphs.
                Range r = doc.Paragraphs[i].Range;
                // ClearFormatting drops any format criteria left on the Find object, so only the
                // text decides a match.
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
                        // The first qualifying hit ends the search, so later paragraphs are never
                        // examined.
                        msg = "找到'" + findText.ToString() + "'";
                        return true;
                    }
                }
            }
            // The message repeats the requested page, so a search over any page reports "(-1)".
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
            // Stays null on every error path. Callers read ErrInfo in that case.
            Range checkTargetRange = null;
            // Both branches below check Para and Count against this count before they index into
            // Paragraphs.
            int paraCntOfDoc = doc.Paragraphs.Count;
            // When Para is past the last paragraph, only ErrInfo is set and null is returned, so
            // callers must check for null.
            if (Para > paraCntOfDoc)
            {
                // No answer text is set here, so the answer carries only this error.
                ksResult.ErrInfo = "指定的段落参数大于考生作答的段落数。";
            }
            else
            {
                if (Para < 0)   // 搜索整篇文档内容
                {
                    // The cap applies only to whole-document searches. An explicit paragraph range
                    // is not limited.
                    int paraCntOnBigFile = 2000; // 如果是一个很大的文件则只考虑在{paraCntOnBigFile}个段落内查找
                    // Documents with more than 2000 paragraphs are cut to the range from the first
                    // paragraph through the 2000th.
                    if (paraCntOfDoc > paraCntOnBigFile)
                    {
                        // Start and End are character positions in the main story. Together they
                        // span paragraphs 1 through 2000 inclusive.
                        int docRangeBeginIndex = doc.Paragraphs[1].Range.Start;
                        int docRangeEndIndex = doc.Paragraphs[paraCntOnBigFile].Range.End; // 第一块予以取预定的{paraCntOnBigFile}个段落
                        // Document.Range takes its ends as ref object, so the integer positions
                        // are boxed first.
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
                    if (Count < 1 || Count > paraCntOfDoc)
                    {
                        // Example: Count 0, or Count 12 in a 10-paragraph document, stops here
                        // with a null range.
                        ksResult.ErrInfo = "指定的段落数参数无效。";
                        return checkTargetRange;
                    }
                    // Example: Para 3 and Count 7 give one range covering paragraphs 3 to 7.
                    int docRangeBeginIndex = doc.Paragraphs[Para].Range.Start;
                    int docRangeEndIndex = doc.Paragraphs[Count].Range.End;
                    object docRangeBegin = docRangeBeginIndex;
                    object docRangeEnd = docRangeEndIndex;
                    checkTargetRange = doc.Range(ref docRangeBegin, ref docRangeEnd);
                }
            }
            // Returns the document cut, the whole document, a paragraph span, or null together
            // with an ErrInfo message.
            return checkTargetRange;
        }



        /// <summary>
        /// 获取目指定目录属性值
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private string GeTableOfContentsAttr(_Document doc)
        {
            // Starts empty, so a document with a table of contents but no "目录域" in Define1 answers
            // an empty string.
            string rslt = "";
            // Only TablesOfContents[1] is examined below, even when the document holds several.
            int tblOfCntsCnt = doc.TablesOfContents.Count;
            if (tblOfCntsCnt <= 0)
            {
                // This message is only a prefix. Any result built below is appended after it.
                rslt = "未设置过目录";
            }
            // Define1 selects the mode. "目录域代码" also contains "目录域", so the code test is made
            // first. Any other text containing "目录域" leaves tmpCodeS empty.
            if (tblOfCntsCnt > 0 && Define1.Contains("目录域"))
            {
                string tmpCodeS = "";
                if (Define1.Contains("目录域代码"))
                {
                    // Every field inside the first table of contents is visited, usually the TOC
                    // field itself and the PAGEREF and HYPERLINK fields of its entries.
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
                            // Same normalisation as the code branch, but applied to the text each
                            // field displays, such as entry titles and page numbers.
                            tmpCodeS += field.Result.Text.Replace("\r", "").Replace("\n", "").Replace("\t", "\\t").Replace(" ", "") + "|";
                        }
                    }
                // With no pattern, the joined field text itself is the answer.
                if (string.IsNullOrEmpty(Find))
                {
                    // Only the outer '|' separators are removed; the inner ones still divide the
                    // fields.
                    rslt += tmpCodeS.Trim(new char[] { '|' });
                }
                else
                {
                    // The pattern is stripped of line breaks and spaces, and it matches
                    // case-insensitively against the field text as built above. The result
                    // is appended as "True" or "False": at least Count matches are needed.
                    Regex reg = new Regex(Find.Replace("\r\n", "").Replace(" ", ""), RegexOptions.IgnoreCase);
                    // Example: with Count 2, the pattern "PAGEREF" succeeds only when at least two
                    // fields contain it. Count 0 or less always gives True.
                    rslt += reg.Matches(tmpCodeS).Count >= Count;
                }
            }
            // A document with no table of contents answers the bare "未设置过目录" prefix.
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
            // Each marker is removed in turn, across the whole string.
            foreach (var i in arrints)
            {
                str = str.Replace(i, "");
            }
            // Example: "A\tB C\a" becomes "A\tBC" after removal and then "A BC".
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
            // The '#' separators pass through ReplaceContentStr unchanged, so the fragments
            // survive normalisation.
            str2 = ReplaceContentStr(str2).Replace(" ", "").ToUpper();
            // Starts true, so an empty fragment list cannot fail.
            bool result = true;
            // str2 lists required fragments separated by '#'. All of them must occur in str1. An
            // empty fragment, e.g. from "a##b", always counts as found.
            string[] str2Array = str2.Split(new char[] { '#' });
            // Example: str1 "Hello World" and str2 "hello#wor" give "HELLOWORLD", which holds both
            // "HELLO" and "WOR", so the result is true.
            foreach (string str in str2Array)
            {
                if (!str1.Contains(str))
                {
                    // The first missing fragment decides the result, and the rest are not checked.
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
                // The dynamic shapes collection is 1-based. It may be a document's Shapes, a
                // ShapeRange or a group's GroupItems.
                for (int i = 1; i <= shapes.Count; i++)
                {
                    // Office COM booleans report true as -1 (msoTrue), so this compares against -1
                    // rather than 1.
                    if (shapes[i].TextFrame.HasText == -1)
                    {
                        // Every content control in the frame's text is added. Controls elsewhere
                        // in the body are gathered by the caller.
                        foreach (var item in shapes[i].TextFrame.TextRange.ContentControls)
                        {
                            // The explicit cast turns the dynamic COM item into a typed
                            // ContentControl for the list.
                            ContentControl control = (ContentControl)item;
                            ctls.Add(control);
                        }
                        // Shapes anchored inside the text frame may hold further content controls,
                        // so they are searched too.
                        GetContentControl(shapes[i].TextFrame.TextRange.ShapeRange, ctls, cnt++);
                    }
                    // Groups have no text of their own that is searched here, so their members are
                    // walked through GroupItems.
                    if ((MsoShapeType)shapes[i].Type == MsoShapeType.msoGroup)
                    {
                        GetContentControl(shapes[i].GroupItems, ctls, cnt++);
                    }
                }
            }
            // Returns the same list it was given, filled in place, so recursive calls need not
            // merge results.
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
                // Shapes are walked 1-based in collection order, so the list keeps document order
                // within each level.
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
                            // The pre-increment hands the nested call a depth one higher than
                            // before it.
                            GetDocShapes(shapes[i].GroupItems, s, "", ++cnt);
                        }
                        else
                        {
                            // Only non-group shapes that pass the filter are added, and they are
                            // converted from dynamic to Shape at run time.
                            s.Add(shapes[i]);
                        }
                    }
                }
            }
            // Example: with "msoPicture" as the filter, a group is skipped entirely because
            // "msoGroup" is absent from the filter, and so are any pictures inside it.
            return s;
        }
        #endregion

        /// <summary>
        /// Com方式文档属性：按 WordDocumentEnum 分派取值。判断类属性答 "true"/"false"，
        /// 取值类属性答所取的文本；Com方式不能取值的属性报错误信息。
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A fresh answer each call, so no result leaks between calls.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            // The as-cast gives null for any other object type, and that case is reported rather
            // than thrown.
            _Document doc = obj as _Document;
            if (doc == null)
            {
                ksAnswer.ErrInfo = "[WordParseParamOfDocumentCom]不是要求的MSWord._Document类型";
                return ksAnswer;
            }
            // Enum.Parse ignores case here, so "pagefind" selects PageFind. Unknown or null keys
            // throw and are turned into NotSupport.
            WordDocumentEnum propKey = WordDocumentEnum.NotSupport;
            try
            {
                propKey = (WordDocumentEnum)Enum.Parse(typeof(WordDocumentEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propKey = WordDocumentEnum.NotSupport;
            }
            if (propKey == WordDocumentEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            // A COM failure in any case below, such as a section index out of range, ends in the
            // catch with a generic ErrInfo.
            try
            {
                // Null Find and Find_Result become empty, so the string calls below cannot throw.
                // An empty Find matches through Contains wherever it is used that way.
                string find = Find ?? string.Empty;
                string findResult = Find_Result ?? string.Empty;
                // A SectionsNum of zero or less falls back to the first section.
                int sectionNum = SectionsNum > 0 ? SectionsNum : 1;
                // Supplies the optional argument of ComputeStatistics further down.
                object missing = System.Reflection.Missing.Value;
                switch (propKey)
                {
                    case WordDocumentEnum.PageFind:
                        {
                            object findText = find;
                            string msg;
                            // bool.ToString gives "True" or "False", and ToLower makes it match
                            // the other yes/no answers.
                            ksAnswer.KsAnswerTxt = FindTextOfAllDoc(doc, ref findText, PageIndex, out msg).ToString().ToLower();
                            ksAnswer.KsAnswerDescription = msg;
                        }
                        break;
                    case WordDocumentEnum.Find:
                        {
                            // A null range means GetRange has already set ErrInfo, and the answer
                            // text stays unset.
                            Range range = GetRange(doc, ref ksAnswer);
                            if (range != null)
                            {
                                ksAnswer.KsAnswerTxt = IsContains(range.Text ?? string.Empty, find).ToString().ToLower();
                            }
                        }
                        break;
                    case WordDocumentEnum.MailMergeFile:
                        // MailMergeSource answers an empty string for documents that are not merge
                        // main documents.
                        ksAnswer.KsAnswerTxt = MailMergeSource(doc.MailMerge);
                        break;
                    case WordDocumentEnum.FindFiles:
                        // The file named in Find must lie beside the graded document.
                        ksAnswer.KsAnswerTxt = IsExistFile(Path.GetDirectoryName(scoringResourcePath.Replace('\\', Path.DirectorySeparatorChar)), find).ToString().ToLower();
                        break;
                    case WordDocumentEnum.InSertMERGEFIELD:
                        // Only merge fields count. Their code must contain Find in any letter
                        // case, so "MERGEFIELD 姓名" matches Find "姓名".
                        ksAnswer.KsAnswerTxt = doc.Fields.Cast<Field>().Any(f => f.Type == WdFieldType.wdFieldMergeField
                            && f.Code.Text.ToUpper().Contains(find.ToUpper())).ToString().ToLower();
                        break;
                    case WordDocumentEnum.InSertExcel:
                        // Only inline shapes are examined, so an Excel object placed as a floating
                        // shape does not count. A ProgID such as "Excel.Sheet.12" matches.
                        ksAnswer.KsAnswerTxt = doc.InlineShapes.Cast<InlineShape>().Any(s => s.OLEFormat != null && (s.OLEFormat.ProgID ?? "").Contains("Excel"))
                            .ToString().ToLower();
                        break;
                    case WordDocumentEnum.GetAllFieldCode:
                        // Field codes are run together with no separator, in the order of the
                        // Fields collection.
                        ksAnswer.KsAnswerTxt = string.Concat(doc.Fields.Cast<Field>().Select(f => f.Code.Text));
                        break;
                    case WordDocumentEnum.FindFieldCodeCount:
                        {
                            // Spaces and case are ignored on both sides, as in the OpenXML reading.
                            string codes = string.Concat(doc.Fields.Cast<Field>().Select(f => f.Code.Text)).Replace(" ", "").ToUpper();
                            string code = find.Replace(" ", "").ToUpper();
                            // Splitting on the code counts its non-overlapping occurrences.
                            // Example: "PAGENUMPAGES" split on "PAGE" gives three parts, so the
                            // count is 2.
                            int count = codes.Split(new string[] { code }, StringSplitOptions.None).Length - 1;
                            ksAnswer.KsAnswerTxt = count.ToString();
                            ksAnswer.KsAnswerDescription = string.Format("有{0}个域包含域代码'{1}'", count, find);
                        }
                        break;
                    case WordDocumentEnum.ParaTitleFind:
                    case WordDocumentEnum.ParaTitleOnlyFind:
                        ksAnswer.KsAnswerTxt = "false";
                        foreach (Paragraph para in doc.Paragraphs)
                        {
                            // Paragraph marks, the ReplaceContentStr markers and every space are
                            // removed before the comparison.
                            string title = ReplaceContentStr((para.Range.Text ?? string.Empty).Replace("\r", "").Replace("\n", "")).Replace(" ", "");
                            // ParaTitleFind needs the whole paragraph to equal Find, ignoring case
                            // and spaces. ParaTitleOnlyFind keeps case and Find's own spaces, so
                            // Find "第 一章" never matches a title whose spaces have been stripped.
                            if (propKey == WordDocumentEnum.ParaTitleFind ? title.Equals(find.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) : title.Contains(find))
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                break;
                            }
                        }
                        break;
                    case WordDocumentEnum.ParaTitleNotFont:
                        {
                            // True when the paragraph holding Find uses an East Asian font that no
                            // other paragraph uses.
                            List<Paragraph> paras = doc.Paragraphs.Cast<Paragraph>().ToList();
                            // The first paragraph containing Find, ignoring case, is taken as the
                            // title.
                            Paragraph title = paras.FirstOrDefault(p => (p.Range.Text ?? string.Empty).ToLower().Contains(find.ToLower()));
                            // The Paragraph objects all come from one list, so p != title excludes
                            // exactly the title. When no title is found the answer is false.
                            ksAnswer.KsAnswerTxt = (title != null && !paras.Any(p => p != title && p.Range.Font.NameFarEast == title.Range.Font.NameFarEast))
                                .ToString().ToLower();
                        }
                        break;
                    case WordDocumentEnum.FindTableOfContents:
                        // This only checks that a table of contents exists. Its settings are not
                        // examined.
                        ksAnswer.KsAnswerTxt = (doc.TablesOfContents.Count > 0).ToString().ToLower();
                        break;
                    case WordDocumentEnum.FindTableOfContentsSectionNumber:
                    case WordDocumentEnum.FindTableOfContentsPageNumber:
                    case WordDocumentEnum.FindTableOfContentParagraphCount:
                        // The three cases share this guard. The break leaves the switch with only
                        // ErrInfo set.
                        if (doc.TablesOfContents.Count == 0)
                        {
                            ksAnswer.ErrInfo = "未设置过目录";
                            break;
                        }
                        if (propKey == WordDocumentEnum.FindTableOfContentParagraphCount)
                        {
                            // Counts the paragraphs inside the first table of contents, in effect
                            // its line count including any heading line.
                            ksAnswer.KsAnswerTxt = doc.TablesOfContents[1].Range.Paragraphs.Count.ToString();
                        }
                        else
                        {
                            // The page or section is taken at the end of the first table of
                            // contents, so a TOC spanning pages 2 to 3 reports 3.
                            ksAnswer.KsAnswerTxt = doc.TablesOfContents[1].Range.get_Information(propKey == WordDocumentEnum.FindTableOfContentsPageNumber
                                ? WdInformation.wdActiveEndPageNumber : WdInformation.wdActiveEndSectionNumber).ToString();
                        }
                        break;
                    case WordDocumentEnum.FindTableOfContentAttr:
                        // GeTableOfContentsAttr chooses its mode from Define1 and Find, and it
                        // reads Count as its match threshold.
                        ksAnswer.KsAnswerTxt = GeTableOfContentsAttr(doc);
                        break;
                    case WordDocumentEnum.FindColumns:
                        // An out-of-range section number throws, which the outer catch reports as
                        // 无效属性信息.
                        ksAnswer.KsAnswerTxt = doc.Sections[sectionNum].PageSetup.TextColumns.Count.ToString();
                        break;
                    case WordDocumentEnum.FindColumnsSpacing:
                        // Spacing arrives in points and PToCm converts it. Rounding to two
                        // decimals turns 1.234 into 1.23.
                        ksAnswer.KsAnswerTxt = Math.Round(DalmeNo.Utils.ScoringConst.PToCm(doc.Sections[sectionNum].PageSetup.TextColumns.Spacing), 2).ToString();
                        ksAnswer.KsAnswerDescription = " (单位:厘米) ";
                        break;
                    case WordDocumentEnum.FindColumnWidth:
                        // Width is read and converted the same way as the spacing above.
                        ksAnswer.KsAnswerTxt = Math.Round(DalmeNo.Utils.ScoringConst.PToCm(doc.Sections[sectionNum].PageSetup.TextColumns.Width), 2).ToString();
                        ksAnswer.KsAnswerDescription = " (单位:厘米) ";
                        break;
                    case WordDocumentEnum.CoverFindAllAndNot:
                        {
                            // The cover is the text of the first page.
                            string cover = string.Concat(doc.Paragraphs.Cast<Paragraph>()
                                .Where(p => Convert.ToInt32(p.Range.get_Information(WdInformation.wdActiveEndPageNumber)) <= 1)
                                .Select(p => p.Range.Text));
                            // IsContains allows several '#'-separated fragments, all of which must
                            // appear in the first-page text.
                            ksAnswer.KsAnswerTxt = IsContains(cover, find).ToString().ToLower();
                        }
                        break;
                    case WordDocumentEnum.FindStyleName:
                        // Find_Result names the style, Find the text a paragraph of that style holds.
                        ksAnswer.KsAnswerTxt = doc.Paragraphs.Cast<Paragraph>().Any(p => StyleName(p.Style) == findResult
                            && (p.Range.Text ?? string.Empty).Contains(find)).ToString().ToLower();
                        break;
                    case WordDocumentEnum.IsStyleExist:
                        // NameLocal is the name in the user interface language. Spaces are ignored
                        // on both sides, but case is not.
                        ksAnswer.KsAnswerTxt = doc.Styles.Cast<Style>().Any(s => s.NameLocal.Replace(" ", "") == find.Replace(" ", "")).ToString().ToLower();
                        break;
                    case WordDocumentEnum.ExistStyleFont:
                    case WordDocumentEnum.ExistStylePoints:
                    case WordDocumentEnum.ExistStyleAlignment:
                    case WordDocumentEnum.ExistStyleCharacterFirstIndent:
                        {
                            // The first style whose name matches is used for all four reads.
                            Style style = doc.Styles.Cast<Style>().FirstOrDefault(s => s.NameLocal.Replace(" ", "") == find.Replace(" ", ""));
                            if (style == null)
                            {
                                ksAnswer.ErrInfo = string.Format("样式'{0}'不存在", find);
                            }
                            else if (propKey == WordDocumentEnum.ExistStyleFont)
                            {
                                // The East Asian font name is returned, not the Latin one.
                                ksAnswer.KsAnswerTxt = style.Font.NameFarEast;
                            }
                            else if (propKey == WordDocumentEnum.ExistStylePoints)
                            {
                                // Size is in points, written with float formatting, e.g. "10.5".
                                ksAnswer.KsAnswerTxt = style.Font.Size.ToString();
                            }
                            else if (propKey == WordDocumentEnum.ExistStyleAlignment)
                            {
                                // The WdParagraphAlignment name is returned, e.g.
                                // "wdAlignParagraphCenter".
                                ksAnswer.KsAnswerTxt = style.ParagraphFormat.Alignment.ToString();
                            }
                            else
                            {
                                // First-line indent measured in character units, e.g. "2" for a
                                // two-character indent.
                                ksAnswer.KsAnswerTxt = style.ParagraphFormat.CharacterUnitFirstLineIndent.ToString();
                            }
                        }
                        break;
                    case WordDocumentEnum.FindHyperlinkAddress:
                        // Find is the text shown, Find_Result a part of the address; case is ignored.
                        ksAnswer.KsAnswerTxt = doc.Hyperlinks.Cast<Hyperlink>().Any(h => (h.Address ?? string.Empty).ToLower().Contains(findResult.ToLower())
                            && (h.TextToDisplay ?? string.Empty).ToLower().Contains(find.ToLower())).ToString().ToLower();
                        break;
                    case WordDocumentEnum.FindFootnoteReference:
                        {
                            // A footnote holding Find_Result whose mark stands right after Find.
                            bool found = false;
                            // Footnotes whose text lacks Find_Result are skipped before the
                            // costlier range read.
                            foreach (Footnote note in doc.Footnotes)
                            {
                                if (!(note.Range.Text ?? string.Empty).ToLower().Contains(findResult.ToLower()))
                                {
                                    continue;
                                }
                                // Takes the Find.Length characters just before the reference mark.
                                // Example: Find "清华" with the mark at 100 reads positions 98 to
                                // 100. Math.Max keeps the start from going below 0.
                                object start = Math.Max(0, note.Reference.Start - find.Length);
                                object end = note.Reference.Start;
                                if ((doc.Range(ref start, ref end).Text ?? string.Empty) == find)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            ksAnswer.KsAnswerTxt = found.ToString().ToLower();
                        }
                        break;
                    case WordDocumentEnum.FootnoteNumberStyle:
                        // Reports the WdNoteNumberStyle name of the document's footnote numbering.
                        ksAnswer.KsAnswerTxt = doc.Footnotes.NumberStyle.ToString();
                        break;
                    case WordDocumentEnum.EndNoteSectionNumber:
                        // Count picks the endnote, with at least 1. Count 0 or 1 reads endnote 1,
                        // and Count 3 needs three endnotes.
                        if (doc.Endnotes.Count < Math.Max(1, Count))
                        {
                            ksAnswer.ErrInfo = "文档内未设置过尾注";
                            break;
                        }
                        // The section is taken at the end of the endnote's reference mark in the
                        // body.
                        ksAnswer.KsAnswerTxt = doc.Endnotes[Math.Max(1, Count)].Reference.get_Information(WdInformation.wdActiveEndSectionNumber).ToString();
                        break;
                    case WordDocumentEnum.GetAllHeaderFieldCode:
                    case WordDocumentEnum.GetAllHeaderInnerText:
                    case WordDocumentEnum.GetAllFooterFieldCode:
                    case WordDocumentEnum.GetAllFooterInnerText:
                        {
                            // The two flags split the four keys into header or footer and field
                            // code or visible text.
                            bool header = propKey == WordDocumentEnum.GetAllHeaderFieldCode || propKey == WordDocumentEnum.GetAllHeaderInnerText;
                            bool code = propKey == WordDocumentEnum.GetAllHeaderFieldCode || propKey == WordDocumentEnum.GetAllFooterFieldCode;
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            foreach (Section section in doc.Sections)
                            {
                                // Each section contributes its primary, first-page and even-page
                                // parts, in that order.
                                foreach (WdHeaderFooterIndex index in new[] { WdHeaderFooterIndex.wdHeaderFooterPrimary, WdHeaderFooterIndex.wdHeaderFooterFirstPage, WdHeaderFooterIndex.wdHeaderFooterEvenPages })
                                {
                                    HeaderFooter hf = header ? section.Headers[index] : section.Footers[index];
                                    if (code)
                                    {
                                        foreach (Field field in hf.Range.Fields)
                                        {
                                            // Field codes are run together with no separator
                                            // between them.
                                            sb.Append(field.Code.Text);
                                        }
                                    }
                                    else
                                    {
                                        // Paragraph marks are removed, so the lines of one header
                                        // run together.
                                        sb.Append((hf.Range.Text ?? string.Empty).Replace("\r", ""));
                                    }
                                }
                            }
                            ksAnswer.KsAnswerTxt = sb.ToString();
                        }
                        break;
                    case WordDocumentEnum.GetHeaderFirstJustification:
                        {
                            // Only the primary header of the chosen section is examined.
                            HeaderFooter hf = doc.Sections[sectionNum].Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary];
                            if (hf.Range.Paragraphs.Count == 0)
                            {
                                ksAnswer.ErrInfo = "未找到GetHeaderFirstJustification";
                                break;
                            }
                            // Returns the WdParagraphAlignment name of the header's first
                            // paragraph.
                            ksAnswer.KsAnswerTxt = hf.Range.Paragraphs[1].Alignment.ToString();
                        }
                        break;
                    case WordDocumentEnum.SectionsCount:
                        ksAnswer.KsAnswerTxt = doc.Sections.Count.ToString();
                        break;
                    case WordDocumentEnum.TotalPages:
                        // The ref missing argument leaves IncludeFootnotesAndEndnotes at Word's
                        // default.
                        ksAnswer.KsAnswerTxt = doc.ComputeStatistics(WdStatistic.wdStatisticPages, ref missing).ToString();
                        break;
                    case WordDocumentEnum.ProtectionType:
                        // Answers the WdProtectionType name, e.g. "wdNoProtection".
                        ksAnswer.KsAnswerTxt = doc.ProtectionType.ToString();
                        break;
                    case WordDocumentEnum.ProtectedForForms:
                        ksAnswer.KsAnswerTxt = (doc.ProtectionType == WdProtectionType.wdAllowOnlyFormFields).ToString().ToLower();
                        break;
                    case WordDocumentEnum.HorizontalLineCount:
                        // Both plain and picture horizontal lines count. Floating shapes are not
                        // counted.
                        ksAnswer.KsAnswerTxt = doc.InlineShapes.Cast<InlineShape>().Count(s => s.Type == WdInlineShapeType.wdInlineShapeHorizontalLine
                            || s.Type == WdInlineShapeType.wdInlineShapePictureHorizontalLine).ToString();
                        break;
                    case WordDocumentEnum.IsDocContainShapeOfMsoLine:
                        // The "msoLine" filter makes GetDocShapes collect only lines, including
                        // lines inside groups of other types only when the group itself passes the
                        // filter.
                        ksAnswer.KsAnswerTxt = GetDocShapes(doc.Shapes, new List<Shape>(), MsoShapeType.msoLine.ToString()).Count > 0 ? "true" : "false";
                        break;
                    case WordDocumentEnum.DocShapes:
                        // Find is used as the type filter, so an empty Find counts every non-group
                        // shape plus the members of every group.
                        ksAnswer.KsAnswerTxt = GetDocShapes(doc.Shapes, new List<Shape>(), find).Count.ToString();
                        break;
                    case WordDocumentEnum.DocContentControls:
                        {
                            // Body content controls come first, and GetContentControl then appends
                            // those inside shapes to the same list.
                            List<ContentControl> controls = doc.Content.ContentControls.Cast<ContentControl>().ToList();
                            GetContentControl(doc.Shapes, controls);
                            // Each control is written as Title:text, joined with "|", e.g.
                            // "姓名:张三|学号:01".
                            ksAnswer.KsAnswerTxt = string.Join("|", controls.Select(c => c.Title + ":" + (c.Range.Text ?? string.Empty)));
                        }
                        break;
                    case WordDocumentEnum.FindSectionType:
                        {
                            // Find names the section break as OpenXML does ("nextPage",
                            // "continuous"...): the start of the section holding the first table or
                            // of the one before it.
                            if (doc.Tables.Count == 0)
                            {
                                ksAnswer.KsAnswerDescription = "未设置过图表";
                                return ksAnswer;
                            }
                            // The section of the first table is taken at the table's end.
                            int tableSection = Convert.ToInt32(doc.Tables[1].Range.get_Information(WdInformation.wdActiveEndSectionNumber));
                            bool found = false;
                            // Example: a table in section 3 checks sections 3 and 2, and a table
                            // in section 1 checks only section 1. After a match, the short-circuit
                            // in || skips further name lookups.
                            for (int i = tableSection; i >= Math.Max(1, tableSection - 1) && i <= doc.Sections.Count; i--)
                            {
                                found = found || SectionStartName(doc.Sections[i].PageSetup.SectionStart) == find;
                            }
                            ksAnswer.KsAnswerTxt = found.ToString().ToLower();
                        }
                        break;
                    case WordDocumentEnum.FindTableOfContentsColumns:
                        if (doc.TablesOfContents.Count == 0)
                        {
                            ksAnswer.ErrInfo = "未设置过目录";
                            break;
                        }
                        // Reports the column count of the section in which the first table of
                        // contents ends.
                        ksAnswer.KsAnswerTxt = doc.Sections[Convert.ToInt32(doc.TablesOfContents[1].Range.get_Information(WdInformation.wdActiveEndSectionNumber))]
                            .PageSetup.TextColumns.Count.ToString();
                        break;
                    case WordDocumentEnum.GetOfficeMath:
                        {
                            // Equations are numbered from 1; Find keeps those whose three-digit
                            // number it holds ("001,003"), a blank Find keeps all.
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            // OMaths is 1-based, and its order follows the equations' positions in
                            // the document.
                            for (int i = 1; i <= doc.OMaths.Count; i++)
                            {
                                // Example: Find "001,003" keeps equations 1 and 3. "012" would
                                // keep equation 12 only.
                                if (string.IsNullOrWhiteSpace(find) || find.Contains(i.ToString().PadLeft(3, '0')))
                                {
                                    // Equation texts are run together with no separator.
                                    sb.Append(doc.OMaths[i].Range.Text);
                                }
                            }
                            ksAnswer.KsAnswerTxt = sb.ToString();
                        }
                        break;
                    case WordDocumentEnum.PageNumberAtMarginPosition:
                        {
                            // Word gives every header and footer shape through any one of them;
                            // those anchored in a header (even 0, primary 1, first page 4) and
                            // aligned rather than placed by offset give "relativeFrom_align" as in
                            // OpenXML, e.g. "margin_right".
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            if (doc.Sections.Count > 0)
                            {
                                // Only the shapes reached through section 1's primary header are
                                // enumerated.
                                foreach (Shape shape in doc.Sections[1].Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Shapes)
                                {
                                    // wdHeaderFooterType gives the story kind of the shape's
                                    // anchor. Other values mean the shape is not in a header.
                                    int story = Convert.ToInt32(shape.Anchor.get_Information(WdInformation.wdHeaderFooterType));
                                    // Left holds a special WdShapePosition value when the shape is
                                    // aligned rather than offset. Offset shapes give null and are
                                    // skipped.
                                    string align = ShapeAlignName(shape.Left);
                                    if ((story == 0 || story == 1 || story == 4) && align != null)
                                    {
                                        // Every qualifying shape is appended without a separator,
                                        // e.g. "margin_rightpage_center".
                                        sb.Append(RelativeFromName(shape.RelativeHorizontalPosition) + "_" + align);
                                    }
                                }
                            }
                            ksAnswer.KsAnswerTxt = sb.ToString();
                        }
                        break;
                    case WordDocumentEnum.PackageProperties:
                        // The three built-in properties are looked up by their English names. A
                        // missing one gives an empty value after its label.
                        ksAnswer.KsAnswerTxt = "作者：" + DocPropertyValue(doc.BuiltInDocumentProperties, "Author")
                            + "|标题：" + DocPropertyValue(doc.BuiltInDocumentProperties, "Title")
                            + "|主题：" + DocPropertyValue(doc.BuiltInDocumentProperties, "Subject");
                        break;
                    case WordDocumentEnum.CustomDocumentProperties:
                    case WordDocumentEnum.BuiltInDocumentProperties:
                        {
                            // "Name:x|Value:y|Type:t" per property, run together, as the Excel
                            // grader's custom properties; built-in ones only the one Find names when
                            // given, and those Word has no value for are left out.
                            dynamic props = propKey == WordDocumentEnum.CustomDocumentProperties ? doc.CustomDocumentProperties : doc.BuiltInDocumentProperties;
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            // Properties are numbered from 1 in collection order.
                            for (int i = 1; i <= props.Count; i++)
                            {
                                dynamic prop = props[i];
                                string name = prop.Name;
                                // The name must match exactly, including case.
                                if (propKey == WordDocumentEnum.BuiltInDocumentProperties && find.Length > 0 && name != find)
                                {
                                    continue;
                                }
                                try
                                {
                                    // Type is written as its numeric value, e.g.
                                    // "Name:Author|Value:Tom|Type:4". Each entry has no separator
                                    // after it.
                                    sb.Append(string.Format("Name:{0}|Value:{1}|Type:{2}", name, (object)prop.Value, Convert.ToInt32(prop.Type)));
                                }
                                catch (Exception)
                                {
                                }
                            }
                            ksAnswer.KsAnswerTxt = sb.ToString();
                        }
                        break;
                    case WordDocumentEnum.SdtBlockAbstract:
                    case WordDocumentEnum.SdtBlockText:
                    case WordDocumentEnum.SdtAliasLst:
                        {
                            // The first content control is taken as the cover page; a content
                            // control's Title is its OpenXML alias.
                            ContentControls controls = doc.Content.ContentControls;
                            if (controls.Count == 0)
                            {
                                // The missing cover is written as answer text, not as ErrInfo.
                                ksAnswer.KsAnswerTxt = "未设置封面";
                                break;
                            }
                            if (propKey == WordDocumentEnum.SdtAliasLst)
                            {
                                // Every title is followed by "|", so two controls give "A|B|".
                                ksAnswer.KsAnswerTxt = string.Concat(controls.Cast<ContentControl>().Select(c => c.Title + "|"));
                                break;
                            }
                            // Only tables inside the first content control are read.
                            foreach (Table table in controls[1].Range.Tables)
                            {
                                foreach (Cell cell in table.Range.Cells)
                                {
                                    // Once the abstract is set, each later cell loop breaks at
                                    // once, so the first 摘要 cell wins.
                                    if (propKey == WordDocumentEnum.SdtBlockAbstract && ksAnswer.KsAnswerTxt != null)
                                    {
                                        break;
                                    }
                                    // End-of-cell marks and paragraph marks are removed before the
                                    // text is used.
                                    string text = (cell.Range.Text ?? string.Empty).Replace("\r", "").Replace("\a", "");
                                    if (propKey == WordDocumentEnum.SdtBlockText)
                                    {
                                        if (text.Length > 0)
                                        {
                                            // Non-empty cells are appended each with a trailing
                                            // "|", in table and cell order.
                                            ksAnswer.KsAnswerTxt = ksAnswer.KsAnswerTxt + text + "|";
                                        }
                                    }
                                    else if (cell.Range.ContentControls.Count > 0 && cell.Range.ContentControls[1].Title == "摘要")
                                    {
                                        // A cell counts as the abstract when its first content
                                        // control is titled 摘要.
                                        ksAnswer.KsAnswerTxt = "摘要：" + text;
                                    }
                                }
                            }
                        }
                        break;
                    case WordDocumentEnum.FindTableOfFiguresFormat:
                        if (doc.TablesOfFigures.Count == 0)
                        {
                            ksAnswer.ErrInfo = "未设置过图表目录";
                            break;
                        }
                        // Reports the WdTofFormat name of the tables of figures.
                        ksAnswer.KsAnswerTxt = doc.TablesOfFigures.Format.ToString();
                        break;
                    case WordDocumentEnum.ExecuteUnprotect:
                        {
                            // Find is the password the protection should have been set with; Word
                            // refuses a wrong one with an error.
                            object password = find;
                            try
                            {
                                // Unprotect changes the open document, so later reads of
                                // ProtectionType in the same session see it unprotected.
                                doc.Unprotect(ref password);
                                ksAnswer.KsAnswerTxt = (doc.ProtectionType == WdProtectionType.wdNoProtection).ToString().ToLower();
                            }
                            catch (Exception)
                            {
                                ksAnswer.KsAnswerTxt = "false";
                                ksAnswer.KsAnswerDescription = "未能以给定密码取消保护";
                            }
                        }
                        break;
                    case WordDocumentEnum.StyleLockStylesPart:
                        // bool.ToString gives "True" or "False", capitalised unlike the other
                        // yes/no answers.
                        ksAnswer.KsAnswerTxt = doc.LockQuickStyleSet.ToString();
                        ksAnswer.KsAnswerDescription = "阻止快速样式集";
                        break;
                    case WordDocumentEnum.BackgroundForeColor:
                        // The colour is an integer with red in the low byte, so pure red gives
                        // "255".
                        ksAnswer.KsAnswerTxt = doc.Background.Fill.ForeColor.RGB.ToString();
                        break;
                    case WordDocumentEnum.BackgroundTextureType:
                        // Reports the MsoTextureType name of the page background.
                        ksAnswer.KsAnswerTxt = doc.Background.Fill.TextureType.ToString();
                        break;
                    case WordDocumentEnum.GradientStyle:
                        // Reports the MsoGradientStyle name of the background fill.
                        ksAnswer.KsAnswerTxt = doc.Background.Fill.GradientStyle.ToString();
                        break;
                    case WordDocumentEnum.PresetGradientType:
                        // Reports the MsoPresetGradientType name of the background fill.
                        ksAnswer.KsAnswerTxt = doc.Background.Fill.PresetGradientType.ToString();
                        break;
                    default:
                        // Covers keys that parse but have no COM reading here. The key's name is
                        // placed in the message.
                        ksAnswer.ErrInfo = string.Format("[Document]的属性'{0}'不存在Com解析方式", propKey);
                        break;
                }
            }
            catch (Exception)
            {
                // Answer text set before the failure is kept alongside this error.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

        /// <summary>
        /// 邮件合并数据源：数据源文件名后接查询语句（同 OpenXML 方式）；未合并的文档为空
        /// </summary>
        private string MailMergeSource(MailMerge mailMerge)
        {
            // A document that is not a merge main document answers an empty string, not an error.
            if (mailMerge.MainDocumentType == WdMailMergeMainDocType.wdNotAMergeDocument)
            {
                return "";
            }
            // The connection string holds the data file path, which is reduced to a file name
            // below.
            string connect = mailMerge.DataSource.ConnectString;
            if (string.IsNullOrEmpty(connect))
            {
                // A merge document without a data source answers this message as its text, not as
                // ErrInfo.
                return "没有按照题目要求设置数据源";
            }
            string xlsxName = "";
            const string dataSourceStr = "Data Source";
            // Without "Data Source" the file name stays empty, and only the query is returned.
            int index = connect.IndexOf(dataSourceStr);
            if (index > -1)
            {
                // "Provider=x;Data Source=C:\a\b.xlsx;Mode=1" gives "b.xlsx".
                connect = connect.Substring(index + dataSourceStr.Length + 1);
                int semicolon = connect.IndexOf(";");
                if (semicolon > -1)
                {
                    // The file name is taken only when a ';' follows the path. A path that ends
                    // the string leaves xlsxName empty.
                    connect = connect.Substring(0, semicolon);
                    int slash = connect.LastIndexOf("\\");
                    if (slash > -1)
                    {
                        xlsxName = connect.Substring(slash + 1);
                    }
                }
            }
            // File name and query are run together with no separator.
            return xlsxName + mailMerge.DataSource.QueryString;
        }

        /// <summary>
        /// 分节符类型的 OpenXML 名称
        /// </summary>
        private static string SectionStartName(WdSectionStart start)
        {
            // Maps a Word section start to the name OpenXML uses for the section break type.
            switch (start)
            {
                case WdSectionStart.wdSectionContinuous: return "continuous";
                case WdSectionStart.wdSectionNewColumn: return "nextColumn";
                case WdSectionStart.wdSectionEvenPage: return "evenPage";
                case WdSectionStart.wdSectionOddPage: return "oddPage";
                // wdSectionNewPage and any other value map to "nextPage".
                default: return "nextPage";
            }
        }

        /// <summary>
        /// 水平位置参照的 OpenXML 名称（relativeFrom）
        /// </summary>
        private static string RelativeFromName(WdRelativeHorizontalPosition position)
        {
            // Maps Word's horizontal anchor to the OpenXML relativeFrom value.
            switch (position)
            {
                case WdRelativeHorizontalPosition.wdRelativeHorizontalPositionPage: return "page";
                case WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn: return "column";
                case WdRelativeHorizontalPosition.wdRelativeHorizontalPositionCharacter: return "character";
                case WdRelativeHorizontalPosition.wdRelativeHorizontalPositionLeftMarginArea: return "leftMargin";
                case WdRelativeHorizontalPosition.wdRelativeHorizontalPositionRightMarginArea: return "rightMargin";
                case WdRelativeHorizontalPosition.wdRelativeHorizontalPositionInnerMarginArea: return "insideMargin";
                case WdRelativeHorizontalPosition.wdRelativeHorizontalPositionOuterMarginArea: return "outsideMargin";
                // The margin value and anything unlisted give "margin".
                default: return "margin";
            }
        }

        /// <summary>
        /// 形状水平对齐的 OpenXML 名称；按距离定位的形状为 null
        /// </summary>
        private static string ShapeAlignName(float left)
        {
            // Left is truncated to int before the comparison. Any value other than the five
            // alignment constants is an offset and gives null.
            switch ((int)left)
            {
                case (int)WdShapePosition.wdShapeLeft: return "left";
                case (int)WdShapePosition.wdShapeCenter: return "center";
                case (int)WdShapePosition.wdShapeRight: return "right";
                case (int)WdShapePosition.wdShapeInside: return "inside";
                case (int)WdShapePosition.wdShapeOutside: return "outside";
                default: return null;
            }
        }

        /// <summary>
        /// 按名称取文档属性值，没有时为空
        /// </summary>
        private static string DocPropertyValue(dynamic props, string name)
        {
            // Properties are searched from 1 in collection order, and the first exact name match
            // wins.
            for (int i = 1; i <= props.Count; i++)
            {
                dynamic prop = props[i];
                if ((string)prop.Name == name)
                {
                    // Convert.ToString turns a null value into an empty string.
                    return Convert.ToString((object)prop.Value);
                }
            }
            // An unknown name answers an empty string.
            return "";
        }

        /// <summary>
        /// 段落样式名称：样式对象取 NameLocal，其它（样式名称文本）原样取
        /// </summary>
        private string StyleName(object style)
        {
            // Paragraph.Style comes back as an object. A Style gives its local name, and anything
            // else is converted with Convert.ToString, which gives "" for null.
            Style s = style as Style;
            return s != null ? s.NameLocal : Convert.ToString(style);
        }

    }
}
