namespace VariableFrequencyDrive.Oscilloscope
{
    partial class OscilloscopeForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblChannel1;
        private System.Windows.Forms.Label lblChannel2;
        private System.Windows.Forms.Label lblChannel3;
        private System.Windows.Forms.Label lblChannel4;
        private System.Windows.Forms.ComboBox cmbChannel1;
        private System.Windows.Forms.ComboBox cmbChannel2;
        private System.Windows.Forms.ComboBox cmbChannel3;
        private System.Windows.Forms.ComboBox cmbChannel4;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.NumericUpDown nudPeriod;
        private System.Windows.Forms.CheckBox chkTrigger;
        private System.Windows.Forms.ComboBox cmbTriggerChannel;
        private System.Windows.Forms.TextBox txtThreshold;
        private System.Windows.Forms.ComboBox cmbTriggerMode;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lblX;
        private ZedGraph.ZedGraphControl zedGraph;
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
            pnlTop = new System.Windows.Forms.Panel();
            lblChannel1 = new System.Windows.Forms.Label();
            lblChannel2 = new System.Windows.Forms.Label();
            lblChannel3 = new System.Windows.Forms.Label();
            lblChannel4 = new System.Windows.Forms.Label();
            cmbChannel1 = new System.Windows.Forms.ComboBox();
            cmbChannel2 = new System.Windows.Forms.ComboBox();
            cmbChannel3 = new System.Windows.Forms.ComboBox();
            cmbChannel4 = new System.Windows.Forms.ComboBox();
            lblPeriod = new System.Windows.Forms.Label();
            nudPeriod = new System.Windows.Forms.NumericUpDown();
            chkTrigger = new System.Windows.Forms.CheckBox();
            cmbTriggerChannel = new System.Windows.Forms.ComboBox();
            txtThreshold = new System.Windows.Forms.TextBox();
            cmbTriggerMode = new System.Windows.Forms.ComboBox();
            btnStart = new System.Windows.Forms.Button();
            btnStop = new System.Windows.Forms.Button();
            lblX = new System.Windows.Forms.Label();
            zedGraph = new ZedGraph.ZedGraphControl();
            timer1 = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)nudPeriod).BeginInit();
            pnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(lblChannel1);
            pnlTop.Controls.Add(cmbChannel1);
            pnlTop.Controls.Add(lblChannel2);
            pnlTop.Controls.Add(cmbChannel2);
            pnlTop.Controls.Add(lblChannel3);
            pnlTop.Controls.Add(cmbChannel3);
            pnlTop.Controls.Add(lblChannel4);
            pnlTop.Controls.Add(cmbChannel4);
            pnlTop.Controls.Add(lblPeriod);
            pnlTop.Controls.Add(nudPeriod);
            pnlTop.Controls.Add(chkTrigger);
            pnlTop.Controls.Add(cmbTriggerChannel);
            pnlTop.Controls.Add(cmbTriggerMode);
            pnlTop.Controls.Add(txtThreshold);
            pnlTop.Controls.Add(btnStart);
            pnlTop.Controls.Add(btnStop);
            pnlTop.Controls.Add(lblX);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(800, 70);
            // 
            // lblChannel1
            // 
            lblChannel1.AutoSize = true;
            lblChannel1.Location = new System.Drawing.Point(10, 12);
            lblChannel1.Name = "lblChannel1";
            lblChannel1.Text = "通道1：";
            // 
            // cmbChannel1
            // 
            cmbChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbChannel1.Location = new System.Drawing.Point(60, 9);
            cmbChannel1.Name = "cmbChannel1";
            cmbChannel1.Size = new System.Drawing.Size(130, 20);
            cmbChannel1.TabIndex = 0;
            cmbChannel1.DropDown += cmbChannel_DropDown;
            // 
            // lblChannel2
            // 
            lblChannel2.AutoSize = true;
            lblChannel2.Location = new System.Drawing.Point(200, 12);
            lblChannel2.Name = "lblChannel2";
            lblChannel2.Text = "通道2：";
            // 
            // cmbChannel2
            // 
            cmbChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbChannel2.Location = new System.Drawing.Point(250, 9);
            cmbChannel2.Name = "cmbChannel2";
            cmbChannel2.Size = new System.Drawing.Size(130, 20);
            cmbChannel2.TabIndex = 1;
            cmbChannel2.DropDown += cmbChannel_DropDown;
            // 
            // lblChannel3
            // 
            lblChannel3.AutoSize = true;
            lblChannel3.Location = new System.Drawing.Point(390, 12);
            lblChannel3.Name = "lblChannel3";
            lblChannel3.Text = "通道3：";
            // 
            // cmbChannel3
            // 
            cmbChannel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbChannel3.Location = new System.Drawing.Point(440, 9);
            cmbChannel3.Name = "cmbChannel3";
            cmbChannel3.Size = new System.Drawing.Size(130, 20);
            cmbChannel3.TabIndex = 2;
            cmbChannel3.DropDown += cmbChannel_DropDown;
            // 
            // lblChannel4
            // 
            lblChannel4.AutoSize = true;
            lblChannel4.Location = new System.Drawing.Point(580, 12);
            lblChannel4.Name = "lblChannel4";
            lblChannel4.Text = "通道4：";
            // 
            // cmbChannel4
            // 
            cmbChannel4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbChannel4.Location = new System.Drawing.Point(630, 9);
            cmbChannel4.Name = "cmbChannel4";
            cmbChannel4.Size = new System.Drawing.Size(130, 20);
            cmbChannel4.TabIndex = 3;
            cmbChannel4.DropDown += cmbChannel_DropDown;
            // 
            // lblPeriod
            // 
            lblPeriod.AutoSize = true;
            lblPeriod.Location = new System.Drawing.Point(10, 44);
            lblPeriod.Name = "lblPeriod";
            lblPeriod.Text = "采样周期(ms)：";
            // 
            // nudPeriod
            // 
            nudPeriod.Location = new System.Drawing.Point(100, 41);
            nudPeriod.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            nudPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudPeriod.Name = "nudPeriod";
            nudPeriod.Size = new System.Drawing.Size(60, 21);
            nudPeriod.TabIndex = 4;
            nudPeriod.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // chkTrigger
            // 
            chkTrigger.AutoSize = true;
            chkTrigger.Location = new System.Drawing.Point(175, 43);
            chkTrigger.Name = "chkTrigger";
            chkTrigger.TabIndex = 5;
            chkTrigger.Text = "触发";
            chkTrigger.CheckedChanged += chkTrigger_CheckedChanged;
            // 
            // cmbTriggerChannel
            // 
            cmbTriggerChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTriggerChannel.Items.AddRange(new object[] { "通道1", "通道2", "通道3", "通道4" });
            cmbTriggerChannel.Location = new System.Drawing.Point(230, 41);
            cmbTriggerChannel.Name = "cmbTriggerChannel";
            cmbTriggerChannel.Size = new System.Drawing.Size(70, 20);
            cmbTriggerChannel.TabIndex = 6;
            cmbTriggerChannel.SelectedIndexChanged += cmbTriggerChannel_SelectedIndexChanged;
            // 
            // cmbTriggerMode
            // 
            cmbTriggerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTriggerMode.Items.AddRange(new object[] { "小于", "大于" });
            cmbTriggerMode.Location = new System.Drawing.Point(310, 41);
            cmbTriggerMode.Name = "cmbTriggerMode";
            cmbTriggerMode.Size = new System.Drawing.Size(60, 20);
            cmbTriggerMode.TabIndex = 7;
            cmbTriggerMode.SelectedIndexChanged += cmbTriggerMode_SelectedIndexChanged;
            // 
            // txtThreshold
            // 
            txtThreshold.Location = new System.Drawing.Point(380, 41);
            txtThreshold.Name = "txtThreshold";
            txtThreshold.Size = new System.Drawing.Size(70, 21);
            txtThreshold.TabIndex = 8;
            txtThreshold.Leave += txtThreshold_Leave;
            // 
            // btnStart
            // 
            btnStart.Location = new System.Drawing.Point(470, 39);
            btnStart.Name = "btnStart";
            btnStart.Size = new System.Drawing.Size(75, 25);
            btnStart.TabIndex = 9;
            btnStart.Text = "开始";
            btnStart.Click += btnStart_Click;
            // 
            // btnStop
            // 
            btnStop.Enabled = false;
            btnStop.Location = new System.Drawing.Point(555, 39);
            btnStop.Name = "btnStop";
            btnStop.Size = new System.Drawing.Size(75, 25);
            btnStop.TabIndex = 10;
            btnStop.Text = "停止";
            btnStop.Click += btnStop_Click;
            // 
            // lblX
            // 
            lblX.AutoSize = true;
            lblX.Location = new System.Drawing.Point(645, 44);
            lblX.Name = "lblX";
            lblX.Text = "X：";
            // 
            // zedGraph
            // 
            zedGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            zedGraph.Name = "zedGraph";
            zedGraph.TabIndex = 11;
            zedGraph.ContextMenuBuilder += Utility.ZedGraphEvent.ZedGraphMenu;
            zedGraph.MouseMove += zedGraph_MouseMove;
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // OscilloscopeForm
            // 
            ClientSize = new System.Drawing.Size(800, 500);
            Controls.Add(zedGraph);
            Controls.Add(pnlTop);
            Name = "OscilloscopeForm";
            Text = "示波器";
            FormClosing += OscilloscopeForm_FormClosing;
            ((System.ComponentModel.ISupportInitialize)nudPeriod).EndInit();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
