using System.Collections.Generic;
using System.Drawing;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Definition.ParamInfo
{
    /// <summary>
    /// Definition of one drive parameter as loaded from the parameter table; the limits, display
    /// format and ModifyStatus drive how edits are checked and shown.
    /// </summary>
    public class DriveParam
    {
        /// <summary>
        /// 组+组内序号
        /// </summary>
        public string SerialNum;
        /// <summary>
        /// 参数名称
        /// </summary>
        public string Name;
        /// <summary>
        /// MODBUS通讯地址
        /// </summary>
        public ushort ModbusAddress;
        /// <summary>
        /// 缺省值
        /// </summary>
        public int DefaultVal;
        /// <summary>
        /// 最大值
        /// </summary>
        public int Max;
        /// <summary>
        /// 最小值
        /// </summary>
        public int Min;
        /// <summary>
        /// 是否无符号数
        /// </summary>
        public bool IsUnsigned;
        /// <summary>
        /// 是否已十六进制显示
        /// true表示十六进制，false表示十进制
        /// </summary>
        public bool IsHex;
        /// <summary>
        /// 参数单位
        /// </summary>
        public string Unit;
        /// <summary>
        /// 参数说明
        /// </summary>
        public string Description;
        /// <summary>
        /// 数据起始位
        /// </summary>
        public int StartBit;
        /// <summary>
        /// 数据长度
        /// </summary>
        public int BitLength;
        /// <summary>
        /// 是否隐藏
        /// 如为true则不显示
        /// </summary>
        public bool IsHide;
        /// <summary>
        /// 是否固定
        /// 如为true则不能修改
        /// </summary>
        public bool IsFixed;
        /// <summary>
        /// 参数类型
        /// RWS:通过上位机可写，通过数字键盘可写，可保存
        /// RS:通过上位机可写，通过数字键盘可读不可写，可保存
        /// RO:通过上位机可读不可写，通过数字键盘可读不可读，不可保存
        /// WO:通过上位机可写，通过数字键盘可读不可读，不可保存
        /// </summary>
        public int ModifyStatus; //0可写 1机器运行中不能设置 2只读 3上位机只写
        /// <summary>
        /// 适用软件版本
        /// </summary>
        public List<string> SoftVer;

        /// <summary>
        /// 参数显示颜色
        /// 可读写：白色
        /// 机器运行中不能设置：淡绿色
        /// 只读：凝胶蓝
        /// 只写：苹果绿
        /// </summary>
        public Color ShowColor
        {
            get
            {
                // ModifyStatus values outside 0..3 fall through to the same white colour as a
                // writable parameter.
                if (ModifyStatus == 0)
                {
                    return Color.White;
                }
                else if (ModifyStatus == 1)
                {
                    return Util.ShowColor.UnRunColor;
                }
                else if (ModifyStatus == 2)
                {
                    return Util.ShowColor.ReadOnlyColor;
                }
                else if (ModifyStatus == 3)
                {
                    return Util.ShowColor.WriteOnlyColor;
                }
                else
                {
                    return Color.White;
                }
            }
        }
        /// <summary>
        /// 该参数是否只读
        /// 对应与参数设置页面
        /// </summary>
        public bool ReadOnly => ModifyStatus == 2;
        /// <summary>
        /// 该参数是否只写
        /// 对应与参数设置页面
        /// </summary>
        public bool WriteOnly => ModifyStatus == 3;
        /// <summary>
        /// 非常用参数时才有定义ComboBox项列表
        /// </summary>
        public List<ItemStruct> ComboBoxItems = new List<ItemStruct>();
        /// <summary>
        /// 该参数是否为监控参数
        /// </summary>
        public bool IsMonitor => SerialNum.Substring(0, 1) == "U";
        /// <summary>
        /// 驱动器中的16位字对应的参数值，有符号参数按16位有符号数
        /// </summary>
        public int ToValue(ushort word) => IsUnsigned ? word : (short)word;
        /// <summary>
        /// 适用机型
        /// </summary>
        public List<string> ModelList = new List<string>();
    }
}
