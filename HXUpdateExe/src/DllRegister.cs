/*
 * Invokes a DLL's self-registration export. LoadLibrary loads the file, GetProcAddress finds
 * DllRegisterServer when registering or DllUnregisterServer when unregistering, and the pointer is
 * wrapped as a parameterless int-returning delegate and called. The library is freed in finally.
 */
using System;
using System.Runtime.InteropServices;

namespace HXUpdateExe
{
    public class DllRegister
    {
        public static int RegisterDll(string strPath, bool bRegister)
        {
            int returnValue=0;
            string funcName = bRegister ? "DllRegisterServer" : "DllUnregisterServer";

            IntPtr hMod = System.IntPtr.Zero;
            IntPtr farProc = System.IntPtr.Zero;
            try
            {
                hMod = LoadLibrary(strPath);
                farProc = GetProcAddress(hMod, funcName);
                // Calls within this process are serialized on the shared static strRegisterKey.
                lock (strRegisterKey)
                {
                    RegisterDelegate funRegister = (RegisterDelegate)Marshal.GetDelegateForFunctionPointer(farProc, typeof(RegisterDelegate));
                    // Returns the export's own result code. Any exception, such as
                    // GetDelegateForFunctionPointer rejecting a zero farProc when the export is
                    // missing, is rethrown after FreeLibrary runs.
                    returnValue = funRegister();
                }
            }
            catch (Exception ex)
            {
                returnValue = -3;
                throw ex;
            }
            finally
            {
                FreeLibrary(hMod);
            }
            return returnValue;
        }
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr lib, string funcName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr lib);

        private delegate int RegisterDelegate();

        private static string strRegisterKey = "";
    }
}
