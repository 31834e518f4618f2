// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the DataWindow family.
// PBDataStore holds the data engine (DataWindowEngine.cs); Win.PBDataStore and PBDataWindowChild
// derive from it, and Win.PBDataWindow (a control) shows one in a grid and hands every call on to it.
using System;
using System.Collections.Generic;
using System.Linq;
using WF = System.Windows.Forms;

namespace Sybase.PowerBuilder
{
    /// <summary>The dwo argument of DataWindow events: the object (column, text, button) under the pointer.</summary>
    public class PBDWObject : PBPowerObject
    {
        internal string DWName = "datawindow";   // null: the DataWindow object itself (PBDWObject dw = ds.Object)
        internal PBDataStore Owner;
        public static implicit operator PBDWObject(PBExtObject e) => e?.Target is DWObjectProperties p ? p.AsDWObject() : e?.Target as PBDWObject;
        /// <summary>A property of the object (dwo.name, dwo.type, …).</summary>
        public PBAny this[PBString name, PBBoolean flag] { get => ((PBExtObject)this)[name, flag]; set => ((PBExtObject)this)[name, flag] = value; }
        public PBAny this[PBString name] { get => ((PBExtObject)this)[name]; set => ((PBExtObject)this)[name] = value; }
        public PBAny this[PBString column, PBUInt buffer, PBUnboundedLongArray rows, PBBoolean original] => ((PBExtObject)this)[column, buffer, rows, original];
        public PBAny this[PBString column, PBUInt buffer, PBUnboundedLongArray rows] { get => ((PBExtObject)this)[column, buffer, rows]; set => ((PBExtObject)this)[column, buffer, rows] = value; }
        public static explicit operator PBExtObject(PBDWObject d) => d == null ? null : new PBExtObject(d.Owner == null ? d : d.DWName == null ? (object)d.Owner : new DWObjectProperties(d.Owner, d.DWName));
    }

    public partial class PBDataStore : PBNonVisualObject
    {
        public PBInt SetTrans(PBTransaction trans) => SetTransObject(trans);
        /// <summary>Fills the datastore from a structure's any-array form; gives the number of values taken.</summary>
        public PBLong FromUnboundedAnyArray(PBUnboundedAnyArray values) => new PBLong(values == null ? 0 : values.UpperBound);
        public PBInt TriggerEvent(string name) => base.TriggerEvent(new PBString(name));
    }

    public class PBDataWindowChild : PBDataStore
    {
    }
}

namespace Sybase.PowerBuilder.Win
{
    public class PBDataStore : Sybase.PowerBuilder.PBDataStore
    {
        public PBDataStore() { DbError = (code, text, sql) => dberror(new PBLong(code), new PBString(text), new PBString(sql), PBDWBuffer.Primary, new PBLong(0)).v == 1; }
        public virtual PBLong dberror(PBLong sqldbcode, PBString sqlerrtext, PBString sqlsyntax, PBDWBufferValue buffer, PBLong row) => new PBLong(0);
        public virtual PBLong resize(PBULong sizetype, PBInt newwidth, PBInt newheight) => new PBLong(0);
    }
}

namespace Sybase.PowerBuilder.Win
{
    /// <summary>A DataWindow control: a grid showing the rows of its data (a DataStore) and raising
    /// the DataWindow events; every data call goes to the data.</summary>
    public partial class PBDataWindow : PBDragObject
    {
        internal readonly Sybase.PowerBuilder.PBDataStore data = new Sybase.PowerBuilder.PBDataStore();
        internal readonly WF.DataGridView grid = new WF.DataGridView { ReadOnly = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            SelectionMode = WF.DataGridViewSelectionMode.CellSelect, MultiSelect = false, AllowUserToResizeRows = false };
        bool refreshing, dirty, pending, accepting, focused, edited; // edited: the user changed an editor's text since the rows were shown or a value taken
        string pointerObject = "", pointerBand = "";

