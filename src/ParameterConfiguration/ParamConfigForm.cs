/*
 * Shows the project's drive parameters as a group tree beside a grid, where the user edits set
 * values and the 常用 flag, and reads or writes them through the main form and the serial link.
 * FillGroups rebuilds the tree for the chosen show mode and reselects the previous group;
 * selecting a node runs FillParams, which rebuilds the grid. Cell edits go to
 * Project.Driver.EditDriverParamValue, after which the cell is redrawn from the project's value.
 * _filling is set whenever the code itself writes cells, so CellValueChanged ignores those writes.
 * The form follows read/write refresh notifications and drops them on dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Definition.ParamInfo;
using VariableFrequencyDrive.Utility;
using WeifenLuo.WinFormsUI.Docking;

namespace VariableFrequencyDrive.ParameterConfiguration
{
    /// <summary>
    /// 参数配置页：按组显示工程参数，编辑、读取和写入驱动器参数
    /// </summary>
    public partial class ParamConfigForm : DockContent
    {
        private static ParamConfigForm _instance;
        private bool _filling;      // 填表时不处理单元格修改

        public static ParamConfigForm Instance
        {
            get
            {
                // A new form is made whenever the previous one has been disposed.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new ParamConfigForm();
                }
                return _instance;
            }
        }

        public ParamConfigForm()
        {
            InitializeComponent();
            // The SelectedIndexChanged handler skips filling here because Created is still false;
            // Load fills the tree.
            tscmbShowMode.SelectedIndex = (int)ShowMode.All;
            NotifyManager.ReadWriteRefresh.Refresh += ReadWriteRefresh;
            // Unsubscribing on dispose keeps the shared notifier from calling a disposed form.
            Disposed += (sender, e) => NotifyManager.ReadWriteRefresh.Refresh -= ReadWriteRefresh;
        }

        /// <summary>
        /// 全部、比较或常用
        /// </summary>
        private ShowMode ShowMode => (ShowMode)tscmbShowMode.SelectedIndex;

        /// <summary>
        /// 写入已修改参数和只写参数，写入成功的值更新到工程，只写参数写入后清除；返回写入失败的参数和错误
        /// </summary>
        internal static string WriteParams()
        {
            var driver = Project.Driver;
            // A copy, so the updates below cannot change which values are checked.
            var vals = new List<DriverVal>(driver.ModifyValuesList);
            vals.AddRange(driver.WriteOnlyValuesList);
            SerialComm.WriteMultParams(FunctionCode.WriteParaVal, vals, out var errMsg);
            // A value counts as written when errMsg has no "serial：" entry for it; the colon keeps
            // "P0-1" from matching an entry for "P0-10".
            vals.FindAll(v => !errMsg.Contains(v.SerialNum + "：")).ForEach(v =>
            {
                // Pending write-only values are only dropped after a successful write; Remove
                // returns false for ordinary values, which go on to update the project.
                if (driver.WriteOnlyValuesList.Remove(v)) return;
                var old = driver.DriverValueList.Find(d => d.SerialNum == v.SerialNum);
                // The existing 常用 flag is kept; the written value's own flag is used only when the
                // drive list has no entry.
                driver.Update(new DriverVal(v.SerialNum, v.Value, old?.IsUser ?? v.IsUser), true);
            });
            return errMsg;
        }

        private void ReadWriteRefresh(object sender, EventArgs e)
        {
            FillGroups();
        }

        /// <summary>
        /// 按显示方式填写参数组，保留选中的组
        /// </summary>
        private void FillGroups()
        {
            // Node keys are group names, so the selection can be found again after the tree is
            // rebuilt.
            var selected = tvGroups.SelectedNode?.Name;
            tvGroups.Nodes.Clear();
            foreach (var group in Project.Driver.GetParamGroup(ShowMode))
            {
                var node = tvGroups.Nodes.Add(group.Key, group.Key);
                group.Value.ForEach(s => node.Nodes.Add(s, s));
            }
            tvGroups.ExpandAll();
            var found = selected == null ? new TreeNode[0] : tvGroups.Nodes.Find(selected, true);
            // Falls back to the first group. Selecting a node runs FillParams through AfterSelect;
            // with no node nothing is selected, so the grid is cleared directly.
            tvGroups.SelectedNode = found.Length > 0 ? found[0] : tvGroups.Nodes.Count > 0 ? tvGroups.Nodes[0] : null;
            if (tvGroups.SelectedNode == null) FillParams();
        }

        /// <summary>
        /// 列出选中组的参数
        /// </summary>
        private void FillParams()
        {
            _filling = true;
            dgvParams.Rows.Clear();
            var node = tvGroups.SelectedNode;
            if (node != null)
            {
                // A leaf shows its own group; a parent shows all of its direct child groups.
                var groups = node.Nodes.Count == 0 ? new List<string> { node.Name } : node.Nodes.Cast<TreeNode>().Select(n => n.Name).ToList();
                Project.Driver.GetParams(ShowMode, groups, out var driverVals, out var interfaceVals);
                driverVals.ForEach(d =>
                {
                    var p = Project.Driver.ParameterList.GetDriverParam(d.SerialNum);
                    // The 常用 flag comes from the project's value, or from the drive value when the
                    // project has none.
                    var i = interfaceVals.Find(v => v.SerialNum == d.SerialNum) ?? d;
                    var row = new DataGridViewRow();
                    // The cell order follows the grid's column order; the set value is left null
                    // here and written by ShowValue.
                    row.CreateCells(dgvParams, i.IsUser, p.SerialNum, p.Name, null, Util.GetValue(p, d.Value), p.Unit,
                        Util.GetValue(p, p.Min), Util.GetValue(p, p.Max), Util.GetValue(p, p.DefaultVal), p.Description);
                    var readOnly = p.ReadOnly || p.IsFixed;
                    // 只写参数可选空白项，即不写入
                    if (!readOnly && p.ComboBoxItems.Exists(c => p.WriteOnly || c.Text == ValueText(p)))
                    {
                        var cell = new DataGridViewComboBoxCell { FlatStyle = FlatStyle.Flat };
                        if (p.WriteOnly) cell.Items.Add("");
                        cell.Items.AddRange(p.ComboBoxItems.Select(c => (object)c.Text).ToArray());
                        row.Cells.RemoveAt(colValue.Index);
                        row.Cells.Insert(colValue.Index, cell);
                    }
                    // Styles and read-only are set on the row as the grid holds it, found by the
                    // index Add returns.
                    row = dgvParams.Rows[dgvParams.Rows.Add(row)];
                    row.DefaultCellStyle.BackColor = p.ShowColor;
                    row.Cells[colValue.Index].ReadOnly = readOnly;
                    ShowValue(row);
                });
            }
            _filling = false;
        }

        /// <summary>
        /// 参数的编辑值：只写参数为待写入的值，有下拉项时为选项文字
        /// </summary>
        private static string ValueText(DriveParam p)
        {
            // A write-only parameter shows its pending value and a blank when none is pending,
            // which matches the blank combo item.
            var val = (p.WriteOnly ? Project.Driver.WriteOnlyValuesList : Project.Driver.InterfaceValueList).Find(v => v.SerialNum == p.SerialNum);
            if (val == null) return "";
            // A matched item whose Text is null falls back to the formatted raw value.
            return p.ComboBoxItems.Find(c => c.Value == val.Value).Text ?? Util.GetValue(p, val.Value);
        }

        /// <summary>
        /// 显示参数的编辑值，已修改的值标红
        /// </summary>
        private void ShowValue(DataGridViewRow row)
        {
            var serialNum = (string)row.Cells[colSerialNum.Index].Value;
            var cell = row.Cells[colValue.Index];
            cell.Value = ValueText(Project.Driver.ParameterList.GetDriverParam(serialNum));
            // Color.Empty returns to the inherited color; the selection color is set too, so red
            // stays visible on a selected row.
            cell.Style.ForeColor = cell.Style.SelectionForeColor = Project.Driver.IsModify(serialNum) ? Color.Red : Color.Empty;
        }

        private void ParamConfigForm_Load(object sender, EventArgs e)
        {
            FillGroups();
        }

        private void tscmbShowMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Created) FillGroups();
        }

        private void tvGroups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FillParams();
        }

        private void dgvParams_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // 勾选立即提交
            if (dgvParams.IsCurrentCellDirty && dgvParams.CurrentCell is DataGridViewCheckBoxCell)
            {
                // A checkbox change would otherwise commit only when the cell is left; committing
                // now raises CellValueChanged at once.
                dgvParams.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgvParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // 下拉选择后立即结束编辑
            if (e.Control is ComboBox comboBox)
            {
                // The grid reuses its editing control, so removing first stops the handler from
                // being attached more than once.
                comboBox.SelectionChangeCommitted -= ComboBox_SelectionChangeCommitted;
                comboBox.SelectionChangeCommitted += ComboBox_SelectionChangeCommitted;
            }
        }

        private void ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            dgvParams.EndEdit();
        }

        private void dgvParams_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row.
            if (_filling || e.RowIndex < 0) return;
            var row = dgvParams.Rows[e.RowIndex];
            var serialNum = (string)row.Cells[colSerialNum.Index].Value;
            if (e.ColumnIndex == colUser.Index)
            {
                Project.Driver.SetUserSelected(serialNum, (bool)row.Cells[e.ColumnIndex].Value);
                return;
            }
            if (e.ColumnIndex != colValue.Index) return;
            var p = Project.Driver.ParameterList.GetDriverParam(serialNum);
            var text = Convert.ToString(row.Cells[e.ColumnIndex].Value);
            var item = p.ComboBoxItems.Find(c => c.Text == text);
            // An option's text is turned back into its formatted value, so typed and chosen edits
            // reach the project in the same form.
            if (item.Text != null) text = Util.GetValue(p, item.Value);
            var ok = Project.Driver.EditDriverParamValue(serialNum, text, out var errMsg);
            // 在表格的编辑结束后提示并显示工程中的值
            BeginInvoke((MethodInvoker)delegate
            {
                if (!ok) Util.ShowInfoMsg(errMsg);
                _filling = true;
                ShowValue(row);
                _filling = false;
            });
        }

        private void tsbtnRead_Click(object sender, EventArgs e)
        {
            if (!IsOnline()) return;
            var errorCode = NotifyManager.MainForm.OnReadParams(out var errMsg);
            if (errorCode != ErrorCode.Success)
            {
                Util.ShowInfoMsg(Lang.Tr(errorCode) + "\r\n" + errMsg);
                // After a failed read the tree and grid are rebuilt to show whatever values were
                // stored.
                FillGroups();
            }
            NotifyManager.MainForm.OnBlankLabel(sender, e);
        }

        private void tsbtnWrite_Click(object sender, EventArgs e)
        {
            if (!IsOnline()) return;
            var difs = Project.Driver.ParameterCompare();
            if (difs.Count == 0)
            {
                Util.ShowInfoMsg(Lang.Tr("没有需要写入的参数"));
                return;
            }
            var msg = Lang.Tr("写入以下参数？（编号 名称：驱动器值 → 写入值）");
            // Each line lists serial, name, drive value and the value to be written, e.g. "P0-01
            // 名称：10 → 20".
            difs.ForEach(d => msg += string.Format("\r\n{0} {1}：{2} → {3}", d.SerialNum, d.Name, d.DriverValue, d.InterfaceValue));
            if (Util.ShowAskMsg(msg) != DialogResult.OK) return;
            // Values that did fail are listed together in one message; the grid is refilled either
            // way so the written values and the drive column are shown.
            var errMsg = WriteParams();
            if (!string.IsNullOrEmpty(errMsg)) Util.ShowErrMsg(errMsg);
            FillGroups();
        }

        private void tsbtnOpen_Click(object sender, EventArgs e)
        {
            NotifyManager.OpenFileEvent.Notify(sender, e);
        }

        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            Project.Driver.SaveParams();
        }

        /// <summary>
        /// 离线时提示未连接
        /// </summary>
        private static bool IsOnline()
        {
            // An offline check shows the unconnected message before returning false.
            if (!Project.SerialPortState) Util.ShowInfoMsg(Lang.Tr(ErrorCode.UnConnect));
            return Project.SerialPortState;
        }
    }
}
