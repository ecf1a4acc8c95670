/*
 * Declares internal constants numbered in order from NotSupport at 0 to ChartCustomProperties at
 * 24. It assigns no explicit values and leaves no gaps, and 0 is what an unset WordChartEnu holds.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordChartEnu
	{
		NotSupport,
		ChartType,
		SeriesValues,
		SeriesXValues,
		DataLabel,
		SeriesPointsDataLabelStyle,
		SeriesPointsDataLabelValue,
		HasChartTypeContent,
		ChartTitleCaption,
		ChartTitleIncludeInLayout,
		ChartPrimaryAxisMaxScale,
		ChartPrimaryAxisUnit,
		MarkerStyle,
		SecondaryPlotCount,
		HasTitle,
		HasLegend,
		GetHasLegend,
		GapWidth,
		ChartGridlines,
		ChartSeriesTilte,
		AxisCustomAttr,
		ChartStyle,
		ChartBgFillType,
		ChartFormat,
		ChartCustomProperties
	}
}
