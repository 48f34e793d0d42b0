// Stand-in for Excel's interop assembly: a workbook, its worksheets and their cells. Saving
// writes the first worksheet as tab-separated text, row 1 first, with as many rows and
// columns as the highest cell filled.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Workbook
    {
        void Close(params object[] options);
    }

    public class Workbook : _Workbook
    {
        private Workbooks owner;
        private Sheets sheets = new Sheets();

        internal Workbook(Workbooks owner)
        {
            this.owner = owner;
        }

        public Sheets Worksheets { get { return sheets; } }

        public Sheets Sheets { get { return sheets; } }

        public bool Saved { get; set; }

        // Only the file name is used of the options.
        public void SaveAs(object filename, params object[] options)
        {
            Write(filename.ToString());
            Saved = true;
        }

        public void SaveCopyAs(object filename)
        {
            Write(filename.ToString());
        }

        // Changes not saved are dropped.
        public void Close(params object[] options)
        {
            owner.Remove(this);
        }

        private void Write(string filename)
        {
            Worksheet sheet = (Worksheet)sheets[1];
            using (StreamWriter wr = new StreamWriter(filename, false, System.Text.Encoding.Default))
            {
                for (int r = 1; r <= sheet.LastRow; r++)
                {
                    string[] line = new string[sheet.LastColumn];
                    for (int c = 1; c <= sheet.LastColumn; c++)
                    {
                        object value = sheet.Cells[r, c];
                        line[c - 1] = value == null ? "" : value.ToString();
                    }
                    wr.WriteLine(string.Join("\t", line));
                }
            }
        }
    }

    public class Sheets
    {
        private List<Worksheet> list = new List<Worksheet>();

        // Sheets are counted from 1.
        public object this[object index]
        {
            get { return list[(int)index - 1]; }
        }

        internal void Add(Worksheet sheet)
        {
            list.Add(sheet);
        }
    }

    public class Worksheet
    {
        private Range cells;

        internal Dictionary<long, object> Values = new Dictionary<long, object>();
        internal int LastRow;
        internal int LastColumn;

        internal Worksheet(string name)
        {
            Name = name;
            cells = new Range(this);
        }

        public string Name { get; set; }

        public Range Cells { get { return cells; } }

        public Range Columns { get { return cells; } }
    }

    public class Range
    {
        private Worksheet sheet;

        internal Range(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        // Rows and columns are counted from 1.
        public object this[object row, object column]
        {
            get
            {
                object value;
                sheet.Values.TryGetValue(Key(row, column), out value);
                return value;
            }
            // An empty value empties the cell and does not widen the sheet.
            set
            {
                int r = (int)row, c = (int)column;
                if (value == null || value is System.DBNull)
                {
                    sheet.Values.Remove(Key(row, column));
                    return;
                }
                sheet.Values[Key(row, column)] = value;
                if (r > sheet.LastRow) sheet.LastRow = r;
                if (c > sheet.LastColumn) sheet.LastColumn = c;
            }
        }

        public Range EntireColumn { get { return this; } }

        // Text cells have no width to fit.
        public object AutoFit()
        {
            return null;
        }

        private static long Key(object row, object column)
        {
            return ((long)(int)row << 32) | (uint)(int)column;
        }
    }
}
