namespace VariableFrequencyDrive
{
    partial class AbortForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.TextBox txtUpdateInfo;
        private System.Windows.Forms.Button btnOK;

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
            lblVersion = new System.Windows.Forms.Label();
            txtUpdateInfo = new System.Windows.Forms.TextBox();
            btnOK = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.Location = new System.Drawing.Point(15, 15);
            lblVersion.Name = "lblVersion";
            // 
            // txtUpdateInfo
            // 
            txtUpdateInfo.Location = new System.Drawing.Point(15, 45);
            txtUpdateInfo.Multiline = true;
            txtUpdateInfo.Name = "txtUpdateInfo";
            txtUpdateInfo.ReadOnly = true;
            txtUpdateInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtUpdateInfo.Size = new System.Drawing.Size(400, 200);
            txtUpdateInfo.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(340, 255);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 25);
            btnOK.TabIndex = 0;
            btnOK.Text = "确定";
            // 
            // AbortForm
            // 
            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(430, 292);
            Controls.Add(lblVersion);
            Controls.Add(txtUpdateInfo);
            Controls.Add(btnOK);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AbortForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "关于";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
