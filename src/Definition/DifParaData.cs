/*
 * Immutable row for the comparison made before writing. It pairs a parameter's number and name
 * with the value read from the drive and the value about to be written, all as display strings.
 */
namespace VariableFrequencyDrive.Definition
{
    /// <summary>
    /// 写入前比较的一行：驱动器中的值和将写入的值
    /// </summary>
    public class DifParaData
    {
        public string SerialNum { get; }
        public string Name { get; }
        public string DriverValue { get; }
        public string InterfaceValue { get; }

        public DifParaData(string serialNum, string name, string driverValue, string interfaceValue)
        {
            SerialNum = serialNum;
            Name = name;
            DriverValue = driverValue;
            InterfaceValue = interfaceValue;
        }
    }
}
