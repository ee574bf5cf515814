using System;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Definition.OscInfo
{
    /// <summary>
    /// 触发器信息描述
    /// </summary>
    [Serializable]
    public class TriggerInfo
    {
        /// <summary>
        /// 触发通道
        /// </summary>
        public byte TriggerChannel;

        /// <summary>
        /// 触发阈值
        /// </summary>
        public double Threshold;

        /// <summary>
        /// 触发器是否为打开状态
        /// </summary>
        public bool Enabled;

        /// <summary>
        /// 波形是否小于阈值时触发，否则为大于阈值时触发
        /// </summary>
        public bool IsLower;

        /// <summary>
        /// 设置触发通道
        /// </summary>
        /// <param name="channel">触发通道</param>
        public void SetTriggerChannel(byte channel)
        {
            TriggerChannel = channel;
        }


        /// <summary>
        /// 设置触发阈值
        /// </summary>
        /// <param name="threshold">输入的阈值</param>
        /// <param name="showVal">触发器原来阈值</param>
        public bool SetTriggerThreshold(string threshold, out string showVal)
        {
            // showVal always receives the threshold held before this call, even when the new input
            // is accepted, so callers can restore the previous value on failure.
            showVal = Threshold.ToString();
            // Null or empty input returns false without an error message and leaves Threshold
            // unchanged.
            if (string.IsNullOrEmpty(threshold))
            {
                return false;
            }
            double value;
            // Parsing uses the current culture, so the decimal separator follows the system
            // settings.
            if (Double.TryParse(threshold, out value))
            {
                Threshold = value;
                return true;
            }
            // Only text that fails to parse shows an error; Threshold keeps its old value.
            Util.ShowErrMsg(Lang.Tr("触发器触发阈值设置错误，请重新设置。"));
            return false;
        }

        /// <summary>
        /// 设置是否启用触发器
        /// </summary>
        /// <param name="enabled">是否启用触发器</param>
        public void SetTriggerEnabled(bool enabled)
        {
            Enabled = enabled;
        }


        /// <summary>
        /// 设置是否小于阈值时触发
        /// </summary>
        /// <param name="isLower">是否小于阈值时触发</param>
        public void SetTriggerIsLower(bool isLower)
        {
            IsLower = isLower;
        }
    }
}
