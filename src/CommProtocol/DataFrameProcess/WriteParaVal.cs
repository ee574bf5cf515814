/*
 * Frames a write of one 16-bit parameter value, function byte 0x42: 0xA5, 0x42, address, value and
 * a CRC over those six bytes, low byte first. WriteWord sends it, and only the status of the reply
 * is used.
 */
using System.IO;
using VariableFrequencyDrive.Utility;
using System;

namespace VariableFrequencyDrive.CommProtocol.DataFrameProcess
{
    // 写参数
    class WriteParaVal : IDataFrame
    {
        public byte[] Request_Buffer(ushort address, object value)
        {
            MemoryStream stream = new MemoryStream(8);
            stream.WriteByte(0xa5);
            stream.WriteByte(0x42);
            stream.Write(DataAlgorithm.UshortToByteArray(address), 0, 2);
            // value arrives boxed as object: a string is parsed, and a negative or over-65535
            // number throws OverflowException.
            stream.Write(DataAlgorithm.UshortToByteArray(Convert.ToUInt16(value)), 0, 2);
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
            ErrorCode err = SerialComm.CheckData(buf, 0x42);
            if (err != ErrorCode.Success) return err;

            byte[] bufTemp = new byte[2];
            Array.Copy(buf, 4, bufTemp, 0, 2);
            result[0] = BitConverter.ToUInt16(bufTemp, 0);
            return err;
        }
    }
}
