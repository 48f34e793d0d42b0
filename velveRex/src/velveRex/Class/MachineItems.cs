/*
 * Keeps an in-memory list of configured machines, filled from the MachineManger table or from a
 * tab-separated text file, and saved back to such a file. MachineItem holds one machine's
 * connection settings, scale number, PLU file names and filter index; GetString and SetString
 * convert it to and from one file line. MachineItems is a List of these, with helpers to add
 * copies, find or delete by hash code, and load from the database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;

namespace velveRex.Class
{
    public class MachineItem
    {
        string id="";
        string mc = "";
        deviceoption mode = deviceoption.doUDP;
        string name = "";
        string portname = "";
        string address = "";
        int baudrate = 115200;
        int port = 5001;
        string scalenum = "00";

        string plufile1 = "";
        string plufile2 = "";

        int filterIndex = 0;

        /// <summary>
        /// Writes eleven tab-separated fields in the order SetString reads them, with mode written
        /// as its integer. id is not written, so it doesn't survive a file round trip. A tab inside
        /// any text field shifts the later fields when read back.
        /// </summary>
        public string GetString()
        {
            string s = mc + "\t" + ((int)mode).ToString() + "\t" + name + "\t" + portname + "\t"+
                address + "\t" + baudrate + "\t";
            s += port.ToString() + "\t" + scalenum + "\t" + plufile1 + "\t" + plufile2 + "\t" + filterIndex.ToString();
            return s;
        }

        /// <summary>
        /// Needs at least eleven fields, or it throws IndexOutOfRangeException. A non-numeric mode,
        /// baud rate, port or filter index throws FormatException, and fields assigned before the
        /// failure keep their new values.
        /// </summary>
        public void SetString(string text)
        {
            string[] e = text.Split('\t');
            mc = e[0];
            mode = (deviceoption)Convert.ToInt32(e[1]);
            name = e[2];
            portname = e[3];
            address = e[4];
            baudrate = Convert.ToInt32(e[5]);
            port = Convert.ToInt32(e[6]);
            scalenum = e[7];
            plufile1 = e[8];
            plufile2 = e[9];
            filterIndex = Convert.ToInt32(e[10]);
        }

        public int FilterIdx
        {
            get { return filterIndex; }
            set { filterIndex = value; }
        }

        public string PLUFile2
        {
            get { return plufile2; }
            set { plufile2 = value; }

        }

        public string PLUFile1
        {
            get { return plufile1; }
            set { plufile1 = value; }

        }

        public string ScaleNum
        {
            get { return scalenum; }
            set { scalenum = value; }
        }

        /// <summary>
        /// Copies every field from e, id included, so later changes to e don't affect this item.
        /// </summary>
        public void Assign(MachineItem e)
        {
            port = e.port;
            portname = e.PortName;
            mc = e.Mc;
            name = e.Name;
            address = e.Address;
            mode = e.Mode;
            baudrate = e.BaudRate;
            scalenum = e.ScaleNum;
            plufile1 = e.PLUFile1;
            plufile2 = e.PLUFile2;
            filterIndex = e.FilterIdx;
            id = e.ID;;
        }

        /// <summary>
        /// Sets only the connection fields; id, scalenum, PLU files and filter index keep their
        /// values. Set, Assign and SetString are the only ways to change Port, BaudRate, Address,
        /// Mode, Name and PortName.
        /// </summary>
        public void Set( int port, int baudRate,string mc, string name, 
            string address, deviceoption mode,string portName )
        {
            this.port = port;
            portname= portName;
            this.mc = mc;
            this.name = name;
            this.address = address;
            this.mode = mode;
            baudrate = baudRate;
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
           
        }

        public int Port
        {
            get { return port; }
        }

        public int BaudRate
        {
            get { return baudrate; }
        }

        public string Address
        {
            get
            {
                return address;
            }
        }

        public string Mc
        {
            get
            {

                return mc;
            }
            set
            {
                mc = value;
            }
        }

        public deviceoption Mode
        {
            get { return mode; }
        }

        public string Name
        {
            get { return name; }
        }

        public string PortName
        {
            get { return portname; }
        }
    }


    public class MachineItems : List<MachineItem>
    {
        /// <summary>
        /// 数据库读取设备
        /// </summary>
        DbClass db1 = new DbClass();
         

        /// <summary>
        /// Adds a default item and returns that same instance, so the caller fills it in place, as
        /// LoadFromFile does.
        /// </summary>
        public MachineItem AddDevice()
        {
            MachineItem e = new MachineItem();
            Add(e);
            return e;
        }

        /// <summary>
        /// Adds a copy made by Assign, not e itself.
        /// </summary>
        public void AddDevice(MachineItem e)
        {
            MachineItem m = new MachineItem();
            m.Assign(e);
            Add(m);
        } 

        /// <summary>
        /// MachineItem doesn't override GetHashCode, so hashCode must come from an item already
        /// held. The first match is returned, and null means none matched.
        /// </summary>
        public MachineItem IndexOf(int hashCode)
        {
            for (int i = 0; i < this.Count; i++)
                if (this[i].GetHashCode() == hashCode)
                    return this[i];
            return null;
        }

        /// <summary>
        /// Removes only the first item whose hash code matches, and does nothing when none does.
        /// </summary>
        public void DeleteDevice(int hashCode)
        {
            MachineItem e = null;
            for (int i = 0; i < this.Count; i++)
            {
                e = this[i];
                if (e.GetHashCode() == hashCode)
                {
                    Remove(e);
                    break;
                }
            }
        }

        /// <summary>
        /// The query runs before Clear, so if reading fails the list keeps its old items. Port is
        /// always 5001, the name column fills both mc and name, and ScaleNum comes from mcvalid.
        /// </summary>
        public void loadDevice()
        {
            DataTable table = db1.ReadRowsDataTable("select * from MachineManger order by id");

            this.Clear();

            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow rows = table.Rows[i];

                string name = rows["name"].ToString() ;
                string host = rows["host"].ToString() ;
                int port = 5001;

                int baud = Convert.ToInt32(rows["baudrate"].ToString(), 10);
                string ComNum = rows["comname"].ToString() ;

                deviceoption mode = deviceoption.doUDP;

                // The Mode column is compared as text with doCOM's integer value; any other value
                // gives doUDP.
                if (rows["Mode"].ToString() == ((int)deviceoption.doCOM).ToString())
                    mode = deviceoption.doCOM;

                MachineItem e = new MachineItem();
                e.Set(port,baud,name,name,host,mode,ComNum);
                e.ScaleNum = rows["mcvalid"].ToString() ;
                e.ID = rows["id"].ToString();
                this.Add(e); 
            }
        }



        /// <summary>
        /// Creates or overwrites the file with one GetString line per item.
        /// </summary>
        public void SaveToFile(string filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter tw = new StreamWriter(fs, Encoding.Default))
                {
                    for (int i = 0; i < Count; i++)
                        tw.WriteLine(this[i].GetString());
                }
            }
        }
        
        /// <summary>
        /// Clears first, so a missing file leaves the list empty. Each line adds its item before
        /// parsing, so a bad line, such as an empty one, throws and leaves a default item after the
        /// lines already read.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            Clear();
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader tr = new StreamReader(fs, Encoding.Default))
                {
                    string s = "";
                    while ((s = tr.ReadLine()) != null)
                    {
                        MachineItem e = AddDevice();
                        e.SetString(s);
                    }
                }
            }
           
        }
    }
}
