using System.Windows.Forms;

namespace Wellazo.Forms
{
    /// <summary>
    /// Base of the exam client's WinForms windows.
    /// </summary>
    public class ExtendedForm : Form
    {
    }
}
