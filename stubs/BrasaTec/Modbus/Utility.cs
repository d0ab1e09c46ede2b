// A replacement of the NModbus 1.x library's utility classes (ModbusUtility, CollectionUtility),
// written for this project: only the members that its Modbus files call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Modbus.Utility
{
    public static class ModbusUtility
    {
        /// <summary>
        /// Big-endian byte pairs to registers.
        /// </summary>
        public static ushort[] NetworkBytesToHostUInt16(byte[] networkBytes)
        {
            if (networkBytes == null)
                throw new ArgumentNullException("networkBytes");
            if (networkBytes.Length % 2 != 0)
                throw new FormatException("Array networkBytes must contain an even number of bytes.");

            ushort[] result = new ushort[networkBytes.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = (ushort)((networkBytes[2 * i] << 8) | networkBytes[2 * i + 1]);
            return result;
        }

        /// <summary>
        /// Modbus RTU CRC16 (polynomial 0xA001, start 0xFFFF), low byte first.
        /// </summary>
        public static byte[] CalculateCrc(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }

        /// <summary>
        /// Modbus ASCII LRC: two's complement of the byte sum.
        /// </summary>
        public static byte CalculateLrc(byte[] data)
        {
            byte lrc = 0;
            foreach (byte b in data)
                lrc += b;
            return (byte)(-lrc);
        }
    }

    public static class CollectionUtility
    {
        public static T[] ToArray<T>(ICollection<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            T[] result = new T[collection.Count];
            collection.CopyTo(result, 0);
            return result;
        }

        public static bool[] ToBoolArray(this BitArray bitArray)
        {
            bool[] result = new bool[bitArray.Count];
            bitArray.CopyTo(result, 0);
            return result;
        }
    }
}
