using System;
using Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    /// <summary>
    /// Finds the sheet a COM rule names, the same way for every COM reader.
    /// </summary>
    internal static class ExcelComSheets
    {
        /// <summary>
        /// The sheet named sheetName, ignoring case; otherwise the sheetNameAlias-th sheet (from 1).
        /// Null when neither exists.
        /// </summary>
        public static Worksheet Find(_Workbook workbook, string sheetName, int sheetNameAlias)
        {
            foreach (Worksheet ws in workbook.Worksheets)
            {
                if (ws.Name.Equals(sheetName, StringComparison.OrdinalIgnoreCase))
                {
                    return ws;
                }
            }
            if (sheetNameAlias > 0 && workbook.Worksheets.Count >= sheetNameAlias)
            {
                return (Worksheet)workbook.Worksheets[sheetNameAlias];
            }
            return null;
        }
    }
}
