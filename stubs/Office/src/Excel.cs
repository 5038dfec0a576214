// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): Excel cannot run here.
// Only the members ExcelMgr.ExcelManager calls. Workbooks keep their cells in memory as text;
// SaveAs/Save write them as plain XML and Open reads them back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }
        public bool ScreenUpdating { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
            Workbooks.Clear();
        }
    }

    public class Workbooks : IEnumerable
    {
        private readonly List<Workbook> books = new List<Workbook>();

        public int Count { get { return books.Count; } }

        public Workbook Add()
        {
            Workbook book = new Workbook(this);
            book.Worksheets.Add().Name = "Sheet1";
            books.Add(book);
            return book;
        }

        public Workbook Open(string filename)
        {
            Workbook book = new Workbook(this);
            XmlDocument doc = new XmlDocument();
            // Reads only the plain XML written by Save below, not a real workbook file, which
            // Excel would open.
            doc.Load(filename);
            // Add puts a sheet first, so the sheets are read last to first to keep their order.
            XmlNodeList sheets = doc.DocumentElement.GetElementsByTagName("Worksheet");
            for (int i = sheets.Count - 1; i >= 0; i--)
            {
                XmlElement s = (XmlElement)sheets[i];
                Worksheet sheet = book.Worksheets.Add();
                sheet.Name = s.GetAttribute("Name");
                foreach (XmlElement c in s.GetElementsByTagName("Cell"))
                {
                    Tuple<int, int> key = Tuple.Create(int.Parse(c.GetAttribute("Row")), int.Parse(c.GetAttribute("Col")));
                    sheet.cells[key] = c.InnerText;
                    if (c.HasAttribute("Color")) sheet.colors[key] = int.Parse(c.GetAttribute("Color"));
                }
            }
            book.FullName = filename;
            books.Add(book);
            return book;
        }

        internal void Clear() { books.Clear(); }
        internal void Remove(Workbook book) { books.Remove(book); }

        public IEnumerator GetEnumerator() { return books.GetEnumerator(); }
    }

    public class Workbook
    {
        private readonly Workbooks owner;

        internal Workbook(Workbooks owner)
        {
            this.owner = owner;
            Worksheets = new Sheets();
        }

        public Sheets Worksheets { get; }
        public string FullName { get; internal set; }

        public void SaveAs(string filename)
        {
            FullName = filename;
            Save();
        }

        public void Save()
        {
            if (FullName == null) throw new InvalidOperationException("Workbook has no file name");
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(FullName, settings))
            {
                w.WriteStartElement("Workbook");
                foreach (Worksheet sheet in Worksheets)
                {
                    w.WriteStartElement("Worksheet");
                    w.WriteAttributeString("Name", sheet.Name);
                    foreach (KeyValuePair<Tuple<int, int>, string> c in sheet.cells)
                    {
                        w.WriteStartElement("Cell");
                        w.WriteAttributeString("Row", c.Key.Item1.ToString());
                        w.WriteAttributeString("Col", c.Key.Item2.ToString());
                        if (sheet.colors.ContainsKey(c.Key)) w.WriteAttributeString("Color", sheet.colors[c.Key].ToString());
                        w.WriteString(c.Value);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        public void Close(bool saveChanges)
        {
            if (saveChanges) Save();
            owner.Remove(this);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        public int Count { get { return sheets.Count; } }

        /// <summary>By name, or by position from 1.</summary>
        public Worksheet this[object index]
        {
            get
            {
                if (index is int) return sheets[(int)index - 1];
                foreach (Worksheet s in sheets)
                    if (s.Name == (string)index) return s;
                throw new ArgumentException("No sheet " + index);
            }
        }

        public Worksheet Add()
        {
            Worksheet sheet = new Worksheet(this);
            sheet.Name = "Sheet" + (sheets.Count + 1);
            sheets.Insert(0, sheet);
            return sheet;
        }

        internal void Remove(Worksheet sheet)
        {
            if (sheets.Count == 1) throw new InvalidOperationException("A workbook must contain at least one visible worksheet");
            sheets.Remove(sheet);
        }

        public IEnumerator GetEnumerator() { return sheets.ToArray().GetEnumerator(); }
    }

    public class Worksheet
    {
        private readonly Sheets owner;
        internal readonly Dictionary<Tuple<int, int>, string> cells = new Dictionary<Tuple<int, int>, string>();
        internal readonly Dictionary<Tuple<int, int>, int> colors = new Dictionary<Tuple<int, int>, int>();

        internal Worksheet(Sheets owner)
        {
            this.owner = owner;
            Cells = new Range(this, 1, 1, int.MaxValue, int.MaxValue);
        }

        public string Name { get; set; }
        public Range Cells { get; }
        // The Excel that shows the sheet (PowerPointMgr hides the one PowerPoint opens for chart data).
        public Application Application { get; } = new Application();

        public Range get_Range(object cell1, object cell2)
        {
            Range a = (Range)cell1, b = (Range)cell2;
            return new Range(this, a.Row, a.Column, b.Row, b.Column);
        }

        public void Delete()
        {
            owner.Remove(this);
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int lastRow, lastCol;

        internal Range(Worksheet sheet, int row, int col, int lastRow, int lastCol)
        {
            this.sheet = sheet;
            Row = row;
            Column = col;
            this.lastRow = lastRow;
            this.lastCol = lastCol;
        }

        public int Row { get; }
        public int Column { get; }

        /// <summary>The fill of the range's first cell: Color is an OLE colour (a BGR int).</summary>
        public Interior Interior { get { return new Interior(sheet, Tuple.Create(Row, Column)); } }

        /// <summary>A cell, counted from 1 inside this range.</summary>
        public Range this[object row, object col]
        {
            get
            {
                int r = Row + Convert.ToInt32(row) - 1, c = Column + Convert.ToInt32(col) - 1;
                return new Range(sheet, r, c, r, c);
            }
        }

        /// <summary>
        /// One cell: its value or null. Several cells: an object[,] counted from 1, as Excel gives it.
        /// </summary>
        public object Value2
        {
            get
            {
                if (Row == lastRow && Column == lastCol) return read(Row, Column);
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new int[] { lastRow - Row + 1, lastCol - Column + 1 }, new int[] { 1, 1 });
                for (int r = Row; r <= lastRow; r++)
                    for (int c = Column; c <= lastCol; c++)
                        values[r - Row + 1, c - Column + 1] = read(r, c);
                return values;
            }
            set
            {
                Array values = value as Array;
                if (values == null)
                {
                    for (int r = Row; r <= lastRow; r++)
                        for (int c = Column; c <= lastCol; c++)
                            write(r, c, value);
                    return;
                }
                int r0 = values.GetLowerBound(0), c0 = values.GetLowerBound(1);
                // An array smaller than the range leaves the remaining cells unchanged here,
                // whereas Excel fills them with #N/A; an array larger than the range is cut off at
                // the range's edge, as in Excel.
                for (int r = 0; r < values.GetLength(0) && Row + r <= lastRow; r++)
                    for (int c = 0; c < values.GetLength(1) && Column + c <= lastCol; c++)
                        write(Row + r, Column + c, values.GetValue(r0 + r, c0 + c));
            }
        }

        public void Clear()
        {
            foreach (Tuple<int, int> key in new List<Tuple<int, int>>(sheet.cells.Keys))
                if (key.Item1 >= Row && key.Item1 <= lastRow && key.Item2 >= Column && key.Item2 <= lastCol)
                {
                    sheet.cells.Remove(key);
                    sheet.colors.Remove(key);
                }
        }

        private object read(int r, int c)
        {
            string v;
            // Every stored value comes back as a string, including numbers, whereas Excel's Value2
            // gives a double for a numeric cell.
            return sheet.cells.TryGetValue(Tuple.Create(r, c), out v) ? v : null;
        }

        private void write(int r, int c, object v)
        {
            string s = v == null ? "" : Convert.ToString(v);
            if (s.Length == 0) sheet.cells.Remove(Tuple.Create(r, c));
            else sheet.cells[Tuple.Create(r, c)] = s;
        }
    }

    public class Interior
    {
        private readonly Worksheet sheet;
        private readonly Tuple<int, int> cell;

        internal Interior(Worksheet sheet, Tuple<int, int> cell)
        {
            this.sheet = sheet;
            this.cell = cell;
        }

        public object Color
        {
            get { int c; return sheet.colors.TryGetValue(cell, out c) ? (object)c : null; }
            // On a range of several cells only the first cell is coloured here, whereas Excel
            // fills every cell of the range.
            set { sheet.colors[cell] = Convert.ToInt32(value); }
        }
    }
}
