/*
 * Maps a raw software version string to one of two version numbers, 3710 or 3720, and lists those
 * numbers as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.Definition.ParamInfo
{
    public class SoftVerManager
    {
        private enum SoftVersion : int
        {
            First = 3710,
            Second = 3720,
        }

        public static string GetRealSoftVer(string softVer)
        {
            // Strings shorter than six characters fall back to 3720.
            if (softVer.Length < 6)
            {
                return ((int)SoftVersion.Second).ToString();
            }
            // The four characters from index 2 are parsed. For example, "AB3715" gives 3715, which
            // is above 3710 and at most 3720, so the result is 3720. A non-numeric substring makes
            // Convert.ToInt32 throw.
            string sub = softVer.Substring(2, 4);

            int ver = Convert.ToInt32(sub);

            if (ver <= (int)SoftVersion.First)
            {
                return ((int)SoftVersion.First).ToString();
            }
            else if (ver <= (int)SoftVersion.Second)
            {
                return ((int)SoftVersion.Second).ToString();
            }
            else
            {
                return ((int)SoftVersion.Second).ToString();
            }
        }

        public static List<string> SoftVers
        {
            get
            {
                List<string> ls = new List<string>();

                // Enum.GetValues returns the values in ascending order, so the list is "3710",
                // then "3720".
                foreach (int ver in Enum.GetValues(typeof(SoftVersion)))
                {
                    ls.Add(ver.ToString());
                }
                return ls;
            }
        }
    }
}
