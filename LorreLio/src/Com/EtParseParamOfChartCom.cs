using LorreLio.ParseParam;
using ps = LorreLio.ParseParam;

namespace LorreLio.Com
{
  /// <summary>
  /// Chart lookup parameters: chart, series and X value, each 1-based.
  /// </summary>
  internal class EtParseParamOfChartCom : IFindParseParam
  {
    public EtParseParamOfChartCom()
    {
      // All three indexes start at 1, so by default the first chart, first series and first X
      // value are read.
      this.FndChartIndex     = 1;
      this.Find_SeriesIndex  = 1;
      this.Find_SeriesXValueIndex = 1;
    }
    public string SheetName       { get; set; }
    public int    SheetNameAlias { get; set; }

    public int    FndChartIndex   { get; set; }
    public int    Find_SeriesIndex   { get; set; }
    public int    Find_SeriesXValueIndex { get; set; }

    /// <summary>
    /// Reads the property PropKey names (KsEtChartEnum) of the FndChartIndex-th chart on the sheet
    /// named SheetName (else the SheetNameAlias-th sheet): its type or title, or of its
    /// Find_SeriesIndex-th series the name, or the Find_SeriesXValueIndex-th value or category.
    /// Lookup failures come back as ErrInfo; only a wrong object type throws.
    /// </summary>
    public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
    {
      Excel._Workbook wb = obj as Excel._Workbook;
      if (wb == null)
      {
        throw new System.Exception("[EtParseParamOfChartCom]不是要求的ET._Workbook类型！");
      }
      ps.KsEtChartEnum enumProp = ps.KsEtChartEnum.NotSupport;
      try
      {
        enumProp = (ps.KsEtChartEnum)System.Enum.Parse(typeof(ps.KsEtChartEnum), this.OpvbKey.PropKey, true);
      }
      catch (System.Exception)
      {
        enumProp = ps.KsEtChartEnum.NotSupport;
      }
      var answer = new KsAnswerOfString();
      if (enumProp == ps.KsEtChartEnum.NotSupport)
      {
        answer.ErrInfo = "不支持的属性类型！";
        return answer;
      }

      // The sheet by name (ignoring case), else by its 1-based position.
      Excel.Worksheet sheet = null;
      foreach (Excel.Worksheet ws in wb.Worksheets)
      {
        if (ws.Name.Equals(this.SheetName, System.StringComparison.OrdinalIgnoreCase))
        {
          sheet = ws;
          break;
        }
      }
      if (sheet == null)
      {
        if (this.SheetNameAlias > 0 && wb.Worksheets.Count >= this.SheetNameAlias)
        {
          sheet = (Excel.Worksheet)wb.Worksheets[this.SheetNameAlias];
        }
        else
        {
          answer.ErrInfo = "参数指定的sheet:'" + this.SheetName + "'不存在！";
          return answer;
        }
      }

      Excel.ChartObjects charts = (Excel.ChartObjects)sheet.ChartObjects(System.Type.Missing);
      if (this.FndChartIndex < 1 || charts.Count < this.FndChartIndex)
      {
        answer.ErrInfo = "没有找到第" + this.FndChartIndex + "个图表";
        return answer;
      }
      Excel.Chart chart = ((Excel.ChartObject)charts.Item(this.FndChartIndex)).Chart;
      Excel.SeriesCollection seriesList = (Excel.SeriesCollection)chart.SeriesCollection(System.Type.Missing);
      switch (enumProp)
      {
        case ps.KsEtChartEnum.ChartType:
          answer.KsAnswerTxt = chart.ChartType.ToString();
          return answer;
        case ps.KsEtChartEnum.HasTitle:
          answer.KsAnswerTxt = chart.HasTitle.ToString();
          return answer;
        case ps.KsEtChartEnum.ChartTitle:
          answer.KsAnswerTxt = chart.HasTitle ? chart.ChartTitle.Text : "没有标题";
          return answer;
        case ps.KsEtChartEnum.SeriesCount:
          answer.KsAnswerTxt = seriesList.Count.ToString();
          return answer;
      }

      if (this.Find_SeriesIndex < 1 || seriesList.Count < this.Find_SeriesIndex)
      {
        answer.ErrInfo = "没有找到第" + this.Find_SeriesIndex + "个数据系列";
        return answer;
      }
      Excel.Series series = (Excel.Series)seriesList.Item(this.Find_SeriesIndex);
      if (enumProp == ps.KsEtChartEnum.SeriesName)
      {
        answer.KsAnswerTxt = series.Name;
        return answer;
      }
      // Values and XValues are arrays; the Find_SeriesXValueIndex-th item counts from 1 whatever
      // the array's lower bound.
      System.Array items = (System.Array)(enumProp == ps.KsEtChartEnum.SeriesValue ? series.Values : series.XValues);
      if (items == null || this.Find_SeriesXValueIndex < 1 || items.Length < this.Find_SeriesXValueIndex)
      {
        answer.ErrInfo = "数据系列没有第" + this.Find_SeriesXValueIndex + "个值";
        return answer;
      }
      object item = System.Linq.Enumerable.ElementAt(System.Linq.Enumerable.Cast<object>(items), this.Find_SeriesXValueIndex - 1);
      answer.KsAnswerTxt = item == null ? string.Empty : item.ToString();
      return answer;
    }
  }
}
