extern alias SetupApp;
extern alias UninstApp;

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using Xunit;
using S = SetupApp::Setup;
using U = UninstApp::Setup;

namespace Tests
{
    public class SetupTests
    {
        private const string VcKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{5e4b593b-ca3c-429c-bc49-b51cbf46e72a}";
        private const string EdgeKey = @"SOFTWARE\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}";
        private const string CertName = "Microsoft Root Certificate Authority 2011";
        private const string Entry = TestUtil.UninstallPath + "XingYaoPOS";

        /// <summary>
        /// Serves config in place of the embedded config.json, everything else as built.
        /// </summary>
        private sealed class ConfigResources : ResourceManager
        {
            private readonly ResourceManager inner;
            private readonly byte[] config;

            public ConfigResources(ResourceManager inner, string config)
            {
                this.inner = inner;
                this.config = Encoding.UTF8.GetBytes(config);
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                return name == "config" ? this.config : this.inner.GetObject(name, culture);
            }
        }

        /// <summary>
        /// Sets CurrProInfo outright so the install doesn't rest on the shipped config, and
        /// collects every callback message in order.
        /// </summary>
        private static List<S.CallBackData> RunInstall(string installPath)
        {
            S.GlobalParam.CurrProInfo = new S.ProductInfo() { ProductType = "3", ProductId = "10", Version = "20240424", Code = S.ProductCode.XingYao, DefaultDir = "XingYaoPOS", APPName = "天店星耀POS", CompanyName = "思迅网络", InstallPath = installPath };
            // Reset so that a true left by an earlier test can't satisfy the assertions.
            S.GlobalParam.ExecResult = false;
            var messages = new List<S.CallBackData>();
            S.Check.Install(new Func<S.CallBackData, string>(data =>
            {
                messages.Add(data);
                // Every prompt gets "1" back.
                return "1";
            }));
            return messages;
        }

        [Fact]
        public void Start_OnShippedConfig_OffersProductAndPath()
        {
            // With the entry removed, the first form sees no earlier install; the entry is put
            // back afterwards.
            using (new RegistryBackup(Entry))
            {
                using (var form = new S.FrmMain())
                {
                    form.Show();
                    // Runs the messages that Show queued, such as the Shown event, before the form
                    // is read.
                    Application.DoEvents();

                    Assert.Equal("", TestUtil.Field<string>(form, "errMsg"));
                    Assert.True(TestUtil.Field<S.Controls.P_PicButton>(form, "btnInstall").Enabled);
                    Assert.Equal("版本：20240424", TestUtil.Field<S.Controls.P_PicButton>(form, "lblVer").BtnText);
                    Assert.Equal(S.ProductCode.XingYao, S.GlobalParam.CurrProInfo.Code);
                    Assert.EndsWith(@"\XingYaoPOS", TestUtil.Field<TextBox>(form, "txtInstallPath").Text);
                }

                // A second run offers the path of the first install.
                using (var rk = Registry.LocalMachine.CreateSubKey(Entry))
                {
                    // The second form is read without DoEvents, so it must take this path during
                    // Load.
                    rk.SetValue("InstallLocation", "/opt/XingYaoPOS");
                }
                using (var form = new S.FrmMain())
                {
                    form.Show();
                    Assert.Equal("/opt/XingYaoPOS", TestUtil.Field<TextBox>(form, "txtInstallPath").Text);
                }
            }
        }

