/*
 * Computes the CRC-16/MODBUS check of a frame prefix and turns ushort and int values into byte
 * arrays.
 */
using System;

namespace VariableFrequencyDrive.Utility
{
    /// <summary>
    /// 数据帧的校验和字节转换
    /// </summary>
    public static class DataAlgorithm
    {
        /// <summary>
        /// CRC-16/MODBUS（初值0xFFFF，多项式0xA001）计算前len个字节
        /// </summary>
        public static void CalcCrc(byte[] buf, int len, out byte lo, out byte hi)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                // Each byte is XORed into the low half, then eight shifts apply the reflected
                // polynomial; the ASCII bytes "123456789" give 0x4B37, so lo = 0x37 and hi = 0x4B.
                crc ^= buf[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            lo = (byte)(crc & 0xFF);
            hi = (byte)(crc >> 8);
        }

        /// <summary>
        /// 低字节在前
        /// </summary>
        public static byte[] UshortToByteArray(ushort value)
        {
            // Byte order follows BitConverter.IsLittleEndian: 0x1234 gives {0x34, 0x12} on
            // little-endian hardware.
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// 低字节在前
        /// </summary>
        public static byte[] IntToByteArray(int value)
        {
            return BitConverter.GetBytes(value);
        }
    }
}
