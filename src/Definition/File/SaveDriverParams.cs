using System;
using System.Collections.Generic;

namespace VariableFrequencyDrive.Definition.File
{
    /// <summary>
    /// 参数文件对象
    /// </summary>
    [Serializable]
    public class SaveDriverParams
    {
        /// <summary>
        /// 型号信息
        /// </summary>
        public ModelInfo ModelInfo;

        /// <summary>
        /// 参数值
        /// </summary>
        public List<DriverVal> DriverVals;
    }
}
