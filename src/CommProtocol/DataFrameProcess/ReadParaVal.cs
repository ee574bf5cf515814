/*
 * Frames the read of one parameter's current value, function byte 0x41, and extracts the word from
 * the reply. Unlike the attribute reads, value goes into the two data bytes after the address;
 * ReadMultParams passes 0 there.
 */
using System;
using System.Linq;
using System.IO;

using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.CommProtocol.DataFrameProcess
{
    class ReadParaVal : IDataFrame
    {
        public byte[] Request_Buffer(ushort address, object value)
        {
            MemoryStream stream = new MemoryStream(8);
            stream.WriteByte(0xa5);
            stream.WriteByte(0x41);
            stream.Write(DataAlgorithm.UshortToByteArray(address), 0, 2);
            // Convert.ToUInt16 turns null into 0 and throws OverflowException for numbers outside
            // 0–65535.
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
            ErrorCode err = SerialComm.CheckData(buf, 0x41);
            if (err != ErrorCode.Success) return err;

            byte[] bufTemp = new byte[2];
            Array.Copy(buf, 4, bufTemp, 0, 2);
            result[0] = BitConverter.ToUInt16(bufTemp, 0);
            return err;
        }
    }
}
