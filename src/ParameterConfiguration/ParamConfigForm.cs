using WeifenLuo.WinFormsUI.Docking;

namespace VariableFrequencyDrive.ParameterConfiguration
{
    /// <summary>
    /// 参数配置页 (to be filled by the parameter page issue)
    /// </summary>
    public partial class ParamConfigForm : DockContent
    {
        private static ParamConfigForm _instance;

        public static ParamConfigForm Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new ParamConfigForm();
                }
                return _instance;
            }
        }
    }
}
