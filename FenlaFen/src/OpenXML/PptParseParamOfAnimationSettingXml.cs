/*
 * Reads one animation setting from a candidate's presentation so that it can be scored.
 * GetKsAnswer takes the file path from obj and maps OpvbKey.PropKey onto PptAnimationSettingEnum.
 * It then opens the package read-only and selects the slide numbered SlideNum. From there it
 * follows one of three branches. The first reads the build type of the BuildGraphics entry tied to
 * the TextFrame-th graphic frame. The second reads the filter of the slide's first AnimateEffect.
 * The third reads the delay percentage or text type of the Iterate element bound to the shape
 * whose text, built by GetShapeText, contains Define1. Values go into KsAnswerTxt and failures
 * into ErrInfo, and exceptions during reading become one generic message.
 */
using System;
using System.Linq;
using System.Text;
using FenlaFen.ParseParam;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using D = DocumentFormat.OpenXml.Drawing;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// 评分点解析器：Ppt动画设置
    /// </summary>
    internal class PptParseParamOfAnimationSettingXml : AbstractPptParseParamOfAnimationSetting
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
            // obj is expected to be the path string; anything else becomes null through the as
            // cast and is reported the same way as an empty path.
            string targetPptPath = obj as string;
            if (string.IsNullOrEmpty(targetPptPath))
            {
                ksResult.ErrInfo = "[PptParseParamOfAnimationSettingXml]目标文件为空！";
                return ksResult;
            }

            // NotSupport is both the starting value and the fallback, so an unknown or null
            // PropKey ends in the unsupported-property error below instead of an exception.
            PptAnimationSettingEnum enumKey = PptAnimationSettingEnum.NotSupport;
            try
            {
                // The parse ignores case, so "animeffectfilter" and "AnimEffectFilter" both select
                // the same setting.
                enumKey = (PptAnimationSettingEnum)Enum.Parse(typeof(PptAnimationSettingEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                enumKey = PptAnimationSettingEnum.NotSupport;
            }

            if (enumKey == PptAnimationSettingEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }

            try
            {
                // Opened read-only: the candidate's file is only read, never rewritten.
                using (PresentationDocument presentationDocument = PresentationDocument.Open(targetPptPath, false))
                {
                    PresentationPart presentationPart = presentationDocument.PresentationPart;
                    if (presentationPart != null && presentationPart.Presentation != null)
                    {
                        // build collects the result of the build-graphics and filter branches and
                        // is copied into KsAnswerTxt at the end; it stays "" when nothing matches.
                        string build = "";
                        BuildGraphics buildGraphics = new BuildGraphics();
                        SlidePart slidePart = null;
                        Presentation presentation = presentationPart.Presentation;
                        if (presentation.SlideIdList != null)
                        {
                            OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;
                            // SlideNum is 1-based: with 3 slides, SlideNum 3 reads index 2, and
                            // SlideNum 4 is rejected here.
                            if (this.SlideNum > slideIds.Count)
                            {
                                ksResult.ErrInfo = "SlideNum个数'" + this.SlideNum + "'大于考生作答幻灯片数量'" + slideIds.Count + "'。";
                                return ksResult;
                            }
                            // A SlideId only holds a relationship id; the presentation part
                            // resolves that id to the actual SlidePart.
                            string relId = ((SlideId)slideIds[this.SlideNum - 1]).RelationshipId;
                            slidePart = (SlidePart)presentationPart.GetPartById(relId);

                            if (enumKey == PptAnimationSettingEnum.AnimBuildByLevelEffect)
                            {
                                // sharpId holds the id of the TextFrame-th graphic frame (1-based,
                                // in document order), taken from its first
                                // NonVisualDrawingProperties; it stays "" when the slide has no
                                // frame or TextFrame exceeds the frame count.
                                string sharpId = "";
                                if (slidePart.Slide.Descendants<GraphicFrame>().FirstOrDefault() != null)
                                {
                                    if (this.TextFrame <= slidePart.Slide.Descendants<GraphicFrame>().Count())
                                    {
                                        var id = slidePart.Slide.Descendants<GraphicFrame>().ElementAt(this.TextFrame - 1).Descendants<NonVisualDrawingProperties>().FirstOrDefault();
                                        if (id != null)
                                        {
                                            sharpId = (string)slidePart.Slide.Descendants<GraphicFrame>().ElementAt(this.TextFrame - 1).Descendants<NonVisualDrawingProperties>().ElementAt(0).Id;
                                        }
                                    }
                                }

                                if (slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>().FirstOrDefault() != null)
                                {
                                    // The BuildGraphics entries are scanned in document order and
                                    // the first one whose ShapeId text equals sharpId is taken;
                                    // the break keeps buildGraphics pointing at that match, and
                                    // flag records that one was found.
                                    int count = slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>().Count();
                                    int flag = 0;
                                    if (count > 0)
                                    {
                                        for (int i = 0; i < count; i++)
                                        {
                                            buildGraphics = slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>().ElementAtOrDefault(i);
                                            if (buildGraphics.ShapeId.Value.Equals(sharpId))
                                            {
                                                flag = 1;
                                                break;
                                            }
                                        }

                                        if (flag == 1)
                                        {
                                            // Mapping of the matched entry: a BuildAsOne child
                                            // gives "AsOne"; otherwise a BuildDiagram with no
                                            // build attribute gives "All", and its build text
                                            // "lvlAtOnce" or "one" gives "AtOnce" or "one". Any
                                            // other case leaves build as "".
                                            BuildAsOne buildAsone = new BuildAsOne();
                                            buildAsone = buildGraphics.BuildAsOne;
                                            if (buildAsone != null)
                                            {
                                                build = "AsOne";
                                            }
                                            else if (buildGraphics.Descendants<D.BuildDiagram>().FirstOrDefault() != null)
                                            {
                                                if (buildGraphics.Descendants<D.BuildDiagram>().FirstOrDefault().Build == null)
                                                {
                                                    build = "All";
                                                }
                                                else if (buildGraphics.Descendants<D.BuildDiagram>().FirstOrDefault().Build.Value.ToString().Equals("lvlAtOnce"))
                                                {
                                                    build = "AtOnce";
                                                }
                                                else if (buildGraphics.Descendants<D.BuildDiagram>().FirstOrDefault().Build.Value.ToString().Equals("one"))
                                                {
                                                    build = "one";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (enumKey == PptAnimationSettingEnum.AnimEffectFilter)
                            {
                                // This takes the first AnimateEffect anywhere on the slide,
                                // regardless of which shape it animates, and returns the string
                                // form of its Filter attribute.
                                if (slidePart.Slide.Descendants<AnimateEffect>().FirstOrDefault() != null)
                                {
                                    build = slidePart.Slide.Descendants<AnimateEffect>().First().Filter.ToString();
                                }
                            }
                            else if (enumKey == PptAnimationSettingEnum.AnimEffect_FadeDelayTimePerc || enumKey == PptAnimationSettingEnum.AnimEffect_FadeTextType)
                            {
                                // The text is matched against Define1 to find the shape id that
                                // the fade animation targets through its ShapeTarget.
                                var timing = slidePart.Slide.Descendants<Timing>().FirstOrDefault();
                                if (timing != null)
                                {
                                    //Define1是一个文本块（标题），通常具有2级段落，且段落文本与此定义类似。
                                    //Define1应该是一个关键字，相关的'淡出'动画会附着在shapeId的SpTgt属性上，以它锁定淡出动画具人
                                    string shapeId = null;
                                    // Shapes are checked in document order and the first whose
                                    // text contains Define1 wins, so a later shape with the same
                                    // text is never considered.
                                    foreach (var shapeItem in slidePart.Slide.Descendants<Shape>())
                                    {
                                        string shapeText = GetShapeText(shapeItem);


                                        if (!string.IsNullOrEmpty(shapeText) && shapeText.Contains(this.Define1))
                                        { 
                                            shapeId = shapeItem.NonVisualShapeProperties.NonVisualDrawingProperties.Id.Value.ToString();
                                            break;
                                        }
                                    }


                                    // Each Iterate is tied to a shape through the first
                                    // ShapeTarget found under the Iterate's parent element.
                                    foreach (var iterate in timing.Descendants<Iterate>())
                                    {
                                        if (iterate == null)
                                        {
                                            continue;
                                        }


                                        //获取绑定的shape标识
                                        ShapeTarget shapeTarget = iterate.Parent.Descendants<ShapeTarget>().FirstOrDefault();
                                        string target = shapeTarget.ShapeId.Value;

                                        //与shapeId比较，相同则找到设置的动画，视具体指标拿到相关的值
                                        if (!string.IsNullOrEmpty(shapeId) && shapeId.Equals(target))
                                        {
                                            switch (enumKey)
                                            {
                                                case PptAnimationSettingEnum.AnimEffect_FadeDelayTimePerc://延迟百分比
                                                    // The delay comes from the Val of the Iterate's
                                                    // TimePercentage element, as text.
                                                    ksResult.KsAnswerTxt = iterate.TimePercentage.Val.ToString();
                                                    break;
                                                case PptAnimationSettingEnum.AnimEffect_FadeTextType://文本类型
                                                    // Without a type attribute the iteration is by element ("el").
                                                    ksResult.KsAnswerTxt = (iterate.Type ?? new EnumValue<IterateValues>(IterateValues.Element)).ToString();
                                                    break;
                                            }
                                            // Returning here skips the not-found error and the
                                            // later overwrite of KsAnswerTxt with build.
                                            return ksResult;
                                        }
                                    }
                                }

                                // After this error, KsAnswerTxt is still set to build (""),
                                // because the assignment that follows runs for every branch.
                                ksResult.ErrInfo = "根据参数没有找到动画设置";
                            }

                            ksResult.KsAnswerTxt = build;
                        }
                        else
                        {
                            // Reached when the presentation has no SlideIdList, so no slide can be
                            // looked up.
                            ksResult.KsAnswerDescription = "目前尚未对【" + enumKey.ToString() + "】属性进行解析。";
                        }
                    }
                }
            }
            catch
            {
                // Any exception while opening or walking the package is reduced to this message,
                // without its details.
                ksResult.ErrInfo = "无效属性信息";
            }

            return ksResult;
        }

        /// <summary>
        /// Joins all text runs of each paragraph and appends the paragraph followed by a line
        /// break, skipping paragraphs without text. For example, paragraphs "Title", "" and "Sub"
        /// give "Title", newline, "Sub", newline, so the Contains test on Define1 sees only the
        /// non-empty lines.
        /// </summary>
        private string GetShapeText(Shape shp)
        {
            StringBuilder shpText = new StringBuilder();

            foreach (D.Paragraph p in shp.Descendants<D.Paragraph>())
            {
                StringBuilder str = new StringBuilder();
                foreach (D.Text text in p.Descendants<D.Text>())
                {
                    str.Append(text.Text);
                }

                if (str.Length > 0)
                {
                    shpText.AppendLine(str.ToString());
                }

            }

            return shpText.ToString();
        }
    }
}
