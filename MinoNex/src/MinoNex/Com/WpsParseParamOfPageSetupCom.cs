/*
 * Reads page-layout values from one section of a WPS document, or formatting from text found in
 * that section's header. GetKsAnswer checks the input type, maps OpvbKey.PropKey to
 * KSWpsPageSetupEnum and checks that SectionsNum is within range. The three header properties are
 * handled by searching the header selected through GetHeaderInfo for Find and then reading the
 * match through GetPageSetupAttribute. All other properties come straight from the section's
 * PageSetup or Borders, or from the document background. Lengths are converted from points with
 * ScoringConst.PToMm, and any COM exception is reported as "无效属性信息".
 */
extern alias Wps;
using MinoNex.ParseParam;
using MinoNex.Utils;
using System;
using System.Linq;
using WordApi = Wps;
namespace MinoNex.Com
{
    /// <summary>
    /// 查询WPS文档的页面属性
    /// </summary>
    class WpsParseParamOfPageSetupCom : IFindParseParam
    {
        /// <summary>
        /// 具体确定是哪一个实例
        /// </summary>
        public int WpsHeaderFooterIndex { get; set; }
        /// <summary>
        /// Section的序号
        /// </summary>
        public int SectionsNum { get; set; }

        /// <summary>
        /// Text to look for in the header; it is trimmed before the search and is only used for the
        /// header properties.
        /// </summary>
        public string Find { get; set; }
        public WpsParseParamOfPageSetupCom()
        {
            this.SectionsNum = 1;
            // Defaults select the first section and the primary header.
            this.WpsHeaderFooterIndex = 1;
        }
        /// <summary>
        /// 页面属性振查询
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            WordApi.Word._Document doc = obj as WordApi.Word._Document;

            if (doc == null)
            {
                ksAnswer.ErrInfo = "[WpsParseParamOfPageSetupCom]不是要求的WPS._Document类型";
                return ksAnswer;
            }

