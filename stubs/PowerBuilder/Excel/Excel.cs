// Stands in for the spreadsheet program that IMDesktop drives as an OLE automation server (class
// "Excel.Application", reached with connectToObject(file)). There is no spreadsheet format here:
// a workbook is a delimited text file (tab-separated when its first line has a tab, otherwise
// comma-separated with "quoted" fields), its one worksheet is the file's rows and columns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ExcelStandIn
{
    [ProgId("Excel.Application")]
    public class Application
    {
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; } = true;
        public Workbooks Workbooks { get; }
        public Application() { Workbooks = new Workbooks(this); }

        /// <summary>What connectToObject(file) gives: the workbook of the file, opened in a new application.</summary>
        public static Workbook Open(string file) => new Application().Workbooks.Open(file);
    }

    public class Workbooks
    {
        readonly Application app;
        internal Workbooks(Application app) { this.app = app; }
        public Workbook Open(string file) => new Workbook(app, file);
    }

    public class Workbook
    {
        readonly string path;
        readonly Worksheet sheet;
        internal readonly char Separator;
        public Application Application { get; }

        internal Workbook(Application app, string file)
        {
            Application = app;
            path = file;
            if (!File.Exists(file)) throw new FileNotFoundException("Workbook not found", file);
            string[] lines = File.ReadAllLines(file);
            Separator = lines.Length > 0 && lines[0].Contains('\t') ? '\t' : ',';
            sheet = new Worksheet(lines.Select(l => Split(l, Separator)).ToList());
        }

        public Worksheet Worksheets(int index)
        {
            if (index != 1) throw new ArgumentOutOfRangeException(nameof(index), "A delimited-text workbook has one worksheet");
            return sheet;
        }

        /// <summary>Writes the cells back to the file in its own delimiter.</summary>
        public void Save() => File.WriteAllLines(path, sheet.Rows.Select(r => string.Join(Separator.ToString(), r.Select(c => Quote(c, Separator)))));
        public void Close() { }

        static List<string> Split(string line, char sep)
        {
            List<string> cells = new List<string>();
            StringBuilder b = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { b.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else b.Append(c);
                }
                else if (c == '"' && b.Length == 0) quoted = true;
                else if (c == sep) { cells.Add(b.ToString()); b.Clear(); }
                else b.Append(c);
            }
            cells.Add(b.ToString());
            return cells;
        }

        static string Quote(string s, char sep)
            => s.IndexOfAny(new[] { sep, '"', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
    }

    public class Worksheet
    {
        internal readonly List<List<string>> Rows;
        internal Worksheet(List<List<string>> rows) { Rows = rows; }

        public Range Cells(int row, int column) => new Range(this, row, column);

        /// <summary>A column range such as "A:H"; text has no column widths, so AutoFit changes nothing.</summary>
        public Range Columns(string columns) => new Range(this, 0, 0);

        internal string Get(int row, int column)
            => row >= 1 && row <= Rows.Count && column >= 1 && column <= Rows[row - 1].Count ? Rows[row - 1][column - 1] : "";

        internal void Set(int row, int column, string value)
        {
            while (Rows.Count < row) Rows.Add(new List<string>());
            List<string> r = Rows[row - 1];
            while (r.Count < column) r.Add("");
            r[column - 1] = value;
        }
    }

    public class Range
    {
        readonly Worksheet sheet;
        readonly int row, column;
        internal Range(Worksheet sheet, int row, int column) { this.sheet = sheet; this.row = row; this.column = column; }

        /// <summary>The cell's text; an empty cell has no value (null), as in the spreadsheet.</summary>
        public object Value
        {
            get { string v = sheet.Get(row, column); return v.Length == 0 ? null : v; }
            set => sheet.Set(row, column, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? "");
        }

        public void AutoFit() { }
    }
}
