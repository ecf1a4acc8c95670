/*
 * Takes an object that must be a Word _Document and returns a KsAnswerOfString for the table row
 * and column selection check. It first checks the input type, then parses OpvbKey.PropKey into
 * WordTableSelectRowColEnum, ignoring case. Any key that cannot be parsed becomes NotSupport,
 * which is reported through ErrInfo.
 */
using System;
using DalmeNo.ParseParam;
using Microsoft.Office.Interop.Word;

namespace DalmeNo.Com
{
    /// <summary>
    /// 选择表格单元格
    /// </summary>
    class WordParseParamOfTableSelectRowColCom : AbstractWordParseParamOfTableSelectRowCol
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            _Document document = obj as _Document;
            if (document == null)
            {
                // The 'as' cast gives null both for a null obj and for any other type, so either
                // case ends up in this exception.
                throw new Exception("[WordParseParamOfTableSelectRowColCom]不是要求的MSWord._Document类型");
            }

            WordTableSelectRowColEnum propEnum = WordTableSelectRowColEnum.NotSupport;
            try
            {
                // Enum.Parse throws on a null, empty or unknown key name, and the catch below
                // turns each of those into NotSupport instead of letting it escape.
                propEnum = (WordTableSelectRowColEnum)Enum.Parse(typeof(WordTableSelectRowColEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propEnum = WordTableSelectRowColEnum.NotSupport;
            }

            if (propEnum == WordTableSelectRowColEnum.NotSupport)
            {
                // The error goes back inside the answer object instead of being thrown, so callers
                // must check ErrInfo.
                ksAnswer.ErrInfo = string.Format("不支持的属性类型！");
                return ksAnswer;
            }

            return ksAnswer;
        }
    }
}
