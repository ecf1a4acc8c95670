/*
 * Finds the COM add-ins registered for Word, Excel or PowerPoint and either reports them or turns
 * them off and on by renaming their DLLs. Each public method follows the same chain of lookups. It
 * takes the subkey names under SOFTWARE\Microsoft\Office\<app>\Addins in HKEY_LOCAL_MACHINE, then
 * finds each name's CLSID under HKEY_CLASSES_ROOT, then reads that class's InprocServer32 default
 * value as the file path. UnloadOfficeAddin renames each existing DLL to a _bak name and
 * LoadOfficeAddin renames it back. GetOfficeAddin reports loaded or unloaded from whether the file
 * exists, so its status follows those renames; OfficeIsWin64 picks the registry view for every
 * method, and nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace GalleRio.Utils
{
    /// <summary>
    /// 对相应的Office加载项操作
    /// </summary>
    public class OfficeAddin
    {
        /// <summary>
        /// 获取加载项
        /// </summary>
        /// <param name="officeType">Office类型</param>
        /// <returns>Dictory key 加载项ID,value key 加载项的FriendlyName  value value 加载项的的路径</returns>
        public static Dictionary<string, object> GetOfficeAddin(OfficeType officeType)
        {
            // Keyed by the Addins subkey name; each value is a List of four strings, built in the
            // loop below.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // Both base keys are declared outside the try so the finally block can close whichever
            // of them were opened.
            RegistryKey localKey = null;
            RegistryKey localClassKey = null;
            try
            {
                // The {0} placeholder is filled with the application name; an OfficeType other
                // than the three cases below leaves the literal {0} in the path.
                string keypath = @"SOFTWARE\Microsoft\Office\{0}\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        keypath = string.Format(keypath, "Word");
                        break;
                    case OfficeType.Excel:
                        keypath = string.Format(keypath, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        keypath = string.Format(keypath, "PowerPoint");
                        break;
                }
                // HKEY_LOCAL_MACHINE and HKEY_CLASSES_ROOT are opened in the view that matches
                // Office's bitness, so a 32-bit Office on a 64-bit system is read from the
                // redirected 32-bit view where its keys are written.
                if (OfficeIsWin64())
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    localClassKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    localClassKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                // If the Addins key is absent, nothing is listed and the empty dictionary is
                // returned.
                RegistryKey localSubKey = localKey.OpenSubKey(keypath);
                if (localSubKey != null)
                {
                    // Names are copied out before the key is closed; each entry is reopened by its
                    // full path inside the loop.
                    string[] addins = localSubKey.GetSubKeyNames();
                    localSubKey.Close();
                    foreach (var item in addins)
                    {
                        // A subkey without a FriendlyName value is listed with an empty name.
                        RegistryKey key = localKey.OpenSubKey(string.Format("{0}\\{1}", keypath, item));
                        string FriendlyName = Convert.ToString(key.GetValue("FriendlyName"));
                        key.Close();

                        // The add-in subkey name is looked up under HKEY_CLASSES_ROOT, and the
                        // default value of its CLSID subkey gives the class ID; add-ins with no
                        // such key or value are left out of the result.
                        string classkeyPath = string.Format(@"{0}\CLSID", item);
                        // This read goes through Registry.ClassesRoot in the process's own view,
                        // while the InprocServer32 read below uses the view chosen above.
                        key = Registry.ClassesRoot.OpenSubKey(classkeyPath);
                        if (key == null) continue;
                        object clsidValue = key.GetValue("");
                        key.Close();
                        if (clsidValue == null) continue;
                        string CLSID = clsidValue.ToString();

                        // The default value of InprocServer32 holds the DLL path that the status
                        // check and both rename methods act on.
                        classkeyPath = string.Format(@"CLSID\{0}\InprocServer32", CLSID);
                        key = localClassKey.OpenSubKey(classkeyPath);
                        if (key == null) continue;
                        string Path = key.GetValue("").ToString();
                        key.Close();

                        //字符"去掉
                        if (Path.StartsWith(@"""")) Path = Path.Substring(1);
                        // For example a stored value of "C:\Addins\a.dll" in quotes becomes
                        // C:\Addins\a.dll; an unquoted path is kept as it is.
                        if (Path.EndsWith(@"""")) Path = Path.Substring(0, Path.Length - 1);

                        // Entry layout: index 0 is the friendly name, 1 the DLL path, 2 a fixed
                        // type label, and 3 a status label chosen by whether the DLL is present.
                        List<string> paths = new List<string>();
                        paths.Add(FriendlyName);
                        paths.Add(Path);
                        paths.Add("COM 加载项");
                        // After UnloadOfficeAddin has renamed the DLL to its _bak name, the file
                        // is missing here and the second label is shown.
                        paths.Add(File.Exists(Path) ? "已加载" : "已卸载");
                        dictionary.Add(item, paths);
                    }
                }
            }
            catch (Exception ex)
            { }
            finally
            {
                // The base keys are closed whether the scan finished or failed.
                if (localKey != null) localKey.Close();
                if (localClassKey != null) localClassKey.Close();
            }
            return dictionary;
        }

        /// <summary>
        /// 卸载
        /// </summary>
        /// <param name="officeType"></param>
        /// <returns></returns>
        public static bool UnloadOfficeAddin(OfficeType officeType)
        {
            RegistryKey localKey = null;
            RegistryKey localClassKey = null;
            try
            {
                string keypath = @"SOFTWARE\Microsoft\Office\{0}\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        keypath = string.Format(keypath, "Word");
                        break;
                    case OfficeType.Excel:
                        keypath = string.Format(keypath, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        keypath = string.Format(keypath, "PowerPoint");
                        break;
                }
                if (OfficeIsWin64())
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    localClassKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    localClassKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                RegistryKey localSubKey = localKey.OpenSubKey(keypath);
                if (localSubKey != null)
                {
                    string[] addins = localSubKey.GetSubKeyNames();
                    localSubKey.Close();
                    foreach (var item in addins)
                    {
                        // Same CLSID and InprocServer32 resolution as GetOfficeAddin, without
                        // reading FriendlyName.
                        string classkeyPath = string.Format(@"{0}\CLSID", item);
                        RegistryKey key = Registry.ClassesRoot.OpenSubKey(classkeyPath);
                        if (key == null) continue;
                        object clsidValue = key.GetValue("");
                        key.Close();
                        if (clsidValue == null) continue;
                        string CLSID = clsidValue.ToString();

                        classkeyPath = string.Format(@"CLSID\{0}\InprocServer32", CLSID);
                        key = localClassKey.OpenSubKey(classkeyPath);
                        if (key == null) continue;
                        string Path = key.GetValue("").ToString();
                        key.Close();

                        //字符"去掉
                        if (Path.StartsWith(@"""")) Path = Path.Substring(1);
                        if (Path.EndsWith(@"""")) Path = Path.Substring(0, Path.Length - 1);

                        //修改注册表路径
                        FileInfo fileinfo = new FileInfo(Path);
                        // Only DLLs that are still present get renamed, so a second call skips
                        // add-ins already moved.
                        if (fileinfo.Exists)
                        {
                            // Example: a.dll becomes a_bak.dll in the same folder. Replace swaps
                            // every occurrence of the extension text in the name. A file name
                            // without an extension makes Replace throw on its empty argument,
                            // which lands in the catch.
                            string filename = fileinfo.Name.Replace(fileinfo.Extension, "_bak" + fileinfo.Extension);
                            string path = System.IO.Path.Combine(fileinfo.Directory.FullName, filename);
                            // MoveTo throws if the _bak file already exists; the catch then
                            // returns false, and DLLs renamed earlier in the loop stay renamed.
                            fileinfo.MoveTo(path);
                        }
                    }
                }
                // Also true when no add-ins are registered or none needed renaming.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure gives false without undoing renames already done.
                return false;
            }
            finally
            {
                if (localKey != null) localKey.Close();
                if (localClassKey != null) localClassKey.Close();
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="officeType"></param>
        /// <returns></returns>
        public static bool LoadOfficeAddin(OfficeType officeType)
        {
            RegistryKey localKey = null;
            RegistryKey localClassKey = null;
            try
            {
                string keypath = @"SOFTWARE\Microsoft\Office\{0}\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        keypath = string.Format(keypath, "Word");
                        break;
                    case OfficeType.Excel:
                        keypath = string.Format(keypath, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        keypath = string.Format(keypath, "PowerPoint");
                        break;
                }
                if (OfficeIsWin64())
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    localClassKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    localClassKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                RegistryKey localSubKey = localKey.OpenSubKey(keypath);
                if (localSubKey != null)
                {
                    string[] addins = localSubKey.GetSubKeyNames();
                    localSubKey.Close();
                    foreach (var item in addins)
                    {
                        string classkeyPath = string.Format(@"{0}\CLSID", item);
                        RegistryKey key = Registry.ClassesRoot.OpenSubKey(classkeyPath);
                        if (key == null) continue;
                        object clsidValue = key.GetValue("");
                        key.Close();
                        if (clsidValue == null) continue;
                        string CLSID = clsidValue.ToString();

                        classkeyPath = string.Format(@"CLSID\{0}\InprocServer32", CLSID);
                        key = localClassKey.OpenSubKey(classkeyPath);
                        if (key == null) continue;
                        string Path = key.GetValue("").ToString();
                        key.Close();

                        //字符"去掉
                        if (Path.StartsWith(@"""")) Path = Path.Substring(1);
                        if (Path.EndsWith(@"""")) Path = Path.Substring(0, Path.Length - 1);

                        //修改注册表路径
                        FileInfo fileinfo = new FileInfo(Path);
                        // Only add-ins whose DLL is missing are restored; a DLL that is present is
                        // left untouched.
                        if (!fileinfo.Exists)
                        {
                            // Builds the same _bak name that UnloadOfficeAddin used, so a missing
                            // a.dll is looked for as a_bak.dll; FileInfo works on the path text,
                            // so Directory is available even though the file is absent.
                            string filename = fileinfo.Name.Replace(fileinfo.Extension, "_bak" + fileinfo.Extension);
                            string path = System.IO.Path.Combine(fileinfo.Directory.FullName, filename);
                            fileinfo = new FileInfo(path);
                            // An add-in with neither the DLL nor the _bak file is skipped.
                            if (fileinfo.Exists) fileinfo.MoveTo(Path);
                        }
                    }
                }
                // As in UnloadOfficeAddin, true does not mean any file was moved, and an exception
                // partway returns false while keeping the restores already done.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                if (localKey != null) localKey.Close();
                if (localClassKey != null) localClassKey.Close();
            }
        }

        #region PrivateMethod

        /// <summary>
        /// 判断 Office 是否为Win64
        /// </summary>
        /// <returns></returns>
        private static bool OfficeIsWin64()
        {
            // A 32-bit operating system can only run 32-bit Office.
            if (!Environment.Is64BitOperatingSystem) return false;
            // The 64-bit view is requested explicitly so that a 32-bit process still reads the
            // native keys rather than the redirected 32-bit ones.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (RegistryKey officeKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Office"))
            {
                if (officeKey == null) return false;
                // Any version subkey holding Word\InstallRoot in this view counts. Only Word is
                // checked, and the answer is used for Excel and PowerPoint lookups too.
                foreach (string version in officeKey.GetSubKeyNames())
                {
                    using (RegistryKey subKey = officeKey.OpenSubKey(version + @"\Word\InstallRoot"))
                    {
                        if (subKey != null) return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
