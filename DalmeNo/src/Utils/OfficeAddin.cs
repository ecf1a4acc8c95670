/*
 * Lists, disables and re-enables COM add-ins of Word, Excel or PowerPoint from their registry
 * registrations. Each method walks the subkeys of SOFTWARE\Microsoft\Office\<app>\Addins under
 * HKEY_LOCAL_MACHINE and looks up each add-in name under HKEY_CLASSES_ROOT to get its CLSID. It
 * then reads the DLL path from CLSID\{clsid}\InprocServer32. GetOfficeAddin reports whether each
 * DLL is present, UnloadOfficeAddin renames each existing DLL to a _bak name, and LoadOfficeAddin
 * renames a backup back when the DLL is missing. OfficeIsWin64 picks the registry view all three
 * use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace DalmeNo.Utils
{
    public class OfficeAddin
    {
        /// <summary>
        /// Returns a dictionary keyed by add-in subkey name. Each value is a four-item string list:
        /// friendly name, DLL path, the fixed type text COM 加载项, and a loaded or unloaded state.
        /// The result is empty when the Addins key does not exist. Any exception is swallowed, so
        /// the caller gets whatever entries were added before the failure.
        /// </summary>
        public static Dictionary<string, object> GetOfficeAddin(OfficeType officeType)
        {
            Dictionary<string, object> dictAddIn = new Dictionary<string, object>();


            RegistryKey reg = null;
            RegistryKey regClass = null;
            try
            {
                // The {0} placeholder takes the application name, so for Word the path becomes
                // SOFTWARE\Microsoft\Office\Word\Addins.
                string path = @"SOFTWARE\Microsoft\Office\{0}\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        path = string.Format(path, "Word");
                        break;
                    case OfficeType.Excel:
                        path = string.Format(path, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        path = string.Format(path, "PowerPoint");
                        break;
                }
                // HKEY_LOCAL_MACHINE and HKEY_CLASSES_ROOT are opened in the same view, so the
                // Addins key and the InprocServer32 key are read in the view matching the detected
                // Office bitness.
                bool is64 = OfficeIsWin64();
                if (is64)
                {
                    reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    regClass = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    regClass = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                RegistryKey addInRoot = reg.OpenSubKey(path);
                if (addInRoot != null)
                {
                    string[] items = addInRoot.GetSubKeyNames();
                    // Only the subkey names are kept, and each add-in key is reopened below by its
                    // full path, so the root can be closed here.
                    addInRoot.Close();

                    for (int i = 0; i < items.Length; i++)
                    {
                        string name = items[i];
                        RegistryKey item = reg.OpenSubKey(string.Format("{0}\\{1}", path, name));
                        // A registered add-in with no FriendlyName value is listed with an empty name.
                        string friendlyName = Convert.ToString(item.GetValue("FriendlyName"));
                        item.Close();

                        //获取类名, 位于根目录下！
                        string typeClsid = string.Format("{0}\\CLSID", name);
                        // This lookup uses Registry.ClassesRoot in the process's own view, not
                        // regClass. A missing CLSID key or an empty default value drops the add-in
                        // from the result without error.
                        item = Registry.ClassesRoot.OpenSubKey(typeClsid);
                        if (item == null)
                        {
                            continue;
                        }
                        // GetValue with an empty name reads the key's default value, which holds
                        // the CLSID.
                        object cidValue = item.GetValue("");
                        item.Close();
                        if (cidValue == null)
                        {
                            continue;
                        }
                        string cid = cidValue.ToString();

                        typeClsid = string.Format(@"CLSID\{0}\InprocServer32", cid);
                        // Add-ins whose CLSID has no InprocServer32 key in the chosen view are
                        // left out.
                        item = regClass.OpenSubKey(typeClsid);
                        if (item == null)
                        {
                            continue;
                        }
                        // The default value of InprocServer32 is the DLL path, possibly wrapped in
                        // quotes.
                        string dllPath = item.GetValue("").ToString();
                        item.Close();

                        // One leading and one trailing quote are removed, so "C:\Addins\x.dll"
                        // becomes C:\Addins\x.dll. A path without quotes passes through unchanged.
                        if (dllPath.StartsWith("\""))
                        {
                            dllPath = dllPath.Substring(1);
                        }
                        if (dllPath.EndsWith("\""))
                        {
                            dllPath = dllPath.Substring(0, dllPath.Length - 1);
                        }

                        List<string> lstInfo = new List<string>();
                        lstInfo.Add(friendlyName);
                        lstInfo.Add(dllPath);
                        lstInfo.Add("COM 加载项");
                        // Presence of the DLL is used as the loaded state, because unloading works
                        // by renaming the file. A bare name, such as mscoree.dll for a managed
                        // add-in, is looked for in the system folder, where Windows finds it.
                        lstInfo.Add(File.Exists(dllPath) || File.Exists(Path.Combine(Environment.SystemDirectory, dllPath)) ? "已加载" : "已卸载");
                        // Subkey names under one key are unique, so Add does not meet a duplicate
                        // key here.
                        dictAddIn.Add(name, lstInfo);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The base keys are closed in finally, so they are released after success and
                // after a swallowed exception alike.
                if (reg != null)
                {
                    reg.Close();
                }
                if (regClass != null)
                {
                    regClass.Close();
                }
            }
            return dictAddIn;
        }

        /// <summary>
        /// 禁用Office Addin
        /// </summary>
        /// <param name="officeType"></param>
        public static bool UnloadOfficeAddin(OfficeType officeType)
        {


            // Renames every found add-in DLL to a _bak name so the application cannot load it.
            // Returns true when the walk finishes, including when the Addins key is missing.
            // Returns false as soon as any step throws, leaving the add-ins not yet visited
            // untouched.
            RegistryKey reg = null;
            RegistryKey regClass = null;
            try
            {
                string path = @"SOFTWARE\Microsoft\Office\{0}\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        path = string.Format(path, "Word");
                        break;
                    case OfficeType.Excel:
                        path = string.Format(path, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        path = string.Format(path, "PowerPoint");
                        break;
                }
                bool is64 = OfficeIsWin64();
                if (is64)
                {
                    reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    regClass = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    regClass = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                RegistryKey addInRoot = reg.OpenSubKey(path);
                if (addInRoot != null)
                {
                    string[] items = addInRoot.GetSubKeyNames();
                    addInRoot.Close();
                    for (int i = 0; i < items.Length; i++)
                    {
                        string name = items[i];
                        //获取类名, 位于根目录下！
                        string typeClsid = string.Format(@"{0}\CLSID", name);
                        RegistryKey item = Registry.ClassesRoot.OpenSubKey(typeClsid);
                        if (item == null)
                        {
                            continue;
                        }
                        object cidValue = item.GetValue("");
                        item.Close();
                        if (cidValue == null)
                        {
                            continue;
                        }
                        string cid = cidValue.ToString();

                        typeClsid = string.Format(@"CLSID\{0}\InprocServer32", cid);
                        item = regClass.OpenSubKey(typeClsid);
                        if (item == null)
                        {
                            continue;
                        }
                        string dllPath = item.GetValue("").ToString();
                        item.Close();

                        if (dllPath.StartsWith("\""))
                        {
                            dllPath = dllPath.Substring(1);
                        }
                        if (dllPath.EndsWith("\""))
                        {
                            dllPath = dllPath.Substring(0, dllPath.Length - 1);
                        }
                        // The path is used as given, so a bare file name is resolved against the
                        // current directory, not the system folder that GetOfficeAddin also
                        // checks. A DLL not found there is skipped.
                        FileInfo fileInfo = new FileInfo(dllPath);
                        if (fileInfo.Exists)
                        {
                            // The backup name inserts _bak before the extension, so x.dll becomes
                            // x_bak.dll in the same folder.
                            string backName = fileInfo.Name.Replace(fileInfo.Extension, "_bak" + fileInfo.Extension);
                            string fileName = Path.Combine(fileInfo.Directory.FullName, backName);
                            // FileInfo.MoveTo throws when the target already exists, so an
                            // existing x_bak.dll sends control to the catch and the method returns
                            // false.
                            fileInfo.MoveTo(fileName);
                        }
                    }
                }
            }
            catch
            {
                // The finally block still closes both base keys before false is returned.
                return false;
            }
            finally
            {
                if (reg != null)
                {
                    reg.Close();
                }
                if (regClass != null)
                {
                    regClass.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// 启用Office Addin
        /// </summary>
        /// <param name="officeType"></param>
        public static bool LoadOfficeAddin(OfficeType officeType)
        {


            // Reverses UnloadOfficeAddin by renaming x_bak.dll back to x.dll for each registered
            // add-in whose DLL is missing. The same registry walk and return rule apply: true when
            // the loop completes, false on the first exception.
            RegistryKey reg = null;
            RegistryKey regClass = null;
            try
            {
                string path = @"SOFTWARE\Microsoft\Office\{0}\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        path = string.Format(path, "Word");
                        break;
                    case OfficeType.Excel:
                        path = string.Format(path, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        path = string.Format(path, "PowerPoint");
                        break;
                }
                bool is64 = OfficeIsWin64();
                if (is64)
                {
                    reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    regClass = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    regClass = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                RegistryKey addInRoot = reg.OpenSubKey(path);
                if (addInRoot != null)
                {
                    string[] items = addInRoot.GetSubKeyNames();
                    addInRoot.Close();
                    for (int i = 0; i < items.Length; i++)
                    {
                        string name = items[i];
                        //获取类名, 位于根目录下！
                        string typeClsid = string.Format(@"{0}\CLSID", name);
                        // As in the listing, the CLSID is read through Registry.ClassesRoot and
                        // the server path through regClass.
                        RegistryKey item = Registry.ClassesRoot.OpenSubKey(typeClsid);
                        if (item == null)
                        {
                            continue;
                        }
                        object cidValue = item.GetValue("");
                        item.Close();
                        if (cidValue == null)
                        {
                            continue;
                        }
                        string cid = cidValue.ToString();

                        typeClsid = string.Format(@"CLSID\{0}\InprocServer32", cid);
                        item = regClass.OpenSubKey(typeClsid);
                        if (item == null)
                        {
                            continue;
                        }
                        string dllPath = item.GetValue("").ToString();
                        item.Close();

                        if (dllPath.StartsWith("\""))
                        {
                            dllPath = dllPath.Substring(1);
                        }
                        if (dllPath.EndsWith("\""))
                        {
                            dllPath = dllPath.Substring(0, dllPath.Length - 1);
                        }
                        FileInfo fileInfo = new FileInfo(dllPath);
                        // Only missing DLLs are restored. An add-in with neither the DLL nor the
                        // backup file is skipped.
                        if (!fileInfo.Exists)
                        {
                            // The backup name is built from the missing DLL's path the same way
                            // UnloadOfficeAddin builds it, so C:\Addins\x.dll is restored from
                            // C:\Addins\x_bak.dll.
                            string backName = fileInfo.Name.Replace(fileInfo.Extension, "_bak" + fileInfo.Extension);
                            string fileName = Path.Combine(fileInfo.Directory.FullName, backName);
                            fileInfo = new FileInfo(fileName);
                            if (fileInfo.Exists)
                            {
                                // The target is the original path, which was just found missing,
                                // so MoveTo does not meet an existing file there.
                                fileInfo.MoveTo(dllPath);
                            }
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (reg != null)
                {
                    reg.Close();
                }
                if (regClass != null)
                {
                    regClass.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Only Word's InstallRoot is tested, whatever OfficeType the calling method was given.
        /// </summary>
        private static bool OfficeIsWin64()
        {
            // Office counts as 64-bit when a Word InstallRoot key of any version is found in the
            // 64-bit registry view. Any other case selects the 32-bit view.
            if (!Environment.Is64BitOperatingSystem)
            {
                return false;
            }
            // Each key is opened in a using block, so it is disposed on every return path,
            // including the early returns inside the loop.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (RegistryKey officeKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Office"))
            {
                if (officeKey == null)
                {
                    return false;
                }
                // Every subkey name is tried as a version. Names without Word\InstallRoot beneath
                // them return null and are passed over.
                foreach (string version in officeKey.GetSubKeyNames())
                {
                    using (RegistryKey reg = officeKey.OpenSubKey(version + @"\Word\InstallRoot"))
                    {
                        if (reg != null)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
