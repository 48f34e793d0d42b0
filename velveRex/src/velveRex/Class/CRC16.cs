using System;

namespace velveRex.Class
{
    /// <summary>
    /// CRC16 of the scale frames (DeviceConfiger.crc16): the two bytes follow the data, low byte first.
    /// </summary>
    public static class CRC16
    {
        /// <summary>
        /// True when the last two of the first len bytes are the CRC of the bytes before them.
        /// </summary>
        public static bool DataCRC(ref byte[] buf, byte len)
        {
            byte[] data = new byte[len - 2];
            Array.Copy(buf, data, data.Length);
            byte[] crc = DeviceConfiger.crc16(data);
            return buf[len - 2] == crc[0] && buf[len - 1] == crc[1];
        }

        /// <summary>
        /// Writes the CRC of buf[0..len) at buf[len] and buf[len + 1].
        /// </summary>
        public static void ConCRC(ref byte[] buf, int len)
        {
            byte[] data = new byte[len];
            Array.Copy(buf, data, len);
            byte[] crc = DeviceConfiger.crc16(data);
            buf[len] = crc[0];
            buf[len + 1] = crc[1];
        }
    }
}
