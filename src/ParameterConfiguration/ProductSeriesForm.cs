using System.Windows.Forms;
using VariableFrequencyDrive.Definition;

namespace VariableFrequencyDrive.ParameterConfiguration
{
    /// <summary>
    /// 新建工程：选择系列、型号和软件版本 (to be filled by the parameter page issue)
    /// </summary>
    public partial class ProductSeriesForm : Form
    {
        /// <summary>
        /// 新建的工程
        /// </summary>
        public DriverProject Project { get; private set; }
    }
}
