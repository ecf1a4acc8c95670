using Microsoft.Office.Core;

namespace FenlaFen.Utils
{
    partial class PptComUntils
    {
        /// <summary>
        /// 查找形状样式：按 propName 中的关键字（指定形状样式、形状填充、形状轮廓、形状效果）
        /// 返回形状（Shape 或 SmartArt 节点的 ShapeRange）的样式，"名称:值" 以 '|' 连接；
        /// 未请求的项不输出，结果为空表示没有请求任何一项。
        /// </summary>
        public static string FindShapeStyle(dynamic shape, string propName)
        {
            string curValue = "";

            if (propName.Contains("指定形状样式"))
            {
                curValue += string.Format("形状样式:{0}|", shape.ShapeStyle.ToString());
            }

            if (propName.Contains("形状填充"))
            {
                if ((MsoTriState)shape.Fill.Visible == MsoTriState.msoFalse)
                {
                    curValue += "形状填充:无填充|";
                }
                else
                {
                    MsoFillType fillType = (MsoFillType)shape.Fill.Type;
                    curValue += string.Format("形状填充:{0}|", fillType.ToString());
                    if (fillType == MsoFillType.msoFillSolid)
                    {
                        curValue += string.Format("颜色:{0}|", shape.Fill.ForeColor.RGB.ToString());
                    }
                    else if (fillType == MsoFillType.msoFillGradient)
                    {
                        curValue += string.Format("渐变样式:{0}|", ((MsoGradientStyle)shape.Fill.GradientStyle).ToString());
                    }
                    curValue += string.Format("透明度:{0}|", shape.Fill.Transparency.ToString());
                }
            }

            if (propName.Contains("形状轮廓"))
            {
                if ((MsoTriState)shape.Line.Visible == MsoTriState.msoFalse)
                {
                    curValue += "形状轮廓:无线条|";
                }
                else
                {
                    curValue += string.Format("轮廓颜色:{0}|", shape.Line.ForeColor.RGB.ToString());
                    curValue += string.Format("轮廓宽度:{0}|", shape.Line.Weight.ToString());
                    curValue += string.Format("短划线类型:{0}|", ((MsoLineDashStyle)shape.Line.DashStyle).ToString());
                }
            }

            if (propName.Contains("形状效果"))
            {
                // Each effect is reported only when it is switched on, so a plain shape gives an
                // empty result for this keyword.
                if ((MsoTriState)shape.Shadow.Visible == MsoTriState.msoTrue)
                {
                    curValue += string.Format("阴影:{0}|", ((MsoShadowType)shape.Shadow.Type).ToString());
                }
                if (shape.Glow.Radius > 0)
                {
                    curValue += string.Format("发光:颜色:{0}|大小:{1}|", shape.Glow.Color.RGB.ToString(), shape.Glow.Radius.ToString());
                }
                if (shape.SoftEdge.Radius > 0)
                {
                    curValue += string.Format("柔化边缘:{0}|", shape.SoftEdge.Radius.ToString());
                }
                if ((MsoReflectionType)shape.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
                {
                    curValue += string.Format("映像:{0}|", ((MsoReflectionType)shape.Reflection.Type).ToString());
                }
                if ((MsoBevelType)shape.ThreeD.BevelTopType != MsoBevelType.msoBevelNone)
                {
                    curValue += string.Format("棱台:{0}|", ((MsoBevelType)shape.ThreeD.BevelTopType).ToString());
                }
                if (shape.ThreeD.RotationX != 0 || shape.ThreeD.RotationY != 0 || shape.ThreeD.RotationZ != 0)
                {
                    curValue += string.Format("三维旋转:X旋转:{0}°|Y旋转:{1}°|Z旋转:{2}°|",
                        shape.ThreeD.RotationX.ToString(), shape.ThreeD.RotationY.ToString(), shape.ThreeD.RotationZ.ToString());
                }
            }

            // Strips the trailing '|' left by each appended item.
            return curValue.Trim('|');
        }
    }
}
