/*
 * Converts between typed values and fixed-length byte fields of a buffer for several field
 * encodings: raw ASCII, packed hex digits (BCD, and a variant that marks leading zeros with F),
 * big-endian scaled integers, and BCD dates and times. ConvertData is the only public way in to
 * these; it picks a private writer or reader by direction and data type. Every private helper
 * returns true once it finishes, so a false result from ConvertData only means no branch matched.
 * Writers fill Buf[offset] onward in place, and readers start at the same position. Hi and Lo
 * split the low 16 bits of an integer into its two bytes.
 */
using System;
using System.Text;


namespace Class
{
    /// <summary>
    /// 数据格式转换模块
    /// 规则:Hi(Lo)为两个字节组装为2位置整型数时，在内存里 Hi位置下的Lo位
    /// </summary>
    public class QuanotraEncoding
    {
        /// <summary>
        /// STR 转换 BUF 每个字节都是位
        /// </summary>
        bool BufferToDataAsc(ref string value, byte[] Buf , int offset, int count)
        {
            // A new array starts zeroed, and only bytes other than 0xFF are copied into it, so
            // each 0xFF position decodes as a NUL character instead of being dropped; the result
            // always has count characters.
            byte []bb = new byte[count];
            Array.Clear(bb,0,count);
            for (int i = 0; i < count; i++)
            {
                if(Buf[offset + i] != 0xFF)       //默认值 0xFF 为空格
                    bb[i] = Buf[offset + i];  
            }
            // ASCII decoding turns any byte above 0x7F into '?', and zero bytes stay in the string
            // as NUL characters instead of being trimmed.
            value = Encoding.ASCII.GetString(bb , 0 ,count);
            return true;
        }

        /// <summary>
        /// BCD 转换 
        /// </summary>
        bool BufferToDataBcd(ref string value, byte[] Buf , int offset, int count)
        {
            //每个字节十六进制型，没有值的在前面补充 0.
		    //STR 转换 BUF 每个字节都是位

            string str = null;
            // Each byte becomes two lowercase hex digits, high nibble first, so bytes 0x01 0x23
            // give "0123"; with count 0 the string stays null and value is set to null.
            for (int i = 0; i < count; i++)
            {
                //不足补 0
                str += Convert.ToString(Buf[offset + i],16).PadLeft(2,'0');
            }

            value = str;
            return true;
        }

        /// <summary>
        /// BCDE 转换  与BCD不同点在于 不去前面的 0，而补 F （必须偶数位，前面补 0 ）
        /// </summary>
        bool BufferToDataBcde(ref string value, byte[] Buf , int offset, int count)
        {

            string str = null;
            for (int i = 0; i < count; i++)
            {
                //不足补 0
                str += Convert.ToString(Buf[offset + i], 16).PadLeft(2, '0');
            }

            //取得字符串
            char[] cc = str.ToCharArray();

            //用 "轮询" 方式处理 ，当值不为 0 时，认为其前面没有 F，退出循环
            for (int i = 0; i < cc.Length; i++)
			{
				// Every leading '0' digit, including those that come from zero bytes, is blanked
				// and then trimmed, stopping at the first other digit. Bytes 0x00 0xF1 0x23 give
				// "00f123" and then "f123", so an F written by DataToBufferBcde comes back
				// lowercase. An all-zero field yields an empty string.
				if ( cc[i] == '0' )
                    cc[i] = ' ';
				else
					break;
			}

			value = new string(cc).Trim();
            return true;
        }

        /// <summary>
        /// BIN 转换 根据小数点值 构造 字符 缓冲区， 32 位数值
        /// 公共方法
        /// </summary>
        bool BufferToDataBin(ref Int64 value, byte[] Buf , int offset, int count , int iDec)
        {
            string str = null;
            for(int i = 0; i < count ; i++)
            {
                //高位为空时要补充 0
                str += Convert.ToString(Buf[offset + i],16).PadLeft(2,'0');
            }

            // The bytes are joined as big-endian hex text and parsed in base 16, so 0x00 0x00 0x04
            // 0xD2 gives 1234; iDec is not used here, and ConvertData does the scaling. More than
            // eight bytes overflow Int64 and throw.
            value = Convert.ToInt64(str , 16);
            return true;
        }