        /// <summary>
        /// Rejected: empty, a seven-digit version, month 13, product type 2. Accepted: keys in
        /// another case with no version; id 99 gives ShangYunPOS.
        /// </summary>
        [Theory]
        [InlineData("", "配置文件错误！", null)]
        [InlineData("{\"producttype\":\"3\", \"productid\":\"10\", \"productver\":\"2024042\"}", "配置文件错误！", null)]
        [InlineData("{\"producttype\":\"3\", \"productid\":\"10\", \"productver\":\"20241340\"}", "配置文件错误！", null)]
        [InlineData("{\"producttype\":\"2\", \"productid\":\"10\", \"productver\":\"20240424\"}", "配置文件错误！", null)]
        [InlineData("{\"ProductType\":\"3\", \"ProductId\":\"99\"}", "", "ShangYunPOS")]
        public void Load_AppliesTheConfigRules(string config, string errMsg, string defaultDir)
        {
            // resourceMan caches the generated ResourceManager; setting it routes every resource
            // read through ConfigResources until finally puts the built one back.
            var field = typeof(S.Properties.Resources).GetField("resourceMan", BindingFlags.Static | BindingFlags.NonPublic);
            var built = S.Properties.Resources.ResourceManager;
            field.SetValue(null, new ConfigResources(built, config));
            // Cleared so the last assertion sees only what this Load sets; a rejected config
            // leaves it null.
            S.GlobalParam.CurrProInfo = null;
            try
            {
                using (var form = new S.FrmMain())
                {
                    // Not shown: FrmMain_Shown ends the process on a bad config.
                    TestUtil.Call(form, "FrmMain_Load", null, EventArgs.Empty);

                    Assert.Equal(errMsg, TestUtil.Field<string>(form, "errMsg"));
                    Assert.Equal(defaultDir, S.GlobalParam.CurrProInfo?.DefaultDir);
                }
            }
            finally
            {
                field.SetValue(null, built);
            }
        }

        [Fact]
        public void InstallCallBack_MovesBarAndPercentage()
        {
            using (var form = new S.FrmMain())
            {
                // Reading Handle creates the window without showing it, so the callback updates
                // live controls.
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                var lblProgress = TestUtil.Field<S.Controls.P_PicButton>(form, "lblProgress");
                var lblMsg = TestUtil.Field<S.Controls.P_PicButton>(form, "lblMsg");

                TestUtil.Call(form, "InstallCallBack", new S.CallBackData() { Msg = "检查内存", MsgType = "", CurrProgress = 65 });
                Assert.Equal("65%", lblProgress.BtnText);
                Assert.Equal("检查内存", lblMsg.BtnText);

                // Out of range values are clamped; a prompt type leaves the status text.
                TestUtil.Call(form, "InstallCallBack", new S.CallBackData() { Msg = "x", MsgType = "1", CurrProgress = 120 });
                // 120 lands as the maximum, 100; a ProgressBar throws on a Value above its
                // Maximum.
                Assert.Equal(100, TestUtil.Field<ProgressBar>(form, "proBar").Value);
                Assert.Equal("100%", lblProgress.BtnText);
                Assert.Equal("检查内存", lblMsg.BtnText);
            }
        }

