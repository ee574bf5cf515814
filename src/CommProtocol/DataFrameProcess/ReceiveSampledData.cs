/*
 * Splits a received buffer into fixed 68-byte records and joins their 16-bit values into one flat
 * array. Building a request is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VariableFrequencyDrive.CommProtocol.DataFrameProcess
{
    class ReceiveSampledData : IDataFrame
    {
        public byte[] Request_Buffer(ushort address, object value)
        {
            throw new NotSupportedException();
        }

        public ErrorCode Response_Buffer(byte[] buf, out ushort[] result)
        {
            List<ushort> res = new List<ushort>();
            // Bytes left over after the last full 68-byte record are ignored. For example, 140
            // bytes gives n = 2.
            int n = buf.Length / 68;
            for (int i = 0; i < n; i++)
            {
                UInt16[] list = new UInt16[32];
                byte[] tmp = new byte[64];
                // The 64 data bytes of each record start 3 bytes in and give 32 values. The other
                // bytes of the record are not read.
                Array.Copy(buf, 3 + i * 68, tmp, 0, 64);
                for (int j = 0; j < list.Length; j++)
                {
                    // BitConverter reads each value in the machine's byte order.
                    list[j] = BitConverter.ToUInt16(tmp, j * 2);
                }
                res.AddRange(list);
            }

            result = res.ToArray();
            return ErrorCode.Success;
        }
    }
}
