// Stand-in for Excel's interop assembly: the Excel application and its workbook list, as the
// export and import code call them. Excel itself is not run; a workbook is read from and
// written to its file as tab-separated text (one line per row, one tab between cells).
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private Workbooks workbooks;

        public Application()
        {
            workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get { return workbooks; } }

        // There is no window to show and no prompt to answer.
        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public void Quit()
        {
            workbooks.CloseAll();
        }
    }

    public class Workbooks
    {
        private List<Workbook> books = new List<Workbook>();

        // A new workbook holds one empty worksheet.
        public Workbook Add(object template)
        {
            Workbook book = new Workbook(this);
            book.Worksheets.Add(new Worksheet("Sheet1"));
            books.Add(book);
            return book;
        }

        // Reads a tab-separated text file into the first worksheet, named after the file.
        // Only the file name is used of the options.
        public Workbook Open(string filename, params object[] options)
        {
            Worksheet sheet = new Worksheet(Path.GetFileNameWithoutExtension(filename));
            string[] lines = File.ReadAllLines(filename, System.Text.Encoding.Default);
            for (int r = 0; r < lines.Length; r++)
            {
                string[] cells = lines[r].Split('\t');
                for (int c = 0; c < cells.Length; c++)
                    sheet.Cells[r + 1, c + 1] = cells[c];
            }
            Workbook book = new Workbook(this);
            book.Worksheets.Add(sheet);
            book.Saved = true;
            books.Add(book);
            return book;
        }

        internal void Remove(Workbook book)
        {
            books.Remove(book);
        }

        internal void CloseAll()
        {
            while (books.Count > 0)
                books[0].Close();
        }
    }
}
