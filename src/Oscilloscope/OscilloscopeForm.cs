/*
 * Shows up to four sampled monitor parameters as curves in a docked window. The constructor
 * restores the channel, period and trigger settings from the OscilloscopeInfo and plots any
 * samples it already holds. Start copies the channel boxes into CurveInfos and passes the info to
 * OscilloscopeManager, which does the serial exchange. While sampling, timer1 pulls frames through
 * ReadSamples and AddPoints appends only the new points. Trigger controls write to OscInfo.Trigger
 * as they change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Definition.OscInfo;
using VariableFrequencyDrive.Utility;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;

namespace VariableFrequencyDrive.Oscilloscope
{
    /// <summary>
    /// 示波器：四个通道采样监视参数并画出曲线
    /// </summary>
    public partial class OscilloscopeForm : DockContent
    {
        /// <summary>
        /// Indexed by curve position in CurveDataList, not by channel; there are four entries to
        /// match the four channel boxes.
        /// </summary>
        private static readonly Color[] CurveColors = { Color.Red, Color.Blue, Color.Green, Color.Orange };
        /// <summary>
        /// Array index is the channel number that is stored in CurveInfo.Channel and that becomes
        /// the byte position in the channel configuration.
        /// </summary>
        private readonly ComboBox[] _channelBoxes;

        /// <summary>
        /// 窗口显示的示波器信息
        /// </summary>
        public OscilloscopeInfo OscInfo { get; }

        public OscilloscopeForm(OscilloscopeInfo oscInfo)
        {
            InitializeComponent();
            OscInfo = oscInfo;
            _channelBoxes = new[] { cmbChannel1, cmbChannel2, cmbChannel3, cmbChannel4 };
            for (int i = 0; i < _channelBoxes.Length; i++)
                FillChannel(_channelBoxes[i], oscInfo.CurveInfos.Find(c => c.Channel == i)?.SerialNum);
            nudPeriod.Value = oscInfo.SamplingPeriod;
            var trigger = oscInfo.Trigger;
            chkTrigger.Checked = trigger.Enabled;
            cmbTriggerChannel.SelectedIndex = trigger.TriggerChannel;
            cmbTriggerMode.SelectedIndex = trigger.IsLower ? 0 : 1;
            txtThreshold.Text = trigger.Threshold.ToString();
            zedGraph.GraphPane.Title.Text = "示波器";
            zedGraph.GraphPane.XAxis.Title.Text = "时间(ms)";
            zedGraph.GraphPane.YAxis.Title.Text = "数值";
            // Plots samples left in OscInfo from an earlier run.
            AddPoints();
        }

        /// <summary>
        /// 通道下拉框列出“无”和当前参数表的U0参数，并选中给定参数
        /// </summary>
        private static void FillChannel(ComboBox box, string serialNum)
        {
            box.Items.Clear();
            box.Items.Add("无");
            Project.Driver.ParameterList.GetGroupParams(MonitorGroup.U0.ToString()).ForEach(p => box.Items.Add(p.SerialNum + " " + p.Name));
            // The trailing space stops "U0-1" from matching "U0-10 …" in the prefix search; a miss
            // returns -1, which Math.Max turns into index 0 ("无"). For a null serial the search
            // text is " ", which no item starts with, so "无" is selected.
            box.SelectedIndex = Math.Max(0, box.FindString(serialNum + " "));
        }

        /// <summary>
        /// 连接驱动器或打开工程后参数表会变，展开时重新列出
        /// </summary>
        private void cmbChannel_DropDown(object sender, EventArgs e)
        {
            var box = (ComboBox)sender;
            // The text before the first space is the serial number, so the selection survives the
            // refill, or falls back to "无" if that parameter is gone.
            FillChannel(box, box.Text.Split(' ')[0]);
        }

        /// <summary>
        /// 把采样数据中还未画出的点加到曲线上并重画
        /// </summary>
        private void AddPoints()
        {
            var pane = zedGraph.GraphPane;
            for (int k = 0; k < OscInfo.CurveDataList.Count; k++)
            {
                // Curves are created in order, so curve k always pairs with CurveDataList[k].
                if (pane.CurveList.Count <= k)
                    pane.AddCurve(OscInfo.CurveDataList[k].SerialNum, new PointPairList(), CurveColors[k], SymbolType.None);
                var points = (PointPairList)pane.CurveList[k].Points;
                var values = OscInfo.CurveDataList[k].Values;
                // Starts at the number already plotted, so each tick adds only new samples; x is
                // index × period, e.g. sample 10 at period 2 is drawn at 20 ms.
                for (int j = points.Count; j < values.Count; j++)
                    points.Add(j * OscInfo.SamplingPeriod, values[j]);
            }
            ZedGraphEvent.ZedGraphResetScale(zedGraph);
        }

        /// <summary>
        /// 采样时锁定设置和缩放
        /// </summary>
        private void SetSampling(bool sampling)
        {
            foreach (var box in _channelBoxes)
                box.Enabled = !sampling;
            nudPeriod.Enabled = !sampling;
            btnStart.Enabled = !sampling;
            btnStop.Enabled = sampling;
            timer1.Enabled = sampling;
            ZedGraphEvent.ChangeZedGraphAttr(zedGraph, !sampling);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Checked before CurveInfos is touched, so a refused start leaves the saved settings
            // unchanged.
            if (!Project.SerialPortState)
            {
                Util.ShowInfoMsg(Lang.Tr(ErrorCode.UnConnect));
                return;
            }
            OscInfo.CurveInfos.Clear();
            for (int i = 0; i < _channelBoxes.Length; i++)
            {
                // Index 0 is "无", so only boxes with a chosen parameter become curves; with none
                // chosen Start still runs, with every channel unused.
                if (_channelBoxes[i].SelectedIndex > 0)
                    OscInfo.CurveInfos.Add(new CurveInfo { Channel = i, SerialNum = _channelBoxes[i].Text.Split(' ')[0] });
            }
            // Must be stored before Start, which sends it to the drive.
            OscInfo.SamplingPeriod = (ushort)nudPeriod.Value;
            ErrorCode err = OscilloscopeManager.Instance.Start(OscInfo);
            if (err != ErrorCode.Success)
            {
                Util.ShowInfoMsg(Lang.Tr(err));
                return;
            }
            // Start has replaced CurveDataList with empty data, so old curves are dropped and
            // AddPoints recreates them empty.
            zedGraph.GraphPane.CurveList.Clear();
            AddPoints();
            SetSampling(true);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            ErrorCode err = OscilloscopeManager.Instance.Stop();
            // Controls are unlocked even if the stop command failed, because the manager has
            // already cleared IsSampling.
            SetSampling(false);
            ZedGraphEvent.RefreshZed(zedGraph);
            if (err != ErrorCode.Success)
                Util.ShowInfoMsg(Lang.Tr(err));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Sampling can end outside this form, for example through the manager's Close; the
            // tick then unlocks the controls and SetSampling turns the timer off.
            if (!OscilloscopeManager.Instance.IsSampling)
            {
                SetSampling(false);
                return;
            }
            OscilloscopeManager.Instance.ReadSamples();
            AddPoints();
        }

        private void chkTrigger_CheckedChanged(object sender, EventArgs e)
        {
            OscInfo.Trigger.SetTriggerEnabled(chkTrigger.Checked);
        }

        private void cmbTriggerChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            OscInfo.Trigger.SetTriggerChannel((byte)cmbTriggerChannel.SelectedIndex);
        }

        private void cmbTriggerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            OscInfo.Trigger.SetTriggerIsLower(cmbTriggerMode.SelectedIndex == 0);
        }

        private void txtThreshold_Leave(object sender, EventArgs e)
        {
            // Validated only on leaving the box; a rejected text is replaced by the previous
            // threshold.
            if (!OscInfo.Trigger.SetTriggerThreshold(txtThreshold.Text, out string oldVal))
                txtThreshold.Text = oldVal;
        }

        private void zedGraph_MouseMove(object sender, MouseEventArgs e)
        {
            lblX.Text = "X：" + ZedGraphEvent.Coordinate(zedGraph, e.Location);
        }

        private void OscilloscopeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stop returns at once when not sampling, so closing an idle window sends nothing.
            OscilloscopeManager.Instance.Stop();
        }
    }
}
