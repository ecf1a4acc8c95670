/*
 * Finds the Nth chart in a Word document, counting chart-type inline shapes first and then
 * floating shapes, and returns null when there is none. Any exception during the search is caught
 * and reported through errMsg.
 */
using DalmeNo.ParseParam;
using System;
using Microsoft.Office.Interop.Word;
namespace DalmeNo.Com
{
    partial class ParseParamOfCommonCom : AbstractParseParamOfCommon
    {
        private Microsoft.Office.Interop.Word.Chart GetChart(dynamic doc, int chartNum, out string errMsg)
        {
            Microsoft.Office.Interop.Word.Chart chart = null;
            try
            {
                errMsg = null;
                // Total shape count is only an upper bound; non-chart shapes count here, so
                // passing does not guarantee a match.
                if (doc.InlineShapes.Count + doc.Shapes.Count >= chartNum) {
                    // Counter is shared by both loops, so floating charts continue the numbering:
                    // with 2 inline charts, chartNum 3 is the first floating chart.
                    int num2 = 0;
                    // Word collections are 1-based.
                    for (int i = 1; i <= doc.InlineShapes.Count; i++) {
                        Microsoft.Office.Interop.Word.InlineShape shape = doc.InlineShapes[i];
                        if (shape.Type == Microsoft.Office.Interop.Word.WdInlineShapeType.wdInlineShapeChart) {
                            num2++;
                            if (num2 == chartNum) {
                                chart = shape.Chart;
                                break;
                            }
                        }
                    }
                    if (chart == null) {
                        for (int j = 1; j <= doc.Shapes.Count; j++) {
                            Microsoft.Office.Interop.Word.Shape shape2 = doc.Shapes[j];
                            if (shape2.Type == Microsoft.Office.Core.MsoShapeType.msoChart) {
                                num2++;
                                if (num2 == chartNum) {
                                    chart = shape2.Chart;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Reached only on an exception; an ordinary miss returns null with errMsg still
                // null.
                errMsg = "考生未作答，无法反射取出";
            }
            return chart;
        }
    }
}
