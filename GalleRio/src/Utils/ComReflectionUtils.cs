/*
 * Reads values from an object at runtime through Type.InvokeMember, either one property or a chain
 * of properties, indexers and method calls written as text. GetPropertyByProps splits a
 * "|"-separated chain and walks it recursively: each step's result becomes the target of the next
 * step. In the two-argument form every step is a plain property read. In the three-argument form a
 * second "|"-separated list supplies one argument string per step, matched by position.
 * JudgeMethodProp then treats each step as a method call, a one- or two-level indexer, or a plain
 * property. Method arguments are parsed from "type:value" text by BuildObjParamByLstParam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GalleRio.Utils
{
    /// <summary>
    /// 反射工具类
    /// </summary>
    class ComReflectionUtils
    {
        /// <summary>
        /// 属性链分隔符
        /// </summary>
        public const string PROPS_SPLITTER = "|";
        /// <summary>
        /// 参数列表分隔符
        /// </summary>
        public const string PARAMS_SPLITTER = ",";
        /// <summary>
        /// 参数值和类型之间的分割符
        /// </summary>
        public const string PARAMDATATYPE_SPLITTER = ":";
        /// <summary>
        /// “整型”字符
        /// </summary>
        public const string INTNAME = "int";
        /// <summary>
        /// Like INTNAME, ParseOneParam matches this against the type prefix with Contains, so any
        /// prefix containing "string" takes the string branch.
        /// </summary>
        public const string STRINGNAME = "string";
        /// <summary>
        /// 方法标记
        /// </summary>
        private const string FLAG_CURVE = "()"; //方法左右括号标记
        /// <summary>
        /// 属性索引器标记，比如a[1],a["xx"]属性形式的属性
        /// </summary>
        private const string FLAG_SQUARE = "[]"; //属性索引器左右括号标记


        #region 获取属性值
        /// <summary>
        /// 获取对象的属性值
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="sProperty">属性名称</param>
        /// <param name="oValue">属性值</param>
        /// <returns></returns>
        public static object GetProperty(dynamic obj, string sProperty, object oValue)
        {
             
            // The single value is wrapped as the argument array for a parameterised (indexed)
            // property getter.
            object[] oListValue = new object[] { oValue };
            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, oListValue);
        }

        /// <summary>
        /// 获取对象的属性值
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="sProperty">属性名称</param>
        /// <param name="oParam">参数</param>
        /// <returns></returns>
        public static object GetProperty(dynamic obj, string sProperty, object[] oParam)
        {
           // The array is passed straight through as the getter's arguments, in order.
           return
               obj.GetType().InvokeMember(sProperty,
                                          BindingFlags.GetProperty,
                                          null,
                                          obj,
                                          oParam);
        }

        /// <summary>
        /// 获取对象的属性值
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="sProperty">属性名称</param>
        /// <param name="oValue1">属性值1</param>
        /// <param name="oValue2">属性值2</param>
        /// <returns></returns>
        public static object GetProperty(dynamic obj, string sProperty, object oValue1, object oValue2)
        {
            
            // The two values become the getter arguments, in the order given.
            object[] oListValue = new object[] { oValue1, oValue2 };
            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, oListValue);
             
        }

        /// <summary>
        /// 获取对象的属性值
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="sProperty">属性名称</param>
        /// <returns></returns>
        public static object GetProperty(dynamic obj, string sProperty)
        {
             
            // A null argument array asks for a property that takes no parameters.
            return obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, null);
        }

        /// <summary>
        /// 通过属性链获取最终值
        /// </summary>
        /// <param name="lstDescendProps">属性依赖关系，由前到后依次获取属性值，用“属性链”表示，比如已知对象a，
        /// 通过a.b读取到属性值c，通过c.d可以获取属性值e，则c.d这样的表示就是属性链</param>
        /// <returns></returns>
        private static object GetPropertyByPropNames(dynamic obj, List<string> lstDescendProps)
        {
            // A null or empty chain throws, so the recursion below always has a first step to
            // read.
            if (lstDescendProps == null || lstDescendProps.Count == 0)
            {
                throw new Exception("属性参数错误!");        
            }
            else if (lstDescendProps.Count == 1)
            {
               // Base case: the last name in the chain is read from the object produced by the
               // steps before it.
               return ComReflectionUtils.GetProperty(obj, lstDescendProps[0]);//获取属性值
            }
            else
            {

                // The first property is read and the rest of the chain is applied to its value;
                // for "b|d" on a, this reads a.b to get c, then recurses with ["d"] on c.
                return ComReflectionUtils.GetPropertyByPropNames(   //递归调用
                            ComReflectionUtils.GetProperty(obj, lstDescendProps[0])//获取第1个属性
                            , lstDescendProps.Skip(1).ToList());//去掉已遍历的属性
                //递归原理：大循环： 第1次循环获取a.b值c，第2次循环获取c.d属性值e，最终返回值e

            }
        }


        /// <summary>
        /// 通过属性链获取最终值
        /// </summary>
        /// <param name="strProps">属性依赖关系，由前到后依次获取属性值，用“属性链”表示，比如已知对象a，
        /// 通过a.b读取到属性值c，通过c.d可以获取属性值e，则c.d这样的表示就是属性链,属性链用“|”分割</param>
        /// <returns></returns>
        public static object GetPropertyByProps(dynamic obj, string strProps)
        {

            // Blank input returns a message string instead of throwing, so callers receive it as
            // if it were the value.
            if (string.IsNullOrWhiteSpace(strProps))
                return "传入参数为空(属性值层级列表)";

            // Empty segments are dropped, so "b||d" is read as the two steps b and d.
            List<string> lstDescendProps = new List<string>(strProps.Split(new string[] { PROPS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));//属性链
            
            // Any exception from InvokeMember during the walk is passed on to the caller
            // unhandled.
            object oValue = GetPropertyByPropNames(obj, lstDescendProps);//获取属性
            return oValue;

        }


        /// <summary>
        /// 通过属性链获取最终值（含调用参数,比如GetBasePara()|GetSouthPara()）
        /// </summary>
        /// <param name="obj">目标对象</param>
        /// <param name="strProps">属性链</param>
        /// <param name="strParams">调用参数，比如GetBasePara()，GetSouthPara()</param>
        /// <returns></returns>
        public static object GetPropertyByProps(dynamic obj, string strProps,string strParams)
        {
            // Without parameter text the chain is read as plain properties, and no step is treated
            // as a method or indexer.
            if (string.IsNullOrWhiteSpace(strParams))
            {
                return GetPropertyByProps(obj, strProps);
            }
            else if (string.IsNullOrWhiteSpace(strProps) || string.IsNullOrWhiteSpace(strParams))
                return "传入参数为空(属性对象链Or调用参数)";

            // Unlike the parameter list, empty property names are removed here.
            List<string> lstDescendProps = new List<string>(strProps.Split(new string[] { PROPS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));//属性链
            // StringSplitOptions.None keeps empty segments so each parameter stays aligned with
            // its step; "||3" gives three entries, the last one for the third step.
            List<string> lstParams = new List<string>(strParams.Split(new string[] { PROPS_SPLITTER }, StringSplitOptions.None));//调用参数
            object oValue = GetPropertyByPropParams(obj, lstDescendProps, lstParams);//获取属性
            return oValue;

        }

        /// <summary>
        /// 通过属性链获取最终值
        /// </summary>
        /// <param name="lstDescendProps">属性或方法名称，比如a[1],a["xx"]样式</param>
        /// <param name="lstParams">参数值列表，lstDescendProps不是索引器类型时,对象的某个属性或者方法名称</param>
        /// <returns></returns>
        private static object GetPropertyByPropParams(dynamic obj, List<string> lstDescendProps, List<string> lstParams)
        {
            if (lstDescendProps == null || lstDescendProps.Count == 0)
            {
                throw new Exception("属性参数错误!");
            }
            else if (lstDescendProps.Count == 1)//获取当前属性
            {    


                // lstParams must have at least as many entries as the chain; otherwise indexing it
                // throws ArgumentOutOfRangeException.
                return JudgeMethodProp(obj, lstDescendProps[0], lstParams[0]);//获取属性值

            }
            else
            {
                // Both lists drop their first element together, which keeps step n paired with
                // parameter n at every depth.
                return ComReflectionUtils.GetPropertyByPropParams(   //递归调用
                            ComReflectionUtils.JudgeMethodProp(obj, lstDescendProps[0], lstParams[0])   //获取第1个属性
                            , lstDescendProps.Skip(1).ToList(), //去掉已遍历的属性
                            lstParams.Skip(1).ToList());//去掉已遍历的参数

                //递归原理：大循环： 第1次循环获取a.b值c，第2次循环获取c.d属性值e，最终返回值e

            }
      
        }
        #endregion

        /// <summary>
        /// 根据传入的类型和参数值列构造调用参数
        /// </summary>
        /// <param name="strParam">类似int:10000,int:10001,int:10002的格式</param>
        /// <returns></returns>
        public static object[] BuildObjParamByLstParam(string strParam)
        {
            // With no comma present, the whole string is one argument; an empty string gives a
            // one-element array holding "".
            int i = strParam.IndexOf(PARAMS_SPLITTER);
            if (i == -1)
                return new object[] { ParseOneParam(strParam) };
            // Empty pieces are dropped, so "int:1,,int:2" produces two arguments, not three.
            List<string> lstParam = new List<string>(strParam.Split(new[] { PARAMS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));
            object[] oRet = new object[lstParam.Count];
            int iIndex = 0;
            foreach (string strValue in lstParam)
            {
                // Each piece is converted on its own, so one call can mix types: "int:5,string:x"
                // gives {5, "x"}.
                oRet[iIndex++] = ParseOneParam(strValue);
            }
            return oRet;
        }
        /// <summary>
        /// 根据传入的类型和参数值列构造调用参数
        /// </summary>
        /// <param name="strParam">类似bool:10000格式</param>
        /// <returns></returns>
        private static object ParseOneParam(string strParam)
        {
            // Text without ":" is passed through unchanged as a string argument.
            int i = strParam.IndexOf(PARAMDATATYPE_SPLITTER);
            if (i == -1)
                return strParam;
            // The type name is everything before the first ":", so "string:a:b" has the value
            // "a:b".
            string strType = strParam.Substring(0, i);
            // The int test runs first and uses Contains; "int:42" gives the Int32 42, and
            // non-numeric text makes Convert.ToInt32 throw FormatException.
            if (strType.Contains(INTNAME))//int类型
                return Convert.ToInt32(strParam.Substring(i + 1));
            if (strType.Contains(STRINGNAME))//string
                return Convert.ToString(strParam.Substring(i + 1));
            // For "object" only the value text is kept, and it stays a string.
            if (strType.Contains("object"))//object
                return strParam.Substring(i + 1);
            // An unrecognised type keeps the whole text including its prefix, so "bool:1" is
            // passed as the string "bool:1".
            return strParam;
        }

        /// <summary>
        /// 判断属性或方法，赋相应的属性值或调用相应方法
        /// </summary>
        /// <param name="obj">目标对象</param>
        /// <param name="propMethodName">属性或方法名称</param>
        /// <param name="paramVal">参数值</param>
        /// <returns></returns>
        private static object JudgeMethodProp(dynamic obj, string propMethodName, string paramVal)
        {
            // The "()" test comes before the "[]" test, so a name containing both is handled as a
            // method call.
            if (propMethodName.IndexOf(FLAG_CURVE) != -1)//当前是方法
            {
                object[] lstObjParam = BuildObjParamByLstParam(paramVal);//获取调用参数值列表
                // Replace removes every "()" in the name, so "GetBasePara()" invokes GetBasePara
                // with the parsed arguments.
                return InvokeMethod(obj, propMethodName.Replace(FLAG_CURVE, ""), lstObjParam);//反射调用方法获取返回值
            }
            else if (propMethodName.IndexOf(FLAG_SQUARE) != -1)//当前是属性索引器
            {
                // The property named before "[]" is read first; the index is then applied to its
                // value through dynamic dispatch.
                dynamic oProp = ComReflectionUtils.GetProperty(obj, propMethodName.Replace(FLAG_SQUARE, ""));//获取属性

                int indexComma = paramVal.IndexOf(PARAMS_SPLITTER);
                // With one index, "Items[]" with parameter "3" returns oProp[3] as an Int16 index;
                // values outside Int16 range throw OverflowException.
                if (indexComma == -1)//一维索引器
                    return oProp[Convert.ToInt16(paramVal)];
                else//二维索引器
                {
                    // Two indexes are applied one after the other as oProp[a][b], not as a single
                    // two-argument indexer.
                    List<string> indexs = new List<string>(paramVal.Split(new string[] { PARAMS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));//根据逗号分割
                    // After empty pieces are removed, anything other than exactly two indexes is
                    // rejected.
                    if (indexs.Count != 2)
                        throw new PingException("参数错误，只支持最大2位参数！");
                    return oProp[Convert.ToInt16(indexs[0])][Convert.ToInt16(indexs[1])];
                }
            }
            else
            {
                // A name with neither marker is a plain property read with no arguments.
                return ComReflectionUtils.GetProperty(obj, propMethodName);//获取属性
            }
        }

        #region 调用方法
        /// <summary>
        /// Same call pattern as GetProperty, but with BindingFlags.InvokeMethod, so sProperty is
        /// resolved as a method name and oParam supplies its arguments.
        /// </summary>
        private static object InvokeMethod(dynamic obj, string sProperty, object[] oParam)
        {
            return
                obj.GetType().InvokeMember(sProperty,
                                           BindingFlags.InvokeMethod,
                                           null,
                                           obj,
                                           oParam);
        }

        /// <summary>
        /// One-argument form: the single value is wrapped into the argument array for the method
        /// call.
        /// </summary>
        private static object InvokeMethod(dynamic obj, string sProperty, object oValue)
        {

            object[] oListValue = new object[] { oValue };
            return obj.GetType().InvokeMember(sProperty, BindingFlags.InvokeMethod, null, obj, oListValue);
        }

        #endregion




    }
}
