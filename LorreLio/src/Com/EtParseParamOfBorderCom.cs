/*
 * Reads one border property of a cell range in a workbook as a text answer. GetKsAnswer takes a
 * workbook object and parses OpvbKey.PropKey into a KsEtBorderEnum. It finds the sheet by name or
 * by 1-based position and builds the range from Row and Range. It then reads LineStyle or Weight
 * of the border that BorderIndex picks through GetBorderStyle. Lookup failures come back in
 * ErrInfo; only a non-workbook object throws.
 */
using System;
using LorreLio.ParseParam;
using ps = LorreLio.ParseParam;

namespace LorreLio.Com
{
  internal class EtParseParamOfBorderCom : IFindParseParam
  {
    /// <summary>
    /// BorderIndex stores a position from 0 to 8 in this enum, and GetBorderStyle turns each one
    /// into the interop border index.
    /// </summary>
    public enum BorderEnu
    {
      XlInBorder,
      xlInsideHorizontal,
      xlinsidevertical,
      xldiagonaldown,
      xldiagonalup,
      xledgebottom,
      xledgeleft,
      xledgeright,
      xledgetop
    }


    
    /// <summary>
    /// The defaults select cell A1 alone and its top edge, since BorderIndex 8 is xledgetop.
    /// </summary>
    public EtParseParamOfBorderCom()
    {
      this.Row    = "A1";
      BorderIndex = (int)BorderEnu.xledgetop;
    }



    public override DalmeNo.ParseParam.KsAnswerOfString GetKsAnswer(Object obj , string scoringResourcePath) 
    {
      Excel._Workbook wb = obj as Excel._Workbook;
      if (wb == null ) 
      {
        throw new Exception("[EtParseParamOfParaFindCom]不是要求的ET._Workbook类型！");
      }

      ps.KsEtBorderEnum enumProp = ps.KsEtBorderEnum.NotSupport;
      try
      {
        // Parsing ignores case, so "weight" becomes LineWeight only if the names match
        // case-insensitively; any exception, including one for a null key, falls back to
        // NotSupport.
        enumProp = (KsEtBorderEnum)Enum.Parse(typeof(ps.KsEtBorderEnum), this.OpvbKey.PropKey, true);
      }
      catch (Exception )
      {
        enumProp = KsEtBorderEnum.NotSupport;
      }

      var answer = new DalmeNo.ParseParam.KsAnswerOfString();

      if (enumProp == ps.KsEtBorderEnum.NotSupport)
      {
        answer.ErrInfo = "不支持的属性类型！";
        return answer;
      }

      // The name match ignores case; if it fails, SheetNameAlias picks a sheet by 1-based
      // position, so 2 picks the second sheet when there are at least two.
      bool containsSheet = false;
      foreach (Excel.Worksheet sheetPara in wb.Worksheets)
      {
        if (sheetPara.Name.Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
        {
          containsSheet = true;
          break;
        }
      }
      Excel.Worksheet sheet = null;
      if (!containsSheet)//传入的sheet名称不存在
      {
        if (this.SheetNameAlias > 0 && wb.Worksheets.Count >= this.SheetNameAlias)//根据传入的sheet指定一个sheet
        {
          sheet = (Excel.Worksheet)wb.Worksheets[SheetNameAlias];
        }
        else
        {
          answer.ErrInfo = "参数指定的sheet:'"+ this.SheetName +"'不存在！";
          return answer;
        }
      }
      else
      {
        sheet = (Excel.Worksheet)wb.Worksheets[this.SheetName];
      }

      // Row is the first corner and Range the second; an unset or empty Range passes the missing
      // value as the second argument to the interop call.
      Excel.Range range = sheet.Range[this.Row, string.IsNullOrEmpty(this.Range) ? Type.Missing : this.Range];
      if (range == null)
      {
        answer.ErrInfo = "根据参数未找到指定的Range";
        return answer;
      }

      switch (enumProp)
      {
        case ps.KsEtBorderEnum.LineStyle:
          answer.KsAnswerTxt = range.Borders[GetBorderStyle((BorderEnu)BorderIndex)].LineStyle.ToString();
          break;
        case ps.KsEtBorderEnum.LineWeight:
          answer.KsAnswerTxt = range.Borders[GetBorderStyle((BorderEnu)BorderIndex)].Weight.ToString();
          break;
        // Any other supported property leaves KsAnswerTxt unset and returns the answer with no
        // error text.
        default:
          break;
      }
      return answer;
    }

    public Excel.XlBordersIndex GetBorderStyle(BorderEnu BEnu)
    {
      // The variable starts at 0, so a value outside the nine enum members returns 0 rather than a
      // border index.
      Excel.XlBordersIndex aa = 0;
      switch (BEnu) 
      {
        case BorderEnu.XlInBorder:
          aa = Excel.XlBordersIndex.xlInsideHorizontal;
          break;
        case BorderEnu.xlInsideHorizontal:
          aa = Excel.XlBordersIndex.xlInsideHorizontal;
          break;
        case BorderEnu.xlinsidevertical:
          aa = Excel.XlBordersIndex.xlInsideVertical;
          break;
        case BorderEnu.xldiagonaldown:
          aa = Excel.XlBordersIndex.xlDiagonalDown;
          break;
        case BorderEnu.xldiagonalup:
          aa = Excel.XlBordersIndex.xlDiagonalUp;
          break;
        case BorderEnu.xledgebottom:
          aa = Excel.XlBordersIndex.xlEdgeBottom;
          break;
        case BorderEnu.xledgeleft:
          aa = Excel.XlBordersIndex.xlEdgeLeft;
          break;
        case BorderEnu.xledgeright:
          aa = Excel.XlBordersIndex.xlEdgeRight;
          break;
        case BorderEnu.xledgetop:
          aa = Excel.XlBordersIndex.xlEdgeTop;
          break;
        default:
          break;
      }
      return aa;
    }

    public string SheetName  { get; set; }
    /// <summary>
    /// This is the 1-based fallback sheet position; 0 or less turns the fallback off.
    /// </summary>
    public int    SheetNameAlias { get; set; }
    /// <summary>
    /// GetKsAnswer casts this to BorderEnu, so 3 selects xldiagonaldown and so xlDiagonalDown.
    /// </summary>
    public int    BorderIndex { get; set; }
    public string Row        { get; set; }
    /// <summary>
    /// For Row "A1" and Range "C3", the range read spans A1 to C3.
    /// </summary>
    public string Range { get; set; }





  }
}
