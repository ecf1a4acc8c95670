using LorreLio.ParseParam;
using ps = LorreLio.ParseParam;

namespace LorreLio.Com
{
  /// <summary>
  /// Only holds chart lookup parameters; it defines no answer logic of its own.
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

  }
}
