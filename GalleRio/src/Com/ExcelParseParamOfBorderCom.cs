/*
 * Reads the border line style and weight of a cell range in an Excel workbook through COM interop
 * and returns them as text in a KsAnswerOfString. On any failure it instead sets ErrInfo and
 * returns early. GetKsAnswer checks the workbook type, parses OpvbKey.PropKey into an
 * ExcelBorderEnu, and picks the sheet by SheetName or, failing that, by the one-based index
 * SheetNameAlias. It then builds the range from Row and Range and, for BorderSize, reads the
 * Borders collection. GetBorderStyle maps each BorderEnu to the XlBordersIndex used for per-edge
 * lookups.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;
namespace GalleRio.Com
{
    /// <summary>
    /// Excel边框属性参数解析
    /// </summary>
    class ExcelParseParamOfBorderCom : ParseParam.AbstractExcelParseParamOfBorder
    {
        /// <summary>
        /// 获取指定处理结果
        /// </summary>
        /// <param name="obj">Excel工作簿，对应MSExcel._Workbook类型</param>
        /// <param name="scoringResourcePath">临时资源文件所在文件夹路径</param>
        /// <returns></returns>
        public override DalmeNo.ParseParam.KsAnswerOfString GetKsAnswer(object obj,string scoringResourcePath)
        {
            // Every path returns this object: a non-empty ErrInfo marks failure, and KsAnswerTxt
            // carries the result.
            DalmeNo.ParseParam.KsAnswerOfString ksAnswer = new DalmeNo.ParseParam.KsAnswerOfString();
            Microsoft.Office.Interop.Excel._Workbook workbook = obj as Microsoft.Office.Interop.Excel._Workbook;
            if (workbook == null)
            {
                ksAnswer.ErrInfo = "[ExcelParseParamOfBorderCom]不是要求的MSExcel._Workbook类型！";
                return ksAnswer;
            }
            ParseParam.ExcelBorderEnu enuThis = ParseParam.ExcelBorderEnu.NotSupport;
            try
            {
                // The match is case-insensitive, and any name that fails to parse becomes
                // NotSupport in the catch, so only recognized property names continue.
                enuThis = (ParseParam.ExcelBorderEnu)Enum.Parse(typeof(ParseParam.ExcelBorderEnu), OpvbKey.PropKey,true);
            }
            catch (Exception)
            {
                enuThis = ParseParam.ExcelBorderEnu.NotSupport;
            }
            if (enuThis == ParseParam.ExcelBorderEnu.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            try
            {
                // This scan only tests whether a sheet named SheetName exists, ignoring case; the
                // sheet itself is fetched afterwards.
                bool hasFind = false;
                foreach (Worksheet wst in workbook.Worksheets)
                {
                    if (wst.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                    {
                        hasFind = true;
                        break;
                    }
                }
                Worksheet wts_cur = null;
                if (!hasFind)
                {
                    // SheetNameAlias acts as a one-based sheet index fallback. For example, alias
                    // 2 in a three-sheet workbook selects the second sheet, while 0, a negative
                    // value or 4 produces the not-found error.
                    if (SheetNameAlias <= 0 || workbook.Worksheets.Count < SheetNameAlias)
                    {
                        ksAnswer.ErrInfo = "参数指定的sheet:'"+ SheetName+"'不存在！";
                        return ksAnswer;
                    }
                    wts_cur = workbook.Worksheets[SheetNameAlias] as Worksheet;
                }
                else
                {
                    wts_cur = workbook.Worksheets[SheetName] as Worksheet;
                }
                // Row and Range are passed as the two corners of Range[cell1, cell2]; an unset or
                // empty Range passes the missing value as the second corner.
                Microsoft.Office.Interop.Excel.Range rgThis = wts_cur.Range[Row, string.IsNullOrEmpty(Range) ? Type.Missing : Range];
                if (rgThis == null)
                {
                    ksAnswer.ErrInfo = "根据参数未找到指定的Range";
                    return ksAnswer;
                }
                // Only BorderSize fills the text. Any other supported property leaves KsAnswerTxt
                // unset and ErrInfo empty.
                string bfinal = string.Empty;
                if (enuThis == ParseParam.ExcelBorderEnu.BorderSize)
                {
                    string sI; string sJ; int lenI;
                    if (this.BorderType == ParseParam.BorderEnu.XlInBorder)  //常规边框
                    {
                        // LineStyle comes back as DBNull when the borders across the range differ,
                        // and this is reported with the mixed marker. Weight is appended only when
                        // its text parses as an int, so style 1 with weight 2 gives "1,2~".
                        sI = rgThis.Borders.LineStyle == DBNull.Value ? "混合型" : rgThis.Borders.LineStyle.ToString();
                        int nOrin;
                        ksAnswer.KsAnswerTxt = bfinal += (sI +
                            ((!int.TryParse(rgThis.Borders.Weight.ToString(), out nOrin)) ? "" : "," + nOrin)) + "~";
                        //横向
                        sI = rgThis.Borders[GetBorderStyle(ParseParam.BorderEnu.xlInsideHorizontal)].LineStyle == DBNull.Value ? "混合型" :
                            rgThis.Borders[GetBorderStyle(ParseParam.BorderEnu.xlInsideHorizontal)].LineStyle.ToString();
                        // Appends the inside-horizontal border, so a full result looks like
                        // "1,2~1,2~". If this read throws, the first part is already stored in
                        // KsAnswerTxt.
                        ksAnswer.KsAnswerTxt = bfinal += (sI +
                            ((!int.TryParse(rgThis.Borders[GetBorderStyle(ParseParam.BorderEnu.xlInsideHorizontal)].Weight.ToString(), out nOrin))
                            ? "" : "," + nOrin)) + "~";
                    }
                    else
                    {
                        //枚举顺序下标
                        sI = rgThis.Borders[GetBorderStyle(this.BorderType)].LineStyle == DBNull.Value ? "混合型" :
                            rgThis.Borders[GetBorderStyle(this.BorderType)].LineStyle.ToString();
                        int nOrin;
                        // A single edge is read here, with no "~" separator, giving for example
                        // "1,2".
                        ksAnswer.KsAnswerTxt = bfinal =sI +
                            ((!int.TryParse(rgThis.Borders[GetBorderStyle(this.BorderType)].Weight.ToString(), out nOrin))? "" :","+ nOrin);
                        
                    }
                }
            }
            catch
            {
                // Every exception thrown after the property check is reported with this one
                // generic message, and any text already written to KsAnswerTxt is kept.
                ksAnswer.ErrInfo = "无效属性信息";
                return ksAnswer;
            }
            return ksAnswer;
        }

        /// <summary>
        ///     获取边框类型
        /// </summary>
        /// <param name="BEnu">Excel边框类型</param>
        /// <returns></returns>
        public static XlBordersIndex GetBorderStyle(ParseParam.BorderEnu BEnu)
        {
            // Any BorderEnu value without a case below returns this default enum value.
            XlBordersIndex xBIndex = default(XlBordersIndex);
            switch (BEnu)
            {
                case ParseParam.BorderEnu.XlInBorder://常规边框 不支持
                    // XlInBorder has no index of its own and maps to the same value as
                    // xlInsideHorizontal.
                    xBIndex = XlBordersIndex.xlInsideHorizontal;//无效
                    break;

                case ParseParam.BorderEnu.xlInsideHorizontal://单元格内部水平边框。 
                    xBIndex = XlBordersIndex.xlInsideHorizontal;
                    break;

                case ParseParam.BorderEnu.xlinsidevertical://单元格内部垂直边框。 
                    xBIndex = XlBordersIndex.xlInsideVertical;
                    break;

                case ParseParam.BorderEnu.xldiagonaldown://单元格区域所指定范围的左上角到右下角的对角线边框类型。  
                    xBIndex = XlBordersIndex.xlDiagonalDown;
                    break;

                case ParseParam.BorderEnu.xldiagonalup://单元格区域的左下角到右上角的边框类型。 
                    xBIndex = XlBordersIndex.xlDiagonalUp;
                    break;

                case ParseParam.BorderEnu.xledgebottom://单元格区域的底部边框类型。
                    xBIndex = XlBordersIndex.xlEdgeBottom;
                    break;

                case ParseParam.BorderEnu.xledgeleft://单元格区域的左侧边框类型。
                    xBIndex = XlBordersIndex.xlEdgeLeft;
                    break;

                case ParseParam.BorderEnu.xledgeright://单元格区域的右侧边框类型。 
                    xBIndex = XlBordersIndex.xlEdgeRight;
                    break;

                case ParseParam.BorderEnu.xledgetop://单元格区域的顶部边框类型。
                    xBIndex = XlBordersIndex.xlEdgeTop;
                    break;
            }
            return xBIndex;
        }
    }
}
