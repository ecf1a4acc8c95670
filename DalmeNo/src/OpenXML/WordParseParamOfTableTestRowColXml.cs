/*
 * Answers table questions about a Word document's main part. FindTableInnerText searches table
 * text with a regular expression, TableWidth reports the table's width element in a readable unit,
 * and TableLayout reports whether a layout element is absent. Tables are addressed by the 1-based
 * TableNo in document order, nested tables included, and 999 means all tables for the text search.
 * Find and Count supply the search pattern and the minimum number of matches.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DalmeNo.ParseParam;
using DocumentFormat.OpenXml;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;

namespace DalmeNo.OpenXML
{
    internal class WordParseParamOfTableTestRowColXml : AbstractWordParseParamOfTableTestRowCol
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString answer = new KsAnswerOfString();

            var wPack = obj as MainDocumentPart;
            if (wPack == null)
            {
                answer.ErrInfo = "[WordParseParamOfTableTestRowColXml]不是要求的WordprocessingDocument(OpenXml)类型";
                return answer;
            }

            WordTableTestRowColEnum propKey = WordTableTestRowColEnum.NotSupport;
            try
            {
                propKey = (WordTableTestRowColEnum)Enum.Parse(typeof(WordTableTestRowColEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propKey = WordTableTestRowColEnum.NotSupport;
            }
            if (propKey == WordTableTestRowColEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }

            try
            {
                var w = wPack.Document;
                if (propKey == WordTableTestRowColEnum.FindTableInnerText)
                {
                    Table s = null;
                    Regex ksReg = null;
                    answer.KsAnswerTxt = "false";

                    // At most the first 100 tables are examined; the table count is recomputed on
                    // every iteration.
                    int iMax = 100;
                    for (int i = 0;
                        i < wPack.Document.Body.Descendants<Table>().Count() && i < iMax;
                        i++)
                    {
                        // TableNo 999 searches every table; any other value restricts the search
                        // to that table, for example TableNo 2 skips i = 0 and checks only i = 1.
                        if (TableNo != 999 && TableNo != i + 1)
                        {
                            continue;
                        }
                        s = wPack.Document.Body.Descendants<Table>().ElementAt(i);

                        int CoutF = 0;
                        if (TableNo == 999 || TableNo == i + 1)
                        {
                            // An empty Find returns the whole inner text of the first table
                            // reached instead of a true/false answer.
                            if (Find == "")
                            {
                                answer.KsAnswerTxt = s.InnerText;
                                break;
                            }

                            // Case is ignored and spaces are removed from both the pattern and the text
                            // before matching, so Find is treated as a regex on that normalised
                            // text.
                            ksReg = new Regex(Find.Replace(" ", ""), RegexOptions.IgnoreCase);
                            CoutF = ksReg.Matches(s.InnerText.ToUpper().Replace(" ", "")).Count;
                            // Count is a minimum: Find "a.+b" with Count 1 succeeds on text "AXB".
                            // The first table reaching Count ends the search and records where the
                            // match was found.
                            if (CoutF >= Count)
                            {
                                answer.KsAnswerTxt = "true";
                                answer.KsAnswerDescription = string.Format("----查找结果在第{0}张表", (i + 1));
                                break;
                            }
                        }
                    }
                    // Rewrites the description: for TableNo 999 the scope reads "所有表", and for 3
                    // it reads "表3". The earlier found-in note, if any, is appended; otherwise
                    // nothing is added.
                    var s1 = TableNo.ToString();
                    answer.KsAnswerDescription =
                        string.Format("在{0}中查找'{1}'{2}处(.+ 表示任意字符 .*表示空或者任意字符){3}",
                            s1.Replace("999", "所有表").Replace(s1, "表" + s1), Find, Count, answer.KsAnswerDescription);
                }
                else if (propKey == WordTableTestRowColEnum.TableWidth ||
                         propKey == WordTableTestRowColEnum.TableLayout)
                {
                    // A TableNo larger than the table count is reported as missing, while 0 or a
                    // negative number makes ElementAt throw into the generic error.
                    if (wPack.Document.Body.Descendants<Table>().Count() < TableNo)
                    {
                        answer.ErrInfo = string.Format("不存在表{0}", TableNo);
                        return answer;
                    }
                    var tbl = wPack.Document.Body.Descendants<Table>().ElementAt(TableNo - 1);
                    switch (propKey)
                    {
                        case WordTableTestRowColEnum.TableWidth:
                            var tblWidth = tbl.Descendants<TableWidth>().FirstOrDefault();
                            // Find with the "格式|" label removed serves as the numeric format
                            // string for the width.
                            var tblWidthformat = Find.Replace("格式|", "");
                            // Pct widths are fiftieths of a percent, so 5000 becomes 100, giving
                            // "100%" with an empty format. Dxa widths are twips, about 567 per
                            // centimetre, so 8505 with the default "0.00" gives "15.00厘米". A table
                            // with no width element throws into the generic error.
                            if ((TableWidthUnitValues)tblWidth.Type == TableWidthUnitValues.Pct)
                            {
                                answer.KsAnswerTxt = (Convert.ToDouble((string)tblWidth.Width)/50).ToString(tblWidthformat) + "%";
                            }
                            else if ((TableWidthUnitValues)tblWidth.Type == TableWidthUnitValues.Dxa)
                            {
                                if (string.IsNullOrWhiteSpace(tblWidthformat))
                                {
                                    tblWidthformat = "0.00";
                                }
                                answer.KsAnswerTxt = (Convert.ToDouble((string)tblWidth.Width)/567).ToString(tblWidthformat) + "厘米";
                            }
                            else if ((TableWidthUnitValues)tblWidth.Type == TableWidthUnitValues.Auto)
                            {
                                answer.KsAnswerTxt = "自动";
                            }
                            else
                            {
                                answer.KsAnswerTxt = tblWidth.Width.ToString();
                            }
                            answer.KsAnswerDescription = string.Format("表{0}的宽度：{1}", TableNo, answer.KsAnswerTxt);
                            break;

                        case WordTableTestRowColEnum.TableLayout:
                            // Only the presence of a layout element is tested, not its type: any
                            // tblLayout yields "false", and none yields "true".
                            var tblLayout = tbl.Descendants<TableLayout>().FirstOrDefault();
                            if (tblLayout != null)
                            {
                                answer.KsAnswerTxt = "false";
                            }
                            else
                            {
                                answer.KsAnswerTxt = "true";
                            }
                            answer.KsAnswerDescription = string.Format("表{0}是否自动重调尺寸以适应内容", TableNo);
                            break;
                    }
                }
            }
            catch
            {
                answer.ErrInfo = "无效属性信息";
            }
            return answer;
        }
    }
}
