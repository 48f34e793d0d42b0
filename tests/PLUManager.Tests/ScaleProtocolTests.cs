using System;
using System.Text;
using velveRex.Class;
using Xunit;

namespace PLUManager.Tests
{
    public class ScaleProtocolTests
    {
        // A 133-byte search reply as a scale sends it: tag at 5-8, fields from byte 17.
        internal static byte[] SearchReply(string name, byte[] ip, int baud, short scaleNo, byte[] mac)
        {
            byte[] b = new byte[133];
            b[0] = 0x03; b[5] = 0x00; b[6] = 0x0B; b[7] = 0x80; b[8] = 0x04;
            int x = 17;
            byte[] num = BitConverter.GetBytes(7L); Array.Reverse(num); num.CopyTo(b, x); x += 8;
            Encoding.ASCII.GetBytes(name).CopyTo(b, x); x += 60;
            ip.CopyTo(b, x); x += 4;
            byte[] bd = BitConverter.GetBytes(baud); Array.Reverse(bd); bd.CopyTo(b, x); x += 4;
            byte[] sn = BitConverter.GetBytes(scaleNo); Array.Reverse(sn); sn.CopyTo(b, x); x += 2;
            for (int i = 0; i < 11; i++) b[x++] = (byte)(i + 1);   // paper_type .. label_ajust
            mac.CopyTo(b, x); x += 6;
            new byte[] { 255, 255, 255, 0 }.CopyTo(b, x); x += 4;
            new byte[] { 192, 168, 1, 1 }.CopyTo(b, x); x += 4;
            for (int i = 0; i < 11; i++) b[x++] = (byte)(20 + i);  // round_type .. display_time_out
            return b;
        }

        [Fact]
        public void ReplyWithoutTagOrTooShort()
        {
            byte[] reply = SearchReply("X", new byte[] { 10, 0, 0, 2 }, 9600, 1, new byte[6]);
            reply[8] = 0x05;
            FindDeviceItem untagged = new FindDeviceItem();
            Assert.True(untagged.Execute(reply));
            Assert.Null(untagged.name);
            Assert.False(new FindDeviceItem().Execute(Truncated()));
        }

        private static byte[] Truncated()
        {
            byte[] full = SearchReply("X", new byte[] { 10, 0, 0, 2 }, 9600, 1, new byte[6]);
            byte[] shortReply = new byte[100];
            Array.Copy(full, shortReply, 100);
            return shortReply;
        }

        [Fact]
        public void HexAndByteConversions()
        {
            Assert.Equal(new byte[] { 0x0A, 0xFF }, ScaleConverter.HexStr2ByteArr("0A FF"));
            Assert.Equal("0A FF ", ScaleConverter.ByteArr2HexStr(new byte[] { 0x0A, 0xFF }));
            Assert.Equal(new byte[] { 192, 168, 0, 7 }, ScaleConverter.ConverToNetArr("192.168.0.7"));
            Assert.Equal(61711, ScaleConverter.ByteArr2Int(new byte[] { 0x0F, 0xF1 }));
            Assert.Equal((byte)0x0A, ScaleConverter.Int2Byte(10));
            Assert.Equal(new byte[] { 3, 2, 1 }, ScaleConverter.SmallToMaxType(new byte[] { 1, 2, 3 }));
        }
    }
}
