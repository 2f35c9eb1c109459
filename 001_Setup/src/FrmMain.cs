/*
 * Runs an installer inside a borderless form. FrmMain_Load reads an embedded UTF-8 config
 * resource, builds a ProductInfo that picks branding and a default install folder, and looks in
 * the registry for an earlier install location. Any problem found there is left in errMsg, and
 * FrmMain_Shown either enables the install button or shows the error and ends the process.
 * Clicking install starts Check.Install on a worker task and passes it InstallCallBack, which
 * moves progress onto the UI thread and turns prompt messages into blocking in-form dialogs
 * through MsgBox, showMsgUI and hideMsgUI. When the task ends, a continuation switches the form to
 * a run-now state or brings the path button back.
 */
using Microsoft.Win32;
using Setup.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Setup
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Non-null while a confirmation or error dialog task is running. FrmClose and
        /// FrmMain_Shown check it so they don't start a second one, and each task's continuation
        /// sets it back to null.
        /// </summary>
        private Task msgBoxTask;
        /// <summary>
        /// Load sets this to a config error first and clears it only when the product-type "3"
        /// branch finishes. For an empty config, another product type or a rejected version it
        /// stays non-empty, so Shown reports an error.
        /// </summary>
        private string errMsg = string.Empty;
        /// <summary>
        /// Makes MsgBox calls run one at a time, so only one dialog shows at once; a second caller
        /// blocks until the first has an answer.
        /// </summary>
        private object msgBoxLock = new object();

        /// <summary>
        /// True only between a left press on plTop and the release or leave, while plTop_MouseMove
        /// is dragging the window.
        /// </summary>
        private bool isMouseDown;
        /// <summary>
        /// Screen distance from the form's top-left corner to the cursor, taken at the press, so
        /// the window keeps the same grip point while dragged.
        /// </summary>
        private Point mouseOffset;
        /// <summary>
        /// Light grey used by FrmMain_Paint for the one-pixel frame around the lower part of the
        /// form.
        /// </summary>
        private Color borderColor = Color.FromArgb(211, 211, 211);

        public FrmMain()
        {
            InitializeComponent();
            // User-painted and double-buffered, so FrmMain_Paint's fill of the top band and its
            // border lines are drawn off-screen and shown in one step.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        #region 安装

        /// <summary>
        /// Check.Install calls this from the worker thread. It returns "1" or "0" when answering a
        /// prompt and an empty string otherwise. It also returns empty, doing nothing, when the
        /// form has no handle yet or is disposed.
        /// </summary>
        private string InstallCallBack(CallBackData data)
        {
            string result = string.Empty;
            if (this.Created || this.IsHandleCreated)
            {
                if (!this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        // Types "1" and "2" are prompts. They are answered on the calling worker
                        // thread, where MsgBox blocks until the user chooses; OK gives "1", and
                        // any other result, including the Cancel that MsgBox returns on failure,
                        // gives "0".
                        if (data.MsgType == "1" || data.MsgType == "2")
                        {
                            if (MsgBox("提示", data.Msg, false) == DialogResult.OK)
                            {
                                result = "1";
                            }
                            else
                            {
                                result = "0";
                            }
                        }
                        else
                        {
                            // Other types are re-run on the UI thread by a recursive call that
                            // takes the else branch below. Invoke waits, so result is set before
                            // it is returned.
                            this.Invoke(new Action(() =>
                            {
                                result = this.InstallCallBack(data);
                            }));
                        }
                    }
                    else
                    {
                        // Clamps progress to the bar's range. With the default 0..100, 120 becomes
                        // 100 and -5 becomes 0; a value equal to Minimum is just set back to
                        // Minimum.
                        int value = data.CurrProgress;
                        if (value <= this.proBar.Minimum)
                        {
                            value = this.proBar.Minimum;
                        }
                        else if (value > this.proBar.Maximum)
                        {
                            value = this.proBar.Maximum;
                        }
                        this.proBar.Value = value;
                        // The label shows the clamped value, so 120 reported still reads "100%".
                        // Refresh repaints at once because the UI thread may not idle between
                        // callbacks.
                        this.lblProgress.BtnText = value + "%";
                        this.lblProgress.Refresh();

                        // Only untyped messages change the status text; a typed non-prompt message
                        // updates only the progress.
                        if (string.IsNullOrWhiteSpace(data.MsgType))
                        {
                            this.lblMsg.BtnText = data.Msg;
                            this.lblMsg.Refresh();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Shows userDialog as a modal box inside the form and returns its Result. If the form has
        /// no handle, is disposed, or anything throws, it returns Cancel. Waiting works by polling
        /// userDialog.Result every 50 ms until it is no longer None.
        /// </summary>
        private DialogResult MsgBox(string title, string msg, bool isOKCancel)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                lock (msgBoxLock)
                {
                    if (this.Created || this.IsHandleCreated)
                    {
                        if (!this.IsDisposed)
                        {
                            Dictionary<string, bool> dic = null;
                            try
                            {
                                // Worker thread: showMsgUI runs on the UI thread through Invoke,
                                // then this thread sleeps in the loop while the UI thread stays
                                // free to take clicks and keys on the dialog.
                                if (this.InvokeRequired)
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        dic = this.showMsgUI(title, msg, isOKCancel);
                                    }));

                                    while ((result = this.userDialog.Result) == DialogResult.None)
                                    {
                                        Thread.Sleep(50);
                                    }
                                }
                                else
                                {
                                    // UI thread: the loop would freeze the message pump, so it
                                    // calls DoEvents every fourth pass. index goes 1, 2, 3, then 4
                                    // is > 3, so it resets and events are pumped, about every 200
                                    // ms.
                                    dic = this.showMsgUI(title, msg, isOKCancel);

                                    int index = 0;
                                    while ((result = this.userDialog.Result) == DialogResult.None)
                                    {
                                        index++;
                                        Thread.Sleep(50);
                                        if (index > 3)
                                        {
                                            index = 0;
                                            Application.DoEvents();
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // Runs even if the wait throws. dic being non-null shows that
                                // showMsgUI actually disabled controls, so only then are they
                                // restored, on the UI thread. Errors here are swallowed so the
                                // result still returns.
                                try
                                {
                                    if (dic != null)
                                    {
                                        if (this.Created || this.IsHandleCreated)
                                        {
                                            if (!this.IsDisposed)
                                            {
                                                if (this.InvokeRequired)
                                                {
                                                    this.Invoke(new Action<Dictionary<string, bool>>(this.hideMsgUI), dic);
                                                }
                                                else
                                                {
                                                    this.hideMsgUI(dic);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Disables every direct child of the form except the first UserDialog, recording each
        /// one's previous Enabled state by Name so hideMsgUI can restore it. Names must be unique
        /// among direct children, because Dictionary.Add throws on a duplicate.
        /// </summary>
        private Dictionary<string, bool> showMsgUI(string title, string msg, bool isOKCancel)
        {
            // Maps control Name to its Enabled value before this call. hideMsgUI uses it to undo
            // the disabling.
            var dic = new Dictionary<string, bool>();
            Controls.UserDialog dialog = null;
            Control ctrl = null;

            // Only the first UserDialog met in Controls order is kept as the dialog; any later one
            // is disabled like every other child.
            foreach (var obj in this.Controls)
            {
                if (dialog == null)
                {
                    dialog = obj as Controls.UserDialog;
                    if (dialog != null) continue;
                }

                ctrl = obj as Control;
                if (ctrl != null)
                {
                    dic.Add(ctrl.Name, ctrl.Enabled);
                    ctrl.Enabled = false;
                }
            }

            if (dialog != null)
            {
                dialog.Title = title;
                dialog.Msg = msg;
                dialog.IsOKCancel = isOKCancel;
                // Fixed 376 by 256 at (52, 77). In the 480-wide client this leaves 52 pixels on
                // each side (52 + 376 + 52 = 480), and the box ends at y = 333.
                dialog.Width = 376;
                dialog.Height = 256;
                dialog.Location = new Point(52, 77);

                // Loads the new title, message and button mode before the box is made visible.
                dialog.LoadData();
                dialog.Visible = true;
                // Moves the dialog to the top of the z-order so it paints over the controls it
                // overlaps.
                dialog.BringToFront();
            }
            // Paints at once because the caller may next block the UI thread in MsgBox's polling
            // loop.
            this.Refresh();

            return dic;
        }

        /// <summary>
        /// Reverses showMsgUI. It hides and sends back the first UserDialog, and sets each other
        /// child's Enabled to the value stored under its Name; children missing from dic are left
        /// as they are.
        /// </summary>
        private void hideMsgUI(Dictionary<string, bool> dic)
        {
            Controls.UserDialog dialog = null;
            Control ctrl;
            bool enabled;

            foreach (var obj in this.Controls)
            {
                if (dialog == null)
                {
                    dialog = obj as Controls.UserDialog;
                    if (dialog != null)
                    {
                        dialog.Visible = false;
                        continue;
                    }
                }

                ctrl = obj as Control;
                if (ctrl != null && dic.TryGetValue(ctrl.Name, out enabled))
                {
                    ctrl.Enabled = enabled;
                }
            }
            if (dialog != null)
            {
                dialog.SendToBack();
            }

            // Gives focus back to the form after the dialog's buttons had it.
            this.Focus();
            this.Refresh();
        }

        #endregion

        /// <summary>
        /// Asks for confirmation on a background task. On OK the process is killed outright, so
        /// FormClosing, and its temp folder cleanup, does not run. If a dialog task is already
        /// running, it closes the form instead.
        /// </summary>
        private void FrmClose()
        {
            if (this.msgBoxTask == null)
            {
                // Runs on a task so MsgBox takes its cross-thread path and the UI thread keeps
                // handling the dialog.
                this.msgBoxTask = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (this.MsgBox("提示", "中止安装并退出?", true) == DialogResult.OK)
                        {
                            Process.GetCurrentProcess().Kill();
                        }
                    }
                    catch { }
                }).ContinueWith((obj) =>
                {
                    try
                    {
                        // Clears the marker once the dialog task ends, whether it finished or
                        // threw, so a later close request can ask again.
                        this.msgBoxTask = null;
                    }
                    catch { }
                });
            }
            else
            {
                this.Close();
            }
        }

        #region Event

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Moves the status text, percent label and progress bar from their designer spots
                // to their place under the top band. They stay hidden until an install starts.
                this.lblMsg.BtnText = string.Empty;
                this.lblMsg.Location = new Point(30, 310);
                this.lblMsg.Width = 383;

                this.lblProgress.BtnText = string.Empty;
                this.lblProgress.Location = new Point(418, 310);

                this.proBar.Value = 0;
                this.proBar.Location = new Point(30, 335);
                this.proBar.Width = 420;

                this.Height = GlobalParam.FrmMainHeight;

                // Runs before the config is read. An exception from it falls to the outer catch,
                // which sets the open-error message.
                Check.CheckWMIService(true);

                // Set first so that any early exit from the parsing below leaves an error for
                // Shown to report; it is cleared only at the end of the product-type "3" branch.
                this.errMsg = "配置文件错误！";
                string configStr = Encoding.UTF8.GetString(Resources.config);
                if (!string.IsNullOrWhiteSpace(configStr))
                {
                    // Lowercasing the whole config makes key lookups case-insensitive and leaves
                    // every value read from it in lowercase.
                    configStr = configStr.ToLower();
                    var productInfo = new ProductInfo();
                    productInfo.ProductType = GlobalParam.GetConfigValue(configStr, "producttype");
                    productInfo.ProductId = GlobalParam.GetConfigValue(configStr, "productid");
                    productInfo.Version = GlobalParam.GetConfigValue(configStr, "productver");

                    DateTime d = DateTime.Now;
                    // Accepts an empty version, or exactly 8 characters that parse as a date.
                    // "20240424" becomes "2024-04-24" and passes. A 10-character value fails, the
                    // block is skipped, and errMsg stays set.
                    if (string.IsNullOrWhiteSpace(productInfo.Version)
                        || (productInfo.Version.Length == 8 && DateTime.TryParse(productInfo.Version.Substring(0, 4) + "-" + productInfo.Version.Substring(4, 2) + "-" + productInfo.Version.Substring(6, 2), out d)))
                    {
                        if (!string.IsNullOrWhiteSpace(productInfo.Version))
                        {
                            this.lblVer.BtnText = "版本：" + productInfo.Version;
                            this.lblVer.Visible = true;
                        }

                        // Resets the logo to its default size and spot before the per-product
                        // cases below adjust it.
                        this.picLogo.Width = 137;
                        this.picLogo.Location = new Point(172, 109);

                        // Only product type "3" publishes CurrProInfo, fills the path box and
                        // clears errMsg. The else branch fills product fields but leaves the error
                        // in place.
                        if (productInfo.ProductType == "3")
                        {
                            productInfo.CompanyName = "思迅网络";
                            // ProductId picks the product code, default folder and app name. Any
                            // unlisted id falls to the default case. Some ids also move or widen
                            // the logo and show the type label beside it.
                            switch (productInfo.ProductId)
                            {
                                case "10":
                                    productInfo.Code = ProductCode.XingYao;
                                    productInfo.DefaultDir = "XingYaoPOS";
                                    productInfo.APPName = "天店星耀POS";
                                    break;
                                case "14":
                                    productInfo.Code = ProductCode.XingYun;
                                    productInfo.DefaultDir = "XingYunPOS";
                                    productInfo.APPName = "天店星云POS";
                                    break;
                                case "40":
                                    productInfo.Code = ProductCode.HuiKe;
                                    productInfo.DefaultDir = "HuiKePOS";
                                    productInfo.APPName = "汇客零售POS";
                                    this.picLogo.Width = 207;
                                    this.picLogo.Location = new Point(137, 109);
                                    this.picLogo.Image = Resources.hklogo;
                                    break;
                                case "42":
                                    productInfo.Code = ProductCode.XingRui;
                                    productInfo.DefaultDir = "XingRuiPOS";
                                    productInfo.APPName = "天店星锐POS";
                                    this.picLogo.Location = new Point(152, 109);
                                    this.lblProType.BtnText = "星锐";
                                    this.lblProType.Visible = true;
                                    break;
                                case "48":
                                    productInfo.Code = ProductCode.ZhiHui13;
                                    productInfo.DefaultDir = "ZhiHui13POS";
                                    productInfo.APPName = "商云智慧13POS";
                                    this.picLogo.Location = new Point(152, 109);
                                    this.lblProType.BtnText = "智慧13";
                                    this.lblProType.Visible = true;
                                    break;
                                case "49":
                                    productInfo.Code = ProductCode.ZhiSheng;
                                    productInfo.DefaultDir = "ZhiSheng12POS";
                                    productInfo.APPName = "商云智胜12POS";
                                    this.picLogo.Location = new Point(152, 109);
                                    this.lblProType.BtnText = "智胜12";
                                    this.lblProType.Visible = true;
                                    break;
                                default:
                                    productInfo.Code = ProductCode.TianDian;
                                    productInfo.DefaultDir = "ShangYunPOS";
                                    productInfo.APPName = "商云POS";
                                    break;
                            }

                            // 读取注册表，查找是否已经安装
                            try
                            {
                                // The Uninstall entry is keyed by DefaultDir. If it has an
                                // InstallLocation, that path replaces the computed default. Any
                                // registry failure is ignored and the default is used.
                                RegistryKey registry = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + productInfo.DefaultDir, false, true, true);
                                if (registry != null)
                                {
                                    // configStr is reused to hold the registry value; the config
                                    // text is no longer needed.
                                    configStr = registry.GetValue("InstallLocation", "") as string;
                                    if (!string.IsNullOrWhiteSpace(configStr))
                                    {
                                        productInfo.InstallPath = configStr;
                                    }
                                    registry.Close();
                                }
                            }
                            catch { }

                            #region 文本框内容

                            // Published before the path is chosen, because btnDir and btnInstall
                            // read DefaultDir, InstallPath and EXEName from it.
                            GlobalParam.CurrProInfo = productInfo;
                            if (string.IsNullOrWhiteSpace(productInfo.InstallPath))
                            {
                                // For a value "D" from GetInstallDrive on a 64-bit system this
                                // gives "D:\Program Files (x86)\XingYaoPOS".
                                this.txtInstallPath.Text = GlobalParam.GetInstallDrive() + ":\\" + (Environment.Is64BitOperatingSystem ? @"Program Files (x86)" : @"Program Files") + @"\" + productInfo.DefaultDir;
                            }
                            else
                            {
                                this.txtInstallPath.Text = productInfo.InstallPath;
                            }
                            #endregion

                            this.errMsg = string.Empty;
                        }
                        else
                        {
                            // Other product types get product details here, but errMsg is not
                            // cleared, so Shown still reports the config error.
                            productInfo.CompanyName = "深圳市思迅软件股份有限公司";
                            productInfo.Code = ProductCode.SiXun;
                            productInfo.DefaultDir = "ShangYunPOS";
                            productInfo.APPName = "商云POS";
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Replaces whatever error was set with a general open-failure message for Shown to
                // display.
                this.errMsg = "安装程序打开出错！";
            }
        }

        /// <summary>
        /// Runs after Load has set errMsg. With no error the install button is enabled; otherwise
        /// the error is shown on a background task, and the process is killed whatever the user
        /// answers.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.errMsg))
                {
                    this.btnInstall.Enabled = true;
                }
                else
                {
                    if (this.msgBoxTask == null)
                    {
                        this.msgBoxTask = Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                this.MsgBox("出错", this.errMsg, false);
                                Process.GetCurrentProcess().Kill();
                            }
                            catch { }
                        }).ContinueWith((obj) =>
                        {
                            try
                            {
                                this.msgBoxTask = null;
                            }
                            catch { }
                        });
                    }
                    else
                    {
                        this.Close();
                    }
                }
            }
            catch
            {
                this.Close();
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys first. There are three modes: while the dialog shows,
        /// keys drive it; while idle with install enabled, Enter installs and Escape closes; during
        /// an install only Escape works, and it asks first through FrmClose.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (this.userDialog.Visible)
                {
                    if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                    {
                        this.userDialog.ChangeButton();
                    }
                    else if (e.KeyCode == Keys.Enter)
                    {
                        this.userDialog.Confirm();
                    }
                    else if (e.KeyCode == Keys.Escape)
                    {
                        this.userDialog.Cancel();
                    }
                }
                else if (this.btnInstall.Enabled)
                {
                    if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
                    {
                        if (e.KeyCode == Keys.Enter)
                        {
                            // Null arguments are fine because btnInstall_MouseDown reads neither
                            // sender nor e.
                            this.btnInstall_MouseDown(null, null);
                        }
                        else if (e.KeyCode == Keys.Escape)
                        {
                            this.Close();
                        }
                    }
                }
                else
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        this.FrmClose();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Deletes the installer's temp folder and everything in it; any failure is ignored so
        /// closing goes on.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(GlobalParam.TempDir) && Directory.Exists(GlobalParam.TempDir))
                {
                    Directory.Delete(GlobalParam.TempDir, true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills plTop's rectangle on the form surface in its own color and draws the grey frame.
        /// The frame starts at half the band height (y = 125 for the 250-high panel), so its upper
        /// part is hidden behind the panel. On a 480-wide form the right edge is at x = 479.
        /// </summary>
        private void FrmMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                using (SolidBrush sb = new SolidBrush(this.plTop.BackColor))
                {
                    e.Graphics.FillRectangle(sb, this.plTop.ClientRectangle);
                }

                using (Pen pen = new Pen(borderColor))
                {
                    int x1 = 0, y1 = this.plTop.Height / 2, x2 = this.Width - 1, y2 = this.Height - 1;
                    e.Graphics.DrawLine(pen, x1, y1, x2, y1);
                    e.Graphics.DrawLine(pen, x1, y1, x1, y2);
                    e.Graphics.DrawLine(pen, x1, y2, x2, y2);
                    e.Graphics.DrawLine(pen, x2, y1, x2, y2);
                }
            }
            catch { }
        }

        #endregion

        #region 标题栏

        private void plMin_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
            }
            catch { }
        }

        /// <summary>
        /// While idle the form just closes; while an install runs, install is disabled and the user
        /// is asked first.
        /// </summary>
        private void plClose_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.btnInstall.Enabled)
                {
                    this.Close();
                }
                else
                {
                    this.FrmClose();
                }
            }
            catch { }
        }

        #endregion

        #region 常规

        /// <summary>
        /// Toggles the path row. The form grows to FrmMainHeightSD to show plText and shrinks back
        /// to FrmMainHeight to hide it.
        /// </summary>
        private void btnPath_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.btnPath.Checked = !this.btnPath.Checked;
                if (this.btnPath.Checked)
                {
                    this.plText.Visible = true;
                    this.Height = GlobalParam.FrmMainHeightSD;
                }
                else
                {
                    this.Height = GlobalParam.FrmMainHeight;
                    this.plText.Visible = false;
                }
                this.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// DefaultDir is added to the chosen folder unless the folder already ends with it once
        /// trailing backslashes are trimmed. "D:\Apps" becomes "D:\Apps" plus "\" and DefaultDir; a
        /// folder already ending in DefaultDir is kept. The EndsWith check is case-sensitive.
        /// </summary>
        private void btnDir_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    dialog.Description = "请选择一个目录";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        var folder = dialog.SelectedPath;
                        if (GlobalParam.CurrProInfo != null && !string.IsNullOrWhiteSpace(GlobalParam.CurrProInfo.DefaultDir) && !folder.TrimEnd('\\').EndsWith(GlobalParam.CurrProInfo.DefaultDir))
                        {
                            this.txtInstallPath.Text = Path.Combine(folder, GlobalParam.CurrProInfo.DefaultDir);
                        }
                        else
                        {
                            this.txtInstallPath.Text = folder;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The button has two roles, chosen by its caption: before install it starts the install,
        /// and after a successful install it launches the installed program.
        /// </summary>
        private void btnInstall_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Enter in KeyDown calls this directly, so the Enabled check stops a second run
                // while one is going or a dialog is up.
                if (!this.btnInstall.Enabled)
                {
                    return;
                }

                this.btnInstall.Enabled = false;
                if (this.btnInstall.BtnText == "立即运行")
                {
                    // InstallPath is the trimmed text box value stored before install. If the
                    // executable is missing, nothing starts but the form still closes.
                    var filePath = Path.Combine(GlobalParam.CurrProInfo.InstallPath, GlobalParam.CurrProInfo.EXEName);
                    if (File.Exists(filePath))
                    {
                        Process.Start(new ProcessStartInfo(filePath)
                        {
                            WorkingDirectory = GlobalParam.CurrProInfo.InstallPath
                        });
                    }
                    this.Close();
                }
                else
                {
                    // Switches to the progress view: clears the old status, hides the path
                    // controls, collapses the path row and restores the normal height.
                    this.lblMsg.BtnText = string.Empty;
                    this.lblProgress.BtnText = string.Empty;
                    this.proBar.Value = 0;

                    this.btnInstall.Visible = false;
                    this.plText.Visible = false;
                    this.btnPath.Visible = false;
                    this.btnPath.Checked = false;

                    this.lblMsg.Visible = true;
                    this.lblProgress.Visible = true;
                    this.proBar.Visible = true;
                    this.Height = GlobalParam.FrmMainHeight;
                    this.Refresh();

                    var token = new CancellationToken();
                    GlobalParam.CancelToken = token;
                    // Reset before each run; the continuation reads it to choose the success or
                    // retry layout.
                    GlobalParam.ExecResult = false;
                    GlobalParam.CurrProInfo.IsAutoStart = false;
                    GlobalParam.CurrProInfo.InstallPath = this.txtInstallPath.Text.Trim();
                    // The callback delegate goes in as the task's state object, so Check.Install
                    // receives InstallCallBack as obj and reports through it.
                    Task.Factory.StartNew((obj) =>
                    {
                        Check.Install(obj);
                    }, new Func<CallBackData, string>(this.InstallCallBack), token).ContinueWith((obj) =>
                    {
                        try
                        {
                            // The continuation runs whether Install finished or threw, then uses
                            // Invoke to restore the UI on the UI thread if the form still exists.
                            if (this.Created || this.IsHandleCreated)
                            {
                                if (!this.IsDisposed)
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        this.lblMsg.Visible = false;
                                        this.lblProgress.Visible = false;
                                        this.proBar.Visible = false;
                                        this.proBar.Value = 0;

                                        this.btnInstall.Visible = true;
                                        this.btnInstall.Enabled = true;
                                        // On success the caption changes to the run text so the
                                        // next press launches the program, and the finish button
                                        // and label appear. Otherwise the path button comes back
                                        // so the user can change the folder and retry.
                                        if (GlobalParam.ExecResult)
                                        {
                                            this.btnInstall.BtnText = "立即运行";
                                            this.btnFinish.Visible = true;
                                            this.lblFinish.Visible = true;
                                        }
                                        else
                                        {
                                            this.btnPath.Visible = true;
                                        }
                                        this.Refresh();
                                    }));
                                }
                            }
                        }
                        catch { }
                    });
                }
            }
            catch (Exception)
            {
                // Brings the button back if setup failed before the task started, so the user is
                // not left without it.
                this.btnInstall.Enabled = true;
                this.btnInstall.Visible = true;
            }
        }

        private void btnFinish_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch { }
        }

        #endregion

        #region 拖动窗体

        /// <summary>
        /// Records the cursor's offset from the window corner. Window at (100, 100) and a press at
        /// (150, 110) give (50, 10); moving the cursor to (300, 200) then puts the window at (250,
        /// 190).
        /// </summary>
        private void plTop_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.isMouseDown = true;

                    Point windowLocation = this.Location;
                    Point mousePosition = Control.MousePosition;
                    this.mouseOffset = new Point(mousePosition.X - windowLocation.X, mousePosition.Y - windowLocation.Y);
                }
            }
            catch { }
        }

        private void plTop_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.isMouseDown = false;
            }
            catch { }
        }

        /// <summary>
        /// Leaving the panel also ends the drag, so a release outside it cannot leave isMouseDown
        /// stuck.
        /// </summary>
        private void plTop_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.isMouseDown = false;
            }
            catch { }
        }

        private void plTop_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.isMouseDown)
                {
                    var p = Control.MousePosition;
                    this.Location = new Point(p.X - this.mouseOffset.X, p.Y - this.mouseOffset.Y);
                }
            }
            catch { }
        }

        #endregion
    }
}
