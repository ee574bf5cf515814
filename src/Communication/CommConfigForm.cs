/*
 * Lets the user pick serial port, baud rate and parity, then opens the link and confirms it by
 * reading the drive's model. The dialog closes with OK only when that read succeeds. A single
 * shared instance is kept and rebuilt after disposal, and the port list is refreshed each time the
 * form is shown.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Communication
{
    /// <summary>
    /// 串口设置和连接驱动器
    /// </summary>
    public partial class CommConfigForm : Form
    {
        private static CommConfigForm _instance;

        public static CommConfigForm Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new CommConfigForm();
                }
                return _instance;
            }
        }

        public CommConfigForm()
        {
            InitializeComponent();
            cmbBaudRate.SelectedItem = "19200";
            cmbParity.SelectedIndex = 0;
        }

        private void CommConfigForm_Shown(object sender, EventArgs e)
        {
            string selected = cmbPort.Text;
            cmbPort.Items.Clear();
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            // Keeps the user's earlier port text even if that port is no longer listed; only an
            // empty choice falls back to the first port found.
            cmbPort.Text = string.IsNullOrEmpty(selected) && cmbPort.Items.Count > 0 ? cmbPort.Items[0].ToString() : selected;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SerialComm.Close();
            // Index order matches the parity combo items: none, odd, even.
            var parities = new[] { Parity.None, Parity.Odd, Parity.Even };
            var port = new SerialPort(cmbPort.Text, int.Parse(cmbBaudRate.Text), parities[cmbParity.SelectedIndex], 8, StopBits.One);
            string errMsg;
            try
            {
                Cursor = Cursors.WaitCursor;
                SerialComm.Init(port, 500, 3);
                if (DriverInfo.ReadModelInfo(out errMsg))
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // Reached after a failed read or an exception, so the port just opened is closed again
            // before the message appears.
            SerialComm.Close();
            Util.ShowInfoMsg(errMsg);
        }
    }
}
