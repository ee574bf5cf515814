/*
 * Frames the read of a U0 parameter's attribute word with function byte 0x56: 0xA5, 0x56, two
 * address bytes, two zero bytes and a CRC over those six, low byte first. Response_Buffer checks
 * length, CRC and the error flag before taking the word.
 */
using System;
using System.Linq;
using System.IO;

using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.CommProtocol.DataFrameProcess
{
    // 读U0参数属性
    class ReadInternalU0Attributes : IDataFrame
    {
        public byte[] Request_Buffer(ushort address, object value)
        {
            MemoryStream stream = new MemoryStream(8);
            stream.WriteByte(0xa5);
            stream.WriteByte(0x56);
            stream.Write(DataAlgorithm.UshortToByteArray(address), 0, 2);
            stream.Write(new byte[] { 0, 0 }, 0, 2);
            byte crcHi, crcLo;
            DataAlgorithm.CalcCrc(stream.ToArray(), 6, out crcLo, out crcHi);
            stream.WriteByte(crcLo);
            stream.WriteByte(crcHi);
            byte[] res = stream.ToArray();
            stream.Close();
            return res;
        }

        public ErrorCode Response_Buffer(byte[] buf, out ushort[] result)
        {
            result = new ushort[1];
            ErrorCode err = SerialComm.CheckData(buf, 0x56);
            if (err != ErrorCode.Success) return err;

            byte[] bufTemp = new byte[2];
            Array.Copy(buf, 4, bufTemp, 0, 2);
            // Bytes 4–5 become one word via BitConverter, so the host's byte order decides which
            // of them is the low byte.
            result[0] = BitConverter.ToUInt16(bufTemp, 0);
            return err;
        }
    }
}
