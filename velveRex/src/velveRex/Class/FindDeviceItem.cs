/*
 * Holds the settings a scale reports in answer to the network search, and decodes them from the
 * raw reply. Execute checks a four-byte tag at offset 5 and, if it matches, walks a fixed layout
 * from offset 17. Each field is copied into a fresh buffer, and the offset x then advances by that
 * buffer's length. Multi-byte numbers arrive big-endian and are swapped to host order. Addresses
 * become dotted text through ScaleToIP, the name is cut at its first zero byte, and one-byte
 * settings are kept as 0 to 255. FindDevices.AddItems runs Execute on each reply and lists the
 * item by ipaddr.
 */
using System;
using System.Net;

namespace velveRex.Class
{
    public  class FindDeviceItem
    {
        /// <summary>
        /// Set only by Execute; when the reply's tag differs, every field keeps its default of 0 or
        /// null.
        /// </summary>
        public long machine_num;                  // 机器号
        public string name;                       // 机名字
        public string ipaddr;                     // IP地址
        public long uart_baudrate;                // 波特率
        public long scale_num;                    // 秤号
        public int paper_type;                    // 纸张类型
        public int default_label;                 // 默认标签
        public int lcd_density;                   // LCD对比度
        public int pre_print_mode;                // 预打印方式
        public int pre_print_len;                 // 预打印长度
        public int plu_name_force_align;          // PLU名强制对齐方式
        public int is_zero_print;                 // 是否打印零价
        public int amount_dot_bits;               // 小数点位数
        public int input_dot_bits;                // 输入点位数
        public int wei_unit;                      // 重量单位
        public int label_ajust;                   // 标签纸调整
        public string mac;                        //  MAC地址
        public string sub_mask;                   // 子网掩码
        public string gateway;                    // 网关地址
        public int round_type;                    // 取整方式
        public int round_bits;                    // 取整法则
        public int year_bit;                      // 年份位数
        public int package_weight_percent;        // 包装重量百分百
        public int package_price_percent;         // 包装价格百分百
        public int printer_desity;                // 打印机浓度
        public int printer_speed;                 // 打印速度
        public int min_weight_allow;              // 最小检量
        public int take_paper_alert;              // 取纸提示
        public int is_continue_tare;              // 是否清除皮重
        public int display_time_out;              // 显示延时

        /// <summary>
        /// Writes each byte as a decimal number followed by a dot, then drops the last dot: C0 A8
        /// 01 0A gives 192.168.1.10. An empty buffer makes Substring throw, and the catch returns
        /// the empty string.
        /// </summary>
        private string ScaleToIP(byte[] buffer)
        {
            string strip = string.Empty;
            try
            {
                int i;
                for (i = 0; i < buffer.Length; i++)
                {
                    strip += buffer[i].ToString() + ".";
                }
                strip = strip.Substring(0, strip.Length - 1);
            }
            catch { }
            return strip;
        }

        /// <summary>
        /// Returns true when the reply parses and also when the tag does not match. It returns
        /// false when sourceArray is null, when a copy runs past its end, or when a step throws;
        /// fields set before the failure keep their values.
        /// </summary>
        public bool Execute(byte[] sourceArray)
        {
            try
            {
                byte[] sourceBin = new byte[4];
                Array.Copy(sourceArray, 5, sourceBin, 0, sourceBin.Length);
                // With spaces removed, the hex text of bytes 5 to 8 must read 000B8004, the same
                // bytes the search query carries at those offsets.
                string asHex = ScaleConverter.ByteArr2HexStr(sourceBin).Replace(" ", "");
                if (asHex != null && asHex == "000B8004")
                {
                    // Fields start at offset 17; bytes 9 to 16 are not read.
                    int x = 17;
                    sourceBin = new byte[8];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    // Eight big-endian bytes: the Int64 read in host order is swapped back, so 00
                    // 00 00 00 00 00 00 07 gives 7.
                    this.machine_num = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(sourceBin, 0));
                    x += sourceBin.Length;
                    sourceBin = new byte[60];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    String name = sourceBin.Length != 0 ? ScaleConverter.AscByteArrStr(sourceBin) : "";
                    // The 60-byte field at offsets 25 to 84 is zero-padded; text from the first
                    // zero on is dropped.
                    int epos = name.IndexOf("\0");
                    if (epos > -1)
                    {
                        name = name.Substring(0, epos);
                    }
                    this.name = name;
                    x += sourceBin.Length;
                    sourceBin = new byte[4];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    // Offsets 85 to 88, shown as dotted text.
                    string ip = sourceBin.Length != 0 ? ScaleToIP(sourceBin) : "";
                    this.ipaddr = ip;
                    x += sourceBin.Length;
                    sourceBin = new byte[4];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    // Offsets 89 to 92, big-endian: 00 01 C2 00 gives 115200.
                    this.uart_baudrate = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(sourceBin, 0));
                    x += sourceBin.Length;
                    sourceBin = new byte[2];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    // Offsets 93 and 94. The Int16 is sign-extended into the long, so the result
                    // ranges from -32768 to 32767: 80 00 gives -32768.
                    this.scale_num = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(sourceBin, 0));
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    // This and the next ten settings take one byte each, at offsets 95 to 105 in
                    // field order.
                    this.paper_type = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.default_label = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.lcd_density = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.pre_print_mode = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.pre_print_len = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.plu_name_force_align = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.is_zero_print = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.amount_dot_bits = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.input_dot_bits = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.wei_unit = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.label_ajust = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[6];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    // Offsets 106 to 111, formatted by ScaleConverter.BytesToMac.
                    this.mac = ScaleConverter.BytesToMac(sourceBin);
                    x += sourceBin.Length;
                    sourceBin = new byte[4];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    // The mask is at offsets 112 to 115 and the gateway at 116 to 119, both in the
                    // same dotted form as the IP.
                    this.sub_mask = ScaleToIP(sourceBin);
                    x += sourceBin.Length;
                    sourceBin = new byte[4];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.gateway = ScaleToIP(sourceBin);
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    // From here on, eleven one-byte settings run from offset 120 to 130 in field
                    // order.
                    this.round_type = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.round_bits = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.year_bit = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.package_weight_percent = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.package_price_percent = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.printer_desity = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.printer_speed = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.min_weight_allow = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.take_paper_alert = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    this.is_continue_tare = sourceBin[0];
                    x += sourceBin.Length;
                    sourceBin = new byte[1];
                    Array.Copy(sourceArray, x, sourceBin, 0, sourceBin.Length);
                    // The last byte read is at offset 130, so a matching reply needs at least 131
                    // bytes. A shorter one makes Array.Copy throw, and Execute returns false.
                    this.display_time_out = sourceBin[0];
                }
                // Also reached when the tag differs; nothing is parsed in that case.
                return true;
            }
            catch { return false; }
        }
        
    }
}