        public PBDataWindow()
        {
            Attach(grid);
            data.Changed = () =>
            {
                dirty = true;
                if (!IsHandleCreated || pending) return;
                pending = true;
                BeginInvoke((Action)(() => { pending = false; if (dirty) ShowRows(); }));
            };
            data.RowFocusChanged = r => { _rowFocusChangedEvent?.Invoke(new PBLong(r)); ShowCurrent(); };
            data.RetrieveEnd = n => _retrieveEndEvent?.Invoke(new PBLong(n));
            data.DbError = (code, text, sql) => dberror(new PBLong(code), new PBString(text), new PBString(sql), PBDWBuffer.Primary, new PBLong(0)).v == 1;
            data.Page = ShownRows;
            grid.CurrentCellChanged += (s, e) =>
            {
                if (refreshing || grid.CurrentCell == null) return;
                data.SetColumn(new PBAny(new PBString(grid.Columns[grid.CurrentCell.ColumnIndex].Name)));   // first: rowfocuschanged keeps the clicked column
                data.SetRow(new PBLong(grid.CurrentCell.RowIndex + 1));
            };
            grid.CellMouseMove += (s, e) => Pointer(e.RowIndex, e.ColumnIndex);
            grid.CellMouseClick += (s, e) =>
            {
                Pointer(e.RowIndex, e.ColumnIndex);
                // PowerBuilder gives clicked the pointer's position within the DataWindow control.
                // DataGridView's cell mouse events give e.X and e.Y relative to the cell under the
                // pointer, so here xpos and ypos are offsets inside that cell, converted to units.
                _clickedEvent?.Invoke(new PBInt(PixelsToUnitsX(e.X)), new PBInt(PixelsToUnitsY(e.Y)), new PBLong(e.RowIndex + 1), DWO());
                if (e.RowIndex >= 0 && grid.Columns[e.ColumnIndex] is WF.DataGridViewButtonColumn) _buttonClickedEvent?.Invoke(new PBLong(e.RowIndex + 1), new PBLong(0), DWO());
            };
            grid.CellMouseDoubleClick += (s, e) =>
            {
                Pointer(e.RowIndex, e.ColumnIndex);
                // As in clicked, xpos and ypos here are offsets within the cell under the pointer,
                // not within the DataWindow control as PowerBuilder gives them.
                _doubleClickedEvent?.Invoke(new PBInt(PixelsToUnitsX(e.X)), new PBInt(PixelsToUnitsY(e.Y)), new PBLong(e.RowIndex + 1), DWO());
            };
            grid.CellValidating += (s, e) => { if (!refreshing && e.RowIndex >= 0 && !Accept(e.RowIndex, e.ColumnIndex, Convert.ToString(e.FormattedValue))) e.Cancel = true; };
            grid.CellBeginEdit += (s, e) => { if (grid.Columns[e.ColumnIndex] is WF.DataGridViewComboBoxColumn c) Fill(c.Items, e.ColumnIndex, new[] { grid[e.ColumnIndex, e.RowIndex].Value }); };
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.EditingControlShowing += (s, e) =>
            {
                e.Control.TextChanged -= EditChanged;
                e.Control.TextChanged += EditChanged;
                if (!(e.Control is WF.ComboBox cb)) return;
                cb.SelectionChangeCommitted -= Picked;
                cb.SelectionChangeCommitted += Picked;
            };
            grid.Scroll += (s, e) => { if (e.ScrollOrientation == WF.ScrollOrientation.VerticalScroll) _scrollVerticalEvent?.Invoke(new PBLong(e.NewValue)); };
        }

        /// <summary>Remembers what is under the mouse: a column cell (name, row) or a header text (name_t, 0).</summary>
        void Pointer(int row, int col)
        {
            string name = col >= 0 && col < grid.Columns.Count ? grid.Columns[col].Name : "";
            if (row < 0) { pointerObject = name.Length > 0 ? (grid.Columns[col] is WF.DataGridViewButtonColumn ? grid.Columns[col].Tag as string ?? "" : data.Def?.Columns[col].Header ?? name + "_t") + "\t0" : ""; pointerBand = "header\t0"; }
            else { pointerObject = name + "\t" + (row + 1); pointerBand = "detail\t" + (row + 1); }
        }

        /// <summary>DataWindow.FirstRowOnPage and LastRowOnPage: the rows the grid shows (null while it shows other rows than the data's).</summary>
        int[] ShownRows()
        {
            int first = grid.FirstDisplayedScrollingRowIndex;
            return dirty || first < 0 || grid.Rows.Count != data.Primary.Count ? null : new[] { first + 1, first + Math.Max(1, grid.DisplayedRowCount(true)) };
        }

