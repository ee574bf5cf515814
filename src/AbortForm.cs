/*
 * Shows the About dialog, filling the version label and the read-only update notes from AppConfig
 * once the designer has built the controls.
 */
using System.Windows.Forms;
using VariableFrequencyDrive.Config;

namespace VariableFrequencyDrive
{
    /// <summary>
    /// 关于：软件版本和更新说明
    /// </summary>
    public partial class AbortForm : Form
    {
        public AbortForm()
        {
            InitializeComponent();
            lblVersion.Text = string.Format("软件版本：{0}", AppConfig.Version);
            txtUpdateInfo.Text = AppConfig.UpdateInfo;
        }
    }
}
