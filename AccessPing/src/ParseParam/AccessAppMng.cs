/*
 * Keeps one shared Access automation application in a static field. GetAccessAppIns creates it on
 * the first call and returns the same instance afterwards. CloseAccessApp quits it without saving
 * and clears the field, so the next get starts a new instance.
 */
namespace AccessPing.ParseParam
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Access进程管理类
    /// </summary>
    internal class AccessAppMng
    {
        private static Microsoft.Office.Interop.Access.Application app;

        /// <summary>
        /// The private constructor prevents instances; only the static members are used.
        /// </summary>
        private AccessAppMng() { }

        public static Microsoft.Office.Interop.Access.Application GetAccessAppIns()
        {
            if (app == null)
            {
                // Creates the COM object registered under this class id and casts it to the Access
                // Application interface.
                app = (Microsoft.Office.Interop.Access.Application)Activator.CreateInstance(
                          Type.GetTypeFromCLSID(new Guid("73A4C9C1-D68D-11D0-98BF-00A0C90DC8D9")));
                // Macros and automation code in opened databases are force-disabled, and the
                // window stays hidden.
                app.AutomationSecurity = Microsoft.Office.Core.MsoAutomationSecurity.msoAutomationSecurityForceDisable;
                app.Visible = false;
            }
            return app;
        }

        public static void CloseAccessApp()
        {
            try
            {
                if (app != null)
                {
                    // Quits without saving changes to any open database.
                    app.Application.Quit(Microsoft.Office.Interop.Access.AcQuitOption.acQuitSaveNone);
                }
            }
            catch { }
            // Runs even when Quit throws, because the empty catch above ignores the error, so a
            // later get always creates a fresh instance.
            app = null;
        }
    }
}
