using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using GalleRio.Utils;
using GalleRio.ParseParam;

namespace GalleRio.Com
{
    /// <summary>
    /// 参数：“图表”
    /// </summary>
    partial class ExcelParseParamOfChartsCom : AbstractExcelParseParamOfCharts
    {
    }
}
