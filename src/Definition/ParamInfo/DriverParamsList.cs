/*
 * Keeps the parameter definitions that apply to one model and software version, filled by
 * ReadFromXml, and answers lookups by number or by group. GetParams returns a new list holding the
 * same definitions. Editing an item changes the stored definition, but adding or removing items
 * does not change the stored list.
 */
using System.Collections.Generic;
using System.Linq;

namespace VariableFrequencyDrive.Definition.ParamInfo
{
    /// <summary>
    /// 当前机型和软件版本适用的参数定义
    /// </summary>
    public class DriverParamsList
    {
        private List<DriveParam> _params = new List<DriveParam>();

        /// <summary>
        /// 不隐藏的参数个数
        /// </summary>
        public int UnHideCount => _params.Count(p => !p.IsHide);

        public bool IsExistParam(string serialNum)
        {
            return _params.Exists(p => p.SerialNum == serialNum);
        }

        public DriveParam GetDriverParam(string serialNum)
        {
            return _params.Find(p => p.SerialNum == serialNum);
        }

        public List<DriveParam> GetParams()
        {
            return new List<DriveParam>(_params);
        }

        /// <summary>
        /// 组内参数，如"P0"、"U0"
        /// </summary>
        public List<DriveParam> GetGroupParams(string group)
        {
            // A plain prefix test, so a group name matches any number that starts with it, for
            // example "P1" matches "P12-03".
            return _params.FindAll(p => p.SerialNum.StartsWith(group));
        }

        /// <summary>
        /// 以缺省值生成的参数值列表
        /// </summary>
        public List<DriverVal> GetDriverVals()
        {
            return _params.ConvertAll(p => new DriverVal(p.SerialNum, p.DefaultVal, false));
        }

        /// <summary>
        /// 从参数表中取出机型和软件版本都适用的参数
        /// </summary>
        public void ReadFromXml(string driverType, string softVer, XmlParameterList xml)
        {
            // A parameter is kept only when both of its lists contain the exact model and version
            // strings. The result replaces any earlier definitions.
            _params = xml.Paras.FindAll(item => item.ModelList.Contains(driverType) && item.SoftVer.Contains(softVer))
                .ConvertAll(item => item.ToDriveParam());
        }

        /// <summary>
        /// 以驱动器读到的上下限和缺省值更新参数定义，有符号参数按16位有符号数
        /// </summary>
        public void SetMaxMinDefaultVal(string serialNum, ushort max, ushort min, ushort defaultVal)
        {
            var param = GetDriverParam(serialNum);
            // Unknown numbers are ignored.
            if (param == null) return;
            param.Max = param.ToValue(max);
            param.Min = param.ToValue(min);
            param.DefaultVal = param.ToValue(defaultVal);
        }

        public ushort GetModbusAddr(string serialNum)
        {
            // An unknown number makes GetDriverParam return null, so this throws; check
            // IsExistParam first.
            return GetDriverParam(serialNum).ModbusAddress;
        }
    }
}
