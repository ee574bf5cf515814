/*
 * Holds one parameter's serial number, raw integer value and user-selected flag. IsUnEqualValue
 * works as a list predicate that matches an entry with the same serial number but a different
 * value.
 */
namespace VariableFrequencyDrive.Definition
{
    /// <summary>
    /// 驱动器参数结构体
    /// </summary>
    [System.Serializable]
    public class DriverVal
    {
        public string SerialNum;
        public int Value;
        public bool IsUser;

        public DriverVal(string serialNum, int value, bool isUser)
        {
            SerialNum = serialNum;
            Value = value;
            IsUser = isUser;
        }

        public DriverVal()
        {

        }
        public bool IsUnEqualValue(DriverVal param)
        {
            return SerialNum == param.SerialNum && Value != param.Value;
        }
    }
}
