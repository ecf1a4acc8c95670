/*
 * Reads formatting from the text that a search string matches inside a PowerPoint text frame, and
 * returns it as one pipe-separated string of label:value pairs. The caller picks sections and
 * their sub-fields by putting keywords into propName, and every check is a plain substring test on
 * that one string. Shadow, fill, outline, reflection and glow are read from the font of the found
 * range. Bevel, depth, contour, material, rotation and transform are read from the frame object
 * itself. A propName containing 应用文本效果 adds more keywords and then turns the collected text into
 * True/False flags, one per effect.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Linq;

namespace FenlaFen.Utils
{
    partial class PptComUntils
    {
        /// <summary>
        /// Returns an empty string when the frame has no text or the search finds nothing.
        /// Otherwise it returns the concatenated fields of every section that propName selects,
        /// with outer pipes trimmed.
        /// </summary>
        public static string FindWordArtStyle(dynamic txtFrame, string find, string propName)
        {
            // Accumulates the result. Each section appends fields that end in "|", so pieces from
            // several sections join without extra separators.
            string curValue = "";
            // txtFrame is dynamic, so HasText is cast to MsoTriState before comparing. Any value
            // other than msoTrue skips everything and the method returns "".
            if ((MsoTriState)txtFrame.HasText == MsoTriState.msoTrue)
            {

                TextRange2 t2 = txtFrame.TextRange.Find(find);

                // A null range means no match, and the method returns an empty string.
                if (null != t2)
                {
                    bool findAll = false;
                    // findAll mode. The appended keywords turn on the outline, bevel, depth,
                    // contour size, material, reflection and glow reads. They add no shadow
                    // sub-field keyword, no 文本填充, no 三维旋转 and no 转换, so those parts appear only
                    // when the caller's own propName names them.
                    if (propName.Contains("应用文本效果"))
                    {
                        propName += "阴影";
                        propName += "文本轮廓";
                        // This list also brings in 类型, 宽度, 高度 and 预设, which the bevel and
                        // reflection blocks test for; 发光 runs the glow block.
                        propName += "文本效果：顶部棱台类型|顶部棱台宽度|顶部棱台高度|底部棱台类型|底部棱台宽度|底部棱台高度|棱台深度|曲面图大小|材料";
                        propName += "文本效果:映像|预设";
                        propName += "发光";
                        propName += "阴影";
                        findAll = true;

                    }
                    // Each shadow sub-field is appended only when its own keyword is present.
                    // ToUpper lets "阴影-x" and "阴影-y" match the uppercase checks.
                    if (propName.Contains("阴影"))
                    {
                        string tmpPreImage = "";

                        if (propName.Contains("阴影样式"))
                        {
                            tmpPreImage = "阴影-预设样式：" + t2.Font.Shadow.Style + " " + t2.Font.Shadow.Type + "|";
                        }
                        if (propName.ToUpper().Contains("阴影-X"))
                        {
                            tmpPreImage += "阴影-X：" + t2.Font.Shadow.OffsetX + "|";
                        }


                        if (propName.ToUpper().Contains("阴影-Y"))
                        {
                            tmpPreImage += "阴影-Y：" + t2.Font.Shadow.OffsetY + "|";
                        }

                        if (propName.Contains("阴影-模糊"))
                        {
                            tmpPreImage += "阴影-模糊：" + t2.Font.Shadow.Blur + "|";
                        }
                        if (propName.Contains("阴影-透明度"))
                        {
                            tmpPreImage += "阴影-透明度：" + t2.Font.Shadow.Transparency + "|";
                        }


                        // Stays empty when 阴影 is present but none of its sub-keywords are.
                        curValue += tmpPreImage;
                    }
                    if (propName.Contains("文本填充"))
                    {
                        string tmpProp = "";

                        // A mixed fill is reported as "文本填充 - 无". The else-if chain makes the
                        // three fill kinds exclusive.
                        if (t2.Font.Fill.Type == MsoFillType.msoFillMixed)
                        {
                            tmpProp = "文本填充 - 无";
                        }
                        else if (t2.Font.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            tmpProp = "文本填充 - 渐变|";
                            // propName equal to exactly "文本填充" selects every gradient field. Any
                            // extra text in propName switches to per-keyword selection.
                            if (propName.Contains("渐变填充-预设颜色") || propName.Equals("文本填充"))
                            {
                                tmpProp += "渐变填充-预设颜色(ForeColor:" + (t2.Font.Fill.ForeColor.RGB) + "|BackColor:" + t2.Font.Fill.BackColor.RGB + ")" + "|";
                            }

                            if (propName.ToUpper().Contains("渐变填充-类型") || propName.Equals("文本填充"))
                            {
                                tmpProp += "类型：" + t2.Font.Fill.Type + "|";
                            }

                            if (propName.ToUpper().Contains("渐变填充-样式") || propName.Equals("文本填充"))
                            {
                                tmpProp += "Style：" + t2.Font.Fill.GradientStyle + "|";
                            }

                            if (propName.ToUpper().Contains("渐变填充-方向") || propName.Equals("文本填充"))
                            {
                                tmpProp += "方向：" + t2.Font.Fill.GradientAngle + "|";
                            }




                        }
                        else if (t2.Font.Fill.Type == MsoFillType.msoFillSolid)
                        {
                            // Solid fills always include the RGB value. Fill types other than
                            // mixed, gradient or solid leave tmpProp empty.
                            tmpProp = "文本填充 - 纯色:" + t2.Font.Fill.ForeColor.RGB + "|";
                            if (propName.Contains("文本填充-透明度") || propName.Equals("文本填充"))
                            {
                                tmpProp += "透明度:" + t2.Font.Fill.Transparency + "|";
                            }

                        }

                        curValue += tmpProp;


                    }
                    if (propName.Contains("文本轮廓"))
                    {
                        string tmpPreImage = "";

                        // A hidden line skips every sub-field. The text "无线条" is what the findAll
                        // summary checks to report no outline.
                        if (t2.Font.Line.Visible == MsoTriState.msoFalse)
                        {
                            tmpPreImage = "无线条|";
                        }
                        else
                        {
                            if (propName.ToUpper().Contains("文本边框类型"))
                            {
                                tmpPreImage += "类型:" + t2.Font.Line.Style + "|";
                            }


                            if (propName.ToUpper().Contains("文本边框短划线类型"))
                            {
                                tmpPreImage += "短划线类型:" + t2.Font.Line.DashStyle + "|";
                            }

                            if (propName.ToUpper().Contains("文本边框宽度"))
                            {
                                tmpPreImage += "宽度:" + t2.Font.Line.Weight + "|";
                            }
                            if (propName.ToUpper().Contains("文本边框透明度"))
                            {
                                tmpPreImage += "透明度:" + t2.Font.Line.Transparency + "|";
                            }
                            if (propName.ToUpper().Contains("文本边框颜色"))
                            {
                                tmpPreImage += "颜色:" + t2.Font.Line.ForeColor.RGB + "|";
                            }
                        }
                        // The "文本边框：" prefix is always appended. A visible line with no outline
                        // sub-keywords therefore yields the bare prefix.
                        curValue += "文本边框：" + tmpPreImage;
                    }
                    if (propName.Contains("文本效果"))
                    {
                        if (propName.Contains("棱台"))
                        {
                            if (propName.Contains("顶部棱台"))
                            {
                                // "类型", "宽度" and "高度" match anywhere in propName. For example,
                                // 顶部棱台类型 together with 底部棱台 also reports the bottom type.
                                if (propName.Contains("类型"))
                                {
                                    curValue += string.Format("顶部棱台类型:{0}|", ((MsoBevelType)(txtFrame.ThreeD.BevelTopType)).ToString());
                                }
                                if (propName.Contains("宽度"))
                                {
                                    curValue += (string.Format("顶部棱台宽度:{0}|", txtFrame.ThreeD.BevelTopInset.ToString()));
                                }
                                if (propName.Contains("高度"))
                                {
                                    curValue += (string.Format("顶部棱台高度:{0}|", txtFrame.ThreeD.BevelTopDepth.ToString()));
                                }

                            }
                            if (propName.Contains("底部棱台"))
                            {
                                if (propName.Contains("类型"))
                                {
                                    curValue += string.Format("底部棱台类型:{0}|", ((MsoBevelType)(txtFrame.ThreeD.BevelBottomType)).ToString());
                                }
                                if (propName.Contains("宽度"))
                                {
                                    curValue += (string.Format("底部棱台宽度:{0}|", txtFrame.ThreeD.BevelBottomInset.ToString()));
                                }
                                if (propName.Contains("高度"))
                                {
                                    curValue += (string.Format("底部棱台高度:{0}|", txtFrame.ThreeD.BevelBottomDepth.ToString()));
                                }

                            }
                            // The output label is "深度:", not "棱台深度". The bevel marker in the
                            // findAll summary depends on that label.
                            if (propName.Contains("深度") && propName.Contains("棱台深度"))
                            {
                                curValue += string.Format("深度:{0}|", txtFrame.ThreeD.Depth.ToString());
                            }
                            if (propName.Contains("曲面图"))
                            {
                                if (propName.Contains("曲面图大小"))
                                {

                                    curValue += (string.Format("曲面图大小:{0}|", txtFrame.ThreeD.ContourWidth.ToString()));

                                }
                                // 曲面图颜色 is not among the findAll keywords, so the bevel marker
                                // compared later contains no contour colour.
                                if (propName.Contains("曲面图颜色"))
                                {

                                    curValue += (string.Format("曲面图颜色:{0}|", txtFrame.ThreeD.ContourColor.RGB.ToString()));

                                }
                            }
                            if (propName.Contains("材料"))
                            {
                                curValue += string.Format("材料:{0}|", ((MsoPresetMaterial)(txtFrame.ThreeD.PresetMaterial)).ToString());

                            }
                        }

                        // Rotation values are written with a degree sign, for example "X旋转:30°|".
                        if (propName.Contains("三维旋转"))
                        {
                            if (propName.Contains("三维旋转-X"))
                            {
                                curValue += (string.Format("X旋转:{0}°|", txtFrame.ThreeD.RotationX.ToString()));
                            }
                            if (propName.Contains("三维旋转-Y"))
                            {
                                curValue += (string.Format("Y旋转:{0}°|", txtFrame.ThreeD.RotationY.ToString()));
                            }
                            if (propName.Contains("三维旋转-Z"))
                            {
                                curValue += (string.Format("Z旋转:{0}°|", txtFrame.ThreeD.RotationZ.ToString()));
                            }

                        }

                        // One keyword reports both the path format and the warp format.
                        if (propName.Contains("转换"))
                        {
                            curValue += (string.Format("跟随路径:{0}|", ((MsoPathFormat)(txtFrame.PathFormat)).ToString()));
                            curValue += (string.Format("弯曲:{0}|", ((MsoWarpFormat)(txtFrame.WarpFormat)).ToString()));

                        }
                        if (propName.Contains("映像"))
                        {
                            // No separator follows "映像", so it joins the next label. It becomes
                            // "映像预设:..." when 预设 is present, otherwise "映像透明度:...". Transparency,
                            // size, blur and offset are always appended.
                            curValue += "映像";
                            if (propName.Contains("预设"))
                            {
                                curValue += string.Format("预设:{0}|", t2.Font.Reflection.Type.ToString());
                            }
                            curValue += string.Format("透明度:{0}|", t2.Font.Reflection.Transparency.ToString());
                            curValue += string.Format("大小:{0}|", t2.Font.Reflection.Size.ToString());
                            curValue += string.Format("模糊:{0}|", t2.Font.Reflection.Blur.ToString());
                            curValue += string.Format("距离:{0}|", t2.Font.Reflection.Offset.ToString());

                        }
                        if (propName.Contains("发光"))
                        {
                            // Produces "发光:颜色:<rgb>|大小:<radius>|透明度:<value>|". The summary regex
                            // keys on the 大小 value.
                            curValue += "发光:";

                            curValue += string.Format("颜色:{0}|", t2.Font.Glow.Color.RGB.ToString());
                            curValue += string.Format("大小:{0}|", t2.Font.Glow.Radius.ToString());
                            curValue += string.Format("透明度:{0}|", t2.Font.Glow.Transparency.ToString());

                        }

                    }
                    // Each flag is True when that effect's marker text is absent from curValue.
                    // For example, a reflection of type none writes "映像预设:msoReflectionTypeNone",
                    // so that flag becomes "映像：False|".
                    if (findAll)
                    {
                        string tt = "";

                        // The shadow marker must appear as this exact sequence, including the
                        // order of the five sub-fields and the 阴影-预设样式 prefix.
                        tt += string.Format("阴影：{0}|", !curValue.Contains("阴影-预设样式：msoShadowStyleInnerShadow 0|阴影-X：0|阴影-Y：0|阴影-模糊：0|阴影-透明度：0"));
                        tt += string.Format("边框：{0}|", !curValue.Contains("文本边框：无线条"));
                        // This marker matches only when the bevel block wrote every field in this
                        // exact order: top, bottom, depth, contour size, then material. A single
                        // non-default value anywhere in the sequence makes the flag True.
                        tt += string.Format("棱台：{0}|", !curValue.Contains("顶部棱台类型:msoBevelTypeMixed|顶部棱台宽度:0|顶部棱台高度:0|底部棱台类型:msoBevelTypeMixed|底部棱台宽度:0|底部棱台高度:0|深度:0|曲面图大小:0|材料:msoPresetMaterialMixed"));
                        tt += string.Format("映像：{0}|", !curValue.Contains("映像预设:msoReflectionTypeNone"));
                        // Any colour integer is accepted, including a negative one, so only the
                        // radius decides the flag. "发光:颜色:255|大小:0|" gives False.
                        tt += string.Format("发光：{0}|", !System.Text.RegularExpressions.Regex.IsMatch(curValue, @"发光:颜色:-?\d+\|大小:0\|"));
                        if (propName.Contains("任意"))
                        {
                            // 任意 collapses the flags into "True" if at least one effect is
                            // present, otherwise "False".
                            curValue = (tt.Contains("True")).ToString();
                        }
                        else
                        {
                            // Otherwise it returns all five flags, in the form
                            // "阴影：…|边框：…|棱台：…|映像：…|发光：…".
                            curValue = tt.Trim('|');
                        }


                    }

                }
            }
            // The trim removes the trailing pipe left by the last field. It also removes a leading
            // pipe, such as one left by a shadow block that starts with an empty string.
            return curValue.Trim('|');
        }
    }
}
