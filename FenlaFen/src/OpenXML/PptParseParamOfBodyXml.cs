/*
 * Answers scoring questions about a candidate's presentation as a whole rather than about one
 * animation or chart. GetKsAnswer maps OpvbKey.PropKey onto PptBodyEnum and dispatches on it.
 * IsExistFile checks whether the file named by Find sits beside the presentation. The two theme
 * keys read the package as a zip and collect theme names through GetThemeNotRepeatNums.
 * HasBackgroundPr and HideWhileNotPlaying inspect the slide numbered SlideNum.
 * SlideThemeFontSchemeName returns the font scheme of the master whose theme is named Define1.
 * Exceptions in any branch become a generic error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using FenlaFen.ParseParam;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using Ionic.Zip;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// 评分点解析器：PPT对象属性
    /// </summary>
    internal class PptParseParamOfBodyXml : AbstractPptParseParamOfBody
    {
        /// <summary>
        /// 获取解析属性
        /// </summary>
        /// <param name="obj">要解析的文件</param>
        /// <param name="scoringResourcePath">评分资源路径，如果参照文件（比如参照ppt），可通过此路径查找到资源，以便与考生ppt进行对比</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            string targetPptPath = obj as string;
            if (string.IsNullOrEmpty(targetPptPath))
            {
                ksResult.ErrInfo = "[PptParseParamOfBodyXml]目标文件为空";
                return ksResult;
            }

            PptBodyEnum enumKey = PptBodyEnum.NotSupport;
            try
            {
                enumKey = (PptBodyEnum)Enum.Parse(typeof(PptBodyEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                enumKey = PptBodyEnum.NotSupport;
            }

            if (enumKey == PptBodyEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }

            try
            {
                switch (enumKey)
                {
                    case PptBodyEnum.IsExistFile:

                        // Find is resolved against the presentation's own folder: for
                        // "exam/a.pptx" and Find "pic.png", the file checked is "exam/pic.png".
                        string existFile = Path.Combine(Path.GetDirectoryName(targetPptPath), this.Find);
                        if (File.Exists(existFile))
                        {
                            ksResult.KsAnswerTxt = "true";
                            ksResult.KsAnswerDescription = "文件存在。";
                        }
                        else
                        {
                            ksResult.KsAnswerTxt = "false";
                            ksResult.KsAnswerDescription = "文件不存在。";
                        }
                        return ksResult;
                    case PptBodyEnum.ThemeNotRepeatNums:
                    case PptBodyEnum.ThemeNottRepeatNames:

                        // Theme parts are picked by entry name: the name must start with
                        // "ppt/theme/theme" and end with ".xml", ignoring case, so
                        // "ppt/theme/theme1.xml" passes and "ppt/theme/_rels/theme1.xml.rels" does
                        // not.
                        string pzwj = "ppt/theme/theme";
                        string pzhz = ".xml";
                        List<string> themesLst = new List<string>();
                        

                        using (ZipFile zip = ZipFile.Read(targetPptPath))
                        {
                            foreach (string file in zip.EntryFileNames)
                            {
                                if (string.IsNullOrEmpty(file)) { continue; }                                
                                // This length check keeps the Substring calls that follow from
                                // throwing on names shorter than the prefix.
                                if (file.Length < pzwj.Length) { continue; }
                                if (!pzwj.Equals(file.Substring(0, pzwj.Length), StringComparison.OrdinalIgnoreCase)) { continue; }
                                if (!pzhz.Equals(file.Substring(file.Length - pzhz.Length),StringComparison.OrdinalIgnoreCase)) { continue; }

                                using (MemoryStream ms = new MemoryStream())
                                {
                                    zip[file].Extract(ms);
                                    XmlDocument cstXmlDoc = new XmlDocument();
                                    // With no resolver, loading the theme XML does not fetch
                                    // external resources such as DTDs referenced by the entry.
                                    cstXmlDoc.XmlResolver = null;
                                    // Extract leaves the stream positioned at its end, so it has
                                    // to be rewound before Load can read the XML.
                                    ms.Position = 0;
                                    cstXmlDoc.Load(ms);

                                    string themeName = GetThemeNotRepeatNums(cstXmlDoc);

                                    // A theme whose name equals Find (ignoring case) is excluded
                                    // from the result, so Find names the theme that should not be
                                    // counted.
                                    if (themeName.Equals(this.Find,StringComparison.OrdinalIgnoreCase)) { continue; }

                                    // De-duplication is case-sensitive, unlike the Find test.
                                    // Themes "A", "A" and "B" with Find "B" give a count of 1 and
                                    // the names "A".
                                    if (!themesLst.Contains(themeName)) { themesLst.Add(themeName); }
                                }
                            }
                        }

                        switch (enumKey)
                        {
                            case PptBodyEnum.ThemeNotRepeatNums:
                                ksResult.KsAnswerTxt = themesLst.Count.ToString();
                                break;
                            case PptBodyEnum.ThemeNottRepeatNames:
                                // Names are joined with ";" in the order their zip entries were
                                // listed.
                                ksResult.KsAnswerTxt = string.Join(";", themesLst);
                                break;
                        }

                        return ksResult;

                    case PptBodyEnum.HasBackgroundPr:
                    case PptBodyEnum.HideWhileNotPlaying:
                        using (PresentationDocument presentationDocument = PresentationDocument.Open(targetPptPath, false))
                        {
                            PresentationPart presentationPart = presentationDocument.PresentationPart;
                            if (presentationPart != null && presentationPart.Presentation != null)
                            {
                                // Slides are located the same way as in the other parsers:
                                // SlideNum is 1-based and must not exceed the slide count.
                                OpenXmlElementList slideIds = presentationPart.Presentation.SlideIdList.ChildElements;

                                int slideCount = slideIds.Count();
                                if (this.SlideNum > slideCount)
                                {
                                    ksResult.ErrInfo = "幻灯片总数为:" + slideCount + ",题目要求在第" + this.SlideNum + "个幻灯片中查找";
                                    return ksResult;
                                }
                                DocumentFormat.OpenXml.Presentation.SlideId slideId = slideIds[this.SlideNum - 1] as DocumentFormat.OpenXml.Presentation.SlideId;
                                DocumentFormat.OpenXml.StringValue RelationshipId = slideId.RelationshipId;
                                SlidePart slidePart = presentationPart.GetPartById(RelationshipId) as SlidePart;
                                switch (enumKey)
                                {
                                    case PptBodyEnum.HasBackgroundPr:
                                        // Any BackgroundProperties element on the slide counts as
                                        // having a background; if none is found, break leads to
                                        // the "false" answer below.
                                        if (slidePart.Slide.Descendants<BackgroundProperties>().FirstOrDefault() != null)
                                        {
                                            ksResult.KsAnswerTxt = "true";
                                            return ksResult;
                                        }
                                        break;
                                    case PptBodyEnum.HideWhileNotPlaying:
                                        CommonMediaNode CommonMediaNode = slidePart.Slide.Descendants<CommonMediaNode>().FirstOrDefault();

                                        if (CommonMediaNode != null)
                                        {
                                            // Only the presence of the ShowWhenStopped attribute
                                            // is checked, not its value: with no attribute the
                                            // answer is the "not hidden" text, and with any value
                                            // it is the "hidden" text.
                                            ksResult.KsAnswerTxt = CommonMediaNode.ShowWhenStopped == null ? "视频未播放时不隐藏" : "视频未播放时隐藏";
                                        }
                                        else
                                        {
                                            ksResult.ErrInfo = string.Format("幻灯片 {0} 中无视频", this.SlideNum.ToString());
                                        }

                                        return ksResult;
                                }
                            }
                        }

                        // Reached when HasBackgroundPr finds nothing, and also when the package
                        // has no presentation part.
                        ksResult.KsAnswerTxt = "false";
                        return ksResult;
                    case PptBodyEnum.SlideThemeFontSchemeName:
                        using (PresentationDocument presentationDocument = PresentationDocument.Open(targetPptPath, false))
                        {
                            PresentationPart presentationPart = presentationDocument.PresentationPart;
                            if (presentationPart != null && presentationPart.Presentation != null)
                            {
                                // Masters are checked in package order, and the first whose theme
                                // name equals Define1 exactly, with case counting, supplies the
                                // font scheme name.
                                foreach (var slideMasterpart in presentationPart.SlideMasterParts)
                                {
                                    string themeName = slideMasterpart.SlideMaster.SlideMasterPart.ThemePart.Theme.Name;
                                    if (this.Define1.Equals(themeName))
                                    {
                                        ksResult.KsAnswerTxt = slideMasterpart.SlideMaster.SlideMasterPart.ThemePart.Theme.ThemeElements.FontScheme.Name.Value;
                                        return ksResult;
                                    }
                                }
                            }
                        }
                        ksResult.ErrInfo = "未找到指定主题‘" + this.Define1 + "’下的主题字体";
                        return ksResult;
                }
            }
            catch
            {
                ksResult.ErrInfo = "无效属性信息";
            }

            // Reached after the catch block, and also for enum values that the switch does not
            // handle, in which case the result is returned unchanged.
            return ksResult;
        }

        /// <summary>
        /// Reads the name attribute of the root a:theme element in the DrawingML namespace;
        /// XmlElement.GetAttribute returns "" when the attribute is absent, so a theme without a
        /// name is counted under "".
        /// </summary>
        private string GetThemeNotRepeatNums(XmlDocument xmlDoc)
        {
            string xpath = @"a:theme";
            string Attribute_Name = "name";
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            XmlNode Node_p = xmlDoc.SelectSingleNode(xpath, nsmgr);
            return ((XmlElement)Node_p).GetAttribute(Attribute_Name);
        }
    }
}
