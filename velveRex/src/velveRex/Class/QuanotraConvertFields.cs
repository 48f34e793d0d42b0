/*
 * Reads the field names of a delimited text file or an Excel sheet into a list of fields. Open
 * clears the list and then takes only the header line. For text this is the first line of the
 * file. For Excel it is the first row of the first sheet, with its cells joined by the splitter
 * character. Either way the header string goes through LoadString, which splits and trims it and
 * numbers each field by its position. A failed Excel read shows a message box and leaves the list
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace velveRex.Class
{
    /// <summary>
    /// One named column, numbered by its position in the header; Text starts empty and nothing in
    /// this file fills it.
    /// </summary>
    public class QuanotraField
    {
        private int fieldindex = 0;
        public int FieldIndex { get { return this.fieldindex; } set { this.fieldindex = value; } }

        private string fieldname = "";
        public string FieldName { get { return this.fieldname; } set { this.fieldname = value; } }

        private string text = "";
        public string Text { get { return this.text; } set { this.text = value; } }

    }

    public class QuanotraFields : List<QuanotraField>
    {
        private void AddField(int fieldindex, string fieldname, string fieldtext)
        {
            QuanotraField lField = new QuanotraField();
            lField.FieldIndex = fieldindex;
            lField.FieldName = fieldname;
            lField.Text = fieldtext;

            this.Add(lField);
        }

        /// <summary>
        /// Appends one field per piece, so a list that is reused must be cleared first, as Open
        /// does. Each piece is trimmed and keeps its position as FieldIndex: "Code\t Name \tPrice"
        /// gives 0 "Code", 1 "Name" and 2 "Price", and two splitters in a row give a field with an
        /// empty name.
        /// </summary>
        public void LoadString(string text, char splitterchar = '\t')
        {
            string[] values = text.Split(splitterchar);

            for (int i = 0; i < values.Count<string>(); i++)
            {
                AddField(i, values[i].ToString().Trim(), "");
            }
        }
    }

    public class QuanotraConvertFields
    {
        private QuanotraFields fields1 = new QuanotraFields();
        public QuanotraFields Fields { get { return this.fields1; } }

        /// <summary>
        /// Excel is started only to learn the name of the first worksheet, and is closed again
        /// before the data is read through the Jet OLE DB provider. HDR=False keeps the header row
        /// as row 0 of the table, which Open relies on, and IMEX=1 reads mixed columns as text. Any
        /// exception shows a message box and returns null.
        /// </summary>
        System.Data.DataSet LoadDataFromExcel(string filePath)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Application excelApp = 
                                                       new Microsoft.Office.Interop.Excel.Application();
                if (excelApp == null)
                {
                    return null;
                }
                excelApp.Visible = false;

                Microsoft.Office.Interop.Excel.Workbook wb = excelApp.Workbooks.Open(filePath,
                   Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                   Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                  Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                string tbname =  ((Microsoft.Office.Interop.Excel.Worksheet)wb.Sheets[1]).Name;

                wb.Close(Type.Missing, Type.Missing, Type.Missing);
                excelApp.Quit();
                excelApp = null;

                string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;"+"Data Source=" + filePath
                                                   +";Extended Properties='Excel 8.0;HDR=False;IMEX=1'";
                System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(strCon);
                myConn.Open();
                // The "$" suffix addresses the whole worksheet by name in Jet's Excel SQL.
                string strCom = "SELECT * FROM  ["+tbname+"$]";
                System.Data.OleDb.OleDbDataAdapter myCommand = new System.Data.OleDb.OleDbDataAdapter(strCom, myConn);                
                System.Data.DataSet myDataSet = new System.Data.DataSet();
                myCommand.Fill(myDataSet,tbname);
                myConn.Close();

                return myDataSet;
            }
            catch (Exception ex)
            {

                MessageBox.Show("Data bind Excel fail!fail reason：" + ex.Message, "Error Information",
                                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Both paths clear the list first, so a failed or empty read leaves no fields from an
        /// earlier call.
        /// </summary>
        public void Open(string filename,char splitterchar='\t',DataTypeOption ext=DataTypeOption.dtoText)
        {
            fields1.Clear();
            switch(ext)
            {
                case DataTypeOption.dtoText:
                    using (System.IO.FileStream objFS = new System.IO.FileStream(filename, 
                        System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        using (System.IO.StreamReader objSR = 
                            new System.IO.StreamReader(objFS, Encoding.Default))
                        {
                            // Only the first line is read. It is taken to hold the field names;
                            // an empty file gives no fields.
                            string text = objSR.ReadLine();
                            if (text != null)
                                fields1.LoadString(text,splitterchar);
                        }
                    }

                    break;
                case DataTypeOption.dtoExcel:

                    System.Data.DataSet ds = LoadDataFromExcel(filename);
                    if (ds == null)
                        break;
                    System.Data.DataTable tb = ds.Tables[0];
              
                    // Only row 0, the header line, is used; an empty sheet gives no fields.
                    for (int i = 0; i < 1 && i < tb.Rows.Count; i++)
                    {
                        string val = "";
                        for (int j = 0; j < tb.Columns.Count; j++)
                        {
                            // Each cell is followed by the splitter, so the cells "A", "B" and "C"
                            // give "A\tB\tC\t", and LoadString then yields a fourth field with an
                            // empty name.
                            val = val + tb.Rows[i][j].ToString() + splitterchar;

                        }
                        fields1.LoadString(val, splitterchar);
                    }
                    break;

             }
        }
    }
}
