/*
 * Describes one parameter as stored in the XML parameter table, with most fields as attributes and
 * the combo choices as repeated Item elements. ToDriveParam converts it into the runtime
 * DriveParam used by DriverParamsList, whose ReadFromXml filters on the SoftVer and ModelList
 * arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Definition.ParamInfo
{
    /// <summary>
    /// 参数表文件中的一个参数定义
    /// </summary>
    [Serializable]
    public class XmlParaItem
    {
        [XmlAttribute] public string SerialNum;
        [XmlAttribute] public string Name;
        [XmlAttribute] public ushort ModbusAddress;
        /// <summary>
        /// Stored as int here. DriverParamsList may later overwrite Max, Min and DefaultVal on the
        /// DriveParam with values read from the drive.
        /// </summary>
        [XmlAttribute] public int DefaultVal;
        [XmlAttribute] public int Max;
        [XmlAttribute] public int Min;
        [XmlAttribute] public bool IsUnsigned;
        [XmlAttribute] public bool IsHex;
        [XmlAttribute] public string Unit;
        [XmlAttribute] public string Description;
        [XmlAttribute] public bool IsHide;
        [XmlAttribute] public bool IsFixed;
        [XmlAttribute] public int ModifyStatus;
        /// <summary>
        /// 适用软件版本
        /// </summary>
        [XmlAttribute] public string[] SoftVer = new string[0];
        /// <summary>
        /// 适用机型
        /// </summary>
        [XmlAttribute] public string[] ModelList = new string[0];
        [XmlElement("Item")] public List<ItemStruct> ComboBoxItems = new List<ItemStruct>();

        public DriveParam ToDriveParam()
        {
            // The arrays and the item list are copied into new lists, so adding to or removing
            // from the runtime parameter's lists leaves this definition's lists unchanged.
            return new DriveParam
            {
                SerialNum = SerialNum,
                Name = Name,
                ModbusAddress = ModbusAddress,
                DefaultVal = DefaultVal,
                Max = Max,
                Min = Min,
                IsUnsigned = IsUnsigned,
                IsHex = IsHex,
                Unit = Unit,
                Description = Description,
                IsHide = IsHide,
                IsFixed = IsFixed,
                ModifyStatus = ModifyStatus,
                SoftVer = SoftVer.ToList(),
                ModelList = ModelList.ToList(),
                ComboBoxItems = new List<ItemStruct>(ComboBoxItems),
            };
        }
    }
}
