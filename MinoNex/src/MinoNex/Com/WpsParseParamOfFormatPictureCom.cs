/*
 * Inspects the pictures in a WPS document and reports their names, wrap types or reflection types,
 * or counts them. GetKsAnswer checks the input type and maps OpvbKey.PropKey to KSWpsPictureEnu.
 * It then walks the floating Shapes and appends one "name_value|" entry per picture for the
 * listing properties. Next it walks the InlineShapes, which only add to the count. For
 * PictureCount the combined count replaces the answer text.
 */
extern alias Wps;
using MinoNex.ParseParam;
using MinoNex.Utils;
using System;
using WordApi = Wps;
using System.Runtime.InteropServices;
using Office = Microsoft.Office.Core;
namespace MinoNex.Com
{
    /// <summary>
    /// WPS选择图片属性类
    /// </summary>
    class WpsParseParamOfFormatPictureCom : IFindParseParam
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            WordApi.Word._Document doc = obj as WordApi.Word._Document;

            if (doc == null)
            {
                ksAnswer.ErrInfo = "[WordParseParamOfFormatPictureCom]不是要求的WPS._Document类型";
                return ksAnswer;
            }

            KSWpsPictureEnu caseType = KSWpsPictureEnu.NotSupport;
            try
            {
                // Parsing ignores case; an unparsable key becomes NotSupport.
                caseType = (KSWpsPictureEnu)Enum.Parse(typeof(KSWpsPictureEnu), OpvbKey.PropKey, true);
            }
            catch
            {
                caseType = KSWpsPictureEnu.NotSupport;
            }
            if (caseType == KSWpsPictureEnu.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！"; return ksAnswer;
            }
            try
            {
                int picCount = 0;
                // Only floating shapes are listed; inline pictures never appear in the name, wrap
                // or reflection answers.
                foreach (WordApi.Word.Shape shape in doc.Shapes)
                {
                    // Shapes other than pictures, such as text boxes or drawings, are skipped.
                    if (shape.Type == Office.MsoShapeType.msoPicture)
                    {
                        picCount++;
                        switch (caseType)
                        {
                            case KSWpsPictureEnu.WrapFormat:
                                // Each picture adds its name, an underscore, its wrap type name
                                // and a "|", so two pictures give "A_x|B_y|" with a trailing
                                // separator.
                                ksAnswer.KsAnswerTxt += shape.Name + "_" + shape.WrapFormat.Type.ToString() + "|";
                                break;
                            case KSWpsPictureEnu.ReflectionType:
                                ksAnswer.KsAnswerTxt += shape.Name + "_" + shape.Reflection.Type.ToString() + "|";
                                break;
                            case KSWpsPictureEnu.PictureName:
                                ksAnswer.KsAnswerTxt += shape.Name + "|";
                                break;
                            default: break;
                        }
                    }
                }

                // Inline pictures are walked only to add to picCount.
                foreach (WordApi.Word.InlineShape inlineShape in doc.InlineShapes)
                {
                    if (inlineShape.Type == WordApi.Word.WdInlineShapeType.wdInlineShapePicture)
                    {              
                            picCount++;                     
                    }
                }
                // For PictureCount the loops above appended nothing, and the total of floating
                // plus inline pictures becomes the whole answer; for example, 2 floating and 1
                // inline give "3".
                if (caseType == KSWpsPictureEnu.PictureCount)
                {
                    ksAnswer.KsAnswerTxt = picCount.ToString();
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }
    }
}
