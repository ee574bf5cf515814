namespace VariableFrequencyDrive
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnComms;
        private System.Windows.Forms.ToolStripButton tsbtnParaConfig;
        private System.Windows.Forms.ToolStripButton tsbtnOsc;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslblCommState;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripProgressBar tspgbProgress;
        private System.Windows.Forms.ToolStripStatusLabel tsslblVer;
        private System.Windows.Forms.ToolStripMenuItem 帮助文档ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
        private WeifenLuo.WinFormsUI.Docking.VS2012LightTheme vS2012LightTheme1;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripStatusLabel tslblType;
        private System.Windows.Forms.ToolStripStatusLabel tslblSoft;
        private System.Windows.Forms.ToolStripMenuItem 变频器使用说明ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 软件使用手册ToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem tsmiTool;
        private System.Windows.Forms.ToolStripMenuItem tsmiEtherCATUpdate;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton tsbtnMonitor;
        private System.Windows.Forms.ToolStripMenuItem tsmiCANOpenUpdate;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            tsmiTool = new System.Windows.Forms.ToolStripMenuItem();
            tsmiEtherCATUpdate = new System.Windows.Forms.ToolStripMenuItem();
            tsmiCANOpenUpdate = new System.Windows.Forms.ToolStripMenuItem();
            帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            帮助文档ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            变频器使用说明ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            软件使用手册ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            tsbtnComms = new System.Windows.Forms.ToolStripButton();
            tsbtnParaConfig = new System.Windows.Forms.ToolStripButton();
            tsbtnOsc = new System.Windows.Forms.ToolStripButton();
            tsbtnMonitor = new System.Windows.Forms.ToolStripButton();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            tsslblCommState = new System.Windows.Forms.ToolStripStatusLabel();
            tslblType = new System.Windows.Forms.ToolStripStatusLabel();
            tslblSoft = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            tspgbProgress = new System.Windows.Forms.ToolStripProgressBar();
            tsslblVer = new System.Windows.Forms.ToolStripStatusLabel();
            dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            vS2012LightTheme1 = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            timer1 = new System.Windows.Forms.Timer(components);
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 文件ToolStripMenuItem, tsmiTool, 帮助ToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(984, 25);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // 文件ToolStripMenuItem
            // 
            文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiNew, tsmiOpen, tsmiSave, toolStripSeparator2, tsmiExit });
            文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            文件ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            文件ToolStripMenuItem.Text = "文件";
            // 
            // tsmiNew
            // 
            tsmiNew.Name = "tsmiNew";
            tsmiNew.Size = new System.Drawing.Size(124, 22);
            tsmiNew.Text = "新建工程";
            tsmiNew.Click += tsmiNew_Click;
            // 
            // tsmiOpen
            // 
            tsmiOpen.Name = "tsmiOpen";
            tsmiOpen.Size = new System.Drawing.Size(124, 22);
            tsmiOpen.Text = "打开工程";
            tsmiOpen.Click += tsmiOpen_Click;
            // 
            // tsmiSave
            // 
            tsmiSave.Name = "tsmiSave";
            tsmiSave.Size = new System.Drawing.Size(124, 22);
            tsmiSave.Text = "保存工程";
            tsmiSave.Click += tsmiSave_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(121, 6);
            // 
            // tsmiExit
            // 
            tsmiExit.Name = "tsmiExit";
            tsmiExit.Size = new System.Drawing.Size(124, 22);
            tsmiExit.Text = "退出";
            tsmiExit.Click += tsmiExit_Click;
            // 
            // tsmiTool
            // 
            tsmiTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiEtherCATUpdate, tsmiCANOpenUpdate });
            tsmiTool.Name = "tsmiTool";
            tsmiTool.Size = new System.Drawing.Size(44, 21);
            tsmiTool.Text = "工具";
            // 
            // tsmiEtherCATUpdate
            // 
            tsmiEtherCATUpdate.Name = "tsmiEtherCATUpdate";
            tsmiEtherCATUpdate.Size = new System.Drawing.Size(216, 22);
            tsmiEtherCATUpdate.Text = "EtherCAT扩展卡固件升级";
            tsmiEtherCATUpdate.Click += tsmiEtherCATUpdate_Click;
            // 
            // tsmiCANOpenUpdate
            // 
            tsmiCANOpenUpdate.Name = "tsmiCANOpenUpdate";
            tsmiCANOpenUpdate.Size = new System.Drawing.Size(216, 22);
            tsmiCANOpenUpdate.Text = "CANopen扩展卡固件升级";
            tsmiCANOpenUpdate.Click += tsmiCANOpenUpdate_Click;
            // 
            // 帮助ToolStripMenuItem
            // 
            帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { 帮助文档ToolStripMenuItem, 关于ToolStripMenuItem });
            帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            帮助ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            帮助ToolStripMenuItem.Text = "帮助";
            // 
            // 帮助文档ToolStripMenuItem
            // 
            帮助文档ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { 变频器使用说明ToolStripMenuItem, 软件使用手册ToolStripMenuItem });
            帮助文档ToolStripMenuItem.Name = "帮助文档ToolStripMenuItem";
            帮助文档ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            帮助文档ToolStripMenuItem.Text = "帮助文档";
            // 
            // 变频器使用说明ToolStripMenuItem
            // 
            变频器使用说明ToolStripMenuItem.Name = "变频器使用说明ToolStripMenuItem";
            变频器使用说明ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            变频器使用说明ToolStripMenuItem.Text = "变频器使用说明";
            变频器使用说明ToolStripMenuItem.Click += 变频器使用说明ToolStripMenuItem_Click;
            // 
            // 软件使用手册ToolStripMenuItem
            // 
            软件使用手册ToolStripMenuItem.Name = "软件使用手册ToolStripMenuItem";
            软件使用手册ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            软件使用手册ToolStripMenuItem.Text = "软件使用手册";
            软件使用手册ToolStripMenuItem.Click += 软件使用手册ToolStripMenuItem_Click;
            // 
            // 关于ToolStripMenuItem
            // 
            关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            关于ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            关于ToolStripMenuItem.Text = "关于";
            关于ToolStripMenuItem.Click += 关于ToolStripMenuItem_Click;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbtnComms, tsbtnParaConfig, tsbtnOsc, tsbtnMonitor });
            toolStrip1.Location = new System.Drawing.Point(0, 25);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(984, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnComms
            // 
            tsbtnComms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tsbtnComms.Image = (System.Drawing.Image)resources.GetObject("tsbtnComms.Image");
            tsbtnComms.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnComms.Name = "tsbtnComms";
            tsbtnComms.Size = new System.Drawing.Size(60, 22);
            tsbtnComms.Text = "通信连接";
            tsbtnComms.Click += tsbtnComms_Click;
            // 
            // tsbtnParaConfig
            // 
            tsbtnParaConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tsbtnParaConfig.Enabled = false;
            tsbtnParaConfig.Image = (System.Drawing.Image)resources.GetObject("tsbtnParaConfig.Image");
            tsbtnParaConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnParaConfig.Name = "tsbtnParaConfig";
            tsbtnParaConfig.Size = new System.Drawing.Size(60, 22);
            tsbtnParaConfig.Text = "参数配置";
            tsbtnParaConfig.Click += tsbtnParaConfig_Click;
            // 
            // tsbtnOsc
            // 
            tsbtnOsc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tsbtnOsc.Image = (System.Drawing.Image)resources.GetObject("tsbtnOsc.Image");
            tsbtnOsc.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnOsc.Name = "tsbtnOsc";
            tsbtnOsc.Size = new System.Drawing.Size(48, 22);
            tsbtnOsc.Text = "示波器";
            tsbtnOsc.Click += tsbtnOsc_Click;
            // 
            // tsbtnMonitor
            // 
            tsbtnMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tsbtnMonitor.Enabled = false;
            tsbtnMonitor.Image = (System.Drawing.Image)resources.GetObject("tsbtnMonitor.Image");
            tsbtnMonitor.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnMonitor.Name = "tsbtnMonitor";
            tsbtnMonitor.Size = new System.Drawing.Size(48, 22);
            tsbtnMonitor.Text = "监视器";
            tsbtnMonitor.Click += tsbtnMonitor_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsslblCommState, tslblType, tslblSoft, toolStripStatusLabel3, tspgbProgress, tsslblVer });
            statusStrip1.Location = new System.Drawing.Point(0, 539);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(984, 22);
            statusStrip1.TabIndex = 2;
            statusStrip1.Text = "statusStrip1";
            // 
            // tsslblCommState
            // 
            tsslblCommState.BackColor = System.Drawing.SystemColors.Control;
            tsslblCommState.DoubleClickEnabled = true;
            tsslblCommState.ForeColor = System.Drawing.Color.Red;
            tsslblCommState.Name = "tsslblCommState";
            tsslblCommState.Size = new System.Drawing.Size(92, 17);
            tsslblCommState.Text = "连接状态：离线";
            tsslblCommState.DoubleClick += tsslblCommState_DoubleClick;
            tsslblCommState.MouseLeave += tsslblCommState_MouseLeave;
            tsslblCommState.MouseHover += tsslblCommState_MouseHover;
            // 
            // tslblType
            // 
            tslblType.Name = "tslblType";
            tslblType.Size = new System.Drawing.Size(44, 17);
            tslblType.Text = "机型：";
            // 
            // tslblSoft
            // 
            tslblSoft.Name = "tslblSoft";
            tslblSoft.Size = new System.Drawing.Size(44, 17);
            tslblSoft.Text = "版本：";
            // 
            // toolStripStatusLabel3
            // 
            toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            toolStripStatusLabel3.Size = new System.Drawing.Size(721, 17);
            toolStripStatusLabel3.Spring = true;
            // 
            // tspgbProgress
            // 
            tspgbProgress.MarqueeAnimationSpeed = 10;
            tspgbProgress.Name = "tspgbProgress";
            tspgbProgress.Size = new System.Drawing.Size(300, 16);
            tspgbProgress.Step = 1;
            tspgbProgress.Visible = false;
            // 
            // tsslblVer
            // 
            tsslblVer.Name = "tsslblVer";
            tsslblVer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tsslblVer.Size = new System.Drawing.Size(68, 17);
            tsslblVer.Text = "软件版本：";
            // 
            // dockPanel1
            // 
            dockPanel1.DefaultFloatWindowSize = new System.Drawing.Size(950, 550);
            dockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            dockPanel1.DockBackColor = System.Drawing.Color.FromArgb(((int)((byte)(239)))
                                                                   , ((int)((byte)(239)))
                                                                   , ((int)((byte)(242)))
                );
            dockPanel1.Location = new System.Drawing.Point(0, 50);
            dockPanel1.Margin = new System.Windows.Forms.Padding(0);
            dockPanel1.Name = "dockPanel1";
            dockPanel1.Padding = new System.Windows.Forms.Padding(6);
            dockPanel1.ShowAutoHideContentOnHover = false;
            dockPanel1.Size = new System.Drawing.Size(984, 489);
            dockPanel1.TabIndex = 3;
            dockPanel1.Theme = vS2012LightTheme1;
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "openFileDialog1";
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(984, 561);
            Controls.Add(dockPanel1);
            Controls.Add(statusStrip1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            IsMdiContainer = true;
            MainMenuStrip = menuStrip1;
            Name = "MainForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "信捷变频器调试软件";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