        /// <summary>
        /// DATE 转换
        /// </summary>
        bool BufferToDataDate(ref DateTime value, byte[] Buf, int offset, int count)
        {
            //格式：“YYMMDD”年月日，每部分各有一个字节
            string y = Convert.ToString(Buf[offset],16);
            string m = Convert.ToString(Buf[(offset + 1)],16);
            string d = Convert.ToString(Buf[(offset + 2)],16);

            // Each byte's hex text is parsed as decimal, which reads packed BCD: byte 0x12 becomes
            // "12" and then 12, and the two-digit year gets 2000 added. A nibble above 9 makes
            // ToInt32 throw FormatException, and an impossible month or day makes the DateTime
            // constructor throw.
            value = new DateTime(Convert.ToInt32(y,10) + 2000 , Convert.ToInt32(m,10) , Convert.ToInt32(d,10));
            return true;
        }

        /// <summary>
        /// 公共方法 数据转换
        /// Mode 模式类型    dtype 数据类型       value 要转换的数值     buf 转换后的缓冲区内容
        /// offset 便宜值位置  count 数据长度     
        /// idec 小数点
        /// </summary>
        public bool ConvertData(ConvertType mode, DataType dtype, ref object value , ref byte[] buf, int offset,int count,int idec)
        {
            // mode picks the direction. value is read when writing and replaced by the decoded
            // object when reading, while buf is only written to in place.
            switch(mode)
            {
                case ConvertType.ctDATATOBUFFER:		//数据发送
                    switch (dtype)
                    {
                        case DataType.dtBIN:		//整型数值
                            // The number is scaled by 10^idec and floored before encoding, so
                            // 12.345 with idec 2 gives 1234.5 and then 1234. Negative values floor
                            // downward, so -1.5 with idec 0 gives -2.
                            string strBin = Math.Floor(Convert.ToDecimal(value)*(decimal)Math.Pow(10.0,Convert.ToDouble(idec))).ToString();
                            return DataToBufferBin(Convert.ToInt64(strBin, 10) ,ref buf , offset , count , idec);
                        case DataType.dtASC:		//字符串
                            // A null string is written as count zero bytes.
                            return DataToBufferAsc((string)value , ref buf, offset, count);
                        case DataType.dtBCD:
                            return DataToBufferBcd((string)value , ref buf, offset, count);
                        case DataType.dtDATE:
                            return DataToBufferDate((DateTime)value, ref buf, offset, count);
                        case DataType.dtDATETIME:
                            return DataToBufferDateTime((DateTime)value, ref buf, offset, count);
                        case DataType.dtTIME:
                            return DataToBufferTime((DateTime)value, ref buf, offset, count);
                        case DataType.dtBCDE:
                            return DataToBufferBcde((string)value , ref buf ,offset ,count);
                    }
                    break;
                case ConvertType.CTBUFFERTODATA:		//字符串转换
                    switch (dtype)
                    {
                        case DataType.dtBIN:		//整型数值
                            Int64 iValue = 0;
                            if (BufferToDataBin(ref iValue , buf , offset , count , idec))
                            {
                                // Math.Pow returns double, so the result is boxed as a double;
                                // 1234 with idec 2 reads back as 12.34.
                                value = iValue / Math.Pow(10,idec);
                                return true;
                            }
                            break;
                        case DataType.dtASC:		//字符串
                            string strValue = null;
                            if (BufferToDataAsc(ref strValue, buf, offset, count))
                            {
                                value = strValue;
                                return true;
                            }
                            break;
                        case DataType.dtBCD:
                            strValue = null;
                            if (BufferToDataBcd(ref strValue, buf, offset, count))
                            {
                                value = strValue;
                                return true;
                            }
                            break;
                        case DataType.dtDATE :
                            // This starting date only gives the ref argument a value; the helper
                            // either overwrites it or throws.
                            DateTime dtValue = new DateTime(2000,12,30);
                            if (BufferToDataDate(ref dtValue,buf , offset , count ))
                            {
                                value = dtValue;
                                return true;
                            }
                            break;
                        case DataType.dtDATETIME:
                            dtValue = new DateTime(2000,12,30);
                            if (BufferToDataDateTime(ref dtValue, buf, offset, count))
                            {
                                value = dtValue;
                                return true;
                            }
                            break;
                        case DataType.dtTIME:
                             dtValue = new DateTime(2000,12,30);
                            if (BufferToDataTime(ref dtValue, buf, offset, count))
                            {
                                value = dtValue;
                                return true;
                            }
                            break;
                        case DataType.dtBCDE:
                            strValue = null;
                            if (BufferToDataBcde(ref strValue, buf, offset, count))
                            {
                                value = strValue;
                                return true;
                            }
                            break;
                    }
                    break;
            }
            // Reached when mode or dtype matches no branch.
            return false;	
        }

