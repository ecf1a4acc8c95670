/*
 * DisplayMode is a flags enum, so Done and Error combine to 3; IconSize has two sizes.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.UserControls
{
    [Flags]
    public enum DisplayMode
    {
        NoDone = 0,
        Done = 1,
        Error = 2,
    }
    public enum IconSize
    {
        Small,
        Large
    }
}
