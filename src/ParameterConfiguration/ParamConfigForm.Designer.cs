namespace VariableFrequencyDrive.ParameterConfiguration
{
    partial class ParamConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnRead;
        private System.Windows.Forms.ToolStripButton tsbtnWrite;
        private System.Windows.Forms.ToolStripButton tsbtnOpen;
        private System.Windows.Forms.ToolStripButton tsbtnSave;
        private System.Windows.Forms.ToolStripComboBox tscmbShowMode;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvGroups;
        private System.Windows.Forms.DataGridView dgvParams;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSerialNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDriverValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;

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
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            tsbtnRead = new System.Windows.Forms.ToolStripButton();
            tsbtnWrite = new System.Windows.Forms.ToolStripButton();
            tsbtnOpen = new System.Windows.Forms.ToolStripButton();
            tsbtnSave = new System.Windows.Forms.ToolStripButton();
            tscmbShowMode = new System.Windows.Forms.ToolStripComboBox();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tvGroups = new System.Windows.Forms.TreeView();
            dgvParams = new System.Windows.Forms.DataGridView();
            colUser = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            colSerialNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colDriverValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            toolStrip1.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvParams).BeginInit();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbtnRead, tsbtnWrite, tsbtnOpen, tsbtnSave, tscmbShowMode });
            toolStrip1.Name = "toolStrip1";
            // 
            // tsbtnRead
            // 
            tsbtnRead.Name = "tsbtnRead";
            tsbtnRead.Text = "读取";
            tsbtnRead.Click += tsbtnRead_Click;
            // 
            // tsbtnWrite
            // 
            tsbtnWrite.Name = "tsbtnWrite";
            tsbtnWrite.Text = "写入";
            tsbtnWrite.Click += tsbtnWrite_Click;
            // 
            // tsbtnOpen
            // 
            tsbtnOpen.Name = "tsbtnOpen";
            tsbtnOpen.Text = "打开";
            tsbtnOpen.Click += tsbtnOpen_Click;
            // 
            // tsbtnSave
            // 
            tsbtnSave.Name = "tsbtnSave";
            tsbtnSave.Text = "保存";
            tsbtnSave.Click += tsbtnSave_Click;
            // 
            // tscmbShowMode
            // 
            tscmbShowMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            tscmbShowMode.Items.AddRange(new object[] { "全部", "比较", "常用" });
            tscmbShowMode.Name = "tscmbShowMode";
            tscmbShowMode.SelectedIndexChanged += tscmbShowMode_SelectedIndexChanged;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(tvGroups);
            splitContainer1.Panel2.Controls.Add(dgvParams);
            splitContainer1.SplitterDistance = 120;
            // 
            // tvGroups
            // 
            tvGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            tvGroups.HideSelection = false;
            tvGroups.Name = "tvGroups";
            tvGroups.AfterSelect += tvGroups_AfterSelect;
            // 
            // dgvParams
            // 
            dgvParams.AllowUserToAddRows = false;
            dgvParams.AllowUserToDeleteRows = false;
            dgvParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colUser, colSerialNum, colName, colValue, colDriverValue, colUnit, colMin, colMax, colDefault, colDescription });
            dgvParams.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvParams.Name = "dgvParams";
            dgvParams.RowHeadersVisible = false;
            dgvParams.CurrentCellDirtyStateChanged += dgvParams_CurrentCellDirtyStateChanged;
            dgvParams.CellValueChanged += dgvParams_CellValueChanged;
            dgvParams.EditingControlShowing += dgvParams_EditingControlShowing;
            // 
            // colUser
            // 
            colUser.HeaderText = "常用";
            colUser.Name = "colUser";
            colUser.Width = 40;
            // 
            // colSerialNum
            // 
            colSerialNum.HeaderText = "编号";
            colSerialNum.Name = "colSerialNum";
            colSerialNum.ReadOnly = true;
            colSerialNum.Width = 60;
            // 
            // colName
            // 
            colName.HeaderText = "名称";
            colName.Name = "colName";
            colName.ReadOnly = true;
            colName.Width = 110;
            // 
            // colValue
            // 
            colValue.HeaderText = "设定值";
            colValue.Name = "colValue";
            colValue.Width = 80;
            // 
            // colDriverValue
            // 
            colDriverValue.HeaderText = "驱动器值";
            colDriverValue.Name = "colDriverValue";
            colDriverValue.ReadOnly = true;
            colDriverValue.Width = 70;
            // 
            // colUnit
            // 
            colUnit.HeaderText = "单位";
            colUnit.Name = "colUnit";
            colUnit.ReadOnly = true;
            colUnit.Width = 60;
            // 
            // colMin
            // 
            colMin.HeaderText = "最小值";
            colMin.Name = "colMin";
            colMin.ReadOnly = true;
            colMin.Width = 60;
            // 
            // colMax
            // 
            colMax.HeaderText = "最大值";
            colMax.Name = "colMax";
            colMax.ReadOnly = true;
            colMax.Width = 60;
            // 
            // colDefault
            // 
            colDefault.HeaderText = "缺省值";
            colDefault.Name = "colDefault";
            colDefault.ReadOnly = true;
            colDefault.Width = 60;
            // 
            // colDescription
            // 
            colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colDescription.HeaderText = "说明";
            colDescription.Name = "colDescription";
            colDescription.ReadOnly = true;
            // 
            // ParamConfigForm
            // 
            ClientSize = new System.Drawing.Size(900, 500);
            Controls.Add(splitContainer1);
            Controls.Add(toolStrip1);
            Name = "ParamConfigForm";
            Text = "参数配置";
            Load += ParamConfigForm_Load;
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvParams).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
