namespace Setup.Controls
{
    partial class UserDialog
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

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnCancel = new P_PicButton();
            this.btnConfirm = new P_PicButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(18, 109, 226);
            this.lblTitle.Location = new System.Drawing.Point(165, 28);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(46, 24);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "提示";
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(54, 58, 77);
            this.lblMsg.Location = new System.Drawing.Point(38, 72);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(300, 103);
            this.lblMsg.TabIndex = 3;
            this.lblMsg.Text = "测试1测试2测试3测试4测试5测试6测试7测试8测试9\r\nlabel2\r\nlabel3\r\nlabel4\r\nlabel5";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.BtnText = "取消";
            this.btnCancel.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.btnCancel.CheckedForeColor = System.Drawing.Color.White;
            this.btnCancel.CheckedPic = global::Setup.Properties.Resources.ic_blue2;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(54, 58, 77);
            this.btnCancel.Location = new System.Drawing.Point(62, 188);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PicOffset = new System.Drawing.Size(0, 0);
            this.btnCancel.PicSize = new System.Drawing.Size(116, 40);
            this.btnCancel.Picture = global::Setup.Properties.Resources.ic_grey;
            this.btnCancel.Size = new System.Drawing.Size(116, 40);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
            // 
            // btnConfirm
            // 
            this.btnConfirm.BtnText = "确定";
            this.btnConfirm.BtnTextOffset = new System.Drawing.Size(0, 0);
            this.btnConfirm.Checked = true;
            this.btnConfirm.CheckedForeColor = System.Drawing.Color.White;
            this.btnConfirm.CheckedPic = global::Setup.Properties.Resources.ic_blue2;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(54, 58, 77);
            this.btnConfirm.Location = new System.Drawing.Point(198, 188);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.PicOffset = new System.Drawing.Size(0, 0);
            this.btnConfirm.PicSize = new System.Drawing.Size(116, 40);
            this.btnConfirm.Picture = global::Setup.Properties.Resources.ic_grey;
            this.btnConfirm.Size = new System.Drawing.Size(116, 40);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnConfirm_MouseDown);
            // 
            // UserDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Setup.Properties.Resources.ic_msgbak;
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Name = "UserDialog";
            this.Size = new System.Drawing.Size(376, 256);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private P_PicButton btnConfirm;
        private P_PicButton btnCancel;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblMsg;
    }
}
