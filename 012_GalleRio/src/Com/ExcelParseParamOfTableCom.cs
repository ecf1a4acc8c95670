namespace GalleRio.Com
{
    /// <summary>
    /// Adds nothing to its base class; all behaviour is inherited.
    /// </summary>
    internal class ExcelParseParamOfTableCom : GalleRio.ParseParam.AbstractExcelParamOfTable
    {
    }
}
