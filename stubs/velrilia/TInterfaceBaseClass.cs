// Stand-in for the scale-communication COM library velrilia (the classes its COM server provides,
// such as TPLUClass). A scale is a folder named after its MacId under <program folder>\Scales; the
// scale answers when its folder is there. Write stores the records that were Added in <kind>.txt in
// that folder, Read loads the records of that file (format in the README), UpDate copies the
// program or font file there, SyncDateTime writes DateTime.txt, ClearPLU removes PLU.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace velrilia
{
    /// <summary>
    /// What every kind shares: the scales it talks to and the records it holds. A kind's fields are
    /// the public properties its class adds; its events (OnProgress, OnComplete, OnError), where its
    /// class declares them, fire as the work goes.
    /// </summary>
    public class TInterfaceBaseClass : ITInterfaceBase
    {
        private List<string> macs = new List<string>();
        private List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();
        private volatile bool aborted = false;

        public string CommName { get; set; }
        public int BaudRate { get; set; }
        public int Port { get; set; }
        public string Host { get; set; }
        public int Mode { get; set; }
        public string MacId { get; set; }
        public bool Multithreading { get; set; }

        public bool Connected
        {
            get { return macs.Count > 0 && macs.TrueForAll(CheckStatus); }
        }

        public int Count
        {
            get { return records.Count; }
        }

        /// <summary>
        /// The folder that is the scale MacId.
        /// </summary>
        public static string Folder(string MacId)
        {
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scales"), MacId);
        }

        /// <summary>
        /// The file of this kind in a scale's folder: the class name without T and Class (PLU.txt, DanRe.txt...).
        /// </summary>
        protected string KindFile(string mac)
        {
            string name = GetType().Name;
            return Path.Combine(Folder(mac), name.Substring(1, name.Length - 6) + ".txt");
        }

        private List<PropertyInfo> Fields()
        {
            List<PropertyInfo> list = new List<PropertyInfo>();
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                if (p.DeclaringType != typeof(TInterfaceBaseClass) && p.CanWrite)
                    list.Add(p);
            }
            return list;
        }

        public void Clear()
        {
            macs.Clear();
            records.Clear();
        }

        public void AddDevice(string MacId)
        {
            macs.Add(MacId);
            this.MacId = MacId;
        }

        public bool CheckStatus(string MacId)
        {
            return Directory.Exists(Folder(MacId));
        }

        public void Abort()
        {
            aborted = true;
        }

        /// <summary>
        /// Takes the fields as they are now as one more record.
        /// </summary>
        public void Add()
        {
            Dictionary<string, string> record = new Dictionary<string, string>();
            foreach (PropertyInfo p in Fields())
                record[p.Name] = Convert.ToString(p.GetValue(this, null), CultureInfo.InvariantCulture);
            records.Add(record);
        }

        /// <summary>
        /// Sets the fields to record idx; a field the record lacks gets its empty value.
        /// </summary>
        public void Next(int idx)
        {
            Dictionary<string, string> record = records[idx];
            foreach (PropertyInfo p in Fields())
            {
                string s;
                if (!record.TryGetValue(p.Name, out s) || (s == "" && p.PropertyType != typeof(string)))
                    s = p.PropertyType == typeof(string) ? "" : "0";
                p.SetValue(this, Convert.ChangeType(s, p.PropertyType, CultureInfo.InvariantCulture), null);
            }
        }

        public bool Write()
        {
            return Run(delegate(string mac)
            {
                List<PropertyInfo> fields = Fields();
                StringBuilder text = new StringBuilder();
                for (int i = 0; i < fields.Count; i++)
                    text.Append(i == 0 ? "" : "\t").Append(fields[i].Name);
                text.Append("\r\n");
                for (int r = 0; r < records.Count; r++)
                {
                    for (int i = 0; i < fields.Count; i++)
                        text.Append(i == 0 ? "" : "\t").Append(Escape(records[r][fields[i].Name]));
                    text.Append("\r\n");
                    if (!Step(mac, records.Count, r + 1)) return false;
                }
                File.WriteAllText(KindFile(mac), text.ToString(), Encoding.UTF8);
                return true;
            });
        }

        /// <summary>
        /// Loads the records of this kind's file, at most Count of them (0: all). A scale without
        /// the file has no records.
        /// </summary>
        public bool Read(int Count)
        {
            records.Clear();
            return Run(delegate(string mac)
            {
                if (!File.Exists(KindFile(mac))) return true;
                List<string> lines = new List<string>(File.ReadAllLines(KindFile(mac), Encoding.UTF8));
                lines.RemoveAll(delegate(string line) { return line.Trim() == ""; });
                int max = lines.Count - 1;
                if (Count > 0 && Count < max) max = Count;
                string[] names = lines.Count > 0 ? lines[0].Split('\t') : new string[0];
                for (int r = 1; r <= max; r++)
                {
                    string[] values = lines[r].Split('\t');
                    Dictionary<string, string> record = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < names.Length && i < values.Length; i++)
                        record[names[i].Trim()] = Unescape(values[i]);
                    records.Add(record);
                    if (!Step(mac, max, r)) return false;
                }
                return true;
            });
        }

        public virtual bool UpDate()
        {
            return Run(delegate(string mac)
            {
                Error(mac, 4, "没有要更新的文件");
                return false;
            });
        }

        public bool SyncDateTime()
        {
            return Run(delegate(string mac)
            {
                File.WriteAllText(Path.Combine(Folder(mac), "DateTime.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                return Step(mac, 1, 1);
            });
        }

        public bool ClearPLU()
        {
            return Run(delegate(string mac)
            {
                File.Delete(Path.Combine(Folder(mac), "PLU.txt"));
                return Step(mac, 1, 1);
            });
        }

        /// <summary>
        /// Does work on each scale in turn: a scale without its folder fails, and every scale ends
        /// with OnComplete. True when all succeeded.
        /// </summary>
        protected bool Run(Func<string, bool> work)
        {
            bool ok = macs.Count > 0;
            foreach (string mac in macs.ToArray())
            {
                bool t = false;
                try
                {
                    if (!CheckStatus(mac))
                        Error(mac, 1, "电子秤未连接: " + mac);
                    else
                        t = work(mac);
                }
                catch (IOException ex)
                {
                    Error(mac, 3, ex.Message);
                }
                catch (UnauthorizedAccessException ex)
                {
                    Error(mac, 3, ex.Message);
                }
                Raise("OnComplete", mac, t);
                ok = ok && t;
            }
            return ok;
        }

        /// <summary>
        /// Reports progress; false (after OnError) once Abort was called.
        /// </summary>
        protected bool Step(string mac, int max, int value)
        {
            Raise("OnProgress", max, value, mac);
            if (aborted)
                Error(mac, 2, "任务已中止");
            return !aborted;
        }

        protected void Error(string mac, int id, string message)
        {
            Raise("OnError", mac, id, message);
        }

        /// <summary>
        /// Fires the event of that name when the kind's class declares it.
        /// </summary>
        private void Raise(string name, params object[] args)
        {
            for (Type t = GetType(); t != typeof(TInterfaceBaseClass); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    Delegate d = (Delegate)f.GetValue(this);
                    if (d != null) d.DynamicInvoke(args);
                    return;
                }
            }
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    b.Append(s[i] == 't' ? '\t' : s[i] == 'r' ? '\r' : s[i] == 'n' ? '\n' : s[i]);
                }
                else
                    b.Append(s[i]);
            }
            return b.ToString();
        }
    }
}
