using System.Text.RegularExpressions;

namespace velveRex.Class
{
    /// <summary>
    /// 网络参数的格式检查
    /// </summary>
    public static class Functions
    {
        private const string IPPart = "(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])";

        /// <summary>
        /// Four dotted numbers from 0 to 255, e.g. "192.168.1.10".
        /// </summary>
        public static bool IsCorrectIP(string ip)
        {
            return Regex.IsMatch(ip, "^" + IPPart + "(\\." + IPPart + "){3}$");
        }

        /// <summary>
        /// Six hex pairs joined by colons, e.g. "1E:30:6C:00:0d:01".
        /// </summary>
        public static bool IsMacAddress(string mac)
        {
            return Regex.IsMatch(mac, "^[0-9A-Fa-f]{2}(:[0-9A-Fa-f]{2}){5}$");
        }

        /// <summary>
        /// A dotted address whose bits are ones followed only by zeros, e.g. "255.255.255.0".
        /// </summary>
        public static bool IsCorrectMask(string mask)
        {
            if (!IsCorrectIP(mask))
                return false;
            uint bits = 0;
            foreach (string part in mask.Split('.'))
                bits = (bits << 8) | uint.Parse(part);
            // Ones followed by zeros: inverting gives 0...01...1, and adding one makes a power of two.
            uint rest = ~bits;
            return (rest & (rest + 1)) == 0;
        }
    }
}
