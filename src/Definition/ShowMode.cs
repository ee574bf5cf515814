/*
 * Display modes numbered from zero: All 0, Compared 1, User 2.
 */
namespace VariableFrequencyDrive.Definition
{
    public enum ShowMode : int
    {
        All = 0, 
        Compared,
        User  
    }
}
