/*
 * Resolves a dot-separated path taken from Define5 on the given object and finds an element of a
 * collection on that path whose nested value matches find. A segment containing [?] marks the
 * collection: each element is followed through the remaining segments and its final value is
 * compared with find, exactly after a "===" prefix or by containment otherwise, with spaces
 * removed from the value and case ignored. With one rule, the count-th matching element is
 * returned. With several '|'-separated rules, paired by position with '|'-separated finds, matches
 * are tallied per element, filtered through f.ii and the count-th key is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Ionic.Zip;

namespace DalmeNo.Com
{
    partial class ParseParamOfCommonCom : ParseParam.AbstractParseParamOfCommon
    {
        /// <summary>
        /// 找元素
        /// </summary>
        private Object ItemFind(dynamic obj, string find, int count, out string errMsg)
        {
            // errMsg stays null when no walk after [?] is attempted, becomes empty after a
            // successful step and holds a message after a failed one.
            errMsg = null;
            int x = 0;
            string define = this.Define5;
            if (!string.IsNullOrEmpty(define))
            {
                if (define.Contains("|"))
                {
                    #region 带有数组
                    ParseParam.Foo f = new ParseParam.Foo();
                    // Keys are collection elements and values are the number of rules whose find
                    // they matched, so an element matched by two rules ends with 2.
                    Dictionary<Object, int> idsWithCounter = new Dictionary<Object, int>();
                    f.ruleArr = define.Split('|');
                    // finds[cycle] pairs with the rule at the same position, so finds needs at
                    // least as many parts as there are rules.
                    string[] finds = find.Split('|');
                    int cycle = 0;
                    foreach (string rule in f.ruleArr)
                    {
                        string[] arr = rule.Split('.');
                        // 支持这样的路径，"a.b[?].c.d.[2].[3]=Parameter="
                        for (int i = 0; i < arr.Count(); i++)
                        {
                            if (arr[i].Contains("[?]"))
                            {
                                // From the second rule on, only elements that matched an earlier
                                // rule are examined again, so a later rule can raise existing
                                // counts but never adds new elements.
                                if (cycle > 0)
                                {
                                    obj = idsWithCounter.Keys.ToList();
                                }
                                else
                                {
                                    obj = this.GetObjDProperty(obj, arr[i].Replace("[?]", ""));
                                }
                                foreach (Object temp in obj)
                                {
                                    dynamic item = temp;
                                    // 迭代，从当前往后处理
                                    for (int j = i + 1; j < arr.Count(); j++)
                                    {
                                        // A failed step stops the walk for this element, and the
                                        // comparison below still runs on the last value reached.
                                        try
                                        {
                                            item = this.GetObjDProperty(item, arr[j]);
                                            errMsg = string.Empty;
                                        }
                                        catch (Exception)
                                        {
                                            errMsg = "考生未作答，无法反射取出";
                                            break;
                                        }
                                    }
                                    if (finds[cycle].StartsWith("==="))
                                    {
                                        // Strips the "===" prefix: "===AB" gives "AB", which
                                        // equals a value " a b" once its spaces are removed and
                                        // both sides are uppercased. Spaces are removed only from
                                        // the value, not from findT.
                                        string findT = finds[cycle].Substring(3, finds[cycle].Length - 3);
                                        if (item.ToString().Replace(" ", "").ToUpper() == findT.ToUpper())
                                        {
                                            if (idsWithCounter.ContainsKey(temp))
                                            {
                                                idsWithCounter[temp] += 1;
                                            }
                                            else
                                            {
                                                idsWithCounter[temp] = 1;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Containment test: a value "A B C" becomes "ABC" and
                                        // matches find "bc".
                                        if (item.ToString().Replace(" ", "").ToUpper().Contains(finds[cycle].ToUpper()))
                                        {
                                            if (idsWithCounter.ContainsKey(temp))
                                            {
                                                idsWithCounter[temp] += 1;
                                            }
                                            else
                                            {
                                                idsWithCounter[temp] = 1;
                                            }
                                        }
                                    }
                                }
                                // Only the first [?] segment of a rule is processed, because the
                                // segments after it were already consumed by the inner walk.
                                break;
                            }
                            // Segments before the [?] marker navigate down to the collection.
                            obj = this.GetObjDProperty(obj, arr[i]);
                        }
                        cycle++;

                    }
                    // count is 1-based over the filtered entries in the dictionary's enumeration
                    // order, and a count of 0 or one above the number of entries throws instead of
                    // returning null.
                    return idsWithCounter.Where(f.ii).ToList()[count - 1].Key;
                    #endregion
                }
                // Without '|', the whole define is one path and find is a single pattern.
                string[] arr2 = define.Split('.');
                // 支持这样的路径，"a.b[?].c.d.[2].[3]=Parameter="
                for (int i = 0; i < arr2.Count(); i++)
                {
                    if (arr2[i].Contains("[?]"))
                    {
                        obj = this.GetObjDProperty(obj, arr2[i].Replace("[?]", ""));
                        foreach (Object temp in obj)
                        {
                            // obj is reused for the walk, so the element itself is kept in temp to
                            // be returned.
                            obj = temp;
                            // 迭代，从当前往后处理
                            for (int j = i + 1; j < arr2.Count(); j++)
                            {
                                try
                                {
                                    obj = this.GetObjDProperty(obj, arr2[j]);
                                    errMsg = string.Empty;
                                }
                                catch (Exception)
                                {
                                    errMsg = "考生未作答，无法反射取出";
                                    break;
                                }
                            }
                            if (find.StartsWith("==="))
                            {
                                string findT = find.Substring(3, find.Length - 3);
                                if (obj.ToString().Replace(" ", "").ToUpper() == findT.ToUpper())
                                {
                                    x++;
                                    // Returns on the count-th match: count 1 or less returns the
                                    // first matching element, and count 2 skips the first match.
                                    if (x >= count)
                                    {
                                        return temp;
                                    }
                                }
                            }
                            else
                            {
                                if (obj.ToString().Replace(" ", "").ToUpper().Contains(Find.ToUpper()))
                                {
                                    x++;
                                    if (x >= count)
                                    {
                                        return temp;
                                    }
                                }
                            }
                        }
                        // Only the first [?] segment is handled, so if fewer than count elements
                        // match, null is returned without looking further.
                        return null;
                    }
                    obj = this.GetObjDProperty(obj, arr2[i]);
                }
            }
            // Reached when Define5 is empty or the single path has no [?] segment.
            return null;
        }
    }
}
