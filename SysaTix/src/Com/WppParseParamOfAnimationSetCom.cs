/*
 * Reads the animation effect type of one shape on one slide for scoring. GetKsAnswer casts the
 * incoming object to a presentation and turns OpvbKey.PropKey into a KsWppAnimationSetEnum value.
 * It checks that the slide exists, then walks the slide's main animation sequence, filtering
 * effects by display name, z-order position and occurrence count. The chosen effect's type name
 * becomes KsAnswerTxt; otherwise KsAnswerDescription or ErrInfo tells why nothing was read.
 */
using System;
using System.Linq;
using PowerPoint;
using SysaTix.ParseParam;
using SysaTix.Utils;

namespace SysaTix.Com
{
    /// <summary>
    /// 动画设置:整体动画、动画方案等
    /// From MS PowerPoint 13.0 Object Library
    /// MsoAnimEffect 枚举值：https://msdn.microsoft.com/zh-cn/library/office/ff766189.aspx
    /// <add key="Find" value="msoAnimEffectAppear,动画方案" />
    /// </summary>
    class WppParseParamOfAnimationSetCom : IFindParseParam
    {

        /// <summary>
        /// 第几张幻灯片
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 表框的第几个，区别于Shape
        /// 值为-1时，查找所有的shape框
        /// </summary>
        public int TextFrame { get; set; }

        /// <sumary>
        /// 要找的内容
        /// <sumary>
        public string ClassContent { get; set; }

        /// <sumary>
        /// 形状类型名称
        /// <sumary>
        public string ShapeType { get; set; }

        /// <sumary>
        /// 出现顺序号
        /// <sumary>
        public int ShapeTypeNum { get; set; }

        /// <summary>
        /// The defaults point at the first slide and at the shape whose z-order position is 1.
        /// </summary>
        public WppParseParamOfAnimationSetCom()
        {
            this.SlideNum = 1;
            this.TextFrame = 1;
        }

        /// <summary>
        /// 解析一个参数
        /// </summary>
        /// <param name="obj">要操作的文档首个对象</param>
        /// <param name="scoringResourcePath">评分资源路径</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            //必须的优质化操作：将obj转化为可操作的文档对象类型
            _Presentation objPres = obj as _Presentation;
            if (objPres == null)
            {
                throw new Exception("[WppParseParamOfAnimationSetCom]不是要求的WPP._Presentation类型！");
            }
            //解析属性key得到对象没有的属性类型
            KsWppAnimationSetEnum propType = KsWppAnimationSetEnum.NotSupport;
            try
            {
                // Parsing ignores case. A key that is not an enum member, or a null key, throws,
                // is caught and ends in NotSupport.
                propType = (KsWppAnimationSetEnum)Enum.Parse(typeof(KsWppAnimationSetEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propType = KsWppAnimationSetEnum.NotSupport;
            }
            //创建统一的返回值变量
            KsAnswerOfString retKsAnswer = new KsAnswerOfString();
            //检查属性是否受支持,如果不支持就写错误信息并返回
            if (propType == KsWppAnimationSetEnum.NotSupport)
            {
                retKsAnswer.ErrInfo = "不支持的属性类型！";
                return retKsAnswer;
            }
            //检查考生文档的幻灯片数量是否少了？
            if (objPres.Slides.Count < this.SlideNum)
            {
                // A SlideNum larger than the slide count stops here, before Slides is indexed with
                // it.
                retKsAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                retKsAnswer.KsAnswerDescription = "指定的第" + this.SlideNum + "在文档中未找到。";
                return retKsAnswer;
            }
            PowerPoint.Slide tempSlide = objPres.Slides[this.SlideNum];
            string message = "";
            // Only AnimEffect reads anything; any other supported value leaves message empty and
            // ends in the not-found description.
            if (propType == KsWppAnimationSetEnum.AnimEffect)
            {
                // MainSequence counts from 1, so the loop runs from 1 through Count.
                int index = tempSlide.TimeLine.MainSequence.Count;
                int num = 0;
                for(int i = 1; i <= index; i++)
                {
                    // The trimmed DisplayName must contain ShapeType, and the effect's shape must
                    // sit at z-order position TextFrame unless TextFrame is 0, which accepts any
                    // shape.
                    string animEffecNam = tempSlide.TimeLine.MainSequence[i].DisplayName.Trim();
                    if (!string.IsNullOrEmpty(animEffecNam) && animEffecNam.Contains(this.ShapeType)
                        && (tempSlide.TimeLine.MainSequence[i].Shape.ZOrderPosition == this.TextFrame
                        || this.TextFrame == 0))
                    {
                        // num counts matching effects only when an occurrence number is asked for,
                        // and it counts exit effects too. Example: ShapeTypeNum 2 with matches at
                        // i = 1, 3 and 4 gives num 1, 2 and 3, so only i = 3 can set message, and
                        // not if it is an exit effect.
                        if (this.ShapeTypeNum > 0)
                            num++;
                        // With ShapeTypeNum 0, every matching entrance effect overwrites message,
                        // so the last one in the sequence is reported.
                        if ((this.ShapeTypeNum == 0 || this.ShapeTypeNum == num) && tempSlide.TimeLine.MainSequence[i].Exit == MsoTriState.msoFalse)
                        {
                            if (string.IsNullOrEmpty(this.ClassContent))
                                message = tempSlide.TimeLine.MainSequence[i].EffectType.ToString();
                            else
                                message = (string)((dynamic)tempSlide.TimeLine.MainSequence[i]).EffectType.ToString(); 
                        }

                    }
                }
            }
            if (!string.IsNullOrEmpty(message))
                retKsAnswer.KsAnswerTxt = message;
            else
                retKsAnswer.KsAnswerDescription = string.Format("在第{0}张幻灯片中未找到指定的{1}", this.SlideNum, this.ClassContent);
            return retKsAnswer;
        }
    }
}
