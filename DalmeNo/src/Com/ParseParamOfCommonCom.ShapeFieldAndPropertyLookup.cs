/*
 * Finds Word objects through COM interop and reads members from them by name. WordShapeFind and
 * WFieldFind walk a shape or field collection in order, counting entries that pass a text filter
 * and a type filter. They return the count-th match, or null with an error message.
 * GetObjDProperty turns one property string into a reflection call: an indexed property, a method
 * call with literal arguments, or a plain property get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;

using Word = Microsoft.Office.Interop.Word;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;


namespace DalmeNo.Com
{
    partial class ParseParamOfCommonCom : ParseParam.AbstractParseParamOfCommon
    {
        /// <summary>
        /// The count is 1-based: count 2 returns the second match, and count 0 or below never
        /// matches. The shapeType string is tested by containment in both directions. If it
        /// contains "InlineShape", the InlineShapes collection is searched; otherwise the Shapes
        /// collection is searched. An entry's type name must also appear inside shapeType, so one
        /// argument can accept several types.
        /// </summary>
        private dynamic WordShapeFind(dynamic obj, string shapeType, string find, int count, out string error)
        {
            error = "";
            int countTemp = 0;
            if (shapeType.Contains("InlineShape"))
            {
                foreach (dynamic iShape in obj.InlineShapes)
                {
                    Word.InlineShape iShapeTemp = iShape as Word.InlineShape;
                    string text = string.Empty;
                    // A shape whose text cannot be read keeps an empty string, so it can only
                    // match when find is empty.
                    try
                    {
                        text = iShapeTemp.Range.Text;
                    }
                    catch (Exception)
                    {

                    }
                    if (text.Contains(find) && shapeType.Contains(iShapeTemp.Type.ToString()))
                    {
                        countTemp++;
                        if (count == countTemp)
                        {
                            return iShapeTemp;
                        }
                    }
                }
            }
            else
            {
                foreach (dynamic shape in obj.Shapes)
                {
                    Word.Shape shapeTemp = shape as Word.Shape;
                    string text = string.Empty;
                    try
                    {
                        text = shapeTemp.TextFrame.TextRange.Text;
                    }
                    catch (Exception)
                    {

                    }
                    if (text.Contains(find) && shapeType.Contains(shapeTemp.Type.ToString()))
                    {
                        countTemp++;
                        if (count == countTemp)
                        {
                            return shapeTemp;
                        }
                    }

                    // Only groups are expanded. The group itself was already tested above, then
                    // its direct members are tested with the same running counter, so a group and
                    // its children both count toward count.
                    if (shapeTemp.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                        continue;
                    foreach (Word.Shape g_shape in shapeTemp.GroupItems)
                    {
                        text = string.Empty;
                        try
                        {
                            text = g_shape.TextFrame.TextRange.Text;
                        }
                        catch (Exception)
                        {

                        }
                        if (text.Contains(find) && shapeType.Contains(g_shape.Type.ToString()))
                        {
                            countTemp++;
                            if (count == countTemp)
                            {
                                return g_shape;
                            }
                        }
                    }
                }
                // Only the Shapes branch sets this. The inline branch ends with error still empty.
                error = string.Format("共找到{0}个符合的Shape,不存在{1}个", countTemp, count);
            }

            return null;
        }
        /// <summary>
        /// Fields are checked in collection order. fieldType is matched as a substring of the field
        /// type's enum name, and codeFind as a substring of the code text. A field whose result
        /// text is null passes regardless of resultFind. As with shapes, count is 1-based.
        /// </summary>
        private dynamic WFieldFind(dynamic obj, string fieldType, string codeFind, string resultFind, int count, out string error)
        {
            error = "";
            int countTemp = 0;
            foreach (dynamic rng in obj.Fields)
            {
                Word.Field field = rng;
                if (field.Type.ToString().Contains(fieldType) && field.Code.Text.Contains(codeFind) && (field.Result.Text == null || field.Result.Text.Contains(resultFind)))
                {
                    countTemp++;
                    if (count == countTemp)
                    {
                        return field;
                    }
                }
            }
            error = string.Format("共找到{0}个符合的Field,不存在{1}个", countTemp, count);
            return null;
        }

        /// <summary>
        /// 带所有者参数的调用形式：转给两参数的 GetObjDProperty。
        /// </summary>
        private dynamic GetObjDProperty(object owner, dynamic obj, string property)
        {
            return GetObjDProperty(obj, property);
        }

        private dynamic GetObjDProperty(dynamic obj, string property)
        {
            // The regexes are not anchored. The index form is tested before the method form, so a
            // string containing both "[n]" and "(...)" is treated as indexed.
            Regex indexRegex = new Regex(@"(.+)\[(-?\d+)\]");
            Regex methodRegex = new Regex(@"(.+)\((.*)\)");
            //处理 书签[1] NoteText.Range[1] 这样带索引的元素
            if (indexRegex.IsMatch(property))
            {
                Match indexMatch = indexRegex.Match(property);
                property = indexMatch.Groups[1].ToString();
                int index = Convert.ToInt32(indexMatch.Groups[2].ToString());
                Type type = obj.GetType();
                // For "Paragraphs[1]", this gets Paragraphs and then applies [1] dynamically to
                // the returned object. The returned collection decides how the index is
                // interpreted, and the regex also lets a negative index through.
                return type.InvokeMember(property, BindingFlags.GetProperty, null, obj, null)[index];
            }
            //处理range get_Information(InUse) get_Information(wdWithInTable)带参数的方法
            else if (methodRegex.IsMatch(property))
            {
                Match methodMatch = methodRegex.Match(property);
                property = methodMatch.Groups[1].ToString();
                string paramStr = methodMatch.Groups[2].ToString();
                if (property == "get_Information")
                {
                    // paramStr must be the numeric WdInformation value, because a name fails
                    // Convert.ToInt32 with a FormatException. The result is returned as a string,
                    // not as the raw variant.
                    return (obj as Word.Range).get_Information((Word.WdInformation)Convert.ToInt32(paramStr)).ToString();
                }
                else
                {
                    Type type = obj.GetType();
                    //没有参数，则是word文档杂乱的方法（如文档的Save等）
                    if (String.IsNullOrWhiteSpace(paramStr))
                    {
                        return type.InvokeMember(property, BindingFlags.InvokeMethod, null, obj, null);
                    }
                    //否则是delpara的方法（范围到.Delete("0","35")）其中35是字符串，而0却是int "1,1,encoding,utf-8" 第一个参数是int，其它参数这样特殊处理
                    else
                    {
                        // The split ignores quotes, so a quoted argument that contains a comma
                        // becomes two arguments. Tokens are not trimmed: " true" is not recognized
                        // as a boolean and falls through to the integer conversion. For
                        // Delete(0,"35"), the arguments become int 0 and string "35".
                        string[] arrStr = paramStr.Split(',');
                        List<Object> objPar = new List<Object>();
                        foreach (string str in arrStr)
                        {
                            // Every quote character is stripped, not only the enclosing ones.
                            if (str.Contains("\"") || str.Contains("'"))
                            {
                                // 括号里是字符串，不转换
                                objPar.Add(str.Replace("\"", "").Replace("'", ""));
                            }
                            else if (str == "true" || str == "false") {
                                objPar.Add(Convert.ToBoolean(str));
                            }
                            else
                            {
                                //括号里是数字，转换为int
                                objPar.Add(Convert.ToInt32(str));
                            }
                        }
                        return type.InvokeMember(property, BindingFlags.InvokeMethod, null, obj, objPar.ToArray());
                    }
                }
            }
            else
            {
                // With no brackets or parentheses, the whole string is read as a property name on
                // the object's runtime type.
                Type type = obj.GetType();
                return type.InvokeMember(property, BindingFlags.GetProperty, null, obj, null);
            }
        }

    }
}
