namespace GalleRio.Com
{
    /// <summary>
    /// Adds nothing to its base class; all behaviour is inherited.
    /// </summary>
    internal class ExcelParseParamOfTableCom : GalleRio.ParseParam.AbstractExcelParamOfTable
    {

        /// <summary>
        /// The COM reading of this check comes with the Excel stand-in's runnable object model (next
        /// issue); until then the rule fails with this message instead of reading the workbook.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            return new KsAnswerOfString { ErrInfo = "[ExcelParseParamOfTableCom]COM解析方式暂未接入" };
        }
    }
}
