using System.Diagnostics;
using System.Threading;
using VariableFrequencyDrive.Utility;
using Xunit;

namespace VariableFrequencyDrive.Tests
{
    public class UpdaterTests
    {
        [Fact]
        public void PrevInstanceFindsTheRunningUpdater()
        {
            // The build puts the updater stand-in beside the program's assembly, where Util.SoftUpdate looks.
            var process = Process.Start(Util.SoftUpdate, "SetTool VFDEtherCAT");
            Thread.Sleep(1000);
            Assert.True(Util.PrevInstance(Util.SoftUpdate));
            process.Kill();
            process.WaitForExit();
            Assert.False(Util.PrevInstance(Util.SoftUpdate));
        }
    }
}