        PBDWObject DWO()
        {
            string o = pointerObject, name = o.Contains("\t") ? o.Substring(0, o.IndexOf('\t')) : o;
            return new PBDWObject { Owner = data, DWName = name.Length == 0 ? "datawindow" : name };
        }

        void EditChanged(object s, EventArgs e)
        {
            edited |= !refreshing;
            if (grid.CurrentCell != null) _editChangedEvent?.Invoke(new PBLong(grid.CurrentCell.RowIndex + 1), new PBDWObject { Owner = data, DWName = grid.Columns[grid.CurrentCell.ColumnIndex].Name }, new PBString(((WF.Control)s).Text));
        }

        /// <summary>getfocus/losefocus when the focus comes into / leaves the control, not when it moves to or from an edit control inside.</summary>
        internal override void OnPBGetFocus() { if (!focused) { focused = true; base.OnPBGetFocus(); } }
        internal override void OnPBLoseFocus() { if (IsHandleCreated) BeginInvoke((Action)(() => { if (focused && !ContainsFocus) { focused = false; base.OnPBLoseFocus(); } })); }

        /// <summary>A pick in a drop-down cell is taken at once, as PowerBuilder takes it.</summary>
        void Picked(object s, EventArgs e)
        {
            edited = true;
            if (grid.CurrentCell != null && Accept(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, Convert.ToString(((WF.ComboBox)s).SelectedItem))) grid.EndEdit();
        }

        /// <summary>A value the user edited and ended in a cell or field (0-based row and column), as its text or drop-down
        /// display value: unless it is the value shown, itemchanged gets its data value; on 0 SetItem takes it, 2 shows the
        /// value kept again. False when itemchanged rejects it and keeps the focus (1).</summary>
        bool Accept(int row, int col, string text)
        {
            if (accepting || !edited || data.Def == null || col >= data.Def.Columns.Count) return true;
            edited = false;
            if (text == (PBConvert.ToText(data.LookupDisplay(row + 1, col)) ?? "")) return true;
            DWColumn c = data.Def.Columns[col];
            text = Choices(c).Where(p => p.Key == text).Select(p => PBConvert.ToText(p.Value)).FirstOrDefault() ?? text;
            accepting = true;
            try
            {
                long action = _itemChangedEvent?.Invoke(new PBLong(row + 1), new PBDWObject { Owner = data, DWName = c.Name }, new PBString(text)).v ?? 0;
                if (action == 0) data.SetItem(new PBLong(row + 1), new PBAny(new PBString(c.Name)), new PBString(text));
                else if (action == 2) data.Changed?.Invoke();
                edited = action == 1;
                return action != 1;
            }
            finally { accepting = false; }
        }

        /// <summary>The list a drop-down column offers: display text and data value of its code table or drop-down DataWindow's rows.</summary>
        List<KeyValuePair<string, object>> Choices(DWColumn c)
        {
            if (c.Values.Count > 0) return c.Values.Select(p => new KeyValuePair<string, object>(p.Key, p.Value)).ToList();
            Sybase.PowerBuilder.PBDataStore ch = data.Child(c.Name);
            int v = ch?.Def?.Index(c.DddwData) ?? -1, t = ch?.Def?.Index(c.DddwDisplay) ?? -1;
            return Enumerable.Range(1, v < 0 ? 0 : ch.Primary.Count).Select(i => new KeyValuePair<string, object>(PBConvert.ToText(ch.Value(i, t < 0 ? v : t)) ?? "", ch.Value(i, v))).ToList();
        }

        /// <summary>Fills a drop-down's items with the column's display values (and the values shown, when not among them).</summary>
        void Fill(System.Collections.IList items, int col, IEnumerable<object> shown)
        {
            items.Clear();
            foreach (string t in Choices(data.Def.Columns[col]).Select(p => p.Key).Concat(shown.Select(Convert.ToString)).Where(x => x.Length > 0).Distinct()) items.Add(t);
        }

        /// <summary>Shows the primary buffer in the grid: one column per visible column (header from
        /// its name_t text), selected rows highlighted, the current row focused.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (dirty) ShowRows();
        }

