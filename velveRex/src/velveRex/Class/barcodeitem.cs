/*
 * Holds one barcode setting as plain fields behind get/set properties, with no checks on any
 * value. The constructor fills nine of the fields in one call. The two running values, CurValue
 * and CurShift, are not among them: they start at zero and change only through their setters.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace velveRex.Class
{
    /// <summary>
    /// Value holder for one barcode setting. The constructor arguments follow the field order of
    /// id, command, maxlen, use, shift, caption, default value, checksum and value.
    /// </summary>
    public class barcodeitem
    {
        int id = 0;
        public int ID
        {
            set { this.id = value; }
            get { return this.id; }
        }

        /// <summary>
        /// Command and Valuedef are bytes, so they hold 0 to 255. Maxlen is a plain int, and no
        /// bound is enforced on it here.
        /// </summary>
        byte command = 0;
        public byte Command
        {
            set { this.command = value; }
            get { return this.command; }
        }

        int maxlen = 0;
        public int Maxlen
        {
            set { this.maxlen = value; }
            get { return this.maxlen; }
        }

        bool isuse = false;
        public bool IsUse
        {
            set { this.isuse = value; }
            get { return this.isuse; }
        }
        
        bool isshift = false;
        public bool IsShift
        {
            set { this.isshift = value; }
            get { return this.isshift; }
        }

        string caption = "";
        public string Caption
        {
            set { this.caption = value; }
            get { return this.caption; }
        }

        /// <summary>
        /// Every new item starts at zero here, because no constructor argument feeds this field.
        /// </summary>
        int curvalue = 0;
        public int CurValue
        {
            set { this.curvalue = value; }
            get { return this.curvalue; }

        }

        int curshift = 0;
        public int CurShift
        {
            set { this.curshift = value; }
            get { return this.curshift; }

        }

        byte valuedef = 0;
        public byte Valuedef
        {
            set { this.valuedef = value; }
            get { return this.valuedef; }

        }

        bool ischecksum = false;
        public bool IsChecksum
        {
            set { this.ischecksum = value; }
            get { return this.ischecksum; }

        }

        bool isvalue = false;
        public bool IsValue
        {
            set { this.isvalue = value; }
            get { return this.isvalue; }

        }

        


        /// <summary>
        /// Arguments are copied straight into the fields without checks. A null cap leaves Caption
        /// null instead of its empty default.
        /// </summary>
        public barcodeitem(int idx, byte cmd,int mlen,bool used, bool shifted, string cap,byte val,bool chksum,bool isValue)
        {
            id = idx;
            command = cmd;
            maxlen = mlen;
            isuse = used;
            isshift = shifted;
            caption = cap;
            valuedef = val;
            ischecksum = chksum;
            isvalue = isValue;
        }
    }
}
