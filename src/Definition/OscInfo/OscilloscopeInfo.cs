using System;
using System.Collections.Generic;

namespace VariableFrequencyDrive.Definition.OscInfo
{
    /// <summary>
    /// 示波器设置和采样数据，随工程文件保存
    /// </summary>
    [Serializable]
    public class OscilloscopeInfo
    {
        /// <summary>
        /// 各通道采样的监视参数
        /// </summary>
        public List<CurveInfo> CurveInfos = new List<CurveInfo>();
        /// <summary>
        /// 各曲线的采样数据
        /// </summary>
        public List<CurveData> CurveDataList = new List<CurveData>();
        /// <summary>
        /// 触发器
        /// </summary>
        public TriggerInfo Trigger = new TriggerInfo();
        /// <summary>
        /// 采样周期(ms)
        /// </summary>
        public ushort SamplingPeriod = 1;
    }

    /// <summary>
    /// 一个通道采样的参数
    /// </summary>
    [Serializable]
    public class CurveInfo
    {
        public int Channel;
        public string SerialNum;
    }

    /// <summary>
    /// 一条曲线的采样值
    /// </summary>
    [Serializable]
    public class CurveData
    {
        public string SerialNum;
        public List<double> Values = new List<double>();
    }
}
