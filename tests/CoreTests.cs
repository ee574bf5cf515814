/*
 * Unit tests that need no drive: startup tables and version, the about window, CRC and request
 * frames, reply checks, the splitting of sampled frames, saving and reading project files,
 * parameter editing, comparison and grouping. The constructor runs Program.Init, and xUnit builds
 * a fresh instance for each test, so every test starts from freshly read tables. NewProject builds
 * a separate project for model VH5-40P7, soft version 3720, so edits never leak between tests.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.CommProtocol.DataFrameProcess;
using VariableFrequencyDrive.Config;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Definition.File;
using VariableFrequencyDrive.ParameterConfiguration;
using VariableFrequencyDrive.Utility;
using Xunit;

namespace VariableFrequencyDrive.Tests
{
    public class CoreTests
    {
        public CoreTests()
        {
            Program.Init();
        }

        private static DriverProject NewProject()
        {
            return ProductSeriesForm.NewProject("VH5-40P7", "3720");
        }

        [Fact]
        public void StartUpReadsTablesAndVersion()
        {
            Assert.Equal("V1.0.0 2026-12-14", AppConfig.Version);
            Assert.Contains(Project.XmlParamList.Paras, p => p.SerialNum == "U0-00");
            Assert.True(Project.Product.FindModel(4, 1, 5, out var model));
            Assert.Equal("VH5-40P7", model.ModelName);
            // The readme is saved as raw bytes and written back in finally, so later tests and
            // Program.Init calls see the original file even if an assertion fails.
            byte[] readme = File.ReadAllBytes(Util.Readme);
            try
            {
                File.WriteAllText(Util.Readme, File.ReadAllText(Util.Readme).Replace("\r\n", "\n")); // 无CRLF空行：版本留空
                AppConfig.Version = null;
                // Re-running Init on the LF-only readme checks that the version stays null; it is
                // cleared on the line above so a stale value cannot pass the test.
                Program.Init();
                Assert.Null(AppConfig.Version);
            }
            finally
            {
                File.WriteAllBytes(Util.Readme, readme);
            }
        }

        [Fact]
        public void AboutShowsVersionAndNotes()
        {
            using (var about = new AbortForm())
            {
                Assert.Equal("软件版本：V1.0.0 2026-12-14", about.Controls["lblVersion"].Text);
                Assert.Contains("更新说明", about.Controls["txtUpdateInfo"].Text);
            }
        }

        [Fact]
        public void CrcAndRequestFrames()
        {
            // "123456789" is the usual CRC check string; its CRC-16/MODBUS value 0x4B37 comes out
            // low byte first as 0x37, 0x4B.
            DataAlgorithm.CalcCrc(System.Text.Encoding.ASCII.GetBytes("123456789"), 9, out byte lo, out byte hi);
            Assert.Equal(new byte[] { 0x37, 0x4B }, new[] { lo, hi });
            byte[] read = new ReadParaVal().Request_Buffer(0x0102, 0);
            // Request layout: 0xA5, the command byte, the address low byte then high (0x0102 gives
            // 02 01), and the value low byte then high.
            Assert.Equal(new byte[] { 0xA5, 0x41, 0x02, 0x01, 0, 0 }, read.Take(6));
            byte[] write = new WriteParaVal().Request_Buffer(0x0102, (ushort)0x1234);
            Assert.Equal(new byte[] { 0xA5, 0x42, 0x02, 0x01, 0x34, 0x12 }, write.Take(6));
            // The two bytes after the first six are the CRC over those six.
            DataAlgorithm.CalcCrc(write, 6, out lo, out hi);
            Assert.Equal(new[] { lo, hi }, write.Skip(6));
        }

        /// <summary>
        /// An 8-byte reply with a good CRC.
        /// </summary>
        private static byte[] Reply(byte command, byte status)
        {
            // Reply layout: 0xA5, the command, two address bytes, a status byte, a spare byte,
            // then the CRC over bytes 0 to 5 stored in bytes 6 and 7.
            var buf = new byte[] { 0xA5, command, 0x01, 0x00, status, 0x00, 0, 0 };
            DataAlgorithm.CalcCrc(buf, 6, out buf[6], out buf[7]);
            return buf;
        }

        [Fact]
        public void CheckDataBranches()
        {
            // A reply shorter than 8 bytes is a read/write error before any CRC is checked.
            Assert.Equal(ErrorCode.ReadWriteErr, SerialComm.CheckData(new byte[5], 0x41));
            byte[] bad = Reply(0x41, 0);
            bad[7] ^= 0xFF;
            Assert.Equal(ErrorCode.CrcErr, SerialComm.CheckData(bad, 0x41));
            // An echoed command with 0x80 set (0xC2 for 0x42) marks an error reply, and its status
            // byte picks the code: 0x03 gives ParameterErr, 0x80 gives OscRunning.
            Assert.Equal(ErrorCode.ParameterErr, SerialComm.CheckData(Reply(0xC2, 0x03), 0x42));
            Assert.Equal(ErrorCode.OscRunning, SerialComm.CheckData(Reply(0xC1, 0x80), 0x41));
            // With a plain echo the status byte is not read, so 0x03 still gives Success.
            Assert.Equal(ErrorCode.Success, SerialComm.CheckData(Reply(0x41, 0x03), 0x41));
        }

        [Fact]
        public void SampledFramesSplitIntoWords()
        {
            // Two 68-byte frames plus 10 spare bytes; each frame carries 32 words from offset 3,
            // low byte first. Frame one holds words 0 to 31 and frame two holds high byte 1,
            // giving 0x100, and the spare bytes add no words.
            var frames = new byte[68 * 2 + 10];
            for (int i = 0; i < 32; i++)
            {
                frames[3 + i * 2] = (byte)i;
                frames[68 + 3 + i * 2 + 1] = 1;
            }
            new ReceiveSampledData().Response_Buffer(frames, out ushort[] words);
            Assert.Equal(64, words.Length);
            Assert.Equal(31, words[31]);
            Assert.Equal(0x100, words[32]);
        }

        [Fact]
        public void FilesRoundTripPlainAndEncrypted()
        {
            string plain = Path.GetTempFileName(), secret = Path.GetTempFileName();
            var project = NewProject();
            var data = new EngineeringData { ModelInfo = project.ModelInfo, DriverVals = project.DriverValueList, Oscilloscope = project.OscInfo };
            // An empty password saves plain XML; "pw" saves the encrypted form.
            FileSaveOpen.SaveToFile(data, plain, "");
            FileSaveOpen.SaveToFile(data, secret, "pw");

            object read = new EngineeringData();
            Assert.True(FileSaveOpen.ReadFromXmlFile(ref read, plain));
            Assert.Equal("VH5-40P7", ((EngineeringData)read).ModelInfo.DriverType);
            read = new EngineeringData();
            Assert.True(FileSaveOpen.ReadDecryptFile(ref read, secret, "pw"));
            Assert.Equal(project.DriverValueList.Count, ((EngineeringData)read).DriverVals.Count);

            Assert.False(FileSaveOpen.Decrypt(secret, "wrong", out _));
            // The encrypted file must not show the model name as text.
            Assert.DoesNotContain("VH5-40P7", File.ReadAllText(secret));
            // A project file read as a parameter file is of the wrong kind.
            object wrongKind = new SaveDriverParams();
            // Reading a project file into a SaveDriverParams object fails and sets the reference
            // to null.
            Assert.False(FileSaveOpen.ReadFromXmlFile(ref wrongKind, plain));
            Assert.Null(wrongKind);
        }

        [Fact]
        public void EditChecksRangeHexSignedWriteOnlyAndUnknown()
        {
            var project = NewProject();
            // 5001 is beyond P0-01's range, "12a" is not accepted for P0-01, and P9-99 does not
            // exist, so all three edits fail.
            Assert.False(project.EditDriverParamValue("P0-01", "5001", out string err));
            Assert.Equal("设置值超出范围！！！", err);
            Assert.False(project.EditDriverParamValue("P0-01", "12a", out err));
            Assert.False(project.EditDriverParamValue("P9-99", "1", out err));

            // P0-05 takes hex: "1A" is stored as 26 and shown back as the four-digit "001A". P0-04
            // takes a negative value.
            Assert.True(project.EditDriverParamValue("P0-05", "1A", out err));
            Assert.True(project.EditDriverParamValue("P0-04", "-50", out err));
            Assert.Equal(new[] { "P0-04", "P0-05" }, project.ModifyValuesList.Select(v => v.SerialNum).OrderBy(s => s));
            Assert.Equal(26, project.InterfaceValueList.Find(v => v.SerialNum == "P0-05").Value);
            Assert.Equal("001A", Util.GetValue(project.ParameterList.GetDriverParam("P0-05"), 26));

            // P0-09 counts as modified but never enters ModifyValuesList; an empty string clears
            // the mark.
            Assert.True(project.EditDriverParamValue("P0-09", "1", out err));
            Assert.True(project.IsModify("P0-09"));
            Assert.DoesNotContain(project.ModifyValuesList, v => v.SerialNum == "P0-09");
            Assert.True(project.EditDriverParamValue("P0-09", "", out err));
            Assert.False(project.IsModify("P0-09"));

            // Editing back to the drive's value clears the mark.
            Assert.True(project.EditDriverParamValue("P0-04", "0", out err));
            Assert.False(project.IsModify("P0-04"));
        }

        [Fact]
        public void CompareListsModifiedAndWriteOnlyValues()
        {
            var project = NewProject();
            project.EditDriverParamValue("P0-01", "1234", out _);
            project.EditDriverParamValue("P0-09", "1", out _);
            // Expected entries in order: P0-01, with drive value 5000 against 1234, then P0-09,
            // whose drive value is empty.
            var diff = project.ParameterCompare();
            Assert.Equal(2, diff.Count);
            Assert.Equal("5000", diff[0].DriverValue);
            Assert.Equal("1234", diff[0].InterfaceValue);
            Assert.Equal("", diff[1].DriverValue);
        }

        [Fact]
        public void InitModifyAndDriverKeepsFileValuesAsPending()
        {
            var project = NewProject();
            project.InterfaceValueList.Find(v => v.SerialNum == "P0-02").Value = 300;
            var drive = NewProject().DriverValueList;
            // The project's own 300 differs from the drive's 100, so it is kept as the one pending
            // change while the drive's 100 becomes the driver value; passing null leaves nothing
            // pending.
            project.InitModifyAndDriver(drive);
            Assert.Equal("P0-02", project.ModifyValuesList.Single().SerialNum);
            Assert.Equal(100, project.DriverValueList.Find(v => v.SerialNum == "P0-02").Value);
            project.InitModifyAndDriver(null);
            Assert.Empty(project.ModifyValuesList);
        }

        [Fact]
        public void GroupsHideHiddenAndFilterByMode()
        {
            var project = NewProject();
            var groups = project.GetParamGroup(ShowMode.All);
            Assert.Equal(new[] { "P0", "P1" }, groups["P"]);
            Assert.Equal(new[] { "U0" }, groups["U"]);
            project.GetParams(ShowMode.All, new[] { "P0" }.ToList(), out var driver, out _);
            // P0-06 is a hidden parameter, so it is left out of the group's driver list.
            Assert.DoesNotContain(driver, v => v.SerialNum == "P0-06");
            // Compared mode has no groups while nothing differs; User mode lists only groups
            // holding user-selected parameters.
            Assert.Empty(project.GetParamGroup(ShowMode.Compared));
            project.SetUserSelected("P1-01", true);
            Assert.Equal(new[] { "P1" }, project.GetParamGroup(ShowMode.User)["P"]);
        }
    }
}
