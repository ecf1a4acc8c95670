using System;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfChartsCom : GalleRio.ParseParam.AbstractExcelParseParamOfCharts
    {
        /// <summary>
        /// Separator for splitting value lists within a chart setting.
        /// </summary>
        public const String StringSplitConst = ",";

        /// <summary>
        /// The COM reading of this check comes with the Excel stand-in's runnable object model (next
        /// issue); until then the rule fails with this message instead of reading the workbook.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            return new KsAnswerOfString { ErrInfo = "[ExcelParseParamOfChartsCom]COM解析方式暂未接入" };
        }
    }
}