        void ShowRows()
        {
            if (refreshing) return;
            refreshing = true;
            dirty = edited = false;
            try
            {
                DataWindowDefinition d = data.Def;
                grid.Rows.Clear();
                grid.Columns.Clear();
                if (DataWindowReport.Shown(this)) { if (fields != null) fields.Visible = false; return; }   // report templates: drawn as a report (DataWindowReport.cs)
                if (d == null || ShowFields()) return;
                grid.ReadOnly = string.Equals(data.Property("DataWindow", "ReadOnly"), "yes", StringComparison.OrdinalIgnoreCase);
                foreach (DWColumn c in d.Columns)
                {
                    string h = d.Texts.TryGetValue(c.Header ?? c.Name + "_t", out string t) ? t : c.Name;
                    int k = c.Dddw != null || c.Values.Count > 0 ? grid.Columns.Add(new WF.DataGridViewComboBoxColumn { Name = c.Name, HeaderText = h, DisplayStyle = WF.DataGridViewComboBoxDisplayStyle.Nothing }) : grid.Columns.Add(c.Name, h);
                    WF.DataGridViewColumn col = grid.Columns[k];
                    col.Visible = data.Property(c.Name, "visible") != "0";
                    col.ReadOnly = data.Property(c.Name, "protect") == "1";
                    col.SortMode = WF.DataGridViewColumnSortMode.NotSortable;
                    if (int.TryParse(data.Property(c.Name, "width"), out int w) && w > 0) col.Width = Math.Max(20, UnitsToPixelsX(w));
                    if (!col.Visible) { col.MinimumWidth = 2; col.Width = 2; }   // Mono's grid counts hidden columns in its scroll range
                }
                ShowButtons(d);
                for (int r = 1; r <= data.Primary.Count; r++)
                {
                    int k = grid.Rows.Add(Enumerable.Range(0, d.Columns.Count).Select(i => (object)(PBConvert.ToText(data.LookupDisplay(r, i)) ?? "")).ToArray());
                    if (data.Primary[r - 1].Selected) grid.Rows[k].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Highlight;
                }
                foreach (WF.DataGridViewComboBoxColumn c in grid.Columns.OfType<WF.DataGridViewComboBoxColumn>().ToList())
                    Fill(c.Items, c.Index, grid.Rows.Cast<WF.DataGridViewRow>().Select(r => r.Cells[c.Index].Value));
            }
            finally { refreshing = false; }
            ShowCurrent();
        }

        /// <summary>The definition's buttons: a button column each after the columns, headed by its header text.</summary>
        void ShowButtons(DataWindowDefinition d)
        {
            foreach (KeyValuePair<string, string[]> b in d.Buttons)
                grid.Columns.Add(new WF.DataGridViewButtonColumn { Name = b.Key, Tag = b.Value[0], HeaderText = b.Value[0] != null && d.Texts.TryGetValue(b.Value[0], out string h) ? h : "",
                    Text = b.Value[1], UseColumnTextForButtonValue = true, Visible = data.Property(b.Key, "visible") != "0", SortMode = WF.DataGridViewColumnSortMode.NotSortable, Width = UnitsToPixelsX(160) });
        }

        /// <summary>The definition's buttons in the freeform presentation: a line of buttons below the fields; a click
        /// raises clicked and buttonclicked for the current row.</summary>
        void FieldButtons(DataWindowDefinition d)
        {
            foreach (KeyValuePair<string, string[]> b in d.Buttons)
            {
                WF.Button button = new WF.Button { Text = b.Value[1], Dock = WF.DockStyle.Bottom, Visible = data.Property(b.Key, "visible") != "0" };
                button.Click += (s, e) =>
                {
                    PBDWObject dwo = new PBDWObject { Owner = data, DWName = b.Key };
                    // A freeform button click passes xpos and ypos as fixed 0 and the current row,
                    // not the pointer position.
                    _clickedEvent?.Invoke(new PBInt(0), new PBInt(0), data.GetRow(), dwo);
                    _buttonClickedEvent?.Invoke(data.GetRow(), new PBLong(0), dwo);
                };
                fields.Controls.Add(button);
            }
        }

