/*
 * Reads a chart animation option from one slide of a candidate's presentation. GetKsAnswer maps
 * OpvbKey.PropKey onto PptChartEnum, opens the file read-only and resolves the slide numbered
 * SlideNum. For ChartAnimationEffectOptions_Sequence it reads the ChartNum-th BuildGraphics entry
 * of the slide's timing; any other supported key returns the result with nothing set.
 */
using System;
using System.Linq;
using FenlaFen.ParseParam;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using A = DocumentFormat.OpenXml.Drawing;
using Idr = DocumentFormat.OpenXml.Drawing.Diagrams;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// 评分点解析器：PPT图表类对象属性
    /// </summary>
    internal class PptParseParamOfChartXml : AbstractPptParseParamOfChart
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
                ksResult.ErrInfo = "[PptParseParamOfBodyXml]目标文件为空！";
                return ksResult;
            }

            PptChartEnum enumKey = PptChartEnum.NotSupport;
            try
            {
                enumKey = (PptChartEnum)Enum.Parse(typeof(PptChartEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                enumKey = PptChartEnum.NotSupport;
            }

            if (enumKey == PptChartEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }

            try
            {
                using (PresentationDocument presentationDocument = PresentationDocument.Open(targetPptPath, false))
                {
                    PresentationPart presentationPart = presentationDocument.PresentationPart;
                    if (presentationPart == null)
                    {
                        ksResult.ErrInfo = "打开文件‘" + targetPptPath + "’出错";
                        return ksResult;
                    }

                    Presentation presentation = presentationPart.Presentation;
                    OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;
                    int slideCount = slideIds.Count;
                    // SlideNum is 1-based: with 5 slides, SlideNum 5 is the last slide that can be
                    // read.
                    if (this.SlideNum > slideCount)
                    {
                        ksResult.ErrInfo = "未在文件中找到指定的幻灯片！";
                        return ksResult;
                    }

                    DocumentFormat.OpenXml.Presentation.SlideId slideId = slideIds[this.SlideNum - 1] as DocumentFormat.OpenXml.Presentation.SlideId;
                    DocumentFormat.OpenXml.StringValue RelationshipId = slideId.RelationshipId;
                    DocumentFormat.OpenXml.Packaging.SlidePart slidePart = presentationPart.GetPartById(RelationshipId) as DocumentFormat.OpenXml.Packaging.SlidePart;

                    if (enumKey == PptChartEnum.ChartAnimationEffectOptions_Sequence)
                    {
                        string sequentially = "";
                        if (slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>() != null)
                        {
                            //图表类格式与文字类不同，需要指定是第几个图表类
                            int q = 0;
                            foreach (var buildGraph in slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>())
                            {
                                if (buildGraph == null)
                                {
                                    ksResult.ErrInfo = "考生未设置动画效果选项！";
                                    return ksResult;//找不到就返回
                                }
                                q++;
                                // The counter includes every BuildGraphics entry, whatever shape
                                // it targets. A ChartNum below 1 is treated as 1, and ChartNum 2
                                // stops at the second entry in document order.
                                if (q == (this.ChartNum < 1 ? 1 : this.ChartNum)) //按从前到后开始数，到第n个
                                {
                                    // BuildAsOne gives the fixed "as one object" text; otherwise
                                    // the string form of BuildChart's build attribute is used, or
                                    // the "whole batch" text when that attribute is absent.
                                    if (buildGraph.BuildAsOne != null)
                                    {
                                        sequentially = "作为一个对象";//拿到一个对象的值
                                    }
                                    else if (buildGraph.BuildSubElement.BuildChart != null)
                                    {
                                        sequentially = (buildGraph.BuildSubElement.BuildChart.Build != null ? buildGraph.BuildSubElement.BuildChart.Build.Value.ToString() : "整批发送");//拿到整批的值
                                    }

                                    break;//找到图表类设置的地方就停止
                                }
                            }
                        }

                        // sequentially stays empty when ChartNum exceeds the number of entries or
                        // the matched entry has neither child, and both cases are reported as no
                        // option set.
                        if (!string.IsNullOrEmpty(sequentially))
                        {
                            ksResult.KsAnswerTxt = sequentially;
                        }
                        else
                        {
                            ksResult.ErrInfo = "考生未设置动画效果选项！";
                        }
                    }
                }
            }
            catch
            {
                // Exceptions while opening or walking the package are reduced to this generic
                // message.
                ksResult.ErrInfo = "无效属性信息";
            }

            return ksResult;
        }
    }
}
