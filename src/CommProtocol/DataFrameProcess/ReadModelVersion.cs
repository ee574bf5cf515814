/*
 * Frames the model-version read, function byte 0x51. Unlike the other reads, both address and
 * value are ignored: the request is 0xA5, 0x51, four zero bytes and the CRC of those six, low byte
 * first.
 */
using System;
using System.Linq;
using System.IO;

using VariableFrequencyDrive.Utility;

namespace VariableFrequencyDrive.CommProtocol.DataFrameProcess
{
    // 功能码51 读机型号
    class ReadModelVersion : IDataFrame
    {
        public byte[] Request_Buffer(ushort address, object value)
        {
            MemoryStream stream = new MemoryStream(8);
            stream.WriteByte(0xa5);
            stream.WriteByte(0x51);
            stream.Write(new byte[]{0,0,0,0}, 0, 4);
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
            ErrorCode err = SerialComm.CheckData(buf, 0x51);
            if (err != ErrorCode.Success) return err;

            byte[] bufTemp = new byte[2];
            Array.Copy(buf, 4, bufTemp, 0, 2);
            // The model word sits in reply bytes 4–5, read in the machine's byte order by
            // BitConverter; result stays {0} on failure.
            result[0] = BitConverter.ToUInt16(bufTemp, 0);
            return err;
        }
    }
}
