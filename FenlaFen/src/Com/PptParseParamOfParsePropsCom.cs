/*
 * Answers property queries against a PowerPoint presentation reached through COM interop,
 * returning a KsAnswerOfString that holds either answer text or an error message. GetKsAnswer
 * parses the inherited OpvbKey.PropKey into a PptParsePropsEnum and routes to one handler. The
 * inherited Find value chooses where the target lives: under a design's slide master or a custom
 * layout (named by Define5 and Define6), or on the slide numbered SlideNum. Handlers then locate a
 * shape, placeholder, effect, slide, design, layout or the presentation itself, and either read
 * properties through ComReflectionUtils (names in Define8, parameters in Define7), count matches,
 * or report centering. Exceptions raised along this path surface only as one generic error from
 * GetKsAnswer.
 */
using FenlaFen.ParseParam;
using FenlaFen.Utils;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
namespace FenlaFen.Com {
    /// <summary>
    /// Holds no state of its own. Every query input is read from members inherited from
    /// AbstractPptParseParamOfParseProps, so those must be set before GetKsAnswer is called.
    /// </summary>
    internal class PptParseParamOfParsePropsCom : AbstractPptParseParamOfParseProps {
        /// <summary>
        /// Find values: GetKsAnswer sends both "0" and "1" to the design and layout lookups, and
        /// any other value, such as "2", to the slide numbered SlideNum.
        /// </summary>
        private const string FINDTYPE_MASTER = "0";
        private const string FINDTYPE_MASTERLAYOUT = "1";
        private const string FINDTYPE_SLIDE = "2";
        public PptParseParamOfParsePropsCom ()
        {
        }
        /// <summary>
        /// Entry point. obj must be a _Presentation; anything else returns at once with only an
        /// error text. Otherwise the result is whatever the handler chosen by PropKey returns.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer (object obj, string scoringResourcePath)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            _Presentation objPres = obj as _Presentation;//Microsoft.Office.Interop.PowerPoint._Presentation
            if (objPres == null) {
                result.ErrInfo = "[PptParseParamOfParsePropsCom]不是要求的MSPowerPoint._Presentation类型！";
                return result;
            }
            PptParsePropsEnum propEm = PptParsePropsEnum.NotSupport;
            // Parsing ignores case. An empty, null or unknown key makes Enum.Parse throw, and that
            // is mapped to NotSupport, so a bad key yields the unsupported-type message rather
            // than an exception.
            try {
                propEm = (PptParsePropsEnum)Enum.Parse(typeof(PptParsePropsEnum), OpvbKey.PropKey, true);
            } catch (Exception) {
                propEm = PptParsePropsEnum.NotSupport;
            }
            // Any exception from a handler is caught below and reported only as the fixed "无效属性信息"
            // text, so its own message is not kept. Causes include an unparsable type name, a null
            // design name or a failing COM call.
            try {
                switch (propEm) {
                    case PptParsePropsEnum.NotSupport:
                    result.ErrInfo = "不支持的属性类型！";
                    return result;
                    case PptParsePropsEnum.PptShapePropValsByTextOrType: //PPT形状元素的属性
                    // With Find "0" or "1", the search runs in the design whose name contains
                    // Define5 and, when Define6 is set, in its layout of that name. Otherwise it
                    // runs on slide SlideNum.
                    if ("0".Equals(this.Find) || "1".Equals(this.Find)) {
                        return this.GetSlideMasterCustomLayoutShapePropValsByTextOrType (objPres, this.Define5, this.Define6);
                    }
                    else {
                        return this.GetSlideShapePropValsByTextOrType (objPres);
                    }
                    case PptParsePropsEnum.PptFindNumsByType: //通过查找类型PPT形状元素的数量
                    if ("0".Equals(this.Find) || "1".Equals(this.Find)) {
                        return this.FindNumsByTypeOfMaster(objPres, this.Define5, this.Define6);
                    }
                    else {
                        return this.FindNumsByTypeOfSld(objPres);
                    }
                    case PptParsePropsEnum.PptShapePropValsByPlaceholderFormatType://通过占位符格式类型PPT形状元素的属性
                    if ("0".Equals(this.Find) || "1".Equals(this.Find)) {
                        return GetSlideMasterCustomLayoutShapePropValsByPlaceholderFormatType (objPres, this.Define5, this.Define6);
                    }
                    else {
                        return this.GetSlideShapePropValsByPlaceholderFormatType (objPres);
                    }
                    // The effect handler resolves master, layout or slide itself from Find, so no
                    // branch is needed here.
                    case PptParsePropsEnum.EffectPropValuesOfPpt: //常用动画属性，Alt+F10(Effect)
                    return this.GetEffectPropValsOfPpt (objPres);
                    case PptParsePropsEnum.PresentationPropValuesOfPpt://演示文稿(ppt)属性值
                    if ("0".Equals(this.Find) || "1".Equals(this.Find)) {
                        // Define8 carries property names and Define7 their parameters; both
                        // callees take them in the order (strPropNames, strParams).
                        return this.GetPresentationPropValsOfPptSlideMasterCustomLayout (objPres, this.Define5, this.Define6, this.Define8, this.Define7);
                    }
                    else {
                        return this.GetPresentationPropValsOfPpt (objPres, this.Define8, this.Define7);
                    }
                    case PptParsePropsEnum.PptSlidePropValuesOfPpt: //ppt指定幻灯片(Application.ActivePresentation.Slides[1]属性值)
                    return this.GetPptSlidePropValsOfPpt (objPres);
                    case PptParsePropsEnum.ObjectAlignmentInSlide://对象在幻灯片的的对齐方式
                    if ("0".Equals(this.Find) || "1".Equals(this.Find)) {
                        return this.GetAlignInfoInSlideMaster(objPres, this.Define5, this.Define6);
                    }
                    else {
                        return this.GetAlignInfoInSlide (objPres);
                    }
                    case PptParsePropsEnum.PptPropValsByFindParam://通过Shape查找参数获取目标Shape的属性值
                    if ("0".Equals(this.Find) || "1".Equals(this.Find)) {
                        return GetMstPropValsOfPptByFindParam (objPres, this.Define5, this.Define6);
                    }
                    else {
                        return GetPptSlidePropValsOfPptByFindParam(objPres);
                    }
                    // Any enum value without a case returns an empty result with no answer and no
                    // error text.
                    default:
                    return result;
                }
            } catch {
                result.ErrInfo = "无效属性信息";
            }
            return result;
        }
        /// <summary>
        /// Resolves a shape container from the first design whose space-stripped name contains
        /// findDesignName. The container is the design's slide master when findLayoutName is blank,
        /// otherwise the custom layout with that name. The shape is then picked by text or type
        /// from Define1–Define3 and Count, and its Define8/Define7 properties are read.
        /// </summary>
        private KsAnswerOfString GetSlideMasterCustomLayoutShapePropValsByTextOrType (_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            int desginCount = objPres.Designs.Count;
            for (int i = 1; i <= desginCount; ++i) {
                // Designs is a 1-based COM collection. Spaces are removed from the design name but
                // not from the search term, so "My Design" matches "MyDesign" or "Design", while a
                // term containing a space never matches.
                string findName = objPres.Designs[i].Name.Replace(" ", "");
                if (!findName.Contains (findDesignName)) {
                    continue;
                }
                // Layout names are compared ignoring case. If a design matches but none of its
                // layouts do, the loop goes on to later designs.
                if (string.IsNullOrWhiteSpace (findLayoutName)) {
                    return GetShapePropValueByTextOrTypeOfParams (objPres.Designs[i].SlideMaster.Shapes,
                        this.Define1, this.Define2, this.Define3, this.Define7,this.Define8, this.Count);
                } else {
                    int customLayoutCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cl in objPres.Designs[i].SlideMaster.CustomLayouts) {
                        if (findLayoutName.Equals(cl.Name, StringComparison.OrdinalIgnoreCase)) {
                            return GetShapePropValueByTextOrTypeOfParams(cl.Shapes,
                            this.Define1, this.Define2, this.Define3, this.Define7,this.Define8, this.Count);
                        }
                    }
                }
            }
            // Reached when no design or layout matched: the result carries neither answer nor
            // error text.
            return result;
        }
        /// <summary>
        /// SlideNum is a 1-based index into Slides. Only the upper bound is checked, so a value
        /// below 1 reaches the COM indexer, and its failure ends in GetKsAnswer's generic error.
        /// </summary>
        private KsAnswerOfString GetSlideShapePropValsByTextOrType (_Presentation objPres)
        {
            int slideNum = objPres.Slides.Count;
            KsAnswerOfString result = new KsAnswerOfString();
            if (slideNum < this.SlideNum) {
                result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return result;
            }
            Slide currSld = objPres.Slides[this.SlideNum];
            return GetShapePropValueByTextOrTypeOfParams (currSld.Shapes,
                        this.Define1, this.Define2, this.Define3, this.Define7, this.Define8, this.Count);
        }
        private KsAnswerOfString GetShapePropValueByTextOrTypeOfParams (Shapes shapes,
            string findText, string strOperType, string strShapeType, string strParams, string strPropNames, int shpIndex)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            string errMsg;
            // errMsg is the only not-found signal. When it is empty, shp is the match, and its
            // properties named by strPropNames, with strParams, are read through
            // ComReflectionUtils.GetPropertyByProps into result.
            Shape shp = GetShapePropValueByTextOrType (shapes, findText, strOperType, strShapeType, shpIndex, out errMsg);
            if (!string.IsNullOrEmpty (errMsg)) {
                result.ErrInfo = errMsg;
                return result;
            }
            ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, shp, strPropNames, strParams);
            return result;
        }
        /// <summary>
        /// Returns the shpIndex-th matching shape (1-based, in collection order), or null with
        /// errMsg set. A non-blank findText selects text search and ignores strShapeType; only a
        /// blank findText uses the shape type. A shpIndex of 0 or less never equals the counter and
        /// so always ends in not found.
        /// </summary>
        private Shape GetShapePropValueByTextOrType(Shapes shapes, string findText, string strOperType, string strShapeType, int shpIndex, out string errMsg)
        {
            errMsg = "";
            int iFindIndex = 0;
            if (!string.IsNullOrWhiteSpace (findText)) { //通过文本查找
                foreach (Shape shp in shapes) {
                    // A shape qualifies only if it has a text frame that holds text. strOperType
                    // "0" tests substring containment, "1" compares the trimmed text exactly and
                    // case-sensitively, and any other value matches nothing. Example: text " 标题 "
                    // matches "标题" under "1" after trimming, and matches "题" under "0".
                    if ((shp.HasTextFrame == MsoTriState.msoTrue) &&
                        (shp.TextFrame.HasText == MsoTriState.msoTrue) &&
                        (("0" == strOperType && shp.TextFrame.TextRange.Text.Contains(findText)) ||
                        ("1" == strOperType && (shp.TextFrame.TextRange.Text.Trim() == findText)))
                        ) {
                        iFindIndex++;
                        if (iFindIndex == shpIndex) {
                            return shp;
                        }
                    }
                }
            } else { //通过类型查找
                if (string.IsNullOrEmpty(strShapeType)) {
                    errMsg = "给定的查找类型参数不正确！";
                    return null;
                }
                // Type names are parsed ignoring case, so "mspicture" works. A name outside
                // MsoShapeType throws, which GetKsAnswer reports as its generic error.
                MsoShapeType msoType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), strShapeType, true);
                // strOperType "1" counts only shapes whose own Type equals the requested type.
                if (!string.IsNullOrWhiteSpace (strOperType) && "1" == strOperType) { //MSO形状类型
                    foreach (Shape shp in shapes) {
                        if (msoType == shp.Type) {
                            iFindIndex++;
                            if (iFindIndex == shpIndex) {
                                return shp;
                            }
                        }
                    }
                } else {//PPT自动区类型
                    // Any other strOperType also counts placeholders whose ContainedType is the
                    // type. For example, a picture placeholder holding a picture counts for
                    // msoPicture here but not under "1".
                    foreach (Shape shp in shapes) {
                        if (msoType == shp.Type ||
                                    (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && msoType == shp.PlaceholderFormat.ContainedType)) {
                            iFindIndex++;
                            if (iFindIndex == shpIndex) {
                                return shp;
                            }
                        }
                    }
                }
               
            }
            errMsg = "未找到指定的Shape";
            return null;
        }
        /// <summary>
        /// Uses the same design and layout search as the text-or-type variant, but picks the target
        /// by placeholder type listed in Define1. When nothing matches, it likewise returns an
        /// empty result.
        /// </summary>
        private KsAnswerOfString GetSlideMasterCustomLayoutShapePropValsByPlaceholderFormatType(_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            int desginCount = objPres.Designs.Count;
            for (int i = 1; i <= desginCount; ++i) {
                string findName = objPres.Designs[i].Name.Replace(" ", "");
                if (!findName.Contains(findDesignName)) {
                    continue;
                }
                if (string.IsNullOrWhiteSpace(findLayoutName)) {
                    return GetShapePropValueByPlaceholderFormatTypeOfParams(objPres.Designs[i].SlideMaster.Shapes,
                        this.Define1, this.Define7, this.Define8, this.Count);
                }
                else {
                    int customLayoutCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cl in objPres.Designs[i].SlideMaster.CustomLayouts) {
                        if (findLayoutName.Equals(cl.Name, StringComparison.OrdinalIgnoreCase)) {
                            return GetShapePropValueByPlaceholderFormatTypeOfParams(cl.Shapes,
                            this.Define1, this.Define7, this.Define8, this.Count);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Slide-side counterpart. Slide SlideNum must exist, and a placeholder on it is chosen
        /// from Define1 and Count.
        /// </summary>
        private KsAnswerOfString GetSlideShapePropValsByPlaceholderFormatType(_Presentation objPres)
        {
            int slideNum = objPres.Slides.Count;
            KsAnswerOfString result = new KsAnswerOfString();
            if (slideNum < this.SlideNum) {
                result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return result;
            }
            Slide currSld = objPres.Slides[this.SlideNum];
            return GetShapePropValueByPlaceholderFormatTypeOfParams(currSld.Shapes, this.Define1, this.Define7, this.Define8, this.Count);
        }
        /// <summary>
        /// Walks shapes.Placeholders by 1-based index. It returns the Define8/Define7 properties of
        /// the shpIndex-th placeholder whose PlaceholderFormat.Type is in the list parsed from
        /// ppPlaceholderType.
        /// </summary>
        private KsAnswerOfString GetShapePropValueByPlaceholderFormatTypeOfParams(Shapes shapes, 
            string ppPlaceholderType, string strParams, string strPropNames, int shpIndex)
        {
            KsAnswerOfString result = new KsAnswerOfString();

            Placeholders pholders = shapes.Placeholders;
            int count = pholders.Count;
            // With no placeholders the loop below is skipped, and the method ends with the
            // not-found message at its end.
            if (count <= 0) {
                result.ErrInfo = "指定的幻灯片中未查找到Placeholder";
            }
            int iFoundIndex = 0;
            // The type text may list several types separated by "|", e.g.
            // "ppPlaceholderTitle|ppPlaceholderCenterTitle", and a placeholder of either type
            // counts.
            List<PpPlaceholderType> lsPhsType = ParsePpTypeByString (ppPlaceholderType);
            for (int i = 1; i <= count; i++) {
                Shape shp = pholders[i] as Shape;
                if (IsFound (lsPhsType, shp.PlaceholderFormat.Type)) { //找到指定的Placeholder
                    iFoundIndex++;
                    if (iFoundIndex == shpIndex) {
                        ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, shp, strPropNames, strParams);
                        return result;
                    }
                }
            }
            result.ErrInfo = "根据参数未找到指定的Placeholders";
            return result;
        }
        /// <summary>
        /// Linear membership test; an empty list never matches.
        /// </summary>
        private bool IsFound(List<PpPlaceholderType> lstPpType, PpPlaceholderType GivenPpType) {
            foreach (PpPlaceholderType ttype in lstPpType) {
                if (ttype == GivenPpType) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Empty pieces from doubled or trailing "|" are dropped. A piece that is not a
        /// PpPlaceholderType name becomes ppPlaceholderMixed instead of throwing, so it matches
        /// only placeholders reporting that value. A null strParam makes Split throw.
        /// </summary>
        private List<PpPlaceholderType> ParsePpTypeByString(string strParam)
        {
            List<String> lstStr = new List<string> (strParam.Split (new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries));
            List<PpPlaceholderType> lstPpType = new List<PpPlaceholderType>();
            foreach(string str in lstStr) {
                PpPlaceholderType ppType = PpPlaceholderType.ppPlaceholderMixed;
                try {
                    ppType = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), str, true);
                }catch(Exception) {
                    ppType = PpPlaceholderType.ppPlaceholderMixed;
                }
                lstPpType.Add (ppType);
            }
            return lstPpType;
        }
        /// <summary>
        /// Takes the MainSequence timeline of a design's master, a named layout or slide SlideNum.
        /// It then returns the Define8/Define7 properties of one Effect in it, chosen by display
        /// text, shape type or position.
        /// </summary>
        private KsAnswerOfString GetEffectPropValsOfPpt(_Presentation objPres)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            int foundIndex = 0;
            string design = this.Define5;
            string layout = this.Define6;
            Sequence seqOpts = null;
            // Design and layout matching follows the same rules as the shape lookups:
            // space-stripped substring match for the design, and case-insensitive name match for
            // the layout.
            if ("0".Equals(this.Find) || "1".Equals(this.Find)) {
                int desginCount = objPres.Designs.Count;
                for (int i = 1; i <= desginCount; ++i) {
                    string findName = objPres.Designs[i].Name.Replace(" ", "");
                    if (!findName.Contains(design)) {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(layout)) {
                        seqOpts = objPres.Designs[i].SlideMaster.TimeLine.MainSequence;
                        break;
                    }
                    int customLayoutCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cl in objPres.Designs[i].SlideMaster.CustomLayouts) {
                        if (layout.Equals(cl.Name, StringComparison.OrdinalIgnoreCase)) {
                            seqOpts = cl.TimeLine.MainSequence;
                            break;
                        }
                    }                    
                }
            } else {
                // The same 1-based upper-bound check on SlideNum as the other slide handlers.
                if (objPres.Slides.Count < this.SlideNum) {
                    result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return result;
                }
                Slide currSld = objPres.Slides[this.SlideNum];
                seqOpts = currSld.TimeLine.MainSequence;
            }

            //直接赋值
            string findText = Define1;
            string findType = Define2;
            string strShapeType = Define3;
            string findIndex = Define4;
            int foundInd = Count;
            string strParams = Define7;
            string strPropNames = Define8;

            // If no design or layout matched, seqOpts is still null here, and reading Count
            // throws; GetKsAnswer turns that into its generic error.
            int effectCnt = seqOpts.Count;
            for (int i = 1; i <= effectCnt; ++i) {
                Effect eft = seqOpts[i];
                // Criteria are tried in a fixed order: text and shape type together, then text
                // only, then shape type only, then the position in Define4. Count selects the nth
                // match for the first three; the position search ignores Count.
                if (!string.IsNullOrWhiteSpace(findText) && !string.IsNullOrWhiteSpace(strShapeType)) {
                    //两个条件都存在
                    string dispNmae = seqOpts[i].DisplayName;
                    // Text is tested against the effect's DisplayName: findType "0" means
                    // containment, "1" means exact match after trimming. Example: Define1 "标题",
                    // Define2 "0", Count 2 returns the second effect whose DisplayName contains
                    // "标题".
                    if ((findType == "0" && dispNmae.Contains (findText)) ||
                        (findType == "1" && (dispNmae.Trim()==findText))) {
                        // The type test looks at the animated shape. As in the default shape
                        // search, a placeholder also counts when its ContainedType equals the
                        // type.
                        MsoShapeType shpType = (MsoShapeType)Enum.Parse (typeof(MsoShapeType), strShapeType, true);
                        if (eft.Shape.Type == shpType ||
                        (eft.Shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                         eft.Shape.PlaceholderFormat.ContainedType == shpType)) {
                            foundIndex++;
                            if (foundIndex == foundInd) {   
                                ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, eft, strPropNames, strParams);
                                return result;
                            }
                        }
                    }
                }else if (!string.IsNullOrWhiteSpace(findText)) {
                    //只有文本类型存在
                    string dispNmae = seqOpts[i].DisplayName;
                    if ((findType == "0" && dispNmae.Contains(findText)) ||
                        (findType == "1" && (dispNmae.Trim() == findText))) {
                        foundIndex++;                        
                        if (foundIndex == foundInd) {
                            ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, eft, strPropNames, strParams);
                            return result;
                        }
                    }
                }else if (!string.IsNullOrWhiteSpace(strShapeType)) {
                    //只有形状类型存在
                    MsoShapeType shpType = (MsoShapeType)Enum.Parse (typeof(MsoShapeType), strShapeType, true);
                    // A shape type alone uses the same direct-or-contained placeholder test, with
                    // Count choosing among the hits.
                    if (eft.Shape.Type == shpType ||
                        (eft.Shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                         eft.Shape.PlaceholderFormat.ContainedType == shpType)) {
                        foundIndex++;
                        if (foundIndex == foundInd) {
                            ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, eft, strPropNames, strParams);
                            return result;
                        }
                    }
                }else if (!string.IsNullOrWhiteSpace(findIndex)) {
                    //按动画序号查找
                    int effectIndex = Convert.ToInt32(findIndex);
                    // Define4 is compared with the 1-based loop index, so "3" selects the third
                    // effect in the main sequence. A non-numeric Define4 makes Convert.ToInt32
                    // throw.
                    if (effectIndex == i) {
                        ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, eft, strPropNames, strParams);
                        return result;
                    }
                }
            }
            // Reached when no criterion is set, when none matched, or when Count exceeds the
            // number of matches.
            result.ErrInfo = "参数设置不正确，或者根据参数未查找到指定的动画";
            return result;
        }
        /// <summary>
        /// Reads properties straight from the presentation object, with no search.
        /// </summary>
        private KsAnswerOfString GetPresentationPropValsOfPpt(_Presentation objPres, string strPropNames, string strParams)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, objPres, strPropNames, strParams);
            return result;
        }
        /// <summary>
        /// With a blank layout name, the properties are read from the matched Design object itself,
        /// not from its SlideMaster; otherwise they are read from the matching CustomLayout. A miss
        /// returns an empty result.
        /// </summary>
        private KsAnswerOfString GetPresentationPropValsOfPptSlideMasterCustomLayout(_Presentation objPres, string findDesignName, string findLayoutName,
            string strPropNames, string strParams)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            int desginCount = objPres.Designs.Count;

            for (int i = 1; i <= desginCount; ++i) {
                string findName = objPres.Designs[i].Name.Replace(" ", "");
                if (!findName.Contains(findDesignName)) {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(findLayoutName)) {
                    ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, objPres.Designs[i], strPropNames, strParams);
                    return result;
                } else {
                    int customLayoutCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cl in objPres.Designs[i].SlideMaster.CustomLayouts) {
                        if (findLayoutName.Equals(cl.Name, StringComparison.OrdinalIgnoreCase)) {
                            ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, cl, strPropNames, strParams);
                            return result;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Reads the Define8/Define7 properties of slide SlideNum itself rather than of a shape on
        /// it.
        /// </summary>
        private KsAnswerOfString GetPptSlidePropValsOfPpt(_Presentation objPres)
        {
            int slideNum = objPres.Slides.Count;
            KsAnswerOfString result = new KsAnswerOfString();
            if (slideNum < this.SlideNum) {
                result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return result;
            }
            Slide currSld = objPres.Slides[this.SlideNum];
            string props = this.Define8;
            string strParams = this.Define7;            
            ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, currSld, props, strParams);
            return result;
        }
        #region 幻灯片中图形对齐方式方法
        /// <summary>
        /// Counts matching shapes on a design's master or named layout, with Define4 carrying
        /// placeholder types. If the design and layout search fails, it returns an empty result
        /// instead of a count.
        /// </summary>
        private KsAnswerOfString FindNumsByTypeOfMaster(_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            int desginCount = objPres.Designs.Count;
            for (int i = 1; i <= desginCount; ++i) {
                string findName = objPres.Designs[i].Name.Replace(" ", "");
                if (!findName.Contains(findDesignName)) {
                    continue;
                }
                if (string.IsNullOrWhiteSpace(findLayoutName)) {
                    return FindNumsByType (objPres.Designs[i].SlideMaster.Shapes,
                        this.Define1, this.Define2, this.Define3, Define4);
                } else {
                    int customLayoutCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cl in objPres.Designs[i].SlideMaster.CustomLayouts) {
                        if (findLayoutName.Equals(cl.Name, StringComparison.OrdinalIgnoreCase)) {                            
                            return FindNumsByType(cl.Shapes,
                            this.Define1, this.Define2, this.Define3, Define4);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Slide-side counterpart that counts on slide SlideNum once it is known to exist.
        /// </summary>
        private KsAnswerOfString FindNumsByTypeOfSld(_Presentation objPres)
        {
            int slideNum = objPres.Slides.Count;
            KsAnswerOfString result = new KsAnswerOfString();
            if (slideNum < this.SlideNum) {
                result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return result;
            }
            Slide currSld = objPres.Slides[this.SlideNum];
            return FindNumsByType (currSld.Shapes,
            this.Define1, this.Define2, this.Define3, Define4);
        }
        /// <summary>
        /// Returns the number of matches as text, so zero matches gives "0" rather than an error.
        /// The mode is the first that applies: non-blank findText, then non-blank
        /// ppPlaceholderType, then strShapeType, which must be non-empty. Every shape is tested,
        /// unlike the nth-match lookups.
        /// </summary>
        private KsAnswerOfString FindNumsByType (Shapes shapes,
            string findText, string strOperType, string strShapeType, string ppPlaceholderType)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            string errMsg = "";
            int iFindIndex = 0;
            if (!string.IsNullOrWhiteSpace(findText)) { //通过文本查找
                foreach (Shape shp in shapes) {
                    if ((shp.HasTextFrame == MsoTriState.msoTrue) &&
                        (shp.TextFrame.HasText == MsoTriState.msoTrue) &&
                        (("0" == strOperType && shp.TextFrame.TextRange.Text.Contains (findText)) ||
                        ("1" == strOperType && (shp.TextFrame.TextRange.Text.Trim() == findText)))
                        ) {
                        iFindIndex++;
                    }
                }
            }else if (!string.IsNullOrWhiteSpace(ppPlaceholderType)) { //通过PlaceholderType
                // Only real placeholders count here, judged by their PlaceholderFormat.Type; every
                // "|"-separated type in the list is accepted.
                List<PpPlaceholderType> lsPhsType = ParsePpTypeByString(ppPlaceholderType);
                foreach (Shape shp in shapes) {
                    if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                        IsFound(lsPhsType, shp.PlaceholderFormat.Type)) {
                        iFindIndex++;
                    }
                }
            }else { //通过类型查找
                if (string.IsNullOrEmpty(strShapeType)) {
                    errMsg = result.ErrInfo = "给定的查找类型参数不正确！";
                    return result;
                }
                MsoShapeType msoType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), strShapeType, true);
                // "1" counts exact Type only. Any other value also counts placeholders whose
                // ContainedType matches, as in the shape lookup.
                if (!string.IsNullOrWhiteSpace(strOperType) && "1" == strOperType) { //MSO形状类型
                 
                    foreach (Shape shp in shapes) {
                        if (msoType == shp.Type) {
                            iFindIndex++;
                        }
                    }
                }else {//PPT自动区类型
                    foreach (Shape shp in shapes) {
                        if (msoType == shp.Type ||
                                    (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && msoType == shp.PlaceholderFormat.ContainedType)) {
                            iFindIndex++;
                        }
                    }
                }
            }
            result.KsAnswerTxt = iFindIndex.ToString();
            return result;
        }
        /// <summary>
        /// Reports whether shapes on slide SlideNum are centered relative to the PageSetup slide
        /// width and height. Define3 must name a shape type even when Define1 text is used, because
        /// it is parsed before the search.
        /// </summary>
        private KsAnswerOfString GetAlignInfoInSlide(_Presentation objPres)
        {
            int slideNum = objPres.Slides.Count;
            KsAnswerOfString result = new KsAnswerOfString();
            if (slideNum < this.SlideNum) {
                result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return result;
            }
            Slide currSld = objPres.Slides[this.SlideNum];
            string findText = Define1;
            string strOperType = Define2;
            string strShapeType = Define3;
            if (string.IsNullOrEmpty (strShapeType)) {
                result.ErrInfo = "给定的查找类型参数不正确！";
                return result;
            }
            Shapes shapes = currSld.Shapes;            
            MsoShapeType msoType = (MsoShapeType)Enum.Parse (typeof(MsoShapeType), strShapeType, true);
            float dWidth = objPres.PageSetup.SlideWidth;
            float dHeight = objPres.PageSetup.SlideHeight;
            string outErrMsg = string.Empty;
            string ksAnswerTxt = GetAlignOfSlideOrMst (findText, strOperType, shapes,  msoType, dWidth, dHeight,out outErrMsg);
            if (!string.IsNullOrEmpty (outErrMsg)) {
                result.ErrInfo = outErrMsg;
                return result;
            }
            result.KsAnswerTxt = ksAnswerTxt;
            return result;
        }
        /// <summary>
        /// Unlike the nth-match searches, appends one alignment entry for every matching shape, in
        /// collection order, and joins them. findText does not change inside the loop, so either
        /// every shape is tested by text or every shape by type. In type mode Define2 "1" means
        /// exact Type and "0" also accepts placeholders by ContainedType.
        /// </summary>
        private string GetAlignOfSlideOrMst(string findText, string strOperType, Shapes shapes,  MsoShapeType shpType, float parentContainerWidth, float parentContainerHeigth, out string outErrMsg)
        {
            outErrMsg = "";
            System.Text.StringBuilder bufferedRet = new System.Text.StringBuilder();
            bool bFind = false;
            foreach (Shape shp in shapes) {
                if (!string.IsNullOrWhiteSpace (findText)) { //通过文本查找
                    if ((shp.HasTextFrame == MsoTriState.msoTrue) &&
                  (shp.TextFrame.HasText == MsoTriState.msoTrue) &&
                  (("0" == strOperType && shp.TextFrame.TextRange.Text.Contains(findText)) ||
                  ("1" == strOperType && (shp.TextFrame.TextRange.Text.Trim() == findText)))
                  ) {
                        bufferedRet.Append(GetAlignInfo(Define7, parentContainerWidth, parentContainerHeigth, shp));
                        bFind = true;
                    }
                }else if (!string.IsNullOrWhiteSpace(strOperType) && "1" == strOperType && (shpType == shp.Type)) { //MSO形状类型
                    bufferedRet.Append(GetAlignInfo(Define7, parentContainerWidth, parentContainerHeigth, shp));
                    bFind = true;
                }else if (!string.IsNullOrWhiteSpace (strOperType) && "0" == strOperType &&
                    (shpType == shp.Type ||(shp.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && shpType == shp.PlaceholderFormat.ContainedType))) {//PPT自动区类型
                    bufferedRet.Append (GetAlignInfo (Define7, parentContainerWidth, parentContainerHeigth, shp));
                    bFind = true;
                }
            }
            // With no text and Define2 neither "0" nor "1", nothing can match and this message
            // results. The returned string is then empty.
            if (!bFind) {
                outErrMsg = "未找到指定的图形Shape";
            } 
            return bufferedRet.ToString();
        }
        /// <summary>
        /// Resolves the shapes and container size from a design's master or a named layout, then
        /// shares GetAlignOfSlideOrMst with the slide path. For a master, width and height are read
        /// from the first design's slide master; a layout supplies its own Width and Height.
        /// </summary>
        private KsAnswerOfString GetAlignInfoInSlideMaster(_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            int desginCount = objPres.Designs.Count;
            float dWidth = 0;
            float dHeight = 0;
            Shapes fndShapes = null;
            bool bFind = false;
            for (int i = 1; i <= desginCount; ++i) {
                string findName = objPres.Designs[i].Name.Replace(" ", "");
                if (!findName.Contains(findDesignName)) {
                    continue;
                }
                if (string.IsNullOrWhiteSpace(findLayoutName)) {
                    dWidth = objPres.Designs[1].SlideMaster.Width;
                    dHeight = objPres.Designs[1].SlideMaster.Height;
                    fndShapes = objPres.Designs[i].SlideMaster.Shapes;
                    bFind = true;
                    break;
                } else {
                    int customLayoutCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cl in objPres.Designs[i].SlideMaster.CustomLayouts) {
                        if (findLayoutName.Equals(cl.Name, StringComparison.OrdinalIgnoreCase)) {
                            dWidth = cl.Width;
                            dHeight = cl.Height;
                            fndShapes = cl.Shapes;
                            bFind = true;
                            break; //跳出当前循环
                        }
                    }
                    // The inner break only leaves the layout loop; bFind carries the hit out of
                    // the design loop as well.
                    if (bFind) {
                        break; //跳出最外层循环
                    }
                }
            }
            if (!bFind) {
                result.ErrInfo = "给定的查找类型未找到母版或版式！";
                return result;
            }

            string findText = Define1;
            string strOperType = Define2;
            string strShapeType = Define3;
            // Define3 has no empty check here, so a blank or unknown type throws in Enum.Parse and
            // ends in GetKsAnswer's generic error.
            MsoShapeType msoType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), strShapeType, true);
            string outErrMsg = string.Empty;
            string ksAnsString = GetAlignOfSlideOrMst (findText, strOperType, fndShapes, msoType, dWidth, dHeight,out outErrMsg);
            if (!string.IsNullOrEmpty (outErrMsg)) {
                result.ErrInfo = outErrMsg;
                return result;
            }
            result.KsAnswerTxt = ksAnsString;
            return result;
        }
        /// <summary>
        /// Formats one shape's entry as its Name followed by key=value pairs, each ending in ";",
        /// with booleans rendered as "True"/"False". alignType (Define7) "1" gives horizontal only,
        /// "2" vertical only, and anything else both, e.g. "Title 1水平居中=True;垂直居中=False;". A null
        /// alignType throws on Equals.
        /// </summary>
        private string GetAlignInfo (string alignType, double dWidth, double dHeight, Shape shape)
        {
            bool bHoriCenter = IsHoriCenterOfHori (dWidth, shape.Left, shape.Width);
            bool bVertiCenter = IsVerticCenter (dHeight, shape.Top, shape.Height);
            if (alignType.Equals("1")) {
                return shape.Name + "水平居中=" + bHoriCenter.ToString() + ";";
            }else if(alignType.Equals("2")) {
                return shape.Name + "垂直居中=" + bVertiCenter.ToString() + ";";
            } else
                return shape.Name + "水平居中=" + bHoriCenter.ToString() + ";" + "垂直居中=" + bVertiCenter.ToString() + ";";
        }
        /// <summary>
        /// A shape counts as horizontally centered when its midpoint, Left + Width/2, equals half
        /// the container width, compared by StringUtils.IsEqualOfNumberic with 0.01 passed.
        /// Example: width 960, Left 380, Width 200 gives 480 against 480, so True.
        /// </summary>
        private  bool IsHoriCenterOfHori(double dWidth, double objectLeft, double objWidth)
        {
            return StringUtils.IsEqualOfNumberic (dWidth / 2, (objectLeft + objWidth / 2), 0.01);
        }
        /// <summary>
        /// The vertical counterpart uses Top + Height/2 against half the height. Example: height
        /// 540, Top 220, Height 100 gives 270 against 270, so True.
        /// </summary>
        private  bool IsVerticCenter(double dHeight, double objectTop, double objHeight)
        {
            return StringUtils.IsEqualOfNumberic (dHeight / 2, (objectTop + objHeight / 2), 0.01);
        }

        #endregion

        #region 通过Shapes元素查找指定形状的相关属性值
        /// <summary>
        /// Uses the same design and layout search as the other master lookups, but a miss here sets
        /// an error text instead of returning an empty result.
        /// </summary>
        private KsAnswerOfString GetMstPropValsOfPptByFindParam(_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            int desginCount = objPres.Designs.Count;
            for (int i = 1; i <= desginCount; ++i) {
                string findName = objPres.Designs[i].Name.Replace(" ", "");
                if (!findName.Contains(findDesignName)) {
                    continue;
                }
                if (string.IsNullOrWhiteSpace(findLayoutName)) {
                    return FindShapeByParam (objPres.Designs[i].SlideMaster.Shapes,
                        this.Define3, this.Define4, this.Define1, this.Define2, this.Count,
                        Define7, Define8);
                } else {
                    foreach (CustomLayout cl in objPres.Designs[i].SlideMaster.CustomLayouts) {
                        if (findLayoutName.Equals(cl.Name, StringComparison.OrdinalIgnoreCase)) {
                            return FindShapeByParam (cl.Shapes,
                            this.Define3, this.Define4, this.Define1, this.Define2, this.Count,
                            Define7, Define8);
                        }
                    }
                }
            }
            result.ErrInfo = "未在母版或版式中找到指定Shape";
            return result;
        }
      
        /// <summary>
        /// A two-step reflection search. For each shape it reads the property path strFindPropNames
        /// (Define4) with strFindParams (Define3) and compares that value, as text, with
        /// findValueOfParam (Define1). The shpIndex-th match then has strTargetPropNames (Define8)
        /// with strTargetParams (Define7) read into result.
        /// </summary>
        private KsAnswerOfString FindShapeByParam (Shapes shapes, 
            string strFindParams, string strFindPropNames, 
            string findValueOfParam, string strOperType, int shpIndex,
            string strTargetParams, string strTargetPropNames)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            int iFindIndex = 0;
            foreach (Shape item in shapes)
            {
                // If the lookup returns null, ToString throws, and GetKsAnswer reports its generic
                // error.
                string currParamVal = ComReflectionUtils.GetPropertyByProps(item, strFindPropNames, strFindParams).ToString();
                // Define2 "0" means substring containment; "1" means exact ordinal equality with
                // no trimming. Example: a Name of "Picture 3" matches "Picture" under "0" only.
                if ((strOperType == "0" && currParamVal.Contains (findValueOfParam)) ||
                    (strOperType == "1" && findValueOfParam.Equals (currParamVal))
                    ) {
                    iFindIndex++;
                    if (iFindIndex == shpIndex) {
                        ComReflectionUtils.SetKsAnswerWithParam (result, ComReflectionUtils.GetPropertyByProps, item, strTargetPropNames, strTargetParams);
                        return result;
                    }
                }
            }
            result.ErrInfo = "未查找到指定的Shape！";
            return result;
        }
        /// <summary>
        /// Slide-side counterpart: runs the same property-driven search on slide SlideNum after the
        /// upper-bound check.
        /// </summary>
        private KsAnswerOfString GetPptSlidePropValsOfPptByFindParam(_Presentation objPres)
        {
            int slideNum = objPres.Slides.Count;
            KsAnswerOfString result = new KsAnswerOfString();
            if (slideNum < this.SlideNum) {
                result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return result;
            }
            Slide currSld = objPres.Slides[this.SlideNum];
            return FindShapeByParam(currSld.Shapes,
                this.Define3, this.Define4, this.Define1, this.Define2, this.Count,
                Define7, Define8);
        }
        #endregion
    }
}
