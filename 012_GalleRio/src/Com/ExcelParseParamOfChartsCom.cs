using System;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfChartsCom : GalleRio.ParseParam.AbstractExcelParseParamOfCharts
    {
        /// <summary>
        /// Separator for splitting value lists within a chart setting.
        /// </summary>
        public const String StringSplitConst = ",";
    }
}
