/*
 * Holds oscilloscope settings and captured curves, which are saved with the project, and sorts raw
 * sample words into curves. Words arrive interleaved in groups of four, one word per channel.
 * CurveInfos and CurveDataList are paired by index, so they must be the same length before
 * AddSamples runs.
 */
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
        /// 各曲线的采样数据，与CurveInfos一一对应
        /// </summary>
        public List<CurveData> CurveDataList = new List<CurveData>();
        /// <summary>
        /// 触发器
        /// </summary>
        public TriggerInfo Trigger = new TriggerInfo();
        /// <summary>
        /// 采样周期(ms)
        /// </summary>
        public ushort SamplingPeriod = 10;

        /// <summary>
        /// 把采样字按通道分到各曲线（第i个字属于通道i%4）；触发器打开时，
        /// 从触发通道第一个小于(大于)阈值的采样起保存
        /// </summary>
        public void AddSamples(ushort[] words)
        {
            // Once any curve holds data, the trigger has already fired, so later batches are
            // stored from their first group.
            bool triggered = !Trigger.Enabled || CurveDataList.Exists(d => d.Values.Count > 0);
            // A trailing partial group is dropped: 10 words give groups at 0 and 4, and words 8
            // and 9 are ignored.
            for (int i = 0; i + 3 < words.Length; i += 4)
            {
                double v = words[i + Trigger.TriggerChannel];
                // After the first matching group, triggered stays true for the rest of the batch.
                triggered = triggered || (Trigger.IsLower ? v < Trigger.Threshold : v > Trigger.Threshold);
                if (!triggered) continue;
                for (int k = 0; k < CurveInfos.Count; k++)
                {
                    CurveDataList[k].Values.Add(words[i + CurveInfos[k].Channel]);
                }
            }
        }
    }

    /// <summary>
    /// 一个通道采样的参数
    /// </summary>
    [Serializable]
    public class CurveInfo
    {
        /// <summary>
        /// 通道(0-3)
        /// </summary>
        public int Channel;
        /// <summary>
        /// 监视参数编号，如"U0-05"
        /// </summary>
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
