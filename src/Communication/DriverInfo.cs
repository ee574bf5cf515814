/*
 * Reads the connected drive's model word and software version over the serial link, matches the
 * model against the product table and stores the result in the shared ModelInfo. The connect
 * dialog calls ReadModelInfo right after SerialComm.Init. CommStatus is a one-word link test.
 */
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Definition.ParamInfo;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Communication
{
    /// <summary>
    /// 已连接驱动器的型号和通信状态
    /// </summary>
    public static class DriverInfo
    {
        /// <summary>
        /// 软件版本号所在的只读寄存器
        /// </summary>
        private const ushort SoftVerAddress = 0x2000;

        /// <summary>
        /// 已连接驱动器的型号信息
        /// </summary>
        public static ModelInfo ModelInfo = new ModelInfo();

        /// <summary>
        /// 读取驱动器型号字和软件版本；型号不在产品表中时返回false
        /// </summary>
        public static bool ReadModelInfo(out string errMsg)
        {
            errMsg = null;
            // If either read fails, control falls through to the shared error message built from
            // the returned code.
            ErrorCode err = SerialComm.ReadWords(FunctionCode.ModelVersion, 0, 0, out ushort word);
            if (err == ErrorCode.Success)
            {
                err = SerialComm.ReadWords(FunctionCode.ReadParaVal, SoftVerAddress, 0, out ushort version);
                if (err == ErrorCode.Success)
                {
                    // 型号字：15-12位产品代码，11-8位机型，7-0位功率段
                    if (!Project.Product.FindModel((ushort)((word >> 8) & 0x0F), (ushort)(word & 0xFF), (ushort)(word >> 12), out DriverModelInfo model))
                    {
                        // For word 0x1234, the lookup above got machine type 2, power segment 0x34
                        // and product code 1. An unmatched word is shown as four hex digits.
                        errMsg = string.Format("{0}：0x{1:X4}", Lang.Tr("不支持的驱动器型号"), word);
                        return false;
                    }
                    // The version key is the first two characters of the model name followed by
                    // the version word in decimal, so "AB" and 105 give "AB105".
                    ModelInfo = new ModelInfo
                    {
                        DriverType = model.ModelName,
                        SoftVer = SoftVerManager.GetRealSoftVer(model.ModelName.Substring(0, 2) + version),
                    };
                    return true;
                }
            }
            errMsg = Lang.Tr(err);
            return false;
        }

        /// <summary>
        /// 通信检测
        /// </summary>
        public static ErrorCode CommStatus()
        {
            return SerialComm.ReadWords(FunctionCode.CommTest, 0, 0, out _);
        }
    }
}
