/*
 * Returns one table from a Word document, chosen either by its position or as the pCount-th table
 * whose text contains a search string. When nothing matches, it returns null and sets errMsg to a
 * message.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;

namespace DalmeNo.Com
{
    partial class ParseParamOfCommonCom : ParseParam.AbstractParseParamOfCommon
    {
        /// <summary>
        /// 按para位置返回表格
        /// 默认全文查找包含指定文本的表格
        /// </summary>
        /// <param name="para">大于等于0为按位置查找, 小于0为按指定查找定位到第几个找到的表格</param>
        /// <param name="find">单元格包含查找文本</param>
        /// <param name="pCount">para小于0时指定第几个表格</param>
        private Table WordTableFind(dynamic doc, int para, string find, int pCount, out string errMsg)
        {
            errMsg = string.Empty;
            #region 至多查找范围
            // Caps the search scan at 100 tables, so a match that lies only beyond the hundredth
            // table is reported as not found.
            int c = 100;
            #endregion
            #region 中间变量
            //累计已查找的数量
            int n = 0;
            //单元格包含查找文本的数量
            int tCount = 0;
            Table oTable = null;
            #endregion
            if (para < 0)
            {
                foreach (var item in doc.Tables)
                {
                    // doc is dynamic, so each item is cast to the interop Table type before its
                    // Range is read.
                    Table itemTb = (Table)item;
                    n++;
                    //获取表格内全部文本
                    if (itemTb.Range.Text.Contains(find))
                    {
                        tCount++;
                    }
                    // Checked after every table, so with pCount 2 and matches at tables 3 and 7,
                    // the loop stops at table 7 and returns it.
                    if (tCount == pCount)
                    {
                        oTable = itemTb;
                        break;
                    }
                    //至多查找c次   默认100次
                    if (n >= c)
                    {
                        break;
                    }
                }
                if (oTable == null)
                {
                    errMsg = string.Format("找不到第{0}个包含文本{1}的表格", pCount, find);
                }
            }
            else
            {
                // Tables count from 1, and a para of 0 reads the first table, so para equal to
                // Count reaches the last table.
                if (doc.Tables.Count >= Math.Max(1, para))
                {
                    // For example, para 3 with five tables returns the third table.
                    oTable = doc.Tables[Math.Max(1, para)];
                }
                else
                {
                    // Reached when para exceeds the table count, including when the document has
                    // no tables at all.
                    errMsg = string.Format("表格数{0}小于para:{1}", doc.Tables.Count,para);
                }
            }
            return oTable;
        }
    }
}
