/*
 * Reads properties of a PowerPoint presentation opened through COM interop and turns them into a
 * KsAnswerOfString, whose KsAnswerTxt holds the value read, KsAnswerDescription a readable note
 * and ErrInfo an error text. GetKsAnswer parses the key in OpvbKey.PropKey into a PptSlideFindEnum
 * kind and runs one branch per kind. The branches use SlideNum, TextFrame, Find, Define1, Define2,
 * Define3 and SlideNums as the slide index, shape index, search text and option strings. Most
 * branches call private helpers that search text frames, table cells, groups, notes pages, layouts
 * or masters and return strings, often joined by '|'. Errors come back through ErrInfo or an out
 * msg string, and COM failures end in a catch in GetKsAnswer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
using System.Drawing;

namespace FenlaFen.Com
{
    /// <summary>
    /// Slide and shape indexes in this class are 1-based, like PowerPoint's COM collections.
    /// Several branches treat a SlideNum or TextFrame of -1 as "every slide" or "every shape".
    /// Option strings such as Define1 and Define2 are read by substring tests, so one string can
    /// turn on several keys at once.
    /// </summary>
    class PptParseParamOfSlideFindCom : FenlaFen.ParseParam.AbstractPptParseParamOfSlideFind
    {
        /// <summary>
        /// obj must be a PowerPoint presentation, and the property kind comes from OpvbKey.PropKey.
        /// A fresh answer is built on each call. Some branches return a helper's answer object
        /// directly, and others fill this one and fall through to the return at the end. No branch
        /// throws to the caller: COM errors are turned into ErrInfo text.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Each branch sets only the fields it needs. Any field a branch does not touch keeps
            // whatever the KsAnswerOfString constructor gave it.
            KsAnswerOfString kAnswer = new KsAnswerOfString();

            // The 'as' cast gives null for any other object type, so a wrong argument yields an
            // error answer rather than an InvalidCastException.
            MSPowerPoint._Presentation objPres = obj as MSPowerPoint._Presentation;
            if (objPres == null)
            {
                kAnswer.ErrInfo = "[PptParseParamOfSlideFindOfCom]不是要求的MSPowerPoint._Presentation类型！";
                return kAnswer;
            }

            //从配置文件获得xml的SlideFindEnum。将字符转换成指定的类
            FenlaFen.ParseParam.PptSlideFindEnum pptEnum = FenlaFen.ParseParam.PptSlideFindEnum.NotSupport;
            // Enum.Parse also accepts a string of digits and returns that numeric value even when
            // no member has it. Such a value matches none of the branches below, so the answer
            // comes back with no field set.
            try
            {
                // The property key is matched to the enum ignoring case. Any key that does not
                // parse falls back to NotSupport and is rejected below.
                pptEnum = (FenlaFen.ParseParam.PptSlideFindEnum)Enum.Parse(typeof(FenlaFen.ParseParam.PptSlideFindEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {                
                pptEnum = FenlaFen.ParseParam.PptSlideFindEnum.NotSupport;
            }

            // A key that names NotSupport itself is rejected here as well, so that member never
            // reaches a branch.
            if (pptEnum == FenlaFen.ParseParam.PptSlideFindEnum.NotSupport)
            {
                kAnswer.ErrInfo = "不支持的属性类型！";
                return kAnswer;
            }
            else
            {
                // Each branch below handles one property kind or one group of kinds. The try
                // around them turns any exception that a branch does not catch itself into a
                // single message.
                try{
                    // msg receives the out text of whichever helper a branch calls. For the text
                    // and font helpers it stays empty unless the slide number is past the end,
                    // which is why branches test it before they use a result.
                    String msg = string.Empty;
                    // With a shape index, the answer is true when that shape, its table cells or
                    // its group members hold any text. A shape index past the end gives empty text
                    // with no msg, and so gives "false" rather than an error.
                    if (pptEnum == ParseParam.PptSlideFindEnum.HasTextContent)
                    {
                        String temp = ParaFindText(objPres, this.SlideNum, this.TextFrame, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else { 
                            // The description is filled whether the answer is true or false, so it
                            // always shows the text that was read, even when that text is empty.
                            kAnswer.KsAnswerDescription = " 作答文本：" + temp;
                            if (!string.IsNullOrEmpty(temp))
                            {
                                kAnswer.KsAnswerTxt = "true";
                            }
                            else
                            {
                                kAnswer.KsAnswerTxt = "false";
                            }
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.IsExistsText)
                    {
                        String temp = "";
                        // Without 按类型查找 in Define1, text is read from the shape at the TextFrame
                        // index, or from every shape for -1. With it, TextFrame is ignored and
                        // only placeholders are read, one line per placeholder labelled by its
                        // placeholder type.
                        if (!this.Define1.Contains("按类型查找"))
                        {
                            temp = ParaFindText(objPres, this.SlideNum, this.TextFrame, out msg);
                        }
                        else {
                            temp = this.ParaFindTextByType(objPres, this.SlideNum, this.Define1, out msg);
                        }
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            // The full-width bracket form 按类型查找（读） returns the labelled
                            // placeholder lines themselves. Any other Define1 turns the text into
                            // "true" or "false" by asking StringUtils.IsContainsString whether it
                            // holds Find.
                            if (Define1.Contains("按类型查找（读）"))
                            {
                                kAnswer.KsAnswerTxt = temp;
                            }
                            else
                            {
                                bool isContains = StringUtils.IsContainsString(temp, Find);
                                kAnswer.KsAnswerTxt = isContains ? "true" : "false";
                            }
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.ShapeCustomAttr)
                    {
                        // 特定版式 reads shapes from layouts rather than from a slide, so the slide
                        // count does not limit it.
                        if (!this.Define1.Contains("特定版式") && objPres.Slides.Count < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        }
                        else { 
                            //查找图形属性
                            kAnswer.KsAnswerTxt = FindShapeAttr(objPres, this.SlideNum);
                        }
                        // The description starts with Define1 for 特定版式 lookups or with the slide
                        // number otherwise, then adds the search text with its "####" separators
                        // shown as commas, then Define2. For SlideNum 3, Find "A####B" and Define2
                        // "内容" it reads "第3张幻灯片，查找‘A,B’内容".
                        kAnswer.KsAnswerDescription = (Define1.Contains("特定版式") ? Define1 : string.Format("第{0}张幻灯片", this.SlideNum)) + "，";
                        if (!string.IsNullOrEmpty(this.Find))
                            kAnswer.KsAnswerDescription += string.Format("查找‘{0}’", this.Find.Replace("####", ","));
                        kAnswer.KsAnswerDescription += this.Define2;
                    }
                    else if(pptEnum == ParseParam.PptSlideFindEnum.SlideCustomAttr)
                    {
                        // The slide count is checked here because FindSlideAttr indexes Slides
                        // directly without checking it.
                        if (objPres.Slides.Count < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        }
                        else
                        {     
                            kAnswer.KsAnswerTxt = FindSlideAttr(objPres, this.SlideNum);
                        }

                        // When Define2 covers all slides, the description omits the slide number.
                        if (this.Define2.Contains("所有幻灯片"))
                        {
                            // Define2 is both the option key for FindSlideAttr and the text shown
                            // in the description.
                            kAnswer.KsAnswerDescription = this.Define2;
                        }
                        else {
                            kAnswer.KsAnswerDescription = string.Format("第{0}张幻灯片，{1}", this.SlideNum, this.Define2);
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.OLEFormat)
                    {
                        // GetOLEFormat reports the embedded or linked OLE objects on the slide
                        // whose ProgID contains Find, in the parts that Define1 asks for, and sets
                        // msg only for a bad slide number.
                        String temp = GetOLEFormat(objPres, SlideNum, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = temp;
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.IsExistsTextInPpt)
                    {
                        // The search ends at the first slide containing Find. Error messages from
                        // ParaFindText are ignored here because i never exceeds the slide count.
                        for (int i = 1; i <= objPres.Slides.Count; i++)
                        {
                            String temp = ParaFindText(objPres, i, -1, out msg);
                            // Each slide's text from ParaFindText has a line break after every
                            // shape. StringUtils.IsContainsString then decides whether Find occurs
                            // anywhere in that joined text.
                            if (StringUtils.IsContainsString(temp, this.Find))
                            {
                                kAnswer.KsAnswerTxt = "true";
                                return kAnswer;
                            }
                        }
                        // Only a search that reaches the last slide without a hit gets here. A hit
                        // returns at once with no description.
                        kAnswer.KsAnswerTxt = "false";
                        kAnswer.KsAnswerDescription = "未查找到指定文字";
                    }else if (pptEnum == ParseParam.PptSlideFindEnum.TextIsExist)
                    {
                        StringBuilder sb = new StringBuilder();
                        msg = string.Empty;
                        if (objPres.Slides.Count < this.SlideNum)
                        {
                            kAnswer.ErrInfo = msg = "考生幻灯片个数小于指定的参数！";
                        }

                        // When SlideNum is past the end, this indexer throws after the error text
                        // above is set. The outer catch then replaces ErrInfo with its generic
                        // message.
                        MSPowerPoint.Slide sldNotes = objPres.Slides[this.SlideNum];
                        // This compares the number of shapes of any kind on the slide with
                        // TextFrame, not the number of text boxes.
                        if (sldNotes.Shapes.Count < this.TextFrame)
                        {
                            // The answer and description use capitalised "True" and "False",
                            // unlike the lowercase text of most other branches. With TextFrame 3
                            // and two shapes on the slide, the description reads "False
                            // 幻灯片中有2个文本框".
                            kAnswer.KsAnswerDescription = "False 幻灯片中有" + sldNotes.Shapes.Count + "个文本框";
                            kAnswer.KsAnswerTxt = "False";
                        }
                        else
                        {
                            kAnswer.KsAnswerDescription = "True";
                            kAnswer.KsAnswerTxt = "True";
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.HasNotesPageText)
                    {
                        StringBuilder sb = new StringBuilder();
                        if (objPres.Slides.Count < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                            return kAnswer;
                        }
                        // Every shape on the slide's notes page is visited. A shape adds its text
                        // only when HasText is msoTrue and it passes the AutoShapeType test.
                        foreach (MSPowerPoint.Shape shape in objPres.Slides[this.SlideNum].NotesPage.Shapes)
                        {
                            // Notes-page shapes whose AutoShapeType is msoShapeNotPrimitive are
                            // skipped, so their text does not count as notes text.
                            if (shape.TextFrame.HasText.Equals(Office.MsoTriState.msoTrue) 
                                && shape.AutoShapeType != Office.MsoAutoShapeType.msoShapeNotPrimitive)
                            {
                                // AppendLine puts a line break after each text, so two notes
                                // shapes with text give two lines.
                                sb.AppendLine(shape.TextFrame.TextRange.Text);
                            }
                        }

                        // Text made only of whitespace or line breaks counts as no notes.
                        kAnswer.KsAnswerTxt = string.IsNullOrWhiteSpace(sb.ToString()) ? "false" : "true";
                    }else if (pptEnum == ParseParam.PptSlideFindEnum.GetNotePageText || pptEnum == ParseParam.PptSlideFindEnum.NotePageShpType 
                        || pptEnum == ParseParam.PptSlideFindEnum.NotePageShpFillType
                        || pptEnum == ParseParam.PptSlideFindEnum.NotePageShpFileGradientColorType
                        || pptEnum == ParseParam.PptSlideFindEnum.NotePageShpFilePresetGradientType)
                    {
                        // GetNotePageText returns the notes text itself rather than true or false.
                        // The four notes shape property kinds go to GetNotePageShpPropVal, which
                        // builds its own answer object.
                        if (pptEnum == ParseParam.PptSlideFindEnum.GetNotePageText)
                        {
                            StringBuilder sb = new StringBuilder();
                            if (objPres.Slides.Count < this.SlideNum)
                            {
                                kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                                return kAnswer;
                            }
                            // Unlike the HasNotesPageText branch, there is no AutoShapeType filter
                            // here, so every notes page shape with text adds a line.
                            foreach (MSPowerPoint.Shape shape in objPres.Slides[this.SlideNum].NotesPage.Shapes)
                            {
                                if (shape.TextFrame.HasText.Equals(Office.MsoTriState.msoTrue))
                                {
                                    sb.AppendLine(shape.TextFrame.TextRange.Text);
                                }
                            }

                            // The text keeps the trailing line break of its last line, and an
                            // empty notes page gives an empty answer with no error.
                            kAnswer.KsAnswerTxt = sb.ToString();
                            return kAnswer;
                        }
                        else {
                            return GetNotePageShpPropVal(objPres, pptEnum);
                        }
                    }else if(pptEnum == ParseParam.PptSlideFindEnum.GetAllNotesPageTextByFind)
                    {
                        // fc holds the slide count so that the loop bound is read from COM once.
                        // If no slide contains Find, the loop ends and the method returns an
                        // answer with no text and no error.
                        int fc = objPres.Slides.Count;
                        for (int fs = 1; fs <= fc; fs++)
                        {
                            // Slides that do not contain Find are skipped. The notes of the first
                            // slide that does contain it are returned.
                            if (!SlidesFindTextCharactor(objPres, fs, this.Find, out msg))
                            {
                                continue;
                            }

                            // The notes are gathered from the slide that matched, not from
                            // SlideNum, with one line for every notes shape that has text.
                            StringBuilder sb = new StringBuilder();
                            foreach (MSPowerPoint.Shape shape in objPres.Slides[fs].NotesPage.Shapes)
                            {
                                if (shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                                {
                                    sb.AppendLine(shape.TextFrame.TextRange.Text);
                                }
                            }
                            kAnswer.KsAnswerTxt = sb.ToString();
                            return kAnswer;
                        }
                    }
                    else if (pptEnum == FenlaFen.ParseParam.PptSlideFindEnum.HasDateContent)
                    {
                        // HasDateContent reads the same text as HasTextContent and asks
                        // IsFormatDate whether it holds a 年…月…日 pattern whose middle parts are
                        // numbers.
                        String temp = ParaFindText(objPres, this.SlideNum, this.TextFrame, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerDescription = " 作答文本：" + temp;
                            if (IsFormatDate(temp))
                            {
                                kAnswer.KsAnswerTxt = "true";
                            }
                            else
                            {
                                kAnswer.KsAnswerTxt = "false";
                            }
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.TextHyperlinkSubAddress)
                    {
                        // This branch returns the hyperlink target of text or of whole shapes on
                        // one slide. The slide number and the shape index are both checked before
                        // any shape is read.
                        if (objPres.Slides.Count < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                            return kAnswer;
                        }

                        // With TextFrame -1 this test always passes, because a shape count is
                        // never negative.
                        if (objPres.Slides[this.SlideNum].Shapes.Count < this.TextFrame)
                        {
                            kAnswer.ErrInfo = "考生指定幻灯片中图形个数小于指定的参数！";
                            return kAnswer;
                        }

                        MSPowerPoint.PpMouseActivation mouseActivation = MSPowerPoint.PpMouseActivation.ppMouseClick;
                        // Define1 "2" selects the mouse-over action; any other value reads the
                        // click action.
                        if (this.Define1 == "2")
                        {
                            // The mouse activation chosen here is used for every ActionSettings
                            // read in this branch, for shapes and for text ranges alike.
                            mouseActivation = MSPowerPoint.PpMouseActivation.ppMouseOver;
                        }

                        // A TextFrame of -1 means every shape on the slide; otherwise it is a
                        // 1-based shape index.
                        if (this.TextFrame == -1)
                        {
                            // When Find is empty, temp collects the link of every linked shape.
                            // With a Find it only carries the one result that ends the loop.
                            string temp = string.Empty;
                            foreach (MSPowerPoint.Shape shape in objPres.Slides[this.SlideNum].Shapes)
                            {
                                // With no Find, each shape's own action link is collected,
                                // preferring the SubAddress (a jump inside the show) over the
                                // Address.
                                if (string.IsNullOrEmpty(this.Find))
                                {
                                    if (!string.IsNullOrEmpty(shape.ActionSettings[mouseActivation].Hyperlink.SubAddress))
                                    {
                                        // Links are joined by "||", and the separator left at the
                                        // end is trimmed before returning.
                                        temp += shape.ActionSettings[mouseActivation].Hyperlink.SubAddress + "||";
                                    }
                                    else if (!string.IsNullOrEmpty(shape.ActionSettings[mouseActivation].Hyperlink.Address))
                                    {
                                        temp += shape.ActionSettings[mouseActivation].Hyperlink.Address + "||";
                                    }
                                }
                                else
                                {
                                    // tr stays null for shapes without a text frame, without text,
                                    // or whose text does not contain Find. Those shapes are
                                    // skipped by the test below.
                                    MSPowerPoint.TextRange tr = null;
                                    try
                                    {
                                        if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
                                        {
                                            if (shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                                            {
                                                // The text search is not case-sensitive and does not
                                                // require whole words. Only the first match in each
                                                // shape is used.
                                                tr = shape.TextFrame.TextRange.Find(this.Find, 0, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse);
                                            }
                                        }

                                        if (tr == null)
                                        {
                                            continue;
                                        }

                                        // When the SubAddress is null or empty the external
                                        // Address is reported instead.
                                        kAnswer.KsAnswerTxt = temp = string.IsNullOrEmpty(tr.ActionSettings[mouseActivation].Hyperlink.SubAddress) ? tr.ActionSettings[mouseActivation].Hyperlink.Address : tr.ActionSettings[mouseActivation].Hyperlink.SubAddress;
                                        // The first shape whose text contains Find decides the
                                        // answer. A match with no link still returns here, and its
                                        // answer is then the empty Address.
                                        return kAnswer;
                                    }
                                    catch
                                    {
                                        // Any COM failure while reading a text link ends the whole
                                        // search with this message, even if later shapes might
                                        // match.
                                        kAnswer.ErrInfo = "未找到指定文字的超链接";
                                        return kAnswer;
                                    }
                                }
                            }

                            // After the loop, an empty Find chooses between the joined list of
                            // links and a not-found description. A non-empty Find that reaches
                            // this point means that no shape's text contained it.
                            if (string.IsNullOrEmpty(this.Find))
                            {
                                if (!string.IsNullOrEmpty(temp))
                                {
                                    // Trim removes pipes only at the ends: "A||B||" becomes
                                    // "A||B", and the inner separators stay.
                                    kAnswer.KsAnswerTxt = temp.Trim('|');
                                    return kAnswer;
                                }
                                else
                                {
                                    kAnswer.KsAnswerDescription = "根据指定参数未查找到要求的超链接。";
                                }
                            }
                            else
                            {
                                kAnswer.KsAnswerDescription = "根据指定参数未查找到要求的文字超链接。";
                            }
                        }
                        else
                        {
                            // In this single-shape path there is no HasTextFrame test and no local
                            // try. Any COM error on this shape therefore ends in the outer catch's
                            // generic message.
                            MSPowerPoint.Shape sp = objPres.Slides[this.SlideNum].Shapes[this.TextFrame];

                            MSPowerPoint.TextRange tr = sp.TextFrame.TextRange.Find(this.Find, 0, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse);
                            if (tr != null)
                            {
                                string temp = string.Empty;
                                // The target is the SubAddress when one is set, otherwise the
                                // Address, taken from the first match of Find in that shape.
                                kAnswer.KsAnswerTxt = temp = string.IsNullOrEmpty(tr.ActionSettings[mouseActivation].Hyperlink.SubAddress) ? tr.ActionSettings[mouseActivation].Hyperlink.Address : tr.ActionSettings[mouseActivation].Hyperlink.SubAddress;
                            }
                            else
                            {
                                kAnswer.KsAnswerDescription = "根据指定参数未查找到要求的文字超链接。";
                            }
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.HasSlideAutoShapeHyperlinkContent)
                    {
                        // This branch reports the first linked shape's target on the slide, and it
                        // reads only click actions, never mouse-over ones.
                        int sldCount = objPres.Slides.Count;
                        if (sldCount < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                            return kAnswer;
                        }

                        MSPowerPoint.Slide sld = objPres.Slides[this.SlideNum];
                        int hlkCount = sld.Hyperlinks.Count;
                        string temp = string.Empty;

                        // The slide's Hyperlinks count only gates the search. The reported link is
                        // the first shape whose click action has an Address, or failing that a
                        // SubAddress.
                        if (hlkCount > 0)
                        {
                            foreach (MSPowerPoint.Shape shape in sld.Shapes)
                            {
                                // ActionSettings is indexed by the mouse activation, and this
                                // reads the link that a click on the whole shape follows.
                                MSPowerPoint.Hyperlink hlk = shape.ActionSettings[MSPowerPoint.PpMouseActivation.ppMouseClick].Hyperlink;

                                if (!string.IsNullOrEmpty(hlk.Address))
                                {
                                    temp = hlk.Address;
                                    break;
                                }
                                else if (!string.IsNullOrEmpty(hlk.SubAddress))
                                {
                                    temp = hlk.SubAddress;
                                    break;
                                }
                            }
                            // If the slide's links sit only on text inside shapes, no shape's
                            // click action has an address. The answer is then empty while ErrInfo
                            // stays unset.
                            kAnswer.KsAnswerTxt = temp;
                        }
                        else
                        {
                            kAnswer.ErrInfo = "考生未设置超链接！";
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlidesFindTextCharactor)
                    {
                        // The answer is "True" or "False" from bool.ToString, and the description
                        // carries the found or not-found message.
                        kAnswer.KsAnswerTxt = SlidesFindTextCharactor(objPres, this.SlideNum, this.Find, out msg).ToString();
                        kAnswer.KsAnswerDescription = msg;
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.GetSlideNumOfTextCharactor)
                    {
                        int cnt = objPres.Slides.Count;
                        int r = 0;
                        for (int i = 1; i <= cnt; i++)
                        {
                            // SlidesFindTextCharactor checks one slide at a time, and each pass
                            // overwrites msg.
                            if (SlidesFindTextCharactor(objPres, i, this.Find, out msg))
                            {
                                // This counts slides containing Find, not occurrences of it; a
                                // slide counts once however often the text appears.
                                r += 1;
                            }
                        }
                        // With Find present on slides 1 and 4 of a five-slide show, the answer is
                        // "2".
                        kAnswer.KsAnswerTxt = r.ToString();
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlidesFindTextCharactorWithBullet)
                    {
                        // The answer is the bool text "True" or "False", and the description says
                        // whether a bulleted match was found, including in table cells.
                        kAnswer.KsAnswerTxt = SlidesFindTextCharactorWithBullet(objPres, this.SlideNum, this.Find, out msg).ToString();
                        kAnswer.KsAnswerDescription = msg;
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatType
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatStyle
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatRelativeSize
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatRelativeFontColor
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatNumber
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletCharacter)
                    {
                        // These six kinds share one helper. It returns the chosen bullet property
                        // of the first bulleted match and sets ErrInfo itself when nothing
                        // matches.
                        return SlidesFindTextCharactorWithBulletTypeStyle(objPres, this.SlideNum, this.Find, pptEnum);
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlidesFindTextCharactorWithBulletIndentLevel)
                    {
                        // The helper returns the indent level of the first bulleted text range
                        // that contains Find, or an answer that carries only an error.
                        return SlidesFindTextCharactorWithBulletIndentLevel(objPres, this.SlideNum, this.Find);
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlidePartFontSize || pptEnum == ParseParam.PptSlideFindEnum.SlideFontSize)
                    {
                        // For the size kinds an empty result is treated as an error. Empty here
                        // means that no shape or table cell on the slide contained Find.
                        String temp = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnum, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = temp;
                            if (string.IsNullOrEmpty(temp))
                            {
                                kAnswer.ErrInfo = "未找到指定文字";
                            }
                            else
                            {
                                kAnswer.KsAnswerDescription = "字体大小";
                            }
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlideFontName
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidePartFontName
                        || pptEnum == ParseParam.PptSlideFindEnum.SlideFontName_FarEast
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidePartFontName_FarEast
                        || pptEnum == ParseParam.PptSlideFindEnum.FontOrientation
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidePartFontBold
                        || pptEnum == ParseParam.PptSlideFindEnum.Spacing
                        || pptEnum == ParseParam.PptSlideFindEnum.TextFrameShapeByFind
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidePartFontUnderline
                        || pptEnum == ParseParam.PptSlideFindEnum.SlidePartFontShadow
                        || pptEnum == ParseParam.PptSlideFindEnum.ParaSpaceWithin
                        || pptEnum == ParseParam.PptSlideFindEnum.ColumnNumber
                        || pptEnum == ParseParam.PptSlideFindEnum.ColumnSpacing
                        || pptEnum == ParseParam.PptSlideFindEnum.ParaSpaceBefore
                        || pptEnum == ParseParam.PptSlideFindEnum.ParaSpaceAfter
                        || pptEnum == ParseParam.PptSlideFindEnum.ParaFmt_LeftIndent
                        || pptEnum == ParseParam.PptSlideFindEnum.ParaFmt_FirstIndent
                        || pptEnum == ParseParam.PptSlideFindEnum.SlideFontSuperscript)
                    {
                        // These kinds pass the helper's string straight through. Unlike the size
                        // branch, an empty result is not flagged, so no match gives an empty
                        // answer with no error.
                        String temp = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnum, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = temp;
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlideFontColor || pptEnum == ParseParam.PptSlideFindEnum.SlidePartFontColor)
                    {
                        // The colour is the packed RGB integer text that the helper returns, for
                        // the whole frame or for the found text only, depending on the kind.
                        String temp = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnum, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = temp;
                            kAnswer.KsAnswerDescription = "字体颜色";
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlideFontBold)
                    {
                        String temp = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnum, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = temp;
                            kAnswer.KsAnswerDescription = "字体加粗";
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.FontRed || pptEnum == ParseParam.PptSlideFindEnum.FontBlue
                        || pptEnum == ParseParam.PptSlideFindEnum.FontGreen)
                    {
                        // This branch has its own try, so a failure here puts the full exception
                        // text into ErrInfo instead of the outer generic message.
                        try
                        {
                            if (objPres.Slides.Count < this.SlideNum)
                            {
                                kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                                return kAnswer;
                            }

                            if (objPres.Slides[this.SlideNum].Shapes.Count < this.TextFrame)
                            {
                                kAnswer.ErrInfo = "考生指定幻灯片中图形个数小于指定的参数！";
                                return kAnswer;
                            }
                            MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                            MSPowerPoint.Shape shape = slide.Shapes[this.TextFrame];

                            // flag stays 0 while every checked character has the first character's
                            // colour. color holds that first RGB value and is never changed after
                            // it is read.
                            int flag = 0;
                            int color = 0;
                            // Each character of Find is looked up on its own, and Find returns
                            // that character's first occurrence in the shape. So the check
                            // compares the first occurrence of each distinct character, not the
                            // run of Find as a whole.
                            color = Convert.ToInt32(shape.TextFrame.TextRange.Find(this.Find.Substring(0, 1), 0, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Color.RGB);

                            // flag becomes 1 as soon as any character's colour differs from the
                            // first character's colour. One mismatch is enough to report a mixed
                            // colour.
                            for (int i = 1; i < this.Find.Length; i++)
                            {
                                // TextRange.Find returns null when a character does not occur in
                                // the shape. Reading Font on that null throws, and the catch below
                                // reports it.
                                if (Convert.ToInt32(shape.TextFrame.TextRange.Find(this.Find.Substring(i, 1), 0, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Color.RGB) != color)
                                {
                                    flag = 1;
                                    break;
                                }
                            }

                            switch (pptEnum)
                            {
                                case ParseParam.PptSlideFindEnum.FontRed:
                                    // Office packs a colour into one int with red in the lowest
                                    // byte, then green, then blue. For example, 4227327 is
                                    // 0x4080FF, which gives red 255, green (4227327 / 256) % 256 =
                                    // 128 and blue (4227327 / 65536) % 256 = 64. A mixed colour
                                    // gives "混合色" for every channel.
                                    kAnswer.KsAnswerTxt = (flag == 0) ? (color % 256).ToString() : "混合色";
                                    kAnswer.KsAnswerDescription = "前景色红色";
                                    break;
                                case ParseParam.PptSlideFindEnum.FontGreen:
                                    kAnswer.KsAnswerTxt = (flag == 0) ? ((color / 256) % 256).ToString() : "混合色";
                                    kAnswer.KsAnswerDescription = "前景色绿色";
                                    break;
                                case ParseParam.PptSlideFindEnum.FontBlue:
                                    kAnswer.KsAnswerTxt = (flag == 0) ? ((color / 65536) % 256).ToString() : "混合色";
                                    kAnswer.KsAnswerDescription = "前景色蓝色";
                                    break;
                            }

                            return kAnswer;
                        }
                        catch (Exception e)
                        {
                            // e.ToString() includes the exception type, message and stack trace,
                            // so ErrInfo can be long in this case.
                            kAnswer.ErrInfo = e.ToString();
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlideParaAlignment)
                    {
                        // The alignment is the PpParagraphAlignment name of the paragraph that
                        // holds the first match, such as ppAlignCenter.
                        String temp = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnum, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = temp;
                            kAnswer.KsAnswerDescription = "对齐";
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlideParaIndentLevel)
                    {
                        // The indent level text comes from the paragraphs of the found range, read
                        // through the shared font helper.
                        String temp = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnum, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = temp;
                            kAnswer.KsAnswerDescription = "缩进级别";
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.SlidePicNums)
                    {
                        int r = 0;
                        // j stores the shape count so the COM collection is read once; the slide
                        // itself is still fetched on each step.
                        for (int i = 1, j = objPres.Slides[this.SlideNum].Shapes.Count; i <= j; i++)
                        {
                            // GetPictureNumsOfShape also looks inside groups and picture
                            // placeholders. There is no slide count check in this branch, so a
                            // SlideNum past the end throws into the outer catch.
                            r += GetPictureNumsOfShape(objPres.Slides[this.SlideNum].Shapes[i]);
                        }
                        kAnswer.KsAnswerTxt = r.ToString();
                    }
                    //音频放映时隐藏个数
                    else if (pptEnum == ParseParam.PptSlideFindEnum.MediaTypeSoundAutoHideWhileNotPlayingNums)
                    {
                        int r = 0;
                        int soundhidenum = 0;
                        // Shapes are read through slide.Shapes[i] on each step. The Type test
                        // comes first, so MediaType is read only for media shapes.
                        MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                        for (int i = 1; i <= slide.Shapes.Count; i++)
                        {
                            if (slide.Shapes[i].Type == Office.MsoShapeType.msoMedia)
                            {
                                if (slide.Shapes[i].MediaType == MSPowerPoint.PpMediaType.ppMediaTypeSound)
                                {
                                    r += 1;
                                    // Only sound media is counted, and the answer is the number of
                                    // those sounds set to hide while not playing.
                                    if (slide.Shapes[i].AnimationSettings.PlaySettings.HideWhileNotPlaying == Office.MsoTriState.msoTrue)
                                    {
                                        soundhidenum += 1;
                                    }
                                }
                            }
                        }
                        // With two sound shapes of which one is set to hide while not playing, the
                        // description gives 2 and 1 and the answer is "1".
                        kAnswer.KsAnswerDescription = " 音频个数:'" + r + "' 对应的放映时隐藏设置数：'" + soundhidenum + "'";
                        kAnswer.KsAnswerTxt = soundhidenum.ToString();
                    }
                    else if(pptEnum == ParseParam.PptSlideFindEnum.LoopUntilStopped 
                        || pptEnum == ParseParam.PptSlideFindEnum.PlayOnEntry
                        || pptEnum == ParseParam.PptSlideFindEnum.IsExistMedia
                        || pptEnum == ParseParam.PptSlideFindEnum.MediaLength
                        || pptEnum == ParseParam.PptSlideFindEnum.MediaEndPoint
                        || pptEnum == ParseParam.PptSlideFindEnum.MediaRewindMovie
                        || pptEnum == ParseParam.PptSlideFindEnum.ThreeD_BevelTopType
                        || pptEnum == ParseParam.PptSlideFindEnum.ThreeD_BevelBottomType
                        || pptEnum == ParseParam.PptSlideFindEnum.ThreeD_PresetMaterial
                        || pptEnum == ParseParam.PptSlideFindEnum.MediaFormat_Volume
                        || pptEnum == ParseParam.PptSlideFindEnum.MediaFormat_Muted)
                    {
                        // SlideNum is not checked against the slide count here either, so a bad
                        // index throws into the outer catch.
                        MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                        for (int i = 1; i <= slide.Shapes.Count; i++)
                        {
                            if (slide.Shapes[i].Type == Office.MsoShapeType.msoMedia)
                            {
                                // Only the first media shape on the slide is examined. Any
                                // non-sound media such as video also counts.
                                switch (pptEnum)
                                {
                                    case ParseParam.PptSlideFindEnum.LoopUntilStopped:
                                        // PlaySettings comes from the shape's AnimationSettings,
                                        // and each of these tri-state flags becomes lowercase
                                        // "true" only for msoTrue.
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].AnimationSettings.PlaySettings.LoopUntilStopped == Office.MsoTriState.msoTrue ? "true" : "false";
                                        break;
                                    case ParseParam.PptSlideFindEnum.MediaRewindMovie:
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].AnimationSettings.PlaySettings.RewindMovie == Office.MsoTriState.msoTrue ? "true" : "false";
                                        break;
                                    case ParseParam.PptSlideFindEnum.PlayOnEntry:
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].AnimationSettings.PlaySettings.PlayOnEntry == Office.MsoTriState.msoTrue ? "true" : "false";
                                        break;
                                    case ParseParam.PptSlideFindEnum.IsExistMedia:
                                        // IsExistMedia reads no property: finding any media shape
                                        // is enough for "true".
                                        kAnswer.KsAnswerTxt = "true";
                                        break;
                                    //多媒体文件长度
                                    case ParseParam.PptSlideFindEnum.MediaLength:
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].MediaFormat.Length.ToString();
                                        break;
                                    //多媒体结束位置
                                    case ParseParam.PptSlideFindEnum.MediaEndPoint:
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].MediaFormat.EndPoint.ToString();
                                        break;
                                    case ParseParam.PptSlideFindEnum.MediaFormat_Volume:
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].MediaFormat.Volume.ToString();
                                        break;
                                    case ParseParam.PptSlideFindEnum.MediaFormat_Muted:
                                        // Muted is a tri-state value, so its text is an enum name
                                        // such as "msoTrue" rather than lowercase "true".
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].MediaFormat.Muted.ToString();
                                        break;
                                    case ParseParam.PptSlideFindEnum.ThreeD_BevelTopType:
                                        // The bevel and material kinds read ThreeD from the first
                                        // media shape, not from any other shape on the slide.
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].ThreeD.BevelTopType.ToString();
                                        break;
                                    case ParseParam.PptSlideFindEnum.ThreeD_BevelBottomType:
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].ThreeD.BevelBottomType.ToString();
                                        break;
                                    case ParseParam.PptSlideFindEnum.ThreeD_PresetMaterial:
                                        kAnswer.KsAnswerTxt = slide.Shapes[i].ThreeD.PresetMaterial.ToString();
                                        break;
                                }
                                return kAnswer;
                            }
                        }

                        // A slide with no media gives "false" for every property in this group.
                        kAnswer.KsAnswerTxt = "false";
                        return kAnswer;

                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.StopAfterSlides)
                    {
                        // StopAfterSlides reads the setting of the first sound shape and skips
                        // other media such as video. With no sound on the slide, the answer text
                        // is never set.
                        MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                        for (int i = 1; i <= slide.Shapes.Count; i++)
                        {
                            if (slide.Shapes[i].Type == Office.MsoShapeType.msoMedia)
                            {
                                if (slide.Shapes[i].MediaType == MSPowerPoint.PpMediaType.ppMediaTypeSound)
                                {
                                    // StopAfterSlides is a slide count, reported as its decimal
                                    // text.
                                    kAnswer.KsAnswerTxt = slide.Shapes[i].AnimationSettings.PlaySettings.StopAfterSlides.ToString();
                                    break;
                                }
                            }
                        }
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.ShapeAttrOfType)
                    {
                        // The answer starts as an empty string, so the appends below can use +=
                        // without a null check.
                        kAnswer.KsAnswerTxt = "";
                        MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                        foreach (MSPowerPoint.Shape shape in slide.Shapes)
                        {
                            // A shape is kept if its type name and Define1 contain each other in
                            // either direction, or if it is a placeholder whose contained type
                            // matches Define1.
                            if (!this.Define1.Contains(shape.Type.ToString()) && !shape.Type.ToString().Contains(this.Define1) 
                                && !(shape.Type == Office.MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.ContainedType.ToString().Contains(this.Define1)))
                                continue;
                            // The Define2 keys are tested in a fixed order, so the output order
                            // does not follow their order in Define2. With Define2 "高度宽度", a
                            // matching shape still gives its width first, then its height.
                            if (Define2.Contains("形状类型"))
                                kAnswer.KsAnswerTxt += shape.Type.ToString() + "|";
                            if (Define2.Contains("自动类型"))
                                kAnswer.KsAnswerTxt += shape.AutoShapeType.ToString() + "|";
                            if (Define2.Contains("形状预设样式"))
                                kAnswer.KsAnswerTxt += shape.ShapeStyle.ToString() + "|";
                            // Nodes.Count is appended as a plain number followed by a pipe.
                            if (Define2.Contains("形状节点数"))
                                kAnswer.KsAnswerTxt += shape.Nodes.Count + "|";
                            if (Define2.Contains("分割类型"))
                            {
                                // temp is rebuilt for each shape, so the list of distinct segment
                                // types belongs to that shape alone. A freeform with line and
                                // curve segments gives
                                // "SegmentType:msoSegmentLine|msoSegmentCurve|".
                                string temp = "";
                                foreach (MSPowerPoint.ShapeNode node in shape.Nodes)
                                {
                                    // Each segment type is listed once per shape, in the order
                                    // first seen.
                                    if (!temp.Contains(node.SegmentType.ToString()))
                                        temp += node.SegmentType.ToString() + "|";
                                }
                                kAnswer.KsAnswerTxt += "SegmentType:" + temp;
                            }

                            // Width and height are converted by ScoringConst.PToCm before they are
                            // appended.
                            if (Define2.Contains("宽度")) 
                                kAnswer.KsAnswerTxt += ScoringConst.PToCm(shape.Width) + "|";
                            if (Define2.Contains("高度"))
                                kAnswer.KsAnswerTxt += ScoringConst.PToCm(shape.Height) + "|";
                            // The effect, outline and fill keys go to PptComUntils.FindShapeStyle
                            // together with the whole Define2 string, and its text is appended as
                            // it comes back.
                            if (Define2.Contains("形状效果") || Define2.Contains("形状轮廓") || Define2.Contains("形状填充"))
                                kAnswer.KsAnswerTxt += FenlaFen.Utils.PptComUntils.FindShapeStyle(shape, Define2);
                        }
                        // Results for all matching shapes run together in one string, and only the
                        // outer separators are trimmed.
                        kAnswer.KsAnswerTxt = kAnswer.KsAnswerTxt.Trim('|');
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.TextFrameBackground || pptEnum == ParseParam.PptSlideFindEnum.TextFrameFillType 
                        || pptEnum == ParseParam.PptSlideFindEnum.TextFrameFillTransparency)
                    {
                        // The fill kinds read the Fill of one shape, picked by the 1-based
                        // TextFrame index after both counts are checked.
                        if (objPres.Slides.Count < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                            return kAnswer;
                        }

                        if (objPres.Slides[this.SlideNum].Shapes.Count < this.TextFrame)
                        {
                            kAnswer.ErrInfo = "考生指定幻灯片中图形个数小于指定的参数！";
                            return kAnswer;
                        }
                        MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                        MSPowerPoint.Shape shape = slide.Shapes[this.TextFrame];

                        // TextFrameBackground has no case here, so it leaves the answer empty.
                        switch (pptEnum)
                        {
                            case ParseParam.PptSlideFindEnum.TextFrameFillType:
                                // Fill.Type gives an MsoFillType name such as msoFillSolid or
                                // msoFillGradient.
                                kAnswer.KsAnswerTxt = shape.Fill.Type.ToString();
                                break;
                            case ParseParam.PptSlideFindEnum.TextFrameFillTransparency:
                                // Transparency is a float from 0 to 1 and is reported as its
                                // decimal text, so a half-transparent fill gives "0.5".
                                kAnswer.KsAnswerTxt = shape.Fill.Transparency.ToString();
                                break;
                        }
                    }else if(pptEnum == ParseParam.PptSlideFindEnum.IsEqualPropValue_Font)
                    {
                        // Both lookups use the same slide and shape index. The first searches for
                        // Find and the second for Define1, so here Define1 holds the second piece
                        // of text rather than an option.
                        String temp1 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find,
                            ParseParam.PptSlideFindEnum.SlidePartFontName, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                            return kAnswer;
                        }
                        String temp2 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Define1,
                            ParseParam.PptSlideFindEnum.SlidePartFontName, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                            return kAnswer;
                        }

                        // This is an exact, case-sensitive comparison of the font names reported
                        // for the two text pieces.
                        if (!string.IsNullOrEmpty(temp1) && temp1.Equals(temp2))
                        {
                            kAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = "false";
                        }
                        // The description pairs each search text with the font name read for it,
                        // and the two pairs are separated by ";".
                        kAnswer.KsAnswerDescription = "‘" + this.Find + "’字体名为：" + temp1 + ";" +
                            "‘" + this.Define1 + "’字体名为：" + temp2;
                        return kAnswer;
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.IsEqualPropValue_FontSize)
                    {
                        String temp1 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, 
                            ParseParam.PptSlideFindEnum.SlidePartFontSize, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            // The answer text set here is only a step on the way, because the
                            // comparison below always replaces it.
                            kAnswer.KsAnswerTxt = temp1;
                            if (string.IsNullOrEmpty(temp1))
                            {
                                kAnswer.ErrInfo = "未找到指定文字‘" + this.Find + "’";
                            }
                        }
                        // Each lookup overwrites KsAnswerTxt and may set ErrInfo, but the true or
                        // false comparison below replaces the answer text in every case.
                        String temp2 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Define1, 
                            ParseParam.PptSlideFindEnum.SlidePartFontSize, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = temp2;
                            if (string.IsNullOrEmpty(temp2))
                            {
                                kAnswer.ErrInfo = "未找到指定文字‘" + this.Define1 + "’";
                            }
                        }
                        if (temp1.Equals(temp2))
                        {
                            kAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = "false";
                        }
                        // The description pairs each search text with the font size read for it,
                        // so a "false" answer shows both values.
                        kAnswer.KsAnswerDescription = "‘" + this.Find + "’字体大小为：" + temp1 + ";" +
                            "‘" + this.Define1 + "’字体大小为：" + temp2;
                        return kAnswer;
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.IsEqualPropValue_FontColor)
                    {
                        // Colours are compared as the packed RGB integer strings of the two found
                        // texts, and an empty first result always gives "false".
                        String temp1 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find,
                            ParseParam.PptSlideFindEnum.SlidePartFontColor, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                            return kAnswer;
                        }
                        String temp2 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Define1,
                            ParseParam.PptSlideFindEnum.SlidePartFontColor, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                            return kAnswer;
                        }

                        if (!string.IsNullOrEmpty(temp1) && temp1.Equals(temp2))
                        {
                            kAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = "false";
                        }
                        kAnswer.KsAnswerDescription = "‘" + this.Find + "’字体颜色为：" + temp1 + ";" +
                            "‘" + this.Define1 + "’字体颜色名为：" + temp2;
                        return kAnswer;
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.ParagraphFormatBulletType ||
                        pptEnum == ParseParam.PptSlideFindEnum.ParagraphFormatBulletStyle)
                    {
                        // The bullet type or style is read from the paragraph that holds Find,
                        // searching the text frame of each shape and then any table in the same
                        // shape.
                        if (objPres.Slides.Count < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                            return kAnswer;
                        }

                        string tmpFindText = this.Find;
                        MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                        for (int i = 1; i <= slide.Shapes.Count; i++)
                        {
                            string strNeedJudge = string.Empty;
                            if (slide.Shapes[i].HasTextFrame == Office.MsoTriState.msoTrue && slide.Shapes[i].TextFrame.HasText == Office.MsoTriState.msoTrue)
                            {
                                MSPowerPoint.TextRange tr = slide.Shapes[i].TextFrame.TextRange.Find(this.Find, 0,
                                    Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse);
                                // The first text shape whose text contains Find decides the
                                // answer, whether or not that paragraph shows a bullet.
                                if (tr != null)
                                {
                                    switch (pptEnum)
                                    {
                                        case ParseParam.PptSlideFindEnum.ParagraphFormatBulletStyle:
                                            kAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.Style.ToString();
                                            break;
                                        case ParseParam.PptSlideFindEnum.ParagraphFormatBulletType:
                                            // Type gives a PpBulletType name such as
                                            // ppBulletNumbered, and Style gives a
                                            // PpNumberedBulletStyle name.
                                            kAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.Type.ToString();
                                            break;
                                    }
                                    return kAnswer;
                                }
                            }

                            // Table cells are searched only when no text shape on the slide
                            // contained Find. The first cell containing Find decides the answer.
                            if (slide.Shapes[i].HasTable == Office.MsoTriState.msoTrue)
                            {
                                int rowCount = slide.Shapes[i].Table.Rows.Count;
                                int columnCount = slide.Shapes[i].Table.Columns.Count;
                                // Table rows and columns are 1-based, like the indexes of
                                // Table.Cell, and the cells are scanned row by row, left to right.
                                for (int j = 1; j <= rowCount; j++)
                                {
                                    for (int k = 1; k <= columnCount; k++)
                                    {
                                        if (slide.Shapes[i].Table.Cell(j, k).Shape.HasTextFrame == Office.MsoTriState.msoTrue 
                                            && slide.Shapes[i].Table.Cell(j,k).Shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                                        {
                                            MSPowerPoint.TextRange tr = slide.Shapes[i].Table.Cell(j,k).Shape.TextFrame.TextRange.Find(this.Find, 0,
                                                Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse);
                                            if (tr == null)
                                                continue;
                                            switch (pptEnum)
                                            {
                                                case ParseParam.PptSlideFindEnum.ParagraphFormatBulletStyle:
                                                    kAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.Style.ToString();
                                                    break;
                                                case ParseParam.PptSlideFindEnum.ParagraphFormatBulletType:
                                                    kAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.Type.ToString();
                                                    break;
                                            }
                                            return kAnswer;
                                        }
                                    }
                                }
                            }
                        }
                        // With no match anywhere, the answer is empty and ErrInfo is not set.
                        return kAnswer;
                    }else if (pptEnum == ParseParam.PptSlideFindEnum.SlideIsHidden || pptEnum == ParseParam.PptSlideFindEnum.ThemeColorSchemeRGB_FollowHyperLink)
                    {
                        // Both kinds check SlideNum first and then read one property of that
                        // slide.
                        int slideCount = objPres.Slides.Count;
                        if (slideCount < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                            return kAnswer;
                        }
                        MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                        switch(pptEnum)
                        {
                            //是否隐藏幻灯片
                            case ParseParam.PptSlideFindEnum.SlideIsHidden:
                                // Hidden is the slide show's "hide slide" flag, and only msoTrue
                                // counts as hidden.
                                kAnswer.KsAnswerTxt = slide.SlideShowTransition.Hidden == Office.MsoTriState.msoTrue ? "true" : "false";
                                break;
                            case ParseParam.PptSlideFindEnum.ThemeColorSchemeRGB_FollowHyperLink:
                                // RGB packs red into the lowest byte, as in the font colour
                                // branch, and is reported as decimal text.
                                kAnswer.KsAnswerTxt = slide.ThemeColorScheme.Colors(Office.MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB.ToString();
                                break;
                        }

                        return kAnswer;
                    }
                    else if (pptEnum == ParseParam.PptSlideFindEnum.HasSlideAutoShapeName || pptEnum == ParseParam.PptSlideFindEnum.SlideAutoShapeText 
                        || pptEnum == ParseParam.PptSlideFindEnum.SlideAutoShapeAction)
                    {
                        // All three kinds select shapes whose Name contains Find, ignoring case.
                        // Find "rect" therefore matches a shape named "Rectangle 4".
                        int slideCount = objPres.Slides.Count;
                        if (slideCount < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                            return kAnswer;
                        }

                        MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                        switch (pptEnum)
                        {
                            case ParseParam.PptSlideFindEnum.HasSlideAutoShapeName:
                                kAnswer.KsAnswerTxt = "false";
                                foreach (MSPowerPoint.Shape shape in slide.Shapes)
                                {
                                    if (shape.Name.ToUpper().Contains(this.Find.ToUpper()))
                                    {
                                        kAnswer.KsAnswerTxt = "true";
                                        break;
                                    }
                                }
                                break;
                            case ParseParam.PptSlideFindEnum.SlideAutoShapeText:
                                // The texts of all matching shapes are joined with no separator,
                                // so shapes holding "A" and "B" give "AB".
                                string temp = "";
                                foreach (MSPowerPoint.Shape shape in slide.Shapes)
                                {
                                    if (shape.Name.ToUpper().Contains(this.Find.ToUpper()) && shape.HasTextFrame == Office.MsoTriState.msoTrue
                                        && shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                                    {
                                        temp += shape.TextFrame.TextRange.Text;
                                    }
                                }
                                kAnswer.KsAnswerTxt = temp;
                                break;
                            case ParseParam.PptSlideFindEnum.SlideAutoShapeAction:
                                // tempAction gathers one pipe-ended item per matching shape, or
                                // two when a link has both an Address and a SubAddress.
                                string tempAction = "";
                                foreach (MSPowerPoint.Shape shape in slide.Shapes)
                                {
                                    if (!shape.Name.ToUpper().Contains(this.Find.ToUpper()))
                                        continue;

                                    MSPowerPoint.ActionSetting actionSetting = null;

                                    // Define1 chooses the action source: 悬浮 reads the mouse-over
                                    // action, and anything else reads the click action.
                                    if (this.Define1.Contains("悬浮"))
                                        actionSetting = shape.ActionSettings[MSPowerPoint.PpMouseActivation.ppMouseOver];
                                    else
                                        actionSetting = shape.ActionSettings[MSPowerPoint.PpMouseActivation.ppMouseClick];

                                    // With 声音 in Define2, only the sound name is reported and the
                                    // action type is not read. A shape whose sound is ppSoundNone
                                    // adds nothing.
                                    if (this.Define2.Contains("声音"))
                                    {
                                        if (actionSetting.SoundEffect.Type != MSPowerPoint.PpSoundEffectType.ppSoundNone)
                                            tempAction += actionSetting.SoundEffect.Name + "|";
                                    }else if (actionSetting.Action.Equals(MSPowerPoint.PpActionType.ppActionNone))
                                    {
                                        tempAction += "无动作|";
                                    }
                                    else if (actionSetting.Action.Equals(MSPowerPoint.PpActionType.ppActionHyperlink))
                                    {
                                        MSPowerPoint.Hyperlink hyperlink = actionSetting.Hyperlink;
                                        if (!string.IsNullOrEmpty(hyperlink.Address)) tempAction += hyperlink.Address + "|";
                                        if (!string.IsNullOrEmpty(hyperlink.SubAddress)) tempAction += hyperlink.SubAddress + "|";
                                    }
                                    else
                                    {
                                        // Other actions are listed by their PpActionType name, for
                                        // example ppActionNextSlide.
                                        tempAction += actionSetting.Action.ToString() + "|";
                                    }
                                    
                                }
                                kAnswer.KsAnswerTxt = tempAction.Trim('|');
                                break;
                        }
                    }//获取幻灯片注释
                    else if (pptEnum == ParseParam.PptSlideFindEnum.GetSlideComments)
                    {
                        StringBuilder sbComment = new StringBuilder();

                        // A SlideNum of -1 collects the comments of every slide, one block per
                        // slide.
                        if (SlideNum == -1)
                        {
                            // foreach over the Slides collection visits the slides in show order.
                            foreach (MSPowerPoint.Slide sld in objPres.Slides)
                            {
                                sbComment.AppendLine(GetSlideComments(sld));
                            }
                            // Each slide's block ends with an extra line break from AppendLine, so
                            // a slide without comments still adds an empty line.
                            kAnswer.KsAnswerTxt = sbComment.ToString();
                        }
                        else if (objPres.Slides.Count < this.SlideNum)
                        {
                            kAnswer.ErrInfo = "未找到指定的幻灯片";
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = GetSlideComments(objPres.Slides[SlideNum]);
                        }
                        return kAnswer;
                    }else if (pptEnum == ParseParam.PptSlideFindEnum.FooterText)
                    {
                        // Footer text is reported only when the footer is visible. A hidden footer
                        // gives an empty answer rather than its stored text.
                        StringBuilder sb = new StringBuilder();
                        if (objPres.Slides.Count < SlideNum)
                        {
                            kAnswer.ErrInfo = "未找到指定的幻灯片";
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = "";
                            if (objPres.Slides[SlideNum].HeadersFooters.Footer.Visible == Office.MsoTriState.msoTrue)
                            {
                                kAnswer.KsAnswerTxt = objPres.Slides[SlideNum].HeadersFooters.Footer.Text;
                            }
                            // The layout marker is added only when Find asks for the title layout
                            // and the slide uses it, so a visible footer plus the marker can read
                            // "…ppLayoutTitle".
                            if (this.Find == "标题幻灯片" && objPres.Slides[SlideNum].Layout == MSPowerPoint.PpSlideLayout.ppLayoutTitle)
                            {
                                kAnswer.KsAnswerTxt += "ppLayoutTitle";
                            }
                        }
                        return kAnswer;
                    }else if (pptEnum == ParseParam.PptSlideFindEnum.ThemeColorScheme)
                    {
                        StringBuilder sb = new StringBuilder();
                        if (objPres.Slides.Count < SlideNum)
                        {
                            kAnswer.ErrInfo = "未找到指定的幻灯片";
                        }
                        else
                        {
                            string temp = "";
                            // The result lists every MsoThemeColorSchemeIndex member as
                            // "name:RGB", for example "msoThemeDark1:…|msoThemeLight1:…", with the
                            // last pipe trimmed.
                            Office.ThemeColorScheme themeColorScheme = objPres.Slides[SlideNum].ThemeColorScheme;
                            // Every scheme index of the enum is listed as name:RGB, in enum order.
                            foreach(int i in Enum.GetValues(typeof(Office.MsoThemeColorSchemeIndex)))
                            {
                                // Enum.GetName turns each value back into its member name, which
                                // then labels that value's colour.
                                string name = Enum.GetName(typeof( Office.MsoThemeColorSchemeIndex), i);
                                temp += string.Format("{0}:{1}|", name.ToString(), themeColorScheme.Colors((Office.MsoThemeColorSchemeIndex)i).RGB.ToString());
                            }
                            kAnswer.KsAnswerTxt = temp.Trim('|');
                        }
                        return kAnswer;
                    }else if (pptEnum == FenlaFen.ParseParam.PptSlideFindEnum.ObjectRelativeSlideAlignment)
                    {
                        // The helper returns pipe-joined type and alignment words for the shapes
                        // that Find selects, and sets msg only for a slide number past the end.
                        string val = GetRelativeSlideAlignment(objPres, this.SlideNum, out msg);
                        if (!String.IsNullOrEmpty(msg))
                        {
                            kAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = val;
                        }
                    }
                }
                catch
                {
                    // Any exception from the COM calls above ends up here with one generic
                    // message, unless the branch catches it itself.
                    kAnswer.ErrInfo = "无效属性信息";
                }

                // Branches that set a field and fall through, and keys that match no branch,
                // return the answer from here.
                return kAnswer;
            }
        }

        /// <summary>
        /// With a Find, this returns the property of the first notes shape whose whole text equals
        /// Find, ignoring case. Without one, it joins the property of every notes shape.
        /// </summary>
        private KsAnswerOfString GetNotePageShpPropVal(MSPowerPoint._Presentation objPres, FenlaFen.ParseParam.PptSlideFindEnum pptEnum)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            // The slide check must come first, because the loop below indexes Slides directly.
            if (objPres.Slides.Count < this.SlideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksAnswer;
            }

            foreach (MSPowerPoint.Shape shape in objPres.Slides[this.SlideNum].NotesPage.Shapes)
            {
                if (!string.IsNullOrEmpty(this.Find))
                {
                    // The whole text of a notes shape must equal Find apart from case, so a shape
                    // whose text only contains Find does not count.
                    if (shape.TextFrame.HasText == Office.MsoTriState.msoTrue && this.Find.Equals(shape.TextFrame.TextRange.Text, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = GetShpPropVal(shape, pptEnum);
                        return ksAnswer;
                    }
                }
                else
                {
                    // Values are joined with no separator. Only the shape type adds ";" after each
                    // value.
                    ksAnswer.KsAnswerTxt += GetShpPropVal(shape, pptEnum);
                }
            }

            // With a Find that matches no notes shape, the answer text is never set and no error
            // is given.
            return ksAnswer;
        }

        /// <summary>
        /// This maps a notes page property kind to the shape's fill or type, as enum text. Kinds
        /// other than the four handled here give the fixed text "Not Getted".
        /// </summary>
        private string GetShpPropVal(MSPowerPoint.Shape shape, FenlaFen.ParseParam.PptSlideFindEnum pptEnum)
        {
            switch (pptEnum)
            {
                case FenlaFen.ParseParam.PptSlideFindEnum.NotePageShpFillType:
                    return shape.Fill.Type.ToString();
                case FenlaFen.ParseParam.PptSlideFindEnum.NotePageShpFileGradientColorType:
                    return shape.Fill.GradientColorType.ToString();
                case FenlaFen.ParseParam.PptSlideFindEnum.NotePageShpFilePresetGradientType:
                    return shape.Fill.PresetGradientType.ToString();
                case FenlaFen.ParseParam.PptSlideFindEnum.NotePageShpType:
                    // Two notes placeholders joined by the caller give
                    // "msoPlaceholder;msoPlaceholder;".
                    return shape.Type.ToString() + ";";
                default:
                    return "Not Getted";
            }
        }

        /// <summary>
        /// The first shape whose text contains Find with a visible bullet decides the answer. Table
        /// cells are not searched here.
        /// </summary>
        private KsAnswerOfString SlidesFindTextCharactorWithBulletTypeStyle(
            MSPowerPoint._Presentation objPres, int slideNum, string findText,
            FenlaFen.ParseParam.PptSlideFindEnum pptEnum)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            // The slide check uses the slideNum parameter, which GetKsAnswer passes from SlideNum.
            if (objPres.Slides.Count < slideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于给定参数";
                return ksAnswer;
            }

            MSPowerPoint.Slide slide = objPres.Slides[slideNum];
            for (int i = 1; i <= slide.Shapes.Count; i++)
            {
                string strNeedJudge = string.Empty;
                if (slide.Shapes[i].HasTextFrame != Office.MsoTriState.msoTrue || slide.Shapes[i].TextFrame.HasText != Office.MsoTriState.msoTrue)
                {
                    continue;
                }

                // The search text is this.Find, and findText appears only in the error message
                // below. The search ignores case and does not need whole words.
                MSPowerPoint.TextRange tr = slide.Shapes[i].TextFrame.TextRange.Find(this.Find, 0,
                    Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse);
                if (tr != null)
                {
                    // A match without a visible bullet is skipped and the search moves on to the
                    // next shape.
                    if (tr.ParagraphFormat.Bullet.Visible == Office.MsoTriState.msoTrue)
                    {
                        switch (pptEnum)
                        {
                            case ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatStyle:
                                ksAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.Style.ToString();
                                break;
                            case ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatType:
                                ksAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.Type.ToString();
                                break;
                            case ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatRelativeSize:
                                ksAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.RelativeSize.ToString();
                                break;
                            case ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatNumber:
                                ksAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.Number.ToString();
                                break;
                            case ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletFormatRelativeFontColor:
                                // The bullet colour is the packed RGB integer of the bullet's own
                                // font, not of the text after it.
                                ksAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.Font.Color.RGB.ToString();
                                break;
                            case ParseParam.PptSlideFindEnum.SlidesFindTextCharactorBulletCharacter:
                                // Character is a numeric character code, so the answer is a number
                                // rather than the bullet symbol.
                                ksAnswer.KsAnswerTxt = tr.ParagraphFormat.Bullet.Character.ToString();
                                break;
                        }
                        return ksAnswer;
                    }
                }
            }
            // When no bulleted match exists, only ErrInfo is set and the answer text stays empty.
            ksAnswer.ErrInfo = "在指定的幻灯片'" + slideNum + "'中未找到带有Bullet的'" + findText + "'";
            return ksAnswer;
        }

        /// <summary>
        /// Each comment's text goes on its own line. Author names and positions are not included.
        /// </summary>
        private string GetSlideComments(MSPowerPoint.Slide slide)
        {
            StringBuilder sb = new StringBuilder();
            foreach (MSPowerPoint.Comment comment in slide.Comments)
            {
                sb.AppendLine(comment.Text);
            }

            return sb.ToString();
        }

        /// <summary>
        /// The parameters SlideNum and TextFrame hide the inherited members of the same names
        /// inside this method. Callers can therefore pass their own values, such as each slide
        /// index in turn.
        /// </summary>
        private String ParaFindText(MSPowerPoint._Presentation objPres, int SlideNum, int TextFrame, out String msg)
        {
            StringBuilder sb = new StringBuilder();
            msg = string.Empty;
            // Only a slide past the end sets msg. Callers treat a non-empty msg as the only error
            // signal from this method.
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide slide = objPres.Slides[SlideNum];
            // A TextFrame of -1 joins the text of all shapes, one line each; otherwise the 1-based
            // shape index is read. An index past the end returns empty text without an error
            // message.
            if (TextFrame == -1)
            {
                foreach (MSPowerPoint.Shape shp in slide.Shapes)
                {
                    // Each shape adds its text and a line break, even when it has no text, so a
                    // three-shape slide with no text still yields three line breaks.
                    sb.AppendLine(GetShapeText(shp));
                }
                return sb.ToString();
            }
            else {
                if (slide.Shapes.Count < TextFrame)
                    return string.Empty;
                MSPowerPoint.Shape shape = slide.Shapes[TextFrame];
                return GetShapeText(shape);
            }
        }

        /// <summary>
        /// Only placeholders are read. A findType containing "--" takes all of them; otherwise a
        /// placeholder is taken if its type name appears in findType, ignoring case.
        /// </summary>
        private String ParaFindTextByType(MSPowerPoint._Presentation objPres, int SlideNum, string findType, out String msg)
        {
            StringBuilder sb = new StringBuilder();
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide slide = objPres.Slides[SlideNum];
            foreach (MSPowerPoint.Shape shp in slide.Shapes)
            {
                if (shp.Type == Office.MsoShapeType.msoPlaceholder)
                {
                    // keyName is the PpPlaceholderType member name, such as ppPlaceholderTitle,
                    // and it labels the line.
                    string keyName = shp.PlaceholderFormat.Type.ToString();
                    // Both sides are upper-cased, so a Define1 holding "ppplaceholdertitle" still
                    // selects title placeholders.
                    if (findType.Contains("--") || findType.ToUpper().Contains(shp.PlaceholderFormat.Type.ToString().ToUpper()))
                    {
                        // Line breaks are removed so that each placeholder gives one "type：text"
                        // line.
                        sb.AppendLine(String.Format("{0}：{1}", keyName,GetShapeText(shp).Replace("\r","").Replace("\n","")));
                    }
                }
            }
            // Only outer line breaks are trimmed. Trim('\n') then Trim('\r') leaves a "\r" in
            // front of a final "\n".
            return sb.ToString().Trim('\n').Trim('\r');
        }

        /// <summary>
        /// This collects the frame text, then the table cell text row by row, then the text of
        /// group members recursively.
        /// </summary>
        private string GetShapeText(MSPowerPoint.Shape shape)
        {
            StringBuilder sb = new StringBuilder();
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue && shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
            {
                sb.AppendLine(shape.TextFrame.TextRange.Text);
            }
            if (shape.HasTable == Office.MsoTriState.msoTrue)
            {
                // The column and row counts are read once per table, and each cell is visited row
                // by row, left to right.
                int colCnt = shape.Table.Columns.Count;
                int rowCnt = shape.Table.Rows.Count;
                for (int i = 1; i <= rowCnt; i++)
                {
                    for (int j = 1; j <= colCnt; j++)
                    {
                        // Cells with an empty text frame add nothing, not even a line break.
                        if (shape.Table.Cell(i, j).Shape.HasTextFrame == Office.MsoTriState.msoTrue 
                            && shape.Table.Cell(i, j).Shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                        {
                            string str = shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Text;
                            sb.AppendLine(str);
                        }
                    }
                }
            }
            // GroupItems throws for shapes that are not groups; the empty catch treats that as
            // having no members.
            try
            {
                foreach (MSPowerPoint.Shape shp in shape.GroupItems)
                {
                    // Member text is appended with one more line break, so nested groups add blank
                    // lines between their parts.
                    sb.AppendLine(GetShapeText(shp));
                }
            }
            catch { }

            return sb.ToString();
        }

        private bool IsFormatDate(string dateSrc)
        {
            if (string.IsNullOrEmpty(dateSrc))
            {
                return false;
            }

            //2012年11月29日
            string yearFlag = "年";
            string monthFlag = "月";
            string dayFlag = "日";

            // The input must be at least 9 characters long. "2012年11月29日" has 11, so shorter text
            // is rejected before any search.
            int maxLen = 9;
            if (dateSrc.Length < maxLen)
            {
                return false;
            }

            // IndexOf finds the first 年, and a later 年 in the text is never considered.
            int yearPos = dateSrc.IndexOf(yearFlag);
            if (yearPos == -1)
            {
                return false;
            }

            int monthPos = dateSrc.IndexOf(monthFlag, yearPos);
            if (monthPos == -1)
            {
                return false;
            }

            // This takes the text between 年 and 月, and monStr takes the text between 月 and 日. For
            // "2012年11月29日" these are "11" and "29". The digits before 年 are never parsed.
            string yeaStr = dateSrc.Substring(yearPos + 1, monthPos - yearPos - 1);

            // 日 is searched for only from the 月 position onward, so the markers must appear in the
            // order 年, 月, 日.
            int dayPos = dateSrc.IndexOf(dayFlag, monthPos);
            // "2012年11月份" has ten characters and passes the length test, but it has no 日 and is
            // rejected here.
            if (dayPos == -1)
            {
                return false;
            }

            string monStr = dateSrc.Substring(monthPos + 1, dayPos - monthPos - 1);

            // Only the two middle parts must parse as int. The number ranges are not checked, so
            // "年13月40日" inside a long enough string also counts as a date.
            if (IsNumeric(yeaStr) && IsNumeric(monStr))
            {
                // For "2012年十一月29日" the text between 年 and 月 is "十一", which int.TryParse rejects,
                // so the result is false.
                return true;
            }
            return false;

        }

        /// <summary>
        /// int.TryParse accepts a leading sign and surrounding whitespace, so " 11" and "-3" both
        /// count as numbers, while "11.0" does not.
        /// </summary>
        private bool IsNumeric(string s)
        {
            int val;
            return int.TryParse(s, out val);
        }



        /// <summary>
        /// A TextFrame of -1 returns the value from the first shape on the slide that yields a
        /// non-empty one; otherwise the 1-based shape index is used.
        /// </summary>
        private String ParaFindFontProp(MSPowerPoint._Presentation objPres, int SlideNum, int TextFrame, string findText, FenlaFen.ParseParam.PptSlideFindEnum pptEnu, out String msg)
        {
            msg = string.Empty;
            // The slide check sets msg so that callers can tell a bad slide from text not found,
            // which returns empty with no msg.
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide slide = objPres.Slides[SlideNum];
            if (TextFrame == -1)
            {
                string temp = string.Empty;
                foreach (MSPowerPoint.Shape shape in slide.Shapes)
                {
                    temp = GetShapeTextProp(slide, shape, findText, pptEnu);
                    if (!string.IsNullOrEmpty(temp))
                    {
                        return temp;
                    }
                }
                // When no shape yields a value, temp holds the last empty result and the method
                // returns empty.
                return temp;
            }
            else
            {
                // A shape index past the end returns empty without a message, the same as when the
                // text is not found.
                if (slide.Shapes.Count < TextFrame)
                    return string.Empty;
                MSPowerPoint.Shape shape = slide.Shapes[TextFrame];
                return GetShapeTextProp(slide, shape, findText, pptEnu);
            }
        }

        private string GetShapeTextProp(MSPowerPoint.Slide slide, MSPowerPoint.Shape shape, string findText, FenlaFen.ParseParam.PptSlideFindEnum pptEnu)
        {
            // Groups are searched depth-first, and the first member giving a non-empty value wins.
            if (shape.Type == Office.MsoShapeType.msoGroup)
            {
                foreach (MSPowerPoint.Shape shp in shape.GroupItems)
                {
                    string temp = GetShapeTextProp(slide, shp, findText, pptEnu);
                    if (!string.IsNullOrEmpty(temp))
                    {
                        return temp;
                    }
                }
                // A group returns empty when none of its members, at any depth, gives a value.
                return string.Empty;
            }
            else
                return GetSimpleShapeTextProp(slide, shape, findText, pptEnu);
        }

        private string GetSimpleShapeTextProp(MSPowerPoint.Slide slide, MSPowerPoint.Shape shape, string findText, FenlaFen.ParseParam.PptSlideFindEnum pptEnu)
        {
            // The frame text must contain findText with matching case, while the table branch
            // below compares ignoring case.
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue && shape.TextFrame.HasText == Office.MsoTriState.msoTrue && shape.TextFrame.TextRange.Text.Contains(findText))
            {
                // Kinds without "Part" in their name mostly read the whole text range once the
                // frame contains findText. The Part kinds, the alignment and indent kinds read
                // only the first range that Find returns.
                switch (pptEnu)
                {
                    case ParseParam.PptSlideFindEnum.SlideFontSize:
                        // Font.Size of the whole range is reported as its float text, for example
                        // "24".
                        return shape.TextFrame.TextRange.Font.Size.ToString();
                    case ParseParam.PptSlideFindEnum.SlidePartFontSize:
                        return shape.TextFrame.TextRange.Find(findText, 0,
                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Size.ToString();
                    case ParseParam.PptSlideFindEnum.SlideFontName:
                        return shape.TextFrame.TextRange.Font.Name;
                    case ParseParam.PptSlideFindEnum.SlideFontSuperscript:
                        // Define1 is the 1-based position within the found text where the
                        // superscript check starts. The length -1 runs it to the end.
                        return shape.TextFrame.TextRange.Find(this.Find, 0, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Characters(Convert.ToInt32(this.Define1), -1).Font.Superscript.ToString(); 
                    // Spacing, the indents, the columns and the part shadow are read through
                    // TextFrame2, the Office text model, rather than through TextFrame.
                    case ParseParam.PptSlideFindEnum.Spacing:
                        return shape.TextFrame2.TextRange.Font.Spacing.ToString();
                    case ParseParam.PptSlideFindEnum.ParaFmt_LeftIndent:
                        // findText is lower-cased, and Find is called with case matching off, so
                        // the search still matches the text whatever its case.
                        return ScoringConst.PointsToCm_Mm_Inch(shape.TextFrame2.TextRange.Find(findText.ToLower(), 0, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).ParagraphFormat.LeftIndent, "厘米").ToString();
                    case ParseParam.PptSlideFindEnum.ParaFmt_FirstIndent:
                        return ScoringConst.PointsToCm_Mm_Inch(shape.TextFrame2.TextRange.Find(findText.ToLower(), 0, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).ParagraphFormat.FirstLineIndent, "厘米").ToString();
                    // Column settings belong to the text frame as a whole, not to the found text.
                    case ParseParam.PptSlideFindEnum.ColumnNumber:
                        return shape.TextFrame2.Column.Number.ToString();
                    case ParseParam.PptSlideFindEnum.ColumnSpacing:
                        return shape.TextFrame2.Column.Spacing.ToString();
                    case ParseParam.PptSlideFindEnum.SlideFontName_FarEast:
                        return shape.TextFrame.TextRange.Font.NameFarEast;
                    // Orientation is an MsoTextOrientation name, such as
                    // msoTextOrientationHorizontal.
                    case ParseParam.PptSlideFindEnum.FontOrientation:
                        return shape.TextFrame.Orientation.ToString();
                    case ParseParam.PptSlideFindEnum.SlidePartFontName:
                        return shape.TextFrame.TextRange.Find(findText, 0,
                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Name;
                    case ParseParam.PptSlideFindEnum.SlidePartFontName_FarEast:
                        return shape.TextFrame.TextRange.Find(findText, 0,
                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.NameFarEast;
                    case ParseParam.PptSlideFindEnum.SlidePartFontUnderline:
                        return shape.TextFrame.TextRange.Find(findText, 0,
                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Underline == Office.MsoTriState.msoTrue ? "true" : "false";
                    case ParseParam.PptSlideFindEnum.SlidePartFontShadow:
                        Office.ShadowFormat s = shape.TextFrame2.TextRange.Find(findText, 0,
                                              Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Shadow;
                        // Only a shadow whose Visible is msoTrue gives "true". No shadow, or a
                        // mixed value, gives "false".
                        return s.Visible == Office.MsoTriState.msoTrue ? "true" : "false";
                    case ParseParam.PptSlideFindEnum.SlidePartFontBold:
                        return shape.TextFrame.TextRange.Find(findText, 0,
                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Bold.Equals(Office.MsoTriState.msoTrue) ? "true" : "false";
                    case ParseParam.PptSlideFindEnum.SlideFontColor:
                        return shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                    case ParseParam.PptSlideFindEnum.SlidePartFontColor:
                        return shape.TextFrame.TextRange.Find(findText, 0,
                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Color.RGB.ToString();
                    case ParseParam.PptSlideFindEnum.SlideParaAlignment:
                        return shape.TextFrame.TextRange.Find(findText.ToLower(), 0,
                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).ParagraphFormat.Alignment.ToString();
                    case ParseParam.PptSlideFindEnum.SlideFontBold:
                        // Bold must be msoTrue for the whole range. Text that is only partly bold
                        // reads as a mixed value and gives "false".
                        return shape.TextFrame.TextRange.Font.Bold.Equals(Office.MsoTriState.msoTrue) ? "true" : "false";
                    case ParseParam.PptSlideFindEnum.SlideParaIndentLevel:
                        // Paragraphs(-1, -1) takes every paragraph of the found range, and
                        // IndentLevel reports their level as a number from 1.
                        return shape.TextFrame.TextRange.Find(findText.ToLower(), 0,
                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Paragraphs(-1, -1).IndentLevel.ToString();
                    case ParseParam.PptSlideFindEnum.TextFrameShapeByFind:
                        // TextFrameShapeByFind reports the AutoShapeType of the shape whose text
                        // contains findText, not a text property.
                        return shape.AutoShapeType.ToString();
                    case ParseParam.PptSlideFindEnum.ParaSpaceWithin:
                        // The paragraph spacing values come from the paragraph format of the whole
                        // text range and are reported as float text.
                        return shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin.ToString();
                    case ParseParam.PptSlideFindEnum.ParaSpaceBefore:
                        return shape.TextFrame.TextRange.ParagraphFormat.SpaceBefore.ToString();
                    case ParseParam.PptSlideFindEnum.ParaSpaceAfter:
                        return shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter.ToString();
                    // Kinds not listed here fall through to the table search and, failing that, to
                    // the empty result at the end.
                    default:
                        break;
                }
            }

            // A table is only reached when the frame branch returned nothing. The first cell
            // containing findText, ignoring case, decides the value.
            if (shape.HasTable == Office.MsoTriState.msoTrue)
            {
                int colCnt = shape.Table.Columns.Count;
                int rowCnt = shape.Table.Rows.Count;
                for (int i = 1; i <= rowCnt; i++)
                {
                    for (int j = 1; j <= colCnt; j++)
                    {
                        // A cell counts when its shape has a text frame. An empty cell fails the
                        // Contains test, except when findText is itself empty, in which case the
                        // first cell matches.
                        if (shape.Table.Cell(i, j).Shape.HasTextFrame == Office.MsoTriState.msoTrue)
                        {
                            string txt = shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Text;
                            if (txt.ToLower().Contains(findText.ToLower()))
                            {
                                switch (pptEnu)
                                {
                                    case ParseParam.PptSlideFindEnum.SlideFontSize:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Size.ToString();
                                    case ParseParam.PptSlideFindEnum.SlidePartFontSize:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0,
                                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Size.ToString();
                                    case ParseParam.PptSlideFindEnum.SlideFontName:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Name;
                                    case ParseParam.PptSlideFindEnum.Spacing:
                                        return shape.Table.Cell(i, j).Shape.TextFrame2.TextRange.Font.Spacing.ToString();
                                    case ParseParam.PptSlideFindEnum.ParaFmt_LeftIndent:
                                        return ScoringConst.PointsToCm_Mm_Inch(shape.Table.Cell(i, j).Shape.TextFrame2.TextRange.Find(findText.ToLower(), 0, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).ParagraphFormat.LeftIndent, "厘米").ToString();
                                    case ParseParam.PptSlideFindEnum.ParaFmt_FirstIndent:
                                        return ScoringConst.PointsToCm_Mm_Inch(shape.Table.Cell(i, j).Shape.TextFrame2.TextRange.Find(findText.ToLower(), 0, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).ParagraphFormat.FirstLineIndent, "厘米").ToString();
                                    case ParseParam.PptSlideFindEnum.ColumnNumber:
                                        // Column values are read from the table shape itself, not
                                        // from the matching cell.
                                        return shape.TextFrame2.Column.Number.ToString();
                                    case ParseParam.PptSlideFindEnum.ColumnSpacing:
                                        return shape.TextFrame2.Column.Spacing.ToString();
                                    case ParseParam.PptSlideFindEnum.SlideFontName_FarEast:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.NameFarEast;
                                    case ParseParam.PptSlideFindEnum.FontOrientation:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.Orientation.ToString();
                                    case ParseParam.PptSlideFindEnum.SlidePartFontName:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0,
                                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Name;
                                    case ParseParam.PptSlideFindEnum.SlidePartFontName_FarEast:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0,
                                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.NameFarEast;
                                    case ParseParam.PptSlideFindEnum.SlidePartFontUnderline:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0,
                                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Underline == Office.MsoTriState.msoTrue ? "true" : "false";
                                    case ParseParam.PptSlideFindEnum.SlidePartFontShadow:
                                        // In cells the shadow is the Font.Shadow flag of
                                        // TextFrame, compared with msoTrue, not the TextFrame2
                                        // shadow visibility used for plain frames.
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0,
                                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Shadow == Office.MsoTriState.msoTrue ? "true" : "false";
                                    case ParseParam.PptSlideFindEnum.SlidePartFontBold:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0,
                                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Bold.Equals(Office.MsoTriState.msoTrue) ? "true" : "false";
                                    case ParseParam.PptSlideFindEnum.SlideFontColor:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                                    case ParseParam.PptSlideFindEnum.SlidePartFontColor:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0,
                                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Font.Color.RGB.ToString();
                                    case ParseParam.PptSlideFindEnum.SlideParaAlignment:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText.ToLower(), 0,
                                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).ParagraphFormat.Alignment.ToString();
                                    case ParseParam.PptSlideFindEnum.SlideFontBold:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Bold.Equals(Office.MsoTriState.msoTrue) ? "true" : "false";
                                    case ParseParam.PptSlideFindEnum.SlideParaIndentLevel:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText.ToLower(), 0,
                                            Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse).Paragraphs(-1, -1).IndentLevel.ToString();
                                    case ParseParam.PptSlideFindEnum.TextFrameShapeByFind:
                                        // For cells, the AutoShapeType is taken from the cell's
                                        // own shape.
                                        return shape.Table.Cell(i, j).Shape.AutoShapeType.ToString();
                                    case ParseParam.PptSlideFindEnum.ParaSpaceWithin:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin.ToString();
                                    case ParseParam.PptSlideFindEnum.ParaSpaceBefore:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.ParagraphFormat.SpaceBefore.ToString();
                                    case ParseParam.PptSlideFindEnum.ParaSpaceAfter:
                                        return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter.ToString();
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }



            // An empty result means no shape or cell contained findText. Callers treat that as not
            // found.
            return string.Empty;
        }

        private Boolean SlidesFindTextCharactor(MSPowerPoint._Presentation objPres, int slideNum, string findText, out String msg)
        {
            msg = string.Empty;
            bool bln = false;

            // A slide number past the end returns false with its own text in msg. Callers see the
            // same false as for text not found and must read msg to tell the two apart.
            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数";
                return bln;
            }
            MSPowerPoint.Slide slide = objPres.Slides[slideNum];

            // IsExistsText ignores spaces and case, so Find "a b" matches slide text "AB".
            if (IsExistsText(objPres, slideNum, findText))
            {
                msg = "在指定的幻灯片'" + slideNum + "'中找到'" + findText + "'";
                bln = true;
            }
            else
            {
                msg = "在指定的幻灯片'" + slideNum + "'中未找到'" + findText + "'";
            }
            return bln;
        }

        /// <summary>
        /// This returns true when Find occurs in a paragraph with a visible bullet, in a text frame
        /// or a table cell, and msg describes the outcome.
        /// </summary>
        private Boolean SlidesFindTextCharactorWithBullet(MSPowerPoint._Presentation objPres, int slideNum, string findText, out String msg)
        {
            msg = string.Empty;

            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数";
                return false;
            }

            MSPowerPoint.Slide slide = objPres.Slides[slideNum];
            for (int i = 1; i <= slide.Shapes.Count; i++)
            {
                string strNeedJudge = string.Empty;
                if (slide.Shapes[i].HasTextFrame == Office.MsoTriState.msoTrue && slide.Shapes[i].TextFrame.HasText == Office.MsoTriState.msoTrue)
                {
                    // The search uses this.Find, not the findText argument; the messages show
                    // findText.
                    MSPowerPoint.TextRange tr = slide.Shapes[i].TextFrame.TextRange.Find(this.Find, 0,
                        Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse);
                    if (tr != null)
                    {
                        // A match without a visible bullet does not stop the search, and later
                        // shapes are still checked.
                        if (tr.ParagraphFormat.Bullet.Visible == Office.MsoTriState.msoTrue)
                        {
                            msg = "在指定的幻灯片'" + slideNum + "'中找到'" + findText + "'并带有Bullet";
                            return true;
                        }
                    }
                }

                // A table is searched even after a text match without a bullet in the same shape.
                if (slide.Shapes[i].HasTable == Office.MsoTriState.msoTrue)
                {
                    int rowCount = slide.Shapes[i].Table.Rows.Count;
                    int columnCount = slide.Shapes[i].Table.Columns.Count;
                    for (int j = 1; j <= rowCount; j++)
                    {
                        for (int k = 1; k <= columnCount; k++)
                        {
                            if (slide.Shapes[i].Table.Cell(j, k).Shape.HasTextFrame == Office.MsoTriState.msoTrue && slide.Shapes[i].Table.Cell(j, k).Shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                            {
                                MSPowerPoint.TextRange tr = slide.Shapes[i].Table.Cell(j, k).Shape.TextFrame.TextRange.Find(this.Find, 0,
                                    Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse);

                                // A cell counts only when its match also shows a bullet. The first
                                // such cell, in row order, ends the search.
                                if (tr != null && tr.ParagraphFormat.Bullet.Visible == Office.MsoTriState.msoTrue)
                                {
                                    msg = "在指定的幻灯片'" + slideNum + "'中找到'" + findText + "'并带有Bullet";
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            msg = "在指定的幻灯片'" + slideNum + "'中未找到带有Bullet的'" + findText + "'";
            return false;
        }

        /// <summary>
        /// Like the bullet type helper, this searches text frames only and never reads table cells.
        /// </summary>
        private KsAnswerOfString SlidesFindTextCharactorWithBulletIndentLevel(
            MSPowerPoint._Presentation objPres, int slideNum, string findText)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            if (objPres.Slides.Count < slideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于给定参数";
                return ksAnswer;
            }

            MSPowerPoint.Slide slide = objPres.Slides[slideNum];
            for (int i = 1; i <= slide.Shapes.Count; i++)
            {
                string strNeedJudge = string.Empty;
                if (slide.Shapes[i].HasTextFrame == Office.MsoTriState.msoTrue && slide.Shapes[i].TextFrame.HasText == Office.MsoTriState.msoTrue)
                {
                    MSPowerPoint.TextRange tr = slide.Shapes[i].TextFrame.TextRange.Find(this.Find, 0,
                        Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse);
                    if (tr != null)
                    {
                        if (tr.ParagraphFormat.Bullet.Visible == Office.MsoTriState.msoTrue)
                        {
                            // This is the indent level of the found range, from 1 (top level)
                            // upward.
                            ksAnswer.KsAnswerTxt = tr.IndentLevel.ToString();
                            return ksAnswer;
                        }
                    }
                }
            }
            ksAnswer.ErrInfo = "在指定的幻灯片'" + slideNum + "'中未找到带有Bullet的'" + findText + "'";
            return ksAnswer;
        }

        /// <summary>
        /// The search covers frame text, then table cells. The first match anywhere on the slide
        /// returns true.
        /// </summary>
        private bool IsExistsText(MSPowerPoint._Presentation objPres, int slideIndex, string findText)
        {
            // Every access goes through objPres.Slides[slideIndex], so the slide and the shape are
            // fetched from COM again each time.
            for (int i = 1; i <= objPres.Slides[slideIndex].Shapes.Count; i++)
            {
                String temp = String.Empty;

                if (objPres.Slides[slideIndex].Shapes[i].HasTextFrame == Office.MsoTriState.msoTrue
                    && objPres.Slides[slideIndex].Shapes[i].TextFrame.HasText == Office.MsoTriState.msoTrue)
                {
                    // The frame text is tested first and then the same shape's table, so a match
                    // in either ends the search at once.
                    temp = objPres.Slides[slideIndex].Shapes[i].TextFrame.TextRange.Text;

                    if (IsContainString(temp, findText))
                    {
                        return true;
                    }
                }

                if (objPres.Slides[slideIndex].Shapes[i].HasTable == Office.MsoTriState.msoTrue)
                {
                    int rowCount = objPres.Slides[slideIndex].Shapes[i].Table.Rows.Count;
                    int columnCount = objPres.Slides[slideIndex].Shapes[i].Table.Columns.Count;
                    for (int j = 1; j <= rowCount; j++)
                    {
                        for (int k = 1; k <= columnCount; k++)
                        {
                            if (objPres.Slides[slideIndex].Shapes[i].Table.Cell(j, k).Shape.HasTextFrame == Office.MsoTriState.msoTrue &&
                                objPres.Slides[slideIndex].Shapes[i].Table.Cell(j, k).Shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                            {
                                temp = objPres.Slides[slideIndex].Shapes[i].Table.Cell(j, k).Shape.TextFrame.TextRange.Text;

                                if (IsContainString(temp, findText))
                                {

                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        private bool IsContainString(string src, string containedTxt)
        {
            // A null or empty string on either side never matches, so an empty Find finds nothing.
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(containedTxt))
            {
                return false;
            }

            // Spaces are removed on both sides and the comparison ignores case, so "Hello World"
            // matches "helloworld".
            return src.Replace(" ", "").ToLower().Contains(containedTxt.Replace(" ", "").ToLower());
        }

        /// <summary>
        /// A picture counts as one, a placeholder counts when it holds a picture, and groups are
        /// counted recursively. Other shapes count as zero.
        /// </summary>
        public int GetPictureNumsOfShape(MSPowerPoint.Shape shp)
        {
            int cnt = 0;
            // Linked pictures count the same as embedded ones.
            if (shp.Type == Office.MsoShapeType.msoPicture || shp.Type == Office.MsoShapeType.msoLinkedPicture)
            {
                cnt++;
            }
            else if (shp.Type == Office.MsoShapeType.msoPlaceholder)
            {
                // A placeholder counts when the object it holds is a picture, such as a content
                // placeholder filled with an image.
                if (shp.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoPicture
                || shp.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoLinkedPicture)
                {
                    cnt++;
                }
            }
            else if (shp.Type == Office.MsoShapeType.msoGroup)
            {
                // Nested groups are counted through recursion, so a group holding one picture and
                // an inner group of two pictures gives 3.
                foreach (MSPowerPoint.Shape s in shp.GroupItems)
                {
                    cnt += GetPictureNumsOfShape(s);
                }
            }
            return cnt;
        }

        //获取OLE信息
        private String GetOLEFormat(MSPowerPoint._Presentation objPres, int SlideNum, out String msg)
        {
            // sb collects pipe-ended items for every matching object, and the final Trim removes
            // the pipes at the ends.
            StringBuilder sb = new StringBuilder();
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide slide = objPres.Slides[SlideNum];
            foreach (MSPowerPoint.Shape shape in slide.Shapes)
            {
                // Plain OLE shapes and placeholders that hold OLE objects both qualify, but only
                // when the object offers at least one verb.
                if ((shape.Type == Office.MsoShapeType.msoEmbeddedOLEObject || shape.Type == Office.MsoShapeType.msoLinkedOLEObject
                    || (shape.Type == Office.MsoShapeType.msoPlaceholder && (shape.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoEmbeddedOLEObject
                        || shape.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoLinkedOLEObject)))
                    && shape.OLEFormat.ObjectVerbs.Count > 0)
                {
                    string progId = shape.OLEFormat.ProgID.ToString();
                    // ProgIDs are matched ignoring case, so Find can name part of one, such as a
                    // class prefix.
                    if (!progId.ToUpper().Contains(this.Find.ToUpper()))
                        continue;

                    // Define1 keys choose the output: OLE类型 adds the ProgID, and 幻灯片内容 opens the
                    // object and lists the shapes of its first slide.
                    if (this.Define1.Contains("OLE类型"))
                        sb.Append(progId + "|");

                    if (!this.Define1.Contains("幻灯片内容"))
                        continue;

                    // Embedded objects are treated as presentations, and only the first slide of
                    // each is read.
                    MSPowerPoint._Presentation subPres = shape.OLEFormat.Object;
                    // If the embedded object is not a presentation, this conversion throws and the
                    // outer catch in GetKsAnswer reports its generic message.
                    foreach (MSPowerPoint.Shape subShp in subPres.Slides[1].Shapes)
                    {
                        // With FindType in Define1, a sub-shape is kept only if its type name
                        // appears in Define1, ignoring case.
                        if (this.Define1.Contains("FindType") && !this.Define1.ToUpper().Contains(subShp.Type.ToString().ToUpper()))
                            continue;
                        // "FindType" itself contains "Type", so asking for the filter also lists
                        // the type of each shape that is kept.
                        if (this.Define1.Contains("Type"))
                            sb.Append(subShp.Type.ToString() + "|");
                        // Sizes are in centimetres with one decimal, and ".0" is dropped, so 5.0
                        // becomes "5" while 5.3 stays "5.3".
                        if (this.Define1.Contains("宽"))
                            sb.Append(string.Format("宽:{0}|", ScoringConst.PointsToCm_Mm_Inch(subShp.Width, "厘米").ToString("0.0").Replace(".0", "")));
                        if (this.Define1.Contains("高"))
                            sb.Append(string.Format("高:{0}|", ScoringConst.PointsToCm_Mm_Inch(subShp.Height, "厘米").ToString("0.0").Replace(".0", "")));
                        if (this.Define1.Contains("Top"))
                            sb.Append(string.Format("Top:{0}|", ScoringConst.PointsToCm_Mm_Inch(subShp.Top, "厘米").ToString("0.0").Replace(".0", "")));
                        if (this.Define1.Contains("Left"))
                            sb.Append(string.Format("Left:{0}|", ScoringConst.PointsToCm_Mm_Inch(subShp.Left, "厘米").ToString("0.0").Replace(".0", "")));
                        if (this.Define1.Contains("文字") && subShp.TextFrame.HasText == Office.MsoTriState.msoTrue)
                            sb.Append(subShp.TextFrame.TextRange.Text + "|");
                    }
                    // PageSetup.SlideSize gives a PpSlideSizeType name, added once per OLE object
                    // after the items for its shapes.
                    if (this.Define1.Contains("Pres大小"))
                        sb.Append(subPres.PageSetup.SlideSize.ToString() + "|");
                }
            }
            return sb.ToString().Trim('|');
        }


        //获取对象与幻灯片的相对位置
        private string GetRelativeSlideAlignment(MSPowerPoint._Presentation objPres, int SlideNum, out String msg)
        {
            StringBuilder sb = new StringBuilder();
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide slide = objPres.Slides[SlideNum];
            // The layout's width and height are the reference size for the centring tests below.
            MSPowerPoint.CustomLayout layout = slide.CustomLayout;
            double layoutWidth = layout.Width;
            double layoutHeight = layout.Height;
            foreach (MSPowerPoint.Shape shape in slide.Shapes)
            {
                // An empty Find keeps every shape. Otherwise the shape's type name must appear in
                // Find.
                if (!string.IsNullOrEmpty(this.Find) && !this.Find.Contains(shape.Type.ToString()))
                    continue;
                // The type name comes before the alignment words, so one shape can add up to three
                // items.
                if (this.Define1.Contains("类型"))
                    sb.Append(shape.Type.ToString() + "|");
                if (this.Define1.Contains("垂直对齐"))
                {
                    double height = shape.Height;
                    double top = shape.Top;
                    // The shape counts as centred when its Top is within 1 point of (layout height
                    // - shape height) / 2. With a layout height of 540 and a shape height of 100,
                    // a Top between 219 and 221 counts as centred, a larger Top counts as low and
                    // a smaller one as high.
                    if (Math.Abs((layoutHeight - height) / 2 - top) <= 1)
                        sb.Append("垂直居中|");
                    else if ((layoutHeight - height) / 2 - top < 0)
                        sb.Append("垂直靠下|");
                    else
                        sb.Append("垂直靠上|");
                }
                if (this.Define1.Contains("水平对齐"))
                {
                    double width = shape.Width;
                    double left = shape.Left;
                    // This is the same 1-point rule applied horizontally. A positive offset from
                    // the centred Left means the shape sits to the left, and a negative offset
                    // means it sits to the right.
                    if (Math.Abs((layoutWidth - width) / 2 - left) <= 1)
                        sb.Append("水平居中|");
                    else if ((layoutWidth - width) / 2 - left < 0)
                        sb.Append("水平靠右|");
                    else
                        sb.Append("水平靠左|");
                }
            }

            // Shapes are listed in Shapes order with no separator between shapes, so the caller
            // has to know how many items each shape adds.
            return sb.ToString().Trim('|');
        }

        private string ReadObjectType(MSPowerPoint.Shape shape)
        {
            // For a content placeholder (object or vertical object), the type of what it holds is
            // reported, such as msoPicture. Other placeholders report their placeholder kind.
            if (shape.Type == Office.MsoShapeType.msoPlaceholder)
            {
                if (shape.PlaceholderFormat.Type == MSPowerPoint.PpPlaceholderType.ppPlaceholderObject
                    || shape.PlaceholderFormat.Type == MSPowerPoint.PpPlaceholderType.ppPlaceholderVerticalObject)
                {
                    return shape.PlaceholderFormat.ContainedType.ToString();
                }
                return shape.PlaceholderFormat.Type.ToString();
            }
            else
                return ReadAutoShapeType(shape);
        }

        /// <summary>
        /// An autoshape reports its AutoShapeType name, for example msoShapeRectangle. Any other
        /// shape reports its MsoShapeType name, such as msoPicture.
        /// </summary>
        private string ReadAutoShapeType(MSPowerPoint.Shape shape)
        {
            if (shape.Type == Office.MsoShapeType.msoAutoShape)
            {
                return shape.AutoShapeType.ToString();
            }
            return shape.Type.ToString();
        }

        private bool IsShapeByType(MSPowerPoint.Shape shape, string def1)
        {
            // Without 特定类型 every shape passes. With def1 "特定类型：msoPicture", a picture passes and a
            // text box, whose type is msoTextBox, does not.
            bool flag = true; 
            if (def1.Contains("特定类型"))
            {
                // The type filter applies only when def1 contains 特定类型. The shape's type name must
                // then appear in def1, ignoring spaces and case.
                flag = def1.Replace(" ", "").ToUpper().Contains(ReadObjectType(shape).Replace(" ", "").ToUpper());
            }
            return flag;
        }

        private bool IsShapeByText(MSPowerPoint.Shape shape, string find)
        {
            // An empty find string matches every shape.
            bool flag = true;
            if (!string.IsNullOrEmpty(find))
            {
                flag = false;
                // Find may hold several alternatives separated by "####", and a shape matches when
                // its text contains any one of them.
                string[] finds = find.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                // Vertical tabs, bell characters, line breaks and spaces are removed and the text
                // is upper-cased, so soft line breaks, table cell marks and letter case do not
                // stop a match. The search terms themselves keep any spaces they contain.
                string str = GetShapeText(shape).Replace("\u000B", "").Replace("\u0007", "").Replace("\r", "").Replace("\n", "").Replace(" ", "").ToUpper();
                // With Find "AB####CD" and shape text "x a b", the cleaned text "XAB" contains
                // "AB", so the shape matches.
                foreach (string f in finds)
                {
                    if (str.Contains(f.ToUpper()))
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 查找指定的shape
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="SlideNum"></param>
        /// <param name="def1"></param>
        /// <returns></returns>
        private List<MSPowerPoint.Shape> FindShapeByText(MSPowerPoint._Presentation objPres, int SlideNum, string def1)
        {
            string[] finds = Find.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
            List<MSPowerPoint.Shape> shapeList = new List<MSPowerPoint.Shape>();
            List<string> shapeStrList = new List<string>();
            // 特定版式 searches slide layouts instead of a slide, so SlideNum is not used on this
            // path.
            if (def1.Contains("特定版式"))
            {
                // Only the first two designs (slide masters) are searched. With 特定母版, a design is
                // used only if its space-stripped name appears in def1.
                for (int i = 1; i <= objPres.Designs.Count && i <= 2; i++)
                {
                    if (def1.Contains("特定母版") && !def1.ToUpper().Contains(objPres.Designs[i].Name.Replace(" ", "").ToUpper()))
                        continue;
                    foreach (MSPowerPoint.CustomLayout cl in objPres.Designs[i].SlideMaster.CustomLayouts)
                    {
                        // Layout names must appear in Define1 wrapped in '#' marks, for example
                        // "#标题幻灯片#", and the match ignores case.
                        if (!Define1.ToUpper().Contains(string.Format("#{0}#", cl.Name.ToUpper())))
                            continue;
                        foreach (MSPowerPoint.Shape shape in cl.Shapes)
                        {
                            // Each layout shape must pass both the type filter from def1 and the
                            // text filter from Find.
                            if (IsShapeByType(shape, def1) && IsShapeByText(shape, Find))
                                shapeList.Add(shape);
                        }
                    }
                }
            }else
            {
                MSPowerPoint.Slide slide = objPres.Slides[SlideNum];
                #region 特殊处理
                // 幻灯片底层图形 hands the whole search to GetBottomShapes, which applies its own filters
                // from Find and does not use def1's type filter.
                if (def1.Contains("幻灯片底层图形"))
                {
                    shapeList = GetBottomShapes(slide);
                }else{
                    // 主母版 adds matching shapes from the slide's master, and 母版版式 adds them from
                    // its layout. A def1 that names none of these sources, and is neither empty
                    // nor contains 幻灯片, gives an empty list.
                    if (def1.Contains("主母版"))
                        foreach (MSPowerPoint.Shape shape in slide.Master.Shapes)
                        {
                            if (IsShapeByType(shape, def1) && IsShapeByText(shape, Find))
                                shapeList.Add(shape);
                        }
                    if (def1.Contains("母版版式"))
                        foreach (MSPowerPoint.Shape shape in slide.CustomLayout.Shapes)
                        {
                            if (IsShapeByType(shape, def1) && IsShapeByText(shape, Find))
                                shapeList.Add(shape);
                        }
                    // Slide shapes are searched when def1 is empty or names 幻灯片. The master and
                    // layout blocks above can add shapes to the same list first.
                    if (string.IsNullOrEmpty(def1) || def1.Contains("幻灯片"))
                        foreach (MSPowerPoint.Shape shape in slide.Shapes)
                        {
                            if (!IsShapeByType(shape, def1) || !IsShapeByText(shape, Find))
                                continue;

                            shapeList.Add(shape);
                            // A group that matches is followed by each item it holds, so a group
                            // of three gives four entries in the list.
                            if (shape.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (MSPowerPoint.Shape subShape in shape.GroupItems)
                                {
                                    shapeList.Add(subShape);
                                }
                            }
                        }
                }
                #endregion
            }
            return shapeList;
        }

        private List<MSPowerPoint.Shape> GetBottomShapes(MSPowerPoint.Slide slide)
        {
            List<MSPowerPoint.Shape> shapes = new List<MSPowerPoint.Shape>();
            int shpCnt = slide.Shapes.Count;
            // When Find mentions 版式, the slide's own shapes are left out and only the layout and
            // master shapes are gathered.
            if (!Find.Contains("版式"))
            {
                // The slide's shapes come first, then the layout's, then the master's, so the list
                // runs from the slide down to the master.
                for (int i = 1; i <= shpCnt; i++)
                {
                    shapes.Add(slide.Shapes[i]);
                }
            }
            // Layout shapes are included only when the slide shows master graphics. Master shapes
            // are included only when the layout also shows them, which follows the way PowerPoint
            // inherits background graphics.
            if (slide.DisplayMasterShapes == Office.MsoTriState.msoTrue)
            {
                shpCnt = slide.CustomLayout.Shapes.Count;
                for (int i = 1; i <= shpCnt; i++)
                {
                    shapes.Add(slide.CustomLayout.Shapes[i]);
                }
                if (slide.CustomLayout.DisplayMasterShapes == Office.MsoTriState.msoTrue)
                {
                    shpCnt = slide.Master.Shapes.Count;
                    for (int i = 1; i <= shpCnt; i++)
                    {
                        shapes.Add(slide.Master.Shapes[i]);
                    }
                }
            }
            // The list is walked backwards so that RemoveAt does not shift the items that have not
            // been visited yet.
            for (int i = shapes.Count - 1; i >= 0; i--)
            {
                // When Find contains "mso", it is treated as a list of shape type names and only
                // shapes of those types are kept.
                if (Find.Contains("mso"))
                {
                    // With Find "msoPicture|msoAutoShape", only pictures and autoshapes stay in
                    // the list.
                    if (!Find.Contains(shapes[i].Type.ToString()))
                        shapes.RemoveAt(i);
                } else if (!(shapes[i].Type != Office.MsoShapeType.msoPlaceholder && shapes[i].Visible != Office.MsoTriState.msoFalse
                && !string.IsNullOrEmpty(Find)) || !IsShapeByText(shapes[i], Find))
                {
                    // Otherwise a shape stays only if it is not a placeholder, is not hidden, Find
                    // is non-empty and its text contains one of Find's "####" parts. An empty Find
                    // therefore removes every shape.
                    shapes.RemoveAt(i);
                }
            }

            return shapes;
        }

        /// <summary>
        /// 查找指定条件的shape的属性信息
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="SlideNum"></param>
        /// <returns></returns>
        private string FindShapeAttr(MSPowerPoint._Presentation objPres, int SlideNum)
        {
            // tempReturn gathers pipe-ended items from the branch that Define2 selects, and its
            // outer pipes are trimmed at the end.
            string tempReturn = "";
            string attr = Define2;
            // pos is Define3 under another name and is used by the animation order branch. The
            // type check branch reads Define3 directly.
            string pos = Define3;

            // Shapes are found once from Define1 and Find, and every branch below works on this
            // list.
            List<MSPowerPoint.Shape> shapeFoundList = FindShapeByText(objPres, SlideNum, Define1);
            #region 特殊属性
            // 内容 must equal Define2 exactly, while most later keys are substring tests, so the
            // order of the branches decides which key wins.
            if (attr.Equals("内容"))
            {
                // Each "####" alternative gets its own True or False, in the order given, telling
                // whether any found shape contains it.
                string[] findArr = Find.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string findStr in findArr)
                {
                    bool flag = false;
                    foreach (MSPowerPoint.Shape shape in shapeFoundList)
                    {
                        if (IsShapeByText(shape, findStr))
                        {
                            flag = true;
                            break;
                        }
                    }
                    // With Find "AB####CD" and found shapes that hold only AB, the result is
                    // "True|False".
                    tempReturn += flag+"|";
                }
            }else if (attr.Equals("读取文本"))
            {
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    // ReplaceStr strips layout whitespace from each shape's text before it is
                    // joined.
                    tempReturn += ReplaceStr(GetShapeText(shape)) + "|";
                }
            }else if (attr.Contains("是否包含指定类型"))
            {
                // Define3 lists expected types separated by '|'. Each one is checked as a
                // substring of the joined type names of the found shapes.
                string[] defs = Define3.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                string tempstrs = "";
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    tempstrs += ReadObjectType(shape)+"|";
                }
                foreach (string d in defs)
                {
                    // With Define3 "msoPicture|ppPlaceholderTitle" and found types
                    // "msoPicture|msoTextBox|", the result is "True|False".
                    tempReturn += tempstrs.Contains(d) + "|";
                }
            }else if (attr.Contains("占位符"))
            {
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    // 占位符 lists ReadObjectType for each found shape, so content placeholders show
                    // what they hold.
                    tempReturn += ReadObjectType(shape) + "|";
                }
            }else if (attr.Contains("裁剪形状"))
            {
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    // 裁剪形状 lists the AutoShapeType name of each found shape.
                    tempReturn += shape.AutoShapeType.ToString() + "|";
                }
            }
            #endregion
            #region 图形属性
            else if (attr.Equals("超链接"))
            {
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    MSPowerPoint.ActionSetting actionSetting = null;

                    // Define1 containing 悬浮 switches to the mouse-over action, as in the shape
                    // action lookup of GetKsAnswer.
                    if (this.Define1.Contains("悬浮"))
                        actionSetting = shape.ActionSettings[MSPowerPoint.PpMouseActivation.ppMouseOver];
                    else
                        actionSetting = shape.ActionSettings[MSPowerPoint.PpMouseActivation.ppMouseClick];

                    if (actionSetting.Action.Equals(MSPowerPoint.PpActionType.ppActionNone))
                    {
                        tempReturn += "无动作|";
                    }
                    else if (actionSetting.Action.Equals(MSPowerPoint.PpActionType.ppActionHyperlink))
                    {
                        MSPowerPoint.Hyperlink hyperlink = actionSetting.Hyperlink;
                        // The Address comes before the SubAddress, so a link with both adds two
                        // items for one shape.
                        if (!string.IsNullOrEmpty(hyperlink.Address)) tempReturn += hyperlink.Address + "|";
                        if (!string.IsNullOrEmpty(hyperlink.SubAddress)) tempReturn += hyperlink.SubAddress + "|";
                    }
                    else
                    {
                        tempReturn += actionSetting.Action.ToString() + "|";
                    }
                }
            }else if (attr.Contains("形状"))
            {
                // Because the chain stops at the first key it finds, any Define2 containing 形状
                // ends here. If it names none of the effect, outline or fill keys, nothing is
                // added.
                if (attr.Contains("形状效果") || attr.Contains("形状轮廓") || attr.Contains("形状填充"))
                {
                    foreach (MSPowerPoint.Shape shape in shapeFoundList)
                    {
                        tempReturn += FenlaFen.Utils.PptComUntils.FindShapeStyle(shape, Define2) + "|";
                    }
                }
            }else if((attr.Contains("文本填充") || attr.Contains("文本轮廓") || attr.Contains("文本效果")))
            {
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    // Each found shape's TextFrame2 goes to PptComUntils.FindWordArtStyle together
                    // with Find and Define2.
                    tempReturn += FenlaFen.Utils.PptComUntils.FindWordArtStyle(shape.TextFrame2, Find, Define2) + "|";
                }
            }else if ((attr.Contains("大小和位置") || attr.Contains("文本框对齐方式")))
            {
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    // Each size or position key adds a labelled value with one decimal, in the
                    // fixed order Left, Top, Width, Height.
                    if (attr.Contains("Left"))
                        tempReturn += string.Format("Left：{0}|", ScoringConst.PointsToCm_Mm_Inch(shape.Left,"厘米").ToString("0.0"));
                    if (attr.Contains("Top"))
                        tempReturn += string.Format("Top：{0}|", ScoringConst.PointsToCm_Mm_Inch(shape.Top, "厘米").ToString("0.0"));
                    if (attr.Contains("Width"))
                        tempReturn += string.Format("Width：{0}|", ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米").ToString("0.0"));
                    if (attr.Contains("Height"))
                        tempReturn += string.Format("Height：{0}|", ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米").ToString("0.0"));
                    //是否锁定纵横比
                    if (attr.Contains("锁定纵横比"))
                        tempReturn += string.Format("锁定纵横比：{0}|", shape.LockAspectRatio.ToString());
                    // 幻灯片等宽 is True when the shape's width is within 1 point of the slide width,
                    // for example 719.5 against 720.
                    if (attr.Contains("幻灯片等宽"))
                        tempReturn += string.Format("幻灯片等宽：{0}|", (Math.Abs(objPres.PageSetup.SlideWidth - shape.Width) < 1));
                    // Convert.ToInt32 rounds half to even, so a rotation of 44.5 gives "旋转：44°"
                    // and 45.5 gives 46.
                    if (attr.Contains("旋转"))
                        tempReturn += string.Format("旋转：{0}°|", Convert.ToInt32(shape.Rotation).ToString());
                    if (attr.Contains("图形位置"))
                    {
                        string Horizontal = "";
                        double W = objPres.PageSetup.SlideWidth - shape.Width;
                        // Centred means Left is within 0.2 points of half the free width W. A Left
                        // below 0.25 W is "左", up to 0.75 W "自定义" and beyond it "右". For example,
                        // with W = 400 a Left of 200.1 is centred, 50 is "左", 150 is "自定义" and 350 is "右".
                        if (Math.Abs(W * 0.5 - shape.Left) < 0.2)
                        {
                            Horizontal = "居中";
                        }else if (shape.Left < 0 || shape.Left < W * 0.25)
                        {
                            // A negative Left, where the shape hangs off the left edge, also
                            // counts as 左.
                            Horizontal = "左";//靠左
                        }else if (shape.Left <= W * 0.75)
                        {
                            Horizontal = "自定义";
                        }else
                        {
                            Horizontal = "右";
                        }
                        string Vertical = "";
                        double H = objPres.PageSetup.SlideHeight - shape.Height;
                        // The vertical position uses the same thresholds as the horizontal one,
                        // with the free height H = slide height - shape height.
                        if (Math.Abs(H * 0.5 - shape.Top) < 0.2)
                        {
                            Vertical += "居中";
                        }
                        else if (shape.Top < 0 || shape.Top < H * 0.25)
                        {
                            Vertical = "上";
                        }
                        else if (shape.Top <= H * 0.75)
                        {
                            Vertical = "自定义";
                        }
                        else
                        {
                            Vertical = "下";
                        }
                        string Result = "";
                        // Some combinations leave Result empty, for example a left or right
                        // position with vertical centre or custom. The output then reads "图形位置：|".
                        switch(Horizontal){
                            case "左":
                            case "右":
                                switch (Vertical)
                                {
                                    case "上":
                                    case "下":
                                        // Corner positions combine both words, for example 左上角 or
                                        // 右下角.
                                        Result = string.Format("{0}{1}角", Horizontal, Vertical);
                                        break;
                                    case "居中":
                                        break;
                                    case "自定义":
                                        break;
                                    default: break;
                                }
                                break;
                            case "居中":
                                switch (Vertical)
                                {
                                    case "上":
                                    case "下":
                                        Result = string.Format("靠{0}居中", Vertical);
                                        break;
                                    case "居中":
                                        Result = string.Format("中部居中");
                                        break;
                                    case "自定义":
                                        Result = string.Format("水平居中、垂直自定义");
                                        break;
                                    default: break;
                                }
                                break;
                            case "自定义":
                                switch (Vertical)
                                {
                                    case "上":
                                    case "下":
                                        Result = string.Format("水平自定义、垂直靠{0}",Vertical);
                                        break;
                                    case "居中":
                                        Result = string.Format("水平居中、垂直自定义");
                                        break;
                                    case "自定义":
                                        Result = string.Format("水平自定义、垂直自定义");
                                        break;
                                    default: break;
                                }
                                break;
                            default:
                                break;
                        }
                        tempReturn += string.Format("图形位置：{0}|", Result);
                    }
                    // The width–height gap is converted but not rounded, so it shows the full text
                    // of the double.
                    if (attr.Contains("宽高相差"))
                        tempReturn += string.Format("宽高相差：{0}|", ScoringConst.PointsToCm_Mm_Inch(Math.Abs(shape.Width - shape.Height), "厘米"));
                    // Only shapes with text report VerticalAnchor, as an MsoVerticalAnchor name
                    // such as msoAnchorMiddle.
                    if(attr.Contains("文本框对齐方式") && shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                        tempReturn += string.Format("文本框对齐方式：{0}|", shape.TextFrame.VerticalAnchor.ToString());
                }
            }else if (attr.Contains("判断位置"))
            {
                // The four lists hold each found shape's converted size and position in found
                // order, so the checks below compare the shapes as one group.
                List<double> widths = new List<double>();
                List<double> heights = new List<double>();
                List<double> lefts = new List<double>();
                List<double> tops = new List<double>();
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    widths.Add(ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米"));
                    heights.Add(ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米"));
                    lefts.Add(ScoringConst.PointsToCm_Mm_Inch(shape.Left, "厘米"));
                    tops.Add(ScoringConst.PointsToCm_Mm_Inch(shape.Top, "厘米"));
                }
                // Each 相同 key compares its list through isEquals with a tolerance of 0.1 in the
                // converted unit, which needs at least three shapes.
                if (attr.Contains("宽相同"))
                {
                    tempReturn += string.Format("宽相同：{0}|", isEquals(widths, 0.1));
                }
                if (attr.Contains("高相同"))
                {
                    tempReturn += string.Format("高相同：{0}|", isEquals(heights, 0.1));
                }
                if (attr.Contains("Left相同"))
                {
                    tempReturn += string.Format("Left相同：{0}|", isEquals(lefts, 0.1));
                }
                if (attr.Contains("Top相同"))
                {
                    tempReturn += string.Format("Top相同：{0}|", isEquals(tops, 0.1));
                }
            }else if (attr.Contains("判断距离"))
            {
                // Only 纵向分布 is handled, so a Define2 with 判断距离 alone adds nothing.
                List<MSPowerPoint.Shape> lst = new List<MSPowerPoint.Shape>();
                List<double> dis = new List<double>();
                if (attr.Contains("纵向分布"))
                {
                    // This is an insertion sort by Top. A shape goes before the first listed shape
                    // whose Top is strictly greater, so shapes with equal Top keep their found
                    // order.
                    for (int i = 0; i < shapeFoundList.Count; i++)
                    {
                        if (i == 0)
                        {
                            lst.Add(shapeFoundList[0]);
                        }else{
                            int j = 0;
                            for (; j < lst.Count; j++)
                            {
                                if (shapeFoundList[i].Top < lst[j].Top)
                                {
                                    lst.Insert(j, shapeFoundList[i]);
                                    break;
                                }
                            }
                            if (j == lst.Count)
                            {
                                lst.Add(shapeFoundList[i]);
                            }
                        }
                    }
                    for (int i = 1; i < lst.Count; i++)
                    {
                        // The gap is the next shape's top minus the bottom of the shape above it.
                        // With tops of 10 and 60 points and a height of 40 for the first shape,
                        // the gap is 10 points, which is then converted to centimetres.
                        // Overlapping shapes give a negative gap.
                        dis.Add(ScoringConst.PointsToCm_Mm_Inch(lst[i].Top - (lst[i - 1].Top + lst[i - 1].Height), "厘米"));
                    }
                    // This needs at least three gaps to report True, so at least four shapes,
                    // because isEquals rejects two or fewer values.
                    tempReturn += string.Format("纵向分布：{0}|", isEquals(dis, 0.1));
                }
            }else if (attr.Contains("动画顺序"))
            {
                // 动画顺序 is tested before the plain 动画 key, which it also contains, so the order of
                // these two branches matters.
                MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                List<int> shapeIndex = new List<int>();
                Dictionary<int, string> shapeOrder = new Dictionary<int, string>();
                // The animation order is taken from Define3 split on '、'. Each part is either a
                // type name containing "mso" or "ppPlaceholder", or stands for a shape matched by
                // Find.
                string[] posArr = pos.Split(new char[] {'、'});
                foreach(string p in posArr)
                {
                    foreach(MSPowerPoint.Shape shape in shapeFoundList)
                    {
                        bool flag = false;
                        // Prefixing "特定类型：" makes IsShapeByType apply its type filter to the part,
                        // so "msoPicture" selects the pictures among the found shapes.
                        if (p.Contains("mso") || p.Contains("ppPlaceholder"))
                        {
                            if (IsShapeByType(shape, "特定类型：" + p))
                            {
                                flag = true;
                            }
                        }else if (IsShapeByText(shape, Find))
                        {
                            flag = true;
                        }if (!flag)
                            continue;
                        // The main sequence is searched first. Only when a shape has no effect
                        // there are the interactive (trigger) sequences searched, in order, and
                        // the first hit is kept.
                        MSPowerPoint.Effect effect = slide.TimeLine.MainSequence.FindFirstAnimationFor(shape);
                        if(effect == null){
                            //查找交互序列
                            for (int i = 1; i <= slide.TimeLine.InteractiveSequences.Count;i++ )
                            {
                                effect = slide.TimeLine.InteractiveSequences[i].FindFirstAnimationFor(shape);
                                if (effect != null)
                                    break;
                            }
                        }
                        if (effect != null)
                        {
                            // An effect index is recorded only once. The first part of Define3
                            // that claims a shape's effect keeps it, and later parts naming the
                            // same shape are dropped from the order.
                            if (!shapeOrder.ContainsKey(effect.Index))
                            {
                                shapeIndex.Add(effect.Index);
                                shapeOrder.Add(effect.Index, p);
                            }
                        }
                    }
                }
                // Sorting by effect index turns the Define3 labels into the order in which their
                // animations play. For example, indices 3 and 1 produce the label for 1 first.
                shapeIndex.Sort();
                // With Define3 "msoPicture、ppPlaceholderTitle", where the picture's effect has
                // index 3 and the title's has index 1, str becomes
                // "ppPlaceholderTitle|msoPicture|".
                string str = "";
                foreach(int i in shapeIndex)
                {
                    str += shapeOrder[i]+"|";
                }
                tempReturn += str;
            }else if (attr.Contains("动画"))
            {
                // Each found shape adds its own block of items, or "未设置动画|" when no sequence
                // animates it.
                MSPowerPoint.Slide slide = objPres.Slides[this.SlideNum];
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    //增加对交互动画的查找
                    MSPowerPoint.Effect effect = slide.TimeLine.MainSequence.FindFirstAnimationFor(shape);
                    if (effect ==null)
                    {
                        for (int i = 1; i <= slide.TimeLine.InteractiveSequences.Count;i++ )
                        {
                            effect = slide.TimeLine.InteractiveSequences[i].FindFirstAnimationFor(shape);
                            if (effect != null)
                                break;
                        }
                    }
                    if (effect != null)
                    {
                        string tempstr = "";
                        // Index is the effect's 1-based position within the sequence where it was
                        // found.
                        if (attr.Contains("Index"))
                            tempstr += string.Format("Index：{0}|", effect.Index);
                        if (attr.Contains("触发器"))
                        {
                            if (effect.Timing.TriggerType == MSPowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
                            {
                                // For a trigger started by clicking a shape, the description names
                                // the trigger shape's type and its text with all whitespace
                                // removed.
                                MSPowerPoint.Shape triggerShape = effect.Timing.TriggerShape;
                                tempstr += string.Format("单击 {0} 对象‘{1}’启动效果|", ReadAutoShapeType(triggerShape).Trim(), ReplaceStr(GetShapeText(triggerShape)));
                            }
                            else
                                tempstr += effect.Timing.TriggerType.ToString() + "|";
                        }
                        // EffectType is formatted as its MsoAnimEffect name, such as
                        // msoAnimEffectFly.
                        if (attr.Contains("效果"))
                            tempstr += string.Format("动画效果：{0}|", effect.EffectType);
                        // The asterisks in these keys keep them from matching the plain "效果" test
                        // above, so the option text is added only when the key is spelled with
                        // asterisks.
                        if (attr.Contains("效*果选项"))
                        {
                            // The plain option reads EntryEffect from the shape's
                            // AnimationSettings, while 效*果选项参数 hands the effect and the whole
                            // Define2 to PptComUntils.GetEffectOption.
                            if (!attr.Contains("效*果选项参数"))
                                tempstr += string.Format("效果选项：{0}|", shape.AnimationSettings.EntryEffect);
                            else
                                tempstr += FenlaFen.Utils.PptComUntils.GetEffectOption(effect, attr);
                        }
                        if (attr.Contains("触发类型"))
                            tempstr += string.Format("触发类型：{0}|", effect.Timing.TriggerType);
                        if (attr.Contains("重复次数"))
                            tempstr += string.Format("重复次数：{0}|", effect.Timing.RepeatCount.ToString());
                        // The duration and the delay are appended as bare numbers without labels.
                        if (attr.Contains("持续时间"))
                            tempstr += effect.Timing.Duration + "|";
                        if (attr.Contains("延迟"))
                            tempstr += effect.Timing.TriggerDelayTime + "|";
                        //其它动作路径
                        if (attr.Contains("其它动作路径"))
                        {
                            // Every behaviour is listed by its MsoAnimType name, with any property
                            // keyframes inline, then a pipe.
                            foreach(MSPowerPoint.AnimationBehavior behavior in effect.Behaviors)
                            {
                                tempstr += behavior.Type;
                                if (behavior.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty)
                                {
                                    foreach (MSPowerPoint.AnimationPoint ap in behavior.PropertyEffect.Points)
                                    {
                                        // Each property keyframe is appended as #Value、Time#,
                                        // inside the entry of its behaviour.
                                        tempstr = tempstr + string.Format("#Value：{0}、Time：{1}#", ap.Value.ToString(), ap.Time.ToString());
                                    }
                                }
                                tempstr += "|";
                            }
                        } else if (attr.Contains("路径"))
                        {
                            // Only the first behaviour's motion path is read. Behaviors is a
                            // 1-based COM collection, so the Count check guards index 1.
                            if (effect.Behaviors.Count > 0)
                            {
                                // MotionEffect.Path is the motion path's text, appended as it is
                                // read.
                                tempstr += effect.Behaviors[1].MotionEffect.Path.ToString() + "|";
                            }
                        }
                        // BuildByLevelEffect is the effect's build-by-level setting, reported by
                        // its enum name.
                        if (attr.Contains("效*果*选*项组合行为"))
                            tempstr += string.Format("行为：{0}|", effect.EffectInformation.BuildByLevelEffect);
                        tempReturn += tempstr;
                    }else
                    {
                        tempReturn += "未设置动画|";
                    }
                }
            }else if (attr.Contains("字体设置"))
            {
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    // Only found shapes whose frame has text add font items, and the values come
                    // from the whole text range.
                    if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        MSPowerPoint.Font font = shape.TextFrame.TextRange.Font;
                        if (attr.Contains("NameFarEast"))
                            tempReturn += string.Format("字体：{0}|", font.NameFarEast);
                        // The East Asian and the Western font share the same "字体：" label, so only
                        // the fixed key order tells them apart in the output.
                        if (attr.Contains("西文字体"))
                            tempReturn += string.Format("字体：{0}|", font.NameAscii);
                        if (attr.Contains("字号"))
                            tempReturn += string.Format("字号：{0}|", font.Size.ToString());
                        if (attr.Contains("加粗"))
                            tempReturn += string.Format("加粗：{0}|", font.Bold == Office.MsoTriState.msoTrue ? "true" : "false");
                        // Alignment is the PpParagraphAlignment name for the whole text range.
                        if(attr.Contains("对齐"))
                            tempReturn += string.Format("对齐：{0}|", shape.TextFrame.TextRange.ParagraphFormat.Alignment.ToString());
                    }
                }
            }
            #endregion

            // The bullet block runs in addition to whichever branch matched above, so its output
            // is appended to theirs.
            if (attr.Contains("项目符号和编号"))
            {
                #region 项目符号
                foreach (MSPowerPoint.Shape shape in shapeFoundList)
                {
                    // tr holds at most one paragraph per level, so it has between zero and
                    // levelCnt entries.
                    List<MSPowerPoint.TextRange> tr = new List<MSPowerPoint.TextRange>();
                    // Level3 reads indent levels 1 to 3 and Level2 reads levels 1 and 2; anything
                    // else reads level 1 only. For each level only the first non-empty paragraph
                    // at that level is taken.
                    int levelCnt = attr.Contains("Level3") ? 3 : attr.Contains("Level2") ? 2 : 1;
                    for (int i = 1; i <= levelCnt; i++)
                    {
                        foreach (MSPowerPoint.TextRange rg in shape.TextFrame.TextRange.Paragraphs(-1, -1))
                        {
                            // Paragraphs that are empty apart from the carriage return are
                            // skipped, so a blank line cannot stand for a level.
                            if (rg.IndentLevel == i && !string.IsNullOrEmpty(rg.Text.Replace("\r", "")))
                            {
                                tr.Add(rg);
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < tr.Count; i++)
                    {
                        // Each level's item starts with a "LevelN：" label taken from the
                        // paragraph's own IndentLevel.
                        tempReturn += string.Format("Level{0}：", tr[i].IndentLevel);
                        MSPowerPoint.BulletFormat blt = tr[i].ParagraphFormat.Bullet;
                        if (attr.Contains("编号类型"))
                        {
                            string temp = "";
                            // The bullet type is turned into a short word. Other types, such as
                            // ppBulletMixed, keep their enum name.
                            switch (blt.Type)
                            {
                                case MSPowerPoint.PpBulletType.ppBulletNone:
                                    temp = "无";
                                    break;
                                case MSPowerPoint.PpBulletType.ppBulletPicture:
                                    temp = "图片";
                                    break;
                                case MSPowerPoint.PpBulletType.ppBulletUnnumbered:
                                    temp = "项目符号";
                                    break;
                                case MSPowerPoint.PpBulletType.ppBulletNumbered:
                                    temp = "编号";
                                    break;
                                default:
                                    temp = blt.Type.ToString();
                                    break;
                            }
                            tempReturn += string.Format("{0}|", temp);
                        }
                        if (attr.Contains("编号编码"))
                        {
                            string temp = "";
                            switch (blt.Type)
                            {
                                case MSPowerPoint.PpBulletType.ppBulletNone:
                                    temp = "无";
                                    break;
                                case MSPowerPoint.PpBulletType.ppBulletPicture:
                                    temp = "图片";
                                    break;
                                case MSPowerPoint.PpBulletType.ppBulletUnnumbered:
                                    // Character is a numeric character code, so this item shows a
                                    // number rather than the symbol.
                                    temp = "项目符号：" + blt.Character;
                                    break;
                                case MSPowerPoint.PpBulletType.ppBulletNumbered:
                                    // Numbered bullets show their PpNumberedBulletStyle name
                                    // instead, for example ppBulletArabicPeriod.
                                    temp = "编号：" + blt.Style;
                                    break;
                                default:
                                    temp = blt.Type.ToString();
                                    break;
                            }
                            tempReturn += string.Format("{0}|", temp);
                        }
                        if (attr.Contains("编号大小"))
                        {
                            // RelativeSize is the bullet's size relative to the text, so 0.75
                            // gives "大小：75%".
                            tempReturn += (blt.Type == MSPowerPoint.PpBulletType.ppBulletNone) ? "无|"
                                : string.Format("大小：{0}%|", (blt.RelativeSize * 100).ToString());
                        }
                        if (attr.Contains("编号颜色"))
                        {
                            // The bullet colour is the packed RGB integer of the bullet's font.
                            tempReturn += (blt.Type == MSPowerPoint.PpBulletType.ppBulletNone) ? "无|"
                                : string.Format("编号颜色：{0}|", blt.Font.Color.RGB);
                        }
                    }
                }
                #endregion
            }
            //调试代码
            if (attr.Contains("##########"))
            {
                // The diagnostic text lists the type of every shape on the slide and of every
                // found shape, after the normal result.
                string str = "";
                // The slide listing is skipped when SlideNum is 0 or less, and only the found
                // shapes are listed then.
                if(SlideNum>0)
                {
                    foreach(MSPowerPoint.Shape shape in objPres.Slides[SlideNum].Shapes)
                    {
                        str += ReadObjectType(shape) + "|";
                    }
                    tempReturn += string.Format("\n 幻灯片{0}，Shape：{1}", SlideNum.ToString(), str.Trim('|'));
                }
                
                str = "";
                foreach(MSPowerPoint.Shape shape in shapeFoundList)
                {
                    str += ReadObjectType(shape) + "|";
                }
                tempReturn += string.Format("\n特定类型的Shape：{0}\n\n", str.Trim('|'));
            }
            // Only the pipes at the ends are trimmed, so the items inside keep their separators.
            return tempReturn.Trim('|');
        }

        /// <summary>
        /// This returns true only when there are three or more values and every absolute value is
        /// within numerError of the first one. With zero, one or two values it always returns
        /// false.
        /// </summary>
        private bool isEquals(List<double> vals, double numerError)
        {
            bool flag = false;
            if (vals.Count > 2)
            {
                flag = true;
                for (int j = 1; j < vals.Count; j++)
                {
                    // Absolute values are compared, so -2.0 and 2.0 count as equal. For example,
                    // with tolerance 0.1, the values 3.00, 3.05 and 2.95 pass, but 3.00, 3.05 and
                    // 3.20 fail.
                    if (Math.Abs(Math.Abs(vals[0]) - Math.Abs(vals[j])) > numerError)
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// This removes line breaks, vertical tabs, bell characters, tabs and both normal and
        /// full-width spaces, so text compares without any layout whitespace.
        /// </summary>
        private string ReplaceStr(string str)
        {
            string[] replaceStrs = new string[] { "\r", "\n", "\u000B", "\u0007", "\t", " ", "\u3000" };
            foreach (string s in replaceStrs)
            {
                str = str.Replace(s, "");
            }
            return str;
        }

        /// <summary>
        /// 查找指定条件的幻灯片的属性信息
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="SlideNum"></param>
        /// <returns></returns>
        private string FindSlideAttr(MSPowerPoint._Presentation objPres, int SlideNum)
        {
            // Define2 selects the slide property. Exact keys are checked first; the background
            // checks can then be followed by the hidden-graphics check.
            MSPowerPoint.Slide slide = objPres.Slides[SlideNum];
            // tempReturn is trimmed of its outer pipes before it is returned, because several
            // branches build pipe-ended items.
            string tempReturn = "";
            string def = Define2;
            //设计主题
            if (def.Equals("设计主题"))
                tempReturn = slide.Design.Name;
            else if (def.Equals("使用版式"))
                tempReturn += slide.Layout.ToString();
            else if (def.Equals("版式名称"))
                tempReturn += slide.CustomLayout.Name.ToString();
            else if (def.Contains("切换方式"))
            {
                // 切换方式 reports the slide's entry effect name, unless 是否相同 asks for a comparison
                // over all slides or over the slides listed in SlideNums.
                if (def.Contains("是否相同"))
                {
                    if (def.Contains("所有") || def.Contains("全部"))
                    {
                        // flag starts as true only when there are two or more slides, so a
                        // one-slide show reports "不同".
                        bool flag = objPres.Slides.Count > 1;
                        // The first slide's entry effect is the reference that every other slide
                        // is compared with.
                        MSPowerPoint.PpEntryEffect pe = objPres.Slides[1].SlideShowTransition.EntryEffect;
                        // When the first slide has no transition, the other slides are not
                        // compared.
                        if(pe==MSPowerPoint.PpEntryEffect.ppEffectNone)
                        {
                            tempReturn = "幻灯片1，未设置切换方式";
                        }else{
                            for (int i = 2; i <= objPres.Slides.Count; i++)
                            {
                                if (pe != objPres.Slides[i].SlideShowTransition.EntryEffect)
                                {
                                    flag = false;
                                    break;
                                }
                            }
                            // For three slides with the same effect, the text is "所有幻灯片切换方式:相同".
                            tempReturn = string.Format("所有幻灯片切换方式:{0}", flag ? "相同" : "不同");
                        }
                        
                    }else if (def.Contains("部分"))
                    {
                        // SlideNums is a comma-separated list of 1-based slide numbers. The result
                        // is "相同" when all the listed slides share one entry effect.
                        string[] slideArr = SlideNums.Split(',');
                        // A HashSet keeps one entry per distinct effect, so a size above 1 means
                        // the listed slides differ.
                        System.Collections.Generic.HashSet<MSPowerPoint.PpEntryEffect> pes = new System.Collections.Generic.HashSet<MSPowerPoint.PpEntryEffect>();
                        foreach (string sld in slideArr)
                        {
                            pes.Add(objPres.Slides[Convert.ToInt32(sld)].SlideShowTransition.EntryEffect);
                        }
                        string res = "相同";
                        if (pes.Count>1)
                        {
                            res = "不同";
                        }
                        // For SlideNums "2,3,5" with one shared effect, the text is
                        // "幻灯片2,3,5切换方式:相同".
                        tempReturn = string.Format("幻灯片{0}切换方式:{1}", SlideNums, res);
                    }
                }
                else
                {
                    // Without 是否相同, the slide's own entry effect name is reported, for example
                    // ppEffectFade.
                    tempReturn = slide.SlideShowTransition.EntryEffect.ToString();
                }
            }
            else if (def.Contains("背景设置"))
            {
                MSPowerPoint.ShapeRange shpRange = null;
                // The background is taken from the first level that does not follow its parent:
                // the slide, then its layout, then the master.
                if (slide.FollowMasterBackground != Office.MsoTriState.msoTrue)
                {
                    shpRange = slide.Background;
                }else if (slide.CustomLayout.FollowMasterBackground != Office.MsoTriState.msoTrue)
                {
                    shpRange = slide.CustomLayout.Background;
                }else
                {
                    shpRange = slide.Master.Background;
                }
                // prop gets one description for the fill type. A fill type not listed below, such
                // as a background fill, leaves it empty.
                string prop = "";
                // A mixed fill type is reported as having no background fill.
                if (shpRange.Fill.Type == Office.MsoFillType.msoFillMixed) {
                    prop = "背景填充 - 无";
                }else if(shpRange.Fill.Type == Office.MsoFillType.msoFillGradient)
                {
                    prop = "背景填充 - 渐变|";
                    // A gradient reports both its fore and back colours as packed RGB integers.
                    prop += string.Format("背景填充-预设颜色(ForeColor:{0}|BackColor:{1})|", shpRange.Fill.ForeColor.RGB.ToString(), shpRange.Fill.BackColor.RGB.ToString());
                    if (def.Contains("渐变填充类型"))
                    {
                        prop += string.Format("类型:{0}|", shpRange.Fill.GradientStyle.ToString() + "|");
                    }
                }else if (shpRange.Fill.Type == Office.MsoFillType.msoFillSolid)
                {
                    prop = string.Format("背景填充 - 纯色:{0}|", shpRange.Fill.ForeColor.RGB.ToString());
                    // Transparency is added only when Define2 asks for 透明度.
                    if (def.Contains("透明度"))
                    {
                        prop += string.Format("透明度:{0}|", shpRange.Fill.Transparency.ToString());
                    }
                }else if (shpRange.Fill.Type == Office.MsoFillType.msoFillTextured)
                {
                    prop = "背景填充 - 纹理填充";
                }else if (shpRange.Fill.Type == Office.MsoFillType.msoFillPatterned)
                {
                    // A pattern fill reports its MsoPatternType name, and its colours only when
                    // Define2 asks for them.
                    prop = string.Format("图案填充：{0}|", shpRange.Fill.Pattern.ToString());
                    if (def.Contains("前景色"))
                        prop += string.Format("前景色：{0}|", shpRange.Fill.ForeColor.RGB.ToString());
                    if (def.Contains("背景色"))
                        prop += string.Format("背景色：{0}|", shpRange.Fill.BackColor.RGB.ToString());
                }else if(shpRange.Fill.Type == Office.MsoFillType.msoFillPicture)
                {
                    prop = "背景填充 - 图片";
                }
                // The fill description is appended, so a 是否隐藏背景图形 item that follows lands after
                // it.
                tempReturn += prop;
            }

            if (def.Contains("是否隐藏背景图形"))
            {
                bool flag = false;
                // Background graphics count as hidden when either the slide or its layout turns
                // off master shapes.
                if (slide.DisplayMasterShapes == Office.MsoTriState.msoFalse || slide.CustomLayout.DisplayMasterShapes == Office.MsoTriState.msoFalse)
                {
                    flag = true;
                }

                // The flag is formatted as the bool text "True" or "False".
                tempReturn += string.Format("是否隐藏背景图形：{0}|", flag.ToString());
            }
            return tempReturn.Trim('|');
        }
    }
}
