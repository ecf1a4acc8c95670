/*
 * Reads one formatting property of text in a Word document through the Open XML SDK and returns it
 * as text in a KsAnswerOfString. GetKsAnswer takes the MainDocumentPart and picks the property
 * from OpvbKey.PropKey. Most cases then find the paragraph given by Para, which is one-based and
 * in some cases -1 for a document-wide search, and in it the first child element whose text lies
 * inside Find. From that run it reads the w14 fill, outline, reflection or shadow, or the spacing,
 * size or color; other cases read the numbering part or the theme's hyperlink colors. Hex colors
 * pass through word_Get_tTestColor and word_TestColorChange, which give Chinese color names or
 * red, green and blue components, and theme references pass through word_TestContentChange_xml.
 * The methods keep no state of their own; they read Para, Find, Count and OpvbKey, and any
 * exception in the property branches becomes one generic ErrInfo message.
 */
using System;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using Wordprocessing = DocumentFormat.OpenXml.Wordprocessing; //获取命名空间
using DalmeNo.ParseParam;


namespace DalmeNo.OpenXML
{
    /// <summary>
    /// Para, Find, Count and OpvbKey, which the method reads, are not declared in this class and
    /// reach it through AbstractWordParseParamOfParaFind.
    /// </summary>
    class WordParseParamOfParaFindXml:AbstractWordParseParamOfParaFind
    {
        /// <summary>
        /// Takes the document's MainDocumentPart as obj; scoringResourcePath is not read. The value
        /// goes into KsAnswerTxt, and ErrInfo explains a wrong input type, an unknown property key
        /// or a document whose structure does not fit the chosen branch. All property branches run
        /// inside one try, so a missing paragraph, run or attribute is reported through ErrInfo
        /// rather than thrown to the caller.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Created before any check so that every early return, including the type and key
            // checks, has an object that can carry ErrInfo.
            KsAnswerOfString kaOStr = new KsAnswerOfString();