        [Fact]
        public void Install_ThenTheRegisteredUninstaller_RemovesIt()
        {
            // The runtime keys are removed so both runtimes get installed, and the certificate so
            // it is added afresh; all are restored afterwards.
            using (new RegistryBackup(VcKey, EdgeKey, Entry))
            using (new CertBackup(CertName))
            {
                string path = TestUtil.NewTempPath();

                var messages = RunInstall(path);

                Assert.True(S.GlobalParam.ExecResult);
                // Type "2" marks an error, as the failing install in the next test shows.
                Assert.DoesNotContain(messages, m => m.MsgType == "2");
                Assert.Contains(messages, m => m.Msg == "证书安装完成");
                Assert.Contains(messages, m => m.Msg == "Visual C++ 运行时库安装完成");
                Assert.Contains(messages, m => m.Msg == "WebView2 运行时库安装完成");
                Assert.Equal("安装完成", messages.Last().Msg);
                Assert.Equal(100, messages.Last().CurrProgress);
                var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);
                // Single holds because CertBackup removed every earlier copy.
                Assert.Single(store.Certificates.Find(X509FindType.FindBySubjectName, CertName, false));
                store.Close();
                Assert.Equal(S.Properties.Resources.uninst, File.ReadAllBytes(Path.Combine(path, "uninst.exe")));
                Assert.Equal(S.Properties.Resources.config, File.ReadAllBytes(Path.Combine(path, "config.json")));
                Assert.True(File.Exists(Path.Combine(path, "JalviNoPOS.exe")));
                Assert.True(File.Exists(Path.Combine(path, "SubDisplay.exe")));
                Assert.True(File.Exists(Path.Combine(path, "Posdll", "JalvinoUtil.Go.dll")));
                string uninstallString;
                using (var rk = Registry.LocalMachine.OpenSubKey(Entry))
                {
                    Assert.Equal(path, rk.GetValue("InstallLocation"));
                    // Version 20240424, split into pairs, gives 20.24.04.24.
                    Assert.Equal("20.24.04.24", rk.GetValue("DisplayVersion"));
                    uninstallString = (string)rk.GetValue("UninstallString");
                }
                Assert.Equal("\"" + Path.Combine(path, "uninst.exe") + "\" U|XingYaoPOS|3|10", uninstallString);

                // The argument is the text after the last space: it holds no space itself, while
                // the quoted path may.
                U.Program.ReadArgs(new[] { uninstallString.Substring(uninstallString.LastIndexOf(' ') + 1) });
                // With HoldConfig off, config.json goes too, so the folder itself is removed.
                U.GlobalParam.HoldConfig = false;
                U.GlobalParam.UnInstall(new Func<U.CallBackData, string>(data => "1"));

                Assert.True(U.GlobalParam.ExecResult);
                Assert.False(Directory.Exists(path));
                Assert.Null(Registry.LocalMachine.OpenSubKey(Entry));
            }
        }

        [Fact]
        public void Install_WithRuntimesPresentAndABadFolder_SkipsRuntimesAndStops()
        {
            using (new RegistryBackup(VcKey, EdgeKey, Entry))
            using (new CertBackup(CertName))
            {
                // Both runtime keys exist, so neither runtime installer runs and no "安装 " message
                // appears.
                Registry.LocalMachine.CreateSubKey(VcKey).Close();
                using (var rk = Registry.LocalMachine.CreateSubKey(EdgeKey))
                {
                    rk.SetValue("pv", "1.0.0.0");
                }
                // GetTempFileName creates a file, so a folder beneath it can't be created and the
                // install stops there.
                string file = Path.GetTempFileName();

                var messages = RunInstall(Path.Combine(file, "XingYaoPOS"));

                Assert.False(S.GlobalParam.ExecResult);
                Assert.DoesNotContain(messages, m => m.Msg.StartsWith("安装 "));
                Assert.Equal("创建程序安装目录失败！", messages.Last().Msg);
                Assert.Equal("2", messages.Last().MsgType);
                // A failed install writes no uninstall entry.
                Assert.Null(Registry.LocalMachine.OpenSubKey(Entry));
                File.Delete(file);
            }
        }

        [Fact]
        public void CheckWMIService_StartsAStoppedWinmgmtOnlyWhenAsked()
        {
            const string Winmgmt = @"SYSTEM\CurrentControlSet\Services\Winmgmt";
            using (new RegistryBackup(Winmgmt))
            {
                // With the key removed, no service is found and null comes back.
                Assert.Null(S.Check.CheckWMIService(true));
                using (var rk = Registry.LocalMachine.CreateSubKey(Winmgmt))
                {
                    rk.SetValue("ServiceName", "Winmgmt");
                    rk.SetValue("Status", (int)ServiceControllerStatus.Stopped);
                }

                // false only reports the status; true also starts the stopped service.
                Assert.Equal(ServiceControllerStatus.Stopped, S.Check.CheckWMIService(false).Status);
                Assert.Equal(ServiceControllerStatus.Running, S.Check.CheckWMIService(true).Status);
            }
        }
    }
}
