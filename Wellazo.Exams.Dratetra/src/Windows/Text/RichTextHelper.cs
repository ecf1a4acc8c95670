using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Wellazo.Windows.Text
{
    /// <summary>
    /// Appending coloured text and RTF to a WinForms RichTextBox, and inserting an image at the
    /// caret. The scratch box (temp) holds the piece while it is coloured.
    /// </summary>
    public static class RichTextHelper
    {
        public static RichTextBox AppendString(this RichTextBox rich, string text, Color color, RichTextBox temp)
        {
            temp.Clear();
            temp.Text = text;
            return rich.AppendColored(temp, color);
        }

        public static RichTextBox AppendRtf(this RichTextBox rich, string rtf, RichTextBox temp, Color color)
        {
            temp.Clear();
            temp.Rtf = rtf;
            return rich.AppendColored(temp, color);
        }

        private static RichTextBox AppendColored(this RichTextBox rich, RichTextBox temp, Color color)
        {
            temp.SelectAll();
            temp.SelectionColor = color;
            rich.Select(rich.TextLength, 0);
            rich.SelectedRtf = temp.Rtf;
            return rich;
        }

        /// <summary>
        /// Replaces the selection with the image, as an RTF picture (PNG).
        /// </summary>
        public static void InsertImage(RichTextBox rich, Image image)
        {
            byte[] png;
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            var hex = new StringBuilder(png.Length * 2);
            foreach (var b in png)
                hex.Append(b.ToString("x2"));
            // picw/pich in pixels, the goal size in twips (15 per pixel at 96 dpi).
            rich.SelectedRtf = $@"{{\rtf1{{\pict\pngblip\picw{image.Width}\pich{image.Height}\picwgoal{image.Width * 15}\pichgoal{image.Height * 15} {hex}}}}}";
        }
    }
}
