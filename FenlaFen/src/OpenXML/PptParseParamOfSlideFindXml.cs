/*
 * Reads a candidate's presentation file read-only with the Open XML SDK and turns one property
 * into a KsAnswerOfString holding answer text, a description or an error message. OpvbKey.PropKey
 * names the property kind. GetKsAnswer reads either the slide given by SlideNum or, for the two
 * bullet lookups, a "|"-separated slide list in Define1, and then switches on that kind; Find,
 * Define1, Define2, Define3 and TextFrame from the base class narrow the search. The fill and
 * outline checks use GetTextBody to locate the text, ReadMasterSolidFillOfSlide and
 * ReadMasterSolidFillOfLayout to fall back to the layout and master text styles, and
 * GetSolidFillText with TestPPTContentChange_xml to turn a fill into comparable text. Any
 * exception raised while the package is read is caught and reported as one generic message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using DocumentFormat.OpenXml;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// 基于OpenXML类的静态检查类
    /// </summary>
    class PptParseParamOfSlideFindXml : FenlaFen.ParseParam.AbstractPptParseParamOfSlideFind
    {
        /// <summary>
        /// 根据对象和属性类型获取考生作答的属性答案
        /// </summary>
        /// <param name="obj">考生作答的对象</param>
        /// <param name="scoringResourcePath">给分点目录</param>
        /// <returns>返回考生的属性答案</returns>
        public override KsAnswerOfString GetKsAnswer(object obj, String scoringResourcePath)
        {
            // One answer object is created per call. Only the branch that runs fills its fields,
            // and every return, early or late, hands back this same object.
            KsAnswerOfString ksAns = new KsAnswerOfString();
            string ksFileName = obj as string;
            // obj must be the path of the submitted file as a string. Any other type fails the
            // cast to null and is reported the same way as an empty path.
            if (string.IsNullOrEmpty(ksFileName))
            {
                ksAns.ErrInfo = "[PptParseParamOfSlideFindXml]目标文件为空！";
                return ksAns;
            }


            #region  获取属性类型
            // NotSupport is the starting value, so after the parse it also marks a key that could
            // not be read.
            FenlaFen.ParseParam.PptSlideFindEnum slideFindSts = FenlaFen.ParseParam.PptSlideFindEnum.NotSupport;
            try
            {
                // PropKey is matched to an enum member by name, ignoring case. An unknown name
                // makes Enum.Parse throw, and the catch turns that into NotSupport, so any
                // unrecognised key ends with "不支持的属性类型！".
                slideFindSts = (FenlaFen.ParseParam.PptSlideFindEnum)Enum.Parse(typeof(FenlaFen.ParseParam.PptSlideFindEnum), this.OpvbKey.PropKey, true);

            }
            catch (Exception)
            {
                slideFindSts = FenlaFen.ParseParam.PptSlideFindEnum.NotSupport;
            }
            // A key that fails to parse and a key that names NotSupport itself both stop here,
            // before the file is opened.
            if (FenlaFen.ParseParam.PptSlideFindEnum.NotSupport == slideFindSts)
            {
                ksAns.ErrInfo = "不支持的属性类型！";
                return ksAns;
            }
            #endregion

            // A single try covers everything from opening the package to building the answer. If
            // any branch throws, the generic message goes into ErrInfo, but answer text already
            // appended to the object stays on it.
            try
            {


                #region  【获取属性值操作】

                // Opened read-only: the candidate's file is only read, never rewritten.
                using (PresentationDocument ksPackage = PresentationDocument.Open(ksFileName, false))
                {
                    // If the package has no presentation part or presentation element, every
                    // branch is skipped and the answer comes back with nothing set.
                    PresentationPart ksPresPart = ksPackage.PresentationPart;
                    if (ksPresPart != null && ksPresPart.Presentation != null)
                    {
                        // ksSlidePart is set once per listed slide in the bullet branch, or once
                        // for SlideNum in the single-slide branch.
                        SlidePart ksSlidePart = null;
                        DocumentFormat.OpenXml.Presentation.Presentation ksPres = ksPresPart.Presentation;
                        // If the slide list is missing, no slide is read and the answer is
                        // returned unset.
                        if (ksPres.SlideIdList != null)
                        {
                            // These are the slide id elements in presentation order, so index n-1
                            // holds slide n.
                            DocumentFormat.OpenXml.OpenXmlElementList slideIds = ksPres.SlideIdList.ChildElements;

                            #region 文本块
                            // Only the two bullet lookups take a slide list from Define1 instead
                            // of SlideNum. Every other key goes to the single-slide branch in the
                            // else part.
                            if (slideFindSts == FenlaFen.ParseParam.PptSlideFindEnum.SlidesFindTextCharactorWithBulletPic
                                || slideFindSts == FenlaFen.ParseParam.PptSlideFindEnum.SlideMasterFindTextCharactorWithBulletPic)
                            {
                                //批量搜索
                                string[] strArrSlideNumValue = Define1.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                // ppSlideNum holds the relationship id of the slide read on each
                                // pass of the loop below.
                                string ppSlideNum = "";
                                // Only the last entry is checked against the slide count, so the
                                // list is expected in ascending order. For "2|5" on a four-slide
                                // file the answer is the error, because 5 > 4.
                                int maxSlideCount = Convert.ToInt32(strArrSlideNumValue[strArrSlideNumValue.Count() - 1]);
                                // The entries are split on "|" with empty pieces dropped, so
                                // "1||3" means slides 1 and 3. If Define1 is empty there is no
                                // last entry, and a non-numeric or zero entry fails later; these
                                // cases end in the generic catch.
                                if (maxSlideCount > slideIds.Count)
                                {
                                    ksAns.ErrInfo = string.Format("SlideNum个数'{0}'大于考生作答幻灯片数量'{1}'。", maxSlideCount, slideIds.Count.ToString());
                                    return ksAns;
                                }
                                // The answer text is cleared first, because each slide appends its
                                // entry with +=.
                                ksAns.KsAnswerTxt = "";
                                // The inner switch repeats the outer test to choose between
                                // scanning the slide itself and reading the master text styles.
                                switch (slideFindSts)
                                {
                                    // For each listed slide, every text body is scanned, and the
                                    // bullet kinds of matching paragraphs are collected into one
                                    // entry.
                                    case ParseParam.PptSlideFindEnum.SlidesFindTextCharactorWithBulletPic:
                                        // Slides are read in the order given, and their entries
                                        // follow that order. Duplicates are kept, so "2|2" gives
                                        // two entries for slide 2.
                                        foreach (string slideNumItem in strArrSlideNumValue)
                                        {
                                            // Slide numbers are 1-based, and SlideIdList order is
                                            // the presentation order. The relationship id resolves
                                            // the slide part.
                                            ppSlideNum = (string)(slideIds[Convert.ToInt32(slideNumItem) - 1] as SlideId).RelationshipId;
                                            // The relationship id is resolved on the presentation
                                            // part, which is the part that owns the slide parts.
                                            ksSlidePart = (SlidePart)ksPresPart.GetPartById(ppSlideNum);
                                            int ppTextNum = ksSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>().Count();
                                            IEnumerable<DocumentFormat.OpenXml.Presentation.TextBody> pptTxt = ksSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>();
                                            // The list of kinds is per slide, so a kind found on
                                            // two slides appears in both entries.
                                            List<string> strLstBulletPic = new List<string>();
                                            // Text bodies are visited in document order, and that
                                            // order fixes the order of kinds within a slide's
                                            // entry.
                                            foreach (DocumentFormat.OpenXml.Presentation.TextBody pptTextBody in ksSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>())//查询文本块
                                            {
                                                if (pptTextBody.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>() == null)
                                                {
                                                    continue;
                                                }
                                                // The type comes from the placeholder of the shape
                                                // holding the text body. A text body whose shape has
                                                // no placeholder makes FirstOrDefault return null,
                                                // which throws and is caught by the outer handler. A
                                                // placeholder without a type is "obj", the default.
                                                string pptType = (pptTextBody.Parent.Descendants<PlaceholderShape>().FirstOrDefault().Type ?? new EnumValue<PlaceholderValues>(PlaceholderValues.Object)).ToString().ToUpper();
                                                // Define2 is matched as a substring of the
                                                // upper-cased placeholder type. "TITLE" therefore
                                                // matches both title and ctrTitle placeholders, and
                                                // an empty Define2 matches every type.
                                                string inType = Define2.ToUpper();//查找的类型
                                                // Define3 looks like "Level:2" and is turned into
                                                // the zero-based paragraph level "1". "Level:0"
                                                // gives "-1", which the match below treats as any
                                                // level.
                                                string pptLevel = (((Convert.ToInt32((Define3.ToUpper().Replace("LEVEL:", ""))) - 1)).ToString());
                                                // Each paragraph is tested on its own, so one text
                                                // body can add several bullet kinds.
                                                foreach (DocumentFormat.OpenXml.Drawing.Paragraph pptPage in pptTextBody.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>())//查询行
                                                {
                                                    // A paragraph with no lvl attribute is treated as
                                                    // level "-1".
                                                    string pptPageLevel = pptPage.ParagraphProperties != null && pptPage.ParagraphProperties.Level != null
                                                                        ? pptPage.ParagraphProperties.Level.ToString() : "-1";

                                                    // A paragraph counts only when its text contains
                                                    // Find (ignoring case), its placeholder type
                                                    // contains Define2, and its level matches. Level is
                                                    // compared with string Contains, so "-1" also
                                                    // contains "1".
                                                    if (pptPage.InnerText.ToUpper().Contains(Find.ToUpper())
                                                            && pptType.Contains(inType)
                                                            && (pptLevel.Contains(pptPageLevel) || Convert.ToInt32(pptLevel) < 0))//文本类型 &  字符（字符模式）& Level级别
                                                    {
                                                        IEnumerable<DocumentFormat.OpenXml.Drawing.LatinFont> latinFont = pptPage.Descendants<DocumentFormat.OpenXml.Drawing.LatinFont>();
                                                        // pptX stays empty when the paragraph has none of
                                                        // the three bullet elements, and then nothing is
                                                        // recorded for it.
                                                        string pptX = "";
                                                        // Only one bullet kind is recorded per paragraph,
                                                        // checked in this order: picture bullet, then
                                                        // character bullet, then no bullet. The recorded
                                                        // value is the element's local name, such as buBlip,
                                                        // buChar or buNone.
                                                        if (pptPage.Descendants<PictureBullet>().FirstOrDefault() != null)//图片项目符号
                                                        {
                                                            pptX = ((OpenXmlElement)pptPage.Descendants<PictureBullet>()
                                                                             .FirstOrDefault()).LocalName;
                                                        }
                                                        else if (pptPage.Descendants<CharacterBullet>().FirstOrDefault() != null)//项目符号
                                                        {
                                                            pptX = ((OpenXmlElement)pptPage.Descendants<CharacterBullet>()
                                                                            .FirstOrDefault()).LocalName;
                                                        }
                                                        else if (pptPage.Descendants<NoBullet>().FirstOrDefault() != null)//无项目符号
                                                        {
                                                            pptX = ((OpenXmlElement)pptPage.Descendants<NoBullet>()
                                                                            .FirstOrDefault()).LocalName;
                                                        }
                                                        // A paragraph without a bullet element of its own
                                                        // adds nothing. Inherited bullets are not looked up
                                                        // in this branch.
                                                        if (pptX != "")
                                                        {
                                                            // Each bullet kind is listed once per slide,
                                                            // ignoring case, in the order it was first met.
                                                            if (!strLstBulletPic.Contains(pptX, StringComparer.OrdinalIgnoreCase))
                                                            {
                                                                strLstBulletPic.Add(pptX);
                                                            }
                                                        }

                                                    }
                                                }
                                            }

                                            if (strLstBulletPic.Count > 0)
                                            {
                                                foreach (var bullet in strLstBulletPic)
                                                {
                                                    ksAns.KsAnswerTxt += bullet + ";";
                                                }
                                                // Slides are separated by "|" and kinds within a
                                                // slide by ";". For slides "1|2", where slide 1 has
                                                // buChar and buBlip paragraphs and slide 2 has no
                                                // matches, the answer becomes "buChar;buBlip|无".
                                                ksAns.KsAnswerTxt = ksAns.KsAnswerTxt.Trim(';') + "|";
                                            }
                                            else
                                            {
                                                // A slide with no matching paragraph still adds a
                                                // "无" entry, so the answer keeps one entry per
                                                // requested slide.
                                                ksAns.KsAnswerTxt += "无|";
                                            }
                                        }

                                        // Only the final trailing "|" is removed. An inner "无|"
                                        // stays in place.
                                        ksAns.KsAnswerTxt = ksAns.KsAnswerTxt.Trim('|');
                                        // The description repeats the raw inputs. For Define1
                                        // "1|2", Define2 "BODY", Define3 "Level:1" and Find "x" it
                                        // reads "幻灯片:1|2|Type:BODY|Level:1|x项目符号".
                                        ksAns.KsAnswerDescription = string.Format("幻灯片:{0}|Type:{1}|{2}|{3}项目符号", Define1
                                                                                                             , Define2, Define3, Find);

                                        break;
                                    // Find is not used by the master lookup. The bullet comes from
                                    // the master text style selected by Define2 and the level
                                    // given in Define3.
                                    case ParseParam.PptSlideFindEnum.SlideMasterFindTextCharactorWithBulletPic:
                                        // Each listed slide gives one entry, read from the master
                                        // behind that slide's layout.
                                        foreach (string slideNumItem in strArrSlideNumValue)
                                        {
                                            // An empty Define2 matches all three style lists. In
                                            // that case the last list that defines a bullet at the
                                            // wanted level sets pptX.
                                            string pptType = Define2.ToUpper();//查找的类型
                                            // For the master, the number after "Level:" is used
                                            // directly in the style name, so "Level:1" looks up
                                            // lvl1pPr. The per-slide case above subtracts one
                                            // instead.
                                            string pptLevel = Define3.ToUpper().Replace("LEVEL:", "").Trim();
                                            List<string> strLstBulletPic = new List<string>();
                                            // The answer stays "无" when no style list or level
                                            // matches, or when the matched level defines no bullet
                                            // element.
                                            string pptX = "无";

                                            #region
                                            // The master is the one behind the layout of the given
                                            // slide, so slides that share a master give the same
                                            // answer.
                                            DocumentFormat.OpenXml.Presentation.SlideMaster pptMaster = GetMaster(ksPres, ksPresPart, Convert.ToInt32(slideNumItem)); ;//版式的Master
                                            // The first txStyles element of the master is used. A
                                            // master without one gives null, the Count below
                                            // throws, and the generic catch reports it.
                                            DocumentFormat.OpenXml.Presentation.TextStyles pptTextStyle = pptMaster.Descendants<DocumentFormat.OpenXml.Presentation.TextStyles>().FirstOrDefault();
                                            // Count and ElementAt enumerate child elements here,
                                            // so i walks the style lists in document order.
                                            for (int i = 0; i < pptTextStyle.Count(); i++)//查询文本块
                                            {
                                                // Define2 is matched against the upper-cased style
                                                // element name. For example, "TITLE" selects
                                                // titleStyle and "BODY" selects bodyStyle.
                                                if (!pptTextStyle.ElementAt(i).LocalName.ToUpper().Contains(pptType))
                                                {
                                                    continue;
                                                }
                                                // j walks the level entries of the chosen list. A
                                                // default-level entry has no "lvl" in its name and
                                                // is passed over by the name test below.
                                                for (int j = 0; j < pptTextStyle.ElementAt(i).Count(); j++)//查询行
                                                {
                                                    if (pptTextStyle.ElementAt(i).ElementAt(j).LocalName.Contains(string.Format("lvl{0}", pptLevel)))//级別
                                                    {

                                                        // Picture bullets are checked first, then character
                                                        // bullets, then buNone. This is the same order as
                                                        // the slide scan.
                                                        if (pptTextStyle.ElementAt(i).ElementAt(j).Descendants<DocumentFormat.OpenXml.Drawing.PictureBullet>().FirstOrDefault() != null)//图片项目符号
                                                        {
                                                            pptX = ((OpenXmlElement)pptTextStyle.ElementAt(i).ElementAt(j).Descendants<DocumentFormat.OpenXml.Drawing.PictureBullet>()
                                                                    .FirstOrDefault()).LocalName;
                                                        }
                                                        else if (pptTextStyle.ElementAt(i).ElementAt(j).Descendants<DocumentFormat.OpenXml.Drawing.CharacterBullet>().FirstOrDefault() != null)//项目符号
                                                        {
                                                            pptX = ((OpenXmlElement)pptTextStyle.ElementAt(i).ElementAt(j).Descendants<DocumentFormat.OpenXml.Drawing.CharacterBullet>()
                                                                    .FirstOrDefault()).LocalName;
                                                        }
                                                        else if (pptTextStyle.ElementAt(i).ElementAt(j).Descendants<DocumentFormat.OpenXml.Drawing.NoBullet>().FirstOrDefault() != null)//无项目符号
                                                        {
                                                            pptX = ((OpenXmlElement)pptTextStyle.ElementAt(i).ElementAt(j).Descendants<DocumentFormat.OpenXml.Drawing.NoBullet>()
                                                                    .FirstOrDefault()).LocalName;
                                                        }
                                                        // Only the first level element whose name contains
                                                        // the wanted lvl text is read within each style
                                                        // list.
                                                        break;

                                                    }

                                                }

                                            }
                                            // The list holds at most one value per slide here, so
                                            // each slide adds exactly one "|"-separated entry,
                                            // such as "buChar|无".
                                            if (!strLstBulletPic.Contains(pptX, StringComparer.OrdinalIgnoreCase))
                                            {
                                                strLstBulletPic.Add(pptX);
                                            }
                                            #endregion

                                            // The single value is joined with ";" and then
                                            // trimmed, which turns it into one entry for this
                                            // slide ending in "|".
                                            foreach (var bullet in strLstBulletPic)
                                            {
                                                ksAns.KsAnswerTxt += bullet + ";";
                                            }
                                            ksAns.KsAnswerTxt = ksAns.KsAnswerTxt.Trim(';') + "|";
                                        }
                                        // The result holds one entry per listed slide, for example
                                        // "buChar|buNone" for Define1 "1|2".
                                        ksAns.KsAnswerTxt = ksAns.KsAnswerTxt.Trim('|');
                                        // Define3 appears as given in the description, for example
                                        // "Level:1".
                                        ksAns.KsAnswerDescription = string.Format("{0}幻灯片母版中|Type:{1}|层级：({2})|的项目符号", Define1
                                                                                                             , Define2, Define3);
                                        break;
                                }
                            }
                            #endregion
                            else
                            {
                                #region  传入原来的查找方式
                                // SlideNum is 1-based. Every case below reads only this one slide.
                                if (this.SlideNum > slideIds.Count)
                                {
                                    // Any SlideNum of 0 or less passes this test but indexes
                                    // outside the list on the next step, which ends in the generic
                                    // catch.
                                    ksAns.ErrInfo = "SlideNum个数'" + SlideNum + "'大于考生作答幻灯片数量'" + slideIds.Count + "'。";
                                    return ksAns;
                                }

                                // The slide is resolved once here, and every case below reads
                                // ksSlidePart.
                                string ppSlideNum = (string)(slideIds[SlideNum - 1] as SlideId).RelationshipId;
                                ksSlidePart = (SlidePart)ksPresPart.GetPartById(ppSlideNum);
                                #endregion

                                #region   公共percent


                                // Each case below either fills ksAns and breaks to the final
                                // return, or returns from inside the using block, which still
                                // closes the package.
                                switch (slideFindSts)
                                {
                                    case ParseParam.PptSlideFindEnum.SmartArtHyperlinkAddress:
                                        #region  超链接跳转地址值
                                        // Only the first SmartArt data part of the slide is
                                        // searched. A slide without one throws on the null, and
                                        // the outer catch reports it.
                                        foreach (var pt in ksSlidePart.DiagramDataParts.FirstOrDefault().DataModelRoot.Descendants<DocumentFormat.OpenXml.Drawing.Diagrams.Point>().ToList())
                                        {
                                            //节点文本
                                            string ndText = string.Empty;
                                            // Text runs are joined with no separator, so runs "Ab"
                                            // and "c" read as "Abc".
                                            foreach (var text in pt.Descendants<DocumentFormat.OpenXml.Drawing.Text>().ToList())
                                            {
                                                ndText += text.InnerText;
                                            }
                                            // A node's text is the concatenation of all its text
                                            // runs, so Find may span several runs.
                                            if (!string.IsNullOrWhiteSpace(ndText) && ndText.Contains(Find))
                                            {
                                                // Only the first click hyperlink under the matching
                                                // node is read. A node that matches but has no
                                                // hyperlink is passed over, and the search goes on
                                                // to later nodes.
                                                HyperlinkOnClick hyper = pt.Descendants<DocumentFormat.OpenXml.Drawing.HyperlinkOnClick>().FirstOrDefault();
                                                if (hyper != null)
                                                {
                                                    // The answer is the first matching node's
                                                    // click-action value. When no node matches,
                                                    // KsAnswerTxt is left unset.
                                                    ksAns.KsAnswerTxt = hyper.Action.Value;//考生超链接跳转地址
                                                    return ksAns;
                                                }
                                            }

                                        }
                                        #endregion
                                        // Reaching this break means no node both contained Find
                                        // and had a click hyperlink.
                                        break;
                                    case ParseParam.PptSlideFindEnum.ParagraphColumnCount:

                                        #region  文本区域分栏数
                                        // Descendants also reaches shapes nested inside group
                                        // shapes of the spTree.
                                        DocumentFormat.OpenXml.Presentation.ShapeTree pptTree = ksSlidePart.Slide.CommonSlideData.ShapeTree;
                                        // The search takes the first text body, in document order,
                                        // that contains Find exactly (case-sensitive), and reports
                                        // the numCol attribute of its body properties.
                                        foreach (DocumentFormat.OpenXml.Presentation.Shape pptShape in pptTree.Descendants<DocumentFormat.OpenXml.Presentation.Shape>())
                                        {
                                            foreach (DocumentFormat.OpenXml.Presentation.TextBody pptTx in pptShape.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>())
                                            {
                                                if (pptTx.InnerText.Contains(Find))
                                                {
                                                    // ColumnCount is the numCol attribute of bodyPr.
                                                    // When the attribute is absent the property is null,
                                                    // ToString throws, and the generic catch reports it.
                                                    ksAns.KsAnswerTxt = pptTx.BodyProperties.ColumnCount.ToString();
                                                    return ksAns;
                                                }
                                            }
                                        }
                                        #endregion
                                        // Falling through leaves KsAnswerTxt unset when no text
                                        // body on the slide contains Find.
                                        break;

                                    #region  文本轮廓

                                    case ParseParam.PptSlideFindEnum.OutLineSolidThemeColor:
                                        #region  获取文字轮廓，false：空，true：已定义

                                        string layoutNameTag = "";
                                        // errStr receives the message from GetTextBody. It becomes
                                        // ErrInfo only when no text body was found.
                                        string errStr = "";
                                        DocumentFormat.OpenXml.Presentation.TextBody txBodyOutLine = null;//文本块
                                        // GetTextBody also fills layoutNameTag with the paragraph
                                        // level of the matched text. That level, not a layout
                                        // name, is what later selects the lvl style on the master.
                                        txBodyOutLine = GetTextBody(ksSlidePart, this.TextFrame, Define1, Find, ref layoutNameTag, ref errStr);
                                        if (txBodyOutLine != null)
                                        {
                                            string pptOutLineModeVal = "false";
                                            if (txBodyOutLine.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>() != null)
                                            {
                                                //轮廓
                                                DocumentFormat.OpenXml.Drawing.Outline pptOutLine = txBodyOutLine.Descendants<DocumentFormat.OpenXml.Drawing.Outline>().FirstOrDefault();
                                                DocumentFormat.OpenXml.Drawing.SolidFill outLiSolidFill = null;//轮廓
                                                DocumentFormat.OpenXml.Drawing.NoFill outLiNoFill = null;//无轮廓
                                                // Without an ln element both values stay null, which
                                                // leads to the inherited lookup below.
                                                if (pptOutLine != null)
                                                {
                                                    outLiSolidFill = pptOutLine.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>().FirstOrDefault();
                                                    outLiNoFill = pptOutLine.Descendants<DocumentFormat.OpenXml.Drawing.NoFill>().FirstOrDefault();
                                                }

                                                // With no outline fill and no explicit noFill on the
                                                // slide, the outline is inherited. fillType 1 asks
                                                // the layout or master for a fill whose parent is
                                                // ln. An explicit noFill stops the inheritance, and
                                                // the answer stays "false".
                                                if (outLiSolidFill == null && outLiNoFill == null)
                                                {
                                                    //读取幻灯片
                                                    outLiSolidFill = ReadMasterSolidFillOfSlide(ksPres, ksPresPart, ksSlidePart, this.SlideNum, txBodyOutLine, layoutNameTag, 1);
                                                }
                                                // "false" means no solid outline was found.
                                                // Otherwise the value is a hex RGB string or a theme
                                                // colour description from GetSolidFillText.
                                                pptOutLineModeVal = GetSolidFillText(outLiSolidFill, ksPresPart);

                                            }
                                            // The answer is the fill text, or "false" when no
                                            // solid outline is found on the slide, the layout or
                                            // the master.
                                            ksAns.KsAnswerTxt = pptOutLineModeVal;
                                            if (pptOutLineModeVal == "false")
                                            {
                                                ksAns.KsAnswerDescription = string.Format("未设置过第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本轮廓"
                                                                                                      , this.SlideNum, this.TextFrame, Find);
                                            }
                                            else
                                            {
                                                ksAns.KsAnswerDescription = string.Format("第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本轮廓", this.SlideNum
                                                                                                          , this.TextFrame, Find);
                                            }
                                        }
                                        else
                                        {
                                            // The message comes from GetTextBody, for example
                                            // "在第1张幻灯片中未定义第3个文本框,Find='x'" with spaces removed.
                                            ksAns.ErrInfo = errStr;
                                        }
                                        #endregion
                                        break;
                                    case ParseParam.PptSlideFindEnum.IsOutLineSolidOfMasterAndSlide:
                                        #region 文字轮廓是否与版式一致

                                        string layoutNameTag_3 = "";
                                        string errStr_3 = "";
                                        DocumentFormat.OpenXml.Presentation.TextBody txBodyOutLine_3 = null;//文本块
                                        txBodyOutLine_3 = GetTextBody(ksSlidePart, this.TextFrame, Define1
                                                                        , Find, ref layoutNameTag_3, ref errStr_3);
                                        if (txBodyOutLine_3 != null)
                                        {
                                            // Both values start as "false", which is also what
                                            // GetSolidFillText returns for a missing fill.
                                            string pptOutLineModeVal = "false";
                                            string pptOutLineModeValOld = "false";
                                            if (txBodyOutLine_3.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>() != null)
                                            {
                                                //轮廓
                                                DocumentFormat.OpenXml.Drawing.Outline pptOutLine = txBodyOutLine_3.Descendants<DocumentFormat.OpenXml.Drawing.Outline>().FirstOrDefault();
                                                DocumentFormat.OpenXml.Drawing.SolidFill outLiSolidFill = null;//轮廓
                                                DocumentFormat.OpenXml.Drawing.SolidFill outLiSolidFillOld = null;//版式轮廓
                                                DocumentFormat.OpenXml.Drawing.NoFill outLiNoFill = null;//无轮廓
                                                if (pptOutLine != null)
                                                {
                                                    outLiSolidFill = pptOutLine.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>().FirstOrDefault();
                                                    outLiNoFill = pptOutLine.Descendants<DocumentFormat.OpenXml.Drawing.NoFill>().FirstOrDefault();
                                                }


                                                // The layout or master outline is always read here,
                                                // even when the slide sets its own, so that the two
                                                // can be compared.
                                                outLiSolidFillOld = ReadMasterSolidFillOfSlide(ksPres, ksPresPart, ksSlidePart, this.SlideNum, txBodyOutLine_3, layoutNameTag_3, 1);

                                                // A slide without its own outline fill gives "false"
                                                // here. The inheritance rule below may replace it.
                                                pptOutLineModeVal = GetSolidFillText(outLiSolidFill, ksPresPart);
                                                pptOutLineModeValOld = GetSolidFillText(outLiSolidFillOld, ksPresPart);
                                                // When the slide sets neither a fill nor noFill, it
                                                // shows the inherited outline, so it is given the
                                                // master value and compares as equal.
                                                if (outLiSolidFill == null && outLiNoFill == null)
                                                {
                                                    pptOutLineModeVal = pptOutLineModeValOld;
                                                }
                                                if (pptOutLineModeVal == "false")
                                                {
                                                    pptOutLineModeVal = "文本轮廓：无";
                                                }
                                                if (pptOutLineModeValOld == "false")
                                                {
                                                    pptOutLineModeValOld = "母版轮廓：无";

                                                }
                                                // The first field is bool.ToString, so the answer
                                                // looks like "True|幻灯片：FF0000|母版：FF0000" or
                                                // "False|幻灯片：文本轮廓：无|母版：…".
                                                ksAns.KsAnswerTxt = string.Format("{0}|幻灯片：{1}|母版：{2}", (pptOutLineModeVal == pptOutLineModeValOld)
                                                                                                            , pptOutLineModeVal, pptOutLineModeValOld);
                                                // In the description, Define1 is shown as the
                                                // placeholder type filter that was passed to
                                                // GetTextBody.
                                                ksAns.KsAnswerDescription = string.Format("文字轮廓与母版的文本轮廓是否一致 SlideNum={0}|查找文本Find='{1}'|Type:{2}"
                                                                                           , SlideNum, Find, Define1);
                                            }

                                        }
                                        else
                                        {
                                            ksAns.ErrInfo = errStr_3;
                                        }
                                        #endregion
                                        break;
                                    #endregion

                                    #region  文本填充
                                    case ParseParam.PptSlideFindEnum.FillSolidColor:
                                        #region  获取文本填充背景，false：空，true：已定义

                                        string layoutNameTag_1 = "";
                                        string errStr_1 = "";
                                        DocumentFormat.OpenXml.Presentation.TextBody txBody = null;//文本块
                                        txBody = GetTextBody(ksSlidePart, this.TextFrame, Define1
                                                                    , Find, ref layoutNameTag_1, ref errStr_1);
                                        // A null text body means GetTextBody found nothing and
                                        // left its message in errStr_1.
                                        if (txBody != null)
                                        {
                                            string pptFillModeVal = "false";
                                            if (txBody.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>() != null)
                                            {
                                                DocumentFormat.OpenXml.Drawing.SolidFill solidFill = null;
                                                // The first solid fill under the text body that is
                                                // not an outline fill is taken, in document order.
                                                // When runs have different colours, the earliest one
                                                // wins.
                                                foreach (DocumentFormat.OpenXml.Drawing.SolidFill item in txBody.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>())
                                                {
                                                    // Fills whose parent is ln belong to the outline.
                                                    // They are skipped so that only the text fill is
                                                    // read.
                                                    if (item != null && item.Parent.LocalName != "ln")
                                                    {
                                                        solidFill = item;
                                                        break;
                                                    }
                                                }
                                                // The noFill check and the layout and master lookup
                                                // happen only when the slide itself gives no solid
                                                // text fill.
                                                if (solidFill == null)
                                                {
                                                    DocumentFormat.OpenXml.Drawing.NoFill pptNoFill = null;
                                                    foreach (DocumentFormat.OpenXml.Drawing.NoFill item in txBody.Descendants<DocumentFormat.OpenXml.Drawing.NoFill>())
                                                    {
                                                        if (item != null && item.Parent.LocalName != "ln")
                                                        {
                                                            pptNoFill = item;
                                                            break;
                                                        }
                                                    }
                                                    // An explicit noFill outside ln means the text is
                                                    // set to no fill, so the layout and master are not
                                                    // consulted and the answer stays "false".
                                                    if (pptNoFill == null)
                                                    {
                                                        //读取幻灯片
                                                        solidFill = ReadMasterSolidFillOfSlide(ksPres, ksPresPart, ksSlidePart, this.SlideNum, txBody, layoutNameTag_1, 0);
                                                    }
                                                }
                                                // A null solidFill, whether from the slide, the
                                                // layout or the master, gives "false".
                                                pptFillModeVal = GetSolidFillText(solidFill, ksPresPart);
                                            }
                                            ksAns.KsAnswerTxt = pptFillModeVal;
                                            if (pptFillModeVal == "false")
                                            {
                                                ksAns.KsAnswerDescription = string.Format("未设置过第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本填充"
                                                                                                      , this.SlideNum, this.TextFrame, Find);
                                            }
                                            else
                                            {
                                                ksAns.KsAnswerDescription = string.Format("第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本填充", this.SlideNum
                                                                                                          , this.TextFrame, Find);
                                            }
                                        }
                                        else
                                        {
                                            ksAns.ErrInfo = errStr_1;
                                        }
                                        #endregion
                                        break;
                                    case ParseParam.PptSlideFindEnum.IsFillSolidOfMasterAndSlide:
                                        #region 文本填充是否与版式一致

                                        string layoutNameTag_11 = "";
                                        string errStr_11 = "";
                                        DocumentFormat.OpenXml.Presentation.TextBody txBody3 = null;//文本块
                                        txBody3 = GetTextBody(ksSlidePart, this.TextFrame, Define1
                                                                    , Find, ref layoutNameTag_11, ref errStr_11);
                                        if (txBody3 != null)
                                        {
                                            string pptFillModeVal = "false";
                                            string pptFillModeValOld = "false";
                                            if (txBody3.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>() != null)
                                            {
                                                // The same rule as the fill case above applies: the
                                                // first solid fill whose parent is not ln.
                                                DocumentFormat.OpenXml.Drawing.SolidFill solidFill = null;
                                                foreach (DocumentFormat.OpenXml.Drawing.SolidFill item in txBody3.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>())
                                                {
                                                    if (item != null && item.Parent.LocalName != "ln")
                                                    {
                                                        solidFill = item;
                                                        break;
                                                    }
                                                }
                                                // The master fill is always read, whatever the slide
                                                // sets, so both sides are ready to be compared.
                                                DocumentFormat.OpenXml.Drawing.SolidFill solidFillOld = null;
                                                DocumentFormat.OpenXml.Drawing.NoFill pptNoFill = null;
                                                //读取幻灯片
                                                solidFillOld = ReadMasterSolidFillOfSlide(ksPres, ksPresPart, ksSlidePart, this.SlideNum, txBody3, layoutNameTag_11, 0);

                                                pptFillModeVal = GetSolidFillText(solidFill, ksPresPart);
                                                pptFillModeValOld = GetSolidFillText(solidFillOld, ksPresPart);
                                                // Only when the slide has no solid text fill is
                                                // noFill checked. A noFill outside ln keeps the
                                                // slide side at "false".
                                                if (solidFill == null)
                                                {
                                                    foreach (DocumentFormat.OpenXml.Drawing.NoFill item in txBody3.Descendants<DocumentFormat.OpenXml.Drawing.NoFill>())
                                                    {
                                                        if (item != null && item.Parent.LocalName != "ln")
                                                        {
                                                            pptNoFill = item;
                                                            break;
                                                        }
                                                    }
                                                    // When the slide sets neither a solid fill nor
                                                    // noFill, the text shows the inherited fill, so the
                                                    // slide value is taken from the master.
                                                    if (pptNoFill == null)
                                                    {
                                                        pptFillModeVal = pptFillModeValOld;
                                                    }
                                                }

                                                if (pptFillModeVal == "false")
                                                {
                                                    pptFillModeVal = "文本填充：无";
                                                }
                                                if (pptFillModeValOld == "false")
                                                {
                                                    pptFillModeValOld = "母版填充：无";
                                                }
                                                // The format matches the outline comparison:
                                                // "True|幻灯片：…|母版：…".
                                                ksAns.KsAnswerTxt = string.Format("{0}|幻灯片：{1}|母版：{2}", (pptFillModeVal == pptFillModeValOld)
                                                                                                            , pptFillModeVal, pptFillModeValOld);
                                                // The description shows SlideNum, Find and the
                                                // Define1 type filter that was used to find the text
                                                // body.
                                                ksAns.KsAnswerDescription = string.Format("文字与母版的文本填充是否一致 SlideNum={0}|查找文本Find='{1}'|Type:{2}"
                                                                                           , SlideNum, Find, Define1);

                                            }
                                        }
                                        else
                                        {
                                            ksAns.ErrInfo = errStr_11;
                                        }
                                        #endregion
                                        break;

                                    #endregion

                                    #region  对齐形状
                                    case ParseParam.PptSlideFindEnum.SlideAlignment:
                                        #region  对齐形状
                                        int aa = ksSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>().Count();
                                        // The answer starts as "true". With texts given, the
                                        // top-edge and spacing checks can only lower it to
                                        // "false". The per-shape checks overwrite it, and a Find
                                        // that no case handles leaves it "true".
                                        ksAns.KsAnswerTxt = "true";
                                        // Define1 and Define2 are lists separated by "####".
                                        // Define1 names the shape texts to align, and an empty
                                        // Define1 means every shape on the slide.
                                        string[] dec = Define1.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                                        string[] define = Define2.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                                        int limit = 0;
                                        // limit is the number of requested texts, or the total
                                        // shape count when Define1 is empty.
                                        limit = Define1 != "" ? dec.Count() : ksSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.Shape>().Count();//获取查找文本内容个数
                                        #region 初始化变量
                                        // The four lists are filled in step, one entry per
                                        // recorded shape: x, y, width and height, all in EMU.
                                        List<long> lstX = new List<long>();
                                        List<long> lstY = new List<long>();
                                        List<long> lstCx = new List<long>();
                                        List<long> lstCy = new List<long>();
                                        // Slide size and offsets are in EMU. Width and height are
                                        // cast through int before being stored as long.
                                        long presCx = (int)ksPres.SlideSize.Cx;
                                        long presCy = (int)ksPres.SlideSize.Cy; ;
                                        #endregion

                                        #region 初始化变量
                                        // Shapes are visited in document order. The lists, and the
                                        // per-shape answers built from them, follow that order.
                                        foreach (DocumentFormat.OpenXml.Presentation.Shape pptShape in ksSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.Shape>())
                                        {
                                            long pptOffsetX = -1; long pptOffsetY = -1; long pptExtentsCx = -1; long pptExtentsCy = -1;
                                            if (pptShape.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>() == null)
                                            {
                                                continue;
                                            }
                                            for (int i = 0; i < define.Count(); i++)//过滤条件查找
                                            {
                                                string pptText = pptShape.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>().FirstOrDefault().InnerText;
                                                if (pptText.ToUpper().Contains(define[i].ToUpper()))
                                                {
                                                    continue;
                                                }
                                            }
                                            // i runs over the requested texts, or over the shape
                                            // count when Define1 is empty. In that case the first
                                            // pass records the shape if it has an Offset.
                                            for (int i = 0; i < limit; i++)
                                            {
                                                // A shape is taken when its first paragraph contains
                                                // any requested text, ignoring case. Its first
                                                // Offset and Extents are recorded once, and the
                                                // break stops it from being added again.
                                                if (Define1 != "" && !pptShape.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>().FirstOrDefault().InnerText.ToUpper()
                                                    .Contains(dec[i].ToUpper()))//如果define1不为空且包括Find
                                                {
                                                    continue;
                                                }
                                                // Shapes without an Offset, for example placeholders
                                                // that inherit their position, are not recorded, so
                                                // they do not take part in the checks.
                                                if (pptShape.Descendants<DocumentFormat.OpenXml.Drawing.Offset>().FirstOrDefault() != null)//坐标
                                                {
                                                    // Position and size come from the first a:off and
                                                    // a:ext elements found inside the shape.
                                                    pptOffsetX = (long)pptShape.Descendants<DocumentFormat.OpenXml.Drawing.Offset>().FirstOrDefault().X;
                                                    pptOffsetY = (long)pptShape.Descendants<DocumentFormat.OpenXml.Drawing.Offset>().FirstOrDefault().Y;
                                                    pptExtentsCx = (long)pptShape.Descendants<DocumentFormat.OpenXml.Drawing.Extents>().FirstOrDefault().Cx;
                                                    pptExtentsCy = (long)pptShape.Descendants<DocumentFormat.OpenXml.Drawing.Extents>().FirstOrDefault().Cy;

                                                    lstX.Add(pptOffsetX);
                                                    lstY.Add(pptOffsetY);
                                                    lstCx.Add(pptExtentsCx);
                                                    lstCy.Add(pptExtentsCy);
                                                    break;
                                                }
                                            }
                                        }
                                        // When fewer shapes matched than texts were requested, the
                                        // answer is "false", and the description lists the texts
                                        // as "形状文本：a;形状文本：b".
                                        if (Define1 != "" && dec.Count() > lstX.Count())
                                        {
                                            ksAns.KsAnswerTxt = "false";
                                            ksAns.KsAnswerDescription = "形状文本：" + Define1.Replace("####", ";形状文本：");
                                            return ksAns;
                                        }
                                        #endregion

                                        #region 判断
                                        // mt is used only when Define1 is empty. It measures the
                                        // largest group of shapes that share a top edge or a gap.
                                        int mt = 0;
                                        // Find names the check, and each case writes its own form
                                        // of answer.
                                        switch (Find)
                                        {
                                            case "顶端对齐":
                                                #region
                                                if (Define1 == "")
                                                {
                                                    // With no texts given, mt is raised by at most one
                                                    // for each shape whose top edge is shared by more
                                                    // other shapes than the current mt. The final answer
                                                    // is mt + 1.
                                                    for (int i = 0; i < lstY.Count; i++)//时间复杂度不变的话，判断逻辑感觉也可以写到循环中,判断最大上边界线数
                                                    {
                                                        int lineCount = 0;
                                                        long upBorderLine = lstY[i];
                                                        for (int j = 0; j < lstY.Count; j++)
                                                        {
                                                            if (i != j && upBorderLine == lstY[j])
                                                            {
                                                                lineCount += 1;//判断出上边界线的数量
                                                            }
                                                        }
                                                        // For top edges [10,10,10,50], the shared counts are
                                                        // 2, 2, 2 and 0. mt rises to 2 and the answer
                                                        // becomes 3, the size of the largest group.
                                                        if (lineCount > mt)
                                                        {
                                                            mt += 1;//最大边界线
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The earlier count check guarantees at least limit
                                                    // shapes were recorded, so lstY[i] stays in range
                                                    // here.
                                                    for (int i = 0; i < limit; i++)
                                                    {
                                                        // With texts given, every recorded top edge must
                                                        // equal the first one exactly. Otherwise the answer
                                                        // is "false".
                                                        if (lstY[0] != lstY[i])
                                                        {
                                                            ksAns.KsAnswerTxt = "false";
                                                            break;
                                                        }
                                                    }
                                                }
                                                break;
                                                #endregion

                                            case "横向分布":
                                                #region
                                                // Gaps are measured left to right, so X and width
                                                // are sorted together.
                                                ListSort(ref lstX, ref lstCx);//按照X排序
                                                if (Define1 == "")
                                                {
                                                    for (int i = 1; i < lstX.Count; i++)
                                                    {
                                                        int lineCount = 0;
                                                        // The gap is the left edge minus the previous
                                                        // shape's right edge. With x 0 and width 100
                                                        // followed by x 150, the gap is 50 EMU.
                                                        long upBorderLine = lstX[i] - (lstX[i - 1] + lstCx[i - 1]);
                                                        for (int j = 1; j < lstX.Count; j++)
                                                        {
                                                            long upBorderLinej = lstX[j] - (lstX[j - 1] + lstCx[j - 1]);
                                                            // Gaps count as equal within 0.5. Since the values
                                                            // are whole EMU, this means exactly equal.
                                                            if (i != j && Math.Abs(upBorderLine - upBorderLinej) <= 0.5)
                                                            {
                                                                lineCount += 1;//判断出平行间距数的数量
                                                            }
                                                        }
                                                        // For sorted X [0,150,300] with widths
                                                        // [100,100,100], the gaps are 50 and 50. Each gap is
                                                        // shared once, so mt becomes 1 and the answer is 2.
                                                        if (lineCount > mt)
                                                        {
                                                            mt += 1;//最大边界线
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // With texts given, the first gap is the reference,
                                                    // and each later gap up to limit must match it. With
                                                    // fewer than two recorded shapes, lstX[1] throws
                                                    // into the generic catch.
                                                    long upBorderLine = lstX[1] - (lstX[0] + lstCx[0]);
                                                    for (int i = 2; i < limit; i++)
                                                    {
                                                        long upBorderLinej = lstX[i] - (lstX[i - 1] + lstCx[i - 1]);
                                                        if (Math.Abs(upBorderLine - upBorderLinej) > 0.5)
                                                        {
                                                            ksAns.KsAnswerTxt = "false";
                                                            break;
                                                        }
                                                    }
                                                }
                                                break;
                                                #endregion
                                            case "左对齐":
                                                #region
                                                // The answer is rebuilt with one "true|" or "false|"
                                                // per recorded shape, and the trailing "|" is kept.
                                                ksAns.KsAnswerTxt = "";
                                                for (int i = 0; i < lstX.Count; i++)
                                                {
                                                    // Left alignment means X is exactly 0, the slide's
                                                    // left edge. One "true|" or "false|" is added per
                                                    // recorded shape, in shape order.
                                                    if (lstX[i] != 0)
                                                    {
                                                        ksAns.KsAnswerTxt += "false" + "|";
                                                    }
                                                    else
                                                    {
                                                        ksAns.KsAnswerTxt += "true" + "|";
                                                    }
                                                }
                                                break;
                                                #endregion

                                            case "左中居中":
                                                #region
                                                ksAns.KsAnswerTxt = "";
                                                for (int i = 0; i < lstX.Count; i++)
                                                {
                                                    // Centred means X equals half the free width, using
                                                    // integer division. With a slide width of 9144000
                                                    // and a shape width of 1000000, X must be 4072000.
                                                    if (Math.Abs((presCx - lstCx[i]) / 2 - lstX[i]) > 0.5)
                                                    {
                                                        ksAns.KsAnswerTxt += "false" + "|";
                                                    }
                                                    else
                                                    {
                                                        ksAns.KsAnswerTxt += "true" + "|";
                                                    }
                                                }
                                                break;
                                                #endregion

                                            case "右对齐":
                                                #region
                                                // The answer is rebuilt per shape here too, in the
                                                // same "true|false|" form.
                                                ksAns.KsAnswerTxt = "";
                                                for (int i = 0; i < lstX.Count; i++)
                                                {
                                                    // Right alignment means the right edge lands exactly
                                                    // on the slide width.
                                                    if (lstCx[i] + lstX[i] != presCx)
                                                    {
                                                        ksAns.KsAnswerTxt += "false" + "|";
                                                    }
                                                    else
                                                    {
                                                        ksAns.KsAnswerTxt += "true" + "|";
                                                    }
                                                }
                                                break;
                                                #endregion

                                            case "上下居中":
                                                #region
                                                ksAns.KsAnswerTxt = "";
                                                for (int i = 0; i < lstY.Count; i++)
                                                {
                                                    // Same rule vertically: Y must equal (slide height −
                                                    // shape height) / 2.
                                                    if (Math.Abs((presCy - lstCy[i]) / 2 - lstY[i]) > 0.5)
                                                    {
                                                        ksAns.KsAnswerTxt += "false" + "|";
                                                    }
                                                    else
                                                    {
                                                        ksAns.KsAnswerTxt += "true" + "|";
                                                    }
                                                }
                                                break;
                                                #endregion
                                        }
                                        // For these two checks with no texts given, the answer is
                                        // the count mt + 1 rather than true or false.
                                        if (Define1 == "" && (Find.Contains("顶端对齐") || Find.Contains("横向分布")))
                                        {
                                            // A slide with no recorded shapes, or with no shared
                                            // edges, gives "1".
                                            ksAns.KsAnswerTxt = (mt + 1).ToString();
                                        }
                                        #endregion
                                        #endregion
                                        break;
                                    #endregion


                                    #region  图片形状属性【顔色模式：黑白，Find=SlidePictureShapeProperties_BlackWhiteMode】

                                    case ParseParam.PptSlideFindEnum.SlidePictureShapeProperties_BlackWhiteMode:

                                        #region 获取当前第SlideNum幻灯片中包含指定文本内容TextFrame 的“文本框”文件（中含有图片的）映象的颜色模式
                                        // Select(p => p) passes every picture through unchanged,
                                        // in document order.
                                        IEnumerable<DocumentFormat.OpenXml.Presentation.Picture> IvPicture = ksSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.Picture>().Select(p => p);
                                        System.Text.StringBuilder bmModeTmp = new System.Text.StringBuilder();
                                        foreach (DocumentFormat.OpenXml.Presentation.Picture pptPicture in IvPicture)
                                        {
                                            if (pptPicture.ShapeProperties != null)
                                            {
                                                if (pptPicture.ShapeProperties.BlackWhiteMode != null)
                                                {
                                                    // Only pictures with a bwMode attribute contribute.
                                                    // Values are joined with ";", and the answer is an
                                                    // empty string when none are set.
                                                    bmModeTmp.Append(pptPicture.ShapeProperties.BlackWhiteMode.ToString() + ";");
                                                }

                                            }
                                        }
                                        // The trailing ";" is kept, so two pictures set to gray
                                        // and black give "gray;black;".
                                        ksAns.KsAnswerTxt = bmModeTmp.ToString();
                                        #endregion
                                        break;

                                    #endregion

                                    #region  图像logo【是否有图像标识ksAnswerTxt=Define中绘制声音文件是否带有图像标识】

                                    case ParseParam.PptSlideFindEnum.AudioImageLogo:

                                        #region  获取或设置声音文件是否带有图像标识ksAnswerTxt=Define中的值

                                        // The answer stays "false" when the slide has no pictures
                                        // or none meets both conditions.
                                        ksAns.KsAnswerTxt = "false";
                                        //声音文件 
                                        IEnumerable<DocumentFormat.OpenXml.Presentation.Picture> IvPictureAudioFile = ksSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.Picture>().Select(p => p);
                                        foreach (DocumentFormat.OpenXml.Presentation.Picture pptPictureAudio in IvPictureAudioFile)
                                        {
                                            // The picture name must contain Define1, and its blip
                                            // must carry an extension list. The answer is "true"
                                            // for the first such picture and "false" otherwise.
                                            if (pptPictureAudio.NonVisualPictureProperties.NonVisualDrawingProperties.Name.ToString().Contains(Define1)
                                                && pptPictureAudio.BlipFill.Blip.Descendants<DocumentFormat.OpenXml.Drawing.BlipExtensionList>().Count() > 0)
                                            {
                                                ksAns.KsAnswerTxt = "true";
                                                break;
                                            }
                                        }

                                        #endregion
                                        break;

                                    #endregion

                                    #region  读取图片的图文描述
                                    case ParseParam.PptSlideFindEnum.SlidePictureNvDrawing_TitleDesc:
                                        // The slide and picture case returns straight away, inside
                                        // the using block, so the package is still disposed.
                                        return GetPicNvDrawingTitle(ksAns, ksSlidePart);

                                    #endregion

                                    #region  读取SmartArt图形的图文描述
                                    case ParseParam.PptSlideFindEnum.SlideSmartArtNvDrawing_TitleDesc:

                                        // SmartArt descriptions are returned the same way,
                                        // straight from inside the using block.
                                        return GetSmartNvDrawingTitle(ksAns, ksSlidePart);

                                    #endregion


                                    #region 主题颜色

                                    #region 以下暂未用到，作以保留

                                    // These keys are accepted by the parser but produce an answer
                                    // with no text.
                                    case ParseParam.PptSlideFindEnum.HasSlideAutoShapeName:
                                        break;

                                    case ParseParam.PptSlideFindEnum.SlideAutoShapeText:
                                        break;

                                    case ParseParam.PptSlideFindEnum.SlideAutoShapeAction:
                                        break;

                                    case ParseParam.PptSlideFindEnum.ThemeColorSchemeRGB_FollowHyperLink:
                                        break;
                                    case ParseParam.PptSlideFindEnum.GetSlideComments:
                                        break;
                                    case ParseParam.PptSlideFindEnum.FooterText:
                                        break;

                                    #endregion

                                    #endregion

                                }
                                #endregion
                            }
                        }
                    }

                } //PresentationDocument.Close

                #endregion
            }
            catch
            {
                // Any exception anywhere in the lookup lands here, for example a slide index out
                // of range, a missing part, or a shape with no placeholder. All of them give the
                // same generic message with no answer text.
                ksAns.ErrInfo = "无效属性信息";
                // Returning here means ErrInfo holds only the generic message, even when an
                // earlier step had set another one.
                return ksAns;
            }

            // This return is reached after a case breaks, or when the package lacks a presentation
            // or a slide list.
            return ksAns;
        }

        /// <summary>
        /// 获取幻灯片单个图片的图文描述
        /// </summary>
        /// <param name="ksAns"></param>
        /// <returns></returns>
        private KsAnswerOfString GetPicNvDrawingTitle(KsAnswerOfString ksAns, SlidePart slidePart)
        {
            // All pictures on the slide are collected into one string, written into the answer
            // object passed in, and that object is returned.
            StringBuilder titleDescription = new StringBuilder();
            IEnumerable<DocumentFormat.OpenXml.Presentation.Picture> pptPictures = slidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.Picture>();
            foreach (var item in pptPictures)
            {
                // Presentation-namespace cNvPr elements under each picture are collected. For a
                // plain picture, that is its own cNvPr.
                IEnumerable<DocumentFormat.OpenXml.Presentation.NonVisualDrawingProperties> pptNonVisual = item.Descendants<DocumentFormat.OpenXml.Presentation.NonVisualDrawingProperties>();
                foreach (var property in pptNonVisual)
                {
                    // Every non-visual drawing element under each picture adds one
                    // "Title=…,Description=…;" entry. Unset values give empty text after the "=".
                    titleDescription.Append("Title=" + property.Title + ",Description=" + property.Description + ";");
                }
            }
            // With no pictures on the slide, the answer is an empty string and no error is set.
            ksAns.KsAnswerTxt = titleDescription.ToString();
            return ksAns;
        }
        /// <summary>
        /// 获取幻灯片SmartArt图形的图文描述
        /// </summary>
        /// <param name="ksAns"></param>
        /// <returns></returns>
        private KsAnswerOfString GetSmartNvDrawingTitle(KsAnswerOfString ksAns, SlidePart slidePart)
        {
            StringBuilder titleDescriptionSmart = new StringBuilder();
            // DiagramDataParts are the SmartArt data parts related to this slide part.
            IEnumerable<DocumentFormat.OpenXml.Packaging.DiagramDataPart> pptSmartArts = slidePart.DiagramDataParts;
            if (pptSmartArts != null && pptSmartArts.Count() > 0)
            {
                foreach (var item in pptSmartArts)
                {
                    // Only Office 2010 diagram drawing properties are read. Data parts without
                    // them are skipped without an error.
                    if (item.DataModelRoot == null || item.DataModelRoot.Descendants<DocumentFormat.OpenXml.Office2010.Drawing.Diagram.NonVisualDrawingProperties>().Count() <= 0)
                    {
                        continue;
                    }
                    IEnumerable<DocumentFormat.OpenXml.Office2010.Drawing.Diagram.NonVisualDrawingProperties> pptSmartNonVisual = item.DataModelRoot.Descendants<DocumentFormat.OpenXml.Office2010.Drawing.Diagram.NonVisualDrawingProperties>();
                    foreach (var property in pptSmartNonVisual)
                    {
                        titleDescriptionSmart.Append("Title=" + property.Title + ",Description=" + property.Description + ";");
                    }
                }
                // Several SmartArt parts are concatenated into one string in part order.
                ksAns.KsAnswerTxt = titleDescriptionSmart.ToString();
            }
            else
            {
                // The error is set only when the slide has no SmartArt data part at all.
                ksAns.ErrInfo = "未找到DiagramDataPart数据";
            }
            // The same answer object is returned, carrying either the joined text or the error.
            return ksAns;
        }

        /// <summary>
        /// 一些试题文件，要的参数大于10个！
        /// </summary>
        /// <param name="tTestSource"></param>
        /// <param name="presPart"></param>
        /// <param name="tTestContent"></param>
        /// <returns></returns>
        public string TestPPTContentChange_xml(string tTestSource, DocumentFormat.OpenXml.Packaging.PresentationPart presPart, string tTestContent)
        {
            // strResult stays empty for any source, key or theme that the tables below do not
            // list.
            string strResult = "";
            string osVersion = System.Environment.OSVersion.ToString();
            // Returns the display text for a theme-colour key or a numeric index. An unknown
            // source or key returns an empty string.
            switch (tTestSource)
            {
                // PresetTextEffect maps a preset index, given as text, to its gallery name. "-2"
                // maps to the label for an effect that is unused or set some other way.
                case "PresetTextEffect":
                    #region   test【艺术字】形状文本格式置入预设时用到
                    switch (tTestContent)
                    {
                        case "-2":
                            strResult = "未使用 或 设置过了其它，其样式就测不准了";//【2016-06-28说明：设置过了其它，并没测试，样式值无法测定】
                            break;
                        case "0":
                            strResult = (osVersion == "Win7") ? "填充 - 淡紫，文本 2，轮廓 - 背景 2" : "填充 - 茶色，文本 2，轮廓 - 背景 2";
                            break;
                        case "1":
                            strResult = "填充 - 无，轮廓 - 强调文字颜色 2";
                            break;
                        case "2":
                            strResult = "填充 - 白色，投影";
                            break;
                        case "3":
                            strResult = "填充 - 白色，轮廓 - 强调文字颜色 1";
                            break;
                        case "4":
                            strResult = (osVersion == "Win7") ? "填充 - 橙色，强调文字颜色 3，轮廓 - 文本 2" : "填充 - 橄榄色，强调文字颜色 3，轮廓 - 文本 2";
                            break;
                        case "5":
                            strResult = "填充 - 蓝色，透明强调文字颜色 1，轮廓 - 强调文字颜色 1";
                            break;
                        case "6":
                            strResult = "填充 - 橙色，强调文字颜色 6，轮廓 - 强调文字颜色 6，发光 - 强调文字颜色 6";
                            break;
                        case "7":
                            strResult = "填充 - 蓝色，文本，内部阴影";
                            break;
                        case "8":
                            strResult = "填充 - 蓝色，强调文字颜色 1，内部阴影 - 强调文字颜色 1";
                            break;
                        case "9":
                            strResult = "填充 - 橄榄色，强调文字颜色 3，轮廓 - 强调文字颜色 3，内部阴影";
                            break;
                        case "10":
                            strResult = "填充 - 白色，渐变轮廓 - 强调文字颜色 1";
                            break;
                        case "11":
                            strResult = "填充 - 橙色，强调文字颜色 6，渐变轮廓 - 强调文字颜色 6";
                            break;
                        case "12":
                            strResult = "渐变填充 - 灰色，轮廓 - 灰色";
                            break;
                        case "13":
                            strResult = "渐变填充 - 蓝色，强调文字颜色 1";
                            break;
                        case "14":
                            strResult = "填充 - 红色，强调文字颜色 2，双轮廓 - 强调文字颜色 2";
                            break;
                        case "15":
                            strResult = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色，发光 - 强调文字颜色 2";
                            break;
                        case "16":
                            strResult = "渐变填充 - 橙色，强调文字颜色 6，内部阴影";
                            break;
                        case "17":
                            strResult = "渐变填充 - 黑色，轮廓 - 白色，外部阴影";
                            break;
                        case "18":
                            strResult = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色";
                            break;
                        case "19":
                            strResult = "渐变填充 - 紫色，强调文字颜色 4，映像";
                            break;
                        case "20":
                            strResult = "填充 - 白色，暖色粗糙棱台";
                            break;
                        case "21":
                            strResult = "填充 - 白色，背景 1，金属棱台";
                            break;
                        case "22":
                            strResult = "填充 - 红色，强调文字颜色 2，暖色粗糙棱台";
                            break;
                        case "23":
                            strResult = "填充 - 橄榄色，强调文字颜色 3，粉状棱台";
                            break;
                        case "24":
                            strResult = "填充 - 蓝色，强调文字颜色 1，塑料棱台，映像";
                            break;
                        case "25":
                            strResult = "填充 - 水绿色，透明强调文字颜色 5，浅色棱台";
                            break;
                        case "26":
                            strResult = "填充 - 橙色，强调文字颜色 6，暖色粗糙棱台";
                            break;
                        case "27":
                            strResult = (osVersion == "Win7") ? "填充 - 褐色，强调文字颜色 2，粗糙棱台" : "填充 - 红色，强调文字颜色 2，粗糙棱台";
                            break;
                        case "28":
                            strResult = "填充 - 紫色，强调文字颜色 4，外部阴影 - 强调文字颜色 4，软边缘棱台";
                            break;
                        case "29":
                            strResult = "填充 - 蓝色，强调文字颜色 1，金属棱台，映像";
                            break;
                    }
                    #endregion
                    break;
                // ThemeColorName1 maps a scheme colour name to its display name. Long and short
                // forms are both listed, so "bg1" and "background1" give the same text.
                case "ThemeColorName1":
                    #region   test【主题颜色测试用例】主题颜色设置里的：强调文字颜色1，轮廓填充中用到
                    switch (tTestContent)
                    {
                        case "none":
                            strResult = "无";
                            break;
                        case "accent1":
                            strResult = "强调文字颜色 1";
                            break;
                        case "accent2":
                            strResult = "强调文字颜色 2";
                            break;
                        case "accent3":
                            strResult = "强调文字颜色 3";
                            break;
                        case "accent4":
                            strResult = "强调文字颜色 4";
                            break;
                        case "accent5":
                            strResult = "强调文字颜色 5";
                            break;
                        case "accent6":
                            strResult = "强调文字颜色 6";
                            break;
                        case "background1":
                        case "bg1":
                            strResult = "背景 1";
                            break;
                        case "background2":
                        case "bg2":
                            strResult = "背景 2";
                            break;
                        case "hyperlink":
                            strResult = "超链接颜色";
                            break;
                        case "followedHyperlink":
                            strResult = "已访问的超链接颜色";
                            break;
                        case "dark1":
                        case "dk1":
                            strResult = "深色主色 1";
                            break;
                        case "dark2":
                        case "dk2":
                            strResult = "深色主色 2";
                            break;
                        case "light1":
                        case "lt1":
                            strResult = "浅色主色 1";
                            break;
                        case "light2":
                        case "lt2":
                            strResult = "浅色主色 2";
                            break;
                        case "text1":
                        case "tx1":
                            strResult = "文字 1";
                            break;
                        case "text2":
                        case "tx2":
                            strResult = "文字 2";
                            break;
                    }
                    #endregion
                    break;
                // SchemeColorName2 maps the numeric index from GetSolidFillText to a colour name,
                // using a table chosen by the theme name.
                case "SchemeColorName2":
                    #region   test【主题颜色测试用例】主题颜色中设置里的：填充-蓝色，强调文字颜色1，內部阴影（文本效果中）【历史主题版本为2-10色，发现还有3-12色，后面再补】
                    // The table is chosen by the theme name of the first slide master, not by the
                    // master of the slide being read.
                    string themeName = presPart.SlideMasterParts.FirstOrDefault().ThemePart.Theme.Name.ToString();//主题
                    // The theme name is compared exactly with two known names. Any other name
                    // falls to the column-position table.
                    switch (themeName)
                    {
                        case "Office 主题"://Winxp版本
                            switch (tTestContent)
                            {
                                case "0":
                                    strResult = "白色";
                                    break;
                                case "1":
                                    strResult = "黑色";
                                    break;
                                case "2":
                                    strResult = "灰色-25%";
                                    break;
                                case "3":
                                    strResult = "蓝-灰";
                                    break;
                                case "4":
                                    strResult = "蓝色";
                                    break;
                                case "5":
                                    strResult = "橙色";
                                    break;
                                case "6":
                                    strResult = "灰色-50%";
                                    break;
                                case "7":
                                    strResult = "金色";
                                    break;
                                case "8":
                                    strResult = "蓝色";
                                    break;
                                case "9":
                                    strResult = "绿色";
                                    break;
                            }
                            break;
                        case "历史主题":
                            switch (tTestContent)
                            {
                                case "0":
                                    strResult = "白色";
                                    break;
                                case "1":
                                    strResult = "黑色";
                                    break;
                                case "2":
                                    strResult = "灰色-50%";
                                    break;
                                case "3":
                                    strResult = "黑色";
                                    break;
                                case "4":
                                    strResult = "水绿色";
                                    break;
                                case "5":
                                    strResult = "靛蓝";
                                    break;
                                case "6":
                                    strResult = "白色";
                                    break;
                                case "7":
                                    strResult = "黑色";
                                    break;
                                case "8":
                                    strResult = "水绿色";
                                    break;
                                case "9":
                                    strResult = "靛蓝";
                                    break;
                            }
                            break;
                        // For any other theme name, the index is shown only as its column
                        // position, for example "0" gives "第一列".
                        default:
                            switch (tTestContent)
                            {
                                case "0":
                                    strResult = "第一列";
                                    break;
                                case "1":
                                    strResult = "第二列";
                                    break;
                                case "2":
                                    strResult = "第三列";
                                    break;
                                case "3":
                                    strResult = "第四列";
                                    break;
                                case "4":
                                    strResult = "第五列";
                                    break;
                                case "5":
                                    strResult = "第六列";
                                    break;
                                case "6":
                                    strResult = "第七列";
                                    break;
                                case "7":
                                    strResult = "第八列";
                                    break;
                                case "8":
                                    strResult = "第九列";
                                    break;
                                case "9":
                                    strResult = "第十列";
                                    break;
                            }

                            break;
                    }
                    #endregion
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// Converts a fill into the string that the fill and outline checks compare. An RGB colour
        /// gives its hex value, and a scheme colour is described through TestPPTContentChange_xml.
        /// Anything else gives "false", including a null fill and a fill that uses another colour
        /// model.
        /// </summary>
        private string GetSolidFillText(DocumentFormat.OpenXml.Drawing.SolidFill solidFill, DocumentFormat.OpenXml.Packaging.PresentationPart prePart)
        {
            // "false" is the sentinel that every caller tests to mean no solid fill.
            string value = "false";
            // color, num, bright and shade are the parts of the scheme colour text. bright and
            // shade stay empty when the colour has no luminance child.
            string color = "";
            string num = "";
            string bright = "";
            string shade = "";
            if (solidFill != null)
            {
                // An RGB colour takes precedence and is returned as the raw hex value.
                if (solidFill.RgbColorModelHex != null)
                {
                    // Val is the hex attribute as written in the file, for example "FF0000".
                    value = solidFill.RgbColorModelHex.Val.ToString();
                }
                else if (solidFill.SchemeColor != null)
                {
                    // Lower-casing lets the colour text match the lower-case keys of the
                    // ThemeColorName1 table, for example "accent1".
                    color = solidFill.SchemeColor.Val.Value.ToString().ToLower();
                    // num is the integer value of the scheme colour enum. It is used as the index
                    // into the SchemeColorName2 table.
                    num = Convert.ToInt32(solidFill.SchemeColor.Val.Value).ToString();

                    if (solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceOffset>().FirstOrDefault() != null)
                    {
                        // lumOff is stored in thousandths of a percent. A value of 40000 gives "淡色
                        // 40%", and integer division drops any fraction.
                        int bLum = solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceOffset>().FirstOrDefault().Val.Value;
                        bright = "淡色 " + bLum / 1000 + "%";
                    }
                    else if (solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceModulation>().FirstOrDefault() != null)
                    {
                        // lumMod is also in thousandths of a percent, and the shade is the
                        // remainder to 100. For example, 75000 gives "深色 25%".
                        int sLum = solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceModulation>().FirstOrDefault().Val.Value;
                        shade = "深色 " + (100 - sLum / 1000) + "%";
                    }

                    // Both parts are then replaced with display text. A name or index that the
                    // tables do not list becomes an empty string.
                    color = TestPPTContentChange_xml("ThemeColorName1", prePart, color);
                    num = TestPPTContentChange_xml("SchemeColorName2", prePart, num);
                    // The result is "<index text> <colour name>", followed by ",<shade or tint>"
                    // only when one is present. lumOff is checked first, so it hides lumMod.
                    value = num + " " + color + (string.IsNullOrWhiteSpace(shade + bright) ? "" : "," + shade + bright);
                }
            }
            return value;
        }
        /// <summary>
        /// 读取版式文本框的原构
        /// </summary>
        private DocumentFormat.OpenXml.Drawing.SolidFill ReadMasterSolidFillOfLayout(DocumentFormat.OpenXml.Presentation.SlideMaster slideMaster, DocumentFormat.OpenXml.Packaging.SlideLayoutPart layout
                                                                                , DocumentFormat.OpenXml.Presentation.TextBody pptTextBody
                                                                                , string level
                                                                                , int fillType)
        {
            // solidBack is returned as soon as a fill is found, either on the layout text or in
            // the master style for the paragraph's level. Null means neither gave one.
            DocumentFormat.OpenXml.Drawing.SolidFill solidBack = null;
            string pptType = "";
            // Only text bodies inside placeholders are handled. Without a placeholder this throws,
            // and a placeholder without a type is "obj", the default.
            pptType = (pptTextBody.Parent.Descendants<PlaceholderShape>().FirstOrDefault().Type ?? new EnumValue<PlaceholderValues>(PlaceholderValues.Object)).ToString().ToUpper();
            #region  原始方式
            // Every shape of the layout is scanned, not only the one matching the slide's
            // placeholder. The first layout paragraph at a matching level that leads to a fill
            // decides the result.
            foreach (DocumentFormat.OpenXml.Presentation.Shape pptShape in layout.SlideLayout.Descendants<DocumentFormat.OpenXml.Presentation.Shape>())
            {
                foreach (DocumentFormat.OpenXml.Presentation.TextBody pptTextBodyLayout in pptShape.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>())
                {

                    if (pptTextBodyLayout.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>() == null)
                    {
                        continue;
                    }
                    foreach (DocumentFormat.OpenXml.Drawing.Paragraph pptPage in pptTextBodyLayout.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>())
                    {
                        string pptText = pptPage.InnerText.ToUpper();
                        string pPropLevel = pptPage.ParagraphProperties != null && pptPage.ParagraphProperties.Level != null
                                            ? pptPage.ParagraphProperties.Level.ToString() : "-1";
                        // Level is matched with string Contains. A level of "-1" therefore also
                        // accepts layout paragraphs at level "1".
                        if (!level.Contains(pPropLevel))
                        {
                            continue;
                        }
                        #region pptShape中的底纹与轮廓
                        // Fills are taken from the whole layout text body, not only from this
                        // paragraph.
                        foreach (DocumentFormat.OpenXml.Drawing.SolidFill pptBackGround in pptTextBodyLayout.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>())
                        {
                            // fillType 0 selects fills outside ln (the text fill). fillType 1
                            // selects fills whose parent is ln (the outline).
                            if (pptBackGround != null
                                        && ((fillType == 0 && pptBackGround.Parent.LocalName != "ln") || (fillType == 1 && pptBackGround.Parent.LocalName == "ln")))
                            {
                                solidBack = pptBackGround;
                                break;
                            }
                        }
                        if (solidBack != null)
                        {
                            // A fill set on the layout text body wins over the master styles.
                            return solidBack;
                        }
                        DocumentFormat.OpenXml.Drawing.NoFill pptNoFill = null;
                        foreach (DocumentFormat.OpenXml.Drawing.NoFill pptNoFillItem in pptTextBodyLayout.Descendants<DocumentFormat.OpenXml.Drawing.NoFill>())
                        {
                            if (pptNoFillItem != null
                                        && ((fillType == 0 && pptNoFillItem.Parent.LocalName != "ln") || (fillType == 1 && pptNoFillItem.Parent.LocalName == "ln")))
                            {
                                // This loop has no break, so the last matching noFill is kept. Any
                                // match is enough for the test below.
                                pptNoFill = pptNoFillItem;
                            }
                        }
                        // An explicit noFill on the layout means nothing is inherited for this
                        // paragraph. The search moves to the next paragraph without reading the
                        // master.
                        if (pptNoFill != null)
                        {
                            continue;
                        }

                        #endregion
                        #region  母版中的底纹与轮廓,最好全部取值
                        // The master's txStyles is searched only when the layout text gives
                        // neither a fill nor a noFill.
                        DocumentFormat.OpenXml.Presentation.TextStyles textStyles = slideMaster.Descendants<DocumentFormat.OpenXml.Presentation.TextStyles>().FirstOrDefault();
                        for (int i = 0; i < textStyles.Count(); i++)//查询文本块
                        {
                            // Level "-1" becomes "1", so unlevelled text reads lvl1pPr, while
                            // level "2" reads lvl2pPr.
                            string pptPageLevel = level.Replace("-", "");
                            // Any placeholder type whose name contains TITLE uses titleStyle, and
                            // any containing BODY uses bodyStyle. Every other type uses
                            // otherStyle.
                            string pptTextType = (pptType.Contains("TITLE") ? "TitleStyle" : (pptType.Contains("BODY") ? "BodyStyle" : "OtherStyle")).ToUpper();
                            if (!textStyles.ElementAt(i).LocalName.ToUpper().Contains(pptTextType))
                            {
                                continue;
                            }
                            for (int j = 0; j < textStyles.ElementAt(i).Count(); j++)//查询行
                            {
                                if (textStyles.ElementAt(i).ElementAt(j).LocalName.Contains(string.Format("lvl{0}", pptPageLevel)))//级別
                                {
                                    // The first fill of the kind that fillType asks for at that
                                    // level is returned. If the level has none, the search goes on
                                    // with the next layout paragraph.
                                    foreach (DocumentFormat.OpenXml.Drawing.SolidFill pptSolidFill in textStyles.ElementAt(i).ElementAt(j).Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>())
                                    {
                                        if ((fillType == 0 && pptSolidFill.Parent.LocalName != "ln") || (fillType == 1 && pptSolidFill.Parent.LocalName == "ln"))
                                        {
                                            solidBack = pptSolidFill;
                                            return solidBack;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            #endregion
            // Null is returned when no layout paragraph matched the level, or when none of them
            // led to a fill.
            return solidBack;
        }
        /// <summary>
        /// 读取幻灯片中原始背景
        /// </summary>
        private DocumentFormat.OpenXml.Drawing.SolidFill ReadMasterSolidFillOfSlide(DocumentFormat.OpenXml.Presentation.Presentation pres
                                                              , DocumentFormat.OpenXml.Packaging.PresentationPart presPart
                                                              , DocumentFormat.OpenXml.Packaging.SlidePart slidePart
                                                              , int SlideNum
                                                              , DocumentFormat.OpenXml.Presentation.TextBody pptTextBody
                                                                , string level
                                                                , int fillType)
        {
            #region  读取母版
            // The master is found from this.SlideNum, so it is the master of the slide being
            // graded.
            DocumentFormat.OpenXml.Packaging.SlideMasterPart pptMasterPart = GetSlideMasterPart(pres, presPart, this.SlideNum);
            // The master part is needed for its layout list, and the master element for its text
            // styles.
            DocumentFormat.OpenXml.Presentation.SlideMaster pptMaster = GetMaster(pres, presPart, this.SlideNum); ;//版式的Master
            #endregion

            #region  读取版式
            DocumentFormat.OpenXml.Drawing.SolidFill solid = null;
            // Only layouts that belong to the slide's own master are compared.
            foreach (DocumentFormat.OpenXml.Packaging.SlideLayoutPart layout in pptMasterPart.SlideLayoutParts)
            {
                // The slide's layout is matched to a master layout by name. The first layout with
                // the same name is the one read.
                string layoutName = GetLayoutName(slidePart.SlideLayoutPart);
                string layoutNameOldOld = GetLayoutName(layout);
                if (layoutName == layoutNameOldOld)
                {
                    solid = ReadMasterSolidFillOfLayout(pptMaster, layout, pptTextBody, level, fillType);
                    break;
                }
            }
            #endregion
            // The result is null when no layout of the master has the slide layout's name, or when
            // the layout lookup found no fill.
            return solid;
        }


        /// <summary>
        /// Tests whether str1 equals any "|"-separated entry of str2, ignoring case. GetTextBody
        /// uses it to filter placeholder types.
        /// </summary>
        private bool GetIsEquals(string str1, string str2)
        {
            bool isTrue = false;
            str1 = str1.ToUpper();
            str2 = str2.ToUpper();
            // str2 is a "|"-separated list of allowed values. The match is exact and ignores case,
            // so ("TITLE", "body|title") gives true, while "CTRTITLE" does not match "title".
            string[] arrstr = str2.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in arrstr)
            {
                if (str1.Equals(str))
                {
                    isTrue = true;
                    break;
                }
            }
            return isTrue;
        }

        /// <summary>
        /// Gives the key that pairs a slide's layout with a master layout. A title layout, for
        /// example, is keyed by its type text, "title".
        /// </summary>
        private string GetLayoutName(DocumentFormat.OpenXml.Packaging.SlideLayoutPart layout)
        {
            string layoutName = "";
            // Layouts are named by their type. A user-drawn layout without a type is named by its
            // display name. Any other layout gets "", so two such layouts compare as equal.
            if (layout.SlideLayout.Type != null)
            {
                layoutName = layout.SlideLayout.Type.ToString();
            }
            else if (layout.SlideLayout.UserDrawn != null && (bool)layout.SlideLayout.UserDrawn == true)//用户自定义
            {
                layoutName = (string)layout.SlideLayout.CommonSlideData.Name;
            }
            return layoutName;
        }

        /// <summary>
        /// 获取文本框结构
        /// </summary>
        /// <param name="slidePart"></param>
        /// <param name="TextFrame"></param>
        /// <returns></returns>
        private DocumentFormat.OpenXml.Presentation.TextBody GetTextBody(DocumentFormat.OpenXml.Packaging.SlidePart slidePart, int TextFrame, string findType,
            string find, ref string level, ref string errInfo)
        {
            // ppTextNum bounds index mode. TextFrame 3 on a slide with two text bodies sets the
            // error and returns null.
            int ppTextNum = slidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>().Count();
            DocumentFormat.OpenXml.Presentation.TextBody pptTextBody = null;
            string errInfoLay = "";
            // TextFrame -1 means the text body is found by content. Otherwise TextFrame is a
            // 1-based index over all text bodies on the slide, in document order.
            if (TextFrame == -1)
            {
                foreach (DocumentFormat.OpenXml.Presentation.TextBody pptTextBodyLa in slidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>())//查询文本块
                {
                    // As in the bullet scan, a text body outside a placeholder throws here, and
                    // the caller's generic catch reports it.
                    string pptType = (pptTextBodyLa.Parent.Descendants<PlaceholderShape>().FirstOrDefault().Type ?? new EnumValue<PlaceholderValues>(PlaceholderValues.Object)).ToString().ToUpper();
                    // An empty findType accepts any placeholder type.
                    if (!string.IsNullOrWhiteSpace(findType) && !GetIsEquals(pptType, findType))
                    {
                        continue;
                    }

                    foreach (DocumentFormat.OpenXml.Drawing.Paragraph pptPage in pptTextBodyLa.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>())
                    {
                        // find is matched as a substring, ignoring case. The first text body in
                        // document order with such a paragraph wins.
                        if (pptPage.InnerText.ToUpper().Contains(find.ToUpper()))
                        {
                            pptTextBody = pptTextBodyLa;
                            // level receives the lvl of the first paragraph containing find, or
                            // "-1" when none is set.
                            level = pptPage.ParagraphProperties != null && pptPage.ParagraphProperties.Level != null
                                    ? pptPage.ParagraphProperties.Level.ToString() : "-1";
                            break;
                        }
                    }
                    if (pptTextBody != null)
                    {
                        break;
                    }
                }
            }
            else
            {
                // In index mode, the body is returned even when no paragraph contains find. In
                // that case level keeps the caller's value.
                if (TextFrame <= ppTextNum)
                {
                    // this.TextFrame is used here. Every call in this file passes this.TextFrame
                    // as the parameter, so the two are equal.
                    pptTextBody = slidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>().ElementAt(this.TextFrame - 1);
                    foreach (DocumentFormat.OpenXml.Drawing.Paragraph pptPage in pptTextBody.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>())
                    {
                        if (pptPage.InnerText.ToUpper().Contains(find.ToUpper()))
                        {
                            level = pptPage.ParagraphProperties != null && pptPage.ParagraphProperties.Level != null
                                    ? pptPage.ParagraphProperties.Level.ToString() : "-1";
                            break;
                        }
                    }
                }
                else
                {
                    // Because pptTextBody stays null, this message is replaced by the general one
                    // below.
                    errInfo = "在第" + SlideNum + "张幻灯片中未定义第" + this.TextFrame + "个文本框";
                }
                errInfoLay = "中第" + this.TextFrame + "个文本框";
            }
            if (pptTextBody == null)
            {
                // For slide 2 in content mode with Find "abc", the message becomes
                // "在第2张幻灯片中未找到指定文本内容的文本框,Find='abc'". Spaces inside Find are removed as well.
                errInfo = string.Format("在第{0}张幻灯片中未定义第{1}个文本框,Find='{2}'", SlideNum, this.TextFrame, find);
                // Spaces are removed, and the -1 wording is replaced so that a content search
                // reads "未找到指定文本内容的文本框".
                errInfo = errInfo.Replace(" ", "").Replace("未定义第-1个", "未找到指定文本内容的");
            }

            // Null is returned with errInfo set. On success errInfo keeps the caller's value.
            return pptTextBody;
        }
        /// <summary>
        /// 获取当前页幻灯片的Master
        /// </summary>
        /// <returns></returns>
        private DocumentFormat.OpenXml.Presentation.SlideMaster GetMaster(DocumentFormat.OpenXml.Presentation.Presentation pres
            , DocumentFormat.OpenXml.Packaging.PresentationPart presPart
            , int SlideNum)
        {
            // The lookup follows slide to layout to master. A slide without a layout part throws,
            // and the caller's generic catch reports it.
            DocumentFormat.OpenXml.OpenXmlElementList slideIds = pres.SlideIdList.ChildElements;
            // SlideNum is 1-based, and SlideIdList order is the presentation order.
            string ppSlideNum = (string)(slideIds[SlideNum - 1] as DocumentFormat.OpenXml.Presentation.SlideId).RelationshipId;
            DocumentFormat.OpenXml.Packaging.SlidePart slidePart = (DocumentFormat.OpenXml.Packaging.SlidePart)presPart.GetPartById(ppSlideNum);
            DocumentFormat.OpenXml.Packaging.SlideMasterPart ppMaster = slidePart.SlideLayoutPart.SlideMasterPart;
            // The master element is returned for reading its text styles.
            return ppMaster.SlideMaster;
        }

        /// <summary>
        /// 获取当前页幻灯片的SlideMasterPart
        /// </summary>
        /// <returns></returns>
        private DocumentFormat.OpenXml.Packaging.SlideMasterPart GetSlideMasterPart(DocumentFormat.OpenXml.Presentation.Presentation pres
            , DocumentFormat.OpenXml.Packaging.PresentationPart presPart
            , int SlideNum)
        {
            // This follows the same path as GetMaster but returns the part, which gives access to
            // the master's layout parts.
            DocumentFormat.OpenXml.OpenXmlElementList slideIds = pres.SlideIdList.ChildElements;
            string ppSlideNum = (string)(slideIds[SlideNum - 1] as DocumentFormat.OpenXml.Presentation.SlideId).RelationshipId;
            DocumentFormat.OpenXml.Packaging.SlidePart slidePart = (DocumentFormat.OpenXml.Packaging.SlidePart)presPart.GetPartById(ppSlideNum);
            return slidePart.SlideLayoutPart.SlideMasterPart;
        }


        /// <summary>
        /// List内部排序
        /// </summary>
        /// <param name="valLst1"></param>
        /// <param name="valLst2"></param>
        private void ListSort(ref List<long> valLst1, ref List<long> valLst2)
        {
            // X values and widths are sorted together, in ascending X order, so each width stays
            // with its shape. For X [300,100] with widths [50,20], the result is [100,300] and
            // [20,50].
            for (int i = 0; i < valLst1.Count(); i++)
            {
                // After each inner pass, position i holds the smallest remaining X. The cost grows
                // with the square of the shape count.
                for (int j = i + 1; j < valLst1.Count(); j++)
                {
                    if (valLst1[i] > valLst1[j])
                    {
                        // The swap adds the two values and subtracts instead of using a temporary,
                        // so the sum of each pair must fit in a long.
                        valLst1[i] = valLst1[i] + valLst1[j];
                        // After these three steps the two X values have traded places. The same
                        // steps below move the widths with them.
                        valLst1[j] = valLst1[i] - valLst1[j];
                        valLst1[i] = valLst1[i] - valLst1[j];

                        valLst2[i] = valLst2[i] + valLst2[j];
                        valLst2[j] = valLst2[i] - valLst2[j];
                        valLst2[i] = valLst2[i] - valLst2[j];
                    }
                }
            }
        }

    }
}
