/*
 * Reports whether a given table cell on a slide of a .pptx file spans several columns, as text in
 * a KsAnswerOfString. GetKsAnswer parses OpvbKey.PropKey into PptTableEnum, opens the package
 * read-only and selects slide SlideNum. For MergeCells only, it walks to table TableNum, row Row
 * and cell Col, all counted from 1 in document order. Other supported kinds get a description
 * saying they are not parsed. Failures set ErrInfo, and exceptions end as the generic
 * invalid-property message.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Drawing;
using FenlaFen.ParseParam;

namespace FenlaFen.OpenXML
{
    class PptParseParamOfTableXml : AbstractPptParseParamOfTable
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString result = new KsAnswerOfString(); ;
            string fileFullName = obj as string;
            if (string.IsNullOrEmpty(fileFullName))
            {
                result.ErrInfo = "[PptParseParamOfSmartArtXml]目标文件为空！";
                return result;
            }
            PptTableEnum tableEnu = PptTableEnum.NotSupport;
            try
            {
                // The parse ignores case. Unknown or null keys throw and become NotSupport, which
                // is rejected below.
                tableEnu = (PptTableEnum)Enum.Parse(typeof(PptTableEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                tableEnu = PptTableEnum.NotSupport;
            }
            if (tableEnu == PptTableEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }
            try
            {
                using (PresentationDocument presentationDocument = PresentationDocument.Open(fileFullName, false))
                {
                    PresentationPart presentationPart = presentationDocument.PresentationPart;
                    // Without a presentation part, a presentation or a slide id list, nothing is
                    // set and an empty result is returned.
                    if (presentationPart != null && presentationPart.Presentation != null)
                    {
                        SlidePart currentSlide = null;
                        DocumentFormat.OpenXml.Presentation.Presentation presentation = presentationPart.Presentation;
                        if (presentation.SlideIdList != null)
                        {
                            var slideIdList = presentation.SlideIdList.ChildElements;
                            // Only the upper bound is checked. A SlideNum of 0 or below throws on
                            // the index and ends in the catch.
                            if (SlideNum > slideIdList.Count)
                            {
                                result.ErrInfo = "SlideNum个数'" + SlideNum + "'大于考生作答幻灯片数量'" + slideIdList.Count + "'。";
                                return result;
                            }
                            string relId = (slideIdList[SlideNum - 1] as SlideId).RelationshipId;
                            currentSlide = (SlidePart)presentationPart.GetPartById(relId);
                            if (tableEnu == PptTableEnum.MergeCells)//判断考试作答是否合并某一单元格            
                            {
                                // Tables are counted over the whole slide in document order, so
                                // TableNum 2 is the second table found anywhere on it.
                                if (currentSlide.Slide.Descendants<Table>().Count() >= this.TableNum)
                                {
                                    Table table = currentSlide.Slide.Descendants<Table>().ElementAt(TableNum - 1);
                                    if (table.Descendants<TableRow>().Count() >= this.Row)
                                    {
                                        TableRow row = table.Descendants<TableRow>().ElementAt(Row - 1);
                                        // If Col is past the row's last cell, neither an answer
                                        // nor an error is set; only the description below.
                                        if (row.Descendants<TableCell>().Count() >= this.Col)
                                        {
                                            TableCell cell = row.Descendants<TableCell>().ElementAt(Col - 1);
                                            // gridSpan is the number of grid columns the cell
                                            // covers, so the last merged column is gridSpan + Col
                                            // - 1. For example, Row 2 and Col 3 with gridSpan 2
                                            // yield the text for row 2, columns 3-4. Without
                                            // gridSpan, the "未合并" answer is given.
                                            if (cell.GridSpan != null)
                                            {
                                                int span = (int)cell.GridSpan + Col - 1;
                                                result.KsAnswerTxt = string.Format("合并第{0}行的{1}-{2}列", Row.ToString(), Col.ToString(), span.ToString());
                                            }
                                            else
                                            {
                                                result.KsAnswerTxt = "未合并";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        result.ErrInfo = string.Format("表格{0}，第{1}行第{2}列不存在！", TableNum, Row, Col);
                                    }
                                }
                                else
                                {
                                    result.ErrInfo = string.Format("未找到第{0}个表格！", TableNum);
                                }
                                // The description is set for MergeCells even when an error was
                                // recorded above.
                                result.KsAnswerDescription = string.Format("表格{0}，第{1}行第{2}列合并！", TableNum, Row, Col);
                            }
                            else
                            {
                                result.KsAnswerDescription = "目前尚未对【" + tableEnu.ToString() + "】属性进行解析。";
                            }
                        }
                    }
                }
            }
            catch
            {
                result.ErrInfo = "无效属性信息";
            }
            return result;
        }
    }
}
