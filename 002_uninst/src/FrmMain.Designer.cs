using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Setup.Controls;

namespace Setup
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            this.plTop = new Panel();
            this.lblProType = new P_PicButton();
            this.picLogo = new PictureBox();
            this.plClose = new Panel();
            this.plMin = new Panel();
            this.lblVer = new P_PicButton();
            this.userDialog = new UserDialog();
            this.btnHoldConfig = new P_PicButton();
            this.btnCancel = new P_PicButton();
            this.btnUnInstall = new P_PicButton();
            this.plTop.SuspendLayout();
            ((ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            this.plTop.BackColor = Color.FromArgb(18, 109, 226);
            this.plTop.Controls.Add(this.lblProType);
            this.plTop.Controls.Add(this.picLogo);
            this.plTop.Controls.Add(this.plClose);
            this.plTop.Controls.Add(this.plMin);
            this.plTop.Controls.Add(this.lblVer);
            this.plTop.Dock = DockStyle.Top;
            this.plTop.Location = new Point(0, 0);
            this.plTop.Margin = new Padding(0);
            this.plTop.Name = "plTop";
            this.plTop.Size = new Size(480, 250);
            this.plTop.TabIndex = 0;
            this.plTop.MouseDown += new MouseEventHandler(this.plTop_MouseDown);
            this.plTop.MouseLeave += new System.EventHandler(this.plTop_MouseLeave);
            this.plTop.MouseMove += new MouseEventHandler(this.plTop_MouseMove);
            this.plTop.MouseUp += new MouseEventHandler(this.plTop_MouseUp);
            this.lblProType.BtnText = "汇客";
            this.lblProType.BtnTextAlign = ContentAlignment.MiddleLeft;
            this.lblProType.BtnTextOffset = new Size(0, 0);
            this.lblProType.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblProType.ForeColor = Color.White;
            this.lblProType.Location = new Point(296, 123);
            this.lblProType.Name = "lblProType";
            this.lblProType.PicOffset = new Size(0, 0);
            this.lblProType.PicSize = new Size(0, 0);
            this.lblProType.Size = new Size(114, 17);
            this.lblProType.TabIndex = 107;
            this.lblProType.Visible = false;
            this.picLogo.Image = global::Setup.Properties.Resources.logo_商云POS;
            this.picLogo.Location = new Point(172, 109);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(137, 32);
            this.picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picLogo.TabIndex = 3;
            this.picLogo.TabStop = false;
            this.plClose.BackgroundImage = global::Setup.Properties.Resources.ic_close;
            this.plClose.BackgroundImageLayout = ImageLayout.Stretch;
            this.plClose.Location = new Point(443, 8);
            this.plClose.Name = "plClose";
            this.plClose.Size = new Size(21, 21);
            this.plClose.TabIndex = 2;
            this.plClose.MouseDown += new MouseEventHandler(this.plClose_MouseDown);
            this.plMin.BackgroundImage = global::Setup.Properties.Resources.ic_min;
            this.plMin.BackgroundImageLayout = ImageLayout.Stretch;
            this.plMin.Location = new Point(402, 8);
            this.plMin.Name = "plMin";
            this.plMin.Size = new Size(21, 21);
            this.plMin.TabIndex = 1;
            this.plMin.MouseDown += new MouseEventHandler(this.plMin_MouseDown);
            this.lblVer.BtnText = "版本：2024042401";
            this.lblVer.BtnTextAlign = ContentAlignment.MiddleLeft;
            this.lblVer.BtnTextOffset = new Size(0, 0);
            this.lblVer.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblVer.ForeColor = Color.White;
            this.lblVer.Location = new Point(14, 8);
            this.lblVer.Name = "lblVer";
            this.lblVer.PicOffset = new Size(0, 0);
            this.lblVer.PicSize = new Size(0, 0);
            this.lblVer.Size = new Size(114, 17);
            this.lblVer.TabIndex = 105;
            this.lblVer.Visible = false;
            this.userDialog.BackColor = Color.Transparent;
            this.userDialog.BackgroundImage = ((Image)(resources.GetObject("userDialog.BackgroundImage")));
            this.userDialog.IsOKCancel = false;
            this.userDialog.Location = new Point(409, 286);
            this.userDialog.Msg = null;
            this.userDialog.Name = "userDialog";
            this.userDialog.Size = new Size(55, 44);
            this.userDialog.TabIndex = 4;
            this.userDialog.TabStop = false;
            this.userDialog.Title = null;
            this.userDialog.Visible = false;
            this.btnHoldConfig.BtnText = "保留设置信息";
            this.btnHoldConfig.BtnTextAlign = ContentAlignment.MiddleRight;
            this.btnHoldConfig.BtnTextOffset = new Size(0, 0);
            this.btnHoldConfig.Checked = true;
            this.btnHoldConfig.CheckedForeColor = Color.FromArgb(54, 58, 77);
            this.btnHoldConfig.CheckedPic = global::Setup.Properties.Resources.ic_scan;
            this.btnHoldConfig.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnHoldConfig.ForeColor = Color.FromArgb(54, 58, 77);
            this.btnHoldConfig.Location = new Point(15, 400);
            this.btnHoldConfig.Name = "btnHoldConfig";
            this.btnHoldConfig.PicOffset = new Size(-45, 0);
            this.btnHoldConfig.PicSize = new Size(16, 16);
            this.btnHoldConfig.Picture = global::Setup.Properties.Resources.ic_scan1;
            this.btnHoldConfig.Size = new Size(113, 20);
            this.btnHoldConfig.TabIndex = 3;
            this.btnHoldConfig.MouseDown += new MouseEventHandler(this.btnHoldConfig_MouseDown);
            this.btnCancel.BtnText = "取消";
            this.btnCancel.BtnTextOffset = new Size(0, 0);
            this.btnCancel.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(54, 58, 77);
            this.btnCancel.Location = new Point(100, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PicOffset = new Size(0, 0);
            this.btnCancel.PicSize = new Size(280, 40);
            this.btnCancel.Picture = global::Setup.Properties.Resources.ic_white;
            this.btnCancel.Size = new Size(280, 40);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.MouseDown += new MouseEventHandler(this.btnCancel_MouseDown);
            this.btnUnInstall.BackColor = Color.White;
            this.btnUnInstall.BtnText = "卸载";
            this.btnUnInstall.BtnTextOffset = new Size(0, 0);
            this.btnUnInstall.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnUnInstall.ForeColor = Color.White;
            this.btnUnInstall.Location = new Point(100, 290);
            this.btnUnInstall.Name = "btnUnInstall";
            this.btnUnInstall.PicOffset = new Size(0, 0);
            this.btnUnInstall.PicSize = new Size(280, 40);
            this.btnUnInstall.Picture = global::Setup.Properties.Resources.ic_blue;
            this.btnUnInstall.Size = new Size(280, 40);
            this.btnUnInstall.TabIndex = 1;
            this.btnUnInstall.MouseDown += new MouseEventHandler(this.btnUnInstall_MouseDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(480, 430);
            this.Controls.Add(this.userDialog);
            this.Controls.Add(this.btnHoldConfig);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUnInstall);
            this.Controls.Add(this.plTop);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Paint += new PaintEventHandler(this.FrmMain_Paint);
            this.KeyDown += new KeyEventHandler(this.FrmMain_KeyDown);
            this.plTop.ResumeLayout(false);
            ((ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// During a prompt only the form's direct children are disabled by name. plClose, plMin and
        /// the labels sit inside plTop and follow its Enabled state.
        /// </summary>
        private System.Windows.Forms.Panel plTop;
        private Setup.Controls.P_PicButton lblVer;
        private Panel plMin;
        private Panel plClose;
        private PictureBox picLogo;
        private P_PicButton lblProType;
        private P_PicButton btnUnInstall;
        private P_PicButton btnCancel;
        private P_PicButton btnHoldConfig;
        /// <summary>
        /// One dialog instance serves every prompt. showMsgUI replaces its designer size and place
        /// before showing it.
        /// </summary>
        private UserDialog userDialog;


        #endregion
    }
}
