// Stands in for the PowerBuilder .NET runtime's DataWindow control (Sybase.PowerBuilder.Win), report presentation:
// a DataWindow whose objects carry a `part` setting (header, columns, footer, as the report templates' settings
// Modify them in) is drawn as a report instead of the grid. The report definitions carry no positions, so the
// layout comes from the objects' settings: part, text, visible, width, color and font (face, height, weight).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using WF = System.Windows.Forms;

namespace Sybase.PowerBuilder.Win
{
    /// <summary>A scrollable painted report: the header part's objects a line each (a text's text, a column's value
    /// in the current row after its text setting), the columns part as a table (a heading line, then a line per row,
    /// each column as wide as its width), then the footer part's objects a line each. Objects with visible 0 are
    /// left out; the lines laid out are also the panel's Text.</summary>
    internal class DataWindowReport : WF.Panel
    {
        class Cell { internal string Text; internal Font Font; internal Color Color; internal Rectangle Bounds; }
        readonly List<Cell> cells = new List<Cell>();

        DataWindowReport()
        {
            Dock = WF.DockStyle.Fill;
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
        }

        /// <summary>Shows the DataWindow's data as a report in place of its grid when its objects carry a part
        /// setting; false (the grid shown) when none does.</summary>
        internal static bool Shown(PBDataWindow dw)
        {
            Sybase.PowerBuilder.PBDataStore data = dw.data;
            DataWindowReport report = dw.Controls.OfType<DataWindowReport>().FirstOrDefault();
            List<string> objects = data.Def == null ? new List<string>() : data.Def.Columns.Select(c => c.Name).Concat(data.Def.Texts.Keys)
                .Where(o => Part(data, o) != null && data.Property(o, "visible") != "0")
                .OrderBy(o => Number(data.Property(o, "y"))).ThenBy(o => Number(data.Property(o, "x"))).ToList();
            dw.grid.Visible = objects.Count == 0;
            if (report != null) report.Visible = objects.Count > 0;
            if (objects.Count == 0) return false;
            if (report == null) { report = new DataWindowReport(); dw.Controls.Add(report); report.BringToFront(); }
            report.Lay(data, objects);
            return true;
        }

        static string Part(Sybase.PowerBuilder.PBDataStore data, string obj)
        {
            string part = data.Property(obj, "part").ToLowerInvariant();
            return part == "header" || part == "footer" ? part : part == "columns" || part == "progcols" ? "columns" : null;
        }

        static int Number(string s) => int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int n) ? n : 0;

        static string Set(string value) => value == "!" || value == "?" ? null : value;

        void Lay(Sybase.PowerBuilder.PBDataStore data, List<string> objects)
        {
            cells.Clear();
            int y = 8, right = 0, row = Math.Max(1, data.GetRow().v);
            foreach (string part in new[] { "header", "columns", "footer" })
            {
                List<string> these = objects.Where(o => Part(data, o) == part).ToList();
                if (part != "columns")
                {
                    foreach (string o in these)
                    {
                        int col = data.Def.Columns.FindIndex(c => c.Name.Equals(o, StringComparison.OrdinalIgnoreCase));
                        string text = Set(data.Property(o, "text")) ?? "", value = col < 0 || row > data.Primary.Count ? "" : PBConvert.ToText(data.LookupDisplay(row, col)) ?? "";
                        string line = (text + "  " + value).Trim();
                        if (line.Length == 0) continue;
                        Cell c = Add(data, o, line, 8, y, -1);
                        y += c.Bounds.Height + 2;
                        right = Math.Max(right, c.Bounds.Right);
                    }
                    y += 8;
                    continue;
                }
                if (these.Count == 0) continue;
                int height = 0, x = 8;
                foreach (string o in these)
                {
                    DWColumn column = data.Def.Column(o);
                    string heading = Set(data.Property(o, "text")) ?? (data.Def.Texts.TryGetValue(column?.Header ?? o + "_t", out string h) ? h : o);
                    int width = Math.Max(8, PBGraphicObject.UnitsToPixelsX(Number(data.Property(o, "width"))));
                    Cell c = Add(data, o, heading, x, y, width);
                    c.Font = new Font(c.Font, c.Font.Style | FontStyle.Bold);
                    for (int r = 1; r <= data.Primary.Count; r++)
                        Add(data, o, column == null ? "" : PBConvert.ToText(data.LookupDisplay(r, data.Def.Columns.IndexOf(column))) ?? "", x, y + r * c.Bounds.Height, width);
                    height = Math.Max(height, c.Bounds.Height);
                    x += width;
                }
                right = Math.Max(right, x);
                y += (data.Primary.Count + 1) * height + 10;
            }
            AutoScrollMinSize = new Size(right + 8, y);
            Text = string.Join("\n", cells.Select(c => c.Text));
            Invalidate();
        }

        /// <summary>A cell of an object's text in its colour and font, at x/y, as wide as given (-1: as its text).</summary>
        Cell Add(Sybase.PowerBuilder.PBDataStore data, string obj, string text, int x, int y, int width)
        {
            Font font = Font;
            string face = Set(data.Property(obj, "font.face")), height = Set(data.Property(obj, "font.height")), weight = Set(data.Property(obj, "font.weight"));
            if (face != null || height != null || weight != null)
            {
                float size = height != null && Number(height) != 0 ? Math.Abs(Number(height)) : Font.SizeInPoints;
                FontStyle style = Number(weight) >= 700 ? FontStyle.Bold : FontStyle.Regular;
                font = new Font(face ?? Font.Name, size, style);
                if (face != null && !font.Name.Equals(face, StringComparison.OrdinalIgnoreCase)) font = new Font(font.FontFamily, size * 0.8f, style); // the substitute face, as on windows
            }
            string color = Set(data.Property(obj, "color"));
            Cell c = new Cell { Text = text, Font = font, Color = color == null ? ForeColor : PBGraphicObject.ToColor(new PBLong(Number(color))) };
            c.Bounds = new Rectangle(x, y, width < 0 ? WF.TextRenderer.MeasureText(text, font).Width : width, font.Height + 4);
            cells.Add(c);
            return c;
        }

        protected override void OnPaint(WF.PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Cell c in cells)
                WF.TextRenderer.DrawText(e.Graphics, c.Text, c.Font, new Rectangle(c.Bounds.Location + (Size)AutoScrollPosition, c.Bounds.Size), c.Color, WF.TextFormatFlags.Left | WF.TextFormatFlags.VerticalCenter | WF.TextFormatFlags.EndEllipsis | WF.TextFormatFlags.SingleLine);
        }
    }
}
