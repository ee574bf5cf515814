/*
 * Starts the updater with a card argument, checks that Util.PrevInstance finds it running, then
 * kills it and checks that PrevInstance no longer finds it.
 */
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
            bool running = Util.PrevInstance(Util.SoftUpdate);
            process.Kill();
            // Waiting for exit makes sure the process is gone before the second check expects
            // false.
            process.WaitForExit();
            Assert.True(running);
            Assert.False(Util.PrevInstance(Util.SoftUpdate));
        }
    }
}
