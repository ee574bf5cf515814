using VariableFrequencyDrive.Definition.OscInfo;
using WeifenLuo.WinFormsUI.Docking;

namespace VariableFrequencyDrive.Oscilloscope
{
    /// <summary>
    /// 示波器窗口管理 (to be filled by the oscilloscope issue)
    /// </summary>
    public class OscilloscopeManager
    {
        private static OscilloscopeManager _instance;

        public static OscilloscopeManager Instance => _instance ?? (_instance = new OscilloscopeManager());

        public void ShowForm(DockPanel dockPanel, OscilloscopeInfo oscInfo)
        {
        }

        public void Stop()
        {
        }

        public void Close()
        {
        }
    }
}
