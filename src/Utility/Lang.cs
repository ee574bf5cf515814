/*
 * Supplies interface text: Tr returns the given Chinese text unchanged, and the ErrorCode overload
 * first maps a code to its Chinese description. Add stores Chinese-English pairs from a flat list
 * into a dictionary.
 */
using System.Collections.Generic;
using VariableFrequencyDrive.CommProtocol;

namespace VariableFrequencyDrive.Utility
{
    /// <summary>
    /// 界面文字：中文界面，语言包记录中英文对照
    /// </summary>
    public static class Lang
    {
        private static readonly Dictionary<string, string> English = new Dictionary<string, string>();

        private static readonly Dictionary<ErrorCode, string> ErrorTexts = new Dictionary<ErrorCode, string>
        {
            { ErrorCode.Success, "成功" },
            { ErrorCode.ReadWriteErr, "读写错误" },
            { ErrorCode.AddressErr, "地址错误" },
            { ErrorCode.ParameterErr, "参数错误" },
            { ErrorCode.SaveFuncCodeBusy, "保存功能参数时驱动器为忙状态" },
            { ErrorCode.ReadOnly, "变量只读" },
            { ErrorCode.CrcErr, "校验错误" },
            { ErrorCode.PwdErr, "密码错误" },
            { ErrorCode.SystemLocked, "系统锁定" },
            { ErrorCode.OscRunning, "示波器运行中" },
            { ErrorCode.TimeOut, "超时" },
            { ErrorCode.UnKnowFunc, "未知功能码" },
            { ErrorCode.UnKnow, "未知" },
            { ErrorCode.RevcDataErr, "接收数据异常" },
            { ErrorCode.UnConnect, "连接串口失败" },
            { ErrorCode.SendDataErr, "发送数据失败" },
            { ErrorCode.SuccessConnected, "连接成功" },
            { ErrorCode.FailWrite, "写入变频器失败" },
            { ErrorCode.ReadDataErr, "读取变频器失败" },
        };

        /// <summary>
        /// 界面文字，界面语言为中文
        /// </summary>
        public static string Tr(string text)
        {
            return text;
        }

        public static string Tr(ErrorCode errorCode)
        {
            // A code missing from ErrorTexts falls back to the text for ErrorCode.UnKnow, so no
            // KeyNotFoundException is thrown as long as that entry stays in the table.
            return Tr(ErrorTexts.TryGetValue(errorCode, out var text) ? text : ErrorTexts[ErrorCode.UnKnow]);
        }

        /// <summary>
        /// 加入语言包：偶数位为中文，其后为对应英文
        /// </summary>
        public static void Add(List<string> chineseEnglish)
        {
            // The i + 1 < Count test drops an unpaired last item: {"确定", "OK", "取消"} adds only 确定
            // to OK. A repeated Chinese key keeps its last English text, as the indexer
            // overwrites.
            for (int i = 0; i + 1 < chineseEnglish.Count; i += 2)
            {
                English[chineseEnglish[i]] = chineseEnglish[i + 1];
            }
        }
    }
}