            // Only a MainDocumentPart is accepted; null or any other object type returns at once
            // with ErrInfo set and no KsAnswerTxt.
            if (!(obj is MainDocumentPart)) { kaOStr.ErrInfo = "[WordParseParamOfParaFindXml]不是要求的WordprocessingDocument(OpenXml)类型"; return kaOStr; }
            WordParaFindEnum tWordParaFindEnum = WordParaFindEnum.NotSupport;
            try
            {
                // The key is matched against the WordParaFindEnum names ignoring case, so
                // "filltexteffect" selects FillTextEffect. A null OpvbKey, a null key or an
                // unknown name throws, and the catch below turns any of these into NotSupport.
                tWordParaFindEnum = (WordParaFindEnum)Enum.Parse(typeof(WordParaFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                tWordParaFindEnum = WordParaFindEnum.NotSupport;
            }
            // NotSupport covers both a key that failed to parse and a key that names NotSupport
            // itself; either way the method stops here.
            if (tWordParaFindEnum == WordParaFindEnum.NotSupport) { kaOStr.ErrInfo = "不支持的属性类型！"; return kaOStr; }
            
            MainDocumentPart mdPart = (MainDocumentPart)obj;
            try
            {
                
                Document document = mdPart.Document;

                // Scratch strings for the FillTextEffect branch: tString is the main fill
                // description, tJianTou the theme name appended after a comma, tJiTheme the
                // numeric theme index as text and tTiji the schema token from w:color. The
                // TextOutlineEffectColor case reuses tJianTou.
                String tString="", tJianTou="",tJiTheme = "",tTiji = "";
                DocumentFormat.OpenXml.Wordprocessing.RunProperties tRunProperties = null;

                // Describes the w14 text fill of the matched run, and falls back to the plain
                // w:color when the run has no text fill.
                if (tWordParaFindEnum == WordParaFindEnum.FillTextEffect)
                {
                    #region
                    // Para is one-based here. A Para of 0, of -1 or beyond the paragraph count
                    // gives null, and the loop below then throws into the outer catch, which
                    // reports 无效属性信息.
                    Paragraph p = mdPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(Para - 1);
                    
                    int j = 0;
                    // Finds the first child of the paragraph whose non-blank text is contained in
                    // Find; the child's text is looked up inside Find, not the other way round.
                    // With Find "Hello World" and runs "Hello " and "World", the run "Hello "
                    // matches. Children with no text, such as paragraph properties, are passed
                    // over.
                    for (; j < p.ChildElements.Count; j++)
                    {
                        string temstr = p.ChildElements[j].InnerText;

                        if (!String.IsNullOrWhiteSpace(temstr) && Find.Contains(temstr))
                        {
                            // First() throws if the matched child has no RunProperties, as with a
                            // run that carries no rPr element; the outer catch then sets ErrInfo.
                            tRunProperties = p.ChildElements[j].Descendants<DocumentFormat.OpenXml.Wordprocessing.RunProperties>().First();
                            break;
                        }

                    }
                    // j reaches the child count only when the loop ran to the end without a break,
                    // which is how "not found" is told apart; an empty paragraph also ends up
                    // here.
                    if (j == p.ChildElements.Count)
                    {
                        kaOStr.KsAnswerTxt = "全文中没有" + Find + "信息";
                        return kaOStr;
                    }
                    // The order of tests decides the answer: the w14 text fill is checked first
                    // (no fill, then solid, then gradient), then the plain w:color, then "填充 - 无".
                    // A run with both a text fill and a w:color reports the text fill. A text fill
                    // holding none of the three leaves tString empty.
                    if (tRunProperties.FillTextEffect != null)
                    {
                        if (tRunProperties.FillTextEffect.NoFillEmpty != null)
                        {
                            tString = "填充 - 无";
                        }
                        else if (tRunProperties.FillTextEffect.SolidColorFillProperties != null)
                        {
                            if (tRunProperties.FillTextEffect.SolidColorFillProperties.RgbColorModelHex != null)
                            {
                                // The hex sRGB value becomes a Chinese color name or red, green
                                // and blue components through word_Get_tTestColor.
                                tString = "纯色填充 - " + word_Get_tTestColor(tRunProperties.FillTextEffect.SolidColorFillProperties.RgbColorModelHex.Val.Value);
                            }
                            else if (tRunProperties.FillTextEffect.SolidColorFillProperties.SchemeColor != null)
                            {
                                // The numeric theme index comes from the run's w:color themeColor,
                                // not from the scheme color itself, and is taken only when it is
                                // not None; otherwise tJiTheme stays empty and the ThemeColorName2
                                // lookup gives an empty string. A run without w:color throws here
                                // into the outer catch.
                                if (tRunProperties.Color.ThemeColor.Value != ThemeColorValues.None)
                                {
                                    tJiTheme = Convert.ToInt32(tRunProperties.Color.ThemeColor.Value).ToString();

                                }

                                tString = "纯色填充 - " + word_TestContentChange_xml("ThemeColorName2", mdPart, tJiTheme);

                                // The scheme color's string form is looked up in the
                                // ThemeColorName1 table, which keys on schema tokens such as
                                // "accent1" and short forms such as "bg1".
                                tJianTou = tRunProperties.FillTextEffect.SolidColorFillProperties.SchemeColor.Val.ToString();
                                tJianTou = word_TestContentChange_xml("ThemeColorName1", mdPart, tJianTou);
                                // Alpha is stored in thousandths of a percent, and Val / 1000 is
                                // integer division, so 40000 becomes " 透明度40%" and 40500 is cut
                                // down to 40 as well.
                                if (tRunProperties.FillTextEffect.SolidColorFillProperties.SchemeColor.Descendants<DocumentFormat.OpenXml.Office2010.Word.Alpha>().FirstOrDefault() != null)
                                {
                                    tJianTou = tJianTou + " 透明度" + (tRunProperties.FillTextEffect.SolidColorFillProperties.SchemeColor.Descendants<DocumentFormat.OpenXml.Office2010.Word.Alpha>().FirstOrDefault().Val / 1000) + "%";
                                }
                            }
                            else
                            {
                                tString = "纯色填充 - 无";
                            }

                        }
                        else if (tRunProperties.FillTextEffect.GradientFillProperties != null && tRunProperties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientStopList>().FirstOrDefault() != null)
                        {
                            if (tRunProperties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientStopList>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Office2010.Word.RgbColorModelHex>().FirstOrDefault() != null)
                            {
                                tString = "渐变填充 - " + word_Get_tTestColor(tRunProperties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientStopList>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Office2010.Word.RgbColorModelHex>().FirstOrDefault().Val.Value);
                            }
                            else if (tRunProperties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientStopList>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Office2010.Word.SchemeColor>().FirstOrDefault() != null)
                            {
                                // Here the numeric index comes from the first scheme color in the
                                // stop list, cast from its enum to int. It is skipped only when
                                // the run has a w:color whose themeColor is explicitly None, which
                                // leaves tJiTheme empty.
                                if (tRunProperties.Color == null || tRunProperties.Color.ThemeColor == null || tRunProperties.Color.ThemeColor.Value != DocumentFormat.OpenXml.Wordprocessing.ThemeColorValues.None)
                                {
                                    tJiTheme = Convert.ToInt32(tRunProperties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientStopList>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Office2010.Word.SchemeColor>().FirstOrDefault().Val.Value).ToString();
                                }
                                tString = "渐变填充 - " + word_TestContentChange_xml("ThemeColorName2", mdPart, tJiTheme);

                                // InnerText of the enum attribute is the schema token, for example
                                // "accent2", which is the form the ThemeColorName1 table expects.
                                tJianTou = tRunProperties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientStopList>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Office2010.Word.SchemeColor>().FirstOrDefault().Val.InnerText;
                                tJianTou = word_TestContentChange_xml("ThemeColorName1", mdPart, tJianTou);

                                // Same thousandths-of-a-percent conversion as in the solid branch,
                                // read from the first scheme color's alpha.
                                if (tRunProperties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientStopList>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Office2010.Word.SchemeColor>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Office2010.Word.Alpha>().FirstOrDefault() != null)
                                {
                                    tJianTou = tJianTou + " 透明度" + (tRunProperties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientStopList>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Office2010.Word.SchemeColor>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Office2010.Word.Alpha>().FirstOrDefault().Val / 1000) + "%";
                                }
                            }
                            else
                            {
                                tString = "渐变填充 - 无";
                            }
                        }
                    }
                    else if (tRunProperties.Color != null)
                    {
                        // With a theme color on w:color, tTiji carries the schema token for the
                        // name table and tJiTheme the enum's integer for the theme-dependent
                        // table. The main text shows the index label, and the token's label
                        // follows after the comma.
                        if (tRunProperties.Color.ThemeColor != null)
                        {
                            tTiji = tRunProperties.Color.ThemeColor.InnerText;
                            tJiTheme = Convert.ToInt32(tRunProperties.Color.ThemeColor.Value).ToString();
                            tTiji = word_TestContentChange_xml("ThemeColorName1", mdPart, tTiji);
                            tJiTheme = word_TestContentChange_xml("ThemeColorName2", mdPart, tJiTheme);
                            tString = "纯色填充 - " + tJiTheme;
                            tJianTou = tTiji;
                        }
                        else
                        {
                            // Without a theme color the hex value in w:val goes through
                            // word_Get_tTestColor; a value of "auto" is not hex and ends in the
                            // outer catch.
                            tJiTheme = tRunProperties.Color.Val.Value;

                            tString = "纯色填充 - " + word_Get_tTestColor(tJiTheme);

                        }

                    }
                    else
                    {
                        tString = "填充 - 无";
                    }

                    // IndexOf returns -1 or a position inside the trimmed string, never its
                    // length, so the comma depends only on tJianTou being non-empty. A solid
                    // scheme fill gives "纯色填充 - <index label>, <token label>", while an RGB fill
                    // gives only "纯色填充 - <color name>".
                    kaOStr.KsAnswerTxt = tString + (tString.Trim().IndexOf("-") != tString.Trim().Length && tJianTou != "" ? ", " : "") + tJianTou;
                    #endregion
                }
                else if (tWordParaFindEnum == WordParaFindEnum.FillTextEffectType)
                {
                    // Reports only the gradient kind of the text fill; "无" stays when the run has
                    // no text fill or its fill holds no gradient.
                    kaOStr.KsAnswerTxt = "无";
                    DocumentFormat.OpenXml.Wordprocessing.RunProperties tRunProPerties = null;
                    Paragraph p = mdPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(Para - 1);
                    int j = 0;
                    // Same paragraph and run selection as FillTextEffect, including the null
                    // paragraph for an out-of-range Para.
                    for (; j < p.ChildElements.Count; j++)
                    {
                        string temstr = p.ChildElements[j].InnerText;

                        if (!String.IsNullOrWhiteSpace(temstr) && Find.Contains(temstr))
                        {
                            tRunProPerties = p.ChildElements[j].Descendants<DocumentFormat.OpenXml.Wordprocessing.RunProperties>().First();
                            break;
                        }

                    }

                    if (j == p.ChildElements.Count)
                    {
                        kaOStr.KsAnswerTxt = "全文中没有" + Find + "信息";
                        return kaOStr;
                    }
                    if (tRunProPerties.FillTextEffect != null)
                    {
                        StringBuilder gradFillInfo = new StringBuilder();

                        // The gradient is searched at any depth under the text fill, and the first
                        // one found decides.
                        if (tRunProPerties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientFillProperties>().Count() > 0)
                        {
                            DocumentFormat.OpenXml.Office2010.Word.GradientFillProperties gradFill = tRunProPerties.FillTextEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientFillProperties>().FirstOrDefault();
                            DocumentFormat.OpenXml.Office2010.Word.LinearShadeProperties linearShade = gradFill.Descendants<DocumentFormat.OpenXml.Office2010.Word.LinearShadeProperties>().FirstOrDefault();

                            if (linearShade != null)
                            {
                                // A linear gradient reports its angle attribute as stored, with no
                                // conversion to degrees.
                                gradFillInfo.Append(string.Format("线性|方向角度:{0}", linearShade.Angle.Value));
                            }
                            else
                            {
                                // Without a linear shade a path shade is tried, and circle,
                                // rectangle and shape map to 射线, 矩形 and 路径. A gradient with
                                // neither leaves gradFillInfo empty, so the answer becomes an
                                // empty string rather than "无".
                                DocumentFormat.OpenXml.Office2010.Word.PathShadeProperties pathShade = gradFill.Descendants<DocumentFormat.OpenXml.Office2010.Word.PathShadeProperties>().FirstOrDefault();

                                if (pathShade != null)
                                {
                                    switch (pathShade.Path.Value)
                                    {
                                        case DocumentFormat.OpenXml.Office2010.Word.PathShadeTypeValues.Circle:
                                            gradFillInfo.Append("射线");
                                            break;
                                        case DocumentFormat.OpenXml.Office2010.Word.PathShadeTypeValues.Rect:
                                            gradFillInfo.Append("矩形");
                                            break;
                                        case DocumentFormat.OpenXml.Office2010.Word.PathShadeTypeValues.Shape:
                                            gradFillInfo.Append("路径");
                                            break;
                                    }
                                }
                            }

                            kaOStr.KsAnswerTxt = gradFillInfo.ToString();
                        }
                    }
                }
                else if (tWordParaFindEnum == WordParaFindEnum.FontSpacing || tWordParaFindEnum == WordParaFindEnum.Points || tWordParaFindEnum == WordParaFindEnum.FontColor || tWordParaFindEnum == WordParaFindEnum.TextShadowStyle)
                {
                    #region

                    // These four properties share one scan. The answer starts empty, so a matched
                    // run that lacks the requested attribute yields an empty string.
                    kaOStr.KsAnswerTxt = "";
                    DocumentFormat.OpenXml.Wordprocessing.RunProperties runProperties = null;
                    Paragraph p = mdPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(Para - 1);

                    // A Para of -1 scans the document from the first paragraph; any other value
                    // scans just that one paragraph, counted from one.
                    int startPara = ((Para == -1) ? 0 : (Para - 1));
                    int endPara = 0;
                    if (Para == -1)
                    {
                        int paraCount = mdPart.Document.Body.Descendants<Paragraph>().Count();
                        // The whole-document scan stops at 2000 paragraphs: with 5000 paragraphs
                        // endPara becomes 1999, so indices 0 to 1999 are visited. Each step
                        // enumerates the body's paragraphs again to reach pIndex, so the cap also
                        // bounds that repeated walk.
                        int maxIterator = 2000;
                        if (paraCount > maxIterator)
                        {
                            paraCount = maxIterator;
                        }
                        endPara = paraCount - 1;
                    }
                    else
                    {
                        endPara = Para - 1;
                    }

                    // An empty body with Para of -1 gives endPara -1, so the loop does not run and
                    // the not-found text is returned.
                    for (int pIndex = startPara; pIndex <= endPara; pIndex++)
                    {
                        p = mdPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(pIndex);
                        for (int j = 0; j < p.ChildElements.Count; j++)
                        {
                            string temstr = p.ChildElements[j].InnerText;

                            // Same match rule as before: the child's text must be non-blank and
                            // must appear inside Find.
                            if (String.IsNullOrWhiteSpace(temstr)) { continue; }
                            if (!Find.Contains(temstr)) { continue; }
                            runProperties = p.ChildElements[j].Descendants<DocumentFormat.OpenXml.Wordprocessing.RunProperties>().First();
                            // The first matching run decides. The return after the switch ends the
                            // search even when that run lacks the requested attribute.
                            switch (tWordParaFindEnum)
                            {
                                case WordParaFindEnum.FontSpacing:
                                    if (runProperties.Spacing != null)
                                    {
                                        // The run's w:spacing value is returned as a plain
                                        // integer, in the units stored in the file.
                                        kaOStr.KsAnswerTxt = ((Int32Value)runProperties.Spacing.Val).ToString();
                                    }
                                    break;
                                case WordParaFindEnum.Points:
                                    // w:sz is stored in half-points, so it is halved as a double:
                                    // 21 gives "10.5" and 24 gives "12". A run without w:sz throws
                                    // and is reported through the outer catch.
                                    kaOStr.KsAnswerTxt = (Convert.ToDouble(runProperties.FontSize.Val.Value) / 2d).ToString();
                                    break;
                                case WordParaFindEnum.FontColor:
                                    if (runProperties.Color != null)
                                    {
                                        // The raw w:val of w:color is returned, for example
                                        // "FF0000", without the name lookup the fill branches use.
                                        kaOStr.KsAnswerTxt = ((StringValue)runProperties.Color.Val).ToString();
                                    }
                                    break;
                                case WordParaFindEnum.TextShadowStyle:
                                    if (runProperties.Shadow14 != null)
                                    {
                                        // The w14 shadow counts as inner when both scaling factors
                                        // and both skew angles are zero and alignment is none; any
                                        // other value makes it outer. A run without w14:shadow
                                        // keeps the empty answer.
                                        if (runProperties.Shadow14.VerticalScalingFactor == 0 && runProperties.Shadow14.VerticalSkewAngle == 0 && runProperties.Shadow14.HorizontalScalingFactor == 0 && runProperties.Shadow14.HorizontalSkewAngle == 0 && runProperties.Shadow14.Alignment == DocumentFormat.OpenXml.Office2010.Word.RectangleAlignmentValues.None)
                                        {
                                            kaOStr.KsAnswerTxt = "msoShadowStyleInnerShadow";
                                        }
                                        else
                                        {
                                            kaOStr.KsAnswerTxt = "msoShadowStyleOuterShadow";
                                        }
                                    }
                                    break;
                            }
                            return kaOStr;
                        }
                    }
                    // Reached only when no paragraph in the range had a matching child.
                    kaOStr.KsAnswerTxt = "全文中没有" + Find + "信息";
                    #endregion
                }
                else
                {
                    // Each remaining property has its own case. Several of them select the
                    // paragraph and run exactly as FillTextEffect does, while the numbering and
                    // theme cases ignore Para and Find.
                    switch (tWordParaFindEnum)
                    {
                        // Answers "true" when the matched run carries a w14 reflection and "false"
                        // otherwise.
                        case WordParaFindEnum.IsTextEffectReflectionExist:
                            kaOStr.KsAnswerTxt = "false";
                            DocumentFormat.OpenXml.Wordprocessing.RunProperties tRunProperItie = null;
                            Paragraph p0 = mdPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(Para - 1);
                            int j0 = 0;
                            for (; j0 < p0.ChildElements.Count; j0++)
                            {
                                string temstr = p0.ChildElements[j0].InnerText;

                                if (!String.IsNullOrWhiteSpace(temstr) && Find.Contains(temstr))
                                {
                                    tRunProperItie = p0.ChildElements[j0].Descendants<DocumentFormat.OpenXml.Wordprocessing.RunProperties>().First();
                                    break;
                                }

                            }
                            if (j0 == p0.ChildElements.Count)
                            {
                                kaOStr.KsAnswerTxt = "全文中没有" + Find + "信息";
                                return kaOStr;
                            }
                            if (tRunProperItie.Reflection != null)
                            {
                                kaOStr.KsAnswerTxt = "true";
                            }

                      
                            break;
                        // Lists the thirteen reflection attributes as "Name:value" pairs joined by
                        // "|", with values as stored. Every attribute must be present, because
                        // reading Value of an absent one throws and the outer catch answers
                        // instead. Without a reflection KsAnswerTxt is left as it was.
                        case WordParaFindEnum.TextEffectReflectionInfo:
                            DocumentFormat.OpenXml.Wordprocessing.RunProperties tRunProperties3 = null;
                            Paragraph p1 = mdPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(Para - 1);
                            int j1 = 0;
                            for (; j1 < p1.ChildElements.Count; j1++)
                            {
                                string temstr = p1.ChildElements[j1].InnerText;

                                if (!String.IsNullOrWhiteSpace(temstr) && Find.Contains(temstr))
                                {
                                    tRunProperties3 = p1.ChildElements[j1].Descendants<DocumentFormat.OpenXml.Wordprocessing.RunProperties>().First();
                                    break;
                                }

                            }
                            if (j1 == p1.ChildElements.Count)
                            {
                                kaOStr.KsAnswerTxt = "全文中没有" + Find + "信息";
                                return kaOStr;
                            }
                            if (tRunProperties3.Reflection != null)
                            {
                                DocumentFormat.OpenXml.Office2010.Word.Reflection tReflection = tRunProperties3.Reflection;
                                kaOStr.KsAnswerTxt = string.Format("BlurRadius:{0}|StartingOpacity:{1}|StartPosition:{2}|EndingOpacity:{3}|EndPosition:{4}|DistanceFromText:{5}|DirectionAngle:{6}|FadeDirection:{7}|HorizontalScalingFactor:{8}|VerticalScalingFactor:{9}|HorizontalSkewAngle:{10}|VerticalSkewAngle:{11}|Alignment:{12}",
                                    tReflection.BlurRadius.Value,
                                    tReflection.StartingOpacity.Value,
                                    tReflection.StartPosition.Value,
                                    tReflection.EndingOpacity.Value,
                                    tReflection.EndPosition.Value,
                                    tReflection.DistanceFromText.Value,
                                    tReflection.DirectionAngle.Value,
                                    tReflection.FadeDirection.Value,
                                    tReflection.HorizontalScalingFactor.Value,
                                    tReflection.VerticalScalingFactor.Value,
                                    tReflection.HorizontalSkewAngle.Value,
                                     tReflection.VerticalSkewAngle.Value,
                                    tReflection.Alignment.Value
                                );
                            }



                            break;
                        // Reads the first w:sz anywhere in the numbering definitions, whatever
                        // Para and Find are. A document with no numbering part, or no size inside
                        // it, gets neither an answer nor an error.
                        case WordParaFindEnum.ParaNumberStyle_PicFontSize:
                            NumberingDefinitionsPart numberingDefinitionsPart = mdPart.Document.MainDocumentPart.NumberingDefinitionsPart;
                            if (numberingDefinitionsPart != null && numberingDefinitionsPart.Numbering.Descendants<DocumentFormat.OpenXml.Wordprocessing.FontSize>().FirstOrDefault() != null)
                            {
                                try
                                {
                                    int pic12 = Convert.ToInt32(numberingDefinitionsPart.Numbering.Descendants<DocumentFormat.OpenXml.Wordprocessing.FontSize>().FirstOrDefault().Val.Value);
                                    // Dividing as double keeps the half of odd half-point sizes.
                                    // A value of 21 gives "10.5", as in the Points branch.
                                    kaOStr.KsAnswerTxt = (pic12 / 2d).ToString();
                                }
                                catch (Exception exOfpic12)
                                {
                                    // Read or conversion failures get their own message here
                                    // instead of the generic one from the outer catch.
                                    kaOStr.ErrInfo = "ParaNumberStyle_PicFontSize值读取或转化错误" + exOfpic12.Message;
                                }
                            }
                            break;
                        // Names the solid color of the matched run's w14 text outline: RGB hex
                        // goes through word_Get_tTestColor, a scheme color through the
                        // schema-token table. An outline without a solid fill, or no outline at
                        // all, keeps "无".
                        case WordParaFindEnum.TextOutlineEffectColor:
                            kaOStr.KsAnswerTxt = "无";
                            DocumentFormat.OpenXml.Wordprocessing.RunProperties tRunProperties1 = null;
                            Paragraph p2 = mdPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(Para - 1);
                            int j2 = 0;
                            for (; j2 < p2.ChildElements.Count; j2++)
                            {
                                string temstr = p2.ChildElements[j2].InnerText;

                                if (!String.IsNullOrWhiteSpace(temstr) && Find.Contains(temstr))
                                {
                                    tRunProperties1 = p2.ChildElements[j2].Descendants<DocumentFormat.OpenXml.Wordprocessing.RunProperties>().First();
                                    break;
                                }

                            }
                            if (j2 == p2.ChildElements.Count)
                            {
                                kaOStr.KsAnswerTxt = "全文中没有" + Find + "信息";
                                return kaOStr;
                            }
                            if (tRunProperties1.TextOutlineEffect != null)
                            {
                                // Only a solid fill inside the outline is examined, the first one
                                // found at any depth.
                                DocumentFormat.OpenXml.Office2010.Word.SolidColorFillProperties tSolidColorFillProperties = tRunProperties1.TextOutlineEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.SolidColorFillProperties>().FirstOrDefault();
                                if (tRunProperties1.TextOutlineEffect != null && tSolidColorFillProperties != null)
                                {
                                    if (tSolidColorFillProperties.RgbColorModelHex != null)
                                    {
                                        kaOStr.KsAnswerTxt = word_Get_tTestColor(tSolidColorFillProperties.RgbColorModelHex.Val.Value);
                                    }
                                    else if (tSolidColorFillProperties.SchemeColor != null)
                                    {



                                        tJianTou = tSolidColorFillProperties.SchemeColor.Val.ToString();
                                        // The token's label becomes the answer and is also stored
                                        // in tJianTou, which this case does not read again.
                                        tJianTou = kaOStr.KsAnswerTxt = word_TestContentChange_xml("ThemeColorName1", mdPart, tJianTou);

                                    }
                                }
                            }


                            break;
                        // Returns the outline's width attribute as its stored text; a run without
                        // a text outline keeps "无".
                        case WordParaFindEnum.TextOutlineEffectLineWidth:

                            kaOStr.KsAnswerTxt = "无";
                            DocumentFormat.OpenXml.Wordprocessing.RunProperties tRunProperties4 = null;
                            Paragraph p4 = mdPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(Para - 1);
                            int j4 = 0;
                            for (; j4 < p4.ChildElements.Count; j4++)
                            {
                                string temstr = p4.ChildElements[j4].InnerText;

                                if (!String.IsNullOrWhiteSpace(temstr) && Find.Contains(temstr))
                                {
                                    tRunProperties4 = p4.ChildElements[j4].Descendants<DocumentFormat.OpenXml.Wordprocessing.RunProperties>().First();
                                    break;
                                }

                            }

                            if (j4 == p4.ChildElements.Count)
                            {
                                kaOStr.KsAnswerTxt = "全文中没有" + Find + "信息";
                                return kaOStr;
                            }
                            if (tRunProperties4.TextOutlineEffect != null)
                            {
                                // The cast through OpenXmlSimpleType yields the attribute's text,
                                // with no unit conversion.
                                kaOStr.KsAnswerTxt = (string)(DocumentFormat.OpenXml.OpenXmlSimpleType)tRunProperties4.TextOutlineEffect.LineWidth;
                            }
                            break;
                        // Describes a gradient text outline: its stops first, then the gradient
                        // kind and direction. Unlike the other run-based cases, a Para of -1 is
                        // accepted and picks a paragraph by its text, and the run match ignores
                        // case.
                        case WordParaFindEnum.TextOutlineColor:
                            kaOStr.KsAnswerTxt = "无";
                            DocumentFormat.OpenXml.Wordprocessing.RunProperties tRunProperties2 = null;

                            Paragraph p5 = null;
                            // With a Para of -1 the Count-th paragraph whose text contains Find,
                            // ignoring case, is chosen. Later matches do not replace it, because
                            // iIndex keeps rising past Count. When there is no such paragraph p5
                            // stays null, and the run loop throws into the outer catch.
                            if (Para == -1)
                            {
                                int iIndex = 0;
                                int iPara = 1;
                                // iPara counts paragraphs and is tested after the match check, so
                                // the loop breaks at the 2001st paragraph after examining it; at
                                // most 2001 paragraphs are examined.
                                int maxIterator = 2000;
                                foreach (Paragraph p in mdPart.Document.Body.Descendants<Paragraph>())
                                {
                                    if (p.InnerText.ToUpper().Contains(Find.ToUpper()))
                                    {
                                        iIndex++;
                                        if (Count == iIndex)
                                        {
                                            p5 = p;
                                        }
                                    }
                                    if (iPara > maxIterator)
                                    {
                                        iPara = maxIterator;
                                        break;
                                    }
                                    iPara++;
                                }
                            }
                            else
                            {
                                p5 = mdPart.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(Para - 1);
                            }

                            int j5 = 0;
                            for (; j5 < p5.ChildElements.Count; j5++)
                            {
                                string temstr = p5.ChildElements[j5].InnerText;

                                // Both sides are upper-cased, so a run "hello" matches Find "Hello
                                // World".
                                if (!String.IsNullOrWhiteSpace(temstr) && Find.ToUpper().Contains(temstr.ToUpper()))
                                {
                                    tRunProperties2 = p5.ChildElements[j5].Descendants<DocumentFormat.OpenXml.Wordprocessing.RunProperties>().First();
                                    break;
                                }

                            }

                            if (j5 == p5.ChildElements.Count)
                            {
                                // The message names the paragraph, as in "段落3中没有X信息" for a Para of
                                // 3, or uses 全文 for the document-wide search.
                                kaOStr.KsAnswerTxt = string.Format("{0}中没有{1}信息", Para == -1 ? "全文" : "段落" + Para, Find);
                                return kaOStr;
                            }
                            if (tRunProperties2.TextOutlineEffect != null)
                            {
                                StringBuilder sb = new StringBuilder();
                                // The outline must hold a gradient; with a solid outline gradFill
                                // is null and the next line throws into the outer catch.
                                DocumentFormat.OpenXml.Office2010.Word.GradientFillProperties gradFill = tRunProperties2.TextOutlineEffect.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientFillProperties>().FirstOrDefault();
                                // Each stop adds "position_hex" with nothing between stops, and a
                                // "|" then closes the list: stops at 0 and 100000 with FF0000 and
                                // 0000FF give "0_FF0000100000_0000FF|". Each stop must carry an
                                // RGB hex color, since a stop without one throws.
                                foreach (DocumentFormat.OpenXml.Office2010.Word.GradientStop stopInfo in gradFill.GradientStopList.Descendants<DocumentFormat.OpenXml.Office2010.Word.GradientStop>())
                                {
                                    sb.Append((string)(DocumentFormat.OpenXml.OpenXmlSimpleType)stopInfo.StopPosition + "_" + stopInfo.RgbColorModelHex.Val);

                                }
                                sb.Append("|");
                                DocumentFormat.OpenXml.Office2010.Word.LinearShadeProperties linearShade = gradFill.Descendants<DocumentFormat.OpenXml.Office2010.Word.LinearShadeProperties>().FirstOrDefault();

                                if (linearShade != null)
                                {
                                    sb.Append(string.Format("线性|方向角度:{0}", linearShade.Angle.Value));
                                }
                                else
                                {
                                    DocumentFormat.OpenXml.Office2010.Word.PathShadeProperties pathShade = gradFill.Descendants<DocumentFormat.OpenXml.Office2010.Word.PathShadeProperties>().FirstOrDefault();
                                    if (pathShade != null)
                                    {

                                        string direction = "";
                                        // A direction is worked out only for circle and rectangle
                                        // paths, from the offsets of the fill-to rectangle.
                                        if (pathShade.Path.Value == DocumentFormat.OpenXml.Office2010.Word.PathShadeTypeValues.Circle || pathShade.Path.Value == DocumentFormat.OpenXml.Office2010.Word.PathShadeTypeValues.Rect)
                                        {
                                            int top = (int)pathShade.FillToRectangle.Top;
                                            int bottom = (int)pathShade.FillToRectangle.Bottom;
                                            int left = (int)pathShade.FillToRectangle.Left;
                                            int right = (int)pathShade.FillToRectangle.Right;

                                            // The tests run in this order and the first hit wins.
                                            // All four offsets at 50000 give 中心辐射; left and top at
                                            // 100000 with right and bottom at 0 give 从右下角; all
                                            // four at 0 also give 从右下角, because that test comes
                                            // first. Offsets that match no test leave the
                                            // direction empty.
                                            if (right == 0 && bottom == 0)
                                            {
                                                direction = "从右下角";
                                            }
                                            else if (left == 0 && bottom == 0)
                                            {
                                                direction = "从左下角";
                                            }
                                            else if (top == bottom && left == right && bottom == left)
                                            {
                                                direction = "中心辐射";
                                            }
                                            else if (right == 0 && top == 0)
                                            {
                                                direction = "从右上角";
                                            }
                                            else if (left == 0 && top == 0)
                                            {
                                                direction = "从左上角";
                                            }
                                        }

                                        // Circle and rectangle add their name and the direction
                                        // after a "|", while shape adds only 路径; a linear gradient
                                        // was handled above and reaches neither.
                                        switch (pathShade.Path.Value)
                                        {
                                            case DocumentFormat.OpenXml.Office2010.Word.PathShadeTypeValues.Circle:
                                                sb.Append(string.Format("射线|方向:{0}", direction));
                                                break;
                                            case DocumentFormat.OpenXml.Office2010.Word.PathShadeTypeValues.Rect:
                                                sb.Append(string.Format("矩形|方向:{0}", direction));
                                                break;
                                            case DocumentFormat.OpenXml.Office2010.Word.PathShadeTypeValues.Shape:
                                                sb.Append("路径");
                                                break;
                                        }
                                    }
                                }
                                kaOStr.KsAnswerTxt = sb.ToString();
                            }

                            break;
                        // Both theme cases read the first followed-hyperlink or hyperlink color in
                        // the theme, and that color must be given as sRGB hex; a system color or a
                        // missing theme part throws into the outer catch.
                        case WordParaFindEnum.FollowedHyperlinkThemeColor:
                            DocumentFormat.OpenXml.Drawing.Theme tTheme = mdPart.ThemePart.Theme;
                            DocumentFormat.OpenXml.Drawing.FollowedHyperlinkColor tFollowHyperlink = tTheme.Descendants<DocumentFormat.OpenXml.Drawing.FollowedHyperlinkColor>().FirstOrDefault();
                            kaOStr.KsAnswerTxt = tFollowHyperlink.RgbColorModelHex.Val.ToString();

                            break;
                        case WordParaFindEnum.HyperlinkThemeColor:
                            DocumentFormat.OpenXml.Drawing.Theme tTheme1 = mdPart.ThemePart.Theme;
                            DocumentFormat.OpenXml.Drawing.Hyperlink tHyperlink = tTheme1.Descendants<DocumentFormat.OpenXml.Drawing.Hyperlink>().FirstOrDefault();
                            kaOStr.KsAnswerTxt = tHyperlink.RgbColorModelHex.Val.ToString();

                            break;
                        // First looks for a w:hyperlink element whose text contains Find. When one
                        // is found, the answer is the theme's hyperlink color, not any color set
                        // on the link's own runs.
                        case WordParaFindEnum.HyperlinkColor:
                            foreach (var h in mdPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Hyperlink>())
                            {
                                if (h.InnerText.Contains(Find))
                                {
                                    DocumentFormat.OpenXml.Drawing.Hyperlink newtableGrid = mdPart.ThemePart.Theme.Descendants<DocumentFormat.OpenXml.Drawing.Hyperlink>().FirstOrDefault();
                                    kaOStr.KsAnswerTxt = newtableGrid.RgbColorModelHex.Val.ToString();
                                    break;
                                }
                            }
                            // The field-code search runs only while no answer is set; it depends
                            // on KsAnswerTxt still being null here, since no earlier step of this
                            // case writes it unless a w:hyperlink matched.
                            if (kaOStr.KsAnswerTxt == null)
                            {
                                int iIndex = 0;
                                int iPara = 1;
                                int maxIterator = 2000;
                                // Takes the Count-th paragraph whose text contains Find,
                                // case-sensitive, with the same limit of at most 2001 paragraphs
                                // as TextOutlineColor, and in it looks for a field instruction
                                // mentioning HYPERLINK.
                                foreach (Paragraph p in mdPart.Document.Body.Descendants<Paragraph>())
                                {
                                    if (p.InnerText.Contains(Find))
                                    {
                                        iIndex++;
                                        if (Count == iIndex)
                                        {
                                            foreach (FieldCode fc in p.Descendants<FieldCode>())
                                            {
                                                if (fc.InnerText.Contains("HYPERLINK"))
                                                {

                                                    // fc.Parent is the element holding the field
                                                    // instruction, so the color is the first w:color
                                                    // under it; if there is none, the call throws into
                                                    // the outer catch. The break leaves only the
                                                    // field-code loop, and later paragraphs are still
                                                    // counted.
                                                    kaOStr.KsAnswerTxt = fc.Parent.Descendants<Color>().FirstOrDefault().Val.ToString();
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (iPara > maxIterator)
                                    {
                                        iPara = maxIterator;
                                        break;

                                    }
                                    iPara++;

                                }
                            }



                            // The description is set whether or not a color was found.
                            kaOStr.KsAnswerDescription = string.Format("‘{0}’超链接颜色", Find);
                            break;
                        default:
                            break;
                          

                            
                        
                    }
                }

            }
            catch
            {
                // Any exception in the branches above ends here with this single message;
                // KsAnswerTxt keeps whatever the branch had already set, such as the "无" written
                // at the start of several cases.
                kaOStr.ErrInfo = "无效属性信息";
            }
            return kaOStr;
        }


        //颜色获取
        public string word_Get_tTestColor(string tTestColor)
        {
            // Turns a hex color "RRGGBB" into "RGB(r,g,b)" and has word_TestColorChange name it,
            // passing an empty source so that its RGB table is used. "FF0000" becomes RGB(255,0,0)
            // and then 红色, while "123456" has no named entry and becomes 红：18、绿：52、蓝：86. Only the
            // first six characters are read; fewer than six, or non-hex digits, throw.
            string tFrontColor = "";
            tFrontColor = "RGB(" + Convert.ToInt32(tTestColor.Substring(0, 2), 16) + "," + Convert.ToInt32(tTestColor.Substring(2, 2), 16) + "," + Convert.ToInt32(tTestColor.Substring(4, 2), 16) + ")";

            return word_TestColorChange(("" + ""), tFrontColor);
        }
        //颜色属性判
        public string word_TestColorChange(string tTestSource, string tTestColor)
        {
            // Picks a table by the end of tTestSource: a source ending in "Index" uses the index
            // table, one ending in "ThemeColor" uses the theme table, and anything else, including
            // the empty source from word_Get_tTestColor, uses the RGB table. The source must be
            // longer than the suffix, so "Index" alone does not select the index table. Index and
            // theme values with no entry come back unchanged.
            string m_tTestColor = tTestColor;
            string hundredsPlace = "";
            int R;
            int G;
            int B;
            string strNnumberTwo;
            string strNnumberThree;
            string strNnumberFour;
            System.Text.RegularExpressions.Regex regTwo;
            if (((tTestSource.Length > 5)) && (((tTestSource.Substring((tTestSource.Length - 5), 5) == "Index"))))
            {
                switch (tTestColor)
                {
                    case "-1":
                        m_tTestColor = "由文档作者定义的颜色";
                        break;

                    case "0":
                        m_tTestColor = "自动";
                        break;

                    case "1":
                        m_tTestColor = "黑色";
                        break;

                    case "2":
                        m_tTestColor = "蓝色";
                        break;

                    case "3":
                        m_tTestColor = "青绿色";
                        break;

                    case "4":
                        m_tTestColor = "鲜绿色";
                        break;

                    case "5":
                        m_tTestColor = "粉红色";
                        break;

                    case "6":
                        m_tTestColor = "红色";
                        break;

                    case "7":
                        m_tTestColor = "黄色";
                        break;

                    case "8":
                        m_tTestColor = "白色";
                        break;

                    case "9":
                        m_tTestColor = "深蓝色";
                        break;

                    case "10":
                        m_tTestColor = "青色";
                        break;

                    case "11":
                        m_tTestColor = "绿色";
                        break;

                    case "12":
                        m_tTestColor = "紫色";
                        break;

                    case "13":
                        m_tTestColor = "深红色";
                        break;

                    case "14":
                        m_tTestColor = "深黄";
                        break;

                    case "15":
                        m_tTestColor = "50% 灰色底纹";
                        break;

                    case "16":
                        m_tTestColor = "25% 灰色底纹";
                        break;

                }

            }
                    else if ((((tTestSource.Length > 10)) && (((tTestSource.Substring((tTestSource.Length - 10), 10) == "ThemeColor")))))
                    {
                            switch (tTestColor)
                            {
                                case "-1":
                                    m_tTestColor = "无颜色";
                                    break;

                                case "4":
                                    m_tTestColor = "强调文字颜色 1 ";
                                    break;

                                case "5":
                                    m_tTestColor = "强调文字颜色 2";
                                    break;

                                case "6":
                                    m_tTestColor = "强调文字颜色 3";
                                    break;

                                case "7":
                                    m_tTestColor = "强调文字颜色 4";
                                    break;

                                case "8":
                                    m_tTestColor = "强调文字颜色 5";
                                    break;

                                case "9":
                                    m_tTestColor = "强调文字颜色 6";
                                    break;

                                case "12":
                                    m_tTestColor = "背景色 1";
                                    break;

                                case "14":
                                    m_tTestColor = "背景色 2";
                                    break;

                                case "10":
                                    m_tTestColor = "超链接颜色";
                                    break;

                                case "11":
                                    m_tTestColor = "已访问的超链接颜色";
                                    break;

                                case "0":
                                    m_tTestColor = "深色主色 1";
                                    break;

                                case "2":
                                    m_tTestColor = "深色主色 2";
                                    break;

                                case "1":
                                    m_tTestColor = "浅色主色 1";
                                    break;

                                case "3":
                                    m_tTestColor = "浅色主色 2";
                                    break;

                                case "13":
                                    m_tTestColor = "文本颜色 1";
                                    break;

                                case "15":
                                    m_tTestColor = "文本颜色 2";
                                    break;

                            }
                        }
            else
            {
                // An "RGB(r,g,b)" string is split at its two commas and packed into one integer as
                // r + g*256 + b*65536, the form the table keys use. RGB(255,0,0) gives 255 (红色)
                // and RGB(0,0,255) gives 16711680 (蓝色).
                if (((((tTestColor.Substring(0, 4)).ToUpper() == "RGB("))
                            && (((tTestColor.Substring((tTestColor.Length - 1), 1) == ")")))))
                {
                    hundredsPlace = tTestColor.Substring(4);
                    hundredsPlace = hundredsPlace.Substring(0, (hundredsPlace.Length - 1));
                    int intIndex = hundredsPlace.IndexOf(",");
                    R = Convert.ToInt32(hundredsPlace.Substring(0, intIndex));
                    hundredsPlace = hundredsPlace.Substring((intIndex + 1));
                    intIndex = hundredsPlace.IndexOf(",");
                    G = Convert.ToInt32(hundredsPlace.Substring(0, intIndex));
                    B = Convert.ToInt32(hundredsPlace.Substring((intIndex + 1)));
                    int intSwitch = (R + (G * 256)) + ((B * 256) * 256);
                    tTestColor = intSwitch.ToString();
                }
                else if ((((tTestColor.Substring(0, 1)).ToUpper() == "#")
                            && ((tTestColor.Substring(2).Length == 6))))
                {
                    strNnumberTwo = tTestColor.Substring(2, 2);
                    strNnumberThree = tTestColor.Substring(4, 2);
                    strNnumberFour = tTestColor.Substring(6, 2);
                    int intSwitch = ((Convert.ToInt32(("&H" + strNnumberTwo)) + (Convert.ToInt32(("&H" + strNnumberThree)) * 256)) + ((Convert.ToInt32(("&H" + strNnumberFour)) * 256) * 256));
                    tTestColor = intSwitch.ToString();
                }

                // The keys are these packed integers in decimal, so red sits in the low byte and
                // blue in the high byte: 65535 is full red plus full green and is named 黄色.
                switch (tTestColor)
                {
                    case "13421619":
                        m_tTestColor = "水绿色";
                        break;

                    case "-16777216":
                        m_tTestColor = "自动配色默认值；通常为黑色";
                        break;

                    case "0":
                        m_tTestColor = "黑色";
                        break;

                    case "16711680":
                        m_tTestColor = "蓝色";
                        break;

                    case "10053222":
                        m_tTestColor = "蓝灰色";
                        break;

                    case "65280":
                        m_tTestColor = "鲜绿色";
                        break;


                    case "13209":
                        m_tTestColor = "褐色";
                        break;

                    case "8388608":
                        m_tTestColor = "深蓝色";
                        break;


                    case "13056":
                        m_tTestColor = "深绿色";
                        break;

                    case "128":
                        m_tTestColor = "深红色";
                        break;


                    case "6697728":
                        m_tTestColor = "深青色";
                        break;


                    case "32896":
                        m_tTestColor = "深黄色";
                        break;

                    case "52479":
                        m_tTestColor = "金色";
                        break;


                    case "15987699":
                        m_tTestColor = "5% 灰色底纹";
                        break;

                    case "15132390":
                        m_tTestColor = "10% 灰色底纹";
                        break;

                    case "14737632":
                        m_tTestColor = "12.5% 灰色底纹";
                        break;


                    case "14277081":
                        m_tTestColor = "15% 灰色底纹";
                        break;

                    case "13421772":
                        m_tTestColor = "20% 灰色底纹";
                        break;

                    case "12632256":
                        m_tTestColor = "25% 灰色底纹";
                        break;

                    case "11776947":
                        m_tTestColor = "30% 灰色底纹";
                        break;

                    case "10921638":
                        m_tTestColor = "35% 灰色底纹";
                        break;

                    case "10526880":
                        m_tTestColor = "37.5% 灰色底纹";
                        break;

                    case "10066329":
                        m_tTestColor = "40% 灰色底纹";
                        break;

                    case "9211020":
                        m_tTestColor = "45% 灰色底纹";
                        break;

                    case "8421504":
                        m_tTestColor = "50% 灰色底纹";
                        break;

                    case "7566195":
                        m_tTestColor = "55% 灰色底纹";
                        break;

                    case "6710886":
                        m_tTestColor = "60% 灰色底纹";
                        break;

                    case "6316128":
                        m_tTestColor = "62.5% 灰色底纹";
                        break;

                    case "5855577":
                        m_tTestColor = "65% 灰色底纹";
                        break;

                    case "5000268":
                        m_tTestColor = "70% 灰色底纹";
                        break;

                    case "4210752":
                        m_tTestColor = "75% 灰色底纹";
                        break;

                    case "3355443":
                        m_tTestColor = "80% 灰色底纹";
                        break;

                    case "2500134":
                        m_tTestColor = "85% 灰色底纹";
                        break;

                    case "2105376":
                        m_tTestColor = "87.5% 灰色底纹";
                        break;

                    case "1644825":
                        m_tTestColor = "90% 灰色底纹";
                        break;

                    case "789516":
                        m_tTestColor = "95% 灰色底纹";
                        break;

                    case "32768":
                        m_tTestColor = "绿色";
                        break;

                    case "10040115":
                        m_tTestColor = "靛蓝色";
                        break;

                    case "16751052":
                        m_tTestColor = "淡紫色";
                        break;

                    case "16737843":
                        m_tTestColor = "浅蓝色";
                        break;

                    case "13434828":
                        m_tTestColor = "浅绿色";
                        break;

                    case "39423":
                        m_tTestColor = "浅橙色";
                        break;

                    case "16777164":
                        m_tTestColor = "浅青绿色";
                        break;

                    case "10092543":
                        m_tTestColor = "浅黄色";
                        break;

                    case "52377":
                        m_tTestColor = "酸橙色";
                        break;

                    case "13107":
                        m_tTestColor = "橄榄色";
                        break;

                    case "26367":
                        m_tTestColor = "橙色";
                        break;

                    case "16764057":
                        m_tTestColor = "淡蓝色";
                        break;

                    case "16711935":
                        m_tTestColor = "粉红色";
                        break;

                    case "6697881":
                        m_tTestColor = "梅红色";
                        break;

                    case "255":
                        m_tTestColor = "红色";
                        break;

                    case "13408767":
                        m_tTestColor = "玫瑰色";
                        break;

                    case "6723891":
                        m_tTestColor = "海绿色";
                        break;

                    case "16763904":
                        m_tTestColor = "天蓝色";
                        break;

                    case "10079487":
                        m_tTestColor = "棕黄色";
                        break;

                    case "8421376":
                        m_tTestColor = "青色";
                        break;

                    case "16776960":
                        m_tTestColor = "青绿色";
                        break;

                    case "8388736":
                        m_tTestColor = "紫色";
                        break;

                    case "16777215":
                        m_tTestColor = "白色";
                        break;

                    case "65535":
                        m_tTestColor = "黄色";
                        break;

                    case "192":
                        m_tTestColor = "标准色 深红";
                        break;

                    case "49407":
                        m_tTestColor = "标准色 橙色";
                        break;

                    case "5296274":
                        m_tTestColor = "标准色 浅绿";
                        break;

                    case "5287936":
                        m_tTestColor = "标准色 绿色";
                        break;

                    case "15773696":
                        m_tTestColor = "标准色 浅蓝";
                        break;

                    case "12611584":
                        m_tTestColor = "标准色 蓝色";
                        break;

                    case "6299648":
                        m_tTestColor = "标准色 深蓝";
                        break;

                    case "10498160":
                        m_tTestColor = "标准色 紫色";
                        break;

                    default:
                        // Any other integer is split back into its bytes: 5649426 gives
                        // 红：18、绿：52、蓝：86, since 5649426 % 256 = 18, (5649426 / 256) % 256 = 52 and
                        // 5649426 / 65536 = 86. Text that is not a number keeps its original
                        // value.
                        strNnumberFour = @"^(-?\d+)(\.\d+)?$";
                        regTwo = new System.Text.RegularExpressions.Regex(strNnumberFour);
                        if (regTwo.IsMatch(tTestColor.Trim()))
                        {
                            m_tTestColor = "红：" + (Convert.ToInt64(tTestColor) % 256 + "、绿：" + (Convert.ToInt32(Convert.ToInt64(tTestColor) / 256) % 256) + "、蓝：" + (Convert.ToInt32(Convert.ToInt64(tTestColor) / 65536) % 256));
                        }
                        break;
                }
            }


            return m_tTestColor;
        }
        /// <summary>
        /// Turns a theme color reference into a label. "ThemeColorName1" keys on schema tokens, and
        /// "ThemeColorName2" keys on the numeric index as text and uses the theme part's name to
        /// choose between two label sets. Any other source, or a value not listed, gives an empty
        /// string.
        /// </summary>
        public string word_TestContentChange_xml(string tTestSource, DocumentFormat.OpenXml.Packaging.MainDocumentPart mdPart, string tTestContent)
        {
            string tTestContent_tp = "";

            if (tTestSource == "ThemeColorName1")
            {
                switch (tTestContent)
                {
                    case "none":

                        tTestContent_tp = "无";

                        break;

                    case "accent1":

                        tTestContent_tp = "强调文字颜色 1";

                        break;

                    case "accent2":

                        tTestContent_tp = "强调文字颜色 2";

                        break;

                    case "accent3":

                        tTestContent_tp = "强调文字颜色 3";

                        break;

                    case "accent4":

                        tTestContent_tp = "强调文字颜色 4";

                        break;

                    case "accent5":

                        tTestContent_tp = "强调文字颜色 5";

                        break;

                    case "accent6":

                        tTestContent_tp = "强调文字颜色 6";

                        break;

                    // Long and short spellings of a token share one label, so "background1" and
                    // "bg1" both give 背景 1.
                    case "background1":
                    case "bg1":

                        tTestContent_tp = "背景 1";

                        break;

                    case "background2":
                    case "bg2":

                        tTestContent_tp = "背景 2";

                        break;

                    case "hyperlink":

                        tTestContent_tp = "超链接颜色";

                        break;

                    case "followedHyperlink":

                        tTestContent_tp = "已访问的超链接颜色";

                        break;

                    case "dark1":
                    case "dk1":

                        tTestContent_tp = "深色主色 1";

                        break;

                    case "dark2":
                    case "dk2":

                        tTestContent_tp = "深色主色 2";

                        break;

                    case "light1":
                    case "lt1":

                        tTestContent_tp = "浅色主色 1";

                        break;

                    case "light2":
                    case "lt2":

                        tTestContent_tp = "浅色主色 2";
                        break;


                    case "text1":
                    case "tx1":

                        tTestContent_tp = "文本 1";

                        break;

                    case "text2":
                    case "tx2":

                        tTestContent_tp = "文本 2";

                        break;
                }
            }
            else
            {
                if (tTestSource == "ThemeColorName2")
                {
                    // The theme name must equal "Office 主题" followed by exactly two zero-width
                    // spaces to get color names; any other name, including one without those
                    // trailing characters, gets the column labels below. A document without a
                    // theme part throws here.
                    string switchExpr = mdPart.ThemePart.Theme.Name.ToString();

                    if (switchExpr == "Office 主题\u200B\u200B")
                    {
                        // Index keys 4 to 9 and 13 to 16 get color names; any other value,
                        // including the empty string passed when no index was found, gives an
                        // empty label.
                        switch (tTestContent)
                        {
                            case "13":

                                tTestContent_tp = "白色";

                                break;

                            case "14":

                                tTestContent_tp = "黑色";

                                break;

                            case "15":

                                tTestContent_tp = "茶色";

                                break;

                            case "16":

                                tTestContent_tp = "深蓝";

                                break;

                            case "4":

                                tTestContent_tp = "蓝色";

                                break;

                            case "5":

                                tTestContent_tp = "红色";

                                break;

                            case "6":

                                tTestContent_tp = "橄榄色";

                                break;

                            case "7":

                                tTestContent_tp = "紫色";

                                break;

                            case "8":

                                tTestContent_tp = "水绿色";

                                break;

                            case "9":

                                tTestContent_tp = "橙色";

                                break;
                        }
                    }
                    else
                    {
                        // The same keys map to column labels instead, in case order, so "13" is
                        // 第一列 and "4" is 第五列.
                        switch (tTestContent)
                        {
                            case "13":

                                tTestContent_tp = "第一列";

                                break;

                            case "14":

                                tTestContent_tp = "第二列";

                                break;

                            case "15":

                                tTestContent_tp = "第三列";

                                break;

                            case "16":

                                tTestContent_tp = "第四列";

                                break;

                            case "4":

                                tTestContent_tp = "第五列";

                                break;

                            case "5":

                                tTestContent_tp = "第六列";

                                break;

                            case "6":

                                tTestContent_tp = "第七列";

                                break;

                            case "7":

                                tTestContent_tp = "第八列";

                                break;

                            case "8":

                                tTestContent_tp = "第九列";

                                break;

                            case "9":

                                tTestContent_tp = "第十列";

                                break;
                        }
                    }
                }
            }
            // Empty when nothing matched; callers append it as it is, which can leave a bare "纯色填充
            // - " in the fill text.
            return tTestContent_tp;
        }
    }
}
