/*
 * Tests the parameter workflow of a drive project: creating a project for a model and software
 * version, editing and validating values, writing them to the drive over the serial port and
 * reading them back, saving and reopening project files, and how failures are reported. The tests
 * share static state (Project.Driver, MainForm.Instance, SerialComm), so each one starts with
 * NewProject and any test that opens the port closes it before it ends. Modal dialogs shown by the
 * program are answered from a WinForms timer, so the tests run without a user.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Communication;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.ParameterConfiguration;
using VariableFrequencyDrive.Utility;
using Xunit;

namespace VariableFrequencyDrive.Tests
{
    public class ParamPageTests
    {
        /// <summary>
        /// 新建工程并设为当前工程（离线）；缺省为替身驱动器的型号
        /// </summary>
        private static DriverProject NewProject(string model = "VH5-40P7", string softVer = "3720")
        {
            // Init runs before every project so each test begins from the same program state, and
            // the serial state is set to false so the new project starts offline.
            Program.Init();
            Project.SerialPortState = false;
            // The assignment both makes the new project current and returns it, so a test can use
            // the local reference and the static Project.Driver interchangeably.
            return Project.Driver = ProductSeriesForm.NewProject(model, softVer);
        }

        /// <summary>
        /// 打开替身驱动器的串口执行，之后关闭
        /// </summary>
        private static void Online(Action action)
        {
            // The port is closed in finally, so a failed assertion inside action still leaves it
            // closed for the next test.
            ConnectionTests.Connect();
            try { action(); }
            finally { SerialComm.Close(); }
        }

        /// <summary>
        /// Reads the value held by the drive at the parameter's Modbus address, not the project's
        /// copy, so a test can check what a write really stored.
        /// </summary>
        private static int DriveValue(string serialNum)
        {
            SerialComm.ReadWords(FunctionCode.ReadParaVal, Project.Driver.ParameterList.GetModbusAddr(serialNum), 0, out var value);
            return value;
        }

        private static int Value(string serialNum) => Project.Driver.InterfaceValueList.Find(v => v.SerialNum == serialNum).Value;

        /// <summary>
        /// 调用主窗口的私有方法
        /// </summary>
        private static void CallMain(string method, params object[] args) =>
            typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(MainForm.Instance, args);

        [Fact]
        public void NewProjectHoldsTheTableOfItsModelAndVersion()
        {
            // The two models have different tables: P1-00 exists only for VH5-40P7 and P1-02 only
            // for VH6-20P7.
            var vh5 = NewProject("VH5-40P7", "3710");
            Assert.True(vh5.ParameterList.IsExistParam("P1-00"));
            Assert.False(vh5.ParameterList.IsExistParam("P1-02"));
            var vh6 = NewProject("VH6-20P7", "3720");
            Assert.False(vh6.ParameterList.IsExistParam("P1-00"));
            Assert.True(vh6.ParameterList.IsExistParam("P1-02"));
            // A fresh project carries table values, here 5000 for P0-01, and has nothing marked as
            // modified.
            Assert.Equal(5000, Value("P0-01"));
            Assert.Empty(vh6.ModifyValuesList);
        }

        [Fact]
        public void EditedValuesAreMarkedThenWritten()
        {
            var p = NewProject();
            Assert.True(p.EditDriverParamValue("P0-01", "4000", out _));
            // "abcd" is accepted and reaches the drive as 0xABCD.
            Assert.True(p.EditDriverParamValue("P0-05", "abcd", out _));
            // A negative value reaches the drive as a 16-bit two's complement word: 65536 - 50 =
            // 65486 = 0xFFCE.
            Assert.True(p.EditDriverParamValue("P0-04", "-50", out _));
            Assert.True(p.EditDriverParamValue("P0-00", "2", out _));
            // An out-of-range value returns false with this message and leaves the parameter
            // unmarked, unlike the four accepted edits.
            Assert.False(p.EditDriverParamValue("P0-03", "99999", out var errMsg));
            Assert.Equal("设置值超出范围！！！", errMsg);
            Assert.True(p.IsModify("P0-05"));
            Assert.False(p.IsModify("P0-03"));
            Online(() =>
            {
                Assert.Equal("", ParamConfigForm.WriteParams());
                Assert.Equal(new[] { 4000, 0xABCD, 0xFFCE, 2 }, new[] { DriveValue("P0-01"), DriveValue("P0-05"), DriveValue("P0-04"), DriveValue("P0-00") });
            });
            // After a write with no errors, no parameter stays marked.
            Assert.Empty(p.ModifyValuesList);
        }

        [Fact]
        public void ReadBringsBackTheDriveValues()
        {
            var p = NewProject();
            p.EditDriverParamValue("P0-02", "200", out _);
            var refreshed = false;
            EventHandler onRefresh = (sender, e) => refreshed = true;
            NotifyManager.ReadWriteRefresh.Refresh += onRefresh;
            _ = MainForm.Instance; // 主窗口响应读取通知
            Online(() =>
            {
                // Writes 1234 straight to the drive at address 2, bypassing the project, so the
                // read must replace the pending edit of 200 and drop its mark.
                SerialComm.WriteWord(FunctionCode.WriteParaVal, 2, (ushort)1234);
                Assert.Equal(ErrorCode.Success, NotifyManager.MainForm.OnReadParams(out _));
            });
            // The handler is removed so later tests that read do not set this local flag.
            NotifyManager.ReadWriteRefresh.Refresh -= onRefresh;
            Assert.True(refreshed);
            Assert.Equal(1234, Value("P0-02"));
            Assert.False(p.IsModify("P0-02"));
        }

        /// <summary>
        /// 执行action；定时器把每个打开的模态窗口交给answer
        /// </summary>
        private static void Answering(Action<Form> answer, Action action)
        {
            // A WinForms timer only ticks while a message loop runs, which is the modal loop of a
            // dialog that action opens; the using block stops and disposes it once action returns.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The open forms are copied with ToList because answer may close a form and so
                    // change Application.OpenForms while it is being walked.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) answer(form);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// 执行程序的保存；定时器在保存对话框中选格式、填路径，在密码框中填密码
        /// </summary>
        private static void SaveAs(string path, string password, Action save)
        {
            // Removing an earlier file makes sure the later open reads what this save wrote.
            File.Delete(path);
            Answering(form =>
            {
                var controls = form.Controls.Cast<Control>().ToList();
                if (form is EncrypForm)
                {
                    controls.OfType<TextBox>().Single().Text = password;
                    form.AcceptButton.PerformClick();
                    return;
                }
                var boxes = controls.OfType<ComboBox>().ToList(); // Mono的对话框：格式，文件名
                // The first format entry is used without a password and the second with one.
                boxes[0].SelectedIndex = password == "" ? 0 : 1;
                boxes[1].Text = path;
                controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            }, save);
        }

        [Fact]
        public void SavedFilesOpenWithTheirModelAndValues()
        {
            // isPro is true only for names containing "pro", here only "t.vfdproe", which goes
            // through the main form's save menu and OpenFilePro; the others use SaveParams and
            // OpenFileP.
            foreach (var (name, password) in new[] { ("t.vfdp", ""), ("t.vfdpe", "pw"), ("t.vfdprp", ""), ("t.vfdproe", "pw") })
            {
                var p = NewProject();
                p.EditDriverParamValue("P0-01", "4000", out _);
                var path = Path.Combine(Path.GetTempPath(), name);
                var isPro = name.Contains("pro");
                SaveAs(path, password, () =>
                {
                    if (isPro) CallMain("tsmiSave_Click", null, EventArgs.Empty);
                    else p.SaveParams();
                });
                // Switching to another model before opening means the model assertion can only
                // pass if the file restored VH5-40P7.
                NewProject("VH6-20P7");
                if (isPro) CallMain("OpenFilePro", path, password);
                else MainForm.Instance.OpenFileP(path, password);
                Assert.Equal("VH5-40P7", Project.Driver.ModelInfo.DriverType);
                Assert.Equal(4000, Value("P0-01"));
            }
        }

        [Fact]
        public void AFailedOpenIsShownAndKeepsTheConnectedDrive()
        {
            var main = MainForm.Instance;
            // Two private counters on the shared main form are set to zero so values left by
            // earlier tests do not change this one.
            foreach (var counter in new[] { "_openTimes", "_conTimes" })
                typeof(MainForm).GetField(counter, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, 0);
            var path = Path.Combine(Path.GetTempPath(), "noosc.vfdprp"); // 无示波器数据：页面显示后出错
            File.WriteAllText(path, "<EngineeringData><ModelInfo><DriverType>VH5-40P7</DriverType><SoftVer>3720</SoftVer></ModelInfo></EngineeringData>");
            NewProject("VH6-20P7");
            string caption = null;
            Answering(form =>
            {
                // The port dialog is answered with the test port; any other modal form is taken as
                // the error box, its caption recorded and the form closed.
                if (form is CommConfigForm)
                {
                    form.Controls["cmbPort"].Text = ConnectionTests.Port;
                    ((Button)form.Controls["btnOK"]).PerformClick();
                }
                else
                {
                    caption = form.Text;
                    form.Close();
                }
            }, () =>
            {
                CallMain("tsbtnComms_Click", null, EventArgs.Empty);
                CallMain("OpenFilePro", path, "");
            });
            // The main form's timer handler is run, then the port is closed, before the results
            // are checked.
            NotifyManager.MainForm.OnCloseTimer(null, EventArgs.Empty);
            SerialComm.Close();
            Assert.Equal(Lang.Tr("错误"), caption);
            // The project holds the connected drive's model, not the VH6-20P7 project set up
            // before the connection.
            Assert.Equal("VH5-40P7", Project.Driver.ModelInfo.DriverType);
        }

        [Fact]
        public void AFailedWriteIsReportedAndStaysMarked()
        {
            var p = NewProject();
            p.EditDriverParamValue("P0-08", "7", out _);
            p.EditDriverParamValue("P0-02", "300", out _);
            Online(() =>
            {
                // Only the read-only P0-08 is reported, as "serial：reason" ending in CRLF; the
                // failure does not stop P0-02 from being written.
                Assert.Equal("P0-08：" + Lang.Tr(ErrorCode.ReadOnly) + "\r\n", ParamConfigForm.WriteParams());
                Assert.Equal(300, DriveValue("P0-02"));
            });
            Assert.True(p.IsModify("P0-08"));
            Assert.False(p.IsModify("P0-02"));
        }

        [Fact]
        public void UpdateKeepsTheMarkUntilTheDriveHoldsTheValue()
        {
            var p = NewProject();
            p.EditDriverParamValue("P0-01", "4000", out _);
            // Update clears the mark only when the reported value equals the edited one: 3000
            // keeps it, 4000 clears it.
            p.Update(new DriverVal("P0-01", 3000, false), false);
            Assert.True(p.IsModify("P0-01"));
            p.Update(new DriverVal("P0-01", 4000, false), false);
            Assert.Empty(p.ModifyValuesList);
        }

        [Fact]
        public void AWriteOnlyValueIsWrittenThenCleared()
        {
            var p = NewProject();
            p.EditDriverParamValue("P0-09", "1", out _);
            Assert.True(p.IsModify("P0-09"));
            Online(() => Assert.Equal("", ParamConfigForm.WriteParams()));
            // A write-only value is dropped from its list and unmarked once the write succeeds.
            Assert.Empty(p.WriteOnlyValuesList);
            Assert.False(p.IsModify("P0-09"));
        }
    }
}