        void ShowCurrent()
        {
            if (ShowFields()) return;
            int r = data.GetRow().v - 1;
            if (r < 0 || r >= grid.Rows.Count) return;
            WF.DataGridViewCell cell = grid.Rows[r].Cells.Cast<WF.DataGridViewCell>().Where(x => x.Visible)
                .OrderBy(x => x.ColumnIndex == data.CurrentColumn - 1 ? 0 : 1).FirstOrDefault();
            if (cell == null) return;
            refreshing = true;
            try { grid.CurrentCell = cell; }
            catch (InvalidOperationException) { }
            finally { refreshing = false; }
        }

        public PBString DataObject { get => data.DataObject; set => data.DataObject = value; }
        public dynamic Object => data.Object;
        public PBInt SetTransObject(PBTransaction trans) => data.SetTransObject(trans);
        public PBInt SetTrans(PBTransaction trans) => data.SetTransObject(trans);
        public PBLong Retrieve() => data.Retrieve();
        public PBLong Retrieve(PBAny first, params PBAny[] rest) => data.Retrieve(first, rest);
        public PBLong RowCount() => data.RowCount();
        public PBLong FilteredCount() => data.FilteredCount();
        public PBLong DeletedCount() => data.DeletedCount();
        public PBLong ModifiedCount() => data.ModifiedCount();
        public PBLong InsertRow(PBLong row) => data.InsertRow(row);
        public PBInt DeleteRow(PBLong row) => data.DeleteRow(row);
        public PBInt Reset() => data.Reset();
        public PBInt ResetUpdate() => data.ResetUpdate();
        /// <summary>Takes the value being edited (cell or field) as ending its edit would; -1 when itemchanged rejects it.</summary>
        public PBInt AcceptText()
        {
            WF.DataGridViewCell cell = grid.CurrentCell;
            bool ok = IsFreeform ? AcceptFields() : cell == null || Accept(cell.RowIndex, cell.ColumnIndex, grid.IsCurrentCellInEditMode ? grid.EditingControl?.Text : Convert.ToString(cell.FormattedValue));
            if (ok && !IsFreeform) grid.EndEdit();
            return new PBInt(ok ? 1 : -1);
        }
        public PBInt Update() => data.Update();
        public PBInt Update(PBBoolean accept, PBBoolean resetFlags) => data.Update(accept, resetFlags);
        public PBString GetItemString(PBLong row, PBAny column) => data.GetItemString(row, column);
        public PBString GetItemString(PBLong row, PBAny column, PBDWBufferValue buffer, PBBoolean original) => data.GetItemString(row, column, buffer, original);
        public PBDouble GetItemNumber(PBLong row, PBAny column) => data.GetItemNumber(row, column);
        public PBDouble GetItemNumber(PBLong row, PBAny column, PBDWBufferValue buffer, PBBoolean original) => data.GetItemNumber(row, column, buffer, original);
        public PBDecimal GetItemDecimal(PBLong row, PBAny column) => data.GetItemDecimal(row, column);
        public PBDecimal GetItemDecimal(PBLong row, PBAny column, PBDWBufferValue buffer, PBBoolean original) => data.GetItemDecimal(row, column, buffer, original);
        public PBDate GetItemDate(PBLong row, PBAny column) => data.GetItemDate(row, column);
        public PBDateTime GetItemDateTime(PBLong row, PBAny column) => data.GetItemDateTime(row, column);
        public PBInt SetItem(PBLong row, PBAny column, object value) => data.SetItem(row, column, value);
        public PBDWItemStatusValue GetItemStatus(PBLong row, PBAny column, PBDWBufferValue buffer) => data.GetItemStatus(row, column, buffer);
        public PBInt SetItemStatus(PBLong row, PBAny column, PBDWBufferValue buffer, PBDWItemStatusValue status) => data.SetItemStatus(row, column, buffer, status);
        public PBString Modify(PBString modification) => data.Modify(modification);
        public PBString Describe(PBString properties) => data.Describe(properties);
        public PBInt SetSort(PBString sort) => data.SetSort(sort);
        public PBInt Sort() => data.Sort();
        public PBInt SetFilter(PBString filter) => data.SetFilter(filter);
        public PBInt Filter() => data.Filter();
        public PBLong Find(PBString expression, PBLong start, PBLong end) => data.Find(expression, start, end);
        public PBLong FindGroupChange(PBLong row, PBInt level) => data.FindGroupChange(row, level);
        public PBInt SelectRow(PBLong row, PBBoolean select) => data.SelectRow(row, select);
        public PBBoolean IsSelected(PBLong row) => data.IsSelected(row);
        public PBLong GetSelectedRow(PBLong after) => data.GetSelectedRow(after);
        public PBLong GetRow() => data.GetRow();
        public PBInt SetRow(PBLong row) => data.SetRow(row);
        public PBInt ScrollToRow(PBLong row) => data.ScrollToRow(row);
        public PBInt SetColumn(PBAny column) => data.SetColumn(column);
        public PBString GetText() => data.GetText();
        public PBInt GetChild(PBString column, ref PBDataWindowChild child) => data.GetChild(column, ref child);
        public PBInt GetChild<T>(PBString column, ref T child) where T : PBDataWindowChild => data.GetChild<T>(column, ref child);
        public PBInt RowsCopy(PBLong start, PBLong end, PBDWBufferValue from, PBPowerObject target, PBLong before, PBDWBufferValue to) => data.RowsCopy(start, end, from, target, before, to);
        public PBInt SaveAs(PBString file, PBSaveAsTypeValue type, PBBoolean headings) => data.SaveAs(file, type, headings);
        public PBLong ImportFile(PBSaveAsTypeValue type, PBString file, params PBAny[] args) => data.ImportFile(type, file, args);
        public PBLong ImportString(PBSaveAsTypeValue type, PBString text, params PBAny[] args) => data.ImportString(type, text, args);
        public PBString GetSQLSelect() => data.GetSQLSelect();
        public PBInt SetSQLSelect(PBString sql) => data.SetSQLSelect(sql);
        public PBInt Create(PBString syntax, ref PBString error) => data.Create(syntax, ref error);

