using System.Drawing;
using System.Resources;

namespace Wellazo.Exams.Dratetra.Properties
{
    /// <summary>
    /// The assembly's images (Resources.resx): the knowledge tree's expander icons.
    /// </summary>
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("Wellazo.Exams.Dratetra.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>Expanded node.</summary>
        internal static Bitmap tree_011 => (Bitmap)ResourceManager.GetObject("tree_011");

        /// <summary>Collapsed node.</summary>
        internal static Bitmap tree_021 => (Bitmap)ResourceManager.GetObject("tree_021");
    }
}
