/*
 * Lists the sheet-tab properties that ExcelParseParamOfWorkSheetTabCom parses by name, ignoring
 * case. NotSupport, value 0, is also its fallback when parsing fails.
 */
using System.Xml.XPath;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace GalleRio.ParseParam
{
    enum WorkSheetTabEnu
    {
        NotSupport,
        //WorkSheetTabColor
        WorkSheetTabColor,
        //SheetTab--Sheet0.tab10对应SheetTab === SheetTabTest输入的内容（.Name属性参照名称）
        Wookbook,
        WookbookNum,
        DisplayGridlines,
        DisplayHeadings,
        IsHide,
        WookbookLst,
        DisplayWorkbookTabs,
        ActivateSheetName
    }
}
