/*
 * Dockable window that lists the current project's monitor parameters and rereads each one from
 * the drive every 500 ms while it is open. A single shared instance is kept and rebuilt after
 * disposal. Rows are built once, on the first refresh, and each carries its DriveParam in Tag.
 */
using System;
using System.Windows.Forms;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Definition.ParamInfo;
using VariableFrequencyDrive.Utility;
using WeifenLuo.WinFormsUI.Docking;

namespace VariableFrequencyDrive.Monitor
{
    /// <summary>
    /// 监视器：窗口打开期间定时读取监视参数（MonitorGroup各组）并显示
    /// </summary>
    public partial class MonitorForm : DockContent
    {
        private static MonitorForm _instance;

        public static MonitorForm Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new MonitorForm();
                }
                return _instance;
            }
        }

        public MonitorForm()
        {
            InitializeComponent();
        }

        private void MonitorForm_Load(object sender, EventArgs e)
        {
            // Reads once right away, so values show before the first tick.
            RefreshValues();
            timer1.Start();
        }

        private void MonitorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the reads from continuing after the window has closed.
            timer1.Stop();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            RefreshValues();
        }

        /// <summary>
        /// 逐个读取监视参数并显示，读取失败的行显示错误信息。表格为空时先按当前工程建行：
        /// 实例可能在连接前就已创建（示波器按钮会查询它），工程到连接后才是驱动器的
        /// </summary>
        internal void RefreshValues()
        {
            if (dgvMonitor.Rows.Count == 0)
            {
                foreach (DriveParam p in Project.Driver.GetMonitorParams())
                {
                    // Add returns the new row's index, which is used to attach the parameter as
                    // the row's Tag.
                    dgvMonitor.Rows[dgvMonitor.Rows.Add(p.SerialNum, p.Name, null, p.Unit)].Tag = p;
                }
            }
            foreach (DataGridViewRow row in dgvMonitor.Rows)
            {
                var param = (DriveParam)row.Tag;
                // Each row is a separate request, so one failed read marks only that row.
                ErrorCode err = SerialComm.ReadWords(FunctionCode.ReadParaVal, param.ModbusAddress, 0, out ushort value);
                row.Cells[colValue.Index].Value = err == ErrorCode.Success ? Util.GetValue(param, value) : Lang.Tr(err);
            }
        }
    }
}
