/*
 * Password prompt: OK copies the box text into Password and closes with DialogResult.OK, but an
 * empty box only shows a notice and keeps the dialog open; Cancel leaves Password empty.
 */
using System;
using System.Windows.Forms;

namespace VariableFrequencyDrive.Utility
{
    /// <summary>
    /// 加密文件的密码输入框
    /// </summary>
    public partial class EncrypForm : Form
    {
        /// <summary>
        /// 输入的密码，未确定时为空
        /// </summary>
        public string Password { get; private set; } = "";

        public EncrypForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                Util.ShowInfoMsg(Lang.Tr("请输入密码"));
                return;
            }
            Password = txtPassword.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