            KSWpsPageSetupEnum caseType = KSWpsPageSetupEnum.NotSupport;
            try
            {
                // Any key that does not name an enum member, ignoring case, becomes NotSupport.
                caseType = (KSWpsPageSetupEnum)Enum.Parse(typeof(KSWpsPageSetupEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                caseType = KSWpsPageSetupEnum.NotSupport;
            }
            if (caseType == KSWpsPageSetupEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！"; return ksAnswer;
            }
            try
            {
                // Sections are 1-based, so SectionsNum must not exceed the section count.
                if (doc.Sections.Count < this.SectionsNum)
                {
                    ksAnswer.ErrInfo = "Section数量小于参数指定"; return ksAnswer;
                }
                // These three properties describe header text rather than the page, so they take
                // the search path.
                if (caseType == KSWpsPageSetupEnum.HeaderTextPoints || caseType == KSWpsPageSetupEnum.HeaderTextFontName
                     || caseType == KSWpsPageSetupEnum.HeaderTextAlignment)
                {
                    object missing = System.Reflection.Missing.Value;
                    // WpsHeaderFooterIndex is first turned into a header kind by GetHeaderInfo;
                    // values other than 1, 2 or 3 fall back to the primary header.
                    WordApi.Word.Range rHeader = doc.Sections[this.SectionsNum].Headers[GetHeaderInfo(this.WpsHeaderFooterIndex)].Range;
                    WordApi.Word.Find finder = rHeader.Find;

                    // Trimming means surrounding spaces in the parameter do not affect the match.
                    object fndWord = this.Find.Trim();

                    // Only FindText is supplied; the other fourteen arguments are Missing, so the
                    // find runs with its current options. On success, Word redefines rHeader to
                    // cover only the matched text.
                    if (finder.Execute(
                        ref fndWord, ref missing, ref missing,
                        ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing))
                    {

                        // Because rHeader now covers only the match, the font and alignment that
                        // are read belong to the found text, not to the whole header.
                        ksAnswer.KsAnswerTxt = GetPageSetupAttribute(caseType, rHeader);
                    }
                }
                else
                {
                    switch (caseType)
                    {
                        //Page width
                        case KSWpsPageSetupEnum.PageWidth:
                            // Page sizes and margins are reported in points and converted to
                            // millimetres by ScoringConst.PToMm.
                            ksAnswer.KsAnswerTxt = ScoringConst.PToMm(doc.Sections[this.SectionsNum].PageSetup.PageWidth).ToString(); break;
                        //Page height
                        case KSWpsPageSetupEnum.PageHeight: ksAnswer.KsAnswerTxt = ScoringConst.PToMm(doc.Sections[this.SectionsNum].PageSetup.PageHeight).ToString();
                            break;
                        //Top edge distance
                        case KSWpsPageSetupEnum.Page_TopMargin:
                            ksAnswer.KsAnswerTxt = ScoringConst.PToMm(doc.Sections[this.SectionsNum].PageSetup.TopMargin).ToString(); break;
                        //Lower edge distance
                        case KSWpsPageSetupEnum.Page_BottomMargin:
                            ksAnswer.KsAnswerTxt = ScoringConst.PToMm(doc.Sections[this.SectionsNum].PageSetup.BottomMargin).ToString();
                            break;
                        //Left distance
                        case KSWpsPageSetupEnum.Page_LeftMargin:
                            ksAnswer.KsAnswerTxt = ScoringConst.PToMm(doc.Sections[this.SectionsNum].PageSetup.LeftMargin).ToString();
                            break;
                        //Right distance
                        case KSWpsPageSetupEnum.Page_RightMargin:
                            ksAnswer.KsAnswerTxt = ScoringConst.PToMm(doc.Sections[this.SectionsNum].PageSetup.RightMargin).ToString();
                            break;
                        //Page color
                        case KSWpsPageSetupEnum.BackgroundForeColor:
                            // The background is read at document level, so SectionsNum does not
                            // affect this value.
                            ksAnswer.KsAnswerTxt = doc.Background.Fill.ForeColor.RGB.ToString();
                            break;
                        //The width of the page edge line
                        case KSWpsPageSetupEnum.Page_BorderOutsideLineStyle:
                            // Border values are enum names or raw numbers as ToString gives them,
                            // with no unit conversion.
                            ksAnswer.KsAnswerTxt = doc.Sections[this.SectionsNum].Borders.OutsideLineStyle.ToString();
                            break;
                        //The thickness of the edge of the page
                        case KSWpsPageSetupEnum.Page_BorderOutsideLineWidth:
                            ksAnswer.KsAnswerTxt = doc.Sections[this.SectionsNum].Borders.OutsideLineWidth.ToString();
                            break;
                        //The page edge line color
                        case KSWpsPageSetupEnum.Page_BorderOutsideColor:
                            ksAnswer.KsAnswerTxt = doc.Sections[this.SectionsNum].Borders.OutsideColor.ToString();
                            break;
                        // Enum members with no case here leave KsAnswerTxt unset and give no
                        // error.
                        default: break;
                    }
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }
        /// <summary>
        /// 页面设置属性具体值获取
        /// </summary>
        /// <param name="wpsEnu">枚举定义</param>
        /// <param name="fndRange">页眉页脚的区域</param>
        /// <returns>具体属性值</returns>
        private string GetPageSetupAttribute(KSWpsPageSetupEnum wpsEnu, WordApi.Word.Range fndRange)
        {
            // Reads one formatting value from the range that the header search matched; an
            // unlisted enum member returns an empty string.
            string fndValue = string.Empty;
            switch (wpsEnu)
            {
                //字体字号 1
                case KSWpsPageSetupEnum.HeaderTextPoints:
                    // 9999999 is the value the object model returns when the range mixes sizes,
                    // and it is shown as "混合型" instead.
                    fndValue = fndRange.Font.Size == 9999999.0f ? "混合型" : fndRange.Font.Size.ToString();
                    // The size string is then passed by reference to ScoringConst.Wps_FontNumb,
                    // which may rewrite it.
                    ScoringConst.Wps_FontNumb(ref fndValue);
                    break;
                //字体 2
                case KSWpsPageSetupEnum.HeaderTextFontName:
                    // NameFarEast gives the East Asian font name of the matched text.
                    fndValue = fndRange.Font.NameFarEast.ToString();
                    break;
                //段落对齐方式 3
                case KSWpsPageSetupEnum.HeaderTextAlignment:
                    // Alignment is read over the paragraphs of the matched range and returned as
                    // the enum name.
                    fndValue = fndRange.Paragraphs.Alignment.ToString();
                    break;
            }
            return fndValue;
        }
        /// <summary>
        /// Switch语句的目的用来获取实际的哪个方位的页眉或页脚
        /// </summary>
        /// <param name="caseHeadIndex">参数中定义的页眉的实例序号：1,2,3</param>
        /// <returns>枚举WdHeaderFooterIndex的定义关键字</returns>
        private WordApi.Word.WdHeaderFooterIndex GetHeaderInfo(int caseHeadIndex)
        {
            // Maps the parameter's numbering onto the header kinds: 1 is primary, 2 is first page,
            // 3 is even pages; any other number gives primary.
            switch (caseHeadIndex)
            {
                case 1: return Wps.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary;
                case 2: return Wps.Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage;
                case 3: return Wps.Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages;
                default: return Wps.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary;
            }
        }
    }
}
