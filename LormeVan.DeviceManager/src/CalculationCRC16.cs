/*
 * Computes a 16-bit CRC using a 256-entry lookup table that the constructor builds once per
 * instance from the polynomial. ComputeChecksum starts from 0xFFFF, folds in each input byte most
 * significant bit first, and applies no final XOR.
 */
using System;
using System.Text;

namespace LormeVan.DeviceManager
{
    public class CalculationCRC16
    {
        private const ushort poly = 4129;
        /// <summary>
        /// Entry i holds the remainder for byte value i placed in the high byte. ComputeChecksum
        /// indexes it with the top byte of the running CRC XOR the next input byte.
        /// </summary>
        private ushort[] table = new ushort[256];

        public CalculationCRC16()
        {
            ushort value;
            ushort temp;
            for (ushort i = 0; i < table.Length; ++i)
            {
                value = 0;
                temp = (ushort)(i << 8);
                for (byte j = 0; j < 8; ++j)
                {
                    if (((value ^ temp) & 0x8000) != 0)
                    {
                        value = (ushort)((value << 1) ^ poly);
                    }
                    else
                    {
                        value <<= 1;
                    }
                    temp <<= 1;
                }
                table[i] = value;
            }
        }

        public ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in bytes)
            {
                crc = (ushort)((crc << 8) ^ table[((crc >> 8) ^ (0xff & b))]);
            }
            return crc;
        }

        public byte[] ComputeChecksumBytes(byte[] bytes)
        {
            ushort crc = ComputeChecksum(bytes);
            // The two bytes come out in the platform's byte order, which is low byte first where
            // BitConverter.IsLittleEndian is true.
            return BitConverter.GetBytes(crc);
        }

    }
}
