/*
 * Checks how FindDeviceItem and FindDevices parse the reply a scale sends to a search, and the
 * byte, hex and image helpers of ScaleConverter. SearchReply builds a 133-byte reply; the tests
 * change its tag byte, cut it short or send it twice and check the parsed result. No database is
 * used, so this class stays outside the "db" collection.
 */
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
            // The reply is rejected when these tag bytes differ, as the first test shows by
            // changing byte 8.
            b[0] = 0x03; b[5] = 0x00; b[6] = 0x0B; b[7] = 0x80; b[8] = 0x04;
            int x = 17;
            // Multi-byte numbers are copied in reverse, so they sit big-endian in the reply on a
            // little-endian host; the name then fills a 60-byte slot, so a longer name would make
            // CopyTo throw.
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
            // The fields end at offset 131: 17 + 8 + 60 + 4 + 4 + 2 + 11 + 6 + 4 + 4 + 11, leaving
            // the last two bytes zero.
            return b;
        }

        [Fact]
        public void ReplyWithoutTagOrTooShort()
        {
            byte[] reply = SearchReply("X", new byte[] { 10, 0, 0, 2 }, 9600, 1, new byte[6]);
            // With the tag broken, Execute still returns true but fills in no fields, so name
            // stays null.
            reply[8] = 0x05;
            FindDeviceItem untagged = new FindDeviceItem();
            Assert.True(untagged.Execute(reply));
            Assert.Null(untagged.name);
            // A 100-byte reply ends before the mac field at offset 106, and Execute returns false.
            Assert.False(new FindDeviceItem().Execute(Truncated()));
        }

        private static byte[] Truncated()
        {
            byte[] full = SearchReply("X", new byte[] { 10, 0, 0, 2 }, 9600, 1, new byte[6]);
            byte[] shortReply = new byte[100];
            // Keeps the first 100 bytes of a well-formed reply, so only its length is wrong.
            Array.Copy(full, shortReply, 100);
            return shortReply;
        }

        [Fact]
        public void HexAndByteConversions()
        {
            Assert.Equal(new byte[] { 0x0A, 0xFF }, ScaleConverter.HexStr2ByteArr("0A FF"));
            // Each byte gives two upper-case digits followed by a space, including after the last
            // byte.
            Assert.Equal("0A FF ", ScaleConverter.ByteArr2HexStr(new byte[] { 0x0A, 0xFF }));
            Assert.Equal(new byte[] { 192, 168, 0, 7 }, ScaleConverter.IpToBytes("192.168.0.7"));
            // The bytes are read low byte first: 0xF1 * 256 + 0x0F = 61711.
            Assert.Equal(61711, ScaleConverter.ByteArr2Int(new byte[] { 0x0F, 0xF1 }));
            Assert.Equal((byte)0x0A, ScaleConverter.Int2Byte(10));
            Assert.Equal(new byte[] { 3, 2, 1 }, ScaleConverter.ReverseBytes(new byte[] { 1, 2, 3 }));
            // An odd digit count takes a leading zero; a value past a byte throws; each byte gives two digits.
            Assert.Equal(new byte[] { 0x0A, 0xBC }, ScaleConverter.HexStr2ByteArr("ABC"));
            // "ABC" pads to 0A BC, and those bytes read low byte first give 0xBC0A.
            Assert.Equal(0xBC0AL, ScaleConverter.StrHexLong("ABC"));
            Assert.Throws<OverflowException>(() => ScaleConverter.Int2Byte(4096));
            Assert.Equal("0a20", ScaleConverter.ToHex("\n", "utf-8", false));
        }

        [Fact]
        public void ThresholdingAnImageOfOneShadeMakesItBlack()
        {
            using (System.Drawing.Bitmap img = new System.Drawing.Bitmap(2, 2))
            {
                for (int x = 0; x < 2; x++)
                    for (int y = 0; y < 2; y++)
                        img.SetPixel(x, y, System.Drawing.Color.FromArgb(128, 128, 128));
                // A picture of one gray level, 128 on each channel, turns its pixels black; pixel
                // (1,1) is checked.
                ScaleConverter.Thresholding(img);
                Assert.Equal(0, img.GetPixel(1, 1).R);
            }
        }

        [Fact]
        public void RepeatedReplyReturnsItsOwnScale()
        {
            FindDevices found = new FindDevices();
            found.AddItems(SearchReply("A", new byte[] { 10, 0, 0, 2 }, 9600, 1, new byte[6]));
            found.AddItems(SearchReply("B", new byte[] { 10, 0, 0, 3 }, 9600, 2, new byte[6]));
            // Sending A's reply again returns the item already stored for A, not a new one.
            Assert.Equal("A", found.AddItems(SearchReply("A", new byte[] { 10, 0, 0, 2 }, 9600, 1, new byte[6])).name);
            // Three replies from two scales leave two entries.
            Assert.Equal(2, found.Count);
        }
    }
}
