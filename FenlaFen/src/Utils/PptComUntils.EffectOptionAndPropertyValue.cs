/*
 * Builds display text for PowerPoint animation settings and reads a member's value from any object
 * by name. GetEffectOption turns a spin effect's Amount into labels, chosen by which words the
 * property name contains. GetObjPropValueByReflection tries public properties, then non-public
 * fields, and rethrows any failure as PingException.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Core;


namespace FenlaFen.Utils
{
    partial class PptComUntils
    {

        public static string GetEffectOption(Effect effect,string propName)
        {
            // Effects other than spin get back only this prefix.
            string returnStr = "效果选项：";
            if (effect.EffectType.Equals(MsoAnimEffect.msoAnimEffectSpin))
            {
                // Amount carries both parts: its magnitude picks the turn size and its sign picks
                // the direction.
                float aplitude = effect.EffectParameters.Amount;//获取动画参于
                if (propName.Contains("数量"))
                {
                    string spinStr = "";
                    // The magnitude is rounded to a whole number, so -180.0 matches 180 and gives
                    // 半旋转, while a value such as 45 falls to 自定义.
                    switch (Convert.ToInt32(Math.Abs(aplitude)))
                    {
                        case 90:
                            spinStr = "四分之一旋转";
                            break;
                        case 180:
                            spinStr = "半旋转";
                            break;
                        case 360:
                            spinStr = "完全旋转";
                            break;
                        case 720:
                            spinStr = "旋转两周";
                            break;
                        default:
                            spinStr = "自定义";
                            break;
                    }
                    returnStr += spinStr;

                }
                if (propName.Contains("方向"))
                {
                    // A space goes between the two labels only when both were asked for.
                    returnStr += propName.Contains("数量") ? " " : "";
                    // Zero counts as 逆时针, as does -180.
                    returnStr += aplitude>0?"顺时针":"逆时针";
                }
            }
            return returnStr;
        }

        public static string GetObjPropValueByReflection(string fieldName ,object obj)
        {
            try
            {
                Type type = obj.GetType();//获取类型
                // A matching public property wins before any field is tried.
                PropertyInfo[] pis = type.GetProperties();//获取当前type公共属性
                foreach (PropertyInfo p in pis)
                {
                    if (p.Name == fieldName)
                        return Convert.ToString(p.GetValue(obj, null));
                }

                if (type != null)
                {
                    //获取当前类型上的字段对象
                    System.Reflection.FieldInfo field = type.GetField(fieldName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic);
                    // The field search covers static and instance members, but only non-public
                    // ones.
                    if (field != null)
                    {

                        return Convert.ToString(field.GetValue(obj));
                    }
                }
                //或
                object propertyValue = type.GetProperty(fieldName).GetValue(obj, null);
                string valueText = Convert.ToString(propertyValue);
                // A value that converts to an empty string, null included, comes back as null.
                if (string.IsNullOrEmpty(valueText))
                {
                    return null;
                }
                else
                {
                    return valueText;
                }


            }
            catch
            {
                 // Any failure ends here, including a name that matches no property or field, and
                 // the message carries that name.
                 throw new PingException("获取属性‘"+ fieldName + "’值时失败。");
            }
        }
        

    }
}