        /// <summary>
        /// STR 转换成 开始位置buf 到count结束
        /// </summary>
        bool DataToBufferBcde(string value , ref byte[] Buf , int offset, int count)
        {
            //去除 0 ,替代为 F
            char []cc = value.ToCharArray();
            // Leading '0' characters become 'F' up to the first other character, so "0123" becomes
            // "F123", and an all-zero string becomes all Fs.
            for (int i = 0; i < cc.Length; i++)
            {
                if (cc[i] == '0')
                    cc[i] = 'F';  
                else 
                    break;
            }

            string s = new string(cc);
            // The text is then left-padded with '0' to two digits per byte, and each pair is
            // parsed as hex: "F123" with count 3 gives "00F123" and the bytes 0x00 0xF1 0x23. A
            // non-hex character throws FormatException.
            s = s.PadLeft(count * 2, '0');

            string str = null;
            for (int i = 0; i < count; i++)
            {
                str = s.Substring(i * 2, 2);
                Buf[i + offset] = (byte)Convert.ToInt16(str, 16);
            }
            return true;
        }

        /// <summary>
        /// 从 Buf 读取 Datetime值  5字节方式
        /// </summary>
        bool BufferToDataDateTime(ref DateTime value, byte[] Buf, int offset, int count)
        {
            // Five BCD bytes in the order year, month, day, hour, minute. Each byte's hex text is
            // parsed as decimal, and seconds are always 0. The year byte holds only the last two
            // digits, so 2000 is added.
            string year = Convert.ToString(Buf[(offset + 0)], 16);
            string month = Convert.ToString(Buf[(offset + 1)], 16);
            string day = Convert.ToString(Buf[(offset + 2)], 16);
            string hour = Convert.ToString(Buf[(offset + 3)], 16);
            string minute = Convert.ToString(Buf[(offset + 4)], 16);
            value = new DateTime(Convert.ToInt32(year, 10) + 2000, Convert.ToInt32(month, 10), Convert.ToInt32(day, 10), Convert.ToInt32(hour, 10), Convert.ToInt32(minute, 10), 0);
            return true;
        }

        /// <summary>
        /// 从 Buf 读取 时间
        /// </summary>
        bool BufferToDataTime(ref DateTime value, byte[] Buf, int offset, int count)
        {
            string hour = Convert.ToString(Buf[(offset + 0)], 16);
            string minute = Convert.ToString(Buf[(offset + 1)], 16);
            // Only the hour and minute are stored, so the date part comes from the local clock at
            // read time.
            value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(hour, 10), Convert.ToInt32(minute, 10), 0);
            return true;
        }

        /// <summary>
        /// STR 转成 具体长度 buf
        /// </summary>
        bool DataToBufferAsc(string value , ref byte[] Buf , int offset, int count)
        {
            //不足补充空
            string str = (value == null ? "" : value.Trim());

            // The loop drops any characters past count and sets positions past the trimmed text to
            // 0. The (byte) cast keeps only the low 8 bits of each char, so non-ASCII text does
            // not read back unchanged.
            char[] cc = str.ToCharArray(0 , str.Length);

            for(int i = 0 ;  i < count ; i ++)
            {
                if (i >= str.Length)
                {
                    Buf[offset + i] = 0;
                }
                else
                    Buf[offset + i] = (byte)cc[i];
            }
            return true;
        }

        /// <summary>
        /// STR 转成 具体长度 buf
        /// </summary>
        bool DataToBufferBcd(string value , ref byte[] Buf , int offset, int count)
        {
            //不足补 0, 为了得到确定的偶数位处理
            value =value.PadLeft(count * 2,'0');

            // The text was left-padded to count*2 characters, and each hex digit pair goes into
            // one byte, so "123" with count 2 becomes "0123" and then 0x01 0x23. A null value
            // throws at PadLeft, and a non-hex character throws FormatException.
            string tmpStr=null;
            for (int i = 0; i < count; i++)
            {
                if(i*2>value.Length)
                    break;
               tmpStr = value.Substring(i * 2,2);

                        //将两个字节的十六进制型数 变成 byte
                Buf[offset + i] = (byte)Convert.ToInt16(tmpStr,16);
            }
            return true;
        }

