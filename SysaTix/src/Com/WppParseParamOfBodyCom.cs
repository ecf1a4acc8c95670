/*
 * Reads the in-document target of a hyperlink on one slide whose display text contains Find.
 * GetKsAnswer casts the object to a presentation, parses OpvbKey.PropKey into KsWppBodyEnum and
 * checks the slide count. For HyperlinkContent it scans the slide's hyperlinks. The matched
 * SubAddress becomes KsAnswerTxt, and an empty result becomes a not-found description.
 */
using System;
using System.Linq;
using PowerPoint;
using SysaTix.ParseParam;
using SysaTix.Utils;

namespace SysaTix.Com
{
    /// <summary>
    /// 文档主体内容操作点的参数解析:文档主体内容操作点的各种参数分别指定了这个操作点要做的事情
    /// 常规内容:包括:HyperlinkContent
    /// </summary>
    class WppParseParamOfBodyCom : IFindParseParam
    {

        /// <summary>
        /// 第几张幻灯片
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 超链接要查找的字符
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// SlideNum defaults to the first slide; Find has no default.
        /// </summary>
        public WppParseParamOfBodyCom()
        {
            this.SlideNum = 1;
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
                throw new Exception("[WppParseParamOfBodyCom]不是要求的WPP._Presentation类型！");
            }

            //解析属性key得到对象没有的属性类型
            KsWppBodyEnum propType = KsWppBodyEnum.NotSupport;
            try
            {
                // The parse ignores case. An unknown or null key throws, is caught and becomes
                // NotSupport.
                propType = (KsWppBodyEnum)Enum.Parse(typeof(KsWppBodyEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propType = KsWppBodyEnum.NotSupport;
            }
            //创建统一的返回值变量
            KsAnswerOfString retKsAnswer = new KsAnswerOfString();
            //检查属性是否受支持,如果不支持就写错误信息并返回
            if (propType == KsWppBodyEnum.NotSupport)
            {
                retKsAnswer.ErrInfo = "不支持的属性类型！";
                return retKsAnswer;
            }
            //检查考生文档的幻灯片数量是否少了？
            if (objPres.Slides.Count < this.SlideNum)
            {
                retKsAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                retKsAnswer.KsAnswerDescription = "指定的第" + this.SlideNum + "在文档中未找到。";
                return retKsAnswer;
            }

            // HyperlinkContent is the only branch; any other supported value returns the answer
            // with nothing set.
            if (propType == KsWppBodyEnum.HyperlinkContent)
            {
                int SlideCounts = objPres.Slides.Count;
                if (SlideCounts < this.SlideNum)
                {
                    retKsAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                }
                Slide tempSlide = objPres.Slides[SlideNum];
                int counts = tempSlide.Hyperlinks.Count;
                string text = "";
                if (counts > 0)
                {
                    // Every hyperlink is tested, and a later match overwrites an earlier one, so
                    // the last match on the slide wins. Example: links shown as "Home" with
                    // sub-address A and "Home page" with sub-address B, with Find "Home", give B.
                    foreach (Hyperlink hyper in tempSlide.Hyperlinks)
                    {
                        string text1 = hyper.TextToDisplay;
                        if (text1.IndexOf(this.Find) > -1)
                        {
                            // Only SubAddress is read, so a matching link that carries just an
                            // external Address leaves text empty and is reported as not found.
                            text = hyper.SubAddress;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(text))
                {

                    retKsAnswer.KsAnswerTxt = text;
                }
                else
                {

                    retKsAnswer.KsAnswerDescription = "在第" + this.SlideNum + "张幻灯片中未找到超链接地址。";
                }
            }
            return retKsAnswer;
        }
    }

}
