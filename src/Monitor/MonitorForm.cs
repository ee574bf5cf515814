using WeifenLuo.WinFormsUI.Docking;

namespace VariableFrequencyDrive.Monitor
{
    /// <summary>
    /// 监视器 (to be filled by the monitor issue)
    /// </summary>
    public partial class MonitorForm : DockContent
    {
        private static MonitorForm _instance;

        public static MonitorForm Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new MonitorForm();
                }
                return _instance;
            }
        }
    }
}
