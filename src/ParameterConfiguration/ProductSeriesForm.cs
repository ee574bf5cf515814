/*
 * Builds a new DriverProject from a series, model and software version picked in three drop-down
 * lists. The constructor fills the series and version lists, and picking a series refills the
 * model list with that product's models. OK passes the shown model and version texts to
 * NewProject, stores the result in Project and closes the dialog; Cancel closes it with Project
 * still null.
 */
using System;
using System.Windows.Forms;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Definition.ParamInfo;

namespace VariableFrequencyDrive.ParameterConfiguration
{
    /// <summary>
    /// 新建工程：选择系列、型号和软件版本
    /// </summary>
    public partial class ProductSeriesForm : Form
    {
        /// <summary>
        /// 新建的工程
        /// </summary>
        public DriverProject Project { get; private set; }

        public ProductSeriesForm()
        {
            InitializeComponent();
            Definition.Project.Product.ProductList.ForEach(s => cmbSeries.Items.Add(s.Series));
            cmbSoftVer.Items.AddRange(SoftVerManager.SoftVers.ToArray());
            // Selecting index 0 raises SelectedIndexChanged, wired in InitializeComponent, which
            // fills cmbModel; an empty product list throws here.
            cmbSeries.SelectedIndex = 0;
            cmbSoftVer.SelectedIndex = cmbSoftVer.Items.Count - 1;
        }

        /// <summary>
        /// 以型号和软件版本新建工程：读取适用的参数表，参数值为缺省值
        /// </summary>
        internal static DriverProject NewProject(string driverType, string softVer)
        {
            var project = new DriverProject { ModelInfo = new ModelInfo { DriverType = driverType, SoftVer = softVer } };
            project.ReadXmlParams(Definition.Project.XmlParamList);
            project.InitByXmlParams();
            return project;
        }

        private void cmbSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbModel.Items.Clear();
            Definition.Project.Product.ProductList[cmbSeries.SelectedIndex].ModelInfos.ForEach(m => cmbModel.Items.Add(m.ModelName));
            cmbModel.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Project = NewProject(cmbModel.Text, cmbSoftVer.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
