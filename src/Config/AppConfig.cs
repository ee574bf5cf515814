using System;
using VariableFrequencyDrive.Utility;
using System.IO;

namespace VariableFrequencyDrive.Config
{
    /// <summary>
    /// Holds the version string and release notes parsed from the readme; both stay null if the
    /// file is missing or has fewer than two blocks.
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
            // The readme needs at least two blocks separated by a blank line (CRLF); the version is
            // the second block, then the first.
            string[] infos = s.Split(new string[] { "\r\n\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (infos.Length < 2)
            {
                return;
            }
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
