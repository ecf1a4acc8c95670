/*
 * Reads a value chain from a Word object for scoring and formats it as answer text, and finds a
 * document style by name. GetKsAnswer picks a formatter from the first "|" field of Define3. It
 * then fetches values through GetObjPropertyChain using Define1 and Define2, and either maps each
 * requested property or formats the whole result. GetStyle scans the document's styles.
 */
using DalmeNo.ParseParam;
using DalmeNo.Utils;
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;

namespace DalmeNo.Com
{
    internal partial class ParseParamOfCommonCom : AbstractParseParamOfCommon
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            try
            {
                Func<string, string> processRes = null;
                // The first "|" segment chooses the formatter; any unlisted keyword returns values
                // unchanged.
                string[] tmp = Define3.Split('|');
                switch (tmp[0])
                {
                    case "TOCM":
                        processRes = (r) => (ScoringConst.PToCm(Convert.ToSingle(r))).ToString("f1");
                        break;
                    case "TOCM2":
                        processRes = (r) => (ScoringConst.PToCm(Convert.ToSingle(r))).ToString("f2");
                        break;
                    case "NOEMPTYLINE":
                        processRes = (r) => r.Replace("\r","").Replace("\n","");
                        break;
                    default:
                        processRes = (r) => r;
                        break;
                }
                string errMsg = string.Empty;
                string property = string.Empty; ;
                string r2 = GetObjPropertyChain(obj, Define1, Define2, ref property, ref errMsg);
                ksAnswer.ErrInfo = errMsg;
                if (!string.IsNullOrEmpty(Define2))
                {
                    // Each requested property starts with a placeholder meaning the property is
                    // absent; duplicate names in Define2 make ToDictionary throw, which the catch
                    // turns into an error.
                    var dicPropertys = Define2.Split('|').ToDictionary(s => s, s => "无此属性");
                    foreach (var item in r2.Split('|'))
                    {
                        // Items look like "Name:Value"; only the "Name:" text is removed, so
                        // "Size:12" yields "12".
                        var keyValue = item.Split(':');
                        if (dicPropertys.ContainsKey(keyValue[0]))
                            dicPropertys[keyValue[0]] = item.Replace(keyValue[0] + ":", "");
                    }
                    // NOKEY anywhere in Define3 drops the names; output order follows Define2.
                    if (Define3.Contains("NOKEY"))
                        ksAnswer.KsAnswerTxt = string.Join("|",dicPropertys.Select(s => processRes(s.Value)));
                    else
                        ksAnswer.KsAnswerTxt = string.Join("|",dicPropertys.Select(s => s.Key + ":" + processRes(s.Value)));
                }
                else
                {
                    ksAnswer.KsAnswerTxt = processRes(r2);//获取的评分取到的值
                }
            }
            catch
            {
                // Any failure, including an unparsable number under TOCM, leaves the answer text
                // unset.
                ksAnswer.ErrInfo = "无效属性信息";//表示属性关系错误，和拐不到对象
            }
            return ksAnswer;
        }
        private Style GetStyle(dynamic doc, string find, out string errMsg)
        {
            errMsg = string.Empty;
            Style style = null;
            foreach (var item in doc.Styles)
            {
                var currentStyle = (Microsoft.Office.Interop.Word.Style)item;
                var styleName = currentStyle.NameLocal;
                // Spaces are ignored, so "Heading 1" matches "Heading1"; the first match wins.
                if (styleName.Replace(" ","").Equals(find.Replace(" ",""))!=false)
                {
                    style = currentStyle;
                    break;
                }
            }
            if (style == null)
            {
                errMsg = string.Format("找不到名称为{0}的样式", find);
            }
            return style;
        }
    }
}
