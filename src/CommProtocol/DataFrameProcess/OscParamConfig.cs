/*
 * Builds and checks the command 0x32 frame for the serial link. The request carries one 16-bit
 * value, and the reply is only validated.
 */
using System;
using System.Linq;
using VariableFrequencyDrive.Utility;
using System.IO;

namespace VariableFrequencyDrive.CommProtocol.DataFrameProcess
{
    class OscParamConfig : IDataFrame
    {
        public byte[] Request_Buffer(UInt16 address, object value)
        {
            MemoryStream ms = new MemoryStream(8);
            ms.WriteByte(0xa5);
            ms.WriteByte(0x32);
            // The 16-bit value fills bytes 2–3. Two zero bytes pad the payload to four, so the CRC
            // still covers six bytes and the frame stays 8 bytes long.
            ms.Write(DataAlgorithm.UshortToByteArray(Convert.ToUInt16(value)), 0, 2);
            ms.Write(new byte[2], 0, 2);

            byte crcHi, crcLo;
            DataAlgorithm.CalcCrc(ms.ToArray(), 6, out crcLo, out crcHi);
            ms.WriteByte(crcLo);
            ms.WriteByte(crcHi);
            byte[] data = ms.ToArray();
            ms.Close();

            return data;
        }

        /// <summary>
        /// No data comes back: result is empty, and the status comes from SerialComm.CheckData
        /// against command 0x32.
        /// </summary>
        public ErrorCode Response_Buffer(byte[] buf, out ushort[] result)
        {
            result = new ushort[] { };
            return SerialComm.CheckData(buf, 0x32);
        }
    }
}
