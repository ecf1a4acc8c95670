using System.Drawing;
using System.Resources;

namespace Wellazo.Exams.UI.Forms.UserControls
{
    /// <summary>
    /// The exam form's button images (UCOperationResource.resx).
    /// </summary>
    internal static class UCOperationResource
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("Wellazo.Exams.UI.Forms.UserControls.UCOperationResource", typeof(UCOperationResource).Assembly);

        /// <summary>Previous question.</summary>
        internal static Bitmap _2 => (Bitmap)ResourceManager.GetObject("_2");

        /// <summary>Next question.</summary>
        internal static Bitmap _4 => (Bitmap)ResourceManager.GetObject("_4");

        internal static Bitmap 工具箱 => (Bitmap)ResourceManager.GetObject("工具箱");

        internal static Bitmap 考生文件夹 => (Bitmap)ResourceManager.GetObject("考生文件夹");

        internal static Bitmap 原始素材 => (Bitmap)ResourceManager.GetObject("原始素材");
    }
}
