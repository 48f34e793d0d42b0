/*
 * Static helpers that turn bytes, integers, IP and MAC text and hex strings into one another, plus
 * bitmap routines for grayscale and black-and-white images. The class is abstract with a protected
 * constructor and holds no state, so every member is called on the type. ByteArr2Int, TByteArr2Int
 * and StrHexLong build on the same zero-padded, host-byte-order Int64 read, and BytesToMac formats
 * each byte through Byte2HexStr. ConvertTo1Bpp1, Thresholding and ToGrey rewrite the caller's
 * bitmap pixel by pixel, while ConvertTo1Bpp2 and Grayscale build and return a new bitmap and
 * leave the source unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;


namespace velveRex.Class
{
    /// <summary>
    /// 位图处理的单色类。
    /// </summary>
    public abstract class ScaleConverter
    {
        /// <summary>
        /// No instance is ever needed; the constructor only allows subclassing.
        /// </summary>
        protected ScaleConverter()
        {
        }

        #region  静态方法
        /// <summary>
        /// 将ASCII码字节数值转换为字符串
        /// </summary>
        /// <param name="bytes">字节数组</param>
        /// <returns></returns>
        public static string AscByteArrStr(byte[] bytes)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            // ASCIIEncoding decodes bytes above 0x7F as '?', and a null array throws when its
            // Length is read.
            return asciiEncoding.GetString(bytes, 0, bytes.Length);

        }
        /// <summary>
        /// 将字节的值转换为十六进制的字符串
        /// 
        /// </summary>
        /// <param name="bVal">字节值</param>
        /// <returns>字符串</returns>
        public static string Byte2HexStr(Byte bVal)
        {
            // "X2" already gives two uppercase digits (10 gives "0A"), so the padding leaves the
            // result unchanged.
            return bVal.ToString("X2").PadLeft(2, '0');
        }
        /// <summary>
        /// 将字节数组转换为十六进制的字符串
        /// 转换后的字符串用空格分开
        /// </summary>
        /// <param name="bytes">字节数组</param>
        /// <returns>字符串</returns>
        public static string ByteArr2HexStr(Byte[] bytes)
        {
            // A null array returns an empty string instead of throwing.
            string Hex = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Every byte is followed by a space, including the last: {0x01, 0xAB} gives
                    // "01 AB ".
                    Hex += bytes[i].ToString("X2") + " ";
                }
            }
            return Hex;
        }
        /// <summary>
        /// 字节数组转为整数。
        /// 数组长度只能为1或2
        /// 当长度为1时，整数为数组第1个元素转换; 当长度为2时，整数为数组中两个元素前后拼接
        /// </summary>
        /// <param name="bytes">字节数组</param>
        /// <returns>整数</returns>
        public static int ByteArr2Int(Byte[] bytes)
        {
            // The long is cast down, so five or more meaningful bytes wrap around instead of
            // raising an error.
            return (int)ByteArr2Int64(bytes);

        }
        /// <summary>
        /// 将字节数组转为长整数
        /// 最大支持8个字节自右向左的拼接
        /// 0XF1=》0XF1=241
        /// 0X0F=》0X0F=15
        /// 0X0F，0XF1=》0XF10F=61711
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static long ByteArr2Int64(byte[] bytes)
        {
            // At most eight bytes are copied into a zero-filled buffer, so shorter arrays are
            // padded with high zero bytes, extra bytes past the eighth are ignored, and an empty
            // array gives 0.
            byte[] data = new byte[8];
            System.Array.Copy(bytes, 0, data, 0, data.Length > bytes.Length ? bytes.Length : data.Length);
            // BitConverter reads in host byte order; on a little-endian host bytes[0] is the
            // lowest byte, so {0x0F, 0xF1} gives 0xF10F = 61711.
            return BitConverter.ToInt64(data, 0);
        }
        /// <summary>
        /// 将字节数组转为字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ByteArr2String(byte[] bytes)
        {
            // BitConverter formats uppercase pairs joined by hyphens, e.g. {0x0F, 0xF1} gives
            // "0F-F1"; an empty array gives "".
            return BitConverter.ToString(bytes);
        }
        /// <summary>
        /// 将字符串转为字节数组
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static Byte[] IpToBytes(string strData)
        {
            // The result is always four bytes; missing parts stay 0, so "10.1" gives {10, 1, 0,
            // 0}.
            byte[] byteArr = new byte[4];
            string[] subStr = strData.Split('.');
            for (int i = 0; i < subStr.Length; i++)
            {
                // Each part is parsed as decimal; more than four parts throws
                // IndexOutOfRangeException, a part above 255 throws OverflowException, and an
                // empty part throws FormatException.
                byteArr[i] = Convert.ToByte(subStr[i]);

            }
            return byteArr;
        }
     
      
        /// <summary>
        /// 灰度单色位图,此种方式转换出的图片太黑
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap ConvertTo1Bpp1(System.Drawing.Bitmap bmp)
        {
            // The bitmap is changed in place and the same instance is returned; its pixel format
            // is kept, and GDI+ SetPixel throws for indexed formats.
            int bmpW = bmp.Width;
            int bmpH = bmp.Height;
            Color pixel;
            int    i = 0, j = 0, average = 0;
            //  求整个图片的平均亮度     
            for (i = 0; i < bmpW; i++)
                for (j = 0; j < bmpH; j++)
                {
                    pixel = bmp.GetPixel(i, j);
                    // Only the blue channel is summed, so the threshold ignores red and green.
                    average += pixel.B;
                }
            // Integer division truncates the mean, and a zero width or height divides by zero
            // here.
            average = (average / (bmpW * bmpH)); //平均亮度

            for (i = 0; i < bmpW; i++)
                for (j = 0; j < bmpH; j++)
                {
                    pixel = bmp.GetPixel(i, j);

                    // The pixel becomes black when its inverted blue value exceeds the image
                    // average. With average = 100, B = 120 gives 135, which becomes black.
                    int inverted = (255 - pixel.B);
                    Color newpix = inverted > average ? Color.FromArgb(0, 0, 0) : Color.FromArgb(255, 255, 255);//取反颜色
                    bmp.SetPixel(i, j, newpix);//黑底白字
                }
            return bmp;
        }
        /// <summary>
        /// 此种方式转换出的图片暂时可用
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap ConvertTo1Bpp2(Bitmap img)
        {
            int w = img.Width;
            int h = img.Height;
            // A new 1bpp indexed bitmap uses GDI+'s default two-entry palette, black at index 0
            // and white at index 1, so a set bit paints white.
            Bitmap bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);
            for (int y = 0; y < h; y++)
            {
                // One bit per pixel, rounded up to whole bytes: a width of 10 needs 2 bytes.
                byte[] scan = new byte[(w + 7) / 8];
                for (int x = 0; x < w; x++)
                {
                    // GetBrightness is the HSL lightness (max+min)/2, so pure red (200, 0, 0)
                    // gives about 0.39 and stays black.
                    if (img.GetPixel(x, y).GetBrightness() >= 0.5)
                    {
                        // Bits are packed most significant first: x = 0 sets 0x80 of byte 0, and x
                        // = 9 sets 0x40 of byte 1.
                        scan[x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }
                // Rows start at Scan0 plus Stride times y because GDI+ pads each row to a multiple
                // of four bytes; only the packed bytes are copied, leaving the padding alone.
                Marshal.Copy(scan, 0, (IntPtr)((long)data.Scan0 + data.Stride * y), scan.Length);
            }
            // The bits must be unlocked before the bitmap is returned or drawn.
            bmp.UnlockBits(data);
            return bmp;
        }

       /// <summary>
       /// 彩色图片转化为灰度图片
       /// </summary>
       /// <param name="bitmapSource"></param>
       /// <returns></returns>
        public static unsafe Bitmap Grayscale(Bitmap bitmapSource)
        {
            Bitmap bitmapGray = null;

            // A null source or any other pixel format skips all work, and the method returns null.
            if ((bitmapSource != null) &&
                ((bitmapSource.PixelFormat == PixelFormat.Format24bppRgb) ||
                (bitmapSource.PixelFormat == PixelFormat.Format32bppArgb) ||
                (bitmapSource.PixelFormat == PixelFormat.Format32bppRgb)))
            {
                Byte blue;
                Byte green;
                Byte red;

                Byte* pointerSourceRow;
                Byte* pointerGrayRow;

                Int32 widthSource = bitmapSource.Width;
                Int32 heightSource = bitmapSource.Height;
                Rectangle rectangle = new Rectangle(0, 0, widthSource, heightSource);
                // The caller owns the returned bitmap; the source is only read.
                bitmapGray = new Bitmap(widthSource, heightSource, PixelFormat.Format8bppIndexed);
                // The Palette getter returns a copy, so the edited entries take effect only when
                // assigned back below.
                ColorPalette Palette = bitmapGray.Palette;
                for (Int32 i = 0; i < Palette.Entries.Length; i++)
                {
                    // Index i maps to gray level i, so each stored byte is directly the pixel's
                    // intensity.
                    Palette.Entries[i] = Color.FromArgb(255, i, i, i);
                }
                bitmapGray.Palette = Palette;

                BitmapData bitmapSourceData = bitmapSource.LockBits(
                    rectangle,
                    ImageLockMode.ReadOnly,
                    bitmapSource.PixelFormat);

                BitmapData bitmapGrayData = bitmapGray.LockBits(
                    rectangle,
                    ImageLockMode.WriteOnly,
                    PixelFormat.Format8bppIndexed);

                // Row starts are computed from Stride rather than width because rows may be
                // padded.
                Int32 offsetSource = bitmapSourceData.Stride;
                Int32 offsetGray = bitmapGrayData.Stride;

                Byte* pointerSource = (Byte*)bitmapSourceData.Scan0.ToPointer();
                Byte* pointerGray = (Byte*)bitmapGrayData.Scan0.ToPointer();

                if (bitmapSource.PixelFormat == PixelFormat.Format24bppRgb)
                {
                    for (Int32 j = 0; j < heightSource; j++)
                    {
                        pointerSourceRow = pointerSource + (offsetSource * j);
                        pointerGrayRow = pointerGray + (offsetGray * j);

                        for (Int32 i = 0; i < widthSource; i++)
                        {
                            // GDI+ stores 24bpp pixels in blue, green, red order, which is why
                            // blue is read first.
                            blue = *pointerSourceRow++;
                            green = *pointerSourceRow++;
                            red = *pointerSourceRow++;

                            *pointerGrayRow++ = (Byte)(0.114 * blue + 0.587 * green + 0.299 * red);
                        }
                    }
                }
                else if ((bitmapSource.PixelFormat == PixelFormat.Format32bppArgb) ||
                    (bitmapSource.PixelFormat == PixelFormat.Format32bppRgb))
                {
                    for (Int32 j = 0; j < heightSource; j++)
                    {
                        pointerSourceRow = pointerSource + (offsetSource * j);
                        pointerGrayRow = pointerGray + (offsetGray * j);

                        for (Int32 i = 0; i < widthSource; i++)
                        {
                            blue = *pointerSourceRow++;
                            green = *pointerSourceRow++;
                            red = *pointerSourceRow++;
                            // The fourth byte of each 32bpp pixel (alpha or unused) is skipped.
                            pointerSourceRow++;

                            *pointerGrayRow++ = (Byte)(0.114 * blue + 0.587 * green + 0.299 * red);
                        }
                    }
                }

                // Both bitmaps stay locked until the loops finish; each is unlocked exactly once.
                bitmapGray.UnlockBits(bitmapGrayData);
                bitmapSource.UnlockBits(bitmapSourceData);
            }

            return bitmapGray;
        }

        /// <summary>
        /// 将十六进制字符串转为字节数组
        /// 该方法不会格式化字节数据，10会转为0A
        /// 不足一个字节的在前面补0
        /// </summary>
        /// <param name="hexString">十六进制字符串</param>
        /// <returns>字节数组</returns>
        public static byte[] HexStr2ByteArr(string hexString)
        {
            // Spaces are removed first, so "0A 1B" and "0A1B" give the same bytes.
            hexString = hexString.Replace(" ", "");
            if (hexString.Length == 1)
            {
                hexString = "0" + hexString;
            }
            if ((hexString.Length % 2) != 0)
            {
                // An odd count gets a leading zero: "ABC" becomes "0ABC" and yields {0x0A, 0xBC}.
                hexString = "0" + hexString;
            }
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
            {
                // Bytes keep the order of the text; a non-hex pair throws FormatException, and an
                // empty string gives an empty array.
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return returnBytes;
        }
        /// <summary>
        /// 整数转为字节，当整数大于255时将产生异常信息。
        /// 这个方法的作用就是替代(byte)num的转换
        /// </summary>
        /// <exception cref="System.OverflowException">当整数大于255时将产生异常信息</exception>
        /// <param name="num">整数</param>
        /// <returns>字节</returns>
        public static byte Int2Byte(int num)
        {
            // Negative numbers are formatted as eight hex digits of two's complement (-1 gives
            // "ffffffff"), so they also overflow below.
            string bytHex = Convert.ToString(num, 16);
            if (bytHex.Length == 1)
            {
                bytHex = "0" + bytHex;
            }
            // 255 gives "ff" and 255; 256 gives "100", which throws OverflowException.
            return Convert.ToByte(bytHex, 16);
        }
        /// <summary>
        /// 整数转为字节数组
        /// 当数组长度不起时，低位会丢失
        /// 如果用该数组转换回整数将造成数据的不等性
        /// </summary>
        /// <param name="num">整数</param>
        /// <returns>字节数组</returns>
        public static byte[] Int2ByteArr(int num)
        {
            // Always four bytes in host order; on a little-endian host 1 gives {01, 00, 00, 00}.
            return BitConverter.GetBytes(num);
        }
        /// <summary>
        /// 将整数转16进制的字符串表达形式
        /// 整数会占4个字节
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string Int2HexStr(int num)
        {
            byte[] bytes = BitConverter.GetBytes(num);
            string Hex = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // On a little-endian host 258 gives "02 01 00 00 ", lowest byte first and with
                    // a trailing space.
                    Hex += bytes[i].ToString("X2") + " ";
                }
            }
            return Hex;
        }
        /// <summary>
        /// 将长整数转16进制的字符串表达形式
        /// 长整数会占8个字节
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string LongHexStr(long num)
        {
            byte[] bytes = BitConverter.GetBytes(num);
            string Hex = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Same layout as Int2HexStr but over eight bytes, so 1 gives "01 00 00 00 00
                    // 00 00 00 ".
                    Hex += bytes[i].ToString("X2") + " ";
                }
            }
            return Hex;
        }
        /// <summary>
        /// 将一个字节值的十六进制字符串转为字节数组
        /// 如果给的十六进制字符串为2个以上字节或者转换后的字节数组长度不为1时则产生一个错误异常
        /// </summary>
        /// <exception cref="System.Exception">被转换的十六进制字符串含有多个字节将产生异常</exception>
        /// <exception cref="System.Exception">由被转换字节数组的长度不为1将产生异常</exception>
        /// <param name="hexString">十六进制字符串</param>
        /// <returns>字节数组</returns>
        public static byte OneHexStr2Byte(string hexString)
        {
            // "F" becomes "0F" and returns 15; an empty string becomes "00" and returns 0.
            hexString = hexString.PadLeft(2, '0');
            // More than two digits is accepted as long as the value fits, so "00F" returns 15, but
            // "1FF" throws OverflowException.
            return Convert.ToByte(hexString, 16);
        }
        /// <summary>
        /// 将字节数组转为MAX架构的类型（低位在前）
        /// </summary>
        /// <param name="Buffer"></param>
        /// <returns></returns>
        public static byte[] ReverseBytes(byte[] Buffer)
        {
            // A new array is returned and the input is left unchanged: {1, 2, 3} gives {3, 2, 1}.
            byte[] tempByte = new byte[Buffer.Length];
            for (int i = 0; i < Buffer.Length; i++)
            {
                tempByte[i] = Buffer[Buffer.Length - i - 1];
            }
            return tempByte;
        }
        /// <summary>
        /// 将ASCII码字符串转为16进制的值
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        public static string StrHexAsc(string character)
        {
            string Hex = "";
            // Characters outside ASCII encode as '?' (0x3F), so "AB" gives "41 42 " but non-ASCII
            // text loses its values.
            byte[] bytes = new System.Text.ASCIIEncoding().GetBytes(character);
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    Hex += bytes[i].ToString("X2") + " ";
                }
            }
            return Hex;
        }
        /// <summary>
        /// 将十六进制字符串转为长整数
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public static long StrHexLong(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if (hexString.Length == 1)
            {
                hexString = "0" + hexString;
            }
            if ((hexString.Length % 2) != 0)
            {
                hexString = "0" + hexString;
            }
            // Parsing matches HexStr2ByteArr: spaces removed, odd lengths padded on the left,
            // bytes in text order.
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
            {
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            //数组补空到8个长度
            byte[] data = new byte[8];
            // The first text pair becomes the lowest byte on a little-endian host: "0102" gives
            // 0x0201 = 513, and only the first 16 hex digits count.
            System.Array.Copy(returnBytes, 0, data, 0, data.Length > returnBytes.Length ? returnBytes.Length : data.Length);
            return BitConverter.ToInt64(data, 0);
        }

        public static string BytesToMac(byte[] bytes)
        {
            string MACAddressStr = string.Empty;
            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte is written as two uppercase digits followed by a colon: {0x00, 0x1A}
                // gives "00:1A:" before trimming.
                MACAddressStr += ScaleConverter.Byte2HexStr(bytes[i]) + ":";
            }
            // Drops the final colon; an empty array makes the length -1 and throws
            // ArgumentOutOfRangeException.
            MACAddressStr = MACAddressStr.Substring(0, MACAddressStr.Length - 1);
            return MACAddressStr;
        }
        public static int TByteArr2Int(Byte[] bytes)
        {
            // Reverses the caller's array in place, so the caller sees it reversed after the call.
            for (int i = 0; i < bytes.Length / 2; i++)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[bytes.Length - (i + 1)];
                bytes[bytes.Length - (i + 1)] = temp;
            }
            // With the reversal, the first byte becomes the most significant on a little-endian
            // host: {0x01, 0x02} gives 0x0102 = 258.
            return (int)ByteArr2Int64(bytes);
        }

        /// <summary>
        /// 阈值化
        /// </summary>
        /// <param name="img"></param>
        public static void Thresholding(Bitmap img)
        {
            //思路：像素分布直方图确定灰度中值
            //1.确定最大像素和最小像素
            int h, w;
            // Only the red channel is counted, which is the gray level when R, G and B are equal,
            // as after ToGrey.
            int[] histogram = new int[256];
            int min = 255;
            int max = 0;
            for (w = 0; w < img.Width; w++)
            {
                for (h = 0; h < img.Height; h++)
                {
                    Color bitmapColor = img.GetPixel(w, h);
                    histogram[bitmapColor.R]++;
                    if (bitmapColor.R > max) max = bitmapColor.R;
                    if (bitmapColor.R < min) min = bitmapColor.R;
                }
            }

            //2.像素中值初始化
            int previous = -1;
            // The first guess is the midpoint of the darkest and brightest red values.
            int threshold = (min + max) / 2;

            //3.直到像素中值不再变化
            for (int pass = 0; previous != threshold && pass < 100; pass++)
            {
                // Each pass splits the histogram at the current threshold and averages the two
                // sides.
                previous = threshold;
                int left = 0;
                int right = 0;
                int x = 0;
                int y = 0;
                // The left side covers min up to previous - 1; the value at previous itself is in
                // neither side.
                for (w = min; w < previous; w++)
                {
                    left = left + histogram[w] * w;
                    x = x + histogram[w];
                }
                // An empty side falls back to min, so averages stay inside the observed range.
                int averagePixelLeft = x == 0 ? min : left / x;//低于threshold值的像素平均值

                // The right side runs from previous + 1 up to, but not including, max.
                for (w = previous + 1; w < max; w++)
                {
                    right = right + histogram[w] * w;
                    y = y + histogram[w];
                }
                // Example: with only 0s and 255s, min = 0 and max = 255 give 127; the left mean is
                // 0, the right side is empty and uses 255, so the threshold stays 127 and the loop
                // stops.
                int averagePixelRight = y == 0 ? max : right / y;//大于threshold值的像素平均值
                // The loop ends when this equals previous or after 100 passes, whichever comes
                // first.
                threshold = (averagePixelLeft + averagePixelRight) / 2;
            }


            //4.二值化
            for (int wi = 0; wi < img.Width; wi++)
            {
                // Pixels are rewritten in place as pure black or white with full alpha.
                for (int hi = 0; hi < img.Height; hi++)
                {
                    // previous holds the threshold used in the last pass. Values strictly above it
                    // become white, and the rest become black.
                    if (img.GetPixel(wi, hi).R > previous)
                    {
                        img.SetPixel(wi, hi, Color.FromArgb(255, 255, 255));
                    }
                    else
                    {
                        img.SetPixel(wi, hi, Color.FromArgb(0, 0, 0));
                    }
                }
            }
        }

        /// <summary>
        /// 换成灰度图片
        /// </summary>
        /// <param name="img"></param>
        public static void ToGrey(Bitmap img)
        {
            for (int i = 0; i < img.Width; i++)
            {
                for (int j = 0; j < img.Height; j++)
                {
                    Color pixelColor = img.GetPixel(i, j);//获取指定象素的颜色

                    // The weighted sum is truncated: pure red (255, 0, 0) gives 76.
                    int avg = (int)(0.299 * pixelColor.R + 0.587 * pixelColor.G + 0.114 * pixelColor.B);//进行灰度转换

                    // FromArgb with three values sets alpha to 255, so transparency is lost.
                    Color newColor = Color.FromArgb(avg, avg, avg);//获得灰度图后的颜色

                    // The image is changed in place, and GDI+ SetPixel throws for indexed formats.
                    img.SetPixel(i, j, newColor);//设置对应象素点的颜色
                }
            }
        }

        /// <summary>
        /// 字符串转换成字符串
        /// </summary>
        /// <param name="s"></param>
        /// <param name="charset"></param>
        /// <param name="commaSeparated"></param>
        /// <returns></returns>
        public static string ToHex(string s, string charset, bool commaSeparated)
        {
            // The check counts characters, not encoded bytes, and pads with a space: "abc" becomes
            // "abc " and, in ASCII, yields "61626320".
            if ((s.Length % 2) != 0)
            {
                s = s + " ";//空格 
            }
            // GetEncoding throws ArgumentException for a name it does not know.
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            byte[] bytes = chs.GetBytes(s);
            string str = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                //16进制 
                str += string.Format("{0:X2}", bytes[i]);
                // When commaSeparated is true, bytes are joined by commas with no trailing comma.
                if (commaSeparated && (i != (bytes.Length - 1)))
                {
                    // With commaSeparated, "abc " gives "61,62,63,20".
                    str += string.Format("{0}", ",");
                }
            }
            // The result is lowercased, unlike the uppercase output of the other hex helpers.
            return str.ToLower();
        }

        /// <summary>
        /// 将16进制转为字符串
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string UnHex(string hex, string charset)
        {
            if (hex != null)
                hex = hex.Replace(",", "");
            // A null hex passes the check above and throws NullReferenceException here.
            string temp = hex.Replace("\n", "");
            temp = temp.Replace("\\", "");
            // Commas, newlines, backslashes and spaces are all removed before pairing the digits.
            temp = temp.Replace(" ", "");//消除字符串空格
            if ((temp.Length % 2) != 0)//十六进制不能为单数
                temp += "20";
            byte[] bytes = new byte[temp.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // A pair that is not valid hex is skipped and its byte stays 0, so "41ZZ42" gives
                // {0x41, 0x00, 0x42}.
                try
                {
                    // 每两位16进制数字转成一个字节.
                    bytes[i] = byte.Parse(temp.Substring(i * 2, 2),
                     System.Globalization.NumberStyles.HexNumber);
                }
                catch { }
            }
            //按照指定编码将bytes编码为字符串. 
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            // The bytes are decoded with the named charset, so the same charset used in ToHex
            // round-trips the text.
            return chs.GetString(bytes);
        }
        #endregion
    }
}
