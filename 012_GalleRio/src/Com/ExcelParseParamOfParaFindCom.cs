using System;
using System.Linq;
using System.Text;
using GalleRio.ParseParam;
using GalleRio;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;

namespace GalleRio.Com
{
    /// <summary>
    /// Reads Excel-specific settings (borders, SmartArt layout and node text, formula terms, cell
    /// references) for the grading checks.
    /// </summary>
    class ExcelParseParamOfParaFindCom : AbstractExcelParseParamOfParaFind
    {

        /// <summary>
        /// 获取边框类型
        /// </summary>
        public static XlBordersIndex GetBorderStyle(ParseParam.BorderEnu BEnu)
        {
            // A default XlBordersIndex is returned for any value not matched below.
            XlBordersIndex index = new XlBordersIndex();
            switch (BEnu)
            {
                // XlInBorder maps to the inside horizontal border, the same as xlInsideHorizontal.
                case ParseParam.BorderEnu.XlInBorder:
                    index = XlBordersIndex.xlInsideHorizontal;
                    break;
                case ParseParam.BorderEnu.xlInsideHorizontal:
                    index = XlBordersIndex.xlInsideHorizontal;
                    break;
                case ParseParam.BorderEnu.xlinsidevertical:
                    index = XlBordersIndex.xlInsideVertical;
                    break;
                case ParseParam.BorderEnu.xldiagonaldown:
                    index = XlBordersIndex.xlDiagonalDown;
                    break;
                case ParseParam.BorderEnu.xldiagonalup:
                    index = XlBordersIndex.xlDiagonalUp;
                    break;
                case ParseParam.BorderEnu.xledgebottom:
                    index = XlBordersIndex.xlEdgeBottom;
                    break;
                case ParseParam.BorderEnu.xledgeleft:
                    index = XlBordersIndex.xlEdgeLeft;
                    break;
                case ParseParam.BorderEnu.xledgeright:
                    index = XlBordersIndex.xlEdgeRight;
                    break;
                case ParseParam.BorderEnu.xledgetop:
                    index = XlBordersIndex.xlEdgeTop;
                    break;
                default:
                    break;
            }
            return index;
        }

        #region 智能图形型公共方法

        /// <summary>
        /// Returns "布局:&lt;layout name&gt;" only when Define1 asks for the layout, otherwise an
        /// empty string; msg is always set to Define1.
        /// </summary>
        private string SmartArtAttr(Microsoft.Office.Core.SmartArt sa, ref string msg)
        {
            string retStr = "";
            if (this.Define1.Contains("布局"))
            {
                retStr += string.Format("布局:{0}", sa.Layout.Name) + "|";
            }
            msg = this.Define1;
            return retStr.Trim("|".ToCharArray());
        }

        /// <summary>
        /// 节点属性
        /// </summary>
        private string NodeTextAttr(Microsoft.Office.Core.SmartArt sa, ref string msg)
        {
            // Define2 is a 1-based top-level node index and defaults to 1 when empty; non-numeric
            // text throws.
            int node1index = string.IsNullOrEmpty(this.Define2) ? 1 : Convert.ToInt32(this.Define2);
            if (sa.Nodes.Count < node1index)
            {
                msg = "要找的节点不存在！";
                return string.Empty;
            }
            StringBuilder retStr = new StringBuilder();
            SmartArtNode son = null;
            // With Define3 blank the top-level node is read; otherwise Define3 is a 1-based child
            // index under it.
            if (string.IsNullOrWhiteSpace(this.Define3))
            {
                son = sa.Nodes[node1index];
            }
            else
            {
                int node2index = Convert.ToInt32(this.Define3);
                if (sa.Nodes[node1index].Nodes.Count < node2index)
                {
                    msg = string.Format("要找的节点{0}-{1}不存在！", node1index.ToString(), this.Define3);
                    return string.Empty;
                }
                else
                {
                    son = sa.Nodes[node1index].Nodes[node2index];
                }
            }
            // Only "节点文本" in Define1 adds output; with no such term the result is empty while msg
            // still names the node.
            if (this.Define1.Contains("节点文本"))
            {
                retStr.AppendFormat("文本:{0}", son.TextFrame2.TextRange.Text + "|");
            }
            // For example, Define2 "2" and Define3 "1" give the label "节点2-1：" followed by
            // Define1.
            msg = string.Format("节点{0}{1}：{2}", node1index.ToString(), string.IsNullOrEmpty(this.Define3) ? "" : "-" + this.Define3, this.Define1);
            return retStr.ToString().Trim('|');

        }
        #endregion
        /// <summary>
        /// Groups separated by "####" must all match, and terms inside a group separated by "|"
        /// need only one match.
        /// </summary>
        private bool IsContainsFormula(Range range, string condition)
        {
            bool rtv = false;
            // An empty condition always passes; a cell without a formula fails when a condition is
            // given.
            if (!string.IsNullOrWhiteSpace(condition))
            {
                if (range.HasFormula)
                {
                    rtv = true;
                    string[] conditions = condition.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string item in conditions)
                    {
                        bool TempResult = false;
                        string[] ors = item.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < ors.Count(); i++)
                        {
                            // Matching ignores spaces and case and uses FormulaLocal, so terms
                            // must be written in the workbook's local formula language.
                            if (range.FormulaLocal.ToString().Replace(" ", "").ToUpper().Contains(ors[i].Replace(" ", "").ToUpper()))
                            {
                                TempResult = true;
                                break;
                            }
                        }
                        if (!TempResult)
                            return false;
                    }
                }

            }
            else
            {
                rtv = true;
            }
            return rtv;
        }
        /// <summary>
        /// Drops letters A-Z to leave the row, so "b12" gives "12".
        /// </summary>
        public static string ReadRow(string cell)
        {
            string rcell = cell.ToUpper();
            for (int i = 'A'; i <= 'Z'; i++)
            {
                if (rcell.Contains(Convert.ToChar(i).ToString()))
                {
                    rcell = rcell.Replace(Convert.ToChar(i).ToString(), "");
                }
            }
            return rcell;
        }
        /// <summary>
        /// Drops digits to leave the column, so "b12" gives "B"; "$" and other characters stay.
        /// </summary>
        public static string ReadCol(string cell)
        {
            string rcell = cell.ToUpper();
            for (int i = 0; i <= 9; i++)
            {
                rcell = rcell.Replace(i.ToString(), "");
            }
            return rcell;
        }

        /// <summary>
        /// The COM reading of this check comes with the Excel stand-in's runnable object model (next
        /// issue); until then the rule fails with this message instead of reading the workbook.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            return new KsAnswerOfString { ErrInfo = "[ExcelParseParamOfParaFindCom]COM解析方式暂未接入" };
        }
    }
}
