/*
 * Shared helpers: file paths resolved against the directory of the program's assembly, message
 * boxes captioned through Lang.Tr, a check for a running program, display text for a parameter
 * value, sorting of parameter values by number, and fixed display colors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Definition.ParamInfo;

namespace VariableFrequencyDrive.Utility
{
    /// <summary>
    /// 公共方法：文件路径、消息框、参数值显示
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Inside Util the name Action refers to this parameterless delegate rather than
        /// System.Action.
        /// </summary>
        public delegate void Action();

        /// <summary>
        /// 程序所在目录
        /// </summary>
        private static readonly string StartDir = Path.GetDirectoryName(typeof(Util).Assembly.Location);

        /// <summary>
        /// 版本说明文件
        /// </summary>
        public static string Readme => Path.Combine(StartDir, "Readme.txt");
        /// <summary>
        /// 参数表文件
        /// </summary>
        public static string ParamsPath => Path.Combine(StartDir, "config", "VFDParams.xml");
        /// <summary>
        /// 产品型号表文件
        /// </summary>
        public static string ModelInfo => Path.Combine(StartDir, "config", "ModelInfo.xml");
        /// <summary>
        /// 扩展卡固件升级程序
        /// </summary>
        public static string SoftUpdate => Path.Combine(StartDir, "SoftUpdate.exe");
        /// <summary>
        /// 变频器使用说明
        /// </summary>
        public static string VFDHelpFile => Path.Combine(StartDir, "Help", "VFDHelp.pdf");
        /// <summary>
        /// 软件使用手册
        /// </summary>
        public static string SoftHelp => Path.Combine(StartDir, "Help", "SoftHelp.pdf");

        public static void ShowInfoMsg(string msg)
        {
            MessageBox.Show(msg, Lang.Tr("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrMsg(string msg)
        {
            MessageBox.Show(msg, Lang.Tr("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowAskMsg(string msg)
        {
            // Returns OK or Cancel; closing the box or pressing Esc also gives Cancel.
            return MessageBox.Show(msg, Lang.Tr("询问"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 指定路径的程序是否已在运行
        /// </summary>
        public static bool PrevInstance(string path)
        {
            // Under Mono a managed program runs as "mono-sgen" with its path in the command line.
            return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(path)).Length > 0
                || Array.Exists(Process.GetProcessesByName("mono-sgen"), p => File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(path));
        }

        /// <summary>
        /// 参数值的显示文本：十六进制参数显示为十六进制，有符号参数按16位有符号数显示
        /// </summary>
        public static string GetValue(DriveParam param, int value)
        {
            // The ushort cast keeps the low 16 bits: -1 shows as "FFFF" and 26 as "001A".
            if (param.IsHex)
            {
                return ((ushort)value).ToString("X4");
            }
            // The short cast reads the low 16 bits as signed, so 65535 shows as "-1" and 40000 as
            // "-25536"; unsigned values print as the int itself.
            return param.IsUnsigned ? value.ToString() : ((short)value).ToString();
        }

        /// <summary>
        /// 按参数编号排序
        /// </summary>
        public static void SortList(List<DriverVal> list)
        {
            // Ordinal comparison goes by character codes, not numbers, so "x-10" sorts before
            // "x-9"; List.Sort is not stable, so entries with equal numbers may swap.
            list.Sort((a, b) => string.CompareOrdinal(a.SerialNum, b.SerialNum));
        }

        /// <summary>
        /// 参数显示颜色
        /// </summary>
        public static class ShowColor
        {
            /// <summary>
            /// 机器运行中不能设置：淡绿色
            /// </summary>
            public static readonly Color UnRunColor = Color.FromArgb(204, 255, 204);
            /// <summary>
            /// 只读：凝胶蓝
            /// </summary>
            public static readonly Color ReadOnlyColor = Color.FromArgb(173, 216, 230);
            /// <summary>
            /// 只写：苹果绿
            /// </summary>
            public static readonly Color WriteOnlyColor = Color.FromArgb(141, 182, 0);
        }
    }
}
