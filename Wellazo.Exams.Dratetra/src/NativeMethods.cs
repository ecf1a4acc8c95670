using System.Runtime.InteropServices;
using System.Text;

namespace Wellazo
{
    /// <summary>
    /// user32 declarations of the exam form: reading and setting the work area and the wallpaper
    /// through SystemParametersInfo (Windows only).
    /// </summary>
    public static class NativeMethods
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        public enum SPI : uint
        {
            SPI_SETDESKWALLPAPER = 0x0014,
            SPI_SETWORKAREA = 0x002F,
            SPI_GETWORKAREA = 0x0030,
            SPI_GETDESKWALLPAPER = 0x0073,
        }

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SystemParametersInfo(SPI uiAction, uint uiParam, ref RECT pvParam, uint fWinIni);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SystemParametersInfo(SPI uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);
    }
}
