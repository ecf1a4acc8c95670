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
    /// The chart reading comes with the WPS stand-in's runnable object model (next issue); until
    /// then the rule fails with this message instead of reading the workbook.
    /// </summary>
    public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
    {
      return new KsAnswerOfString { ErrInfo = "[EtParseParamOfChartCom]图表解析暂未接入" };
    }
  }
}
