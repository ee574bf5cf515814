using System;
using System.Collections.Generic;
using VariableFrequencyDrive.Definition.OscInfo;

namespace VariableFrequencyDrive.Definition.File
{
    /// <summary>
    /// 工程数据对象
    /// </summary>
    [Serializable]
    public class EngineeringData
    {
        /// <summary>
        /// 型号信息
        /// </summary>
        public ModelInfo ModelInfo;

        /// <summary>
        /// 配置表数据
        /// </summary>
        public List<DriverVal> DriverVals;

        /// <summary>
        /// 波形数据
        /// </summary>
        public OscilloscopeInfo Oscilloscope;
    }
}
