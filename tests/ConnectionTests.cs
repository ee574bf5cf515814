using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using VariableFrequencyDrive.Communication;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Definition;
using Xunit;

namespace VariableFrequencyDrive.Tests
{
    /// <summary>
    /// Talks to the drive stand-in that test.sh starts on VFD_PORT (default /dev/ttyUSB9).
    /// </summary>
    public class ConnectionTests : IDisposable
    {
        internal static string Port => Environment.GetEnvironmentVariable("VFD_PORT") ?? "/dev/ttyUSB9";

        /// <summary>
        /// A null port falls back to Port. Program.Init runs before SerialComm.Init, the same order
        /// the other test classes use.
        /// </summary>
        internal static void Connect(string port = null)
        {
            Program.Init();
            SerialComm.Init(new SerialPort(port ?? Port, 19200, Parity.None, 8, StopBits.One), 500, 3);
        }

        public void Dispose()
        {
            SerialComm.Close();
        }

        [Fact]
        public void ConnectReadsModelThenValuesLimitsAndDefaults()
        {
            Connect();
            Assert.True(DriverInfo.ReadModelInfo(out _));
            Assert.Equal("VH5-40P7", DriverInfo.ModelInfo.DriverType);
            Assert.Equal("3720", DriverInfo.ModelInfo.SoftVer);

            Project.Driver = new DriverProject { ModelInfo = DriverInfo.ModelInfo };
            Project.Driver.ReadXmlParams(Project.XmlParamList);
            var param = Project.Driver.ParameterList.GetDriverParam("P1-01");
            // The limits are zeroed first so that the later check on 480, 100 and 380 shows
            // ReadDriverValues rewrote them from the drive rather than keeping the table's values.
            param.Max = param.Min = param.DefaultVal = 0;
            Assert.Equal(ErrorCode.Success, Project.Driver.ReadDriverValues(out _));
            Assert.Equal(380, Project.Driver.DriverValueList.Find(v => v.SerialNum == "P1-01").Value);
            Assert.Equal(new[] { 480, 100, 380 }, new[] { param.Max, param.Min, param.DefaultVal });
            Assert.Equal(-100, Project.Driver.ParameterList.GetDriverParam("P0-04").Min);
        }

        [Fact]
        public void DriveRefusesBadRequests()
        {
            Connect();
            // Three refusals: value 5001 is beyond the parameter's range, 0x1000 cannot be
            // written, and 0x0999 is not a readable address.
            Assert.Equal(ErrorCode.ParameterErr, SerialComm.WriteWord(FunctionCode.WriteParaVal, 0x0001, (ushort)5001));
            Assert.Equal(ErrorCode.ReadOnly, SerialComm.WriteWord(FunctionCode.WriteParaVal, 0x1000, (ushort)1));
            Assert.Equal(ErrorCode.AddressErr, SerialComm.ReadWords(FunctionCode.ReadParaVal, 0x0999, 0, out _));
        }

        [Fact]
        public void SilentLineTimesOutAndLostLineFails()
        {
            string port = Path.Combine(Path.GetTempPath(), "vfd-silent-" + Process.GetCurrentProcess().Id);
            // socat joins two linked ptys, and nothing serves the peer end, so every request goes
            // unanswered.
            var socat = Process.Start("socat", $"pty,raw,echo=0,link={port} pty,raw,echo=0,link={port}-peer");
            // Waits at most 50 × 100 ms, about 5 s, for the link to appear before connecting.
            for (int i = 0; i < 50 && !File.Exists(port); i++) Thread.Sleep(100);
            Connect(port);
            Assert.Equal(ErrorCode.TimeOut, DriverInfo.CommStatus());
            socat.Kill();
            socat.WaitForExit();
            // Once socat is killed the pty is gone; only a non-Success code is required, because
            // the exact failure code is not fixed.
            Assert.NotEqual(ErrorCode.Success, DriverInfo.CommStatus());
        }
    }
}