        public static PBBoolean Match(PBString s, PBString pattern) => PBSystemFunctions.Match(s, pattern);
        /// <summary>"name\trow" of the object under the mouse (a header text gives row 0).</summary>
        public PBString GetObjectAtPointer() => new PBString(pointerObject);
        public PBString GetBandAtPointer() => new PBString(pointerBand);
        public PBInt SelectText(PBLong start, PBLong length)
        {
            if (!(grid.EditingControl is WF.TextBox t)) return new PBInt(0);
            int st = Math.Max(0, Math.Min(start.v - 1, t.TextLength));
            t.Select(st, Math.Max(0, Math.Min(length.v, t.TextLength - st)));
            return new PBInt(t.SelectionLength);
        }

        /// <summary>
        /// LiveScroll is only stored here and has no effect on the grid's scrolling.
        /// </summary>
        public PBBoolean LiveScroll { get; set; }
        public PBBoolean VScrollBar { get => grid.ScrollBars.HasFlag(WF.ScrollBars.Vertical); set => grid.ScrollBars = value ? grid.ScrollBars | WF.ScrollBars.Vertical : grid.ScrollBars & ~WF.ScrollBars.Vertical; }
        public PBBoolean HScrollBar { get => grid.ScrollBars.HasFlag(WF.ScrollBars.Horizontal); set => grid.ScrollBars = value ? grid.ScrollBars | WF.ScrollBars.Horizontal : grid.ScrollBars & ~WF.ScrollBars.Horizontal; }
        /// <summary>
        /// Title and Icon are only stored here. Nothing shows them, unlike PowerBuilder, where
        /// Title is the text of the control's title bar.
        /// </summary>
        public PBString Title { get; set; } = PBString.DefaultValue;
        public PBString Icon { get; set; } = PBString.DefaultValue;
        public PBRichTextToolbarActivationValue RichTextToolbarActivation { get; set; }

