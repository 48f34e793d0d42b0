// Stand-in for a label scale's stored parameters: kept as "key=value" lines in a small file,
// the keys named after the MachineManger columns PLU Manager stores them in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ScaleStandIn
{
    public class ScaleSettings
    {
        /// <summary>
        /// Bytes of the parameter block, in the order the scale sends them (from byte 17 of a frame).
        /// </summary>
        public const int BlockSize = 114;

        // key, width in the block (8, 4 and 2 are big-endian numbers; 60 text; 6 a MAC; "ip" a
        // dotted address in 4 bytes; 1 a one-byte number), default value
        private static readonly string[][] Layout =
        {
            new[] { "MachineNo", "8", "1" },
            new[] { "Name", "60", "StandInScale" },
            new[] { "IP", "ip", "127.0.0.1" },
            new[] { "Baudrate", "4", "9600" },
            new[] { "ScaleNo", "2", "1" },
            new[] { "PaperType", "1", "1" },
            new[] { "DefaultLabel", "1", "1" },
            new[] { "LcdDensity", "1", "1" },
            new[] { "PrePrintMode", "1", "0" },
            new[] { "PrePrintLen", "1", "0" },
            new[] { "PluNameForceAlign", "1", "0" },
            new[] { "IsZeroPrint", "1", "0" },
            new[] { "AmountDotBits", "1", "2" },
            new[] { "InputDotBits", "1", "2" },
            new[] { "WeiUnit", "1", "0" },
            new[] { "LabelAjust", "1", "0" },
            new[] { "Mac", "6", "1E:30:6C:00:0D:01" },
            new[] { "SubMask", "ip", "255.255.255.0" },
            new[] { "GateWay", "ip", "127.0.0.1" },
            new[] { "RoundType", "1", "0" },
            new[] { "RoundBits", "1", "2" },
            new[] { "YearBit", "1", "0" },
            new[] { "PackageWeightPercent", "1", "0" },
            new[] { "PackagePricePercent", "1", "0" },
            new[] { "PrinterDesity", "1", "2" },
            new[] { "PrinterSpeed", "1", "100" },
            new[] { "MinWeightAllow", "1", "0" },
            new[] { "TakePaperAlert", "1", "0" },
            new[] { "IsContinueTare", "1", "0" },
            new[] { "DisplayTimeOut", "1", "60" },
        };

        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private string file;

        public string Name { get { return values["Name"]; } }

        /// <summary>
        /// Reads the file when it exists; keys it lacks keep their defaults. The scale's own
        /// address is the one it listens on, whatever the file says.
        /// </summary>
        public static ScaleSettings Load(string file)
        {
            ScaleSettings s = new ScaleSettings();
            s.file = file;
            foreach (string[] field in Layout)
                s.values[field[0]] = field[2];
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && s.values.ContainsKey(line.Substring(0, eq).Trim()))
                        s.values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            s.values["IP"] = "127.0.0.1";
            return s;
        }

        public void Save()
        {
            File.WriteAllLines(file, Layout.Where(f => f[0] != "IP").Select(f => f[0] + "=" + values[f[0]]));
        }

        public void WriteBlock(byte[] buf, int at)
        {
            foreach (string[] field in Layout)
            {
                string v = values[field[0]];
                switch (field[1])
                {
                    case "60":
                        Encoding.ASCII.GetBytes(v).Take(60).ToArray().CopyTo(buf, at);
                        break;
                    case "ip":
                        v.Split('.').Select(byte.Parse).ToArray().CopyTo(buf, at);
                        break;
                    case "6":
                        v.Split(':').Select(p => Convert.ToByte(p, 16)).ToArray().CopyTo(buf, at);
                        break;
                    default:
                        long n = long.Parse(v);
                        for (int i = Width(field) - 1, k = 0; i >= 0; i--, k++)
                            buf[at + k] = (byte)(n >> (8 * i));
                        break;
                }
                at += Width(field);
            }
        }

        /// <summary>
        /// Takes every parameter from a received block except the address, which stays the one
        /// the scale listens on.
        /// </summary>
        public void ReadBlock(byte[] buf, int at, TextWriter log)
        {
            foreach (string[] field in Layout)
            {
                string v;
                switch (field[1])
                {
                    case "60":
                        v = Encoding.ASCII.GetString(buf, at, 60).Split('\0')[0];
                        break;
                    case "ip":
                        v = string.Join(".", buf.Skip(at).Take(4));
                        break;
                    case "6":
                        v = string.Join(":", buf.Skip(at).Take(6).Select(b => b.ToString("X2")));
                        break;
                    default:
                        long n = 0;
                        for (int i = 0; i < Width(field); i++)
                            n = (n << 8) | buf[at + i];
                        v = n.ToString();
                        break;
                }
                if (field[0] == "IP")
                {
                    if (v != values["IP"])
                        log.WriteLine("address {0} asked for; the stand-in keeps {1}", v, values["IP"]);
                }
                else
                    values[field[0]] = v;
                at += Width(field);
            }
        }

        private static int Width(string[] field)
        {
            return field[1] == "ip" ? 4 : int.Parse(field[1]);
        }

        public override string ToString()
        {
            return string.Join(", ", Layout.Select(f => f[0] + "=" + values[f[0]]));
        }
    }
}
