/*
 * Keeps a drive's parameter definitions together with four value lists, and keeps those lists in
 * step as values are read, edited, compared and saved. DriverValueList mirrors what the drive
 * holds and InterfaceValueList holds what the editor shows. ModifyValuesList holds interface
 * entries whose value differs from the drive's. WriteOnlyValuesList holds pending values for
 * write-only parameters, which are never compared with a drive value. Edits enter through
 * EditDriverParamValue and readbacks through ReadDriverValues or Update, and each of these brings
 * ModifyValuesList up to date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Definition.File;
using VariableFrequencyDrive.Definition.OscInfo;
using VariableFrequencyDrive.Definition.ParamInfo;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Definition
{
    /// <summary>
    /// Entries in every value list are matched by SerialNum, and the lookups here act on the first
    /// match, so each serial number is expected once per list.
    /// </summary>
    public class DriverProject
    {
        /// <summary>
        /// 参数定义
        /// </summary>
        public DriverParamsList ParameterList = new DriverParamsList();
        /// <summary>
        /// 驱动器内部参数
        /// </summary>
        public List<DriverVal> DriverValueList = new List<DriverVal>();
        /// <summary>
        /// 当前所有参数列表
        /// </summary>
        public List<DriverVal> InterfaceValueList = new List<DriverVal>();
        /// <summary>
        /// 已修改未保存参数列表
        /// </summary>
        public List<DriverVal> ModifyValuesList = new List<DriverVal>();
        /// <summary>
        /// 只写参数列表
        /// </summary>
        public List<DriverVal> WriteOnlyValuesList = new List<DriverVal>();
        /// <summary>
        /// 当前机型模式参数
        /// </summary>
        public ModelInfo ModelInfo = new ModelInfo();
        /// <summary>
        /// 当前示波器通道参数
        /// </summary>
        public OscilloscopeInfo OscInfo = new OscilloscopeInfo();

        public int UnHideCount => ParameterList.UnHideCount;
        #region 参数列表编辑
        /// <summary>
        /// 修改目标编辑框的参数值
        /// </summary>
        public bool EditDriverParamValue(string serialNum, string val, out string errMsg)
        {
            errMsg = null;
            // An unknown serial number is rejected before parsing, so GetDriverParam below is only
            // reached for a defined parameter.
            if (!ParameterList.IsExistParam(serialNum))
            {
                errMsg = Lang.Tr("不存在该参数");
                return false;
            }
            var param = ParameterList.GetDriverParam(serialNum);
            // On a parse or range failure, errMsg comes from ValueParse and no list is touched.
            if (!ValueParse(param, val, out var realVal, out errMsg))
            {
                return false;
            }
            // IsUser is carried over from the interface entry, so routing the edit through the
            // list updates below does not reset the user-selected flag.
            var parm = new DriverVal
            {
                SerialNum = serialNum,
                Value = realVal,
                IsUser = InterfaceValueList.Exists(v => v.SerialNum == serialNum && v.IsUser)
            };
            // Write-only parameters skip the drive comparison and are kept only in
            // WriteOnlyValuesList; the raw text is passed so that an empty box can withdraw the
            // pending write.
            if (param.WriteOnly)
            {
                UpdateWriteOnlyParas(val, parm);
            }
            else
            {
                // Compares the new value against DriverValueList, not the interface, so editing a
                // value back to what the drive holds clears its pending entry.
                UpdateModifiedParas(parm);
                UpdateCurrentParas(parm);
                // After UpdateCurrentParas this finds no unequal entry for the value, so in
                // practice it only copies IsUser, which the new DriverVal takes from the interface.
                ParamsListUpdate(InterfaceValueList, parm);
            }

            return true;
        }

        /// <summary>
        /// A parameter counts as modified while it has an entry in either pending list.
        /// </summary>
        public bool IsModify(string serialNum)
        {
            return ModifyValuesList.Exists(item => item.SerialNum == serialNum) ||
                   WriteOnlyValuesList.Exists(item => item.SerialNum == serialNum);
        }
        /// <summary>
        /// 将常用列表和普通列表中对应参数的状态设置为常用或者普通
        /// </summary>
        /// <param name="serialNum">参数编号</param>
        /// <param name="isUser">true:常用true,false:常用false</param>
        public void SetUserSelected(string serialNum, bool isUser)
        {
            //1.从内部参数列表
            var index = DriverValueList.FindIndex(t => t.SerialNum.Equals(serialNum));
            // Both lists are updated independently, and a serial number missing from one is
            // skipped there; entries in the two pending lists keep their old IsUser. The User view
            // reads the flag from DriverValueList, so this step is what makes the change show
            // there.
            if (index != -1)
            {
                DriverValueList[index].IsUser = isUser;
            }
            //2.从全部参数列表
            index = InterfaceValueList.FindIndex(t => t.SerialNum.Equals(serialNum));
            if (index != -1)
            {
                InterfaceValueList[index].IsUser = isUser;
            }
        }
        /// <summary>
        /// 解析输入框中的值
        /// </summary>
        /// <param name="param">参数定义</param>
        /// <param name="val">输入框中值</param>
        /// <param name="realval">实际数值</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        private bool ValueParse(DriveParam param, string val, out int realval, out string errMsg)
        {
            errMsg = null;
            realval = 0;
            try
            {
                // Empty input for a write-only parameter is replaced by its default, formatted the
                // same way as a stored value, so it still goes through parsing and the range
                // check.
                if (string.IsNullOrEmpty(val) && param.WriteOnly)
                {
                    val = Util.GetValue(param, param.DefaultVal);
                }
                // Hex parameters parse in base 16 and all others in base 10. For example, "1F"
                // gives 31 when IsHex is set and throws in int.Parse otherwise.
                realval = param.IsHex ? Convert.ToInt32(val, 16) : int.Parse(val);
                var min = param.Min;
                var max = param.Max;
                // Both bounds are inclusive: with Min 0 and Max 100, an input of 100 passes and
                // 101 fails.
                if (realval < min || realval > max)
                {
                    errMsg = Lang.Tr("设置值超出范围！！！");
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception from formatting or parsing becomes one generic message, and
                // realval is 0 here.
                errMsg = Lang.Tr("设置值设置错误！！！");
                return false;
            }
        }
        #endregion
        #region 当前参数更新

        private static void ParamsListUpdate(List<DriverVal> paramsList, DriverVal para)
        {
            // This step changes the value only when the first entry with this serial number
            // differs. The next step copies IsUser to the first entry with the serial number,
            // whatever its value. A serial number absent from the list is never added.
            var index = paramsList.FindIndex(para.IsUnEqualValue);
            if (index != -1)
            {
                paramsList[index].Value = para.Value;
            }
            index = paramsList.FindIndex(item => item.SerialNum.Equals(para.SerialNum));
            if (index != -1)
            {
                paramsList[index].IsUser = para.IsUser;
            }
        }
        /// <summary>
        /// 更新参数值dll调用接口
        /// </summary>
        public void Update(DriverVal driverVal, bool isChangeInterFace)
        {
            // DriverValueList always takes the new value, but InterfaceValueList only does when
            // isChangeInterFace is set. In that case an edit on screen stays, and RefreshModify
            // lists it because the two lists now disagree: an interface value of 60 against a read
            // value of 50 gives a pending 60.
            ParamsListUpdate(DriverValueList, driverVal);
            if (isChangeInterFace)
            {
                ParamsListUpdate(InterfaceValueList, driverVal);
            }
            RefreshModify();
        }
        /// <summary>
        /// 更新修改参数列表
        /// </summary>
        private void RefreshModify()
        {
            // Rebuilds the list from scratch, so ModifyValuesList follows InterfaceValueList order
            // and holds new DriverVal objects. An interface entry with no drive counterpart adds
            // nothing.
            ModifyValuesList.Clear();
            InterfaceValueList.ForEach(i =>
            {
                var index = DriverValueList.FindIndex(i.IsUnEqualValue);
                if (index != -1)
                {
                    ModifyValuesList.Add(new DriverVal(i.SerialNum, i.Value, i.IsUser));
                }
            });
        }

        private void UpdateModifiedParas(DriverVal parm)
        {
            // Example with a drive value of 50: editing to 60 adds the entry, editing to 70
            // updates it in place, and editing back to 50 removes it. A serial number absent from
            // DriverValueList is never added.
            var index = ModifyValuesList.FindIndex(item => item.SerialNum == parm.SerialNum);
            if (index == -1)
            {
                if (DriverValueList.Exists(parm.IsUnEqualValue))
                {
                    ModifyValuesList.Add(parm);
                }
            }
            else
            {
                ModifyValuesList[index].Value = parm.Value;
                if (!DriverValueList.Exists(parm.IsUnEqualValue))
                {
                    ModifyValuesList.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// 更新只写列表
        /// </summary>
        /// <param name="val"></param>
        /// <param name="parm"></param>
        private void UpdateWriteOnlyParas(string val, DriverVal parm)
        {
            // Empty text withdraws the write: it adds nothing when no write is pending and removes
            // the entry when one is. Non-empty text adds the entry or overwrites its value.
            var index = WriteOnlyValuesList.FindIndex(item => item.SerialNum == parm.SerialNum);
            if (index == -1)
            {
                if (!string.IsNullOrEmpty(val))
                {
                    WriteOnlyValuesList.Add(parm);
                }
            }
            else
            {
                WriteOnlyValuesList[index].Value = parm.Value;
                if (string.IsNullOrEmpty(val))
                {
                    WriteOnlyValuesList.RemoveAt(index);
                }
            }
        }

        private void UpdateCurrentParas(DriverVal parm)
        {
            // Only the value changes here; IsUser is set by the ParamsListUpdate call that follows
            // in EditDriverParamValue.
            var index = InterfaceValueList.FindIndex(parm.IsUnEqualValue);
            if (index == -1)
            {
                return;
            }
            InterfaceValueList[index].Value = parm.Value;
        }
        #endregion
        #region 驱动器内部参数与Excel同步
        /// <summary>
        /// 读取所有参数
        /// </summary>
        public ErrorCode ReadDriverValues(out string errMsg, Util.Action processbarNotify = null)
        {
            // Both lists are replaced before the read, so on failure they stay empty and the
            // method returns without notifying. ModifyValuesList is kept in either case.
            DriverValueList = new List<DriverVal>();
            InterfaceValueList = new List<DriverVal>();
            var errCode = SerialComm.ReadMultParams(FunctionCode.ReadParaVal, ParameterList.GetParams(),
                out var readParaValResult,out errMsg, processbarNotify);
            if (errCode != ErrorCode.Success)
            {
                return errCode;
            }
            readParaValResult.ForEach(p =>
            {
                // Each result goes into the two lists as separate objects, so edits to the
                // interface entry cannot change the drive copy it is compared against.
                DriverValueList.Add(new DriverVal(p.SerialNum, p.Value, p.IsUser));
                InterfaceValueList.Add(new DriverVal(p.SerialNum, p.Value, p.IsUser));
                // A freshly read parameter has equal drive and interface values, so any pending
                // change for it is dropped. Entries for parameters the read did not return stay
                // pending.
                var index = ModifyValuesList.FindIndex(m => m.SerialNum.Equals(p.SerialNum));
                if (index != -1)
                {
                    ModifyValuesList.RemoveAt(index);
                }
            });
            Util.SortList(ModifyValuesList);
            NotifyManager.ReadWriteRefresh.Notify(null, null);

            return errCode;
        }
        #endregion
        #region XML解析

        public void ReadXmlParams(XmlParameterList xml)
        {
            // Passes the current ModelInfo's DriverType and SoftVer, so ModelInfo must be set
            // before this call.
            ParameterList.ReadFromXml(ModelInfo.DriverType, ModelInfo.SoftVer, xml);
        }
        /// <summary>
        ///     获取参数分组列表，同时也确定了当前正在显示的驱动参数
        /// </summary>
        public Dictionary<string, List<string>> GetParamGroup(ShowMode showMode)
        {
            var groups = new Dictionary<string, List<string>>();
            var driverParams = GetShowDriveParams(showMode);

            var tmpstr = new List<string>();
            driverParams.ForEach(item =>
            {
                // Each serial number needs at least two characters, or Substring throws. The first
                // two characters name the group, such as "F0" for "F0.01".
                var str = item.SerialNum.Substring(0, 2);
                if (!tmpstr.Contains(str))
                {
                    tmpstr.Add(str);
                }
            });

            // The where clause keeps every collected prefix, because each came from a visible
            // serial number. Prefixes are then keyed by their first character, in order of first
            // appearance: "F0.01", "F0.02", "F1.00" and "U0.03" give {"F": ["F0", "F1"], "U":
            // ["U0"]}.
            foreach (var s in
                from s in tmpstr
                where driverParams.Exists(item => item.SerialNum.Contains(s))
                select s)
            {
                var key = s.Substring(0, 1);
                if (!groups.ContainsKey(key))
                {
                    groups.Add(key, new List<string>());
                }
                groups[key].Add(s);
            }
            return groups;
        }

        /// <summary>
        ///     根据当前是全部、比较还是常用获取当前显示的驱动器参数
        /// </summary>
        /// <returns></returns>
        private List<DriverVal> GetShowDriveParams(ShowMode showMode)
        {
            // All modes draw from DriverValueList and drop hidden definitions.
            switch (showMode)
            {
                case ShowMode.All:
                    return DriverValueList.FindAll(item =>
                    {
                        var driverParam = ParameterList.GetDriverParam(item.SerialNum);
                        return !driverParam.IsHide;
                    });
                // Compares formatted text rather than raw numbers: a parameter shows when its
                // default and its drive value format to different strings.
                case ShowMode.Compared:
                    return DriverValueList.FindAll(item =>
                    {
                        var driverParam = ParameterList.GetDriverParam(item.SerialNum);
                        return !driverParam.IsHide && Util.GetValue(driverParam, driverParam.DefaultVal) !=
                               Util.GetValue(driverParam, item.Value);
                    });
                // Uses the IsUser flag of the drive-side entry.
                case ShowMode.User:
                    return DriverValueList.FindAll(item =>
                    {
                        var driverParam = ParameterList.GetDriverParam(item.SerialNum);
                        return !driverParam.IsHide && item.IsUser;
                    });
                // An unrecognised mode gives an empty list, so GetParamGroup returns no groups and
                // GetParams returns nothing.
                default:
                    return new List<DriverVal>();
            }
        }
        /// <summary>
        /// Definitions are appended group by group in the given order, so a group repeated in
        /// strList contributes its definitions twice.
        /// </summary>
        public List<DriveParam> GetDriveParams(List<string> strList)
        {
            var tmpList = new List<DriveParam>();
            strList.ForEach(str =>
            {
                tmpList.AddRange(ParameterList.GetGroupParams(str));
            });
            return tmpList;
        }
        /// <summary>
        ///     根据给出的组获取驱动参数和当前参数
        /// </summary>
        public void GetParams(ShowMode showMode, List<string> strList, out List<DriverVal> driverVals, out List<DriverVal> interfaceVals)
        {
            // Visibility always comes from the drive-side list for showMode, so an interface entry
            // passes only if its serial number is visible there.
            var driver = new List<DriverVal>();
            var form = new List<DriverVal>();
            var tmp = GetShowDriveParams(showMode);
            strList.ForEach(
                str =>
                {
                    // Contains matches anywhere in the serial number. An entry that matches two
                    // strings in strList, such as "F" and "F0" for "F0.01", is collected once per
                    // match.
                    driver.AddRange(DriverValueList.FindAll(item => item.SerialNum.Contains(str)));
                    //当前参数可能包含过滤功能选出的参数
                    form.AddRange(InterfaceValueList.FindAll(item => item.SerialNum.Contains(str)));
                });
            driverVals = driver.FindAll(item => tmp.Exists(obj => obj.SerialNum.Equals(item.SerialNum)));
            interfaceVals = form.FindAll(item => tmp.Exists(obj => obj.SerialNum.Equals(item.SerialNum)));
        }
        #endregion
        #region Excel比较
        /// <summary>
        /// Both pending lists are sorted in place, so calling this also reorders them for later
        /// callers.
        /// </summary>
        public List<DifParaData> ParameterCompare()
        {
            var diffParas = new List<DifParaData>();
            Util.SortList(ModifyValuesList);
            Util.SortList(WriteOnlyValuesList);
            ModifyValuesList.ForEach(t =>
            {
                // Entries with no drive value or no definition are skipped. Each row pairs the
                // drive value with the pending value, both formatted with the parameter's
                // definition.
                var index = DriverValueList.FindIndex(d => d.SerialNum.Equals(t.SerialNum));
                if (index == -1)
                {
                    return;
                }
                if (!ParameterList.IsExistParam(t.SerialNum))
                {
                    return;
                }
                var defPara = ParameterList.GetDriverParam(t.SerialNum);
                var driverPara = Util.GetValue(defPara, DriverValueList[index].Value);
                var interfacePara = Util.GetValue(defPara, t.Value);
                var dif = new DifParaData(t.SerialNum, defPara.Name, driverPara, interfacePara);
                diffParas.Add(dif);
            });
            //增加只写参数列表，不需要比较驱动器中的参数大小
            WriteOnlyValuesList.ForEach(t =>
            {
                if (!ParameterList.IsExistParam(t.SerialNum))
                {
                    return;
                }
                var defPara = ParameterList.GetDriverParam(t.SerialNum);
                var interfacePara = Util.GetValue(defPara, t.Value);
                // Write-only rows have an empty drive column because no drive value is compared
                // for them.
                var dif = new DifParaData(t.SerialNum, defPara.Name, "", interfacePara);
                diffParas.Add(dif);
            });
            return diffParas;
            #endregion
        }

        public void InitModifyAndDriver(List<DriverVal> vals)
        {
            // InterfaceValueList is kept, so the loaded values are compared against what the
            // editor already shows. Null or empty input instead rebuilds the lists from the
            // definitions.
            ModifyValuesList.Clear();
            DriverValueList.Clear();
            if (vals == null||vals.Count==0)
            {
                InitByXmlParams();
                return;
            }
            vals.ForEach(i =>
            {
                DriverValueList.Add(new DriverVal(i.SerialNum, i.Value, i.IsUser));
 
                // An interface entry that differs from the loaded value is recorded as pending
                // with the interface value: a loaded 50 against an interface 60 gives a pending
                // 60.
                var index = InterfaceValueList.FindIndex(i.IsUnEqualValue);
                if (index != -1)
                {
                    var val = InterfaceValueList[index];
                    ModifyValuesList.Add(new DriverVal(val.SerialNum, val.Value, val.IsUser));
                }

                index = InterfaceValueList.FindIndex(obj => obj.SerialNum == i.SerialNum && obj.IsUser != i.IsUser);
                if (index != -1)
                {
                    i.IsUser = InterfaceValueList[index].IsUser;
                }
            });
        }


        public void InitByXmlParams()
        {
            ModifyValuesList.Clear();
            InterfaceValueList.Clear();
            DriverValueList.Clear();
            // Each list gets the result of its own GetDriverVals call, and ModifyValuesList is
            // left empty.
            DriverValueList = ParameterList.GetDriverVals();
            InterfaceValueList = ParameterList.GetDriverVals();
        }

        public void SaveParams()
        {
            // Reads from Project.Driver rather than from this instance and saves the interface
            // values, so pending edits are saved instead of the drive values.
            var param = new SaveDriverParams
            {
                ModelInfo = Project.Driver.ModelInfo,
                DriverVals = Project.Driver.InterfaceValueList
            };
            FileSaveOpen.Save(param, "VFDP|*.vfdp", "VFDPE|*.vfdpe");
        }

        internal List<DriveParam> GetMonitorParams()
        {
            var monitorParams = new List<DriveParam>();
            // Each MonitorGroup name is used as a group key, in the order Enum.GetNames returns,
            // which is by the constants' values.
            var names = Enum.GetNames(typeof(MonitorGroup));
            foreach (string s in names)
            {
                monitorParams.AddRange(ParameterList.GetGroupParams(s));
            }
            return monitorParams;
        }
    }
}
