namespace VariableFrequencyDrive.Monitor
{
    partial class MonitorForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvMonitor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.Timer timer1;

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
            components = new System.ComponentModel.Container();
            dgvMonitor = new System.Windows.Forms.DataGridView();
            colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            timer1 = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)dgvMonitor).BeginInit();
            SuspendLayout();
            // 
            // dgvMonitor
            // 
            dgvMonitor.AllowUserToAddRows = false;
            dgvMonitor.AllowUserToDeleteRows = false;
            dgvMonitor.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvMonitor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colNum, colName, colValue, colUnit });
            dgvMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvMonitor.Name = "dgvMonitor";
            dgvMonitor.ReadOnly = true;
            dgvMonitor.RowHeadersVisible = false;
            dgvMonitor.TabIndex = 0;
            // 
            // colNum
            // 
            colNum.HeaderText = "编号";
            colNum.Name = "colNum";
            // 
            // colName
            // 
            colName.HeaderText = "名称";
            colName.Name = "colName";
            // 
            // colValue
            // 
            colValue.HeaderText = "值";
            colValue.Name = "colValue";
            // 
            // colUnit
            // 
            colUnit.HeaderText = "单位";
            colUnit.Name = "colUnit";
            // 
            // timer1
            // 
            timer1.Interval = 500;
            timer1.Tick += timer1_Tick;
            // 
            // MonitorForm
            // 
            ClientSize = new System.Drawing.Size(320, 400);
            Controls.Add(dgvMonitor);
            Name = "MonitorForm";
            Text = "监视器";
            Load += MonitorForm_Load;
            FormClosed += MonitorForm_FormClosed;
            ((System.ComponentModel.ISupportInitialize)dgvMonitor).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
