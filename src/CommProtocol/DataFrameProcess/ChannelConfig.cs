using System;
using System.Linq;
using VariableFrequencyDrive.Utility;
using System.IO;

namespace VariableFrequencyDrive.CommProtocol.DataFrameProcess
{
    class ChannelConfig : IDataFrame
    {
        public byte[] Request_Buffer(UInt16 address, object value)
        {
            MemoryStream ms = new MemoryStream(8);
            // The frame is 8 bytes: the start byte, the command, a 4-byte channel number, then a
            // CRC over the first six bytes, low byte first.
            ms.WriteByte(0xa5);//请求报文起始
            ms.WriteByte(0x31);//std的命令字,通道设定
            ms.Write(DataAlgorithm.IntToByteArray(Convert.ToInt32(value)), 0, 4);//写入4个字节的通道号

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
            result = new ushort[] { };
            // Checked only against command 0x31, and no data is returned.
            return SerialComm.CheckData(buf, 0x31);
        }
    }
}