        /// <summary>
        /// STR 转换成 缓冲区(BUF)每个字节都是位
        /// </summary>
        bool DataToBufferBin(Int64 value , ref byte[] Buf , int offset, int count , int iDec)
        {
            string str = null;
						
            // Padding the hex text to two digits per byte makes the bytes big-endian: 1234 with
            // count 4 gives "000004d2" and then 0x00 0x00 0x04 0xD2.
            string mValue = (Convert.ToString(value , 16)).PadLeft(count * 2 , '0');

            for(int i = 0 ; i < count ; i++)
            {
                str = mValue.Substring(i * 2 , 2);

                Buf[i + offset] = (byte)Convert.ToInt16(str ,16);
						}
            return true;
        }

        /// <summary>
        /// 将 日期格式转化为 BUF 3字节方式
        /// </summary>
        bool DataToBufferDate(DateTime value, ref byte[] Buf, int offset, int count)
        {
            
            string str = null;

            string szDateTime = value.ToString("yyMMdd");
           

            // Each decimal digit pair from yyMMdd is parsed as hex, which packs it as BCD, so
            // month 12 becomes byte 0x12. A count above 3 runs past the six-character string, and
            // Substring throws.
            for(int i = 0 ; i < count ; i ++)
            {
                 //获取字符串
                  str = szDateTime.Substring(i * 2, 2);

                //字符串转换为 16进制 给缓冲区构造内容
                Buf[i + offset] = (byte)Convert.ToInt16(str, 16);

            }
            return true;
        }

        /// <summary>
        /// 将 日期时间格式转化为 BUF 5或6字节方式
        /// </summary>
        bool DataToBufferDateTime(DateTime value , ref byte[] Buf , int offset, int count)
        {
            string str = null;
            
            string szDateTime = "";
            // With count 5 the year is stored as two digits; with count 6 the century and year
            // digits get one byte each. Any other positive count leaves the string empty, so the
            // first Substring throws ArgumentOutOfRangeException.
            if (count == 5 )
            { 
               szDateTime = value.ToString("yyMMddHHmm");        //新方式
            }
            if (count == 6 )
            {
                szDateTime = value.ToString("yyyyMMddHHmm");
            }

            
            for(int i = 0 ; i < count ; i ++)
            {
                //获取字符串
                str = szDateTime.Substring(i * 2 , 2);
                
                //字符串转换为 16进制 给缓冲区构造内容
                Buf[i + offset] = (byte)Convert.ToInt16(str ,16);
            }
            return true;
        }


        /// <summary>
        /// 将 时间格式转化为 BUF 2字节方式
        /// </summary>
        bool DataToBufferTime(DateTime value , ref byte[] Buf , int offset, int count)
        {
            string str = null;
            // HHmm uses the 24-hour clock, so 13:45 is stored as 0x13 0x45; a count above 2 makes
            // Substring throw.
            string szDateTime = value.ToString("HHmm");
            
            for(int i = 0 ; i < count ; i ++)
            {
                //获取字符串
                str = szDateTime.Substring(i * 2,2);
                
                //字符串转换为 16进制 给缓冲区构造内容
                Buf[i + offset] = (byte)Convert.ToInt16(str , 16);
            }
            return true;
        }

        //
        // 摘要:
        //     获取一个 32 位整数低 16 位中高位的无符号字节。
        //
        // 参数:
        //   val:
        //     要运算的 32 位整数。
        //
        // 返回结果:
        //     整数的高位字节。
        public byte Hi(int val)
        {
            // The cast keeps only the low 16 bits, so Hi(0x12345678) returns 0x56, not the top
            // byte.
            return Hi((UInt16)val);
        }
        //
        // 摘要:
        //     获取一个 16 位无符号整数高位的无符号字节。
        //
        // 参数:
        //   val:
        //     要运算的 16 位无符号整数。
        //
        // 返回结果:
        //     整数的高位字节。
        public byte Hi(UInt16 val)
        {
            // The mask keeps the upper byte of the 16 bits and the shift moves it down, so 0x1234
            // gives 0x12.
            return (byte)((val & 0xFF00) >> 8);
        }
        //
        // 摘要:
        //     获取一个 32 位整数低位的无符号字节。
        //
        // 参数:
        //   val:
        //     要运算的 32 位整数。
        //
        // 返回结果:
        //     整数的低位字节。
        public byte Lo(int val)
        {
            // The low 16 bits are kept and then the low 8, so Lo(0x1234) is 0x34.
            return Lo((UInt16)val);
        }
        //
        // 摘要:
        //     获取一个 16 位无符号整数低位的无符号字节。
        //
        // 参数:
        //   val:
        //     要运算的 16 位无符号整数。
        //
        // 返回结果:
        //     整数的低位字节。
        public byte Lo(UInt16 val)
        {
            return (byte)(val & 0xFF);
        }
    }
}
