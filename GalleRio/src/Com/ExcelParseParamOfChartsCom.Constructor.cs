/*
 * Supplies the parameterless constructor for the COM chart parsing class, leaving all setup to its
 * base.
 */
using GalleRio.ParseParam;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    /// <summary>
    /// 解析图表（COM）
    /// </summary>
    partial class ExcelParseParamOfChartsCom : AbstractExcelParseParamOfCharts
    {
        #region 构造方法

        /// <summary>
        /// Sets no fields here; any initialization comes from the base constructor.
        /// </summary>
        public ExcelParseParamOfChartsCom()
            : base()
        {
        }

        #endregion
    }
}
