// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the DataWindow control's freeform presentation
// (style: freeform). It shows the current row's fields one after the other, each its label (the column's header text,
// where the definition has one) and its edit control: a text box, or a drop-down list for a dddw: or values= column,
// one field a line.
using System;
using System.Collections.Generic;
using System.Linq;
using WF = System.Windows.Forms;

namespace Sybase.PowerBuilder.Win
{
    public partial class PBDataWindow
    {
        WF.Panel fields;
        readonly List<Tuple<WF.Label, WF.Control, int>> boxes = new List<Tuple<WF.Label, WF.Control, int>>();
        readonly HashSet<WF.Control> edited = new HashSet<WF.Control>();   // fields the user typed in or picked in since they were shown

        bool IsFreeform => data.Def?.Style == "freeform";

        /// <summary>Shows the freeform presentation instead of the grid when the definition asks for it: the fields
        /// (made anew for a new definition) hold the current row's values. False for a grid.</summary>
        bool ShowFields()
        {
            DataWindowDefinition d = data.Def;
            grid.Visible = !IsFreeform;
            if (fields != null) fields.Visible = IsFreeform;
            if (!IsFreeform) return false;
            if (fields == null)
            {
                Controls.Add(fields = new WF.Panel { Dock = WF.DockStyle.Fill });
                fields.Resize += (s, e) => LayoutFields();
            }
            if (fields.Tag != d)
            {
                fields.Tag = d;
                foreach (WF.Control c in fields.Controls.Cast<WF.Control>().ToList()) c.Dispose();
                boxes.Clear();
                for (int i = 0; i < d.Columns.Count; i++) boxes.Add(Field(d, i));
                FieldButtons(d);
            }
            LayoutFields();
            int row = data.GetRow().v;
            bool old = refreshing;
            refreshing = true;
            try
            {
                foreach (var f in boxes)
                {
                    string text = row > 0 ? PBConvert.ToText(data.LookupDisplay(row, f.Item3)) ?? "" : "";
                    if (f.Item2 is WF.ComboBox cb && !cb.Items.Contains(text)) Fill(cb.Items, f.Item3, new object[] { text });
                    if (f.Item2.Text != text) f.Item2.Text = text;
                    edited.Remove(f.Item2);
                    f.Item2.Enabled = row > 0 && data.Property(d.Columns[f.Item3].Name, "protect") != "1";
                }
            }
            finally { refreshing = old; }
            return true;
        }

        /// <summary>The label and edit control of column i; an edit ends with Enter, a move to another control or a pick.</summary>
        Tuple<WF.Label, WF.Control, int> Field(DataWindowDefinition d, int i)
        {
            DWColumn c = d.Columns[i];
            WF.Label label = d.Texts.TryGetValue(c.Header ?? c.Name + "_t", out string h) && h.Length > 0 ? new WF.Label { Text = h, AutoSize = true } : null;
            WF.Control box = c.Dddw != null || c.Values.Count > 0 ? new WF.ComboBox { DropDownStyle = WF.ComboBoxStyle.DropDown } : (WF.Control)new WF.TextBox();
            Func<bool> accept = () => refreshing || !edited.Contains(box) || data.GetRow().v < 1 || Accept(data.GetRow().v - 1, i, box.Text) && edited.Remove(box);
            if (box is WF.ComboBox cb)
            {
                cb.DropDown += (s, e) => Fill(cb.Items, i, new object[] { cb.Text });
                cb.SelectionChangeCommitted += (s, e) => { cb.Text = Convert.ToString(cb.SelectedItem); accept(); };
            }
            box.GotFocus += (s, e) => OnPBGetFocus();
            box.LostFocus += (s, e) => OnPBLoseFocus();
            box.KeyDown += (s, e) => { if (e.KeyCode == WF.Keys.Enter) accept(); };
            box.Leave += (s, e) => { if (!accept()) BeginInvoke((Action)(() => box.Focus())); };
            box.TextChanged += (s, e) => { if (!refreshing) edited.Add(box); if (!refreshing && data.GetRow().v > 0) _editChangedEvent?.Invoke(data.GetRow(), new PBDWObject { Owner = data, DWName = c.Name }, new PBString(box.Text)); };
            if (label != null) fields.Controls.Add(label);
            fields.Controls.Add(box);
            return Tuple.Create(label, box, i);
        }

        /// <summary>One visible field a line: its label, then its edit control across the rest of the line.</summary>
        void LayoutFields()
        {
            int y = 0;
            foreach (var f in boxes)
            {
                bool visible = data.Property(data.Def.Columns[f.Item3].Name, "visible") != "0";
                f.Item2.Visible = visible;
                if (f.Item1 != null) f.Item1.Visible = visible;
                if (!visible) continue;
                int lw = f.Item1 == null ? 0 : f.Item1.PreferredWidth + 4;
                f.Item1?.SetBounds(0, y + 3, lw, f.Item1.PreferredHeight);
                f.Item2.SetBounds(lw, y, Math.Max(40, fields.ClientSize.Width - lw), f.Item2.Height);
                y += f.Item2.Height + 2;
            }
        }

        /// <summary>AcceptText of the freeform presentation: every field's text is taken as ending its edit would.</summary>
        bool AcceptFields() => boxes.All(f => !edited.Contains(f.Item2) || data.GetRow().v < 1 || Accept(data.GetRow().v - 1, f.Item3, f.Item2.Text) && edited.Remove(f.Item2));
    }
}
