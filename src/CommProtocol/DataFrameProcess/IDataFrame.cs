/*
 * Contract for frame codecs: build a request byte buffer from an address and value, and decode a
 * reply into ushort values plus an ErrorCode.
 */
using System;
using System.IO.Ports;

namespace VariableFrequencyDrive.CommProtocol.DataFrameProcess
{
    interface IDataFrame
    {
        /// <summary>
        /// 请求一个数据帧
        /// </summary>
        /// <param name="address">命令码</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        byte[] Request_Buffer(UInt16 address, object value);

        ErrorCode Response_Buffer(byte[] buf,out ushort[] result);
    }
}
