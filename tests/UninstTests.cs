extern alias UninstApp;

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using U = UninstApp::Setup;

namespace Tests
{
    /// <summary>
    /// The folder is XingRuiPOS and the id 42, which gives XingRui.
    /// </summary>
    public class UninstTests
    {
        private const string Dir = "XingRuiPOS";

        /// <summary>
        /// A folder and an uninstall entry as the installer leaves them.
        /// </summary>
        private static string MakeInstall()
        {
            string path = TestUtil.NewTempPath();
            Directory.CreateDirectory(Path.Combine(path, "Posdll"));
            File.WriteAllText(Path.Combine(path, "Posdll", "JalvinoUtil.Go.dll"), "x");
            File.WriteAllText(Path.Combine(path, "JalviNoPOS.exe"), "x");
            File.WriteAllText(Path.Combine(path, "uninst.exe"), "x");
            // The keys are in mixed case; ReadArgs lowers the text, so the version is still found.
            File.WriteAllText(Path.Combine(path, "config.json"), "{\"ProductType\":\"3\",\"ProductVer\":\"20240424\"}");
            using (var rk = Registry.LocalMachine.CreateSubKey(TestUtil.UninstallPath + Dir))
            {
                // InstallLocation points ReadArgs at the temp folder instead of the test's own
                // base directory.
                rk.SetValue("InstallLocation", path);
            }
            return path;
        }

        private static List<string> RunUnInstall()
        {
            var messages = new List<string>();
            U.GlobalParam.UnInstall(new Func<U.CallBackData, string>(data =>
            {
                // Kept as "type:message" so one list check covers both.
                messages.Add(data.MsgType + ":" + data.Msg);
                return "1";
            }));
            return messages;
        }

        [Fact]
        public void Start_WithUninstallArgument_OpensOnTheInstalledProduct()
        {
            using (new RegistryBackup(TestUtil.UninstallPath + Dir))
            {
                string path = MakeInstall();
                U.Program.ReadArgs(new[] { "U|" + Dir + "|3|42" });

                Assert.Equal(U.RunType.UnInstall, U.GlobalParam.CurrRunType);
                Assert.Equal(U.ProductCode.XingRui, U.GlobalParam.CurrProInfo.Code);
                Assert.Equal(path, U.GlobalParam.CurrProInfo.InstallPath);
                using (var form = new U.FrmMain())
                {
                    form.Show();
                    Assert.Equal("版本：20240424", TestUtil.Field<U.Controls.P_PicButton>(form, "lblVer").BtnText);
                    Assert.Equal("星锐", TestUtil.Field<U.Controls.P_PicButton>(form, "lblProType").BtnText);
                    Assert.True(TestUtil.Field<U.Controls.P_PicButton>(form, "lblProType").Visible);
                }
                Directory.Delete(path, true);
            }
        }

