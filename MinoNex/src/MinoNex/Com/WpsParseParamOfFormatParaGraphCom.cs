/*
 * Reads one paragraph-format or drop-cap property from a WPS document and returns it as text.
 * GetKsAnswer checks that the input is a WPS _Document, maps OpvbKey.PropKey to
 * KSWpsFormatParaGraphEnum and checks that Para lies within the paragraph count. It then reads the
 * chosen property from paragraph Para, formats it with ToString or, for the drop-cap distance,
 * converts it through ScoringConst.PointsToCm_Mm_Inch using ConversionUnit. Errors from the COM
 * calls are caught and reported as "无效属性信息", and the value read so far is still placed in
 * KsAnswerTxt.
 */
extern alias Wps;
using MinoNex.ParseParam;
using MinoNex.Utils;
using System;
using WordApi = Wps;
namespace MinoNex.Com
{
    /// <summary>
    /// Wsp段落格式查询类
    /// </summary>
    class WpsParseParamOfFormatParaGraphCom : IFindParseParam
    {
        #region Query parameters
        /// <summary>
        /// 1-based paragraph index into doc.Paragraphs.
        /// </summary>
        public int Para { get; set; }
        public int DropCapNum { get; set; }
        /// <summary>
        /// Pattern or text for the paragraph query.
        /// </summary>
        public string FindWordString { get; set; }
        /// <summary>
        /// Target unit for the drop-cap distance, which the document reports in points.
        /// </summary>
        public string ConversionUnit { get; set; }
        #endregion
        public WpsParseParamOfFormatParaGraphCom()
        {
            this.Para = 1;
            this.DropCapNum = 1;
            // Millimetres are the default unit.
            this.ConversionUnit = "毫米";
        }
        /// <summary>
        /// 段落格式查询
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

            KSWpsFormatParaGraphEnum caseType = KSWpsFormatParaGraphEnum.NotSupport;
            try
            {
                // The name is matched ignoring case; a parse failure is folded into NotSupport so
                // that both cases share one error.
                caseType = (KSWpsFormatParaGraphEnum)Enum.Parse(typeof(KSWpsFormatParaGraphEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                caseType = KSWpsFormatParaGraphEnum.NotSupport;
            }
            if (caseType == KSWpsFormatParaGraphEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！"; return ksAnswer;
            }
            string paraValue = string.Empty;
            try
            {
                int PagCount = doc.Paragraphs.Count;
                // A Para of zero or below passes this check, and the indexer that follows then
                // decides what happens.
                if (this.Para > 0 && this.Para > PagCount)
                {
                    ksAnswer.ErrInfo = "考生文档段落数量小于指定段落参数！";
                    return ksAnswer;
                }
                // Each case reads straight from doc.Paragraphs[Para], so only paragraph Para is
                // examined.
                switch (caseType)
                {
                    //段落对齐方式 
                    case KSWpsFormatParaGraphEnum.Alignment:
                        // Enum values such as alignment come back as their member names, not as
                        // numbers.
                        paraValue = doc.Paragraphs[this.Para].Alignment.ToString(); break;
                    case KSWpsFormatParaGraphEnum.CharacterFirstIndent:
                        // The character-unit properties give indents in character widths rather
                        // than points.
                        paraValue = doc.Paragraphs[this.Para].CharacterUnitFirstLineIndent.ToString(); break;
                    case KSWpsFormatParaGraphEnum.LineUnitBefore:
                        paraValue = doc.Paragraphs[this.Para].LineUnitBefore.ToString(); break;
                    case KSWpsFormatParaGraphEnum.LineUnitAfter:
                        paraValue = doc.Paragraphs[this.Para].LineUnitAfter.ToString(); break;
                    case KSWpsFormatParaGraphEnum.CharacterLeftIndent:
                        paraValue = doc.Paragraphs[this.Para].CharacterUnitLeftIndent.ToString(); break;
                    case KSWpsFormatParaGraphEnum.CharacterRightIndent:
                        paraValue = doc.Paragraphs[this.Para].CharacterUnitRightIndent.ToString(); break;
                    case KSWpsFormatParaGraphEnum.LineSpacingRule:
                        // The rule comes back as an enum name; the spacing amount itself is not
                        // read.
                        paraValue = doc.Paragraphs[this.Para].LineSpacingRule.ToString(); break;
                    //首字下沉属性值
                    //获取首字下沉初始位置对象
                    case KSWpsFormatParaGraphEnum.DropCap_Position:
                        // Drop-cap properties go through the paragraph's DropCap object; a
                        // paragraph without a drop cap still returns its position value.
                        paraValue = doc.Paragraphs[this.Para].DropCap.Position.ToString(); break;
                    //获取首字下沉初始位置的字体对象
                    case KSWpsFormatParaGraphEnum.DropCap_FontName:
                        paraValue = doc.Paragraphs[this.Para].DropCap.FontName.ToString(); break;
                    //获取首字下沉初始位置的文本行数
                    case KSWpsFormatParaGraphEnum.DropCap_LinesToDrop:
                        paraValue = doc.Paragraphs[this.Para].DropCap.LinesToDrop.ToString(); break;
                    //获取首字下沉初始位置的文本的距离（磅）
                    case KSWpsFormatParaGraphEnum.DropCap_DistanceFromText:
                        // This is the only case that converts units, from points to
                        // ConversionUnit.
                        paraValue = ScoringConst.PointsToCm_Mm_Inch(doc.Paragraphs[this.Para].DropCap.DistanceFromText, ConversionUnit).ToString(); break;
                    // Reached when PropKey parses to a member of the enum that has no case here,
                    // so the answer text stays empty.
                    default:
                        ksAnswer.ErrInfo = "在指定的文档中未找到指定的属性【" + caseType.ToString() + "】"; break;
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            // Set on every path that reaches here, so on error KsAnswerTxt is an empty string next
            // to ErrInfo.
            ksAnswer.KsAnswerTxt = paraValue;
            return ksAnswer;
        }
    }
}
