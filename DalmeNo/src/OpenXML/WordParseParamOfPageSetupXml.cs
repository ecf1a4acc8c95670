/*
 * Reads page-setup properties out of a Word main document part and returns them as text.
 * GetKsAnswer casts the incoming object to a MainDocumentPart, turns the inherited OpvbKey.PropKey
 * into a WordPageSetupEnum value, and then runs one switch branch that inspects the body, the
 * header parts or the footer parts with the Open XML SDK. Each branch writes KsAnswerTxt or
 * ErrInfo on a fresh KsAnswerOfString, and several also read the inherited Define1 or
 * Find_TextFrameNum. The watermark branches share one search for the first header holding a VML
 * shape, and the text-box branches share a 1-based pick among the body's text boxes. Any exception
 * thrown inside the switch becomes an ErrInfo result.
 */
using Ionic.Zip;
using Ionic.Zlib;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using P = DocumentFormat.OpenXml.Presentation;
using D = DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Vml;

using DalmeNo.ParseParam;
namespace DalmeNo.OpenXML
{
    /// <summary>
    /// Plugs the Open XML reading of page-setup answers into the AbstractWordParseParamOfPageSetup
    /// base, with GetKsAnswer as its single member.
    /// </summary>
    class WordParseParamOfPageSetupXml : AbstractWordParseParamOfPageSetup
    {
        /// <summary>
        /// Returns a KsAnswerOfString. Its KsAnswerTxt holds the extracted value, or its ErrInfo
        /// says why none could be read. Exceptions from the enum lookup and from every branch are
        /// caught rather than passed to the caller.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {


            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            // The as-cast yields null for any other type and for a null obj, so both cases end at
            // the error return below.
            DocumentFormat.OpenXml.Packaging.MainDocumentPart mainPart = obj as MainDocumentPart;
            if (mainPart == null)
            {
                ksAnswer.ErrInfo = "[WordParseParamOfPageSetupXml]不是要求的WordprocessingDocument(OpenXml)类型";
                return ksAnswer;
            }

