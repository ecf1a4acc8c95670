/*
 * Builds a pipe-separated text summary of a Word shape's formatting by checking which Chinese
 * keywords appear in a request string and reading the matching properties of a late-bound Office
 * shape object. Keyword groups are tested independently in a fixed order: reflection, soft edge,
 * bevel and 3-D, AutoShapeType, shadow, picture effects, then outline, each appending its pieces
 * to one result string. Enum-typed values are cast to Office Core enums so member names rather
 * than numbers appear in the output. Pipes at both ends are trimmed before returning.
 */
using System;
using System.Linq;

namespace DalmeNo.Com
{
    partial class WordParseParamOfFormatPictureCom : ParseParam.AbstractWordParseParamOfFormatPicture
    {
        /// <summary>
        /// 深入获取设置
        /// </summary>
        string ShapeAttr(dynamic s, string attr)
        {
            // Collects the output pieces; most pieces end with a pipe so consecutive values stay
            // separated.
            string res = "";
            // Checks use Contains, so one request can select several values at once. For example,
            // "映像透明度大小" appends transparency and then size, giving something like "0.50|0.30"
            // after the final trim.
            if (attr.Contains("映像"))
            {
                if (attr.Contains("预设"))
                {
                    // The cast turns the COM integer into MsoReflectionType, so ToString yields
                    // the enum member name; a value with no matching member prints as its number.
                    Microsoft.Office.Core.MsoReflectionType ag = (Microsoft.Office.Core.MsoReflectionType)s.Reflection.Type;
                    res += string.Format("{0}|", ag.ToString());
                }
                if (attr.Contains("透明度"))
                {
                    // The "0.00" format fixes two decimals, so 0.5 becomes "0.50".
                    res += string.Format("{0}|", s.Reflection.Transparency.ToString("0.00"));
                }
                if (attr.Contains("大小"))
                {
                    res += string.Format("{0}|", s.Reflection.Size.ToString("0.00"));
                }
                if (attr.Contains("模糊"))
                {
                    res += string.Format("{0}|", s.Reflection.Blur.ToString("0.00"));
                }
                if (attr.Contains("距离"))
                {
                    res += string.Format("{0}|", s.Reflection.Offset.ToString("0.00"));
                }
            }
            // Both keywords are required. "大小" also drives the reflection size above, so a request
            // containing 映像, 柔化边缘 and 大小 reports both the reflection size and the soft-edge
            // radius.
            if (attr.Contains("柔化边缘") && attr.Contains("大小"))
            {
                res += string.Format("{0}|", s.SoftEdge.Radius.ToString("0.00"));
            }
            // Upper-casing leaves Chinese characters unchanged, so these bevel checks behave like
            // plain Contains.
            if (attr.ToUpper().Contains("棱台"))
            {
                // 类型, 宽度 and 高度 are shared by the top and bottom blocks, so a request naming both
                // 顶部棱台 and 底部棱台 plus 类型 reports both types.
                if (attr.ToUpper().Contains("顶部棱台"))
                {
                    if (attr.ToUpper().Contains("类型"))
                    {
                        res += string.Format("顶部棱台类型:{0}|", ((Microsoft.Office.Core.MsoBevelType)s.ThreeD.BevelTopType));
                    }
                    if (attr.ToUpper().Contains("宽度"))
                    {
                        res += string.Format("顶部棱台宽度:{0}|", s.ThreeD.BevelTopInset.ToString());
                    }
                    if (attr.ToUpper().Contains("高度"))
                    {
                        res += string.Format("顶部棱台高度:{0}|", s.ThreeD.BevelTopDepth.ToString());
                    }
                }
                if (attr.ToUpper().Contains("底部棱台"))
                {
                    if (attr.ToUpper().Contains("类型"))
                    {
                        res += string.Format("底部棱台类型:{0}|", ((Microsoft.Office.Core.MsoBevelType)s.ThreeD.BevelBottomType));
                    }
                    if (attr.ToUpper().Contains("宽度"))
                    {
                        res += string.Format("底部棱台宽度:{0}|", s.ThreeD.BevelBottomInset.ToString());
                    }
                    if (attr.ToUpper().Contains("高度"))
                    {
                        res += string.Format("底部棱台高度:{0}|", s.ThreeD.BevelBottomDepth.ToString());
                    }
                }
                // Only a request containing the phrase 棱台深度 gets here, and the value read is the
                // shape's 3-D extrusion Depth.
                if (attr.ToUpper().Contains("深度") && attr.ToUpper().Contains("棱台深度"))
                {
                    res += string.Format("深度:{0}|", s.ThreeD.Depth.ToString());
                }
                if (attr.ToUpper().Contains("曲面图"))
                {
                    if (attr.ToUpper().Contains("曲面图大小"))
                    {
                        res += string.Format("曲面图大小:{0}|", s.ThreeD.ContourWidth.ToString());
                    }
                    if (attr.ToUpper().Contains("曲面图颜色"))
                    {
                        res += string.Format("曲面图颜色:{0}|", s.ThreeD.ContourColor.RGB.ToString());
                    }
                }
                if (attr.ToUpper().Contains("材料"))
                {
                    res += string.Format("材料:{0}|", ((Microsoft.Office.Core.MsoPresetMaterial)s.ThreeD.PresetMaterial));
                }
            }
            // Comparing the upper-cased forms makes this English keyword case-insensitive, so
            // "autoshapetype" matches too.
            if (attr.ToUpper().Contains("AutoShapeType".ToUpper()))
            {
                res += string.Format("{0}|", ((Microsoft.Office.Core.MsoAutoShapeType)s.AutoShapeType));
            }
            if (attr.Contains("阴影"))
            {
                // Shadow pieces are gathered in t1 and added to res once, after all shadow
                // keywords have been checked.
                string t1 = "";
                if (attr.Contains("阴影样式"))
                {
                    Microsoft.Office.Core.MsoShadowStyle r = (Microsoft.Office.Core.MsoShadowStyle)s.Shadow.Style;
                    Microsoft.Office.Core.MsoShadowType t = (Microsoft.Office.Core.MsoShadowType)s.Shadow.Type;
                    t1 = "阴影-预设样式：" + r + " " + t + "|";
                }
                // Because of ToUpper, a lowercase "阴影-x" in the request also matches.
                if (attr.ToUpper().Contains("阴影-X"))
                {
                    t1 += "阴影-X：" + s.Shadow.OffsetX + "|";
                }
                if (attr.ToUpper().Contains("阴影-Y"))
                {
                    t1 += "阴影-Y：" + s.Shadow.OffsetY + "|";
                }
                if (attr.Contains("阴影-模糊"))
                {
                    t1 += "阴影-模糊：" + s.Shadow.Blur + "|";
                }
                if (attr.Contains("阴影-透明度"))
                {
                    t1 += "阴影-透明度：" + s.Shadow.Transparency + "|";
                }
                res += t1;
            }
            if (attr.Contains("图片格式"))
            {
                // Emits a name:value pair for every parameter of every picture effect on the fill;
                // if there are no effects, nothing is appended.
                foreach (dynamic x in s.Fill.PictureEffects)
                {
                    Microsoft.Office.Core.PictureEffect ag = (Microsoft.Office.Core.PictureEffect)x;
                    foreach (Microsoft.Office.Core.EffectParameter id in ag.EffectParameters)
                    {
                        res += string.Format("{0}:{1}|", id.Name, id.Value);
                    }
                }
            }
            if (attr.Contains("形状轮廓"))
            {
                // This label has no trailing pipe, so it joins the next piece, for example
                // "形状边框：宽度:1.5|". If no sub-keyword matches, the label stands alone.
                res += "形状边框：";
                // A hidden outline yields only "无线条" and skips the sub-properties; any other
                // tri-state value is treated as visible.
                if ((Microsoft.Office.Core.MsoTriState)s.Line.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                {
                    res += "无线条|";
                }
                else
                {
                    if (attr.ToUpper().Contains("形状边框类型"))
                    {
                        res += string.Format("类型:{0}|", ((Microsoft.Office.Core.MsoLineStyle)s.Line.Style));
                    }
                    if (attr.ToUpper().Contains("形状边框短划线类型"))
                    {
                        res += string.Format("短划线类型:{0}|", ((Microsoft.Office.Core.MsoLineDashStyle)s.Line.DashStyle));
                    }
                    if (attr.ToUpper().Contains("形状边框宽度"))
                    {
                        res += string.Format("宽度:{0}|", s.Line.Weight.ToString());
                    }
                    if (attr.ToUpper().Contains("形状边框透明度"))
                    {
                        res += string.Format("透明度:{0}|", s.Line.Transparency.ToString());
                    }
                    if (attr.ToUpper().Contains("形状边框颜色"))
                    {
                        res += string.Format("颜色:{0}|", s.Line.ForeColor.RGB.ToString());
                    }
                }
            }
            // Trim strips pipes only at the ends, so "a|b|" becomes "a|b", and a request that
            // matches nothing returns an empty string.
            return res.Trim(new char[] { '|' });
        }
    }
}
