/*
 * Holds the static state that the setup screens share, and the helpers that install and remove the
 * product. GetInstallDrive picks a drive letter, and GetConfigValue reads one quoted value out of
 * JSON-like text. DeleteLnk and CreateLnk remove or create desktop shortcuts through the
 * WScript.Shell COM object, and UnInstall uses DeleteLnk before it deletes files and the uninstall
 * registry entry. UnInstall and CreateLnk both read CurrProInfo, so it must be set before either
 * runs. ExecResult and HoldConfig carry UnInstall's outcome and its choice about config.json.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;

namespace Setup
{
    public class GlobalParam
    {
        /// <summary>
        /// 主界面高度
        /// </summary>
        public static int FrmMainHeight { get; set; } = 410;

        /// <summary>
        /// Alternative main window height, 48 larger than FrmMainHeight.
        /// </summary>
        public static int FrmMainHeightSD { get; set; } = 458;

        public static RunType CurrRunType { get; set; }

        public static ProductInfo CurrProInfo { get; set; }

        public static CancellationToken CancelToken { get; set; }

        /// <summary>
        /// 是否安装或升级成功
        /// </summary>
        public static bool ExecResult { get; set; }

        /// <summary>
        /// 升级包解压的临时目录
        /// </summary>
        public static string TempDir { get; set; }

        /// <summary>
        /// When true, UnInstall keeps config.json and the install folder that holds it.
        /// </summary>
        public static bool HoldConfig { get; set; }

        /// <summary>
        /// Starts from the system folder's drive letter, or "C" if that folder is empty. When more
        /// than one drive exists, it switches to the first fixed drive whose root doesn't start
        /// with that letter. With the system on C and fixed drives C and D, the result is "D". Any
        /// exception keeps the letter reached so far, and the result is one upper-case letter with
        /// no colon.
        /// </summary>
        public static string GetInstallDrive()
        {
            string drive = "C";
            try
            {
                string sysFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);

                // The assignment inside the condition trims sysFolder, so a path of only
                // whitespace keeps the default letter.
                if (!string.IsNullOrEmpty(sysFolder) && !string.IsNullOrEmpty(sysFolder = sysFolder.Trim()))
                {
                    drive = sysFolder.Substring(0, 1);
                }

                var drives = DriveInfo.GetDrives();

                // With a single drive, the system drive is kept; the same happens if no other
                // fixed drive exists.
                if (drives.Length > 1)
                {
                    foreach (var item in drives)
                    {
                        if (DriveType.Fixed == item.DriveType && !item.Name.StartsWith(drive))
                        {
                            drive = item.Name.Substring(0, 1);
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            return drive.ToUpper();
        }

        /// <summary>
        /// For input "port": "8080" and key "port", the regex matches the whole pair and the method
        /// returns 8080. With no match, it returns an empty string.
        /// </summary>
        public static string GetConfigValue(string input, string key)
        {
            string value = string.Empty;
            // \S*? means the value cannot contain whitespace, so values with spaces never match;
            // being lazy, it ends at the value's closing quote.
            Regex regex = new Regex("\\\"" + key + "\\\"" + "\\s*\\:\\s*\\\"\\S*?\\\"");
            var match = regex.Match(input);
            if (match.Success)
            {
                // Only the first colon ends the key, so a value may hold colons.
                var pair = match.Value.Split(new[] { ':' }, 2);
                if (pair.Length > 1)
                {
                    // The trimmed text must be longer than its two quotes, so an empty value ""
                    // gives an empty string. A pair part of "a:b" in quotes gives a:b.
                    if ((pair[1] = pair[1].Trim()).Length > 2)
                    {
                        value = pair[1].Substring(1, pair[1].Length - 2);
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Scans the user desktop, the common desktop and the Desktop folder, opening each .lnk
        /// through WScript.Shell. It deletes each shortcut whose target equals pExePath, ignoring
        /// case. A failure on one file skips only that file, but a failure listing a folder ends
        /// the whole scan.
        /// </summary>
        public static void DeleteLnk(string pExePath)
        {
            try
            {
                string[] DesktopDirArr = new string[3];

                DesktopDirArr[0] = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

                // If the common desktop lookup fails, the entry is left empty, and the loop skips
                // it.
                try
                {
                    DesktopDirArr[1] = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                }
                catch
                {
                    DesktopDirArr[1] = string.Empty;
                }

                // This can name the same folder as the first entry; a shortcut already deleted is
                // then not listed on the second pass.
                DesktopDirArr[2] = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                foreach (var item in DesktopDirArr)
                {
                    if (string.IsNullOrWhiteSpace(item))
                    {
                        continue;
                    }

                    string[] arrFile = Directory.GetFiles(item);

                    if (arrFile == null || arrFile.Length == 0)
                        continue;

                    foreach (var file in arrFile)
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(file))
                            {
                                continue;
                            }

                            if (!file.ToLower().EndsWith(".lnk"))
                            {
                                continue;
                            }

                            // A new shell object is created for each .lnk file read.
                            Type t = Type.GetTypeFromProgID("WScript.Shell");

                            dynamic shell = Activator.CreateInstance(t);

                            dynamic lnk = shell.CreateShortcut(file);

                            // Apart from case, the comparison needs the exact same path text, so a
                            // target written in another form is kept.
                            if (lnk.TargetPath.ToLower() == pExePath.ToLower())
                            {
                                try
                                {
                                    File.Delete(file);
                                }
                                catch { }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Undoes Check.Install for CurrProInfo: the desktop shortcuts, the files (config.json
        /// stays with HoldConfig) and the uninstall entry. The shared runtimes and the root
        /// certificate stay. obj must be a Func&lt;CallBackData, string&gt;; errors are reported
        /// through it with MsgType "2".
        /// </summary>
        public static void UnInstall(object obj)
        {
            Func<CallBackData, string> func = null;
            try
            {
                ExecResult = false;
                // The callback is taken before any other work so that the catch below can report
                // through it.
                func = (Func<CallBackData, string>)obj;
                if (CurrProInfo == null)
                {
                    func(new CallBackData() { Msg = "未找到产品安装信息！", MsgType = "2", CurrProgress = 0 });
                    return;
                }

                string productPath = CurrProInfo.InstallPath;
                // Shortcuts are matched against the full path of the product executable.
                DeleteLnk(Path.Combine(productPath, CurrProInfo.EXEName));

                // A file or folder that can't be deleted, such as the running uninst.exe, is
                // passed over.
                if (Directory.Exists(productPath))
                {
                    // Each subfolder is deleted with its contents.
                    foreach (var dir in Directory.GetDirectories(productPath))
                    {
                        try
                        {
                            Directory.Delete(dir, true);
                        }
                        catch { }
                    }

                    foreach (var file in Directory.GetFiles(productPath))
                    {
                        try
                        {
                            if (!HoldConfig || Path.GetFileName(file) != "config.json")
                            {
                                File.Delete(file);
                            }
                        }
                        catch { }
                    }

                    // Without HoldConfig, this non-recursive delete fails if any file was passed
                    // over, and the folder then stays.
                    if (!HoldConfig)
                    {
                        try
                        {
                            Directory.Delete(productPath);
                        }
                        catch { }
                    }
                }

                // Without the entry the installer no longer offers the old path.
                using (var rk = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", false, true, false))
                {
                    // With false, a missing subkey named by DefaultDir is not an error.
                    rk.DeleteSubKeyTree(CurrProInfo.DefaultDir, false);
                }

                // This line is reached unless a step outside the inner catches threw; files passed
                // over don't prevent it.
                ExecResult = true;
            }
            catch (Exception ex)
            {
                func(new CallBackData() { Msg = "卸载出错：" + ex.Message, MsgType = "2", CurrProgress = 0 });
            }
        }

        /// <summary>
        /// Prefers the all-users desktop and falls back to the current user's desktop. It writes
        /// APPName.lnk pointing to JalviNoPOS.exe in InstallPath, with the install folder as its
        /// working directory. Any failure is ignored and leaves no shortcut.
        /// </summary>
        public static void CreateLnk()
        {
            try
            {
                string desktopDir = string.Empty;

                try
                {
                    desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                }
                catch
                {
                    desktopDir = string.Empty;
                }

                // Reached when the common desktop lookup failed or returned nothing.
                if (string.IsNullOrEmpty(desktopDir))
                {
                    desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                }

                string filePath = Path.Combine(CurrProInfo.InstallPath, "JalviNoPOS.exe");

                string lnkPath = Path.Combine(desktopDir, CurrProInfo.APPName + ".lnk");

                Type t = Type.GetTypeFromProgID("WScript.Shell");

                dynamic shell = Activator.CreateInstance(t);

                dynamic link = shell.CreateShortcut(lnkPath);

                link.TargetPath = filePath;

                link.WorkingDirectory = Path.GetDirectoryName(filePath);

                link.WindowStyle = 1; //Normal window

                link.Description = CurrProInfo.APPName;

                link.Save();
            }
            catch (Exception)
            {
            }
        }
    }
}
