using VariableFrequencyDrive.Definition.ParamInfo;

namespace VariableFrequencyDrive.Definition
{
    /// <summary>
    /// 当前工程：驱动器参数、产品表、参数表和连接状态
    /// </summary>
    public static class Project
    {
        /// <summary>
        /// 当前驱动器工程
        /// </summary>
        public static DriverProject Driver = new DriverProject();
        /// <summary>
        /// 产品型号表
        /// </summary>
        public static ProductTable Product;
        /// <summary>
        /// 参数表
        /// </summary>
        public static XmlParameterList XmlParamList = new XmlParameterList();
        /// <summary>
        /// 是否已连接驱动器
        /// </summary>
        public static bool SerialPortState;
        /// <summary>
        /// 当前参数是否来自打开的文件
        /// </summary>
        public static bool IsOpenFile;
    }
}
