/*
 * Reads the text, bold state or paragraph alignment of one table cell in a WPS document, chosen by
 * TableNo, Row and Col. GetKsAnswer checks the input type and maps OpvbKey.PropKey to
 * KSWpsTableSelectRowColEnum. FindCellText walks the tables and reads from the first one that
 * qualifies. Bold and Cell_Alignment check the table, row and cell numbers in turn, then read the
 * value only if the cell text contains Find. COM errors are reported as "无效属性信息".
 */
extern alias Wps;
using MinoNex.ParseParam;
using MinoNex.Utils;
using System;
using System.Linq;
using WordApi = Wps;
namespace MinoNex.Com
{
    /// <summary>
    /// 选择行列单元格操作
    /// </summary>
    class WpsParseParamOfTableSelectRowColCom :IFindParseParam
    {       
        /// <summary>
        /// 1-based table index; for FindCellText, -1 lets any table qualify.
        /// </summary>
        public int TableNo
        {
            get;
            set;
        }
        /// <summary>
        /// Row and column are 1-based positions in the chosen table.
        /// </summary>
        public int Row
        {
            get;
            set;
        }
        public int Col
        {
            get;
            set;
        }
        /// <summary>
        /// 精确查找的文本
        /// </summary>
        public string Find
        {
            get;
            set;
        }
        public WpsParseParamOfTableSelectRowColCom()
        {
            this.TableNo = 1;
            this.Row = 1;
            // Defaults select cell (1,1) of the first table.
            this.Col = 1;
        }
        /// <summary>
        /// //Wps选择行列单元格操作
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>

        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {     
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            WordApi.Word._Document doc = obj as WordApi.Word._Document;

            if (doc == null)
            {
                ksAnswer.ErrInfo = "[WpsParseParamOfTableSelectRowColCom]不是要求的WPS._Document类型";
                return ksAnswer;
            }
            KSWpsTableSelectRowColEnum caseType = KSWpsTableSelectRowColEnum.NotSupport;
            try
            {
                // The key is matched without regard to case; a failed parse becomes NotSupport.
                caseType = (KSWpsTableSelectRowColEnum)Enum.Parse(typeof(KSWpsTableSelectRowColEnum), OpvbKey.PropKey, true);
            }
            catch(Exception)
            {
                caseType = KSWpsTableSelectRowColEnum.NotSupport;
            }
            if (caseType == KSWpsTableSelectRowColEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！"; return ksAnswer;
            }
            try
            {
                //获取表格中指定单元格的文本
                if (caseType == KSWpsTableSelectRowColEnum.FindCellText)
                {
                    // Running 1-based count of tables, compared with TableNo.
                    int tabI = 0;
                    foreach (WordApi.Word.Table table in doc.Tables)
                    {
                        // Tables that are too small or that TableNo does not name are skipped; the
                        // answer comes from the first table left, because of the break.
                        tabI = tabI + 1;
                        if ((this.TableNo != -1 && this.TableNo != tabI) || table.Rows.Count < this.Row || table.Columns.Count < this.Col)
                        {
                            continue;
                        }
                        // A Word cell's Range.Text includes its end-of-cell marker, so the answer
                        // carries those trailing characters.
                        ksAnswer.KsAnswerTxt = table.Cell(this.Row, this.Col).Range.Text;
                        break;
                    }
                }
                else if (caseType == KSWpsTableSelectRowColEnum.Bold || caseType == KSWpsTableSelectRowColEnum.Cell_Alignment)
                {
                    //对表格中的文字字体样式、文字对齐方式进行操作
                    int tableNum = doc.Tables.Count;
                    // Only an index above the table count is rejected here; a zero or negative
                    // TableNo fails at the indexer and ends in the catch.
                    if (this.TableNo > tableNum)
                    {
                        ksAnswer.ErrInfo = "在文档中未找到第" + this.TableNo + "个表格。"; return ksAnswer;
                    }
                    int rowNum = doc.Tables[this.TableNo].Rows.Count;
                    if (this.Row > rowNum)
                    {
                        ksAnswer.ErrInfo = "文档中第" + this.TableNo + "个表格的第" + this.Row + "行没有找到。"; return ksAnswer;
                    }
                    // Cells are counted in the chosen row itself, so rows with merged or split
                    // cells are checked on their own count.
                    int cellNum = doc.Tables[this.TableNo].Rows[this.Row].Cells.Count;
                    if (this.Col > cellNum)
                    {
                        ksAnswer.ErrInfo = "文档中第" + this.TableNo + "个表格的第" + this.Row + "行中没有找到第" + this.Col + "列"; return ksAnswer;
                    }
                    switch (caseType)
                    {
                        //字体样式
                        case KSWpsTableSelectRowColEnum.Bold:
                            string s = doc.Tables[this.TableNo].Rows[this.Row].Cells[this.Col].Range.Text;
                            // Comparison lower-cases both strings, so "ABC" in the cell matches a
                            // Find of "abc"; a cell without Find leaves the answer empty.
                            if (s.ToLower().Contains(this.Find.ToLower()))
                            {
                                // Bold is -1 for true, so negating gives "1" for bold and "0" for
                                // not bold.
                                ksAnswer.KsAnswerTxt = (doc.Tables[this.TableNo].Rows[this.Row].Cells[this.Col].Range.Font.Bold * -1).ToString();
                            }
                            break;
                        //对齐方式
                        case KSWpsTableSelectRowColEnum.Cell_Alignment:
                            string s1 = doc.Tables[this.TableNo].Rows[this.Row].Cells[this.Col].Range.Text;
                            if (s1.ToLower().Contains(this.Find.ToLower()))
                            {
                                // Alignment of the cell's paragraphs, returned as the enum member
                                // name.
                                ksAnswer.KsAnswerTxt = doc.Tables[this.TableNo].Rows[this.Row].Cells[this.Col].Range.Paragraphs.Alignment.ToString();
                            }
                            break;
                    }
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }           
    }
}