        PBM_EventHandler_dwn_iildw _clickedEvent;
        public event PBM_EventHandler_dwn_iildw ClickedEvent { add => _clickedEvent = PBEventList.Add(_clickedEvent, value); remove => _clickedEvent -= value; }
        PBM_EventHandler_dwn_iildw _doubleClickedEvent;
        public event PBM_EventHandler_dwn_iildw DoubleClickedEvent { add => _doubleClickedEvent = PBEventList.Add(_doubleClickedEvent, value); remove => _doubleClickedEvent -= value; }
        PBM_EventHandler_dwn_ldws _itemChangedEvent;
        public event PBM_EventHandler_dwn_ldws ItemChangedEvent { add => _itemChangedEvent = PBEventList.Add(_itemChangedEvent, value); remove => _itemChangedEvent -= value; }
        /// <summary>
        /// itemerror is never raised in this stub. In PowerBuilder it is raised when an entered
        /// value fails validation or its data type; here a rejected edit comes only from
        /// itemchanged returning 1 in Accept.
        /// </summary>
        PBM_EventHandler_dwn_ldws _itemErrorEvent;
        public event PBM_EventHandler_dwn_ldws ItemErrorEvent { add => _itemErrorEvent = PBEventList.Add(_itemErrorEvent, value); remove => _itemErrorEvent -= value; }
        PBM_EventHandler_dwn_ldws _editChangedEvent;
        public event PBM_EventHandler_dwn_ldws EditChangedEvent { add => _editChangedEvent = PBEventList.Add(_editChangedEvent, value); remove => _editChangedEvent -= value; }
        PBM_EventHandler_l _rowFocusChangedEvent;
        public event PBM_EventHandler_l RowFocusChangedEvent { add => _rowFocusChangedEvent = PBEventList.Add(_rowFocusChangedEvent, value); remove => _rowFocusChangedEvent -= value; }
        PBM_EventHandler_dwn_lldw _buttonClickedEvent;
        public event PBM_EventHandler_dwn_lldw ButtonClickedEvent { add => _buttonClickedEvent = PBEventList.Add(_buttonClickedEvent, value); remove => _buttonClickedEvent -= value; }
        /// <summary>
        /// itemfocuschanged is never raised here, although PowerBuilder raises it whenever the
        /// current column changes. Moving between cells reaches only SetColumn and SetRow on the
        /// data, and so only rowfocuschanged.
        /// </summary>
        PBM_EventHandler_dwn_ldw _itemFocusChangedEvent;
        public event PBM_EventHandler_dwn_ldw ItemFocusChangedEvent { add => _itemFocusChangedEvent = PBEventList.Add(_itemFocusChangedEvent, value); remove => _itemFocusChangedEvent -= value; }
        PBM_EventHandler_l _retrieveEndEvent;
        public event PBM_EventHandler_l RetrieveEndEvent { add => _retrieveEndEvent = PBEventList.Add(_retrieveEndEvent, value); remove => _retrieveEndEvent -= value; }
        PBM_EventHandler_l _scrollVerticalEvent;
        public event PBM_EventHandler_l ScrollVerticalEvent { add => _scrollVerticalEvent = PBEventList.Add(_scrollVerticalEvent, value); remove => _scrollVerticalEvent -= value; }
        /// <summary>
        /// dropdown and resize are never raised by this stub, although PowerBuilder raises them
        /// when a drop-down list opens and when the control is resized.
        /// </summary>
        PBM_EventHandler _dropDownEvent;
        public event PBM_EventHandler DropDownEvent { add => _dropDownEvent = PBEventList.Add(_dropDownEvent, value); remove => _dropDownEvent -= value; }
        PBM_EventHandler_ulii _resizeEvent;
        public event PBM_EventHandler_ulii ResizeEvent { add => _resizeEvent = PBEventList.Add(_resizeEvent, value); remove => _resizeEvent -= value; }

        public virtual PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) => new PBLong(0);
        public virtual PBLong doubleclicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) => new PBLong(0);
        public virtual PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data) => new PBLong(0);
        public virtual PBLong itemerror(PBLong row, PBDWObject dwo, PBString data) => new PBLong(0);
        public virtual PBLong editchanged(PBLong row, PBDWObject dwo, PBString data) => new PBLong(0);
        public virtual PBLong rowfocuschanged(PBLong currentrow) => new PBLong(0);
        public virtual PBLong buttonclicked(PBLong row, PBLong actionreturncode, PBDWObject dwo) => new PBLong(0);
        public virtual PBLong itemfocuschanged(PBLong row, PBDWObject dwo) => new PBLong(0);
        public virtual PBLong retrieveend(PBLong rowcount) => new PBLong(0);
        public virtual PBLong scrollvertical(PBLong scrollpos) => new PBLong(0);
        public virtual PBLong dberror(PBLong sqldbcode, PBString sqlerrtext, PBString sqlsyntax, PBDWBufferValue buffer, PBLong row) => new PBLong(0);
        public virtual PBLong resize(PBULong sizetype, PBInt newwidth, PBInt newheight) => new PBLong(0);
    }
}
