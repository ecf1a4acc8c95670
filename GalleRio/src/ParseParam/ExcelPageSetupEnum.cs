/*
 * Declares ExcelPageSetupEnum, naming requestable page and print settings numbered from NotSupport
 * at 0 to Margin at 16. A default-valued variable of this type therefore reads as NotSupport.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
#pragma warning disable CS0649

namespace GalleRio.ParseParam
{
    /// <summary>
    /// Excel打印/页面设置 支持的枚举类型
    /// </summary>
    enum ExcelPageSetupEnum
    {
        NotSupport,
        PaperSize,
        PaperOrientation,
        FitToPagesWide,
        FitToPagesTall,
        CenterHorizontally,
        CenterVertically,
        PrintArea,
        PrintTitleRows,
        PrintTitleColumns,
        Header,
        Footer,
        Zoom,
        HeaderMargin,
        FooterMargin,
        PageBreaks,
        Margin
    }
}
