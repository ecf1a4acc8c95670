/*
 * Abstract settings holder for finding a chart, its series and series-point format; construction
 * sets chart number and series index to 1, leaving others default.
 */
namespace DalmeNo.ParseParam
{
    abstract class AbstractWordParseParamOfChart : IFindParseParam
    {
        public int ChartNum { get; set; }
        public int SeriesIndex { get; set; }
        public string ExtendDefine { get; set; }
        public string Find_SeriesPointsFormat { get; set; }
        public int Find_SeriesPoints { get; set; }

        public AbstractWordParseParamOfChart()
        {
            ChartNum = 1;
            SeriesIndex = 1;
        }
    }
}
