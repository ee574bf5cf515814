/*
 * Hosts the drive-tuning tool's MDI docking window and coordinates its work. Menus and toolbar
 * buttons create, open and save project files, connect over the serial link and show the
 * parameter, oscilloscope and monitor panes. All of them act on the shared static Project state
 * (Driver, SerialPortState, IsOpenFile). A successful connection runs ReadParams and then
 * InitControlsAndFlags, which enables the online controls and starts timer1. Each tick of timer1
 * polls the link, and ChangeControlState reverses the online setup on any failure. Opening a file
 * deserializes it, checks the model and passes it through CheckOpenServoFile before the parameter
 * form is shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VariableFrequencyDrive.Communication;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Config;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Definition.File;
using VariableFrequencyDrive.Monitor;
using VariableFrequencyDrive.Oscilloscope;
using VariableFrequencyDrive.ParameterConfiguration;
using VariableFrequencyDrive.Utility;
using WeifenLuo.WinFormsUI.Docking;

namespace VariableFrequencyDrive
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Read only in MainForm_Load, so it must be set before the form loads; when it is
        /// non-empty, the file is opened as a PRO project with an empty password, which means plain
        /// XML.
        /// </summary>
        internal static string StartFilePath;    // 启动程序指定打开的工程文件路径
        /// <summary>
        /// Backing field for Instance; it is replaced whenever the form is missing or disposed.
        /// </summary>
        private static MainForm _mainForm;       // 主窗口实例指针
        /// <summary>
        /// Counted together with _conTimes in the open methods' catch blocks: the driver is reset
        /// to an empty DriverProject only when the failing open is the first one and no connection
        /// has ever succeeded.
        /// </summary>
        private int _openTimes = 0;              // 成功打开文件次数
        private int _conTimes = 0;               // 成功连接驱动器次数

        /// <summary>
        /// 主窗口实例
        /// </summary>
        public static MainForm Instance
        {
            // Lazily creates the form, and creates it again after it has been disposed, so callers
            // always get a usable window.
            get
            {
                if (_mainForm == null || _mainForm.IsDisposed)
                {
                    _mainForm = new MainForm();
                }
                return _mainForm;
            }
        }

        public MainForm()
        {
            InitializeComponent();
            // These NotifyManager subscriptions let other windows trigger opening a parameter
            // file, reading parameters, resetting the title and starting or stopping the poll
            // timer without holding a reference to this form.
            NotifyManager.OpenFileEvent.MouseClick += OpenParamFile;
            NotifyManager.MainForm.ReadParams += ReadParams;
            NotifyManager.MainForm.BlankLabel += MainForm_ResetSoftName;
            NotifyManager.MainForm.CloseTimer += MainForm_CloseTimer;
            NotifyManager.MainForm.OpenTimer += MainForm_OpenTimer;
        }

        private void MainForm_CloseTimer(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
        }

        private void MainForm_OpenTimer(object sender, System.EventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// The Tool menu is shown only when the updater executable exists, because both of its
        /// items launch that file.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            tsslblVer.Text = string.Format("软件版本：{0}", AppConfig.Version);
            tsmiTool.Visible = File.Exists(Util.SoftUpdate);
            if (!string.IsNullOrEmpty(StartFilePath))
            {
                Project.IsOpenFile = true;
                OpenFilePro(StartFilePath, "");
            }
        }

        /// <summary>
        /// Stopping the timer first keeps a status poll from running while the form closes; the
        /// oscilloscope is also stopped.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.EventArgs e)
        {
            timer1.Stop();
            OscilloscopeManager.Instance.Stop();
        }

        public void MainForm_ResetSoftName(object sender, System.EventArgs e)
        {
            Text = "信捷变频器调试软件";
        }

        /// <summary>
        /// After the new-project dialog is confirmed, any unsaved changes are offered for saving
        /// before Project.Driver is replaced.
        /// </summary>
        private void tsmiNew_Click(object sender, EventArgs e)
        {
            var prForm = new ProductSeriesForm();
            if (prForm.ShowDialog() != DialogResult.OK) return;
            var project = prForm.Project;
            CheckIsSaveParams();
            // The mismatch check is skipped when the connected driver type is empty. Example:
            // connected to model A, new project B gives a message and ChangeControlState clears
            // SerialPortState, so the next check is false and B keeps its own values.
            if (Project.SerialPortState && !string.IsNullOrEmpty(Project.Driver.ModelInfo.DriverType)
                && !Project.Driver.ModelInfo.DriverType.Equals(project.ModelInfo.DriverType))
            {
                string msg = "本次新建工程的驱动器型号与此时连接的型号不同！";
                Util.ShowInfoMsg(msg);
                ChangeControlState();
            }
            if (Project.SerialPortState)
            {
                project.InitModifyAndDriver(Project.Driver.DriverValueList);
            }
            Project.Driver = project;
            Text = "信捷变频器调试软件";
            tslblType.Text = string.Format("驱动器型号：{0}", project.ModelInfo.DriverType);
            tslblSoft.Text = string.Format("软件：{0}", project.ModelInfo.SoftVer);
            ParamConfigForm.Instance.Close();
            ParamConfigForm.Instance.Show(dockPanel1, DockState.Document);
        }

        /// <summary>
        /// Saves model info, interface values and oscilloscope settings; the two filters are the
        /// plain and the encrypted project format.
        /// </summary>
        private void tsmiSave_Click(object sender, EventArgs e)
        {
            var com = new EngineeringData
            {
                ModelInfo = Project.Driver.ModelInfo,
                DriverVals = Project.Driver.InterfaceValueList,
                Oscilloscope = Project.Driver.OscInfo,
            };
            FileSaveOpen.Save(com, "VFDPRO|*.vfdprp", "VFDPROE|*.vfdproe");
        }

        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            // OpenParamFile passes the string "vfdp" as sender, which limits the dialog to
            // parameter files; the menu item's ToString gives the full filter list.
            openFileDialog1.Filter = sender.ToString() == "vfdp" ? "VFDP|*.vfdp|VFDPE|*.vfdpe" : "VFDPRO|*.vfdprp|VFDPROE|*.vfdproe|VFDP|*.vfdp|VFDPE|*.vfdpe";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            var filepath = openFileDialog1.FileName;
            var types = Path.GetExtension(filepath);
            Project.IsOpenFile = true;
            using var encrypForm = new EncrypForm();
            // Only the encrypted extensions show the password dialog, and cancelling it aborts the
            // open. For the other extensions the dialog is never shown.
            if (types == ".vfdpe" || types == ".vfdproe")
            {
                if (encrypForm.ShowDialog() != DialogResult.OK) return;
            }
            // The extension chooses the loader; an extension outside the four listed cases loads
            // nothing.
            switch (types)
            {
                case ".vfdpe":
                case ".vfdp":
                    OpenFileP(filepath, encrypForm.Password);
                    break;
                case ".vfdproe":
                case ".vfdprp":
                    OpenFilePro(filepath, encrypForm.Password);
                    break;
            }
            Cursor = Cursors.Arrow;
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsmiEtherCATUpdate_Click(object sender, EventArgs e)
        {
            // No second copy of the updater is launched when Util.PrevInstance reports true; the
            // argument names the expansion card to update.
            if (Util.PrevInstance(Util.SoftUpdate))
                return;
            System.Diagnostics.Process.Start(Util.SoftUpdate, "SetTool VFDEtherCAT");
        }

        private void tsmiCANOpenUpdate_Click(object sender, EventArgs e)
        {
            if (Util.PrevInstance(Util.SoftUpdate))
                return;
            System.Diagnostics.Process.Start(Util.SoftUpdate, "SetTool VFDCANopen");
        }

        private void 变频器使用说明ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is opened through the shell and only when it exists on disk.
            if (!File.Exists(Util.VFDHelpFile)) return;
            System.Diagnostics.Process.Start(Util.VFDHelpFile);
        }

        private void 软件使用手册ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!File.Exists(Util.SoftHelp)) return;
            System.Diagnostics.Process.Start(Util.SoftHelp);
        }

        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var aboutForm = new AbortForm();
            aboutForm.ShowDialog();
        }

        private void tsbtnComms_Click(object sender, EventArgs e)
        {
            // The timeout and retry count are reset to 3 and 500 on both paths, whatever the
            // connection dialog left set.
            if (CommConfigForm.Instance.ShowDialog() != DialogResult.OK)
            {
                SerialComm.RefreshTimeOutAndRetries(3, 500);
                return;
            }
            SerialComm.RefreshTimeOutAndRetries(3, 500);
            // Model info comes from the connected drive, and the parameter definitions are rebuilt
            // before reading so that values map onto that model's list.
            Project.Driver.ModelInfo = DriverInfo.ModelInfo;
            Project.Driver.ReadXmlParams(Project.XmlParamList);
            ParamConfigForm.Instance.Close();
            string errMsg;
            ErrorCode errorCode = ReadParams(out errMsg);
            // A failed read shows the translated error plus detail and leaves the controls
            // offline.
            if (errorCode != ErrorCode.Success)
            {
                Util.ShowInfoMsg(Lang.Tr(errorCode) + "\r\n" + errMsg);
                return;
            }
            InitControlsAndFlags();
            _conTimes++;
            // A still-created parameter form is disposed so that Instance builds a new one bound
            // to the freshly read values.
            if (ParamConfigForm.Instance.Created)
                ParamConfigForm.Instance.Dispose();
            ParamConfigForm.Instance.Show(dockPanel1, DockState.Document);
        }

        private void tsbtnParaConfig_Click(object sender, EventArgs e)
        {
            ParamConfigForm.Instance.Show(dockPanel1, DockState.Document);
        }

        private void tsbtnOsc_Click(object sender, EventArgs e)
        {
            // The oscilloscope is refused while the monitor exists, since its data would be
            // distorted.
            if (MonitorForm.Instance.Created)
            {
                Util.ShowInfoMsg(string.Format("{0}\r\n{1}", Lang.Tr("监视器打开时，示波器数据失真。"), Lang.Tr("请关闭监视器。")));
                return;
            }
            OscilloscopeManager.Instance.ShowForm(dockPanel1, Project.Driver.OscInfo);
        }

        private void tsbtnMonitor_Click(object sender, EventArgs e)
        {
            if (!Project.SerialPortState)
            {
                Util.ShowInfoMsg(Lang.Tr(ErrorCode.UnConnect));
                return;
            }
            // A monitor pane whose nested bounds are zero wide is disposed, so a fresh instance is
            // shown docked right.
            if (MonitorForm.Instance.Pane != null && (MonitorForm.Instance.Pane.NestedDockingStatus.LogicalBounds.Width == 0))
            {
                MonitorForm.Instance.Dispose();
            }
            MonitorForm.Instance.Show(dockPanel1, DockState.DockRight);
        }

        private void tsslblCommState_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the status label toggles the link: online goes offline, offline runs
            // the connect flow.
            if (Project.SerialPortState)
            {
                ChangeControlState();
                return;
            }
            tsbtnComms_Click(sender, e);
        }

        private void tsslblCommState_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void tsslblCommState_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Arrow;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Polls only while online. Both a failing status and any exception switch to
                // offline, and that also disables the timer.
                if (Project.SerialPortState)
                {
                    ErrorCode errorCode = DriverInfo.CommStatus();
                    if (errorCode != ErrorCode.Success)
                    {
                        ChangeControlState();
                    }
                }
            }
            catch (Exception)
            {
                ChangeControlState();
            }
        }

        /// <summary>
        /// 读取驱动器参数
        /// </summary>
        /// <param name="errMsg">错误消息</param>
        public ErrorCode ReadParams(out string errMsg)
        {
            // The progress bar maximum is UnHideCount and each read callback advances it by Step
            // 1. It is filled and hidden at the end, and on an exception it is hidden before the
            // exception is rethrown.
            try
            {
                tspgbProgress.Value = 0;
                tspgbProgress.Visible = true;
                tspgbProgress.Maximum = Project.Driver.UnHideCount;
                ErrorCode errorCode = Project.Driver.ReadDriverValues(out errMsg, () => { tspgbProgress.PerformStep(); });
                tspgbProgress.Value = Project.Driver.UnHideCount;
                tspgbProgress.Visible = false;
                return errorCode;
            }
            catch
            {
                tspgbProgress.Value = tspgbProgress.Maximum;
                tspgbProgress.Visible = false;
                throw;
            }
        }

        /// <summary>
        /// 工具栏打开工程文件
        /// </summary>
        private void OpenParamFile(object sender, System.EventArgs e)
        {
            // The sender is replaced with "vfdp" so that tsmiOpen_Click limits the filter to
            // parameter files.
            if (sender == null)
                return;
            sender = "vfdp";
            tsmiOpen_Click(sender, e);
        }

        /// <summary>
        /// 打开参数文件
        /// </summary>
        /// <param name="filepath">文件路径</param>
        /// <param name="password">解密密码</param>
        public void OpenFileP(string filepath, string password)
        {
            // Counts every attempt, including ones that end early, for the reset rule in the catch
            // block.
            ++_openTimes;
            var pro = new DriverProject();
            // When the current driver has no values, the empty new project becomes current at
            // once.
            if (Project.Driver.DriverValueList.Count == 0)
            {
                Project.Driver = pro;
            }
            object file = new SaveDriverParams();
            // An empty password means a plain XML file; a failed decrypt returns silently.
            if (string.IsNullOrEmpty(password))
            {
                FileSaveOpen.ReadFromXmlFile(ref file, filepath);
            }
            else if (!FileSaveOpen.ReadDecryptFile(ref file, filepath, password))
            {
                return;
            }
            var fileI = file as SaveDriverParams;
            if (fileI == null)
            {
                Util.ShowInfoMsg("文件错误，请重新选择文件");
                return;
            }
            // Files whose model fails the check against the current product are dropped without
            // loading.
            if (!fileI.ModelInfo.Check(Project.Product))
            {
                return;
            }
            if (fileI != null)
            {
                pro.ModelInfo = fileI.ModelInfo;
                pro.InterfaceValueList = fileI.DriverVals;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                // CheckOpenServoFile assigns Project.Driver only at its end, so an exception
                // before then leaves the previous driver in place unless the first-open reset
                // applies.
                CheckOpenServoFile(pro, filepath);
                ParamConfigForm.Instance.Close();
                ParamConfigForm.Instance.Show(dockPanel1, DockState.Document);
            }
            catch (Exception ex)
            {
                Util.ShowErrMsg(ex.Message);
                if (_openTimes == 1 && _conTimes < 1)
                {
                    Project.Driver = new DriverProject();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 打开PRO工程文件
        /// </summary>
        /// <param name="filepath">文件路径</param>
        /// <param name="password">解密密码</param>
        private void OpenFilePro(string filepath, string password)
        {
            ++_openTimes;
            var pro = new DriverProject();
            if (Project.Driver.DriverValueList.Count == 0)
            {
                Project.Driver = pro;
            }
            // Same flow as OpenFileP, but a project file also carries oscilloscope settings.
            object file = new EngineeringData();
            if (string.IsNullOrEmpty(password))
            {
                FileSaveOpen.ReadFromXmlFile(ref file, filepath);
            }
            else if (!FileSaveOpen.ReadDecryptFile(ref file, filepath, password))
            {
                return;
            }
            var fileI = file as EngineeringData;
            if (fileI == null)
            {
                Util.ShowInfoMsg("文件错误，请重新选择文件");
                return;
            }
            if (!fileI.ModelInfo.Check(Project.Product))
            {
                return;
            }
            pro.ModelInfo = fileI.ModelInfo;
            pro.InterfaceValueList = fileI.DriverVals;
            pro.OscInfo = fileI.Oscilloscope;
            try
            {
                Cursor = Cursors.WaitCursor;
                CheckOpenServoFile(pro, filepath);
                // The parameter form is disposed and the oscilloscope closed so that both are
                // rebuilt from the new project; the scope reopens only when the file holds curves
                // or curve data.
                ParamConfigForm.Instance.Dispose();
                OscilloscopeManager.Instance.Close();
                ParamConfigForm.Instance.Show(dockPanel1, DockState.Document);
                if (pro.OscInfo.CurveInfos.Count != 0 || pro.OscInfo.CurveDataList.Count != 0)
                {
                    OscilloscopeManager.Instance.ShowForm(dockPanel1, pro.OscInfo);
                }
            }
            catch (Exception ex)
            {
                Util.ShowErrMsg(ex.Message);
                if (_openTimes == 1 && _conTimes < 1)
                {
                    Project.Driver = new DriverProject();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 检查变频器型号信息和参数正确性
        /// </summary>
        /// <param name="project">打开的工程</param>
        /// <param name="filePath">文件路径</param>
        private void CheckOpenServoFile(DriverProject project, string filePath)
        {
            // Parameter definitions are loaded before the unsaved-changes prompt and before the
            // model comparison.
            project.ReadXmlParams(Project.XmlParamList);
            CheckIsSaveParams();
            if (Project.SerialPortState)
            {
                string msg = string.Empty;
                // A model mismatch while connected goes offline, so SerialPortState is false at
                // the next step and the file's own values are used.
                if (!DriverInfo.ModelInfo.IsSameModel(project.ModelInfo, Project.Product))
                {
                    msg += string.Format("{0}{1}", Lang.Tr("本次打开工程的驱动器型号与此时连接的型号不同"), '\n');
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    Util.ShowInfoMsg(msg);
                    ChangeControlState();
                }
            }
            // While still connected, the live drive values seed the project; offline, the values
            // saved in the file do.
            project.InitModifyAndDriver(Project.SerialPortState ? Project.Driver.DriverValueList : project.InterfaceValueList);
            Text = string.Format("信捷变频器调试软件   {0}", filePath);
            tslblType.Text = string.Format("驱动器型号：{0}", project.ModelInfo.DriverType);
            tslblSoft.Text = string.Format("软件：{0}", project.ModelInfo.SoftVer);
            Project.Driver = project;
        }

        /// <summary>
        /// 新建打开工程时，询问当前参数是否保存
        /// </summary>
        private void CheckIsSaveParams()
        {
            // The save prompt appears only when there are modifications; the parameter form is
            // closed on every call and queued messages are processed so it leaves the screen.
            if (Project.Driver.ModifyValuesList.Count != 0)
            {
                DialogResult isSave = Util.ShowAskMsg(Lang.Tr("是否保存当前参数？"));
                if (isSave == DialogResult.OK)
                {
                    Project.Driver.SaveParams();
                }
            }
            ParamConfigForm.Instance.Close();
            Application.DoEvents();
        }

        /// <summary>
        /// 初始化组件控件和标志
        /// </summary>
        private void InitControlsAndFlags()
        {
            Project.SerialPortState = true;
            tsbtnParaConfig.Enabled = true;
            tsbtnMonitor.Enabled = true;
            tsslblCommState.Text = Lang.Tr("通信状态：在线");
            tsslblCommState.ForeColor = Color.Green;
            BlankingFilepath();
            // Walks the open forms from the end, because closing one removes it from the
            // collection; every form except this one, matched by Name, is closed.
            FormCollection fc = Application.OpenForms;
            int index = fc.Count;
            while (index-- > 0)
            {
                if (fc[index].Name != Name)
                {
                    fc[index].Close();
                }
            }
            // Starts the status polling that timer1_Tick performs.
            timer1.Enabled = true;
            Application.DoEvents();
        }

        /// <summary>
        /// 更改为通信离线状态
        /// </summary>
        private void ChangeControlState()
        {
            // Disposes the monitor, closes the serial port and stops polling, so only the connect
            // flow can bring the link back.
            Project.SerialPortState = false;
            tsbtnParaConfig.Enabled = false;
            tsbtnMonitor.Enabled = false;
            MonitorForm.Instance.Dispose();
            tsslblCommState.Text = Lang.Tr("通信状态：离线");
            tsslblCommState.ForeColor = Color.Red;
            SerialComm.Close();
            timer1.Enabled = false;
        }

        /// <summary>
        /// 当前不存在工程文件，则清空变量参数
        /// </summary>
        private void BlankingFilepath()
        {
            // Clears the file flag, restores the plain title and shows the connected drive's model
            // and software version.
            Project.IsOpenFile = false;
            MainForm_ResetSoftName(null, null);
            tslblType.Text = string.Format("驱动器型号：{0}", DriverInfo.ModelInfo.DriverType);
            tslblSoft.Text = string.Format("软件：{0}", DriverInfo.ModelInfo.SoftVer);
        }
    }
}
