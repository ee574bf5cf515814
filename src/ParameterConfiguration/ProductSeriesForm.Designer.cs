namespace VariableFrequencyDrive.ParameterConfiguration
{
    partial class ProductSeriesForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblSeries;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblSoftVer;
        private System.Windows.Forms.ComboBox cmbSeries;
        private System.Windows.Forms.ComboBox cmbModel;
        private System.Windows.Forms.ComboBox cmbSoftVer;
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
            lblSeries = new System.Windows.Forms.Label();
            lblModel = new System.Windows.Forms.Label();
            lblSoftVer = new System.Windows.Forms.Label();
            cmbSeries = new System.Windows.Forms.ComboBox();
            cmbModel = new System.Windows.Forms.ComboBox();
            cmbSoftVer = new System.Windows.Forms.ComboBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblSeries
            // 
            lblSeries.AutoSize = true;
            lblSeries.Location = new System.Drawing.Point(20, 23);
            lblSeries.Name = "lblSeries";
            lblSeries.Text = "系列：";
            // 
            // lblModel
            // 
            lblModel.AutoSize = true;
            lblModel.Location = new System.Drawing.Point(20, 58);
            lblModel.Name = "lblModel";
            lblModel.Text = "型号：";
            // 
            // lblSoftVer
            // 
            lblSoftVer.AutoSize = true;
            lblSoftVer.Location = new System.Drawing.Point(20, 93);
            lblSoftVer.Name = "lblSoftVer";
            lblSoftVer.Text = "软件版本：";
            // 
            // cmbSeries
            // 
            cmbSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSeries.Location = new System.Drawing.Point(100, 20);
            cmbSeries.Name = "cmbSeries";
            cmbSeries.Size = new System.Drawing.Size(150, 20);
            cmbSeries.TabIndex = 0;
            cmbSeries.SelectedIndexChanged += cmbSeries_SelectedIndexChanged;
            // 
            // cmbModel
            // 
            cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbModel.Location = new System.Drawing.Point(100, 55);
            cmbModel.Name = "cmbModel";
            cmbModel.Size = new System.Drawing.Size(150, 20);
            cmbModel.TabIndex = 1;
            // 
            // cmbSoftVer
            // 
            cmbSoftVer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSoftVer.Location = new System.Drawing.Point(100, 90);
            cmbSoftVer.Name = "cmbSoftVer";
            cmbSoftVer.Size = new System.Drawing.Size(150, 20);
            cmbSoftVer.TabIndex = 2;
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
            // ProductSeriesForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(280, 175);
            Controls.Add(lblSeries);
            Controls.Add(lblModel);
            Controls.Add(lblSoftVer);
            Controls.Add(cmbSeries);
            Controls.Add(cmbModel);
            Controls.Add(cmbSoftVer);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProductSeriesForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "新建工程";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