            // Starts at NotSupport so that a failed parse and an explicit NotSupport key share the
            // same rejection path.
            WordPageSetupEnum pageSetupEnum = WordPageSetupEnum.NotSupport;
            try
            {
                // Parsing ignores case, so a PropKey of "TEXTPATH" selects textpath. An unknown or
                // null name throws, and the catch maps it to NotSupport.
                pageSetupEnum = (WordPageSetupEnum)Enum.Parse(typeof(WordPageSetupEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception ex) { pageSetupEnum = WordPageSetupEnum.NotSupport; }
            if (pageSetupEnum == WordPageSetupEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            // From here on, any exception in a branch is caught below and reported as an invalid
            // property. KsAnswerTxt is left holding whatever the branch had already written.
            try
            {
                DocumentFormat.OpenXml.Wordprocessing.Document testDocDom = mainPart.Document;
                string ret = "";
                switch (pageSetupEnum)
                {
                    // Reads the background only when it is a frame fill with a title attribute. In
                    // every other case the answer is the empty string held in ret.
                    case WordPageSetupEnum.BackgroundFrameTitle: //页一工作区页面的背景设置
                        if (testDocDom.DocumentBackground != null &&
                            testDocDom.DocumentBackground.Background != null &&
                            testDocDom.DocumentBackground.Background.Fill != null &&
                            testDocDom.DocumentBackground.Background.Fill.Type.Value == FillTypeValues.Frame &&
                            testDocDom.DocumentBackground.Background.Fill.Title != null)
                        {
                            // A title attribute that is present but has no value yields the
                            // not-set message instead of the title text.
                            ret = !testDocDom.DocumentBackground.Background.Fill.Title.HasValue ? "没有设置背景" : testDocDom.DocumentBackground.Background.Fill.Title.Value.ToString();
                        }
                        ksAnswer.KsAnswerTxt = ret;
                        break;
                    case WordPageSetupEnum.HeaderPicPersetColor:
                        // Cleared first because the loop below only appends to it. With no header
                        // pictures the answer stays empty.
                        ksAnswer.KsAnswerTxt = "";
                        foreach (var header in mainPart.HeaderParts)
                        {
                            // Only the first picture fill of each header is inspected, and headers
                            // without one are skipped.
                            var blip1 = header.Header.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.BlipFill>().FirstOrDefault();
                            if (blip1 == null)
                            {
                                continue;
                            }
                            var duotone1 = blip1.Blip.Descendants<DocumentFormat.OpenXml.Drawing.Duotone>().FirstOrDefault();
                            if (duotone1 != null)
                            {
                                // Define1 chooses which colour kinds are reported. Each requested
                                // kind found in the duotone adds its value plus a pipe, so two
                                // headers that each carry a preset colour give "a|b|", with a
                                // trailing pipe.
                                if (Define1.Contains("重新着色") && duotone1.Descendants<DocumentFormat.OpenXml.Drawing.PresetColor>().FirstOrDefault() != null)
                                {
                                    ksAnswer.KsAnswerTxt += duotone1.Descendants<DocumentFormat.OpenXml.Drawing.PresetColor>().FirstOrDefault().Val.ToString() + "|";
                                }
                                if (Define1.Contains("主题颜色") && duotone1.Descendants<DocumentFormat.OpenXml.Drawing.SchemeColor>().FirstOrDefault() != null)
                                {
                                    ksAnswer.KsAnswerTxt += duotone1.Descendants<DocumentFormat.OpenXml.Drawing.SchemeColor>().FirstOrDefault().Val.ToString() + "|";
                                }
                            }
                        }
                        break;
                    case WordPageSetupEnum.textpath://水印(水印类型(文字水印)/水印内容返回字符串)
                        // The loop stops with ixx1 on the first header part whose header holds a
                        // VML shape and sets yyy1 to 1 there. If no header has one, including when
                        // there are no header parts, yyy1 stays 0.
                        int HeaderPartCounttextpath = mainPart.HeaderParts.Count();
                        int ixx1 = 0, yyy1 = 0;

                        for (ixx1 = 0; ixx1 < HeaderPartCounttextpath; ixx1++)
                        {
                            yyy1 = 0;
                            if (mainPart.HeaderParts.ElementAt(ixx1).Header.Descendants<Shape>().FirstOrDefault() != null)
                            {
                                yyy1 = 1;
                                break;
                            }
                        }
                        if (yyy1 == 0)
                        {
                            ixx1 = 0;
                            // A missing watermark is reported through ErrInfo, not as answer text.
                            ksAnswer.ErrInfo = "未设置水印";
                            return ksAnswer;
                        }

                        string strtextpath = string.Empty;
                        // Only the first shape of the chosen header is examined. If it has a text
                        // path, its string is the answer. Otherwise one of two messages is
                        // returned, chosen by whether the shape carries image data: picture
                        // watermark instead of text, or no text watermark at all.
                        strtextpath = mainPart.HeaderParts.ElementAt(ixx1).Header.Descendants<Shape>().FirstOrDefault().Descendants<TextPath>().FirstOrDefault() != null
                            ? mainPart.HeaderParts.ElementAt(ixx1).Header.Descendants<Shape>().FirstOrDefault().Descendants<TextPath>().FirstOrDefault().String
                            : (mainPart.HeaderParts.ElementAt(ixx1).Header.Descendants<Shape>().FirstOrDefault().Descendants<ImageData>().FirstOrDefault() == null ? "没有按照题目的要求设置文字水印。" : "设置了图片水印，而题目要求文字水印。");
                        ret = strtextpath;
                        ksAnswer.KsAnswerTxt = strtextpath;
                        break;
                    case WordPageSetupEnum.textpathPos:
                        // Same search for the first header holding a VML shape as in the textpath
                        // branch, used here to decide the watermark's orientation.
                        int HeaderPartCountTextPath = mainPart.HeaderParts.Count();
                        int ixx = 0, yyy = 0;

                        for (ixx = 0; ixx < HeaderPartCountTextPath; ixx++)
                        {
                            yyy = 0;
                            if (mainPart.HeaderParts.ElementAt(ixx).Header.Descendants<Shape>().FirstOrDefault() != null)
                            {
                                yyy = 1;
                                break;
                            }
                        }
                        if (yyy == 0)
                        {
                            ixx = 0;
                            ksAnswer.ErrInfo = "未设置水印";
                            return ksAnswer;
                        }

                        string strStyle = string.Empty;
                        // The style is read only for a text watermark. For a picture-only shape,
                        // strStyle stays empty and the result below is therefore horizontal.
                        if (mainPart.HeaderParts.ElementAt(ixx).Header.Descendants<Shape>().FirstOrDefault().Descendants<TextPath>().FirstOrDefault() != null)
                        {
                            strStyle = mainPart.HeaderParts.ElementAt(ixx).Header.Descendants<Shape>().FirstOrDefault().Style.Value;
                        }
                        // Orientation comes from the shape's inline CSS style. For example,
                        // "position:absolute;rotation:315;..." contains ";rotation:" and gives 斜式,
                        // while a style without it gives 水平.
                        string retRotationTxt = strStyle.IndexOf(";rotation:") > -1 ? "斜式" : "水平";

                        ret = retRotationTxt;
                        ksAnswer.KsAnswerTxt = retRotationTxt;

                        break;
                    case WordPageSetupEnum.textpathOfPic:
                        // Counterpart of the textpath branch for picture watermarks, with the same
                        // search for the first header holding a VML shape.
                        int TotalHeaderPart = mainPart.HeaderParts.Count();
                        int pic = 0, ix = 0;
                        for (ix = 0; ix < TotalHeaderPart; ix++)
                        {
                            pic = 0;
                            if (mainPart.HeaderParts.ElementAt(ix).Header.Descendants<Shape>().FirstOrDefault() != null)
                            {
                                pic = 1;
                                break;
                            }
                        }
                        if (pic == 0)
                        {
                            ix = 0;
                            ksAnswer.ErrInfo = "未设置水印";
                            return ksAnswer;
                        }
                        string txt = string.Empty;
                        // A text path takes precedence over image data. A shape with text gets the
                        // wrong-type message, and a shape with neither gets the not-set message.
                        // Only a picture-only shape yields its image data title.
                        txt = mainPart.HeaderParts.ElementAt(ix).Header.Descendants<Shape>().FirstOrDefault().Descendants<TextPath>().FirstOrDefault() != null
                            ? "设置了文字水印，而题目要求图片水印。"
                            : (mainPart.HeaderParts.ElementAt(ix).Header.Descendants<Shape>().FirstOrDefault().Descendants<ImageData>().FirstOrDefault() == null
                                        ? "没有按照题目的要求设置图片水印。"
                                        : mainPart.HeaderParts.ElementAt(ix).Header.Descendants<Shape>().FirstOrDefault().Descendants<ImageData>().FirstOrDefault().Title);
                        ret = txt;
                        ksAnswer.KsAnswerTxt = txt;
                        break;
                    case WordPageSetupEnum.textpathTotalInfo://水印全部信息
                        // Same header search again; this branch gathers all watermark details into
                        // one pipe-separated string.
                        int TotalHeaderPartOfTextPathInfo = mainPart.HeaderParts.Count();
                        int picOfTextPathInfo = 0, ixOfTextPathInfo = 0;
                        for (ixOfTextPathInfo = 0; ixOfTextPathInfo < TotalHeaderPartOfTextPathInfo; ixOfTextPathInfo++)
                        {
                            picOfTextPathInfo = 0;
                            if (mainPart.HeaderParts.ElementAt(ixOfTextPathInfo).Header.Descendants<Shape>().FirstOrDefault() != null)
                            {
                                picOfTextPathInfo = 1;
                                break;
                            }
                        }
                        if (picOfTextPathInfo == 0)
                        {
                            ixOfTextPathInfo = 0;
                            ksAnswer.ErrInfo = "未设置水印";
                            return ksAnswer;
                        }
                        string txtOfTextPathInfo = string.Empty;
                        // The combined answer is built only for a text watermark. A picture
                        // watermark leaves the answer empty without setting ErrInfo.
                        if (mainPart.HeaderParts.ElementAt(ixOfTextPathInfo).Header.Descendants<Shape>().FirstOrDefault().Descendants<TextPath>().FirstOrDefault() != null)
                        {
                            var shapeTmp = mainPart.HeaderParts.ElementAt(ixOfTextPathInfo).Header.Descendants<Shape>().FirstOrDefault();
                            string strString = shapeTmp.Descendants<TextPath>().FirstOrDefault().String;
                            string strFont = shapeTmp.Descendants<TextPath>().FirstOrDefault().Style.Value;
                            string strShapeStyle = shapeTmp.Style.Value;
                            string strFillColor = shapeTmp.FillColor.Value;
                            // Joins text, text path style and fill colour with pipes, then appends
                            // the orientation and, when present, the transparency, for example
                            // "DRAFT|font-size:1pt|silver|斜式|半透明".
                            txtOfTextPathInfo = string.Format("{0}|{1}|{2}", strString, strFont, strFillColor);
                            txtOfTextPathInfo += strShapeStyle.IndexOf(";rotation:") > -1 ? "|斜式" : "|水平";
                            // Transparency is reported whenever the shape's first fill element has
                            // a non-blank opacity attribute, whatever its value.
                            if (shapeTmp.Descendants<Fill>().FirstOrDefault() != null && !string.IsNullOrWhiteSpace(shapeTmp.Descendants<Fill>().FirstOrDefault().Opacity.Value))
                            {
                                txtOfTextPathInfo += "|半透明";
                            }
                        }
                        ksAnswer.KsAnswerTxt = txtOfTextPathInfo;
                        break;
                    case WordPageSetupEnum.HeaderStyle://页眉的样式检测
                        // Starts empty, and several paths below never assign it, so an
                        // unrecognised layout can come back as an empty answer rather than 其它型.
                        string ruleStyleOfHeader = "";
                        int HeaderPartCount = mainPart.HeaderParts.Count();
                        int ifor = 0, judge = 0;

                        // Picks the first header part showing any structure the classifier
                        // understands: content controls at top level or deeper, alternate content,
                        // a table or a positional tab.
                        for (ifor = 0; ifor < HeaderPartCount; ifor++)
                        {
                            if (mainPart.HeaderParts.ElementAt(ifor).Header.Elements<SdtRun>().FirstOrDefault() != null ||
                                mainPart.HeaderParts.ElementAt(ifor).Header.Elements<SdtBlock>().FirstOrDefault() != null ||
                                mainPart.HeaderParts.ElementAt(ifor).Header.Descendants<SdtRun>().FirstOrDefault() != null ||
                                mainPart.HeaderParts.ElementAt(ifor).Header.Descendants<SdtBlock>().FirstOrDefault() != null ||
                                mainPart.HeaderParts.ElementAt(ifor).Header.Descendants<AlternateContent>().FirstOrDefault() != null ||
                                mainPart.HeaderParts.ElementAt(ifor).Header.Descendants<Table>().FirstOrDefault() != null ||
                                mainPart.HeaderParts.ElementAt(ifor).Header.Descendants<PositionalTab>().FirstOrDefault() != null)
                            {
                                judge = 1;
                                break;
                            }
                        }
                        // When nothing matched, the loop has run ifor up to the part count, so it
                        // must go back to 0 or ElementAt would step past the end. The first header
                        // is then classified as it is. With no header parts at all, ElementAt(0)
                        // throws and the catch reports an invalid property.
                        if (judge == 0)
                        {
                            ifor = 0;
                        }
                        Header header1 = mainPart.HeaderParts.ElementAt(ifor).Header;
                        // The header's top-level children are tested in a fixed order: block
                        // content controls, then paragraphs, then alternate content, then a table.
                        // Only the first kind present is classified.
                        if (header1.Elements<SdtBlock>().FirstOrDefault() != null)
                        {
                            int Sdt_count = header1.Elements<SdtBlock>().Count();
                            // The number of top-level block controls picks the layout family.
                            // Counts 1 and 3 return at once, while 2 and larger counts fall
                            // through to the common assignment at the end of the case.
                            switch (Sdt_count)
                            {
                                case 1:

                                    // Within a single block control, a placeholder (temporary)
                                    // control marks the blank layout before any drawing or id is
                                    // considered.
                                    if (header1.Elements<SdtBlock>().FirstOrDefault().Descendants<TemporarySdt>().FirstOrDefault() != null)
                                    {
                                        ruleStyleOfHeader = "空白";
                                    }

                                    else if (header1.Descendants<AlternateContent>().FirstOrDefault() != null)
                                    {
                                        if (header1.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault() != null)
                                        {
                                            // The drawing is identified by joining its
                                            // DocProperties id and name: id 468 with name "组 468"
                                            // gives "468组 468". Alternate content without
                                            // DocProperties leaves the label empty.
                                            string algpics1 = header1.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Id + header1.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Name.Value.ToString();
                                            ruleStyleOfHeader = "468组 468".Equals(algpics1) ? "细条纹" : "其它型";
                                        }
                                    }
                                    else
                                    {
                                        // Falls back to 其它型 unless the first block control's SdtId
                                        // value equals one of the literal ids below.
                                        ruleStyleOfHeader = "其它型";
                                        if (header1.Elements<SdtBlock>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                        {
                                            string Sdtvalue = header1.Elements<SdtBlock>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                            if ("77738743".Equals(Sdtvalue))
                                            {
                                                ruleStyleOfHeader = "字母表型";
                                            }
                                            else if ("270665196".Equals(Sdtvalue))
                                            {
                                                ruleStyleOfHeader = "堆积型";
                                            }
                                        }

                                    }
                                    ksAnswer.KsAnswerTxt = ruleStyleOfHeader;
                                    return ksAnswer;
                                case 2:
                                    // Two top-level block controls are labelled without further
                                    // checks.
                                    ruleStyleOfHeader = "传统型";
                                    break;
                                case 3:
                                    ruleStyleOfHeader = "其它型";
                                    // Three controls are told apart by the first control's SdtId
                                    // alone. Unmatched or missing ids stay 其它型.
                                    if (header1.Elements<SdtBlock>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                    {
                                        string Sdtvalue1 = header1.Elements<SdtBlock>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();

                                        if ("77807649".Equals(Sdtvalue1))
                                        {
                                            ruleStyleOfHeader = "小室型（偶数页）";
                                        }
                                        else if ("77887899".Equals(Sdtvalue1))
                                        {
                                            ruleStyleOfHeader = "小室型（奇数页)";
                                        }
                                    }
                                    ksAnswer.KsAnswerTxt = ruleStyleOfHeader;
                                    return ksAnswer;
                                default:
                                    ruleStyleOfHeader = "其它型";
                                    break;
                            }
                        }
                        else if (header1.Elements<Paragraph>().FirstOrDefault() != null)
                        {
                            // Paragraph-based headers default to 其它型. They are refined by the
                            // number of inline controls in the first top-level paragraph, and
                            // counts other than 1, 2 and 3 keep the default.
                            ruleStyleOfHeader = "其它型";
                            if (header1.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault() != null)
                            {
                                switch (header1.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().Count())
                                {
                                    case 3://空白型，三栏
                                        // Three inline controls count as the three-column blank
                                        // layout only when one of them is a placeholder.
                                        if (null != header1.Elements<Paragraph>().FirstOrDefault().Descendants<TemporarySdt>().FirstOrDefault())
                                        {
                                            ruleStyleOfHeader = "空白(三栏)";
                                        }
                                        break;
                                    case 1:
                                        // A drawing anywhere in the header takes precedence over
                                        // the control id. Its joined id and name, such as "63组
                                        // 63", is matched against fixed pairs.
                                        if (header1.Descendants<AlternateContent>().FirstOrDefault() != null)
                                        {
                                            if (header1.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault() != null)
                                            {
                                                string shapename = header1.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Id + header1.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Name.Value.ToString();
                                                ruleStyleOfHeader = "63组 63".Equals(shapename) ? "现代型（偶数页）" :
                                                                    "465组 465".Equals(shapename) ? "现代型（奇数页）" :
                                                                    "464文本框 464".Equals(shapename) ? "堆积型" :
                                                                    "41矩形 41".Equals(shapename) ? "奥斯汀" : "其它型";
                                            }
                                        }
                                        else if (header1.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                        {
                                            // Without a drawing, the first inline control's SdtId
                                            // is compared as a decimal string, so a negative id
                                            // such as "-874611903" must match including its sign.
                                            string Sdtvalue3 = header1.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                            ruleStyleOfHeader = "168006723".Equals(Sdtvalue3) ? "原创（偶数页）" :
                                                                "-874611903".Equals(Sdtvalue3) ? "原创（奇数页）" :
                                                                "540890930".Equals(Sdtvalue3) ? "中间（偶数页）" :
                                                                "540932446".Equals(Sdtvalue3) ? "中间（奇数页）" :
                                                                "643548194".Equals(Sdtvalue3) ? "网络" : "其它型";
                                        }
                                        break;
                                    case 2:
                                        // Two inline controls are matched by the first control's
                                        // SdtId. An unmatched or missing id keeps 其它型.
                                        if (header1.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                        {
                                            string Sdtvalue2 = header1.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                            if ("23587694".Equals(Sdtvalue2))
                                            {
                                                ruleStyleOfHeader = "平衡（偶数页）";
                                            }
                                            else if ("-1276170500".Equals(Sdtvalue2))
                                            {
                                                ruleStyleOfHeader = "平衡（奇数页）";
                                            }
                                            else if ("78404852".Equals(Sdtvalue2))
                                            {
                                                ruleStyleOfHeader = "危险性";
                                            }
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // flag1 is false only when the first paragraph has exactly two
                                // positional tabs, at least one centred and at least one
                                // right-aligned. Centre plus right gives 空白(三栏). Centre plus
                                // centre, or three tabs, keeps 其它型.
                                bool flag1 = header1.Elements<Paragraph>().FirstOrDefault().Descendants<PositionalTab>().Count() == 2 && header1.Elements<Paragraph>().FirstOrDefault().Descendants<PositionalTab>().Where(t => t.Alignment.Value == DocumentFormat.OpenXml.Wordprocessing.AbsolutePositionTabAlignmentValues.Center).Count() > 0 ? header1.Elements<Paragraph>().FirstOrDefault().Descendants<PositionalTab>().Where(t => t.Alignment.Value == DocumentFormat.OpenXml.Wordprocessing.AbsolutePositionTabAlignmentValues.Right).Count() <= 0 : true;
                                if (!flag1)
                                {
                                    ruleStyleOfHeader = "空白(三栏)";
                                }
                            }
                        }
                        else if (header1.Elements<AlternateContent>().FirstOrDefault() != null)
                        {
                            // A header whose top-level content starts with alternate content is
                            // identified by its drawing's joined id and name, for example "248矩形
                            // 7". Without DocProperties nothing is assigned and the answer stays
                            // empty.
                            if (header1.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault() != null)
                            {
                                string EleVlaue = header1.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Id + header1.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Name.Value.ToString();

                                ruleStyleOfHeader = "225组 196".Equals(EleVlaue) ? "瓷砖型" :
                                                    "248矩形 7".Equals(EleVlaue) ? "透视" :
                                                    "59矩形 4".Equals(EleVlaue) ? "新闻纸" :
                                                   "473文本框 473".Equals(EleVlaue) ? "运动型（偶数页）" :
                                                    "475文本框 475".Equals(EleVlaue) ? "运动型（奇数页）" : "其它型";
                                ksAnswer.KsAnswerTxt = ruleStyleOfHeader;
                            }
                        }
                        else if (header1.Elements<Table>().FirstOrDefault() != null)
                        {
                            // Table headers are told apart by which of three properties the first
                            // table carries: table borders, default cell margins and table
                            // indentation.
                            TableBorders tbl = header1.Elements<Table>().FirstOrDefault().Descendants<TableBorders>().FirstOrDefault();
                            TableCellMarginDefault ttl = header1.Elements<Table>().FirstOrDefault().Descendants<TableCellMarginDefault>().FirstOrDefault();
                            TableIndentation tll = header1.Elements<Table>().FirstOrDefault().Descendants<TableIndentation>().FirstOrDefault();

                            // The order of the tests matters. Borders plus indentation is tested
                            // before indentation alone, and margins are only looked at when there
                            // is no indentation.
                            if (tbl != null && tll != null)
                                ruleStyleOfHeader = "反差型（偶数页）";
                            else if (tll != null)
                                ruleStyleOfHeader = "反差型（奇数页）";
                            else if (tbl != null && ttl != null)
                                ruleStyleOfHeader = "年刊型";
                            else if (ttl != null)
                            {
                                // With margins but neither borders nor indentation, the first
                                // cell-level control's id chooses among three labels. Other ids
                                // leave the label empty.
                                if (header1.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                {
                                    string Sdtvalue4 = header1.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                    if ("77625188".Equals(Sdtvalue4))
                                    {
                                        ruleStyleOfHeader = "朴素型（偶数页）";
                                    }
                                    else if ("77677290".Equals(Sdtvalue4))
                                    {
                                        ruleStyleOfHeader = "朴素型（奇数页）";
                                    }
                                    else if ("77580493".Equals(Sdtvalue4))
                                    {
                                        ruleStyleOfHeader = "边线型";
                                    }
                                }
                            }
                            else if (header1.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                            {
                                // Reached when the table has neither indentation nor margins, with
                                // or without borders. The first cell-level control's id picks one
                                // of four labels or 其它型.
                                string Sdtvalue5 = header1.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                ruleStyleOfHeader = "78223375".Equals(Sdtvalue5) ? "飞越型（偶数页）" :
                                                    "78273368".Equals(Sdtvalue5) ? "飞越型（奇数页）" :
                                                    "23280118".Equals(Sdtvalue5) ? "拼版型（偶数页）" :
                                                    "23771477".Equals(Sdtvalue5) ? "拼版型（奇数页）" : "其它型";
                            }
                            ksAnswer.KsAnswerTxt = ruleStyleOfHeader;
                        }
                        // Common exit for every header path that does not return early, so the
                        // label computed above, possibly empty, is written here.
                        ksAnswer.KsAnswerTxt = ruleStyleOfHeader;
                        break;
                    case WordPageSetupEnum.FooterStyleAndContent://页脚的样式检测
                        // Footers are scanned in part order, and the first one matching a rule
                        // decides the answer. Each break inside the loop leaves only the loop, and
                        // the case then ends at the break after it.
                        string ruleStyle = "";
                        int FooterPartCount = mainPart.FooterParts.Count();
                        for (int ifooter = 0; ifooter < FooterPartCount; ifooter++)
                        {
                            // A footer with Spacing elements settles the answer even when it has
                            // only one. One Spacing gives an empty answer. More than one gives
                            // 瓷砖型, a pipe, and all of the footer's text elements joined without
                            // separators.
                            if (mainPart.FooterParts.ElementAt(ifooter).Footer.Descendants<Spacing>().FirstOrDefault() != null)
                            {
                                if (mainPart.FooterParts.ElementAt(ifooter).Footer.Descendants<Spacing>().Count() > 1)
                                {
                                    ruleStyle = "瓷砖型";
                                    string Ftxt = string.Empty;
                                    foreach (Text item in mainPart.FooterParts.ElementAt(ifooter).Footer.Descendants<Text>())
                                    {
                                        Ftxt += item.Text;
                                    }
                                    ruleStyle = string.Format("瓷砖型|{0}", Ftxt);
                                }
                                ksAnswer.KsAnswerTxt = ruleStyle;
                                break;
                            }
                            else if (mainPart.FooterParts.ElementAt(ifooter).Footer.Descendants<TopBorder>().FirstOrDefault() != null)
                            {
                                // A top border in a footer without Spacing marks 字母表型, again
                                // followed by a pipe and the joined text of that footer.
                                ruleStyle = "字母表型";
                                string Ftxt = string.Empty;
                                foreach (Text item in mainPart.FooterParts.ElementAt(ifooter).Footer.Descendants<Text>())
                                {
                                    Ftxt += item.Text;
                                }
                                ksAnswer.KsAnswerTxt = string.Format("字母表型|{0}", Ftxt);
                                ruleStyle = string.Format("字母表型|{0}", Ftxt);
                                break;
                            }
                            else if (mainPart.FooterParts.ElementAt(ifooter).Footer.Elements<Paragraph>().FirstOrDefault() == null)
                            {

                            }
                            else
                            {
                                // Reached only for a footer with a top-level paragraph. Footers
                                // without one fall into the empty branch above, and the loop moves
                                // on to the next footer.
                                Footer footer1 = mainPart.FooterParts.ElementAt(ifooter).Footer;
                                // When the first paragraph has inline controls, the footer counts
                                // as three-column blank only with exactly three controls and a
                                // placeholder. Any other control layout moves on to the next
                                // footer.
                                if (footer1.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault() != null)
                                {
                                    int Sdt_count = footer1.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().Count();
                                    if (Sdt_count == 3 && footer1.Elements<Paragraph>().FirstOrDefault().Descendants<TemporarySdt>().FirstOrDefault() != null)
                                    {
                                        ruleStyle = "空白(三栏)";
                                        // Unlike the header branch, the footer answer also carries
                                        // the footer's whole inner text after a pipe, for example
                                        // "空白(三栏)|Page 1".
                                        ksAnswer.KsAnswerTxt = string.Format("{0}|{1}", ruleStyle, footer1.InnerText);

                                        break;
                                    }
                                }
                                else
                                {
                                    // Same positional-tab rule as for headers: two tabs, one
                                    // centred and one right-aligned, mark the three-column blank
                                    // layout.
                                    bool flag = footer1.Elements<Paragraph>().FirstOrDefault().Descendants<PositionalTab>().Count() == 2 && footer1.Elements<Paragraph>().FirstOrDefault().Descendants<PositionalTab>().Where(t => t.Alignment.Value == DocumentFormat.OpenXml.Wordprocessing.AbsolutePositionTabAlignmentValues.Center).Count() > 0 ? footer1.Elements<Paragraph>().FirstOrDefault().Descendants<PositionalTab>().Where(t => t.Alignment.Value == DocumentFormat.OpenXml.Wordprocessing.AbsolutePositionTabAlignmentValues.Right).Count() <= 0 : true;
                                    if (!flag)
                                    {
                                        ruleStyle = "空白(三栏)";
                                        ksAnswer.KsAnswerTxt = string.Format("{0}|{1}", ruleStyle, footer1.InnerText);

                                        break;
                                    }
                                }
                            }
                        }
                        // If no footer matched any rule, this branch never assigns KsAnswerTxt.
                        break;
                    case WordPageSetupEnum.TextBoxContent:
                        string strTxt = string.Empty;
                        int totalTextBox = 0;
                        // Find_TextFrameNum is a 1-based index into the body's text box contents
                        // in document order. A value of 3 with only two text boxes is rejected
                        // here with empty text.
                        totalTextBox = mainPart.Document.Body.Descendants<DocumentFormat.OpenXml.Office2010.Word.DrawingShape.TextBoxInfo2>().Count();
                        if (this.Find_TextFrameNum > totalTextBox)
                        {
                            ksAnswer.ErrInfo = "找的第" + this.Find_TextFrameNum + "没在指定的文档范围之内！";
                            ksAnswer.KsAnswerTxt = strTxt;
                            break;
                        }

                        // Subtracting 1 converts to a 0-based index, so a value of 2 picks the
                        // second text box. A value below 1 makes ElementAt throw, which ends in
                        // the outer catch.
                        DocumentFormat.OpenXml.Office2010.Word.DrawingShape.TextBoxInfo2 rTxtbIfo = mainPart.Document.Body.Descendants<DocumentFormat.OpenXml.Office2010.Word.DrawingShape.TextBoxInfo2>().ElementAt(this.Find_TextFrameNum - 1);
                        int intTxtCount = rTxtbIfo.Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>().Count();
                        // The answer is all of the text box's text elements joined in order, with
                        // no separators between runs or paragraphs.
                        for (int k = 0; k < intTxtCount; k++)
                        {
                            strTxt += rTxtbIfo.Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>().ElementAt(k).InnerText;
                        }
                        ksAnswer.KsAnswerTxt = strTxt;
                        break;
                    case WordPageSetupEnum.TextBoxRotation:
                        string strTxtRooatio = string.Empty;
                        // Rectangles are counted first. Only when the index is beyond them does
                        // the branch switch to VML shapes, and the index then counts shapes alone,
                        // not rectangles plus shapes.
                        int totalRectangle = mainPart.Document.Body.Descendants<Rectangle>().Count();
                        bool isHaveShape = false;
                        if (this.Find_TextFrameNum > totalRectangle)
                        {
                            totalRectangle = mainPart.Document.Body.Descendants<Shape>().Count();
                            isHaveShape = true;
                        }

                        if (this.Find_TextFrameNum > totalRectangle)
                        {
                            ksAnswer.ErrInfo = "找的第" + this.Find_TextFrameNum + "没在指定的文档范围之内！";
                            ksAnswer.KsAnswerTxt = strTxtRooatio;
                            break;
                        }

                        string strStyleRotation = string.Empty;
                        if (!isHaveShape)
                        {
                            Rectangle rRectangle = mainPart.Document.Body.Descendants<Rectangle>().ElementAt(this.Find_TextFrameNum - 1);
                            strStyleRotation = rRectangle.Style.Value;
                        }
                        else
                        {
                            var shape = mainPart.Document.Body.Descendants<Shape>().ElementAt(this.Find_TextFrameNum - 1);
                            strStyleRotation = shape.Style.Value;
                        }

                        // The lazy group captures up to the next semicolon, so
                        // "position:absolute;rotation:30;z-index:1" gives "30". A rotation with no
                        // semicolon after it, or no rotation at all, leaves the answer empty.
                        Regex reg = new Regex(@"rotation:(.+?);");
                        if (reg.IsMatch(strStyleRotation))
                        {
                            strTxtRooatio = reg.Match(strStyleRotation).Groups[1].ToString();
                        }

                        ksAnswer.KsAnswerTxt = strTxtRooatio;
                        break;
                    case WordPageSetupEnum.TextBoxInSertMERGEFORMAT:
                        string instrText = string.Empty;

                        // Same 1-based text box selection and range check as the TextBoxContent
                        // branch.
                        int totalTextBoxIn = mainPart.Document.Body.Descendants<DocumentFormat.OpenXml.Office2010.Word.DrawingShape.TextBoxInfo2>().Count();
                        if (this.Find_TextFrameNum > totalTextBoxIn)
                        {
                            ksAnswer.ErrInfo = "找的第" + this.Find_TextFrameNum + "没在指定的文档范围之内！";
                            ksAnswer.KsAnswerTxt = instrText;
                            break;
                        }

                        DocumentFormat.OpenXml.Office2010.Word.DrawingShape.TextBoxInfo2 rTxtbIfoIn = mainPart.Document.Body.Descendants<DocumentFormat.OpenXml.Office2010.Word.DrawingShape.TextBoxInfo2>().ElementAt(this.Find_TextFrameNum - 1);
                        int runCount = 0, ChildElements = 0;
                        string localName = string.Empty;
                        // Only the first paragraph inside the chosen text box is searched for
                        // field instructions.
                        if (rTxtbIfoIn.Descendants<Paragraph>().FirstOrDefault() != null)
                        {
                            runCount = rTxtbIfoIn.Descendants<Paragraph>().FirstOrDefault().Descendants<Run>().Count();
                            for (int k1 = 0; k1 < runCount; k1++)
                            {
                                // Each run's child elements are checked by local name. Any element
                                // named instrText, in any letter case, is treated as a field
                                // instruction.
                                ChildElements = rTxtbIfoIn.Descendants<Paragraph>().FirstOrDefault().Descendants<Run>().ElementAt(k1).ChildElements.Count;
                                if (ChildElements <= 0)
                                {
                                    continue;
                                }
                                for (int k2 = 0; k2 < ChildElements; k2++)
                                {
                                    localName = rTxtbIfoIn.Descendants<Paragraph>().FirstOrDefault().Descendants<Run>().ElementAt(k1).ChildElements[k2].LocalName;
                                    if (localName.Equals("instrText", System.StringComparison.OrdinalIgnoreCase))//#1.修改有字段，就返回字段
                                    {
                                        string Quotas = rTxtbIfoIn.Descendants<Paragraph>().FirstOrDefault().Descendants<Run>().ElementAt(k1).ChildElements[k2].InnerText;
                                        if (Quotas.IndexOf("MERGEFORMAT") > -1)
                                        {
                                            // Instructions containing MERGEFORMAT are collected in
                                            // order and joined with commas, so two matches A and B
                                            // give "A,B". Instructions without MERGEFORMAT are
                                            // ignored.
                                            instrText = !string.IsNullOrEmpty(instrText) ? instrText + "," + Quotas : Quotas;
                                        }
                                    }
                                }
                            }
                        }

                        ksAnswer.KsAnswerTxt = instrText;
                        break;


                    case WordPageSetupEnum.TextBoxTop://将文本框的y轴值返回

                        string yValue2 = string.Empty;

                        int totalTextBoxy2 = mainPart.Document.Body.Descendants<DocumentFormat.OpenXml.Office2010.Word.DrawingShape.TextBoxInfo2>().Count();
                        // An out-of-range request sets only ErrInfo here; this branch does not
                        // assign KsAnswerTxt on that path.
                        if (this.Find_TextFrameNum > totalTextBoxy2)
                        {
                            ksAnswer.ErrInfo = "找的第" + this.Find_TextFrameNum + "没在指定的文档范围之内！";
                            break;
                        }

                        DocumentFormat.OpenXml.Office2010.Word.DrawingShape.TextBoxInfo2 rTxtbIfoy2 = mainPart.Document.Body.Descendants<DocumentFormat.OpenXml.Office2010.Word.DrawingShape.TextBoxInfo2>().ElementAt(this.Find_TextFrameNum - 1);
                        // Climbs four ancestors from the text box content to the drawing element
                        // that holds its position and expects that element's first child to be a
                        // SimplePosition. Any other first child makes the as-cast give null, and
                        // the answer stays empty.
                        DocumentFormat.OpenXml.Drawing.Wordprocessing.SimplePosition tt = rTxtbIfoy2.Parent.Parent.Parent.Parent.ElementAt(0) as DocumentFormat.OpenXml.Drawing.Wordprocessing.SimplePosition;

                        if (tt != null)
                        {
                            // The Y coordinate is parsed into an Int64 and written back as a plain
                            // decimal string.
                            Int64 temp = Int64.Parse(tt.Y.Value.ToString());
                            yValue2 = temp.ToString();
                        }
                        ksAnswer.KsAnswerTxt = yValue2;
                        break;

                    // Other enum values pass the parse but produce neither an answer nor an error.
                    default:
                        break;
                }
            }
            catch
            {
                // Reached on any exception from the branches. Text already placed in KsAnswerTxt
                // is kept alongside this error.
                ksAnswer.ErrInfo = "无效属性信息";
                return ksAnswer;
            }

            // Normal exit. Most error conditions above return early, while out-of-range text box
            // requests arrive here with ErrInfo set.
            return ksAnswer;
        }
    }
}
