using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Communication;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Monitor;
using VariableFrequencyDrive.Utility;
using Xunit;

namespace VariableFrequencyDrive.Tests
{
    public class MonitorTests : IDisposable
    {
        public MonitorTests()
        {
            ConnectionTests.Connect();
            Assert.True(DriverInfo.ReadModelInfo(out _));
            Project.Driver = new DriverProject();
            Project.Driver.ModelInfo = DriverInfo.ModelInfo;
            Project.Driver.ReadXmlParams(Project.XmlParamList);
        }

        public void Dispose() => SerialComm.Close();

        static string[] Values(MonitorForm form)
        {
            form.RefreshValues();
            var grid = form.Controls.OfType<DataGridView>().Single();
            Assert.Equal(Project.Driver.GetMonitorParams().Select(p => p.SerialNum), grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value).ToArray();
        }

        [Fact]
        public void ShowsLiveU0Values()
        {
            using (var form = new MonitorForm())
            {
                var first = Values(form);
                Assert.Equal(6, first.Length);
                // Every cell must parse as an integer; the cell text is passed as the failure
                // message.
                Assert.All(first, v => Assert.True(int.TryParse(v, out _), v));
                Thread.Sleep(1000);
                Assert.NotEqual(first, Values(form));
            }
        }

        [Fact]
        public void FailedReadShowsError()
        {
            using (var form = new MonitorForm())
            {
                // With the port closed every read fails, and each row shows the translated
                // UnConnect text instead of a number.
                SerialComm.Close();
                Assert.All(Values(form), v => Assert.Equal(Lang.Tr(ErrorCode.UnConnect), v));
            }
        }
    }
}
