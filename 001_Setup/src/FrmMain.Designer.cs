namespace Setup
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.plTop = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.plClose = new System.Windows.Forms.Panel();
            this.plMin = new System.Windows.Forms.Panel();
            this.proBar = new System.Windows.Forms.ProgressBar();
            this.plText = new System.Windows.Forms.Panel();
            this.txtInstallPath = new System.Windows.Forms.TextBox();
            this.userDialog = new Setup.Controls.UserDialog();
            this.lblProgress = new Setup.Controls.P_PicButton();
            this.lblMsg = new Setup.Controls.P_PicButton();
            this.btnFinish = new Setup.Controls.P_PicButton();
            this.btnDir = new Setup.Controls.P_PicButton();
            this.btnPath = new Setup.Controls.P_PicButton();
            this.btnInstall = new Setup.Controls.P_PicButton();
            this.lblFinish = new Setup.Controls.P_PicButton();
            this.lblProType = new Setup.Controls.P_PicButton();
            this.lblVer = new Setup.Controls.P_PicButton();
            this.plTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.plText.SuspendLayout();
            this.SuspendLayout();
            // 
            // plTop
            // 
            this.plTop.BackColor = System.Drawing.Color.FromArgb(18, 109, 226);
            this.plTop.Controls.Add(this.lblFinish);
            this.plTop.Controls.Add(this.lblProType);
            this.plTop.Controls.Add(this.lblVer);
            this.plTop.Controls.Add(this.picLogo);
            this.plTop.Controls.Add(this.plClose);
            this.plTop.Controls.Add(this.plMin);
            this.plTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTop.Location = new System.Drawing.Point(0, 0);
            this.plTop.Margin = new System.Windows.Forms.Padding(0);
            this.plTop.Name = "plTop";
            this.plTop.Size = new System.Drawing.Size(480, 250);
            this.plTop.TabIndex = 106;
            this.plTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plTop_MouseDown);
            this.plTop.MouseLeave += new System.EventHandler(this.plTop_MouseLeave);
            this.plTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.plTop_MouseMove);
            this.plTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.plTop_MouseUp);
            // 
            // picLogo
            // 
            this.picLogo.Image = Setup.Properties.Resources.logo_商云POS;
            this.picLogo.Location = new System.Drawing.Point(172, 109);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(137, 32);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogo.TabIndex = 3;
            this.picLogo.TabStop = false;
            // 
            // plClose
            // 
            this.plClose.BackgroundImage = Setup.Properties.Resources.ic_close;
            this.plClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plClose.Location = new System.Drawing.Point(443, 8);
            this.plClose.Name = "plClose";
            this.plClose.Size = new System.Drawing.Size(21, 21);
            this.plClose.TabIndex = 5;
            this.plClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plClose_MouseDown);
            // 
            // plMin
            // 
            this.plMin.BackgroundImage = Setup.Properties.Resources.ic_min;
            this.plMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plMin.Location = new System.Drawing.Point(402, 8);
            this.plMin.Name = "plMin";
            this.plMin.Size = new System.Drawing.Size(21, 21);
            this.plMin.TabIndex = 6;
            this.plMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plMin_MouseDown);
            // 
            // proBar
            // 
            this.proBar.Location = new System.Drawing.Point(152, 258);
            this.proBar.Name = "proBar";
            this.proBar.Size = new System.Drawing.Size(77, 8);
            this.proBar.TabIndex = 110;
            this.proBar.Visible = false;
            // 
            // plText
            // 
            this.plText.BackgroundImage = Setup.Properties.Resources.ic_rec;
            this.plText.Controls.Add(this.txtInstallPath);
            this.plText.Controls.Add(this.btnDir);
            this.plText.Location = new System.Drawing.Point(14, 406);
            this.plText.Name = "plText";
            this.plText.Size = new System.Drawing.Size(450, 32);
            this.plText.TabIndex = 113;
            this.plText.Visible = false;
            // 
            // txtInstallPath
            // 
            this.txtInstallPath.BackColor = System.Drawing.Color.White;
            this.txtInstallPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInstallPath.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtInstallPath.ForeColor = System.Drawing.Color.FromArgb(54, 58, 77);
            this.txtInstallPath.Location = new System.Drawing.Point(10, 8);
            this.txtInstallPath.Name = "txtInstallPath";
            this.txtInstallPath.Size = new System.Drawing.Size(401, 17);
            this.txtInstallPath.TabIndex = 3;
            this.txtInstallPath.TabStop = false;
            this.txtInstallPath.Text = "E:\\\\Test";
            // 
            // userDialog
            // 
            this.userDialog.BackColor = System.Drawing.Color.Transparent;
            this.userDialog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userDialog.BackgroundImage")));
            this.userDialog.IsOKCancel = false;
            this.userDialog.Location = new System.Drawing.Point(415, 258);
            this.userDialog.Msg = null;
            this.userDialog.Name = "userDialog";
            this.userDialog.Size = new System.Drawing.Size(53, 44);
            this.userDialog.TabIndex = 111;
            this.userDialog.TabStop = false;
            this.userDialog.Title = null;
            this.userDialog.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.BtnText = "100%";
            this.lblProgress.BtnTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProgress.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.lblProgress.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblProgress.ForeColor = System.Drawing.Color.FromArgb(54, 58, 77);
            this.lblProgress.Location = new System.Drawing.Point(107, 253);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.PicOffset = new System.Drawing.Size(0, 0);
            this.lblProgress.PicSize = new System.Drawing.Size(0, 0);
            this.lblProgress.Size = new System.Drawing.Size(36, 17);
            this.lblProgress.TabIndex = 109;
            this.lblProgress.Visible = false;
            // 
            // lblMsg
            // 
            this.lblMsg.BtnText = "提示内容";
            this.lblMsg.BtnTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMsg.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(54, 58, 77);
            this.lblMsg.Location = new System.Drawing.Point(12, 253);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.PicOffset = new System.Drawing.Size(0, 0);
            this.lblMsg.PicSize = new System.Drawing.Size(0, 0);
            this.lblMsg.Size = new System.Drawing.Size(89, 17);
            this.lblMsg.TabIndex = 108;
            this.lblMsg.Visible = false;
            // 
            // btnFinish
            // 
            this.btnFinish.BtnText = "安装完成";
            this.btnFinish.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.btnFinish.CheckedForeColor = System.Drawing.Color.FromArgb(54, 58, 77);
            this.btnFinish.CheckedPic = Setup.Properties.Resources.ic_btn_grey;
            this.btnFinish.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnFinish.ForeColor = System.Drawing.Color.FromArgb(54, 58, 77);
            this.btnFinish.Location = new System.Drawing.Point(100, 342);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.PicOffset = new System.Drawing.Size(0, 0);
            this.btnFinish.PicSize = new System.Drawing.Size(280, 40);
            this.btnFinish.Picture = Setup.Properties.Resources.ic_white;
            this.btnFinish.Size = new System.Drawing.Size(280, 40);
            this.btnFinish.TabIndex = 2;
            this.btnFinish.TabStop = true;
            this.btnFinish.Visible = false;
            this.btnFinish.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFinish_MouseDown);
            // 
            // btnDir
            // 
            this.btnDir.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.btnDir.Location = new System.Drawing.Point(418, 0);
            this.btnDir.Name = "btnDir";
            this.btnDir.PicOffset = new System.Drawing.Size(0, 0);
            this.btnDir.PicSize = new System.Drawing.Size(32, 32);
            this.btnDir.Picture = Setup.Properties.Resources.ic_dir;
            this.btnDir.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDir.Size = new System.Drawing.Size(32, 32);
            this.btnDir.TabIndex = 4;
            this.btnDir.TabStop = true;
            this.btnDir.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDir_MouseDown);
            // 
            // btnPath
            // 
            this.btnPath.BackColor = System.Drawing.Color.White;
            this.btnPath.BtnText = "安装路径";
            this.btnPath.BtnTextOffset = new System.Drawing.Size(-7, 0);
            this.btnPath.CheckedForeColor = System.Drawing.Color.FromArgb(163, 172, 191);
            this.btnPath.CheckedPic = Setup.Properties.Resources.ic_up;
            this.btnPath.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPath.ForeColor = System.Drawing.Color.FromArgb(163, 172, 191);
            this.btnPath.Location = new System.Drawing.Point(388, 370);
            this.btnPath.Name = "btnPath";
            this.btnPath.PicOffset = new System.Drawing.Size(32, 0);
            this.btnPath.PicSize = new System.Drawing.Size(16, 16);
            this.btnPath.Picture = Setup.Properties.Resources.ic_down;
            this.btnPath.Size = new System.Drawing.Size(76, 20);
            this.btnPath.TabIndex = 112;
            this.btnPath.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPath_MouseDown);
            // 
            // btnInstall
            // 
            this.btnInstall.BtnText = "安装";
            this.btnInstall.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.btnInstall.Checked = true;
            this.btnInstall.CheckedForeColor = System.Drawing.Color.White;
            this.btnInstall.CheckedPic = Setup.Properties.Resources.ic_blue;
            this.btnInstall.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnInstall.ForeColor = System.Drawing.Color.White;
            this.btnInstall.Location = new System.Drawing.Point(100, 290);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.PicOffset = new System.Drawing.Size(0, 0);
            this.btnInstall.PicSize = new System.Drawing.Size(280, 40);
            this.btnInstall.Picture = Setup.Properties.Resources.ic_btn_blue;
            this.btnInstall.Size = new System.Drawing.Size(280, 40);
            this.btnInstall.TabIndex = 1;
            this.btnInstall.TabStop = true;
            this.btnInstall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnInstall_MouseDown);
            // 
            // lblFinish
            // 
            this.lblFinish.BtnText = "安装完成";
            this.lblFinish.BtnTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFinish.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.lblFinish.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFinish.ForeColor = System.Drawing.Color.White;
            this.lblFinish.Location = new System.Drawing.Point(196, 162);
            this.lblFinish.Name = "lblFinish";
            this.lblFinish.PicOffset = new System.Drawing.Size(0, 0);
            this.lblFinish.PicSize = new System.Drawing.Size(0, 0);
            this.lblFinish.Size = new System.Drawing.Size(89, 36);
            this.lblFinish.TabIndex = 108;
            this.lblFinish.Visible = false;
            // 
            // lblProType
            // 
            this.lblProType.BtnText = "汇客";
            this.lblProType.BtnTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProType.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.lblProType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblProType.ForeColor = System.Drawing.Color.White;
            this.lblProType.Location = new System.Drawing.Point(296, 123);
            this.lblProType.Name = "lblProType";
            this.lblProType.PicOffset = new System.Drawing.Size(0, 0);
            this.lblProType.PicSize = new System.Drawing.Size(0, 0);
            this.lblProType.Size = new System.Drawing.Size(114, 17);
            this.lblProType.TabIndex = 107;
            this.lblProType.Visible = false;
            // 
            // lblVer
            // 
            this.lblVer.BtnText = "版本：2024042401";
            this.lblVer.BtnTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVer.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.lblVer.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblVer.ForeColor = System.Drawing.Color.White;
            this.lblVer.Location = new System.Drawing.Point(14, 8);
            this.lblVer.Name = "lblVer";
            this.lblVer.PicOffset = new System.Drawing.Size(0, 0);
            this.lblVer.PicSize = new System.Drawing.Size(0, 0);
            this.lblVer.Size = new System.Drawing.Size(114, 17);
            this.lblVer.TabIndex = 105;
            this.lblVer.Visible = false;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 458);
            this.Controls.Add(this.userDialog);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.plText);
            this.Controls.Add(this.btnPath);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.plTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "安装程序";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmMain_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.plTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.plText.ResumeLayout(false);
            this.plText.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel plTop;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Panel plClose;
        private System.Windows.Forms.Panel plMin;
        private Setup.Controls.P_PicButton btnInstall;
        private Setup.Controls.P_PicButton btnPath;
        private System.Windows.Forms.Panel plText;
        private Setup.Controls.P_PicButton btnDir;
        private System.Windows.Forms.TextBox txtInstallPath;
        private Setup.Controls.P_PicButton btnFinish;
        private Setup.Controls.P_PicButton lblMsg;
        private Setup.Controls.P_PicButton lblProgress;
        private System.Windows.Forms.ProgressBar proBar;
        private Setup.Controls.UserDialog userDialog;
        private Setup.Controls.P_PicButton lblVer;
        private Setup.Controls.P_PicButton lblProType;
        private Setup.Controls.P_PicButton lblFinish;
    }
}
