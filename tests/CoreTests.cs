using System.IO;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Config;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Utility;
using Xunit;

namespace VariableFrequencyDrive.Tests
{
    public class CoreTests
    {
        [Fact]
        public void StartUpReadsTablesAndVersion()
        {
            Program.Init();
            Assert.StartsWith("V1.0.0", AppConfig.Version);
            Assert.Contains(Project.XmlParamList.Paras, p => p.SerialNum == "U0-00");
            Assert.Equal(2, Project.Product.ProductList.Count);
        }
    }
}
