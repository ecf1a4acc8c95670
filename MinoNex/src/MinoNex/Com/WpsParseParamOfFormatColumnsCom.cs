/*
 * Reads text-column settings from a WPS document for the paragraph chosen by Para, and returns
 * them as text in a KsAnswerOfString. GetKsAnswer first checks that the input is a WPS _Document
 * and maps OpvbKey.PropKey to KSWpsFormatColumnsEnum. It then checks the paragraph number, and if
 * the paragraph contains Find, it hands that paragraph's page-setup TextColumns to
 * SetFormatColumnsValue, which formats the single value asked for. Any COM exception becomes the
 * error text "无效属性信息".
 */
extern alias Wps;
using MinoNex.ParseParam;
using MinoNex.Utils;
using System;
using WordApi = Wps;
namespace MinoNex.Com
{
    /// <summary>
    /// 纸张栏数
    /// </summary>
    class WpsParseParamOfFormatColumnsCom : IFindParseParam
    {
        /// <summary>
        /// 1-based index of the paragraph whose column settings are read.
        /// </summary>
        public int Para { get; set; }
        /// <summary>
        /// Text that must occur in paragraph Para before any value is returned; if it is absent,
        /// KsAnswerTxt stays unset and ErrInfo is empty.
        /// </summary>
        public string Find { get; set; }
        public int FndCount { get; set; }
        /// <summary>
        /// Unit handed to ScoringConst.PointsToCm_Mm_Inch when the column width is converted from
        /// points.
        /// </summary>
        public string ConversionUnit { get; set; }
        public WpsParseParamOfFormatColumnsCom()
        {
            // Defaults give the first paragraph, a count of 1 and millimetres.
            this.Para = 1; this.FndCount = 1;
            this.ConversionUnit = "毫米";
        }
        /// <summary>
        /// 分栏格式查询
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            WordApi.Word._Document doc = obj as WordApi.Word._Document;

            if (doc == null)
            {
                ksAnswer.ErrInfo = "[WpsParseParamOfFormatParaGraphCom]不是要求的WPS._Document类型";
                return ksAnswer;
            }

            KSWpsFormatColumnsEnum caseType = KSWpsFormatColumnsEnum.NotSupport;
            try
            {
                // Parsing ignores case, and any name that does not parse falls back to NotSupport,
                // so an unknown key ends in the same error as NotSupport itself.
                caseType = (KSWpsFormatColumnsEnum)Enum.Parse(typeof(KSWpsFormatColumnsEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                caseType = KSWpsFormatColumnsEnum.NotSupport;
            }

            if (caseType == KSWpsFormatColumnsEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！"; return ksAnswer;
            }
            try
            {
                int PagCount = doc.Paragraphs.Count;
                // Only a positive Para beyond the paragraph count is rejected here; Word's
                // Paragraphs collection counts from 1.
                if (this.Para > 0 && this.Para > PagCount)
                {
                    ksAnswer.ErrInfo = "考生文档段落数量小于指定段落参数！";
                    return ksAnswer;
                }
                WordApi.Word.Range docRange = null;
                // This is a plain ordinal substring test on the paragraph text, including its
                // trailing paragraph mark.
                if(doc.Paragraphs[this.Para].Range.Text.IndexOf(this.Find)>-1)
                {
                    docRange = doc.Paragraphs[this.Para].Range;
                    // Columns belong to the section's page setup, so the value describes the
                    // section that holds the paragraph, not the paragraph alone.
                    ksAnswer.KsAnswerTxt = SetFormatColumnsValue(docRange.PageSetup.TextColumns, caseType);
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

        /// <summary>
        /// 获取查询对象的值
        /// </summary>
        /// <param name="TextColumns"></param>
        /// <param name="Enu"></param>
        /// <returns></returns>
        private string SetFormatColumnsValue(WordApi.Word.TextColumns TextColumns, KSWpsFormatColumnsEnum Enu)
        {
            string strAnswer = System.String.Empty;
            if (TextColumns != null)
            {
                switch (Enu)
                {
                    //纸张栏数
                    case KSWpsFormatColumnsEnum.Columns:
                        strAnswer = TextColumns.Count.ToString(); break;
                    //栏宽
                    case KSWpsFormatColumnsEnum.ColumnWidth:
                        // Width arrives in points and is converted to ConversionUnit before it is
                        // turned into a string.
                        strAnswer =ScoringConst.PointsToCm_Mm_Inch( TextColumns.Width, ConversionUnit).ToString(); break;
                    //栏线
                    case KSWpsFormatColumnsEnum.ColLine:
                        // The COM boolean uses -1 for true, so negating it gives "1" when a line
                        // is drawn between columns and "0" when none is.
                        strAnswer = (TextColumns.LineBetween * -1).ToString(); break;
                }
            }
            return strAnswer;
        }
    }
}
