/*
 * Reads one SmartArt setting from a .pptx file and returns it as text in a KsAnswerOfString: a
 * node's click hyperlink, a node's type or layout, the diagram's animation sequence, or the size
 * of its images. GetKsAnswer turns OpvbKey.PropKey into a PptSmartArtEnum, opens the package
 * read-only with the Open XML SDK and picks slide SlideNum, then branches on the kind. Node-based
 * kinds walk the point lists of the slide's diagram data parts and match node text against Find.
 * Image kinds measure pictures through GetZipImage, which reads the same file again as a zip.
 * Answers go to KsAnswerTxt and problems to ErrInfo; exceptions not handled inside a branch end as
 * the generic invalid-property message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using System.Xml;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using DocumentFormat.OpenXml.Drawing;
using FenlaFen.ParseParam;
using System.IO;
using Ionic.Zip;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// Reads SlideNum, SmartArtNum, Find, Define1 and OpvbKey, which are not declared here;
    /// GetKsAnswer uses them as its query.
    /// </summary>
    class PptParseParamOfSmartArtXml : AbstractPptParseParamOfSmartArt
    {
        /// <summary>
        /// Checks run in order: the path, then the property kind, then the document. Each failure
        /// returns at once with only ErrInfo set.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString result = new KsAnswerOfString(); ;
            // A non-string obj becomes null through as, so it takes the same empty-path exit as an
            // empty string.
            string fileFullName = obj as string;
            if (string.IsNullOrEmpty(fileFullName))
            {
                result.ErrInfo = "[PptParseParamOfSmartArtXml]目标文件为空！";
                return result;
            }
            PptSmartArtEnum smartAreEnu = PptSmartArtEnum.NotSupport;
            try
            {
                // Parsing ignores case. A null or unknown key throws and is mapped to NotSupport,
                // so it gets the same unsupported-type error as a key that names NotSupport
                // itself.
                smartAreEnu = (PptSmartArtEnum)Enum.Parse(typeof(PptSmartArtEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                smartAreEnu = PptSmartArtEnum.NotSupport;
            }
            if (smartAreEnu == PptSmartArtEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }
            try
            {
                // The package is opened read-only, and the using block closes it on every return
                // inside it, so each branch reads the parts it needs before leaving.
                using (PresentationDocument presentationDocument = PresentationDocument.Open(fileFullName, false))
                {
                    PresentationPart presentationPart = presentationDocument.PresentationPart;
                    if (presentationPart == null)
                    {
                        result.ErrInfo = "打开文件‘" + fileFullName + "’出错";
                        return result;
                    }
                    DocumentFormat.OpenXml.Presentation.Presentation upresentation = presentationPart.Presentation;
                    // SlideIdList is read without a null check, so a presentation without one
                    // throws and ends in the outer catch.
                    var slideIdList = upresentation.SlideIdList.ChildElements;
                    int slideTotal = slideIdList.Count;
                    // SlideNum is 1-based and only its upper bound is checked. With 5 slides,
                    // SlideNum 3 picks slideIdList[2], while 0 or a negative value throws on the
                    // index and ends in the generic error.
                    if (SlideNum > slideTotal)
                    {
                        result.ErrInfo = "未在文件中找到指定的幻灯片！";
                        return result;
                    }
                    SlideId slideId = slideIdList[SlideNum - 1] as SlideId;
                    string relId = slideId.RelationshipId;
                    //获取当前幻灯片对应的part
                    SlidePart currentSlidePart = presentationPart.GetPartById(relId) as SlidePart;
                    // Hyperlink kinds search every diagram data part on the slide, not only the
                    // SmartArtNum-th one, and stop at the first linked node whose text matches.
                    if (smartAreEnu == PptSmartArtEnum.SmartArthlinkClick
                        || smartAreEnu == PptSmartArtEnum.SmartArthlinkClickUri)
                    {
                        var diagramDataParts = currentSlidePart.DiagramDataParts;
                        if (diagramDataParts.Count() > 0)//包含了SmartArt
                        {
                            foreach (var p in diagramDataParts)
                            {
                                // A data part with no point list is skipped rather than treated as
                                // an error.
                                if (p.DataModelRoot.PointList == null)
                                    continue;
                                int pointCount = p.DataModelRoot.PointList.ChildElements.Count;
                                for (int t = 0; t < pointCount; t++)
                                {               //点节点有HyperlinkOnClick子结点 
                                    // Only points with a click hyperlink somewhere below them are
                                    // considered.
                                    if (p.DataModelRoot.PointList.ChildElements[t].Descendants<HyperlinkOnClick>().FirstOrDefault() == null)
                                        continue;
                                    string nodeText = p.DataModelRoot.PointList.ChildElements[t].InnerText;
                                    // The match is a substring test on the trimmed, lower-cased
                                    // InnerText, which joins all of the point's text with no
                                    // separator. For example, node text " Home Page " becomes
                                    // "home page" and matches Find "page".
                                    if (!string.IsNullOrEmpty(nodeText) && (nodeText.Trim().ToLower().Contains((Find))))//二级FindStr）
                                    {
                                        switch (smartAreEnu)
                                        {
                                            case PptSmartArtEnum.SmartArthlinkClick:
                                                // The answer is the action attribute of that
                                                // hyperlink, as stored.
                                                result.KsAnswerTxt = p.DataModelRoot.PointList.ChildElements[t].Descendants<HyperlinkOnClick>().FirstOrDefault().Action.Value.ToString();
                                                break;
                                            case PptSmartArtEnum.SmartArthlinkClickUri:
                                                // The answer is the URI of the part that the
                                                // hyperlink's relationship id points to, resolved
                                                // from the diagram data part that holds the node.
                                                string r = p.DataModelRoot.PointList.ChildElements[t].Descendants<HyperlinkOnClick>().FirstOrDefault().Id.Value.ToString();
                                                result.KsAnswerTxt = p.GetPartById(r).Uri.ToString();
                                                break;
                                        }
                                        // Returns after the first match, so later nodes and parts
                                        // are not examined.
                                        return result;
                                    }
                                }
                            }
                        }
                        // Reached when the slide has no diagram data, no linked node, or no linked
                        // node whose text contains Find.
                        result.ErrInfo = "未找到指定的链接";
                        return result;
                    }
                    switch (smartAreEnu)
                    { 
                           //"SmartArtEffectOptions-Sequence-Xml"
                        case PptSmartArtEnum.SmartArtEffectOptions_Sequence_Xml:
                            //<p:bldGraphic grpId="0" uiExpand="1" bld="lvlAtOnce"/>
                            //p:bldSub 包括
                            //<a:bldDgm bld="one"/>
                            //<a:bldDgm bld="lvlOne"/>
                            //<a:bldDgm bld="lvlAtOnce"/>
                            //                                    1、作为一个对象          <p:bldGraphic grpId="0" uiExpand="1" bld="allAtOnce"/>									
                            //2、整批发送  <p:bldGraphic grpId="0" uiExpand="1" bld="lvlAtOnce"/>  <p:bldSub />
                            //3、逐个级别<p:bldGraphic grpId="0" uiExpand="1" bld="lvlAtOnce"/>  <p:bldDgm bld="lvlOne"/>							
                            //4、逐个<p:bldGraphic grpId="0" uiExpand="1" bld="lvlAtOnce"/>  <p:bldDgm bld="one"/>
                            string effect = "";
                            // Uses the first BuildGraphics inside the slide's first Timing. A
                            // slide with no Timing, or with no BuildGraphics, throws in the next
                            // steps and ends in the generic error.
                            if (currentSlidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>() != null)
                            {
                                BuildGraphics g = currentSlidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>().FirstOrDefault();
                                // BuildAsOne takes precedence. Otherwise the BuildDiagram inside
                                // BuildSubElement decides, and one with no bld attribute gives the
                                // "整批发送" label. A missing BuildSubElement throws and ends in the
                                // generic error.
                                if (g.BuildAsOne != null)
                                {
                                    effect = "作为一个对象";
                                }
                                else if (g.BuildSubElement.BuildDiagram != null)
                                {
                                    if (g.BuildSubElement.BuildDiagram.Build == null)
                                    {
                                        effect = "整批发送";
                                    }
                                    else
                                    {
                                        // A bld value not listed here leaves effect empty.
                                        switch (g.BuildSubElement.BuildDiagram.Build.Value.ToString())
                                        {
                                            case "lvlAtOnce":
                                                effect = "一次级别";
                                                break;
                                            case "lvlOne":
                                                effect = "逐个级别";
                                                break;
                                            case "one":
                                                effect = "逐个";
                                                break;
                                        }
                                    }
                                }
                            }
                            // An empty effect is returned as the answer, not as an error.
                            result.KsAnswerTxt = effect;
                            return result;
                        case PptSmartArtEnum.SmartArtTexture:
                            try
                            {
                                string strgery = "";
                                // Reads images of the SmartArtNum-th persisted layout part,
                                // counted from 1. Any failure, such as a missing part, a missing
                                // image or a null Define1, is caught just below and reported as no
                                // fill texture for that slide and SmartArt.
                                DiagramPersistLayoutPart p = currentSlidePart.DiagramPersistLayoutParts.ElementAt(SmartArtNum - 1);
                                int aa = 1;
                                // A Define1 of exactly "All" (case-sensitive) measures every
                                // image; any other value measures only the first. With two images
                                // and "All", the answer looks like "640*480 52000;320*240 9000;".
                                if (Define1.Equals("All"))
                                {
                                    aa = p.ImageParts.Count();
                                }
                                for (int j = 0; j < aa; j++)
                                {
                                    ImagePart objImage = p.ImageParts.ElementAt(j);
                                    strgery += GetZipImage(objImage, fileFullName) + ";";
                                }
                                result.KsAnswerTxt = strgery;
                            }
                            catch
                            {
                                result.ErrInfo = string.Format("没有设置第{0}张幻灯片第{1}个SmartArt填充纹理", SlideNum, SmartArtNum);
                            }
                            return result;
                        case PptSmartArtEnum.SmartArtPicNum:
                            // Counts the images of the SmartArtNum-th persisted layout part. A
                            // SmartArtNum past the end answers "0" instead of an error, and the
                            // description is set either way.
                            if (currentSlidePart.DiagramPersistLayoutParts.Count() >= SmartArtNum)
                            {
                                DiagramPersistLayoutPart p = currentSlidePart.DiagramPersistLayoutParts.ElementAt(SmartArtNum - 1);
                                result.KsAnswerTxt = p.ImageParts.Count().ToString();
                            }
                            else
                            {
                                result.KsAnswerTxt = "0";
                            }
                            result.KsAnswerDescription = string.Format("第{0}张幻灯片，第{1}个SmartArt中图片数量", SlideNum, SmartArtNum);
                            return result;
                        case PptSmartArtEnum.SmartArtBgTexture:
                            string strBgTexGery = "";
                            // Uses diagram data parts rather than persisted layout parts and
                            // always measures every image. No images gives an empty answer with no
                            // error, while a missing SmartArt sets ErrInfo and still sets an empty
                            // answer.
                            if (currentSlidePart.DiagramDataParts.Count() >= SmartArtNum)
                            {
                                DiagramDataPart p = currentSlidePart.DiagramDataParts.ElementAt(SmartArtNum - 1);
                                int aa = (from image in p.ImageParts
                                          select image).Count();
                                for (int j = 0; j < aa; j++)
                                {
                                    ImagePart objImage = p.ImageParts.ElementAt(j);
                                    strBgTexGery += GetZipImage(objImage, fileFullName) + ";";
                                }
                            }
                            else
                            {
                                result.ErrInfo = string.Format("第{0}张幻灯片中不存在第{1}个SmartArt", SlideNum, SmartArtNum);
                            }
                            result.KsAnswerTxt = strBgTexGery;
                            return result;
                        // Both node kinds scan all diagram data parts for the first point holding
                        // DrawingML text whose trimmed text equals Find, ignoring case. Unlike the
                        // hyperlink search this is an exact match: Find "Sales" matches " sales "
                        // but not "Sales team".
                        case PptSmartArtEnum.SmartArtNodeLayoutByText:
                        case PptSmartArtEnum.SmartArtNodeIsAssistantByText:
                            var diagramDataParts2 = currentSlidePart.DiagramDataParts;
                            if (diagramDataParts2.Count() > 0)//包含了SmartArt
                            {
                                foreach (var p in diagramDataParts2)
                                {
                                    if (p.DataModelRoot.PointList == null)
                                        continue;
                                    int pointCount = p.DataModelRoot.PointList.ChildElements.Count;
                                    for (int t = 0; t < pointCount; t++)
                                    {
                                        if (p.DataModelRoot.PointList.ChildElements[t].Descendants<DocumentFormat.OpenXml.Drawing.Text>().FirstOrDefault() == null)
                                            continue;
                                        string nodeText = p.DataModelRoot.PointList.ChildElements[t].InnerText;
                                        if (!string.IsNullOrEmpty(nodeText) && Find.Equals((nodeText.Trim()), StringComparison.OrdinalIgnoreCase))//二级FindStr）
                                        {
                                            // A matching element that is not a Point skips the
                                            // switch and gets the not-typed error below.
                                            DocumentFormat.OpenXml.Drawing.Diagrams.Point point = p.DataModelRoot.PointList.ChildElements[t] as DocumentFormat.OpenXml.Drawing.Diagrams.Point;
                                            if (point != null)
                                            {
                                                switch (smartAreEnu)
                                                {
                                                    case PptSmartArtEnum.SmartArtNodeIsAssistantByText:
                                                        // The answer is the point's type attribute converted
                                                        // to text; a point without one returns an error
                                                        // instead.
                                                        if (point.Type != null)
                                                        {
                                                            result.KsAnswerTxt = point.Type.ToString();
                                                        }
                                                        else
                                                        {
                                                            result.ErrInfo = "找到节点，但是未设置类型！";
                                                        }
                                                        return result;
                                                    case PptSmartArtEnum.SmartArtNodeLayoutByText:
                                                        // The layout is held by a property set whose
                                                        // presentation-element id equals this point's model
                                                        // id. The search covers every property set under the
                                                        // point list, in document order.
                                                        string nodeId = point.ModelId;
                                                        IEnumerable<PropertySet> nodeProps = p.DataModelRoot.PointList.Descendants<PropertySet>();
                                                        foreach (var prop in nodeProps)
                                                        {
                                                            if (prop != null && prop.PresentationElementId != null && nodeId.Equals(prop.PresentationElementId.Value))
                                                            {
                                                                // Only the first HierarchyBranch under the matched
                                                                // property set is read.
                                                                HierarchyBranch nodeHierarchy = prop.Descendants<HierarchyBranch>().FirstOrDefault();//根据节点的uniqueid找到具体节点的布局，
                                                                if (nodeHierarchy != null)
                                                                {
                                                                    if (!string.IsNullOrEmpty(nodeHierarchy.Val))
                                                                    {
                                                                        result.KsAnswerTxt = nodeHierarchy.Val.Value.ToString();//hangingIndent（悬挂缩进）, alternatingHierarchy（交替层次）, alternatingDirection（方向：交替）, hierarchy（层次结构）, alternatingWaterfall（高低交替）, startOuter（外部：开始）, stage（阶段）, latin（拉丁文）, fontBaseLine（字体基线）
                                                                    }
                                                                    else
                                                                    {
                                                                        result.KsAnswerTxt = "standard";//在Smartart中将点的属性设置为标准时默认为standard；属性保存为P:Spr-val-"standard"；
                                                                    }
                                                                    return result;
                                                                }
                                                                // The first property set that matches the id but has
                                                                // no HierarchyBranch ends the search. Later matching
                                                                // sets are not checked, and the layout-not-found
                                                                // error is returned.
                                                                break;
                                                            }
                                                        }
                                                        result.ErrInfo = "未找到指定节点的布局";
                                                        return result;
                                                    default:
                                                        break;
                                                }
                                            }
                                            // Reached only when the matched element is not a
                                            // Point.
                                            result.ErrInfo = "找到的节点未设置类型！";
                                            return result;
                                        }
                                    }
                                }
                            }
                            // Reached when the slide has no diagram data or no point's text equals
                            // Find.
                            result.ErrInfo = "未找到指定的节点";
                            return result;
                        // Kinds without a case here leave the switch and return a result with
                        // neither answer nor error set by this method.
                        default:
                            break;
                    }
                }
            }
            catch
            {
                // Catches every exception from opening or reading the document, including those
                // from GetZipImage in the background-texture branch, which has no catch of its
                // own.
                result.ErrInfo = "无效属性信息";
            }
            return result;

        }

        /// <summary>
        /// Returns "W*H L" for an image part: width and height in pixels, and L the entry's size in
        /// bytes, as in "640*480 52000". A null part gives an empty string. The bytes are read from
        /// the file as a zip rather than through the SDK part.
        /// </summary>
        private string GetZipImage(ImagePart img, string fileFullName)
        {
            string strImageSize = "";
            if (img != null)
            {
                // A part URI such as "/ppt/media/image1.png" becomes the zip entry name
                // "ppt/media/image1.png", since zip entry names have no leading slash.
                string strImageTargetPath = img.Uri.OriginalString.TrimStart('/');//去掉左侧‘/’
                using (ZipFile zip = ZipFile.Read(fileFullName))//fileFullName是Pptx文件绝对路径
                {
                    using (MemoryStream imagestream = new MemoryStream())
                    {
                        zip[strImageTargetPath].Extract(imagestream);
                        // Rewinds after extraction so decoding starts at the first byte.
                        imagestream.Position = 0;
                        // The stream stays open until the image is disposed, as System.Drawing
                        // requires while an image built from a stream is in use.
                        using (System.Drawing.Image image = System.Drawing.Image.FromStream(imagestream))
                        {
                            string indexW = image.Width.ToString();
                            string indexH = image.Height.ToString();
                            // Length is the byte count of the extracted, uncompressed entry.
                            string indexFile = imagestream.Length.ToString();
                            strImageSize = indexW + "*" + indexH + " " + indexFile;
                        }
                    }
                }
            }
            return strImageSize;
        }
    }
}
