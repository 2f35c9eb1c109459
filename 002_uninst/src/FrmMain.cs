/*
 * Hosts the borderless uninstaller window. It brands the header from GlobalParam.CurrProInfo, lets
 * the user drag the window by the header, and runs GlobalParam.UnInstall on a thread-pool task
 * when the uninstall button is pressed. That task gets UnInstallCallBack as its state object, and
 * the callback can ask the user a question through MsgBox. MsgBox shows the embedded userDialog
 * with the other top-level controls disabled, waits for an answer, then restores them through
 * hideMsgUI. When the task ends, a continuation goes back to the UI thread to relabel the button
 * on success and re-enable it. Every event handler catches its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Setup.Controls;
using Setup.Properties;

namespace Setup
{
    /// <summary>
    /// Argument that the uninstall routine passes to UnInstallCallBack; only Msg and MsgType are
    /// read in this class.
    /// </summary>
    internal class CallBackData
    {
        public string Msg { get; set; }
        /// <summary>
        /// Compared as a string: "1" and "2" make the callback show a dialog; any other value shows
        /// nothing.
        /// </summary>
        public string MsgType { get; set; }
        public int CurrProgress { get; set; }
    }
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 拖动窗体
        /// </summary>
        private bool isMouseDown;
        /// <summary>
        /// Cursor position minus window position, both in screen coordinates, captured when a
        /// header drag starts so the window keeps the same grip point while it moves.
        /// </summary>
        private Point mouseOffset;
        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color borderColor = Color.FromArgb(211, 211, 211);
        /// <summary>
        /// 弹窗锁
        /// </summary>
        private object msgBoxLock = new object();
        public FrmMain()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 卸载回调
        /// </summary>
        private string UnInstallCallBack(CallBackData data)
        {
            string rst = string.Empty;
            // Without a live handle or on a disposed form, nothing can be shown or invoked, so the
            // empty string is returned.
            if (this.Created || this.IsHandleCreated)
            {
                if (!this.IsDisposed)
                {
                    // Only a call from a worker thread does anything; a call made on the UI thread
                    // falls through and returns the empty string.
                    if (this.InvokeRequired)
                    {
                        // MsgBox is called straight from the worker thread here, since it marshals
                        // to the UI thread itself, and the worker blocks until the user answers.
                        if (data.MsgType == "1" || data.MsgType == "2")
                        {
                            // The answer is turned into "1" for OK and "0" for any other result,
                            // including the Cancel that MsgBox returns when it fails.
                            if (this.MsgBox("提示", data.Msg, false) == DialogResult.OK)
                            {
                                rst = "1";
                            }
                            else
                            {
                                rst = "0";
                            }
                        }
                        else
                        {
                            // Any other type is re-run on the UI thread, where InvokeRequired is
                            // false, so the value assigned to rst there is the empty string.
                            this.Invoke(new Action(() =>
                            {
                                rst = this.UnInstallCallBack(data);
                            }));
                        }
                    }
                }
            }

            return rst;
        }
        /// <summary>
        /// 消息弹窗
        /// </summary>
        private DialogResult MsgBox(string title, string msg, bool isOKCancel)
        {
            // Stays Cancel if the form is gone or anything throws, so callers treat a failure as a
            // refusal.
            DialogResult rst = DialogResult.Cancel;
            try
            {
                // Serializes dialogs: a second caller waits here until the first dialog has been
                // answered and hidden, because both share the single userDialog.
                lock (this.msgBoxLock)
                {
                    if (this.Created || this.IsHandleCreated)
                    {
                        if (!this.IsDisposed)
                        {
                            Dictionary<string, bool> dic = null;
                            try
                            {
                                if (this.InvokeRequired)
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        // Only building the dialog runs on the UI thread; the wait
                                        // happens below, on the calling worker thread, so the UI
                                        // stays responsive.
                                        dic = this.showMsgUI(title, msg, isOKCancel);
                                    }));

                                    // Polls every 50 ms and ends as soon as Result is anything
                                    // other than None; there is no timeout.
                                    while (this.userDialog.Result == DialogResult.None)
                                    {
                                        Thread.Sleep(50);
                                    }

                                    rst = this.userDialog.Result;
                                }
                                else
                                {
                                    dic = this.showMsgUI(title, msg, isOKCancel);

                                    int n = 0;
                                    // On the UI thread the loop blocks the message pump, so after
                                    // every fourth 50 ms sleep (about 200 ms) DoEvents lets clicks
                                    // and the key handling in FrmMain_KeyDown reach the dialog and
                                    // set Result.
                                    while (this.userDialog.Result == DialogResult.None)
                                    {
                                        n++;
                                        Thread.Sleep(50);

                                        if (n > 3)
                                        {
                                            n = 0;
                                            Application.DoEvents();
                                        }
                                    }
                                    rst = this.userDialog.Result;
                                }
                            }
                            finally
                            {
                                try
                                {
                                    // dic is null when showMsgUI threw, for example on a duplicate
                                    // control name, so nothing was disabled and nothing needs
                                    // restoring.
                                    if (dic != null)
                                    {
                                        if (this.Created || this.IsHandleCreated)
                                        {
                                            if (!this.IsDisposed)
                                            {
                                                if (this.InvokeRequired)
                                                {
                                                    // hideMsgUI changes controls, so from a worker
                                                    // thread it has to run through Invoke.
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
            return rst;
        }
        /// <summary>
        /// 开始显示消息框
        /// </summary>
        private Dictionary<string, bool> showMsgUI(string title, string msg, bool isOKCancel)
        {
            Dictionary<string, bool> dic = new Dictionary<string, bool>();
            UserDialog uDialog = null;
            // Walks only the form's direct children. The first UserDialog found is left enabled;
            // each other control's Enabled state is saved under its Name before being disabled.
            // Names must be unique, because Add throws on a duplicate key.
            foreach (Control item in this.Controls)
            {
                if (uDialog == null)
                {
                    uDialog = item as UserDialog;
                    if (uDialog != null)
                    {
                        continue;
                    }
                }

                dic.Add(item.Name, item.Enabled);
                item.Enabled = false;
            }

            if (uDialog != null)
            {
                uDialog.Title = title;
                uDialog.Msg = msg;
                uDialog.IsOKCancel = isOKCancel;
                // 376 wide at x 52 leaves 52 pixels on each side of the 480-pixel-wide form.
                uDialog.Width = 376;
                uDialog.Height = 256;
                uDialog.Location = new Point(52, 77);
                uDialog.LoadData();
                uDialog.Visible = true;
                uDialog.BringToFront();
            }
            // Repaints at once so the dialog is visible even while the calling thread then sits in
            // a polling loop.
            this.Refresh();
            return dic;
        }
        /// <summary>
        /// 隐藏消息框
        /// </summary>
        private void hideMsgUI(Dictionary<string, bool> dic)
        {
            UserDialog uDialog = null;
            // Mirrors showMsgUI: hides the first UserDialog and restores each other control's
            // saved Enabled value; controls missing from dic are left as they are.
            foreach (Control item in this.Controls)
            {
                if (uDialog == null)
                {
                    uDialog = item as UserDialog;
                    if (uDialog != null)
                    {
                        uDialog.Visible = false;
                        continue;
                    }
                }
                bool enabled;
                if (dic.TryGetValue(item.Name, out enabled))
                {
                    item.Enabled = enabled;
                }
            }
            if (uDialog != null)
            {
                uDialog.SendToBack();
            }
            // Gives the form focus back so Enter and Escape reach FrmMain_KeyDown again.
            this.Focus();
            this.Refresh();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Resets the logo to the default width and position: (480 - 137) / 2 rounds up to
                // 172, so it sits centered.
                picLogo.Width = 137;
                picLogo.Location = new Point(172, 109);
                if (GlobalParam.CurrProInfo != null)
                {
                    // The version label stays hidden when the version is blank.
                    if (!string.IsNullOrWhiteSpace(GlobalParam.CurrProInfo.Version))
                    {
                        lblVer.BtnText = "版本：" + GlobalParam.CurrProInfo.Version;
                        lblVer.Visible = true;
                    }
                    switch (GlobalParam.CurrProInfo.Code)
                    {
                        case ProductCode.HuiKe:
                            // The wider logo is re-centered: (480 - 207) / 2 rounds up to 137.
                            this.picLogo.Width = 207;
                            this.picLogo.Location = new Point(137, 109);
                            this.picLogo.Image = Resources.hklogo;
                            break;
                        case ProductCode.ZhiSheng:
                            // Moving the logo left to 152 makes it end at 289, clear of lblProType
                            // at x 296, which now shows the edition name.
                            this.picLogo.Location = new Point(152, 109);
                            this.lblProType.BtnText = "智胜12";
                            this.lblProType.Visible = true;
                            break;
                        case ProductCode.ZhiHui13:
                            this.picLogo.Location = new Point(152, 109);
                            this.lblProType.BtnText = "智慧13";
                            this.lblProType.Visible = true;
                            break;
                        case ProductCode.XingRui:
                            this.picLogo.Location = new Point(152, 109);
                            this.lblProType.BtnText = "星锐";
                            this.lblProType.Visible = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        private void FrmMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                using (SolidBrush brush = new SolidBrush(this.plTop.BackColor))
                {
                    // plTop is docked at the form's origin, so its client rectangle is also the
                    // matching area of the form's surface.
                    e.Graphics.FillRectangle(brush, this.plTop.ClientRectangle);
                }

                using (Pen pen = new Pen(this.borderColor))
                {
                    var x = 0;
                    // The outline starts halfway down the 250-pixel header (y 125), so its top and
                    // the upper part of its sides sit behind plTop; what shows is a gray frame
                    // around the white lower area of the borderless window.
                    var y = this.plTop.Height / 2;
                    // Minus one keeps the right and bottom lines inside the surface: for 480 by
                    // 430 they fall at x 479 and y 429.
                    var width = this.Width - 1;
                    var height = this.Height - 1;
                    e.Graphics.DrawLine(pen, x, y, width, y);
                    e.Graphics.DrawLine(pen, x, y, x, height);
                    e.Graphics.DrawLine(pen, x, height, width, height);
                    e.Graphics.DrawLine(pen, width, y, width, height);
                }
            }
            catch
            {
            }
        }

        private void plMin_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
            }
            catch { }
        }

        private void plClose_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch { }
        }

        private void btnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            { }
        }


        private void plTop_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.isMouseDown = true;
                    var windowLocation = Location;
                    var mousePosition = Control.MousePosition;
                    // Example: window at (100, 100) and press at (150, 120) give an offset of (50,
                    // 20).
                    this.mouseOffset = new Point(mousePosition.X - windowLocation.X, mousePosition.Y - windowLocation.Y);
                }
            }
            catch { }
        }

        private void plTop_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The drag ends on button release.
                this.isMouseDown = false;
            }
            catch { }
        }

        private void plTop_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Also ends the drag when the cursor leaves the header, so a fast move that
                // escapes the panel does not leave dragging switched on.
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
                    var mousePos = Control.MousePosition;
                    // Continuing the example, the cursor at (200, 180) puts the window at (150,
                    // 160).
                    this.Location = new Point(mousePos.X - this.mouseOffset.X, mousePos.Y - this.mouseOffset.Y);
                }
            }
            catch { }
        }

        private void btnUnInstall_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // After a successful run the button's text is changed to this completion label,
                // and a press then only closes the window.
                if (btnUnInstall.BtnText == "卸载完成")
                {
                    this.Close();
                }
                else
                {
                    // Disabled so the uninstall cannot be started twice while one is running.
                    this.btnUnInstall.Enabled = false;
                    // Copied before the task starts, so toggling the checkbox during a run has no
                    // effect on it.
                    GlobalParam.HoldConfig = btnHoldConfig.Checked;
                    Task.Factory.StartNew((obj) =>
                    {
                        // Runs on a pool thread with the callback delegate as its state, so every
                        // call back into UnInstallCallBack comes in off the UI thread.
                        GlobalParam.UnInstall(obj);
                    }, new Func<CallBackData, string>(this.UnInstallCallBack))
 .ContinueWith((obj) =>
               {
                   // The continuation has no options, so it also runs when UnInstall throws.
                   try
                   {
                       if (this.Created || this.IsHandleCreated)
                       {
                           if (!this.IsDisposed)
                           {
                               this.Invoke(new Action(() =>
                               {
                                   // GlobalParam.ExecResult decides between the completed layout
                                   // and a plain re-enable that lets the user try again.
                                   if (GlobalParam.ExecResult)
                                   {
                                       this.btnCancel.Visible = false;
                                       this.btnUnInstall.BtnText = "卸载完成";
                                       // With Cancel hidden, the lone button is moved down from y
                                       // 290 to y 310.
                                       btnUnInstall.Location = new Point(100, 310);
                                       this.btnUnInstall.Refresh();
                                   }

                                   this.btnUnInstall.Enabled = true;
                               }));
                           }
                       }
                   }
                   catch { }
               });
                }
            }
            catch
            {
                // Reached only if starting the task or its continuation throws; the button is
                // re-enabled so the user can retry.
                this.btnUnInstall.Enabled = true;
            }
        }

        private void btnHoldConfig_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Checked starts true in the designer; Refresh repaints the control after the
                // toggle.
                this.btnHoldConfig.Checked = !this.btnHoldConfig.Checked;
                this.btnHoldConfig.Refresh();
            }
            catch { }
        }

        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The form sees keys before its controls because the designer sets KeyPreview;
                // while the dialog is open, keys only drive it and never reach the main actions.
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
                else if (e.KeyCode == Keys.Enter && this.btnUnInstall.Enabled)
                {
                    // The handler ignores its arguments, so nulls are fine here. While a run has
                    // the button disabled, Enter does nothing; after a successful run, Enter also
                    // closes the window.
                    this.btnUnInstall_MouseDown(null, null);
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape closes the window only when no dialog is open.
                    this.Close();
                }
            }
            catch
            { }
        }
    }
}
