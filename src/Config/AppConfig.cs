using System;
using VariableFrequencyDrive.Utility;
using System.IO;

namespace VariableFrequencyDrive.Config
{
    /// <summary>
    /// Holds the version string and release notes parsed from the readme; both stay null if the
    /// file is missing.
    /// </summary>
    class AppConfig
    {
        internal static string Version;
        internal static string UpdateInfo;

        public static void Init()
        {
            if (!File.Exists(Util.Readme))
            {
                return;
            }

            string s = File.ReadAllText(Util.Readme);
            // The readme must have at least two blocks separated by a blank line, or infos[1]
            // throws; the version is the second block, then the first.
            string[] infos = s.Split(new string[] { "\r\n\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Version = string.Format("{0} {1}", infos[1], infos[0]);
            UpdateInfo = "";
            for (int i = 0; i < infos.Length; i++)
            {
                // Every third block gets a blank line after it, so the notes are shown in groups
                // of three.
                UpdateInfo += string.Format("{0}{1}", infos[i], i % 3 == 2 ? "\r\n\r\n" : "\r\n");
            }
        }
    }
}
