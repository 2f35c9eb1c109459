/*
 * Shows a message box control with a title, a message, and either a single confirm button or
 * confirm plus cancel. LoadData copies Title and Msg into the labels, resets Result to None and
 * lays out the buttons. ChangeButton then moves the checked mark, and Confirm or Cancel turn that
 * state into Result. A mouse press on either button sets Result straight away. Callers set Title,
 * Msg and IsOKCancel before LoadData and read Result afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Setup.Controls
{
    public partial class UserDialog : UserControl
    {
        public string Title
        {
            get;
            set;
        }

        public string Msg
        {
            set;
            get;
        }

        public bool IsOKCancel
        {
            set;
            get;
        }

        /// <summary>
        /// Stays None until Confirm, Cancel or a button press sets it; LoadData puts it back to
        /// None so each showing starts fresh.
        /// </summary>
        private DialogResult dialogResult = DialogResult.None;
        public DialogResult Result
        {
            get
            {
                return dialogResult;
            }
        }

        public UserDialog()
        {
            InitializeComponent();

            // Paints in one double-buffered pass to cut flicker over the background image.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void LoadData()
        {
            try
            {
                dialogResult = DialogResult.None;

                btnCancel.Checked = false;
                // Confirm starts checked, so calling Confirm straight after LoadData gives OK.
                btnConfirm.Checked = true;
                lblTitle.Text = this.Title;
                lblMsg.Text = this.Msg;

                if (this.IsOKCancel)
                {
                    btnCancel.Visible = true;
                    btnCancel.Location = new Point(62, 188);
                    btnConfirm.Location = new Point(198, 188);
                }
                else
                {
                    btnCancel.Visible = false;
                    // With Cancel hidden, x 130 centres Confirm: (376 dialog width - 116 button
                    // width) / 2 = 130.
                    btnConfirm.Location = new Point(130, 188);
                }

                this.Refresh();
            }
            catch
            {

            }
        }

        public void ChangeButton()
        {
            try
            {
                if (btnCancel.Visible)
                {
                    // Toggles the mark between the two buttons; with Cancel hidden, the mark
                    // always goes back to Confirm.
                    if (!btnCancel.Checked)
                    {
                        btnCancel.Checked = true;
                        btnConfirm.Checked = false;
                    }
                    else
                    {
                        btnCancel.Checked = false;
                        btnConfirm.Checked = true;
                    }
                }
                else
                {
                    btnCancel.Checked = false;
                    btnConfirm.Checked = true;
                }
                this.Refresh();
            }
            catch
            {

            }
        }

        public void Confirm()
        {
            try
            {
                // Reports whichever button is checked: Cancel checked gives Cancel, otherwise OK.
                if (btnCancel.Visible)
                {
                    if (btnCancel.Checked)
                    {
                        dialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        dialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    dialogResult = DialogResult.OK;
                }
            }
            catch
            {

            }
        }

        public void Cancel()
        {
            try
            {
                // A single-button dialog has no cancel answer, so Cancel there still gives OK.
                if (btnCancel.Visible)
                {
                    dialogResult = DialogResult.Cancel;
                }
                else
                {
                    dialogResult = DialogResult.OK;
                }
            }
            catch
            {

            }
        }

        private void btnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            dialogResult = DialogResult.Cancel;
        }

        private void btnConfirm_MouseDown(object sender, MouseEventArgs e)
        {
            dialogResult = DialogResult.OK;
        }
    }
}
