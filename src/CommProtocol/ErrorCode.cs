namespace VariableFrequencyDrive.CommProtocol
{
    public enum ErrorCode : int
    {
        /// <summary>
        /// Codes below 0x80 are errors reported in the drive's reply; 0x80 and above are raised on
        /// the host side.
        /// </summary>
        Success             = 0x00,   // 成功
        /////********解析错误*******/////
        ReadWriteErr        = 0x01,   // 读写错误
        AddressErr          = 0x02,   // 地址错误
        ParameterErr        = 0x03,   // 参数错误
        SaveFuncCodeBusy    = 0x04,   // 保存功能参数时驱动器为忙状态
        ReadOnly            = 0x05,   // 变量只读
        CrcErr              = 0x06,   // 校验错误
        PwdErr              = 0x07,   // 密码错误
        SystemLocked        = 0x08,   // 系统锁定        
        /////********驱动解析错误*******/////
        OscRunning          = 0x80,   // 示波器运行中
        TimeOut             = 0x81,   // 超时
        UnKnowFunc          = 0x82,   // 未知功能码
        UnKnow              = 0x83,   // 未知
        RevcDataErr         = 0x84,   // 接收数据异常
        UnConnect           = 0x85,   // 连接串口失败
        SendDataErr         = 0x86,   // 发送数据失败
        /// <summary>
        /// SuccessConnected is a success state despite sitting in the host error range, so checks
        /// should not treat every nonzero code as a failure.
        /// </summary>
        SuccessConnected    = 0x87,   // 连接成功
        FailWrite           = 0x88,   // 写入变频器失败
        ReadDataErr         = 0x89    // 读取变频器失败
    }

    /// <summary>
    /// 功能码
    /// </summary>
    public enum FunctionCode : int
    {
        /// <summary>
        /// Numeric values are fixed by position; reordering or inserting members changes the code
        /// sent for each operation.
        /// </summary>
        ModelVersion        = 0,      // 型号版本
        LowerLimit          = 1,      // 下限
        UpperLimit          = 2,      // 上限
        FactoryDefault      = 3,      // 出厂默认
        Attributes          = 4,      // 属性
        U0Attributes        = 5,      // 用监属性
        ReadParaVal         = 6,      // 读取参数        
        WriteParaVal        = 7,      // 写入参数
        CommTest            = 8,      // 通讯检测
        ChannelConfig       = 9,      // 波形采样通道配置
        OscParamConfig      = 10,     // 波形采样参数配置
        OscStart            = 11,     // 波形开始
        OscStop             = 12,     // 波形停止
        ReceiveSampleData   = 13,     // 获取采样数据
    }
}
