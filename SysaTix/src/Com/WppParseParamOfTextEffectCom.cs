/*
 * Answers grading queries about WordArt shapes and slide-level settings in a PowerPoint
 * presentation, returning each value as text in a KsAnswerOfString. Both classes follow the same
 * steps: cast the input, parse OpvbKey.PropKey into their own enum with NotSupport as the
 * fallback, check the slide bounds, then read one property. Bound and key failures are reported
 * through ErrInfo, while a wrong input type throws.
 */
using System;
using System.Linq;
using PowerPoint;
using SysaTix.ParseParam;

namespace SysaTix.Com
{
    /// <summary>
    /// 艺术字相关参数
    /// </summary>
    class WppParseParamOfTextEffectCom : IFindParseParam
    {
        /// <summary>
        /// 考点目标的页号
        /// </summary>
        public int SlideNum { get; set; }
        /// <summary>
        /// 考点目标在第几个Shape上
        /// </summary>
        public int ShapeNum { get; set; }

        public WppParseParamOfTextEffectCom()
        {
            // Both indexes default to the first slide and the first shape, which are 1-based in
            // PowerPoint.
            this.SlideNum = 1;
            this.ShapeNum = 1;
        }
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Presentation objCurDoc = obj as _Presentation;
            if (objCurDoc == null)
            {
                throw new Exception("[WppParseParamOfTextEffectCom]不是要求的WPP._Presentation类型！");
            }

            KsWppTextEffectEnum ksPropEnum = KsWppTextEffectEnum.NotSupport;
            try
            {
                // The parse ignores case, and any parse failure becomes NotSupport through the
                // catch below.
                ksPropEnum = (KsWppTextEffectEnum)Enum.Parse(typeof(KsWppTextEffectEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                ksPropEnum = KsWppTextEffectEnum.NotSupport;
            }
            KsAnswerOfString resultKsAnswer = new KsAnswerOfString();
            if (ksPropEnum == KsWppTextEffectEnum.NotSupport)
            {
                resultKsAnswer.ErrInfo = "不支持的属性类型！";
                return resultKsAnswer;
            }

            //判断幻灯片的个数，若不存在直接返回
            if (objCurDoc.Slides.Count < SlideNum)
            {
                resultKsAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                resultKsAnswer.KsAnswerDescription = "指定的第" + SlideNum + "幻灯片在文档中未找到。";
                return resultKsAnswer;
            }

            //文档中有艺术字
            Slide objSlide = objCurDoc.Slides[this.SlideNum];
            // ShapeNum is checked against every shape on the slide, not only WordArt.
            if (objSlide.Shapes.Count < this.ShapeNum)
            {
                resultKsAnswer.ErrInfo = "指定的第" + ShapeNum + "在文档中未找到！";
                resultKsAnswer.KsAnswerDescription = "指定的第" + ShapeNum + "在文档中未找到。";
                return resultKsAnswer;
            }

            // ShapeNum is a position among all shapes, so with shapes [title, picture, WordArt]
            // the WordArt is ShapeNum 3.
            Shape objShape = objSlide.Shapes[ShapeNum];

            /*描  述：属性设置中的“文本内容”*/
            if (ksPropEnum == KsWppTextEffectEnum.TextEffectContent)
            {
                resultKsAnswer.KsAnswerTxt = objShape.TextEffect.Text;
            }
            /*描  述：属性设置中的“艺术字类型”*/
            else if (ksPropEnum == KsWppTextEffectEnum.TextEffectFont)
            {
                // An unmatched key leaves KsAnswerTxt unset and falls through to the return.
                resultKsAnswer.KsAnswerTxt = objShape.TextEffect.FontName.ToString();
            }
            /*描  述：属性设置中的“字号”*/
            else if (ksPropEnum == KsWppTextEffectEnum.TextEffectPoints)
            {
                resultKsAnswer.KsAnswerTxt = objShape.TextEffect.FontSize.ToString();
            }
            return resultKsAnswer;
        }
    }

    /// <summary>
    /// 幻灯片转换参数
    /// </summary>
    class WppParseParamOfTransitionCom : IFindParseParam
    {
        /// <summary>
        /// 考点目标所在幻灯片编号
        /// </summary>
        public int SlideNum { get; set; }
        public WppParseParamOfTransitionCom()
        {
            this.SlideNum = 1;
        }
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // This cast targets Presentation rather than _Presentation.
            Presentation objCurDoc = obj as Presentation;
            if (objCurDoc == null)
            {
                throw new Exception("[WppParseParamOfTransitionCom]不是要求的WPP._Presentation类型！");
            }

            KsWppTransitioneEnum ksPropEnum = KsWppTransitioneEnum.NotSupport;
            try
            {
                ksPropEnum = (KsWppTransitioneEnum)Enum.Parse(typeof(KsWppTransitioneEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                ksPropEnum = KsWppTransitioneEnum.NotSupport;
            }
            KsAnswerOfString resultKsAnswer = new KsAnswerOfString();
            if (ksPropEnum == KsWppTransitioneEnum.NotSupport)
            {
                resultKsAnswer.ErrInfo = "不支持的属性类型！";
                return resultKsAnswer;
            }

            //判断幻灯片的个数，若不存在直接返回
            if (ksPropEnum == KsWppTransitioneEnum.Layout || ksPropEnum == KsWppTransitioneEnum.Show_EntryEffect || ksPropEnum == KsWppTransitioneEnum.TemplateName)
            {
                if (objCurDoc.Slides.Count < SlideNum)
                {
                    resultKsAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return resultKsAnswer;
                }
                Slide objCurSlide = objCurDoc.Slides[SlideNum];
                /*描  述：属性设置中的“幻灯片版式”*/
                if (ksPropEnum == KsWppTransitioneEnum.Layout)
                {
                    // The numeric layout value is the compared answer, and its enum name is kept
                    // in the description for readability.
                    resultKsAnswer.KsAnswerTxt = ((int)objCurSlide.Layout).ToString();

                    resultKsAnswer.KsAnswerDescription = objCurSlide.Layout.ToString();
                }
                /*描  述：切换幻灯片时的“进入动画”*/
                else if (ksPropEnum == KsWppTransitioneEnum.Show_EntryEffect)
                {
                    resultKsAnswer.KsAnswerTxt = objCurSlide.SlideShowTransition.EntryEffect.ToString();
                }
                /*幻灯片所用的模板的名称*/
                else if (ksPropEnum == KsWppTransitioneEnum.TemplateName)
                {
                    resultKsAnswer.KsAnswerTxt = objCurSlide.Design.Name.ToString();
                }
            }
            /*描  述：属性设置中的“页面大小”*/
            else if (ksPropEnum == KsWppTransitioneEnum.SlideSize)
            {
                // Convert.ToInt32 turns the SlideSize enum into its numeric value, so the answer
                // is compared as a number string rather than a name.
                resultKsAnswer.KsAnswerTxt = Convert.ToInt32(objCurDoc.PageSetup.SlideSize).ToString();
            }
            return resultKsAnswer;
        }
    }
}
