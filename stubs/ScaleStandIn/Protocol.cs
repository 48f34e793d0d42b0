// Stand-in for a label scale's network protocol: the frames PLU Manager sends to UDP port 5001.
// A frame is a 17-byte header (03, 4-byte target, 00 0B, command 80 xx, 6 bytes, sum of bytes
// 1-14, 04), then for 0x8005 a parameter block and its CRC in the last two bytes.
using System;
using System.IO;

namespace ScaleStandIn
{
    public static class Protocol
    {
        /// <summary>
        /// Applies one received frame and returns the reply to send back, or null.
        /// </summary>
        public static byte[] Handle(byte[] frame, ScaleSettings settings, string from, TextWriter log)
        {
            if (frame.Length < 17 || frame[0] != 0x03 || frame[5] != 0x00 || frame[6] != 0x0B || frame[7] != 0x80)
            {
                log.WriteLine("{0}: unknown frame of {1} bytes ignored", from, frame.Length);
                return null;
            }
            switch (frame[8])
            {
                case 0x04:
                    log.WriteLine("{0}: search (0x8004), answering as '{1}'", from, settings.Name);
                    return SearchReply(settings);
                case 0x05:
                    int blockLength = frame.Length - 17 - 2;
                    if (blockLength < ScaleSettings.BlockSize
                        || Crc16(frame, 17, blockLength) != (frame[frame.Length - 2] | frame[frame.Length - 1] << 8))
                    {
                        log.WriteLine("{0}: parameters (0x8005) of {1} bytes refused: bad length or CRC", from, frame.Length);
                        return null;
                    }
                    settings.ReadBlock(frame, 17, log);
                    settings.Save();
                    log.WriteLine("{0}: parameters (0x8005) set: {1}", from, settings);
                    return null;
                case 0x06:
                    log.WriteLine("{0}: restart (0x8006) acknowledged, scale '{1}' restarted", from, settings.Name);
                    return null;
            }
            log.WriteLine("{0}: command 0x80{1:X2} not handled", from, frame[8]);
            return null;
        }

        /// <summary>
        /// The 133-byte answer to a search: header with tag 00 0B 80 04, the parameter block at
        /// 17-130 and its CRC (low byte first) at 131-132.
        /// </summary>
        public static byte[] SearchReply(ScaleSettings settings)
        {
            byte[] reply = new byte[17 + ScaleSettings.BlockSize + 2];
            reply[0] = 0x03;
            reply[6] = 0x0B;
            reply[7] = 0x80;
            reply[8] = 0x04;
            int sum = 0;
            for (int i = 1; i < 15; i++)
                sum += reply[i];
            reply[15] = (byte)sum;
            reply[16] = 0x04;
            settings.WriteBlock(reply, 17);
            int crc = Crc16(reply, 17, ScaleSettings.BlockSize);
            reply[131] = (byte)(crc & 0xFF);
            reply[132] = (byte)(crc >> 8);
            return reply;
        }

        /// <summary>
        /// CRC-16 with polynomial 0xA001 (reflected 0x8005), starting at 0xFFFF.
        /// </summary>
        public static int Crc16(byte[] data, int offset, int count)
        {
            int crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }
    }
}
