/*
 * Monitor group enumeration with one member, U0, equal to zero.
 */
namespace VariableFrequencyDrive.Definition
{
    enum MonitorGroup : int
    {
        U0 = 0
    }
}
