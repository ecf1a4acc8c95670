/*
 * Walks a chain of COM properties, indexers and methods by late-bound reflection, driven by text
 * such as "Slides[]|Count". The public GetPropertyByProps overloads split the chain on "|" and,
 * when given, a matching "|"-split parameter string. Recursive helpers then resolve one level at a
 * time, feeding each result into the next level. JudgeMethodProp picks the kind of access from the
 * "()" or "[]" marker in each level's name. The SetKsAnswer helpers run such a getter and store
 * its result as text on a KsAnswerOfString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FenlaFen.ParseParam;

namespace  FenlaFen.Utils
{
    /// <summary>
    /// COM属性反射
    /// </summary>
    class ComReflectionUtils
    {
        /// <summary>
        /// 属性域之间分割符
        /// </summary>
        public const string PROPS_SPLITTER = "|";

        /// <summary>
        /// 多参数之间的分割符
        /// </summary>
        public const string PARAMS_SPLITTER = ",";

        /// <summary>
        /// 参数和参数类型之间的分割符
        /// </summary>
        public const string PARAMDATATYPE_SPLITTER = ":";

        /// <summary>
        /// Matched by containment in the type prefix of a parameter, so any prefix holding "int" is
        /// read as an integer.
        /// </summary>
        public const string INTNAME = "int";

        public const string STRINGNAME = "string";

        /// <summary>
        /// 方法调用
        /// </summary>
        private const string FLAG_CURVE = "()";

        /// <summary>
        /// 数组访问。类似属性值层级列表
        /// </summary>
        private const string FLAG_SQUARE = "[]";


        /// <summary>
        /// Reads a parameterized property, passing the value as its single index argument.
        /// </summary>
        private static object GetProperty(dynamic obj, string sProperty, object oValue)
        {
            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, new object[] { oValue });
        }

        private static object GetProperty(dynamic obj, string sProperty, object[] oParam)
        {
            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, oParam);
        }

        /// <summary>
        /// Same as the one-argument form, with two index arguments passed in order.
        /// </summary>
        private static object GetProperty(dynamic obj, string sProperty, object oValue1, object oValue2)
        {
            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, new object[] { oValue1, oValue2 });
        }

        /// <summary>
        /// Reads a plain property with no arguments; used for every level that carries no marker.
        /// </summary>
        private static object GetProperty(dynamic obj, string sProperty)
        {
            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, null);
        }

        /// <summary>
        /// 递归处理属性获取过程
        /// </summary>
        /// <param name="obj">当前层对象</param>
        /// <param name="lstDescendProps">子层属性值列表</param>
        /// <returns></returns>
        private static object GetPropertyByPropNames(dynamic obj, List<string> lstDescendProps)
        {
            // The public callers split with RemoveEmptyEntries, so an empty list here only comes
            // from input made only of separators.
            if (lstDescendProps == null || lstDescendProps.Count == 0) { throw new Exception("属性参数错误!"); }
            if (lstDescendProps.Count == 1)
            {
                return GetProperty(obj, lstDescendProps[0]);
            }
            else
            {
                // Each level's result becomes the object for the rest of the chain, e.g.
                // ["Slides","Count"] reads obj.Slides, then its Count.
                return GetPropertyByPropNames(GetProperty(obj, lstDescendProps[0]), lstDescendProps.Skip(1).ToList());
            }
        }

        /// <summary>
        /// 派生属性名字符串以自定义方式分割
        /// </summary>
        /// <param name="obj">待操作的COM对象(PPT应用程序对象之类)</param>
        /// <param name="strProps"><see cref="PROPS_SPLITTER"/>-分割的属性名集合</param>
        /// <returns></returns>
        public static object GetPropertyByProps(dynamic obj, string strProps)
        {
            //parse params
            if (string.IsNullOrWhiteSpace(strProps)) { throw new Exception("传入参数为空(属性值层级列表)"); }
            // Empty entries are dropped, so "A||B" resolves the same as "A|B".
            List<string> lstDescendProps = new List<string>(strProps.Split(new string[] { ComReflectionUtils.PROPS_SPLITTER },
                StringSplitOptions.RemoveEmptyEntries)); // "|"为了兼容C#COM方式

            //get val
            try
            {
                return GetPropertyByPropNames(obj, lstDescendProps);
            }
            catch (Exception ex)
            {
                // Only the message of the original error is carried over, prefixed with the
                // property chain.
                throw new Exception("属性" + strProps + "。错误信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 属性和属性参数各以指定方式分割
        /// </summary>
        /// <param name="obj">待操作的COM对象(PPT应用程序对象之类)</param>
        /// <param name="strProps"><see cref="PROPS_SPLITTER"/>-分割的属性名集合</param>
        /// <param name="strParams"><see cref="PROPS_SPLITTER"/>-分割的属性参数集合</param>
        /// <returns></returns>
        public static object GetPropertyByProps(dynamic obj, string strProps, string strParams)
        {
            // A blank parameter string falls back to the parameterless overload, so no level gets
            // arguments.
            if (!string.IsNullOrWhiteSpace(strParams))
            {
                //parse params
                if (string.IsNullOrWhiteSpace(strProps) || string.IsNullOrWhiteSpace(strParams)) { throw new Exception("传入参数为空(属性对象链Or调用参数)"); }

                List<string> lstDescendProps = new List<string>(strProps.Split(new string[] { ComReflectionUtils.PROPS_SPLITTER },
                    StringSplitOptions.RemoveEmptyEntries)); // "|"为了兼容C#COM方式

                // Empty fields are kept here so that each parameter field stays at the same
                // position as its property level; "2||" gives ["2","",""].
                List<string> lstParams = new List<string>(strParams.Split(new string[] { ComReflectionUtils.PROPS_SPLITTER },
                     StringSplitOptions.None)); // 以加以区分属性层级参数和参数本身分割符

                //get val
                try
                {
                    // Level i uses parameter field i, so the parameter string needs at least as
                    // many fields as there are property levels.
                    return GetPropertyByPropParams(obj, lstDescendProps, lstParams);
                }
                catch (Exception ex)
                {
                    throw new Exception("属性" + strProps + "、属性参数" + strParams + "。错误信息:" + ex.Message);
                }
            }
            else
            {
                return GetPropertyByProps(obj, strProps);
            }
        }


        /// <summary>
        /// 递归处理属性获取过程
        /// </summary>
        /// <param name="obj">当前层对象</param>
        /// <param name="lstDescendProps">子层属性值列表</param>
        /// <param name="lstParams">子层参数值列表</param>
        /// <returns></returns>
        private static object GetPropertyByPropParams(dynamic obj, List<string> lstDescendProps, List<string> lstParams)
        {
            if (lstDescendProps == null || lstDescendProps.Count == 0) { throw new Exception("属性参数错误!"); }
            if (lstDescendProps.Count == 1)
            {
                return JudgeMethodProp(obj, lstDescendProps[0], lstParams[0]);
            }
            else
            {
                // Both lists advance together; e.g. props ["Slides[]","Name"] with params ["2",""]
                // takes item 2 of Slides, then reads its Name.
                return GetPropertyByPropParams(JudgeMethodProp(obj, lstDescendProps[0], lstParams[0]), lstDescendProps.Skip(1).ToList(), lstParams.Skip(1).ToList());
            }
        }

        /// <summary>
        /// 解析参数生成参数对象数组
        /// </summary>
        /// <param name="strParam"></param>
        /// <returns></returns>
        private static object[] BuildObjParamByLstParam(string strParam)
        {
            // Without a comma the whole field is one argument, e.g. "int:5" gives { 5 }.
            int idx = strParam.IndexOf(PARAMS_SPLITTER);
            if (idx == -1) //仅单参数
            {
                return new object[] { ParseOneParam(strParam) };
            }
            else //多参数
            {
                // Empty pieces are dropped, so "int:1,,string:a" yields two arguments, { 1, "a" }.
                List<string> lstParam = new List<string>(strParam.Split(new string[] { PARAMS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));
                object[] objs = new object[lstParam.Count];

                int i = 0;
                foreach (var s in lstParam)
                {
                    objs[i++] = ParseOneParam(s);
                }
                return objs;
            }
        }

        /// <summary>
        /// 单个参数的解析
        /// </summary>
        /// <param name="strParam">单个参数字符串</param>
        /// <returns></returns>
        private static object ParseOneParam(string strParam)
        {
            // Only the first ":" divides type from value, so "string:a:b" gives "a:b".
            int idx = strParam.IndexOf(PARAMDATATYPE_SPLITTER);
            if (idx == -1) //无数据类型声明,按默认类型处理
            {
                // Untyped values stay strings, e.g. "abc" gives "abc".
                return strParam;
            }
            else
            {
                string dataType = strParam.Substring(0, idx);
                // Checked before the string case; the prefix is matched by containment, not
                // equality.
                if (dataType.Contains(INTNAME))
                {
                    // Throws a FormatException when the value after ":" is not an integer.
                    return Convert.ToInt32(strParam.Substring(idx + 1));
                }
                else if (dataType.Contains(STRINGNAME))
                {
                    return Convert.ToString(strParam.Substring(idx + 1));
                }
                else if (dataType.Contains("object"))
                {
                    // An "object" prefix returns the value text as a string, just like the string
                    // case.
                    return strParam.Substring(idx + 1);
                }
                else return strParam;
            }
        }

        /// <summary>
        /// 判断方法或属性访问
        /// </summary>
        /// <param name="propMethodName"></param>
        /// <param name="paramVal"></param>
        /// <returns></returns>
        private static object JudgeMethodProp(dynamic obj, string propMethodName, string paramVal)
        {
            // The "()" marker anywhere in the name selects a method call; the marker is removed to
            // get the member name.
            if (propMethodName.IndexOf(FLAG_CURVE) != -1)
            {
                if (string.IsNullOrEmpty(paramVal))
                {
                    // An empty parameter field calls the method with no arguments.
                    return InvokeMethod(obj, propMethodName.Replace(FLAG_CURVE, ""), new object[]{});
                }
                else
                {
                    return InvokeMethod(obj, propMethodName.Replace(FLAG_CURVE, ""), BuildObjParamByLstParam(paramVal));
                }
            }
            else if(propMethodName.IndexOf(FLAG_SQUARE)!=-1)
            {
                //collection object
                dynamic o=GetProperty(obj, propMethodName.Replace(FLAG_SQUARE, ""));
                //get object
                int idx = paramVal.IndexOf(PARAMS_SPLITTER);
                // A single index field reads one item of the collection, e.g. "3" gives o[3].
                if (idx == -1)
                {
                    // Throws only when the index is greater than Count; an index equal to Count
                    // passes this check.
                    if (o.Count < Convert.ToInt16(paramVal)) 
                    {
                        throw new PingException("指定参数在作答文件中不能获取值！") ;
                    }
                    return o[Convert.ToInt16(paramVal)];
                }
                else 
                {
                    // Two comma-separated indexes address a nested item, e.g. "2,3" gives o[2][3].
                    List<string> lstParam = new List<string>(paramVal.Split(new string[] { PARAMS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));
                    // Empty entries are dropped before counting, so "2," has one entry and is
                    // rejected here.
                    if (lstParam.Count != 2) { throw new PingException("参数错误，只支持最大2位参数！"); }
                    return o[Convert.ToInt16(lstParam[0])][Convert.ToInt16(lstParam[1])];
                }
             
            }
           
            else
            {
                // Names without a marker are read as plain properties, and any parameter field for
                // the level is ignored.
                return GetProperty(obj, propMethodName);
            }
        }


        private static object InvokeMethod(dynamic obj, string sProperty, object[] oParam)
        {
            // Calls a method by name with the given arguments through late binding.
            return obj.GetType().InvokeMember(sProperty, BindingFlags.InvokeMethod, null, obj, oParam);
        }

        /// <summary>
        /// Wraps a single argument into the array for InvokeMethod.
        /// </summary>
        private static object InvokeMethod(dynamic obj, string sProperty, object oValue)
        {
            return obj.GetType().InvokeMember(sProperty, BindingFlags.InvokeMethod, null, obj, new object[] { oValue });
        }





        /// <summary>
        /// Runs a three-argument getter, such as the two-string GetPropertyByProps, and stores the
        /// result as text on the answer.
        /// </summary>
        public static void SetKsAnswerWithParam(KsAnswerOfString ksAnswer, Func<dynamic, string, string, dynamic> func, dynamic obj, string prop, string propVal)
        {
            ksAnswer.KsAnswerTxt = Convert.ToString(func(obj, prop, propVal));
        }
        /// <summary>
        /// Same as SetKsAnswerWithParam, for getters that take only the property chain.
        /// </summary>
        public static void SetKsAnswer(KsAnswerOfString ksAnswer, Func<dynamic, string, dynamic> func, dynamic obj, string prop)
        {
            ksAnswer.KsAnswerTxt = Convert.ToString(func(obj, prop));
        }


    }
}