        [Fact]
        public void Start_WithoutEntryOrKnownId_FallsBackToOwnFolderAndTianDian()
        {
            using (new RegistryBackup(TestUtil.UninstallPath + "NoSuchPOS"))
            {
                // The backup removed any NoSuchPOS entry, so the path falls back to the base
                // directory; id 2 gives TianDian.
                U.Program.ReadArgs(new[] { "U|NoSuchPOS|3|2" });

                Assert.Equal(U.ProductCode.TianDian, U.GlobalParam.CurrProInfo.Code);
                Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, U.GlobalParam.CurrProInfo.InstallPath);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UnInstall_RemovesFilesAndEntry_KeepingConfigOnlyWhenHeld(bool holdConfig)
        {
            using (new RegistryBackup(TestUtil.UninstallPath + Dir))
            {
                string path = MakeInstall();
                U.Program.ReadArgs(new[] { "U|" + Dir + "|3|42" });
                U.GlobalParam.HoldConfig = holdConfig;

                // A successful uninstall sends nothing through the callback.
                Assert.Empty(RunUnInstall());

                Assert.True(U.GlobalParam.ExecResult);
                Assert.Null(Registry.LocalMachine.OpenSubKey(TestUtil.UninstallPath + Dir));
                if (holdConfig)
                {
                    // With HoldConfig on, config.json is the only entry left.
                    Assert.Equal(new[] { Path.Combine(path, "config.json") }, Directory.GetFileSystemEntries(path));
                    Directory.Delete(path, true);
                }
                else
                {
                    Assert.False(Directory.Exists(path));
                }
            }
        }

        [Fact]
        public void UnInstall_WithoutArgument_ReportsErrorAndDeletesNothing()
        {
            using (new RegistryBackup(TestUtil.UninstallPath + Dir))
            {
                string path = MakeInstall();
                // Cleared first because ReadArgs without an argument leaves CurrProInfo as it was,
                // which may come from an earlier test.
                U.GlobalParam.CurrProInfo = null;
                U.Program.ReadArgs(new string[0]);
                U.GlobalParam.HoldConfig = false;

                var messages = RunUnInstall();

                Assert.Null(U.GlobalParam.CurrProInfo);
                Assert.Equal(new[] { "2:未找到产品安装信息！" }, messages);
                Assert.False(U.GlobalParam.ExecResult);
                // All four entries MakeInstall wrote are still there: Posdll, JalviNoPOS.exe,
                // uninst.exe and config.json.
                Assert.Equal(4, Directory.GetFileSystemEntries(path).Length);
                Assert.NotNull(Registry.LocalMachine.OpenSubKey(TestUtil.UninstallPath + Dir));
                Directory.Delete(path, true);
            }
        }

        [Fact]
        public void UnInstall_OnAnException_ReportsIt()
        {
            // A null InstallPath makes the run throw; the exception comes back as one type 2
            // message.
            U.GlobalParam.CurrProInfo = new U.ProductInfo() { InstallPath = null, DefaultDir = Dir };

            var messages = RunUnInstall();

            Assert.Single(messages);
            Assert.StartsWith("2:卸载出错：", messages[0]);
            Assert.False(U.GlobalParam.ExecResult);
        }

        [Fact]
        public void Enter_WhileTheRunHasTheButtonDisabled_StartsNoSecondRun()
        {
            using (new RegistryBackup(TestUtil.UninstallPath + Dir))
            {
                string path = MakeInstall();
                U.Program.ReadArgs(new[] { "U|" + Dir + "|3|42" });
                using (var form = new U.FrmMain())
                {
                    form.Show();
                    // A disabled button stands for a run already under way.
                    TestUtil.Field<U.Controls.P_PicButton>(form, "btnUnInstall").Enabled = false;

                    TestUtil.Call(form, "FrmMain_KeyDown", form, new KeyEventArgs(Keys.Enter));
                    // Leaves time for any run that Enter started to remove files before the
                    // checks.
                    Thread.Sleep(1000);
                }

                Assert.True(File.Exists(Path.Combine(path, "JalviNoPOS.exe")));
                Assert.NotNull(Registry.LocalMachine.OpenSubKey(TestUtil.UninstallPath + Dir));
                Directory.Delete(path, true);
            }
        }

        [Fact]
        public void UserDialog_KeysFollowTheShownButtons()
        {
            using (var host = new Form())
            {
                var dialog = new U.Controls.UserDialog();
                host.Controls.Add(dialog);
                host.Show();
                var confirm = TestUtil.Field<U.Controls.P_PicButton>(dialog, "btnConfirm");
                var cancel = TestUtil.Field<U.Controls.P_PicButton>(dialog, "btnCancel");

                // OK alone: every key answers OK and OK stays checked.
                dialog.IsOKCancel = false;
                dialog.LoadData();
                Assert.Equal(DialogResult.None, dialog.Result);
                dialog.ChangeButton();
                Assert.True(confirm.Checked);
                dialog.Cancel();
                Assert.Equal(DialogResult.OK, dialog.Result);

                // OK and Cancel: LoadData clears the answer, ChangeButton moves the check.
                dialog.IsOKCancel = true;
                dialog.LoadData();
                Assert.Equal(DialogResult.None, dialog.Result);
                dialog.Confirm();
                Assert.Equal(DialogResult.OK, dialog.Result);
                dialog.ChangeButton();
                Assert.True(cancel.Checked);
                Assert.False(confirm.Checked);
                // Confirm answers with the checked button, here Cancel.
                dialog.Confirm();
                Assert.Equal(DialogResult.Cancel, dialog.Result);
                dialog.ChangeButton();
                Assert.True(confirm.Checked);
                dialog.LoadData();
                // With both buttons shown, Cancel answers Cancel, whatever Confirm gave before.
                dialog.Cancel();
                Assert.Equal(DialogResult.Cancel, dialog.Result);
            }
        }

        [Fact]
        public void GetConfigValue_ReadsQuotedValuesWithoutWhitespace()
        {
            // Spaces around the colon are allowed; an empty, spaced or unquoted value, a missing
            // key or a key in another case gives "".
            Assert.Equal("10", U.GlobalParam.GetConfigValue("{\"productid\" : \"10\"}", "productid"));
            Assert.Equal("", U.GlobalParam.GetConfigValue("{\"productid\":\"10\"}", "productver"));
            Assert.Equal("", U.GlobalParam.GetConfigValue("{\"productid\":\"\"}", "productid"));
            Assert.Equal("", U.GlobalParam.GetConfigValue("{\"productid\":\"1 0\"}", "productid"));
            Assert.Equal("", U.GlobalParam.GetConfigValue("{\"productid\":10}", "productid"));
            Assert.Equal("", U.GlobalParam.GetConfigValue("{\"ProductId\":\"10\"}", "productid"));
            // Compact JSON ends the value at its closing quote; a value may hold colons.
            Assert.Equal("10", U.GlobalParam.GetConfigValue("{\"productid\":\"10\",\"productver\":\"20240424\"}", "productid"));
            Assert.Equal("12:30", U.GlobalParam.GetConfigValue("{\"time\":\"12:30\"}", "time"));
        }
    }
}
