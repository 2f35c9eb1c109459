/*
 * Runs a staged product setup: it checks the OS version and hardware, makes sure a root
 * certificate, the Visual C++ runtime and the WebView2 runtime are present, then writes the
 * application files from embedded resources, adds a desktop shortcut and registers an uninstall
 * entry. Missing prerequisites are handled by writing embedded installers into a temporary folder,
 * running them and checking again. Each stage reports through a callback carrying a message, a
 * type code and a progress value that rises from 1 to 100. State is shared through GlobalParam:
 * the temporary folder, the current product info and ExecResult, which is set only when the run
 * reaches its end. A separate helper finds the Winmgmt service and can start it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.ServiceProcess;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using Setup.Properties;
using System.Security.Cryptography;

namespace Setup
{
    /// <summary>
    /// Static helpers for setup: a service lookup and the full install sequence, which talks to its
    /// caller only through the callback it is given.
    /// </summary>
    internal class Check
    {
        /// <summary>
        /// 检查WMI服务
        /// </summary>
        /// <param name="tryRunService">是否尝试启动服务</param>
        internal static ServiceController CheckWMIService(bool tryRunService)
        {
            // Stays null when no installed service has the name below, and the method then returns
            // null without trying to start anything.
            ServiceController serviceController = null;
            string name = "Winmgmt";
            if (!string.IsNullOrWhiteSpace(name))
            {
                // The name match is an exact, case-sensitive string comparison, and the loop stops
                // at the first hit.
                foreach (ServiceController sc in ServiceController.GetServices())
                {
                    if (sc.ServiceName == name)
                    {
                        serviceController = sc;
                        break;
                    }
                }
            }
            // Start only sends the start request and does not wait for the Running state, so a
            // caller that needs WMI right away must poll the returned controller.
            if (tryRunService && serviceController != null && serviceController.Status != ServiceControllerStatus.Running)
            {
                serviceController.Start();
            }
            return serviceController;
        }

        /// <summary>
        /// The object parameter must hold a Func&lt;CallBackData, string&gt;, so the method can be
        /// passed where a single-object-argument delegate is expected. Every failure is reported
        /// with MsgType "2". Some failures stop the run (OS, certificate, WebView2, install folder,
        /// core files). Others let it go on (Visual C++ runtime, shortcut, uninstall entry). The
        /// finally block removes the temporary folder on every exit path, early returns included.
        /// </summary>
        internal static void Install(Object obj)
        {
            // The temporary folder is taken from GlobalParam when one is already set. Otherwise a
            // fresh one is made under the application's base directory. Either way, it is deleted
            // in the finally block.
            string tempDir = GlobalParam.TempDir;
            Func<CallBackData, string> func = null;
            try
            {
                if (string.IsNullOrWhiteSpace(tempDir))
                {
                    // The "N" format gives 32 hex digits with no dashes, so each run gets its own
                    // folder name.
                    tempDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Guid.NewGuid().ToString("N"));
                    GlobalParam.TempDir = tempDir;
                }
                int currProgress = 1;
                // The cast happens inside the try, so a wrong argument type lands in the outer
                // catch.
                func = (Func<CallBackData, string>)obj;
                func(new CallBackData() { Msg = "检查系统环境", MsgType = string.Empty, CurrProgress = currProgress });
                // Only major versions up to 6 are examined. 5.x and 6.0 are rejected, while 6.1
                // and later 6.x pass. Any major of 7 or above skips the check entirely.
                if (Environment.OSVersion.Version.Major <= 6)
                {
                    if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor > 0)
                    {
                        //win7系统能安装
                    }
                    else
                    {
                        func(new CallBackData() { Msg = "非常抱歉，只支持 Window7 及以上系统!\r\n建议在 Win10、Win11 以上使用！", MsgType = "2", CurrProgress = currProgress });
                        return;
                    }
                }
                // Collects the hardware notices. These are advisory only: each check swallows its
                // own errors, and the install continues whatever they find.
                string errorMsg = string.Empty;
                try
                {
                    currProgress = 10;
                    func(new CallBackData() { Msg = "检查处理器", MsgType = string.Empty, CurrProgress = currProgress });
                    if (Environment.ProcessorCount < 2)
                    {
                        errorMsg = "您的CPU核心数小于2，为获得最佳使用体验请升级硬件！";
                    }
                }
                catch { }

                try
                {
                    currProgress = 20;
                    func(new CallBackData() { Msg = "检查内存", MsgType = string.Empty, CurrProgress = currProgress });
                    Microsoft.VisualBasic.Devices.ComputerInfo computerInfo = new Microsoft.VisualBasic.Devices.ComputerInfo();
                    // TotalPhysicalMemory is in bytes and the divisions are integer divisions. For
                    // example, 2 GiB is 2147483648, which gives 2048, then 2, so there is no
                    // warning. About 1.9 GiB gives 1945, then 1, which warns.
                    if ((computerInfo.TotalPhysicalMemory / 1024 / 1024 / 1000) < 2)
                    {
                        if (!string.IsNullOrWhiteSpace(errorMsg))
                        {
                            errorMsg += "\r\n";
                        }
                        errorMsg += "您的内存小于2G，为获得最佳使用体验请升级硬件！";
                    }
                }
                catch { }

                // Both notices, if present, are joined by a line break and sent once with MsgType
                // "1". This is the only use of that code in this method.
                if (!string.IsNullOrWhiteSpace(errorMsg))
                {
                    func(new CallBackData() { Msg = errorMsg, MsgType = "1", CurrProgress = currProgress });
                }

                #region 1.安装证书
                // The certificate stage is fatal. A failed write, a failed verification or any
                // exception in this block reports with MsgType "2" and ends the install.
                currProgress = 30;
                func(new CallBackData() { Msg = "检查证书", MsgType = string.Empty, CurrProgress = currProgress });
                try
                {
                    string certName = "Microsoft Root Certificate Authority 2011";
                    // Uses the machine-wide Root store opened for writing, because the certificate
                    // is added to this same store instance.
                    X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                    store.Open(OpenFlags.ReadWrite);
                    // A certificate counts as present when any certificate in the store matches
                    // the subject name. Expired or invalid ones also count, since the last
                    // argument turns off validity filtering.
                    if (store.Certificates.Find(X509FindType.FindBySubjectName, certName, false) == null || store.Certificates.Find(X509FindType.FindBySubjectName, certName, false).Count < 1)
                    {
                        func(new CallBackData() { Msg = "解压证书", MsgType = string.Empty, CurrProgress = currProgress });
                        if (!Directory.Exists(tempDir))
                        {
                            Directory.CreateDirectory(tempDir);
                        }
                        // The certificate bytes come from an embedded resource and are written to
                        // a .cer file in the temporary folder. FileMode.Create overwrites any file
                        // of that name.
                        byte[] ba = Resources.Microsoft_Root_Certificate_Authority_2011;
                        string certPath = Path.Combine(tempDir, certName + ".cer");
                        using (FileStream fs = new FileStream(certPath, FileMode.Create))
                        {
                            fs.Write(ba, 0, ba.Length);
                            fs.Flush();
                            fs.Close();
                        }
                        // Waits a second before checking that the written file exists. The same
                        // write, wait and check pattern is used for every embedded file below.
                        Thread.Sleep(1000);
                        if (File.Exists(certPath))
                        {
                            func(new CallBackData() { Msg = "安装证书", MsgType = string.Empty, CurrProgress = currProgress });
                            X509Certificate2 cer = new X509Certificate2(certPath);
                            // Adding the certificate is verified by closing the store and
                            // reopening a fresh instance. The certificate must then be findable by
                            // subject name.
                            store.Add(cer);
                            store.Close();
                            Thread.Sleep(1000);
                            // The variable is reassigned here, so the Close further down acts on
                            // this second store instance.
                            store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                            store.Open(OpenFlags.ReadWrite);
                            if (store.Certificates.Find(X509FindType.FindBySubjectName, certName, false) != null && store.Certificates.Find(X509FindType.FindBySubjectName, certName, false).Count > 0)
                            {
                                func(new CallBackData() { Msg = "证书安装完成", MsgType = "", CurrProgress = currProgress });
                            }
                            else
                            {
                                func(new CallBackData() { Msg = "未安装证书！", MsgType = "2", CurrProgress = currProgress });
                                return;
                            }
                        }
                        else
                        {
                            func(new CallBackData() { Msg = "解压证书文件失败！", MsgType = "2", CurrProgress = currProgress });
                            return;
                        }
                    }

                    if (store != null)
                    {
                        store.Close();
                    }
                }
                catch (Exception)
                {
                    func(new CallBackData() { Msg = "检查证书出错！", MsgType = "2", CurrProgress = currProgress });
                    return;
                }
                #endregion

                #region 2.运行时库
                currProgress = 40;
                func(new CallBackData() { Msg = "检查 Visual C++ 运行时库", MsgType = string.Empty, CurrProgress = currProgress });
                {
                    // The Visual C++ runtime is judged present only by whether this uninstall key
                    // can be opened. A null result means it is missing.
                    var rk = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{5e4b593b-ca3c-429c-bc49-b51cbf46e72a}", false, true, true);
                    if (rk == null)
                    {
                        func(new CallBackData() { Msg = "解压 Visual C++ 运行时库", MsgType = string.Empty, CurrProgress = currProgress });
                        if (!Directory.Exists(tempDir))
                        {
                            Directory.CreateDirectory(tempDir);
                        }
                        byte[] ba = Resources.vcredist_x86_vs2013_;
                        string path = Path.Combine(tempDir, "vcredist_x86.exe");
                        using (FileStream fs = new FileStream(path, FileMode.Create))
                        {
                            fs.Write(ba, 0, ba.Length);
                            fs.Flush();
                            fs.Close();
                        }
                        Thread.Sleep(1000);
                        if (File.Exists(path))
                        {
                            func(new CallBackData() { Msg = "安装 Visual C++ 运行时库", MsgType = string.Empty, CurrProgress = currProgress });
                            bool ResultVcredist = true;
                            ProcessStartInfo psi = new ProcessStartInfo(path);
                            psi.WorkingDirectory = tempDir;
                            // Runs the embedded redistributable from the temporary folder with
                            // /quiet and waits for it. Its exit code is not read. Success is
                            // decided by the uninstall key appearing afterwards.
                            psi.Arguments = "/quiet";
                            try
                            {
                                using (Process p = Process.Start(psi))
                                {
                                    if (p != null)
                                    {
                                        p.WaitForExit();
                                    }
                                }
                            }
                            catch
                            {
                                // A failure to start the installer is treated the same as the key
                                // still being absent after the run.
                                ResultVcredist = false;
                            }
                            if (ResultVcredist)
                            {
                                Thread.Sleep(1000);
                                rk = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{5e4b593b-ca3c-429c-bc49-b51cbf46e72a}", false, true, true);
                                if (rk == null)
                                {
                                    ResultVcredist = false;
                                }
                                else
                                {
                                    rk.Close();
                                }
                            }
                            if (ResultVcredist)
                            {
                                func(new CallBackData() { Msg = "Visual C++ 运行时库安装完成", MsgType = "", CurrProgress = currProgress });
                            }
                            else
                            {
                                // Unlike the other prerequisites, a failed runtime install is
                                // reported but does not stop the setup.
                                func(new CallBackData() { Msg = "安装Visual C++ 运行时库失败，可能驱动打印无法使用！", MsgType = "2", CurrProgress = currProgress });
                            }
                        }
                        else
                        {
                            func(new CallBackData() { Msg = "解压 Visual C++ 运行时库失败！", MsgType = "2", CurrProgress = currProgress });
                        }
                    }
                    else
                    {
                        rk.Close();
                    }

                    #region Webview2
                    currProgress = 50;
                    func(new CallBackData() { Msg = "检查 WebView2 运行时库", MsgType = string.Empty, CurrProgress = currProgress });
                    {
                        string pv = string.Empty;
                        {
                            // WebView2's version value "pv" is read twice from the same key path.
                            // The first read passes false as the second argument.
                            rk = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}", false, true, true);
                            if (rk != null)
                            {
                                pv = RegistryHelper.GetValue(rk, "pv");
                                rk.Close();
                            }
                        }
                        {
                            string pv2 = string.Empty;
                            // The second read passes Environment.Is64BitOperatingSystem as that
                            // argument instead, so on a 64-bit OS the two reads differ.
                            rk = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}", Environment.Is64BitOperatingSystem, true, true);
                            if (rk != null)
                            {
                                pv2 = RegistryHelper.GetValue(rk, "pv");
                                rk.Close();
                            }
                            if (string.IsNullOrWhiteSpace(pv) || pv == "0.0.0.0")
                            {
                                if (string.IsNullOrWhiteSpace(pv2) || pv2 == "0.0.0.0")
                                {
                                    func(new CallBackData() { Msg = "解压 WebView2 运行时库", MsgType = string.Empty, CurrProgress = currProgress });
                                    if (!Directory.Exists(tempDir))
                                    {
                                        Directory.CreateDirectory(tempDir);
                                    }
                                    byte[] ba = Resources.MicrosoftEdgeWebview2Setup;
                                    string path = Path.Combine(tempDir, "MicrosoftEdgeWebview2Setup.exe");
                                    using (FileStream fs = new FileStream(path, FileMode.Create))
                                    {
                                        fs.Write(ba, 0, ba.Length);
                                        fs.Flush();
                                        fs.Close();
                                    }
                                    Thread.Sleep(1000);
                                    if (File.Exists(path))
                                    {
                                        func(new CallBackData() { Msg = "安装 WebView2 运行时库", MsgType = string.Empty, CurrProgress = currProgress });
                                        bool Result = true;
                                        // The WebView2 installer is started with no arguments,
                                        // unlike the Visual C++ one, and the method blocks until
                                        // that process exits.
                                        ProcessStartInfo psi = new ProcessStartInfo(path);
                                        psi.WorkingDirectory = tempDir;
                                        try
                                        {
                                            using (Process p = Process.Start(psi))
                                            {
                                                if (p != null)
                                                {
                                                    p.WaitForExit();
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            Result = false;
                                        }
                                        if (Result)
                                        {
                                            Thread.Sleep(1500);
                                            pv = string.Empty;
                                            rk = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}", false, true, true);
                                            if (rk != null)
                                            {
                                                pv = RegistryHelper.GetValue(rk, "pv");
                                                rk.Close();
                                            }
                                            pv2 = string.Empty;
                                            rk = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}", Environment.Is64BitOperatingSystem, true, true);
                                            if (rk != null)
                                            {
                                                pv2 = RegistryHelper.GetValue(rk, "pv");
                                                rk.Close();
                                            }
                                            if (string.IsNullOrWhiteSpace(pv) || pv == "0.0.0.0")
                                            {
                                                if (string.IsNullOrWhiteSpace(pv2) || pv2 == "0.0.0.0")
                                                {
                                                    Result = false;
                                                }
                                            }
                                        }
                                        if (Result)
                                        {
                                            func(new CallBackData() { Msg = "WebView2 运行时库安装完成", MsgType = "", CurrProgress = currProgress });
                                        }
                                        else
                                        {
                                            func(new CallBackData() { Msg = "未安装 WebView2 运行时库！", MsgType = "2", CurrProgress = currProgress });
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        func(new CallBackData() { Msg = "解压 WebView2 运行时库失败！", MsgType = "2", CurrProgress = currProgress });
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion

                #region 3.程序文件
                currProgress = 60;
                // The install path comes from GlobalParam.CurrProInfo. If the folder cannot be
                // created, the install stops.
                string productPath = GlobalParam.CurrProInfo.InstallPath;
                if (!Directory.Exists(productPath))
                {
                    try
                    {
                        Directory.CreateDirectory(productPath);
                    }
                    catch
                    {
                        func(new CallBackData() { Msg = "创建程序安装目录失败！", MsgType = "2", CurrProgress = currProgress });
                        return;
                    }
                }
                // errorMsg is reused here as the progress text repeated for each file written. It
                // is reset to empty before the files are verified.
                errorMsg = "正在解压程序文件";
                func(new CallBackData() { Msg = errorMsg, MsgType = string.Empty, CurrProgress = currProgress });
                {
                    // Every product file is written from an embedded resource with
                    // FileMode.Create, so files already in the folder are overwritten. Progress
                    // steps 60, 65, 70, 75, 80 mark each write.
                    byte[] ba = Resources.JalviNoPOS;
                    string path = Path.Combine(productPath, GlobalParam.CurrProInfo.EXEName);
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        fs.Write(ba, 0, ba.Length);
                        fs.Flush();
                        fs.Close();
                    }
                    currProgress = 65;
                    func(new CallBackData() { Msg = errorMsg, MsgType = string.Empty, CurrProgress = currProgress });
                    ba = Resources.config;
                    string path1 = Path.Combine(productPath, "config.json");
                    using (FileStream fs = new FileStream(path1, FileMode.Create))
                    {
                        fs.Write(ba, 0, ba.Length);
                        fs.Flush();
                        fs.Close();
                    }
                    currProgress = 70;
                    func(new CallBackData() { Msg = errorMsg, MsgType = string.Empty, CurrProgress = currProgress });
                    ba = Resources.uninst;
                    string uninstPath = Path.Combine(productPath, "uninst.exe");
                    using (FileStream fs = new FileStream(uninstPath, FileMode.Create))
                    {
                        fs.Write(ba, 0, ba.Length);
                        fs.Flush();
                        fs.Close();
                    }

                    currProgress = 75;
                    func(new CallBackData() { Msg = errorMsg, MsgType = string.Empty, CurrProgress = currProgress });
                    ba = Resources.SubDisplay;
                    using (FileStream fs = new FileStream(Path.Combine(productPath, "SubDisplay.exe"), FileMode.Create))
                    {
                        fs.Write(ba, 0, ba.Length);
                        fs.Flush();
                        fs.Close();
                    }
                    currProgress = 80;
                    func(new CallBackData() { Msg = errorMsg, MsgType = string.Empty, CurrProgress = currProgress });
                    ba = Resources.JalvinoUtil_Go;
                    // JalvinoUtil.Go.dll goes into a Posdll subfolder, which is created if it is
                    // missing.
                    string JalvinoUtil_GoDir = Path.Combine(productPath, "Posdll");
                    if (!Directory.Exists(JalvinoUtil_GoDir))
                    {
                        Directory.CreateDirectory(JalvinoUtil_GoDir);
                    }
                    JalvinoUtil_GoDir = Path.Combine(JalvinoUtil_GoDir, "JalvinoUtil.Go.dll");
                    using (FileStream fs = new FileStream(JalvinoUtil_GoDir, FileMode.Create))
                    {
                        fs.Write(ba, 0, ba.Length);
                        fs.Flush();
                        fs.Close();
                    }
                    // Only the main executable, config.json and uninst.exe are checked after the
                    // pause. The first missing one in that order is the one reported, and it stops
                    // the install. SubDisplay.exe and the DLL are not checked.
                    Thread.Sleep(1000);
                    errorMsg = string.Empty;
                    if (!File.Exists(path))
                    {
                        errorMsg = "解压" + GlobalParam.CurrProInfo.EXEName + "失败！";
                    }
                    else if (!File.Exists(path1))
                    {
                        errorMsg = "解压config.json失败！";
                    }
                    else if (!File.Exists(uninstPath))
                    {
                        errorMsg = "解压uninst.exe失败！";
                    }

                    if (!string.IsNullOrWhiteSpace(errorMsg))
                    {
                        func(new CallBackData() { Msg = errorMsg, MsgType = "2", CurrProgress = currProgress });
                        return;
                    }

                    try
                    {
                        currProgress = 85;
                        func(new CallBackData() { Msg = "生成桌面快捷方式", MsgType = string.Empty, CurrProgress = currProgress });
                        // A failure creating the shortcut is reported, but the install still goes
                        // on to the uninstall entry and to success.
                        GlobalParam.CreateLnk();
                    }
                    catch
                    {
                        func(new CallBackData() { Msg = "生成桌面快捷方式失败！", MsgType = "2", CurrProgress = currProgress });
                    }

                    try
                    {
                        currProgress = 95;
                        func(new CallBackData() { Msg = "生成产品程序安装信息", MsgType = string.Empty, CurrProgress = currProgress });
                        // The uninstall entry goes under the Uninstall key named by the product's
                        // DefaultDir. If the helper returns null, no values are written and no
                        // message is sent.
                        var pro_rk = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + GlobalParam.CurrProInfo.DefaultDir, false, true, false);
                        if (pro_rk != null)
                        {
                            string filename = Path.Combine(GlobalParam.CurrProInfo.InstallPath, GlobalParam.CurrProInfo.EXEName);
                            pro_rk.SetValue("DisplayIcon", filename);
                            pro_rk.SetValue("DisplayName", GlobalParam.CurrProInfo.APPName);
                            pro_rk.SetValue("InstallLocation", GlobalParam.CurrProInfo.InstallPath);
                            pro_rk.SetValue("Publisher", GlobalParam.CurrProInfo.CompanyName);
                            string displayVersion = string.Empty;
                            string code = GlobalParam.CurrProInfo.Version;
                            if (code != null && code.Length >= 8)
                            {
                                displayVersion = code.Substring(0, 2) + "." + code.Substring(2, 2) + "." + code.Substring(4, 2) + "." + code.Substring(6, 2);
                            }
                            pro_rk.SetValue("DisplayVersion", displayVersion);
                            filename = Path.Combine(GlobalParam.CurrProInfo.InstallPath, "uninst.exe");
                            // The uninstall command is the quoted uninst.exe path followed by "
                            // U|DefaultDir|ProductType|ProductId". With DefaultDir "App", type "1"
                            // and id "7", for example, the tail reads " U|App|1|7".
                            StringBuilder parameters = new StringBuilder();
                            parameters.Append(" U|");
                            parameters.Append(GlobalParam.CurrProInfo.DefaultDir);
                            parameters.Append("|");
                            parameters.Append(GlobalParam.CurrProInfo.ProductType);
                            parameters.Append("|");
                            parameters.Append(GlobalParam.CurrProInfo.ProductId);
                            pro_rk.SetValue("UninstallString", "\"" + filename + "\"" + parameters.ToString());
                            pro_rk.Close();
                        }
                    }
                    catch
                    {
                        func(new CallBackData() { Msg = "生成产品程序安装信息失败！", MsgType = "2", CurrProgress = currProgress });
                    }

                    // Reached even when the shortcut or uninstall entry failed. Those steps only
                    // report their errors.
                    currProgress = 100;
                    func(new CallBackData() { Msg = "安装完成", MsgType = string.Empty, CurrProgress = currProgress });
                    // ExecResult is set only here, so every early return and the outer catch leave
                    // it as it was before the call.
                    GlobalParam.ExecResult = true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception not caught by an inner handler ends the install, with progress
                // reported as 0.
                func(new CallBackData() { Msg = "安装出错：" + ex.Message, MsgType = "2", CurrProgress = 0 });
                return;
            }
            finally
            {
                // Cleanup errors are swallowed so that they cannot replace the message already
                // sent. Deletion is recursive, so everything written to the temporary folder goes
                // with it.
                try
                {
                    //删除安装临时目录
                    if (!string.IsNullOrWhiteSpace(tempDir) && Directory.Exists(tempDir))
                    {
                        Directory.Delete(tempDir, true);
                    }
                }
                catch { }
            }
        }
    }
}
