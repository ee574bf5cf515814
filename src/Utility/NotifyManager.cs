/*
 * Static events let forms notify each other without holding references to one another: a sender
 * calls Notify or an On method, and every attached handler runs on the caller's thread. Nothing
 * runs when no handler is attached. Handlers stay referenced by these static events until they are
 * removed.
 */
using System;
using VariableFrequencyDrive.CommProtocol;

namespace VariableFrequencyDrive.Utility
{
    /// <summary>
    /// 窗口之间的通知
    /// </summary>
    public static class NotifyManager
    {
        /// <summary>
        /// 参数页打开参数文件
        /// </summary>
        public static class OpenFileEvent
        {
            public static event EventHandler MouseClick;

            public static void Notify(object sender, EventArgs e)
            {
                MouseClick?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// 主窗口的操作
        /// </summary>
        public static class MainForm
        {
            public delegate ErrorCode ReadParamsHandler(out string errMsg);

            public static event ReadParamsHandler ReadParams;
            public static event EventHandler BlankLabel;
            public static event EventHandler CloseTimer;
            public static event EventHandler OpenTimer;

            /// <summary>
            /// 从驱动器读取全部参数
            /// </summary>
            public static ErrorCode OnReadParams(out string errMsg)
            {
                // errMsg is assigned first because an out parameter must be set on the no-handler
                // path too.
                errMsg = string.Empty;
                // Without a handler the result is UnKnowFunc. With several handlers each one runs,
                // but only the last one's ErrorCode and errMsg come back.
                return ReadParams == null ? ErrorCode.UnKnowFunc : ReadParams(out errMsg);
            }

            public static void OnBlankLabel(object sender, EventArgs e)
            {
                BlankLabel?.Invoke(sender, e);
            }

            public static void OnCloseTimer(object sender, EventArgs e)
            {
                CloseTimer?.Invoke(sender, e);
            }

            public static void OnOpenTimer(object sender, EventArgs e)
            {
                OpenTimer?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// 参数读写后刷新界面
        /// </summary>
        public static class ReadWriteRefresh
        {
            public static event EventHandler Refresh;

            public static void Notify(object sender, EventArgs e)
            {
                Refresh?.Invoke(sender, e);
            }
        }
    }
}
