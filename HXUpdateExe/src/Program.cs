/*
 * Starts the update form, choosing its mode from the first command-line argument.
 */
using System;
using System.Windows.Forms;

namespace HXUpdateExe
{
    static class Program
    {
        /// <summary>
        /// Becomes 1 only when the first argument is exactly 1; stays 0 otherwise.
        /// </summary>
        public static int IsArgs=0;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Only args[0] is examined: 1 sets IsArgs and continues to the normal start, auto in
            // any letter case opens frmUpdate(true) instead, and any other value shows an error
            // and returns without opening a window.
            if (args.Length > 0)
            {
                if (args[0] == "1")
                {
                    IsArgs = 1;
                }
                else if(args[0].ToLower()=="auto")
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new frmUpdate(true));
                    return;
                }
                else
                {
                    MessageBox.Show("程序调用参数配置错误,请检查调用配置！调用参数为：1");
                    Application.Exit();
                    return;
                }
            }
            else
            {
                IsArgs = 0;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmUpdate(false));
        }
    }
}
