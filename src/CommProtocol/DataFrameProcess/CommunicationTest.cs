using System;
using System.Linq;
using VariableFrequencyDrive.Utility;
using System.IO;

namespace VariableFrequencyDrive.CommProtocol.DataFrameProcess
{
    class CommunicationTest : IDataFrame
    {
        public byte[] Request_Buffer(UInt16 address, object value)
        {
            // The frame is 8 bytes: the start byte, command 0x30, four zero bytes, then a CRC over
            // the first six bytes, low byte first.
            MemoryStream ms = new MemoryStream(8);
            ms.WriteByte(0xa5);
            ms.WriteByte(0x30);
            ms.Write(new byte[4], 0, 4);

            byte crcHi, crcLo;
            DataAlgorithm.CalcCrc(ms.ToArray(), 6, out crcLo, out crcHi);
            ms.WriteByte(crcLo);
            ms.WriteByte(crcHi);
            byte[] data = ms.ToArray();
            ms.Close();

            return data;
        }

        public ErrorCode Response_Buffer(byte[] buf, out ushort[] result)
        {
            // Unlike the other frames, this result holds one zero element.
            result = new ushort[] { 0 };
            return SerialComm.CheckData(buf, 0x30);
        }
    }
}
