/*
 * Reads one value from a Word main document part and returns it as text in a KsAnswerOfString,
 * picking what to read from the key in OpvbKey.PropKey. GetKsAnswer parses that key into a
 * WordDocumentEnum and then, per case, walks the body, header or footer parts, settings,
 * footnotes, theme, package properties or styles, comparing what it finds with the Find and
 * Find_Result values. Results land in KsAnswerTxt as extracted text or as "true"/"false"; problems
 * land in ErrInfo or KsAnswerDescription. The indexed loops over body paragraphs stop at the count
 * from GetWordParasMax. The style check gets a paragraph's style name through GetStyleName1 or
 * GetDefaultStyleName, and both pass it through GetStyleName to turn English toc and heading names
 * into Chinese ones.
 */
using System;
using System.Linq;
using System.Text;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DalmeNo.ParseParam;
namespace DalmeNo.OpenXML
{
    /// <summary>
    /// Answers property queries on a MainDocumentPart through the GetKsAnswer override. The private
    /// helpers below only read the style definitions part or clamp a paragraph count.
    /// </summary>
    class WordParseParamOfDocumentXml : AbstractWordParseParamOfDocument
    {
        //根据属性特征而定义的属性值，在此位出处理
        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
        {
            // This one answer object is returned on every path. A failed call leaves KsAnswerTxt
            // unset and fills ErrInfo or KsAnswerDescription instead.
            KsAnswerOfString _KsAnswer = new KsAnswerOfString();
            // The as cast gives null both for a null obj and for an object of any other type, so
            // both cases get the same type error and return at once.
            MainDocumentPart DocPart = obj as MainDocumentPart;
            if (DocPart == null)
            {
                _KsAnswer.ErrInfo = "[WordParseParamOfDocumentXml]不是要求的WordprocessingDocument(OpenXml)类型";
                return _KsAnswer;
            }
            //默认返回结果值
            WordDocumentEnum _PropKey = WordDocumentEnum.NotSupport;
            try
            {
                // The parse ignores case, so "getallfieldcode" gives GetAllFieldCode. An unknown
                // or null key throws and is caught below, so it ends up as NotSupport.
                _PropKey = (WordDocumentEnum)Enum.Parse(typeof(WordDocumentEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            { _PropKey = WordDocumentEnum.NotSupport; }
            // A key that cannot be parsed and a key that names NotSupport directly are rejected
            // here with the same message, before any part of the document is read.
            if (_PropKey==WordDocumentEnum.NotSupport)
            {
                _KsAnswer.ErrInfo = "不支持的属性类型！";
                return _KsAnswer;
            }
            
            // Any exception thrown in the switch reaches the bare catch at the end, which writes
            // "无效属性信息" to ErrInfo. Exception messages such as the one thrown for an empty body are
            // therefore never shown to the caller.
            try {
                DocumentFormat.OpenXml.Wordprocessing.Document doc = DocPart.Document;
                //以下通过Case方式
                switch (_PropKey)
                {
                    // Searches paragraph runs for field instruction text (instrText) that mentions
                    // ".xlsx". There are two outcomes. An instruction that is exactly ".xlsx"
                    // starts a capture, and the instrText of a later run is appended to finish it.
                    // An instruction that contains ".xlsx" and is longer is taken whole and ends
                    // the search.
                    case WordDocumentEnum.InSertExcel:
                        Body documentBody = doc.Body;
                        Int32 Max = documentBody.Descendants<Paragraph>().Count();
                        // A body with no paragraphs throws here. The outer catch turns this into
                        // ErrInfo "无效属性信息".
                        if (1 > Max)
                        {
                            throw new NotImplementedException("定义的段落编号不在文档范围之内...");
                        }
                        // Only the first 2000 paragraphs are examined. A document with 2500
                        // paragraphs is scanned up to index 1999.
                        Max = GetWordParasMax(Max);
                        String InSertExcelResult = "";
                        bool startFlag = false, endFlag = false;
                        for (Int32 i = 0; i < Max; i++)
                        {
                            // Both flags set means the result is complete, so the paragraph loop
                            // stops at the next paragraph.
                            if (startFlag && endFlag)
                            {
                                break;
                            }
                            // The index stays below the paragraph count, so the element exists.
                            // The descendant list is enumerated again for each index.
                            var para = documentBody.Descendants<Paragraph>().ElementAtOrDefault(i);
                            var element = para.Descendants<Run>();
                            int Max1 = element.Count();
                            // Paragraphs with no runs are skipped. The flags carry over, so a
                            // capture that started in one paragraph can finish in a later one.
                            if (null == element || 0 == Max1) continue;
                            for (var m = 0; m < Max1; m++)
                            {
                                // Capture phase: every instrText child of the run after the start
                                // run is appended, and then the capture ends. For example, ".xlsx"
                                // followed by a run with "!Sheet1" gives ".xlsx!Sheet1".
                                if (startFlag && !endFlag)
                                {
                                    Run item = element.ToList()[m];
                                    int cou = item.ChildElements.Count();
                                    for (int k = 0; k < cou; k++)
                                    {
                                        if (item.ChildElements[k].LocalName.Equals("instrText"))
                                        {
                                            InSertExcelResult += item.ChildElements[k].InnerText;
                                            endFlag = true;
                                        }
                                    }
                                }
                                else if (!startFlag && !endFlag)
                                {
                                    Run item = element.ToList()[m];
                                    int cou = item.ChildElements.Count();
                                    for (int k = 0; k < cou; k++)
                                    {
                                        if (item.ChildElements[k].LocalName.Equals("instrText"))
                                        {
                                            String result = item.ChildElements[k].InnerText;
                                            // An instruction that is only the extension means the
                                            // rest of the field text is split into following runs,
                                            // so capture begins and endFlag waits for the next
                                            // run.
                                            if (result.Equals(".xlsx"))
                                            {
                                                InSertExcelResult = result;
                                                startFlag = true;
                                            }
                                            else if (result.Contains(".xlsx") && result.Length > ".xlsx".Length)
                                            {
                                                InSertExcelResult = result;
                                                startFlag = true;
                                                endFlag = true;
                                            }
                                        }
                                    }
                                }
                                else if (startFlag && endFlag)
                                {
                                    break;
                                }
                            }
                        }
                        // With no matching instrText the answer is the empty string, not an error.
                        _KsAnswer.KsAnswerTxt = InSertExcelResult;
                        break;
                    // Reads the first mail merge element in the settings part. The answer is the
                    // data source file name followed directly by the query text. A missing
                    // settings part or query element throws, and the outer catch reports it.
                    case WordDocumentEnum.MailMergeFile:
                        String xlsxName = "";
                        String slashStr = "\\";
                        String dataSourceStr = "Data Source";
                        // Without settings or a mail merge element, xlsxName stays empty and the
                        // empty string becomes the answer.
                        if (DocPart.DocumentSettingsPart.Settings != null &&
                            DocPart.DocumentSettingsPart.Settings.Descendants<MailMerge>().FirstOrDefault() != null)
                        {
                            if (DocPart.DocumentSettingsPart.Settings.Descendants<MailMerge>().FirstOrDefault().ConnectString == null)
                            {
                                 // A mail merge with no connect string gets this message as its
                                 // answer text in KsAnswerTxt, not as an ErrInfo value.
                                 xlsxName = "没有按照题目要求设置数据源";
                            }
                            else
                            {
                                String dataSourceXlsxStr
                                    = DocPart.DocumentSettingsPart.Settings.Descendants<MailMerge>().FirstOrDefault().ConnectString.Val.Value.ToString();
                                // Worked example: "Provider=X;Data
                                // Source=C:\d\list.xlsx;Mode=Read". The match is at "Data Source";
                                // skipping its length plus one character (the '=') leaves
                                // "C:\d\list.xlsx;Mode=Read".
                                int DataSourceSubIndex = dataSourceXlsxStr.IndexOf(dataSourceStr);
                                if (DataSourceSubIndex > -1)
                                {
                                    dataSourceXlsxStr = dataSourceXlsxStr.Substring(DataSourceSubIndex + dataSourceStr.Length + 1);
                                    // If no ';' follows the data source, no file name is taken and
                                    // only the query ends up in the result.
                                    int SemicolonIndex = dataSourceXlsxStr.IndexOf(";");
                                    if (SemicolonIndex > -1)
                                    {
                                        dataSourceXlsxStr = dataSourceXlsxStr.Substring(0, SemicolonIndex);
                                        // Only a backslash splits the path. From "C:\d\list.xlsx"
                                        // this keeps "list.xlsx". A value with no backslash leaves
                                        // xlsxName empty.
                                        int LastSlashIndex = dataSourceXlsxStr.LastIndexOf(slashStr);
                                        if (LastSlashIndex > -1)
                                        {
                                            xlsxName = dataSourceXlsxStr.Substring(LastSlashIndex + slashStr.Length);
                                        }
                                    }
                                }
                                // The query is appended with no separator, so "list.xlsx" and
                                // "SELECT * FROM `Sheet1$`" give "list.xlsxSELECT * FROM
                                // `Sheet1$`". This runs even when no Data Source was found.
                                String queryStr = DocPart.DocumentSettingsPart.Settings.Descendants<MailMerge>().FirstOrDefault().Query.Val.Value.ToString();
                                xlsxName += queryStr;
                            }
                        }
                        _KsAnswer.KsAnswerTxt = xlsxName;
                        break;
                    // Finds the MERGEFIELD field names in the first paragraph that has one. It
                    // tests simple fields (fldSimple instructions) first, then complex-field
                    // instrText runs. Each name is followed by a comma.
                    case WordDocumentEnum.InSertMERGEFIELD:
                         String returnStr = string.Empty;
                         Body docBody = doc.Body;
                        int limitCount = docBody.Descendants<Paragraph>().Count();
                        // The paragraph count is capped at 2000 by GetWordParasMax.
                        limitCount = GetWordParasMax(limitCount);
                        bool isFind = false;
                        string fieldRunText = string.Empty;
                        for (int nLoopCounter = 0; nLoopCounter < limitCount; nLoopCounter++)
                        {
                            // Once a paragraph has produced a match, the loop stops at the next
                            // paragraph, so only one paragraph contributes.
                            if (isFind) break;
                            var Paragraph = docBody.Descendants<Paragraph>().ElementAtOrDefault(nLoopCounter);
                            // Simple fields keep their whole field code in the Instruction
                            // attribute. Only the first MERGEFIELD in the paragraph is taken,
                            // because of the break below.
                            var simpleFields = Paragraph.Descendants<SimpleField>();
                            var fieldCount = simpleFields.Count();
                            if (simpleFields != null && fieldCount != 0)
                            {
                                for (var loop = 0; loop < fieldCount; loop++)
                                {
                                    SimpleField simpleField = simpleFields.ToList()[loop];
                                    if (simpleField.Instruction != null)
                                    {
                                        String instructionResult = simpleField.Instruction.Value.ToString();
                                        if (instructionResult.Contains("MERGEFIELD"))
                                        {
                                            // Setting isFind also makes the run scan below skip
                                            // this paragraph, through the continue after this
                                            // loop.
                                            isFind = true;
                                            // This keeps the text after the "MERGEFIELD" keyword,
                                            // wherever it begins. For " MERGEFIELD Name " it keeps
                                            // " Name ".
                                            // The trailing ',' separates the collected names.
                                            fieldRunText = fieldRunText + instructionResult.Substring(instructionResult.IndexOf("MERGEFIELD") + "MERGEFIELD".Length) + ",";
                                            break;
                                        }
                                    }
                                }
                            }
                            // A paragraph that matched through a simple field is not searched
                            // again through its runs.
                            if (isFind) continue;
                           
                                // Complex fields split the field code into instrText runs. In this
                                // branch isFind starts false for the paragraph.
                                var element = Paragraph.Descendants<Run>();
                                var Max1 = element.Count();
                                if (null == element || 0 == Max1) continue;
                                for (var m = 0; m < Max1; m++)
                                {

                                    var item = element.ToList()[m];
                                    foreach (var i in item.ChildElements)
                                    {
                                        String fileName = i.LocalName;
                                        if (fileName.Equals("instrText"))
                                        {
                                            // Trimming makes " MERGEFIELD 姓名 " into "MERGEFIELD
                                            // 姓名", so cutting the keyword's length leaves " 姓名".
                                            returnStr = i.InnerText.Trim();
                                            // After a match, each later instrText in the same
                                            // paragraph is appended whole. A following "\*
                                            // MERGEFORMAT" gives " 姓名,\* MERGEFORMAT".
                                            if (isFind)
                                            {
                                                fieldRunText += returnStr;
                                            }
                                            // The check runs after the append, so the instrText
                                            // that first matched is not also appended whole. A
                                            // second MERGEFIELD in the paragraph is appended whole
                                            // and then its tail is added again.
                                            if (returnStr.Contains("MERGEFIELD"))
                                            {
                                                isFind = true;
                                                // This cuts the first 10 characters, the keyword's
                                                // length, wherever the keyword appears in the
                                                // trimmed text.
                                                fieldRunText = fieldRunText + returnStr.Substring("MERGEFIELD".Length, returnStr.Length - "MERGEFIELD".Length) + ",";
                                            }
                                        }
                                    }
                                }
                            
                        }
                        // Both branches trim the collected text, so " 姓名," comes back as "姓名,".
                        // With no MERGEFIELD the answer is the empty string.
                        if (isFind)
                        {
                            _KsAnswer.KsAnswerTxt = fieldRunText.Trim();
                        }
                        else
                        {
                            _KsAnswer.KsAnswerTxt = fieldRunText.Trim();
                        }
                        break;
                    // FieldCode is the SDK class for w:instrText. Every field instruction in the
                    // body is joined in document order with no separator.
                    case WordDocumentEnum.GetAllFieldCode:
                        StringBuilder fielCode = new StringBuilder();
                        foreach (FieldCode text in doc.Body.Descendants<FieldCode>())
                        {
                            fielCode.Append(text.Text);
                        }
                        _KsAnswer.KsAnswerTxt = fielCode.ToString();
                        break;
                    // Counts how often Find occurs in all body field instructions together,
                    // ignoring spaces and case. Fields split across several instrText runs are
                    // joined first, so they can still match.
                    case WordDocumentEnum.FindFieldCodeCount:
                        String fieldCodeAll = "";
                        foreach (FieldCode text in doc.Body.Descendants<FieldCode>())
                        {
                            fieldCodeAll += text.Text;
                        }
                        fieldCodeAll = fieldCodeAll.Replace(" ", "").ToUpper();
                        // Find itself is overwritten with its normalized form, so the description
                        // below and any later use of Find see the uppercase text without spaces.
                        Find = Find.Replace(" ", "").ToUpper();
                        // Splitting on Find and subtracting one counts non-overlapping matches.
                        // For example, "HYPERLINK"A"PAGE" with Find "page" splits into 2 pieces,
                        // so the count is 1.
                        int count= fieldCodeAll.Split(new string[] {Find }, StringSplitOptions.None).Count() - 1;
                        _KsAnswer.KsAnswerTxt = count.ToString();
                        _KsAnswer.KsAnswerDescription = string.Format("有{0}个域包含域代码'{1}'",count,Find);
                        break;
                    // Equations are numbered from 1 in body order. Find lists the wanted numbers
                    // as three-digit strings: "001,003" selects the first and third. A blank Find
                    // selects all of them.
                    case WordDocumentEnum.GetOfficeMath:
                        StringBuilder docText = new StringBuilder();
                        int index = 1;
                        foreach (DocumentFormat.OpenXml.Math.OfficeMath m in doc.Body.Descendants<DocumentFormat.OpenXml.Math.OfficeMath>())
                        {
                            // The test is a plain substring test on Find. Index 12 is tested as
                            // "012" against the whole Find string.
                            if ((string.IsNullOrWhiteSpace(Find) || Find.Contains(index.ToString().PadLeft(3, '0'))))
                            {
                                docText.Append(m.InnerText);
                            }
                            
                            // The counter advances for every equation, selected or not, so the
                            // numbers always follow document order.
                            index++;
                        }
                        _KsAnswer.KsAnswerTxt= docText.ToString();
                        break;
                    // Joins the field instructions from all header parts, with no separator
                    // between instructions or between headers.
                    case WordDocumentEnum.GetAllHeaderFieldCode:
                        StringBuilder headerFielCode = new StringBuilder();
                        foreach (var header in DocPart.HeaderParts)
                        {
                            foreach (FieldCode text in header.Header.Descendants<FieldCode>())
                            {
                                headerFielCode.Append(text.Text);
                            }
                        }
                        _KsAnswer.KsAnswerTxt = headerFielCode.ToString();
                        break;
                    // Joins the plain text of every header part. A document with no header parts
                    // gives the empty string.
                    case WordDocumentEnum.GetAllHeaderInnerText:
                         StringBuilder headerInnerText = new StringBuilder();
                        foreach (var header in DocPart.HeaderParts)
                        {
                            headerInnerText.Append(header.Header.InnerText);
                        }
                        _KsAnswer.KsAnswerTxt = headerInnerText.ToString();
                        break;
                    // Checks the horizontal placement of drawings in headers. Each wp:positionH
                    // that has an align child adds its relativeFrom value, "_", and the alignment,
                    // for example "margin_right". Positions that use an offset instead of an
                    // alignment add nothing.
                    case WordDocumentEnum.PageNumberAtMarginPosition:
                        StringBuilder pageNumberAtMarginPosition = new StringBuilder();
                        foreach (var header in DocPart.HeaderParts)
                        {
                            foreach (HorizontalPosition horizontalPosition in header.Header.Descendants<HorizontalPosition>())
                            {
                                var horizontalAlignment = horizontalPosition.Descendants<HorizontalAlignment>().FirstOrDefault();
                                if (horizontalAlignment != null)
                                {
                                    pageNumberAtMarginPosition.Append(horizontalPosition.RelativeFrom + "_" + horizontalAlignment.Text);
                                }
                            }
                        }
                        _KsAnswer.KsAnswerTxt = pageNumberAtMarginPosition.ToString();
                        break;
                    // Same as the header field-code case, but over the footer parts.
                    case WordDocumentEnum.GetAllFooterFieldCode:
                        StringBuilder footerFielCode = new StringBuilder();
                        foreach (var footer in DocPart.FooterParts)
                        {
                            foreach (FieldCode text in footer.Footer.Descendants<FieldCode>())
                            {
                                footerFielCode.Append(text.Text);
                            }
                        }
                        _KsAnswer.KsAnswerTxt = footerFielCode.ToString();
                        break;
                    // Same as the header text case, but over the footer parts.
                    case WordDocumentEnum.GetAllFooterInnerText:
                        StringBuilder footerInnerText = new StringBuilder();
                        
                        foreach (var footer in DocPart.FooterParts)
                        {
                            footerInnerText.Append(footer.Footer.InnerText);
                        }
                        _KsAnswer.KsAnswerTxt = footerInnerText.ToString();
                        break;
                    // Returns the first non-blank paragraph justification found in the header
                    // parts, checked header by header and paragraph by paragraph. It returns right
                    // away so the error below is not set.
                    case WordDocumentEnum.GetHeaderFirstJustification:
                        StringBuilder headerJustification = new StringBuilder();
                        foreach (var header in DocPart.HeaderParts)
                        {
                            foreach (Paragraph text in header.Header.Descendants<Paragraph>())
                            {
                                if (text.ParagraphProperties != null &&
                                    text.ParagraphProperties.Justification != null &&
                                    !string.IsNullOrWhiteSpace(text.ParagraphProperties.Justification.Val))
                                {
                                    _KsAnswer.KsAnswerTxt = text.ParagraphProperties.Justification.Val;
                                    return _KsAnswer;
                                }
                            }

                          
                        }
                        // Reached only when no header paragraph has a justification. KsAnswerTxt
                        // stays unset.
                        _KsAnswer.ErrInfo = "未找到GetHeaderFirstJustification";
                        break;
                    // Treats everything before the first paragraph that holds a
                    // w:lastRenderedPageBreak as the cover. That element marks where a page began
                    // when the document was last laid out. The answer is "true" if the cover's run
                    // text contains Find.
                    case WordDocumentEnum.CoverFindAllAndNot:
                        int pageCount = DocPart.Document.Body.Descendants<Paragraph>().Count();
                        int beginNum = 0;
                        // Only the first 2000 paragraphs are searched for the break. Paragraphs
                        // inside tables count too, because Descendants includes them.
                        int limitNum = GetWordParasMax(pageCount);
                        string coverAllText = "";
                        //先求封面占了多少页
                        int justFindEndPageNum = 0;
                        int findNoEndPage = 0;
                        for (int kk = beginNum; kk < limitNum; kk++)
                        {
                            if (DocPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(kk)
                                            .Descendants<LastRenderedPageBreak>().FirstOrDefault() != null)
                            {
                                // The paragraph holding the break is not part of the cover. A
                                // break in paragraph 3 makes paragraphs 0 to 2 the cover.
                                findNoEndPage = kk;
                                justFindEndPageNum = 1;
                                break;
                            }
                        }
                        // No break found means no cover page. Only the description is set, and
                        // KsAnswerTxt stays unset.
                        if (justFindEndPageNum == 0)
                        {
                            _KsAnswer.KsAnswerDescription = "未按要求将封面单独占用一页";
                            return _KsAnswer;
                        }
                        for (int M = beginNum; M < findNoEndPage; M++)
                        {
                            int limitChild = DocPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(M).ChildElements.Count;
                            for (int k = 0; k < limitChild; k++)
                            {
                                // Only direct "r" children count, so text in runs nested under
                                // hyperlinks or other wrappers is not part of the cover text.
                                if (DocPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(M).ChildElements.GetItem(k).LocalName.Equals("r"))
                                {
                                    DocumentFormat.OpenXml.OpenXmlElement elem = DocPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(M).ChildElements.GetItem(k);
                                    coverAllText += elem.InnerText;
                                }
                            }
                        }
                        // The test is case-sensitive. A break in the very first paragraph gives
                        // empty cover text, which contains only an empty Find.
                        if (coverAllText.Contains(Find))
                        {
                            _KsAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            _KsAnswer.KsAnswerTxt = "false";
                        }
                        break;
                    // Finds the first top-level table among the body's direct children. It then
                    // checks the paragraphs next to it, in the order +1, -1, +2, -2, for a section
                    // type whose value text equals Find. The first match decides the answer.
                    case WordDocumentEnum.FindSectionType:
                        int sectionStart = 0;
                        // Count here counts the body's direct children, so tables nested in other
                        // elements are not found.
                        int allElements = DocPart.Document.Body.Count();
                        int coverBegin = 0;
                        int coverEnd = allElements;
                        int justtoFindNum = 0;
                        int limitBegin = coverBegin;
                        int start = 0;
                        for (int d = limitBegin; d < coverEnd; d++)
                        {
                            if (DocPart.Document.Body.ElementAtOrDefault(d).LocalName.Equals("tbl"))
                            {
                                start = d;
                                justtoFindNum = 1;
                                break;
                            }
                        }
                        // With no table found, sectionStart is still zero, so only the description
                        // is set and the call returns with KsAnswerTxt unset.
                        if (justtoFindNum == 0)
                        {
                            if (sectionStart == 0)
                            {
                                _KsAnswer.KsAnswerDescription = "未设置过图表";
                                return _KsAnswer;
                            }
                        }
                        else
                        {
                            justtoFindNum = 0;
                            // When the table is the last body element, the +1 neighbour is null.
                            // Reading LocalName then throws, and the outer catch reports it.
                            if (DocPart.Document.Body.ElementAtOrDefault(start + 1).LocalName.Equals("p"))
                            {
                                var Body = DocPart.Document.Body.ElementAtOrDefault(start + 1);
                                if (Body.Descendants<SectionType>().FirstOrDefault() != null
                                    && Body.Descendants<SectionType>().FirstOrDefault().Val.Value.ToString().Equals(Find))
                                {
                                    justtoFindNum = 1;
                                }
                            }
                            // The -1 neighbour is checked only if +1 did not match. For a table at
                            // index 0 this lookup gets null and ends in the outer catch.
                            if (justtoFindNum == 0 && DocPart.Document.Body.ElementAtOrDefault(start - 1).LocalName == "p")
                            {
                                var Body = DocPart.Document.Body.ElementAtOrDefault(start - 1);
                                if (Body.Descendants<SectionType>().FirstOrDefault() != null
                                    && Body.Descendants<SectionType>().FirstOrDefault().Val.Value.ToString().Equals(Find))
                                {
                                    justtoFindNum = 1;
                                }
                            }
                            // The neighbours two places away are tried only when neither direct
                            // neighbour matched.
                            if (justtoFindNum == 0)
                            {
                                if (DocPart.Document.Body.ElementAtOrDefault(start + 2).LocalName == "p")
                                {
                                    var Body = DocPart.Document.Body.ElementAtOrDefault(start + 2);
                                    if (Body.Descendants<SectionType>().FirstOrDefault() != null
                                        && Body.Descendants<SectionType>().FirstOrDefault().Val.Value.ToString().Equals(Find))
                                    {
                                        justtoFindNum = 1;
                                    }
                                }
                                if (justtoFindNum == 0 && DocPart.Document.Body.ElementAtOrDefault(start - 2).LocalName == "p")
                                {
                                    var Body = DocPart.Document.Body.ElementAtOrDefault(start - 2);
                                    if (Body.Descendants<SectionType>().FirstOrDefault() != null
                                        && Body.Descendants<SectionType>().FirstOrDefault().Val.Value.ToString().Equals(Find))
                                    {
                                        justtoFindNum = 1;
                                    }
                                }
                            }
                        }
                        // Only an exact, case-sensitive match of the section type's string form
                        // with Find gives "true".
                        if (justtoFindNum == 1)
                        {
                            _KsAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            _KsAnswer.KsAnswerTxt = "false";
                        }
                        break;
                    // Looks for a paragraph whose resolved style name equals Find_Result and whose
                    // text contains Find. For example, pStyle "2" with name "heading 1" resolves
                    // to "标题 1". With Find_Result "标题 1", a paragraph "1 引言" matches Find "引言".
                    case WordDocumentEnum.FindStyleName:
                        var style = Find_Result;
                        int allNum = DocPart.Document.Body.Descendants<Paragraph>().Count();
                        int begining = 0;
                        int FindTrue = 0;
                        int limitAll = GetWordParasMax(allNum);
                        for (int i = begining; i < limitAll; i++)
                        {
                            String styleById = "";
                            String styleName = "";
                            String styleText = "";
                            var Para = DocPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(i);
                            // Uses the first pStyle in the paragraph. An id with no matching style
                            // in the styles part resolves to the empty string.
                            if (Para.Descendants<ParagraphStyleId>().FirstOrDefault() != null)
                            {
                                styleById = Para.Descendants<ParagraphStyleId>().FirstOrDefault().Val.Value.ToString();
                                styleName = GetStyleName1(styleById, DocPart);
                            }
                            else
                            {
                                // A paragraph without pStyle takes the default paragraph style.
                                // That style is looked up by its type "Paragraph".
                                styleName = GetDefaultStyleName("Paragraph", DocPart);
                            }
                            if (styleName == style)
                            {
                                styleText = Para.InnerText;
                                // An empty Find matches at index 0, so then any paragraph with the
                                // wanted style gives "true".
                                if (styleText.IndexOf(Find) > -1)
                                {
                                    FindTrue = 1;
                                    break;
                                }
                            }
                        }
                        if (FindTrue == 1)
                        {
                            _KsAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            _KsAnswer.KsAnswerTxt = "false";
                        }
                        break;
                    // Checks for a hyperlink whose target contains Find_Result and whose shown
                    // text contains Find, ignoring case in both. Real hyperlink elements are
                    // checked when any exist. Otherwise field-code hyperlinks are checked instead.
                    case WordDocumentEnum.FindHyperlinkAddress:
                        #region FindHyperlinkAddress
                        // This fallback runs only when the body has no w:hyperlink at all. Once
                        // one exists, hyperlinks made only from fields are not examined.
                        if (DocPart.Document.Body.Descendants<Hyperlink>().FirstOrDefault() == null)
                        {

                            foreach (var para in doc.Body.Descendants<Paragraph>())
                            {
                                foreach (var text in para.Descendants<Text>())
                                {
                                    // A paragraph can succeed more than once here. The first w:t
                                    // that contains Find and the first instrText in the same
                                    // paragraph that contains Find_Result return "true" right
                                    // away.
                                    if (text.Text.ToLower().Contains(Find.ToLower()))
                                    {
                                        foreach (FieldCode item in para.Descendants<FieldCode>())
                                        {
                                            if (item.Text.ToLower().Contains(Find_Result.ToLower()))
                                            {
                                                _KsAnswer.KsAnswerTxt = "true";
                                                return _KsAnswer;
                                            }
                                        }
                                    }
                                }
                            }
                            _KsAnswer.KsAnswerTxt = "false";
                            return _KsAnswer;


                        }
                        int all = DocPart.Document.Body.Descendants<Hyperlink>().Count();
                        int beginn = 0;
                        int limit = all;
                        int FindTrue2 = 0;
                        Hyperlink hyperLink = new Hyperlink();
                        for (int i1 = beginn; i1 < limit; i1++)
                        {

                            string Id = "";
                            string Address = "";
                            string Text = "";
                            hyperLink = DocPart.Document.Body.Descendants<Hyperlink>().ElementAtOrDefault(i1);

                            // Hyperlinks without r:id, such as links to a bookmark inside the
                            // document, are skipped because they have no external relationship to
                            // resolve.
                            if (hyperLink.Id == null)
                            {
                                continue;
                            }
                            Id = hyperLink.Id.Value.ToString();
                            DocumentFormat.OpenXml.Packaging.ReferenceRelationship r11
                                = DocPart.GetReferenceRelationship(Id);
                            // OriginalString is the target as written in the relationship, so a
                            // relative target is compared as written.
                            Address = r11.Uri.OriginalString;

                            if (!string.IsNullOrEmpty(Address) && Address.ToLower().Contains(Find_Result.ToLower()))
                            {
                                Text = hyperLink.InnerText;
                                // The link text is compared only after the target matches. The
                                // first hyperlink that passes both tests ends the search.
                                if (!string.IsNullOrEmpty(Text) && Text.ToLower().IndexOf(Find.ToLower()) > -1)
                                {
                                    FindTrue2 = 1;
                                    break;
                                }
                            }
                        }
                        if (FindTrue2 == 1)
                        {
                            _KsAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            _KsAnswer.KsAnswerTxt = "false";
                        }
                        #endregion
                        break;
                    // Checks for a footnote whose text contains Find_Result and whose reference
                    // follows body text that contains Find, ignoring case in both. With no
                    // footnote reference in the body, only a description is set.
                    case WordDocumentEnum.FindFootnoteReference:
                        if (DocPart.Document.Body.Descendants<FootnoteReference>().FirstOrDefault() == null)
                        {
                            _KsAnswer.KsAnswerDescription = "文档内未设置过脚注，而题目要求设置。";
                            return _KsAnswer;
                        }
                        Int32 all3 = DocPart.Document.Body.Descendants<FootnoteReference>().Count();
                        Int32 z = 0;
                        Int32 limit3 = all3;
                        Int32 j3 = 0;
                        Int32 findFlag3 = 0;
                        Paragraph paragraph = new Paragraph();
                        int runCount3 = 0;
                        for (Int32 i3 = z; i3 < limit3; i3++)
                        {
                            if (findFlag3 == 1)
                            {
                                break;
                            }
                            String footnoteId1 = "";
                            String footnoteId2 = "";
                            String footnoteText = "";
                            String paraText = "";
                            // Each reference is matched to a footnote by comparing ids as strings.
                            var Body3 = DocPart.Document.Body.Descendants<FootnoteReference>().ElementAtOrDefault(i3);
                            if (Body3.Id == null)
                            {
                                continue;
                            }
                            footnoteId1 = Body3.Id.Value.ToString();
                            // Footnotes are direct children of w:footnotes, including separator
                            // notes. A missing footnotes part throws here and the outer catch
                            // reports it.
                            Int32 limitChild3 = DocPart.FootnotesPart.Footnotes.Count();
                            for (j3 = 0; j3 < limitChild3; j3++) //查找脚注ID
                            {
                                if (findFlag3 == 1)
                                {
                                    break;
                                }
                                Footnote footnote = (Footnote)DocPart.FootnotesPart.Footnotes.ElementAtOrDefault(j3);
                                if (footnote.Id == null)
                                {
                                    continue;
                                }
                                footnoteId2 = footnote.Id.Value.ToString();
                                // Several footnotes can share an id. Each one with that id is
                                // checked until findFlag3 is set.
                                if (footnoteId1 == footnoteId2)
                                {
                                    footnoteText = footnote.InnerText;
                                    if (footnoteText.ToLower().IndexOf(Find_Result.ToLower()) > -1)
                                    {
                                        // The reference's parent is its run, and the run's parent
                                        // is taken as the paragraph. If the run sits inside a
                                        // hyperlink or another wrapper, this cast throws and the
                                        // outer catch reports it.
                                        paragraph = (Paragraph)Body3.Parent.Parent;
                                        if (paragraph != null)
                                        {
                                            runCount3 = paragraph.Descendants<Run>().Count();
                                            for (var m = 0; m < runCount3; m++)
                                            {

                                                var run = paragraph.Descendants<Run>().ElementAtOrDefault(m);
                                                // A run whose text is empty, such as the run that
                                                // holds the reference mark, ends the text before it.
                                                // Runs "关于", "本文", then the mark give m = 2 and
                                                // "关于本文".
                                                if (run.InnerText == "" && m != 0)
                                                {
                                                    // paraText is not cleared between empty runs. A
                                                    // second empty run appends the longer prefix after
                                                    // the first one, and the joined text is tested
                                                    // again.
                                                    for (var n = 0; n < m; n++)
                                                    {
                                                        run = paragraph.Descendants<Run>().ElementAtOrDefault(n);
                                                        paraText += run.InnerText;
                                                    }
                                                    if (paraText.ToLower().IndexOf(Find.ToLower()) > -1)
                                                    {
                                                        findFlag3 = 1;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        if (findFlag3 == 1)
                        {
                            _KsAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            _KsAnswer.KsAnswerTxt = "false";
                        }
                        break;
                        #region DORLANOR
                    // Returns the name attribute of the theme part's theme. A document without a
                    // theme part throws and gets ErrInfo.
                    case WordDocumentEnum.DocumentTheme:
                        DocumentFormat.OpenXml.Drawing.Theme theme = DocPart.ThemePart.Theme;
                        _KsAnswer.KsAnswerTxt = theme.Name.ToString();
                        break;
                    // Joins creator, title and subject from the package core properties with
                    // labels and "|". A missing value adds nothing after its label.
                    case WordDocumentEnum.PackageProperties:
                        _KsAnswer.KsAnswerTxt = "作者：" + DocPart.OpenXmlPackage.PackageProperties.Creator;
                        _KsAnswer.KsAnswerTxt = _KsAnswer.KsAnswerTxt + "|标题：" + DocPart.OpenXmlPackage.PackageProperties.Title;
                        _KsAnswer.KsAnswerTxt = _KsAnswer.KsAnswerTxt + "|主题：" + DocPart.OpenXmlPackage.PackageProperties.Subject;
                        break;
                    // Searches only the first block-level content control, a cover page for
                    // example. It looks for a table cell whose first alias is "摘要". If no cell
                    // matches, KsAnswerTxt stays unset.
                    case WordDocumentEnum.SdtBlockAbstract:
                        if (doc.Body.Descendants<SdtBlock>().Count() != 0)
                        {
                            foreach (TableCell tc in doc.Body.Descendants<SdtBlock>().First().SdtContentBlock.Descendants<TableCell>())
                            {
                                // Only the first alias inside each cell is compared.
                                if (tc.Descendants<SdtAlias>().Count() > 0 && tc.Descendants<SdtAlias>().First().Val == "摘要")
                                {
                                    _KsAnswer.KsAnswerTxt = "摘要：" + tc.InnerText;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            _KsAnswer.KsAnswerTxt = "未设置封面";
                        }
                        break;
                    // Collects the text of each non-empty table cell in the first block content
                    // control, each followed by "|". Cells "A", "", "B" give "A|B|".
                    case WordDocumentEnum.SdtBlockText:
                        if (doc.Body.Descendants<SdtBlock>().Count() != 0)
                        {
                            foreach (TableCell tc in doc.Body.Descendants<SdtBlock>().First().SdtContentBlock.Descendants<TableCell>())
                            {
                                if (!string.IsNullOrEmpty(tc.InnerText))
                                {
                                    _KsAnswer.KsAnswerTxt = _KsAnswer.KsAnswerTxt + tc.InnerText + "|";
                                }
                            }
                        }
                        else
                        {
                            _KsAnswer.KsAnswerTxt = "未设置封面";
                        }
                        break;
                    // The guard checks only that a block content control exists. The aliases of
                    // every content control in the body are then listed, each followed by "|".
                    case WordDocumentEnum.SdtAliasLst:
                        if (doc.Body.Descendants<SdtBlock>().Count() != 0)
                        {
                            foreach (SdtAlias sdtal in doc.Body.Descendants<SdtAlias>())
                            {
                                _KsAnswer.KsAnswerTxt = _KsAnswer.KsAnswerTxt + sdtal.Val + "|";
                            }
                        }
                        else
                        {
                            _KsAnswer.KsAnswerTxt = "未设置封面";
                        }
                        break;
                    // Tests whether the settings part has this element anywhere. The answer uses
                    // bool.ToString, so it is "True" or "False" with a capital letter, unlike the
                    // lowercase results of the other cases.
                    case WordDocumentEnum.StyleLockStylesPart:
                        DocumentFormat.OpenXml.Wordprocessing.Settings dset = DocPart.DocumentSettingsPart.Settings;
                        if (dset != null)
                        {
                            _KsAnswer.KsAnswerTxt =  (dset.Descendants<DocumentFormat.OpenXml.Wordprocessing.StyleLockStylesPart>().Count() > 0).ToString();
                        }
                        // The description is set even when the settings are null and KsAnswerTxt
                        // stays unset.
                        _KsAnswer.KsAnswerDescription = "阻止快速样式集";
                        break;
                        #endregion DORLANOR
                    // No action for this key, so the answer comes back with no text and no error.
                    case WordDocumentEnum.PageFind:
                        break;
                    // Handles ParaTitleFind, ParaTitleOnlyFind and ParaTitleNotFont. For each
                    // paragraph within the cap, it builds a title from the paragraph's text and
                    // tests it. Other keys reaching here build titles and set nothing.
                    default:
                        Body documentBodyDefault = doc.Body;
                        Int32 MaxDefault = documentBodyDefault.Descendants<Paragraph>().Count();
                        MaxDefault = GetWordParasMax(MaxDefault);
                        Int32 NLoopMain = 0;
                        for (Int32 nLoopCounter = NLoopMain; nLoopCounter < MaxDefault; nLoopCounter++)
                        {
                            String title = "";
                            if (documentBodyDefault.Descendants<Paragraph>().ElementAtOrDefault(nLoopCounter).Descendants<DocumentFormat.OpenXml.Vml.TextBox>() == null)
                            {
                                continue;
                            }
                            else
                            {
                                // The title joins every w:t of the paragraph after trimming each
                                // one. " 第一章 " and "概 述" give "第一章概 述", and the space removal
                                // below turns that into "第一章概述".
                                int titleIndex = documentBodyDefault.Descendants<Paragraph>().ElementAtOrDefault(nLoopCounter).Descendants<Text>().Count();
                                for (int titleI = 0; titleI < titleIndex; titleI++)
                                {
                                    title += documentBodyDefault.Descendants<Paragraph>().ElementAtOrDefault(nLoopCounter).Descendants<Text>().ElementAtOrDefault(titleI).Text.ToString().Trim();
                                }
                                if (title != "")
                                {
                                    title = title.Replace(" ", "");
                                }
                                // The cases only ever set "true" and never reset it. A single
                                // matching paragraph is enough, and with no match KsAnswerTxt
                                // stays unset, not "false".
                                switch (_PropKey)
                                {
                                    case WordDocumentEnum.ParaTitleFind:
                                        // Find is compared as given, without removing spaces, so a
                                        // Find with spaces cannot equal the space-free title.
                                        if (title.ToLower().Equals(Find.ToLower(), StringComparison.OrdinalIgnoreCase))
                                        {
                                            _KsAnswer.KsAnswerTxt = "true";
                                        }
                                        break;
                                    case WordDocumentEnum.ParaTitleOnlyFind:
                                        // This is a case-sensitive substring test on the
                                        // space-free title.
                                        if (title.IndexOf(Find) > -1)
                                        {
                                            _KsAnswer.KsAnswerTxt = "true";
                                        }
                                        break;
                                    // A paragraph whose title contains Find takes the first
                                    // eastAsia font of its paragraph mark as the sample font. The
                                    // answer is "true" only if no other paragraph mark uses that
                                    // font. A mark with rFonts but no eastAsia attribute throws
                                    // and ends in the outer catch.
                                    case WordDocumentEnum.ParaTitleNotFont:
                                        bool IsTrue = false;
                                        ParagraphProperties pp = null;
                                        string chineseExample = ""; //样本字体
                                        if (title.ToLower().Contains(Find.ToLower()))
                                        {
                                            pp = documentBodyDefault.Descendants<Paragraph>().ElementAtOrDefault(nLoopCounter).ParagraphProperties;
                                            if (pp != null && pp.ParagraphMarkRunProperties != null && pp.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault() != null)
                                            {
                                                chineseExample = pp.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault().EastAsia.Value;//获取第一段主字体
                                                IsTrue = true;
                                            }
                                        }
                                        // Saves the outer index so the uniqueness scan can reuse
                                        // nLoopCounter and the title loop can go on from this
                                        // paragraph afterwards.
                                        int newNLoopCounter = nLoopCounter;
                                        // This inner loop reuses the outer counter, which is
                                        // restored after it. It runs only while the sample font
                                        // is still unique.
                                        for (nLoopCounter = NLoopMain; IsTrue && nLoopCounter < MaxDefault; nLoopCounter++)
                                        {
                                            // The scan starts again from the first paragraph and
                                            // stops at MaxDefault, so all other paragraphs within
                                            // the cap are compared with the sample font.
                                            if (nLoopCounter == newNLoopCounter)
                                            {
                                                // Skips the matching paragraph itself.
                                                continue;
                                            }
                                            // Only the paragraph mark properties are read, so font
                                            // settings on the runs themselves are ignored.
                                            pp = documentBodyDefault.Descendants<Paragraph>().ElementAtOrDefault(nLoopCounter).ParagraphProperties;
                                            if (pp != null && pp.ParagraphMarkRunProperties != null && (pp.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault() != null && pp.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault().EastAsia != null))
                                            {
                                                string chineseExample1 = pp.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault().EastAsia.Value;
                                                // Finding one other paragraph with the same eastAsia
                                                // font ends the scan through the loop condition, and
                                                // the answer for this paragraph stays unset.
                                                if (chineseExample1 == chineseExample)
                                                {
                                                    IsTrue = false;
                                                }
                                            }
                                        }
                                        // With the index restored, later paragraphs that contain
                                        // Find repeat the whole check, and any one that passes
                                        // sets "true".
                                        nLoopCounter = newNLoopCounter;
                                        if (IsTrue == true)
                                        {
                                            _KsAnswer.KsAnswerTxt = "true";
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
            }
            catch
            {
                _KsAnswer.ErrInfo = "无效属性信息";
            }
            // Reached after a normal break or after the catch. In the catch case, KsAnswerTxt may
            // already hold text written before the exception.
            return _KsAnswer;
        }
        /// <summary>
        /// Returns the display name of the style whose type equals StyleType and that carries
        /// w:default. If several styles match, the last one wins. Returns empty when there is no
        /// match.
        /// </summary>
        private string GetDefaultStyleName(string StyleType, MainDocumentPart dpart)
        {
            String value = "";
            String value2Store = "";
            DocumentFormat.OpenXml.Wordprocessing.Styles sty = dpart.StyleDefinitionsPart.Styles;
            // Only direct style children of w:styles are counted, and an empty styles list gives
            // the empty string at once. A document without a styles part throws, and the caller's
            // catch reports it.
            int styleCount = sty.Elements<DocumentFormat.OpenXml.Wordprocessing.Style>().Count();
            if (0 == styleCount)
            {
                return string.Empty;
            }
            DocumentFormat.OpenXml.Wordprocessing.Style sRun = null;
            for (int nLoopCounter = 0; nLoopCounter < styleCount; nLoopCounter++)
            {
                 sRun = sty.Elements<DocumentFormat.OpenXml.Wordprocessing.Style>().ElementAtOrDefault(nLoopCounter);
                // The test checks only that the w:default attribute is present, so a style with
                // w:default="0" is also taken. The type is compared without case, so "Paragraph"
                // matches "paragraph".
                if (sRun.Type != null && sRun.Type.InnerText.Equals(StyleType, StringComparison.OrdinalIgnoreCase) && sRun.Default!=null)
                {
                    // The loop does not break, so when several styles pass, value2Store keeps the
                    // name of the last one.
                    value = sRun.StyleName.Val.ToString();
                    value2Store = GetStyleName(value);
                }
            }
            return value2Store;
        }
        /// <summary>
        /// Finds the first style whose styleId equals StyleName exactly, with case, and returns its
        /// display name after mapping through GetStyleName. It returns empty when no style matches
        /// or there are none.
        /// </summary>
        private string GetStyleName1(string StyleName, MainDocumentPart dpart)
        {
            String value = "";
            int Boolend = 0;
            String value2Store = "";
            DocumentFormat.OpenXml.Wordprocessing.Styles sty = dpart.StyleDefinitionsPart.Styles;
            int styleCount = sty.Elements<DocumentFormat.OpenXml.Wordprocessing.Style>().Count();
            if (0 == styleCount)
            {
                return string.Empty;
            }
            DocumentFormat.OpenXml.Wordprocessing.Style sRun = null;
            for (int nLoopCounter = 0; nLoopCounter < styleCount; nLoopCounter++)
            {
                sRun = sty.Elements<DocumentFormat.OpenXml.Wordprocessing.Style>().ElementAtOrDefault(nLoopCounter);
                // styleId and name differ. A style with id "2" and name "heading 1" is matched
                // here by "2" and returns "标题 1".
                if (sRun.StyleId.ToString().Equals(StyleName))
                {
                    Boolend = 1;
                    value = sRun.StyleName.Val.ToString();
                    break;
                }
            }
            // Boolend tells a found style apart from a miss, so a miss returns the empty string
            // instead of a mapped name.
            if (Boolend == 1)
            {
                value2Store = GetStyleName(value);
            }
            return value2Store;
        }
        /// <summary>
        /// Maps the English built-in names "toc 1" to "toc 9" and "heading 1" to "heading 9" to
        /// their Chinese forms. Any other name is returned unchanged.
        /// </summary>
        private string GetStyleName(string styleName)
        {
            string sytleName = styleName;
            // The match is exact and case-sensitive, so "Heading 1" or "Normal" are returned
            // unchanged.
            switch (styleName)
            {
                case "toc 1":
                    sytleName = "目录 1";
                    break;
                case "toc 2":
                    sytleName = "目录 2";
                    break;
                case "toc 3":
                    sytleName = "目录 3";
                    break;
                case "toc 4":
                    sytleName = "目录 4";
                    break;
                case "toc 5":
                    sytleName = "目录 5";
                    break;
                case "toc 6":
                    sytleName = "目录 6";
                    break;
                case "toc 7":
                    sytleName = "目录 7";
                    break;
                case "toc 8":
                    sytleName = "目录 8";
                    break;
                case "toc 9":
                    sytleName = "目录 9";
                    break;
                case "heading 1":
                    sytleName = "标题 1";
                    break;
                case "heading 2":
                    sytleName = "标题 2";
                    break;
                case "heading 3":
                    sytleName = "标题 3";
                    break;
                case "heading 4":
                    sytleName = "标题 4";
                    break;
                case "heading 5":
                    sytleName = "标题 5";
                    break;
                case "heading 6":
                    sytleName = "标题 6";
                    break;
                case "heading 7":
                    sytleName = "标题 7";
                    break;
                case "heading 8":
                    sytleName = "标题 8";
                    break;
                case "heading 9":
                    sytleName = "标题 9";
                    break;
            }
            return sytleName;
        }
        /// <summary>
        /// Limits a paragraph count to 2000 so that the paragraph loops above, which enumerate
        /// descendants again at each index, stop after that many paragraphs.
        /// </summary>
        private int GetWordParasMax(int ParaCount)
        {
            int maxParaCount = 2000;//最大段落数
            // 2500 becomes 2000, while 120 and zero are returned unchanged.
            if (ParaCount > maxParaCount)
            {
                ParaCount = maxParaCount;
            }
            return ParaCount;
        }
    }
}
