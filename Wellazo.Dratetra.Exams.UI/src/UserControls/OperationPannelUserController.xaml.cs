/*
 * Docks, maximizes, centers or minimizes a hosted Windows Forms window, and reshapes the desktop
 * work area so other windows leave room for it. The constructor records the work area at startup.
 * RestoreWorkarea writes that area back and reapplies the keep-on-top choice, and each layout case
 * in UpdateForm starts from it before shrinking the area around the form. The button handlers set
 * FormPosState, swap the maximize and restore buttons, then call UpdateForm, so the state holds
 * the last layout requested. Form and ExamBarHeight must be assigned by the host first, and
 * unloading the control puts the original work area back.
 */
using Wellazo.Windows.SDKs;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    public partial class OperationPannelUserController : UserControl
    {
        /// <summary>
        /// Layout that UpdateForm applies; it also decides whether the pin button may toggle
        /// keep-on-top, since the docked layouts force the form on top.
        /// </summary>
        public FormState FormPosState { get; set; } = FormState.Normal;

        /// <summary>
        /// Desktop work area captured once at construction; every layout rebuilds from it, so this
        /// is the area that gets put back.
        /// </summary>
        private NativeMethods.RECT DefaultRect;

        public enum FormState { Left, Right, Min, Max, Normal }

        public OperationPannelUserController()
        {
            InitializeComponent();
            // Reads the work area as it is before this control changes anything, so later edits
            // can be undone.
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_GETWORKAREA, 0, ref DefaultRect, 0);
            // Unloading restores that work area; otherwise the shrunk area from a docked layout
            // would stay in effect after the control goes away.
            this.Unloaded += OperationPannelUserController_Unloaded;
        }

        private void OperationPannelUserController_Unloaded(object sender, RoutedEventArgs e)
        {
            RestoreWorkarea();
        }

        private int FormWidth { get; set; }

        private int FormHeight { get; set; }

        private System.Windows.Forms.Form mainFrom { get; set; }
        /// <summary>
        /// Setting the form fixes the docked width at 500 pixels and records the form's height; the
        /// setter reads value.Height, so null cannot be assigned.
        /// </summary>
        public System.Windows.Forms.Form Form
        {
            get
            {
                return mainFrom;
            }
            set
            {
                mainFrom = value;
                var height = value.Height;
                FormWidth = 500;
                FormHeight = height;
            }
        }

        /// <summary>
        /// Copies DefaultRect into a new rect, makes it the work area again and reapplies the
        /// TopMost property to Form, so Form must be set. The rect is returned so the docking cases
        /// can move its edges from the default area. Example: after docking left, Form.TopMost is
        /// true; switching to Normal runs this, and the form drops back to whatever the pin button
        /// last chose.
        /// </summary>
        private NativeMethods.RECT RestoreWorkarea()
        {
            var rect = new NativeMethods.RECT() { Bottom = DefaultRect.Bottom, Left = DefaultRect.Left, Right = DefaultRect.Right, Top = DefaultRect.Top };
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETWORKAREA, 0, ref rect, 0);
            Form.TopMost = TopMost;
            return rect;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SystemParametersInfo(uint uAction, uint uParam, StringBuilder lpvParam, uint init);
        const uint SPI_GETDESKWALLPAPER = 0x0073;

        /// <summary>
        /// Applies FormPosState to Form and does nothing while Form is null. Every case but Min
        /// invokes ExamBarHeight without a null check, so it must be set first; the bar's height is
        /// kept free at the top of the screen.
        /// </summary>
        public void UpdateForm()
        {
            if (Form != null)
            {
                switch (FormPosState)
                {
                    case FormState.Max:
                        {
                            // Full screen width below the exam bar, with no border; the work area
                            // gets the same top, so other maximized windows also start under the
                            // bar.
                            var rect = RestoreWorkarea();
                            rect.Left = 0;
                            rect.Right = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right;

                            Form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                            rect.Top = Form.Top = ExamBarHeight();
                            Form.Top = ExamBarHeight();
                            // Height runs from the bar to the default work-area bottom, e.g. a
                            // bottom of 1040 and a bar of 40 give 1000.
                            Form.Height = rect.Bottom - ExamBarHeight();
                            Form.Left = 0;
                            Form.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                            Form.ControlBox = false;//禁用最大按钮
                            // The wallpaper path is read into a 1024-character buffer before the
                            // work area changes and written back after it; the docked cases use
                            // the same order.
                            StringBuilder strRet = new StringBuilder(1024);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_GETDESKWALLPAPER, 1024, strRet, 0);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETWORKAREA, 0, ref rect, 0);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETDESKWALLPAPER, 0, strRet, 0);
                            break;
                        }
                    case FormState.Normal:
                        {
                            // Resets the work area, then centers an 800 by 600 window; e.g. a 1920
                            // by 1040 working area and a 40-pixel bar give Left (1920 - 800) / 2 =
                            // 560 and Top (1040 - 40 - 600) / 2 = 200.
                            RestoreWorkarea();
                            Form.Width = 800;
                            Form.Height = 600;
                            Form.WindowState = System.Windows.Forms.FormWindowState.Normal;
                            Form.Left = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - Form.Width) / 2;
                            Form.Top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - ExamBarHeight() - Form.Height) / 2;

                            StringBuilder strRet = new StringBuilder(1024);
                            // Only re-applies the current wallpaper; no work-area change follows
                            // here because RestoreWorkarea has already set it.
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_GETDESKWALLPAPER, 1024, strRet, 0);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETDESKWALLPAPER, 0, strRet, 0);

                            break;
                        }
                    case FormState.Left:
                        {
                            // Docks the form to the left edge at FormWidth and starts the work
                            // area at that width, so other windows fill the rest; with FormWidth
                            // 500 on a 1920-wide screen, the work area spans 500 to 1920 below the
                            // bar.
                            var rect = RestoreWorkarea();
                            rect.Top = ExamBarHeight();
                            rect.Left = FormWidth;
                            rect.Right = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right;
                            Form.WindowState = System.Windows.Forms.FormWindowState.Normal;
                            Form.Left = 0;
                            Form.Width = FormWidth;
                            Form.Top = ExamBarHeight();
                            Form.Height = rect.Bottom - ExamBarHeight();
                            StringBuilder strRet = new StringBuilder(1024);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_GETDESKWALLPAPER, 1024, strRet, 0);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETWORKAREA, 0, ref rect, 0);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETDESKWALLPAPER, 0, strRet, 0);
                            // Docked layouts pin the form on top without touching the TopMost
                            // property, so the user's own choice comes back when RestoreWorkarea
                            // runs.
                            Form.TopMost = true;
                            break;
                        }
                    case FormState.Right:
                        {
                            // Mirrors Left: the work area ends FormWidth short of the working-area
                            // width and the form fills that strip; a width of 1920 gives a right
                            // edge and form Left of 1420.
                            var rect = RestoreWorkarea();
                            rect.Right = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - FormWidth;
                            rect.Top = ExamBarHeight();
                            rect.Left = 0;
                            Form.WindowState = System.Windows.Forms.FormWindowState.Normal;
                            Form.Top = ExamBarHeight();
                            Form.Height = rect.Bottom - ExamBarHeight();

                            Form.Left = rect.Right;
                            Form.Width = FormWidth;

                            StringBuilder strRet = new StringBuilder(1024);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_GETDESKWALLPAPER, 1024, strRet, 0);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETWORKAREA, 0, ref rect, 0);
                            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETDESKWALLPAPER, 0, strRet, 0);
                            Form.TopMost = true;
                            break;
                        }
                    case FormState.Min:
                        {
                            // Only minimizes; the work area and the other form settings stay as
                            // the previous layout left them.
                            Form.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Keep-on-top choice from the pin button; RestoreWorkarea copies it onto Form.
        /// </summary>
        public bool TopMost { get; set; }

        /// <summary>
        /// Supplies the height reserved at the top of the screen; it is called again at each use
        /// rather than cached.
        /// </summary>
        public Func<int> ExamBarHeight { get; set; }

        private void btnFixed_Click(object sender, RoutedEventArgs e)
        {
            if (Form != null)
            {
                // Toggling is ignored while docked, since those layouts keep the form on top
                // themselves; the property and the form change together, and the tooltip switches
                // between the remove-pin and keep-on-top prompts.
                if (FormPosState != FormState.Left && FormPosState != FormState.Right)
                {
                    TopMost = Form.TopMost = !Form.TopMost;
                    btnFixed.ToolTip = Form.TopMost ? "取消窗体最前" : "保持窗体最前";
                }
            }
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            // Minimizing leaves the maximize and restore buttons as they were.
            FormPosState = FormState.Min;
            UpdateForm();
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            FormPosState = FormState.Max;
            btnMax.Visibility = System.Windows.Visibility.Collapsed;
            btnRestore.Visibility = System.Windows.Visibility.Visible;
            UpdateForm();
        }

        private void btnLeft_Click(object sender, RoutedEventArgs e)
        {
            // Docked layouts count as non-normal, so the restore button replaces the maximize
            // button; Form must already be set here, as it is used before UpdateForm's null check.
            FormPosState = FormState.Left;
            btnMax.Visibility = System.Windows.Visibility.Collapsed;
            btnRestore.Visibility = System.Windows.Visibility.Visible;
            Form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            UpdateForm();
        }

        private void btnRight_Click(object sender, RoutedEventArgs e)
        {
            FormPosState = FormState.Right;
            btnMax.Visibility = System.Windows.Visibility.Collapsed;
            btnRestore.Visibility = System.Windows.Visibility.Visible;
            Form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            UpdateForm();
        }

        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            // Returns to a sizable window with the maximize button shown again.
            FormPosState = FormState.Normal;
            btnMax.Visibility = System.Windows.Visibility.Visible;
            btnRestore.Visibility = System.Windows.Visibility.Collapsed;
            Form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            UpdateForm();
        }

    }
}
