/*
 * Extension methods load an RTF string into a RichTextBox. Each one points the box's own selection
 * at a range and loads the bytes there, so the text either replaces everything or is appended.
 */
using System.Data;
using System.Windows;
using System.Text;
using System.Windows.Controls;
using System.IO;
using System.Windows.Controls.Primitives;

namespace Wellazo.Wpf.Controls {
    public static class RichTextBoxHelper {
        public static void SetRichText(this RichTextBox rich, string rtf) {
            using (MemoryStream st = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(rtf))) {
                var sr = rich.Selection;
                // Spanning the whole document means Load replaces all of the existing content.
                sr.Select(rich.Document.ContentStart, rich.Document.ContentEnd);
                sr.Load(st, DataFormats.Rtf);
                st.Close();
            }
        }

        public static void AppendRichText(this RichTextBox rich, string rtf) {
            using(MemoryStream st = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(rtf))) {
                var sr = rich.Selection;
                // A collapsed range at the end inserts the text without removing anything.
                sr.Select(rich.Document.ContentEnd, rich.Document.ContentEnd);
                sr.Load(st, DataFormats.Rtf);
                st.Close();
            }
        }
    }
}
