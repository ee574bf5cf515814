/*
 * Holds a drive's model name and software version, which are saved with parameter files, and
 * checks them against the product table and the known software versions.
 */
using System;
using VariableFrequencyDrive.Definition.ParamInfo;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Definition
{
    /// <summary>
    /// 驱动器型号和软件版本
    /// </summary>
    [Serializable]
    public class ModelInfo
    {
        /// <summary>
        /// 驱动器型号
        /// </summary>
        public string DriverType;
        /// <summary>
        /// 软件版本
        /// </summary>
        public string SoftVer;

        /// <summary>
        /// 型号在产品表中且软件版本可用，否则提示并返回false
        /// </summary>
        public bool Check(ProductTable product)
        {
            // Shows its own message on failure, so callers only need the returned flag; an empty
            // model fails without a lookup.
            if (!string.IsNullOrEmpty(DriverType) && product.FindModel(DriverType, out _)
                && SoftVerManager.SoftVers.Contains(SoftVer))
            {
                return true;
            }
            Util.ShowInfoMsg(Lang.Tr("驱动器型号或软件版本错误"));
            return false;
        }

        /// <summary>
        /// 两者在产品表中是否为同一型号
        /// </summary>
        public bool IsSameModel(ModelInfo other, ProductTable product)
        {
            // Both names are looked up in the product table, so two names that resolve to the same
            // model count as the same. An empty or unknown name on either side gives false.
            if (string.IsNullOrEmpty(DriverType) || string.IsNullOrEmpty(other.DriverType)) return false;
            return product.FindModel(DriverType, out var mine) && product.FindModel(other.DriverType, out var theirs)
                && mine.ModelName == theirs.ModelName;
        }
    }
}
