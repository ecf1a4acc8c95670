/*
 * Keeps one hidden Access automation instance in a static field. GetAccessAppIns creates it on the
 * first call and returns the same object after that. CloseAccessApp quits it and clears the field,
 * so the next request starts a fresh instance.
 */
using Microsoft.Office.Interop.Access;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// Access对象管理类
    /// </summary>
    class AccessAppMng
    {
        /// <summary>
        /// 私有化构造函数
        /// </summary>
        private AccessAppMng()
        {

        }

        static Microsoft.Office.Interop.Access.Application app = null;
        /// <summary>
        /// 获取access实例对象
        /// </summary>
        /// <returns></returns>
        public static Microsoft.Office.Interop.Access.Application GetAccessAppIns()
        {
            if (app == null)
            {
                app = new Microsoft.Office.Interop.Access.Application();
                // Force-disables macros in databases opened through this instance.
                app.AutomationSecurity = Microsoft.Office.Core.MsoAutomationSecurity.msoAutomationSecurityForceDisable;
                app.Visible = false;
            }
            return app;
        }
        /// <summary>
        /// 关闭Access应用程序
        /// </summary>
        public static void CloseAccessApp()
        {
            try
            {
                if (app != null)
                {
                    app.Application.Quit(Microsoft.Office.Interop.Access.AcQuitOption.acQuitSaveNone);
                }
            }
            catch
            {
            }
            // The field is cleared even when Quit throws, so the next GetAccessAppIns call builds
            // a new instance.
            app = null;
        }
    }
}
