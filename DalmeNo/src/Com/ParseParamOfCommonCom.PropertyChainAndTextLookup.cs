/*
 * Finds a Word or chart object through the finder chosen by OpvbKey.PropKey, walks a dotted
 * property path from it, and reports either selected property values or the object's string form.
 * The finders read the class's Para, Find, Count, ShapeType, FieldType and FindResult values.
 * WordTextFind locates the Nth occurrence of a string in one paragraph or the whole document and
 * returns the matching Range, which the text and section lookups reuse.
 */
using System;
using System.Linq;

namespace DalmeNo.Com
{
    partial class ParseParamOfCommonCom : DalmeNo.ParseParam.AbstractParseParamOfCommon
    {
        /// <summary>
        /// When the finder yields null, the message is both stored in error and returned, so the
        /// return value alone does not separate a failure from a result.
        /// </summary>
        string GetObjPropertyChain(dynamic obj, string property, string showProperties, ref string memo, ref string error)
        {
            // A key not listed here leaves obj as passed in, so the property path then starts from
            // the caller's object.
            switch (OpvbKey.PropKey)
            {
                case "WGetChart":
                    obj = GetChart(obj, Count, out error);
                    break;
                case "ItemFind":
                    obj = ItemFind(obj, Find, Count, out error);
                    break;
                case "WTextFind":
                    obj = WordTextFind(obj, Para, Find, Count, out error);
                    break;
                case "WSectionFind":
                    Microsoft.Office.Interop.Word.Range wordrang = WordTextFind(obj, Para, Find, Count, out error);
                    if (wordrang == null)
                    {
                        obj = null;
                        break;
                    }
                    // The section number at the end of the found range indexes the Sections
                    // collection, e.g. a match in the third section gives "3" and Sections[3].
                    string secnum = wordrang.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndSectionNumber).ToString();
                    object sections = ((dynamic)obj).Sections;
                    obj = ((dynamic)sections)[Convert.ToInt32(secnum)];
                    break;
                case "WTableFind":
                    obj = WordTableFind(obj, Para, Find, Count, out error);
                    break;
                case "WShapeFind":
                    obj = WordShapeFind(obj, ShapeType, Find, Count, out error);
                    break;
                case "WStyleFind":
                    obj =GetStyle(obj, Find, out error);
                    break;
                case "WFieldFind":
                    obj = WFieldFind(obj, FieldType, Find, FindResult, Count, out error);
                    break;
            }
            if (obj == null)
            {
                error = OpvbKey.PropKey + "未能找到,参数Find:" + Find;
                return error;
            }
            if (!string.IsNullOrEmpty(property))
            {
                // Each dot-separated segment is read from the previous result, so "Range.Font"
                // reads Range and then its Font.
                string[] properAry = property.Split('.');
                for (int i = 0; i < properAry.Count(); i++)
                {
                    obj = GetObjDProperty(this, obj, properAry[i]);
                }
            }
            string resu = string.Empty;
            Type type = obj.GetType();
            // Empty entries are dropped, so an empty or all-'|' showProperties falls through to
            // the plain ToString branch below.
            string[] showAry = showProperties.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            System.Reflection.PropertyInfo[] propertys = type.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            foreach (System.Reflection.PropertyInfo pro in propertys)
            {
                // memo is appended to, not reset, so repeated calls with the same variable pile up
                // property names, one per line.
                memo += pro.Name + "\r\n";
            }
            // A string result is returned whole instead of being probed for properties.
            if (showAry.Count() > 0 && type != typeof(string))
            {
                foreach (string pro in showAry)
                {
                    if (arrFilter.Contains(pro))
                    {
                        continue;
                    }
                    try
                    {
                        // Entries may be dotted paths too, resolved step by step from the found
                        // object.
                        string[] propAry = pro.Split('.');
                        dynamic propOjb = obj;
                        for (int i = 0, l = propAry.Count(); i < l; i++)
                        {
                            propOjb = GetObjDProperty(this, propOjb, propAry[i]);
                        }
                        // Pairs accumulate with a trailing separator, e.g. "Text:abc|Start:5|".
                        resu += string.Format("{0}:{1}|", pro, propOjb);
                    }
                    catch (Exception)
                    {
                        // A property that throws while being read is skipped, so the result holds
                        // only the pairs that resolved.
                        continue;
                    }
                }
            }
            else
            {
                resu = System.Convert.ToString(obj);
            }
            return resu;
        }


        /// <summary>
        /// 查找文本：para大于0时在第para段中查找，否则在全文中查找，返回第pCount个find所在的区域；
        /// 找不到时返回null并给出errMsg
        /// </summary>
        private Microsoft.Office.Interop.Word.Range WordTextFind(dynamic doc, int para, string find, int pCount, out string errMsg)
        {
            errMsg = string.Empty;
            Microsoft.Office.Interop.Word._Document wordDoc = doc;
            int paraCount = wordDoc.Paragraphs.Count;
            // A para of zero or below selects the whole document; an empty document or a para past
            // the last paragraph fails.
            if (paraCount == 0 || para > paraCount)
            {
                errMsg = string.Format("文档段落数{0}小于para:{1}", paraCount, para);
                return null;
            }
            object start = para > 0 ? wordDoc.Paragraphs[para].Range.Start : wordDoc.Paragraphs[1].Range.Start;
            object end = para > 0 ? wordDoc.Paragraphs[para].Range.End : wordDoc.Paragraphs[paraCount].Range.End;
            Microsoft.Office.Interop.Word.Range range = wordDoc.Range(ref start, ref end);
            string text = range.Text ?? string.Empty;
            int index = -1;
            int n = 0;
            // pCount counts the occurrences from 1; an empty find or pCount below 1 finds nothing.
            if (!string.IsNullOrEmpty(find))
            {
                // Searching resumes after each match, so overlaps are not counted: "aa" occurs
                // once in "aaa".
                for (int v = text.IndexOf(find, StringComparison.Ordinal); v != -1; v = text.IndexOf(find, v + find.Length, StringComparison.Ordinal))
                {
                    if (++n == pCount)
                    {
                        index = v;
                        break;
                    }
                }
            }
            if (index < 0)
            {
                errMsg = string.Format("找不到第{0}个文本{1}", pCount, find);
                return null;
            }
            // The index within range.Text is offset by range.Start, e.g. index 4 in a paragraph
            // starting at 100 gives 104 to 104 plus find.Length.
            object findStart = range.Start + index;
            object findEnd = range.Start + index + find.Length;
            return wordDoc.Range(ref findStart, ref findEnd);
        }
    }
}
