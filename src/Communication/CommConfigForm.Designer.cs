namespace VariableFrequencyDrive.Communication
{
    partial class CommConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.ComboBox cmbPort;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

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
            lblPort = new System.Windows.Forms.Label();
            lblBaudRate = new System.Windows.Forms.Label();
            lblParity = new System.Windows.Forms.Label();
            cmbPort = new System.Windows.Forms.ComboBox();
            cmbBaudRate = new System.Windows.Forms.ComboBox();
            cmbParity = new System.Windows.Forms.ComboBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblPort
            // 
            lblPort.AutoSize = true;
            lblPort.Location = new System.Drawing.Point(20, 23);
            lblPort.Name = "lblPort";
            lblPort.Text = "串口：";
            // 
            // lblBaudRate
            // 
            lblBaudRate.AutoSize = true;
            lblBaudRate.Location = new System.Drawing.Point(20, 58);
            lblBaudRate.Name = "lblBaudRate";
            lblBaudRate.Text = "波特率：";
            // 
            // lblParity
            // 
            lblParity.AutoSize = true;
            lblParity.Location = new System.Drawing.Point(20, 93);
            lblParity.Name = "lblParity";
            lblParity.Text = "校验：";
            // 
            // cmbPort
            // 
            cmbPort.Location = new System.Drawing.Point(90, 20);
            cmbPort.Name = "cmbPort";
            cmbPort.Size = new System.Drawing.Size(160, 20);
            cmbPort.TabIndex = 0;
            // 
            // cmbBaudRate
            // 
            cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBaudRate.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            cmbBaudRate.Location = new System.Drawing.Point(90, 55);
            cmbBaudRate.Name = "cmbBaudRate";
            cmbBaudRate.Size = new System.Drawing.Size(160, 20);
            cmbBaudRate.TabIndex = 1;
            // 
            // cmbParity
            // 
            cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbParity.Items.AddRange(new object[] { "无校验", "奇校验", "偶校验" });
            cmbParity.Location = new System.Drawing.Point(90, 90);
            cmbParity.Name = "cmbParity";
            cmbParity.Size = new System.Drawing.Size(160, 20);
            cmbParity.TabIndex = 2;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(90, 130);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 25);
            btnOK.TabIndex = 3;
            btnOK.Text = "确定";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(175, 130);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 25);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "取消";
            // 
            // CommConfigForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(280, 175);
            Controls.Add(lblPort);
            Controls.Add(lblBaudRate);
            Controls.Add(lblParity);
            Controls.Add(cmbPort);
            Controls.Add(cmbBaudRate);
            Controls.Add(cmbParity);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CommConfigForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "通信设置";
            Shown += CommConfigForm_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
