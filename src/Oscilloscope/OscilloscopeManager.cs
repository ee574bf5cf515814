/*
 * Keeps the single oscilloscope window and runs the sampling exchange over SerialComm. Start
 * pauses the main form's status polling, sends channel, period and start commands, and resumes
 * polling only if that fails; Stop resumes it afterwards. IsSampling is the shared flag the form's
 * timer reads to know when to unlock its controls.
 */
using System;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Definition.OscInfo;
using VariableFrequencyDrive.Utility;
using WeifenLuo.WinFormsUI.Docking;

namespace VariableFrequencyDrive.Oscilloscope
{
    /// <summary>
    /// 示波器窗口管理和采样
    /// </summary>
    public class OscilloscopeManager
    {
        private static OscilloscopeManager _instance;
        private OscilloscopeForm _form;
        private OscilloscopeInfo _info;

        /// <summary>
        /// Created on first access and then reused.
        /// </summary>
        public static OscilloscopeManager Instance => _instance ?? (_instance = new OscilloscopeManager());

        /// <summary>
        /// 是否正在采样
        /// </summary>
        public bool IsSampling { get; private set; }

        /// <summary>
        /// 以文档方式显示该示波器信息的窗口
        /// </summary>
        public void ShowForm(DockPanel dockPanel, OscilloscopeInfo oscInfo)
        {
            // The current window is reused only if it is still alive and shows the same info;
            // otherwise Close stops sampling and closes it before a new one is made.
            if (_form == null || _form.IsDisposed || _form.OscInfo != oscInfo)
            {
                Close();
                _form = new OscilloscopeForm(oscInfo);
            }
            _form.Show(dockPanel, DockState.Document);
        }

        /// <summary>
        /// 停止状态查询，设置通道和采样周期后开始采样，之前的采样数据清空
        /// </summary>
        public ErrorCode Start(OscilloscopeInfo info)
        {
            NotifyManager.MainForm.OnCloseTimer(this, EventArgs.Empty);
            _info = info;
            // One empty CurveData per CurveInfo, in the same order, replaces any earlier samples.
            info.CurveDataList = info.CurveInfos.ConvertAll(c => new CurveData { SerialNum = c.SerialNum });
            // 通道字节：U0参数的序号，FF为不用
            byte[] channels = { 0xFF, 0xFF, 0xFF, 0xFF };
            // The number after '-' becomes the channel byte, e.g. "U0-12" gives 12 at position
            // Channel; without '-', IndexOf gives -1 and the whole serial is parsed.
            info.CurveInfos.ForEach(c => channels[c.Channel] = byte.Parse(c.SerialNum.Substring(c.SerialNum.IndexOf('-') + 1)));
            // The four bytes are packed into one int in machine byte order; on little-endian {5,
            // FF, FF, FF} becomes 0xFFFFFF05.
            ErrorCode err = SerialComm.WriteWord(FunctionCode.ChannelConfig, 0, BitConverter.ToInt32(channels, 0));
            if (err == ErrorCode.Success)
                err = SerialComm.WriteWord(FunctionCode.OscParamConfig, 0, info.SamplingPeriod);
            if (err == ErrorCode.Success)
                err = SerialComm.WriteWord(FunctionCode.OscStart, 0, 0);
            // True only when all three writes succeeded; each write is skipped after the first
            // failure.
            IsSampling = err == ErrorCode.Success;
            if (!IsSampling)
                NotifyManager.MainForm.OnOpenTimer(this, EventArgs.Empty);
            return err;
        }

        /// <summary>
        /// 取出已收到的采样帧，加到各曲线
        /// </summary>
        public ErrorCode ReadSamples()
        {
            ErrorCode err = SerialComm.ReadSampleData(out ushort[] words);
            // The form's timer ignores the returned code.
            _info.AddSamples(words);
            return err;
        }

        /// <summary>
        /// 正在采样时停止采样，恢复状态查询
        /// </summary>
        public ErrorCode Stop()
        {
            if (!IsSampling) return ErrorCode.Success;
            // Cleared before the stop command, so the form's timer unlocks the controls even if
            // every retry fails.
            IsSampling = false;
            // 停止命令发出后、应答之前可能还有一帧采样数据到达，读到的不是应答时重发
            ErrorCode err = ErrorCode.Success;
            // err keeps the last attempt's code; with a RetryNum of zero, Success is returned.
            for (int i = 0; i < SerialComm.RetryNum; i++)
            {
                err = SerialComm.WriteWord(FunctionCode.OscStop, 0, 0);
                if (err == ErrorCode.Success) break;
            }
            NotifyManager.MainForm.OnOpenTimer(this, EventArgs.Empty);
            return err;
        }

        /// <summary>
        /// 停止采样并关闭窗口
        /// </summary>
        public void Close()
        {
            Stop();
            _form?.Close();
        }
    }
}
