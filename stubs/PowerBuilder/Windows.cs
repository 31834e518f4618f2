// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder.Win): windows and controls on
// Windows Forms. Every PowerBuilder control is a Windows Forms control; the ones with a native look
// (buttons, edits, lists, …) hold one Windows Forms control docked inside them and raise the
// PowerBuilder events (ClickedEvent, ModifiedEvent, …) from its events. Positions and sizes are in
// PowerBuilder units (PBU): a pixel is 32/7 PBU across and 4 PBU down.
using System;
using System.Drawing;
using System.Linq;
using WF = System.Windows.Forms;

namespace Sybase.PowerBuilder.Win
{
    /// <summary>Base of windows and of everything placed on them.</summary>
    public class PBGraphicObject : PBPowerObject
    {
        PBInt x, y, width, height;
        PBString text = PBString.DefaultValue, faceName = new PBString("Tahoma");
        PBInt textSize = new PBInt(-8), weight = new PBInt(400);
        PBLong textColor = new PBLong(33554432), backColor = new PBLong(67108864);
        internal WF.Control inner;

        /// <summary>The Windows Forms control that shows this object (the object itself, or the one docked inside it).</summary>
        internal WF.Control View => inner ?? this;

        internal void Attach(WF.Control c)
        {
            inner = c;
            c.Dock = WF.DockStyle.Fill;
            Controls.Add(c);
            // a destroyed object (taken off its parent) raises no focus events
            c.GotFocus += (s, e) => { if (!destroyed) OnPBGetFocus(); };
            c.LostFocus += (s, e) => { if (!destroyed) OnPBLoseFocus(); };
        }
        internal virtual void OnPBGetFocus() { }
        internal virtual void OnPBLoseFocus() { }

        public static int UnitsToPixelsX(int u) => (int)Math.Round(u * 7 / 32.0);
        public static int UnitsToPixelsY(int u) => (int)Math.Round(u / 4.0);
        public static int PixelsToUnitsX(int p) => (int)Math.Round(p * 32 / 7.0);
        public static int PixelsToUnitsY(int p) => p * 4;

        internal virtual void ApplyBounds() => SetBounds(UnitsToPixelsX(x.v), UnitsToPixelsY(y.v), UnitsToPixelsX(width.v), UnitsToPixelsY(height.v));

        public PBInt X { get => x; set { x = value; ApplyBounds(); } }
        public PBInt Y { get => y; set { y = value; ApplyBounds(); } }
        public new PBInt Width { get => width; set { width = value; ApplyBounds(); } }
        public new PBInt Height { get => height; set { height = value; ApplyBounds(); } }

        public new virtual PBString Text { get => text; set { text = value; View.Text = value.Value ?? ""; } }
        public new PBBoolean Visible { get => base.Visible; set => base.Visible = value; }
        public new PBBoolean Enabled { get => base.Enabled; set { base.Enabled = value; } }
        public new PBString Tag { get => base.Tag is PBString s ? s : PBString.DefaultValue; set => base.Tag = value; }

        public PBInt TextSize { get => textSize; set { textSize = value; ApplyFont(); } }
        public PBInt Weight { get => weight; set { weight = value; ApplyFont(); } }
        public PBString FaceName { get => faceName; set { faceName = value; ApplyFont(); } }
        public PBFontCharSetValue FontCharSet { get; set; }
        public PBFontPitchValue FontPitch { get; set; }
        public PBFontFamilyValue FontFamily { get; set; }
        public PBLong TextColor { get => textColor; set { textColor = value; View.ForeColor = ToColor(value); } }
        public new PBLong BackColor { get => backColor; set { backColor = value; base.BackColor = ToColor(value); if (inner != null && !(inner is WF.TextBoxBase)) inner.BackColor = ToColor(value); } }

        /// <summary>TextSize is negative points (or positive pixels). When the face is not installed the
        /// substitute font is drawn at 90%: it runs wider and taller than the faces the sizes were laid out for.</summary>
        void ApplyFont()
        {
            float size = textSize.v < 0 ? -textSize.v : Math.Max(1, textSize.v * 0.75f);
            FontStyle style = weight.v >= 700 ? FontStyle.Bold : FontStyle.Regular;
            try
            {
                Font f = new Font(faceName.Value ?? "Tahoma", size, style);
                if (!string.Equals(f.Name, faceName.Value, StringComparison.OrdinalIgnoreCase)) f = new Font(f.FontFamily, size * 0.9f, style);
                View.Font = f;
            }
            catch (ArgumentException) { }
        }

        /// <summary>A PowerBuilder colour: an RGB long (red in the low byte) or one of the system colour numbers.</summary>
        internal static Color ToColor(PBLong c)
        {
            switch (c.v)
            {
                case 1073741824: return SystemColors.Window;
                case 33554432: return SystemColors.WindowText;
                case 67108864: case 81324524: return SystemColors.Control;
                case 134217728: return SystemColors.AppWorkspace;
                case 268435456: return SystemColors.AppWorkspace;
                case 276856960: return SystemColors.Info;
                case 553648127: return Color.Transparent;
                default: return c.v < 0 || c.v > 0xFFFFFF ? SystemColors.Control : Color.FromArgb(c.v & 255, (c.v >> 8) & 255, (c.v >> 16) & 255);
            }
        }

        // _init sets it before the object has a parent: it takes effect when the object is placed on one.
        bool onTop;
        public PBBoolean BringToTop { get => onTop; set { onTop = value; if (value) base.BringToFront(); } }
        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); if (onTop) base.BringToFront(); }

        public PBInt SetRedraw(PBBoolean redraw)
        {
            if (redraw) { ResumeLayout(); Invalidate(true); } else SuspendLayout();
            return new PBInt(1);
        }
        public PBInt SetFocus() { View.Focus(); return new PBInt(1); }

        /// <summary>Runs the event after the current one (PostEvent(Clicked!)).</summary>
        public PBBoolean PostEvent(PBTrigEventValue evt)
        {
            PBSessionBase.GetCurrentSession().Post(() => { if (!destroyed && !IsDisposed) TriggerEvent(new PBString(evt.Value.ToString().ToLowerInvariant())); });
            return PBBoolean.True;
        }
        public PBBoolean PostEvent(PBString evt)
        {
            PBSessionBase.GetCurrentSession().Post(() => { if (!destroyed && !IsDisposed) TriggerEvent(evt); });
            return PBBoolean.True;
        }

        /// <summary>Called last by every generated _init, after the design-time properties are set.</summary>
        public virtual void OnInitialUpdate() { }
    }

    /// <summary>Base of what can be placed on a window.</summary>
    public class PBWindowObject : PBGraphicObject
    {
        public PBInt TabOrder { get => new PBInt(TabIndex); set { TabIndex = Math.Max(0, (int)value.v); TabStop = value.v > 0; } }
        public virtual PBBorderStyleValue BorderStyle { get; set; }
        public virtual PBBoolean Border { get; set; }
        public PBBoolean FocusRectangle { get; set; }

        PBM_EventHandler _constructorEvent;
        public event PBM_EventHandler ConstructorEvent { add => _constructorEvent = PBEventList.Add(_constructorEvent, value); remove => _constructorEvent -= value; }
        PBM_EventHandler _getFocusEvent;
        public event PBM_EventHandler GetFocusEvent { add => _getFocusEvent = PBEventList.Add(_getFocusEvent, value); remove => _getFocusEvent -= value; }
        PBM_EventHandler _loseFocusEvent;
        public event PBM_EventHandler LoseFocusEvent { add => _loseFocusEvent = PBEventList.Add(_loseFocusEvent, value); remove => _loseFocusEvent -= value; }
        internal override void OnPBGetFocus() => _getFocusEvent?.Invoke();
        internal override void OnPBLoseFocus() => _loseFocusEvent?.Invoke();
        internal virtual void RaiseConstructor() => _constructorEvent?.Invoke();

        public virtual PBLong constructor() => new PBLong(0);
        public virtual PBLong destructor() => new PBLong(0);
        public virtual PBLong getfocus() => new PBLong(0);
        public virtual PBLong losefocus() => new PBLong(0);
    }

    /// <summary>Base of the controls.</summary>
    public class PBDragObject : PBWindowObject
    {
    }

    /// <summary>A window. It is a Windows Forms control shown inside its own top-level form once opened.</summary>
    public class PBWindow : PBGraphicObject
    {
        internal WF.Form form;
        internal PBString title = PBString.DefaultValue;
        internal object returnValue;

        // The instance variables whose initial value is an array are set before the window's
        // _init (the generated InitUnInitedVariables overrides call their ancestor's first).
        public PBWindow() { base.Visible = true; InitUnInitedVariables(); }

        /// <summary>The window's controls, as create() lists them.</summary>
        public PBUnboundedArray Control { get; } = new PBUnboundedArray(typeof(PBWindowObject));
        public PBString Title { get => title; set { title = value; if (form != null) form.Text = value.Value ?? ""; } }
        public PBString Icon { get; set; }
        public new PBLong BackColor { get => base.BackColor; set => base.BackColor = value; }
        // Window frame properties, applied to the form when the window opens.
        public PBBoolean TitleBar { get; set; } = PBBoolean.True;
        public PBBoolean ControlMenu { get; set; } = PBBoolean.True;
        public PBBoolean MinBox { get; set; }
        public PBBoolean MaxBox { get; set; }
        public PBBoolean Resizable { get; set; }
        public PBBoolean Center { get; set; }
        public PBBoolean Border { get; set; } = PBBoolean.True;
        public PBBoolean ClientEdge { get; set; }
        public PBBoolean ToolbarVisible { get; set; }
        public PBBoolean VScrollBar { get; set; }
        public PBBoolean HScrollBar { get; set; }

        internal override void ApplyBounds()
        {
            if (form == null) return;
            form.SetBounds(UnitsToPixelsX(X.v), UnitsToPixelsY(Y.v), UnitsToPixelsX(Width.v), UnitsToPixelsY(Height.v));
        }

        public new void Show() { if (form != null) form.Show(); }

        static readonly System.Collections.Generic.List<PBWindow> openWindows = new System.Collections.Generic.List<PBWindow>();
        WF.Timer timerControl;
        bool closing;
        // response windows closed whose Open has not returned yet (see PBSessionBase.Post)
        internal static int closedResponses;

        /// <summary>Opens the window: its form, create(), the controls' constructor events, then
        /// open(). A response window is shown modally and Open returns when it closes; any other
        /// window is shown and Open returns at once (the program runs the message loop). The
        /// generated code keeps no window type: PowerBuilder gives a response window neither a
        /// minimize nor a maximize box, so a window with one of them is a main window.</summary>
        internal void OpenWindow()
        {
            form = new WF.Form { Text = title.Value ?? "", StartPosition = WF.FormStartPosition.CenterScreen, KeyPreview = true };
            Dock = WF.DockStyle.Fill;
            form.Controls.Add(this);
            form.ControlBox = ControlMenu;
            form.MinimizeBox = MinBox;
            form.MaximizeBox = MaxBox;
            form.FormBorderStyle = !Border ? WF.FormBorderStyle.None : !TitleBar ? WF.FormBorderStyle.FixedSingle
                : Resizable ? WF.FormBorderStyle.Sizable : WF.FormBorderStyle.FixedDialog;
            form.StartPosition = Center ? WF.FormStartPosition.CenterScreen : WF.FormStartPosition.Manual;
            form.AutoScroll = VScrollBar || HScrollBar;
            form.BackColor = ((WF.Control)this).BackColor;
            string icon = PBSystemFunctions.LocalPath(Icon.Value);
            if (icon != null && System.IO.File.Exists(icon)) try { form.Icon = new Icon(icon); } catch (Exception) { }
            ApplyBounds();
            create();
            foreach (WF.Control c in Descendants(this)) if (c is PBWindowObject o) o.RaiseConstructor();
            form.FormClosing += (s, e) => { if (!closing && e.CloseReason == WF.CloseReason.UserClosing) e.Cancel = !CloseWindow(); };
            form.Activated += (s, e) => activate();
            form.Resize += (s, e) => RaiseResize(new PBULong(0), new PBInt(PixelsToUnitsX(ClientSize.Width)), new PBInt(PixelsToUnitsY(ClientSize.Height)));
            openWindows.Add(this);
            open();
            if (form == null || form.IsDisposed) return;
            if (!(bool)MinBox && !(bool)MaxBox)
            {
                form.ShowDialog();
                if (closing) { closedResponses--; PBSessionBase.GetCurrentSession().RunDeferred(); }
            }
            else form.Show();
        }

        static System.Collections.Generic.IEnumerable<WF.Control> Descendants(WF.Control c)
        {
            foreach (WF.Control x in c.Controls)
            {
                yield return x;
                foreach (WF.Control y in Descendants(x)) yield return y;
            }
        }

        /// <summary>closequery (1 keeps the window), close, destroy; true when the window closed.</summary>
        internal bool CloseWindow()
        {
            if (closing || destroyed) return true;
            if (closequery().v == 1) return false;
            closing = true;
            close();
            destroy();
            timerControl?.Dispose();
            destroyed = true;
            openWindows.Remove(this);
            if (form != null && form.Modal) closedResponses++;
            if (form != null && !form.IsDisposed) { form.Close(); form.Dispose(); }
            return true;
        }

        internal void SetTimer(double seconds)
        {
            timerControl?.Dispose();
            timerControl = null;
            if (seconds <= 0) return;
            timerControl = new WF.Timer { Interval = Math.Max(1, (int)(seconds * 1000)) };
            timerControl.Tick += (s, e) => timer();
            timerControl.Start();
        }
        public virtual void InitUnInitedVariables() { }

        public virtual PBLong open() => new PBLong(0);
        public virtual PBLong close() => new PBLong(0);
        public virtual PBLong closequery() => new PBLong(0);
        public virtual PBLong activate() => new PBLong(0);
        public virtual PBLong resize(PBULong sizetype, PBInt newwidth, PBInt newheight) => new PBLong(0);
        public virtual PBLong clicked(PBULong flags, PBInt xpos, PBInt ypos) => new PBLong(0);
        public virtual PBLong timer() => new PBLong(0);
        PBM_EventHandler_ulii _resizeEvent;
        public event PBM_EventHandler_ulii ResizeEvent { add => _resizeEvent = PBEventList.Add(_resizeEvent, value); remove => _resizeEvent -= value; }
        internal void RaiseResize(PBULong t, PBInt w, PBInt h) { if (_resizeEvent != null) _resizeEvent(t, w, h); else resize(t, w, h); }
    }

    public class PBUserObject : PBDragObject
    {
        public PBUnboundedArray Control { get; } = new PBUnboundedArray(typeof(PBWindowObject));
        public PBInt DrawObjects() => new PBInt(1);
        /// <summary>Tab page colours (a user object shown as a tab page).</summary>
        public PBLong TabTextColor { get; set; }
        public PBLong PictureMaskColor { get; set; }
    }

    /// <summary>A tab control. Its pages are the user objects created on it; they stay its children
    /// (so a page's Parent is the tab) and the one selected is shown below a strip of tab headers.</summary>
    public class PBTab : PBDragObject
    {
        readonly WF.TabControl strip = new WF.TabControl { Dock = WF.DockStyle.Top };
        int lastTab;
        public PBTab()
        {
            Controls.Add(strip);
            strip.Height = Math.Max(strip.ItemSize.Height, strip.Font.Height + 8) + 4;
            strip.SelectedIndexChanged += (s, e) =>
            {
                ShowPage();
                _selectionChangedEvent?.Invoke(new PBInt(lastTab), new PBInt(strip.SelectedIndex + 1));
                lastTab = strip.SelectedIndex + 1;
            };
        }
        PBM_EventHandler_ii _selectionChangedEvent;
        public event PBM_EventHandler_ii SelectionChangedEvent { add => _selectionChangedEvent = PBEventList.Add(_selectionChangedEvent, value); remove => _selectionChangedEvent -= value; }
        public PBBoolean BoldSelectedText { get; set; }
        public PBBoolean FocusOnButtonDown { get; set; }
        public PBBoolean RaggedRight { get; set; }
        public PBUnboundedArray Control { get; } = new PBUnboundedArray(typeof(PBUserObject));
        readonly System.Collections.Generic.List<PBUserObject> pages = new System.Collections.Generic.List<PBUserObject>();

        public PBInt SelectedTab { get => new PBInt(strip.SelectedIndex + 1); set { if (value.v >= 1 && value.v <= strip.TabCount) strip.SelectedIndex = value.v - 1; ShowPage(); } }
        public PBInt SelectTab(PBInt index) { SelectedTab = index; return SelectedTab.v == index.v ? new PBInt(1) : new PBInt(-1); }
        public PBInt SelectTab(PBUserObject page)
        {
            int i = pages.IndexOf(page);
            if (i < 0) return new PBInt(-1);
            strip.SelectedIndex = i;
            // (before the strip has a handle it raises no SelectedIndexChanged)
            ShowPage();
            return new PBInt(1);
        }
        public virtual PBLong selectionchanged(PBInt oldindex, PBInt newindex) => new PBLong(0);
        // Created with its pages, the tab raises selectionchanged for the page it selects.
        internal override void RaiseConstructor()
        {
            base.RaiseConstructor();
            if (pages.Count > 0) { lastTab = Math.Max(1, (int)SelectedTab.v); _selectionChangedEvent?.Invoke(new PBInt(0), new PBInt(lastTab)); }
        }

        protected override void OnControlAdded(WF.ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!(e.Control is PBUserObject page)) return;
            pages.Add(page);
            strip.TabPages.Add(new WF.TabPage(page.Text.Value ?? ""));
            ShowPage();
        }

        protected override void OnLayout(WF.LayoutEventArgs e) { base.OnLayout(e); ShowPage(); }

        void ShowPage()
        {
            int sel = Math.Max(0, strip.SelectedIndex);
            for (int i = 0; i < pages.Count; i++)
            {
                if (i < strip.TabCount) strip.TabPages[i].Text = pages[i].Text.Value ?? "";
                pages[i].SetBounds(0, strip.Height, ClientSize.Width, Math.Max(0, ClientSize.Height - strip.Height));
                ((WF.Control)pages[i]).Visible = i == sel;
            }
        }
    }

    public class PBCommandButton : PBDragObject
    {
        readonly WF.Button button = new WF.Button();
        public PBCommandButton() { Attach(button); button.Click += (s, e) => _clickedEvent?.Invoke(); }
        PBM_EventHandler _clickedEvent;
        public event PBM_EventHandler ClickedEvent { add => _clickedEvent = PBEventList.Add(_clickedEvent, value); remove => _clickedEvent -= value; }
        public PBBoolean Default { get; set; }
        public PBBoolean Cancel { get; set; }
        public virtual PBLong clicked() => new PBLong(0);
    }

    public class PBPictureButton : PBCommandButton
    {
        public PBBoolean OriginalSize { get; set; }
    }

    public class PBStaticText : PBDragObject
    {
        /// <summary>A label that draws its text clipped to its bounds rather than dropping a line that does not fit.</summary>
        sealed class TextLabel : WF.Label
        {
            protected override void OnPaint(WF.PaintEventArgs e)
            {
                ContentAlignment a = TextAlign;
                using (StringFormat f = new StringFormat { Trimming = StringTrimming.None })
                using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                {
                    f.Alignment = a == ContentAlignment.TopRight || a == ContentAlignment.MiddleRight ? StringAlignment.Far
                        : a == ContentAlignment.TopCenter || a == ContentAlignment.MiddleCenter ? StringAlignment.Center : StringAlignment.Near;
                    e.Graphics.DrawString(Text, Font, b, ClientRectangle, f);
                }
            }
        }
        readonly WF.Label label = new TextLabel();
        public PBStaticText() { Attach(label); }
        public PBAlignmentValue Alignment
        {
            get => alignment;
            set { alignment = value; label.TextAlign = value.Value == PBAlignment.Right ? ContentAlignment.TopRight : value.Value == PBAlignment.Center ? ContentAlignment.TopCenter : ContentAlignment.TopLeft; }
        }
        PBAlignmentValue alignment;
        public override PBBoolean Border { get => label.BorderStyle != WF.BorderStyle.None; set => label.BorderStyle = value ? WF.BorderStyle.FixedSingle : WF.BorderStyle.None; }
    }

    public class PBCheckBox : PBDragObject
    {
        readonly WF.CheckBox box = new WF.CheckBox();
        public PBCheckBox() { Attach(box); box.Click += (s, e) => _clickedEvent?.Invoke(); }
        PBM_EventHandler _clickedEvent;
        public event PBM_EventHandler ClickedEvent { add => _clickedEvent = PBEventList.Add(_clickedEvent, value); remove => _clickedEvent -= value; }
        public PBBoolean Checked { get => box.CheckState == WF.CheckState.Checked; set => box.CheckState = value ? WF.CheckState.Checked : WF.CheckState.Unchecked; }
        public PBBoolean ThreeState { get => box.ThreeState; set => box.ThreeState = value; }
        public PBBoolean ThirdState { get => box.CheckState == WF.CheckState.Indeterminate; set { if (value) box.CheckState = WF.CheckState.Indeterminate; } }
        public PBBoolean Automatic { get => box.AutoCheck; set => box.AutoCheck = value; }
        public PBBoolean LeftText { get => box.CheckAlign == ContentAlignment.MiddleRight; set => box.CheckAlign = value ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
        public virtual PBLong clicked() => new PBLong(0);
    }

    public class PBRadioButton : PBDragObject
    {
        readonly WF.RadioButton radio = new WF.RadioButton();
        public PBRadioButton() { Attach(radio); radio.Click += (s, e) => _clickedEvent?.Invoke(); }
        PBM_EventHandler _clickedEvent;
        public event PBM_EventHandler ClickedEvent { add => _clickedEvent = PBEventList.Add(_clickedEvent, value); remove => _clickedEvent -= value; }
        public PBBoolean Checked { get => radio.Checked; set => radio.Checked = value; }
        public virtual PBLong clicked() => new PBLong(0);
    }

    public class PBSingleLineEdit : PBDragObject
    {
        internal readonly WF.TextBox box;
        public PBSingleLineEdit() : this(new WF.TextBox()) { }
        internal PBSingleLineEdit(WF.TextBox b)
        {
            box = b;
            Attach(b);
            b.Leave += (s, e) => { if (b.Modified) { b.Modified = false; _modifiedEvent?.Invoke(); } };
        }
        PBM_EventHandler _modifiedEvent;
        public event PBM_EventHandler ModifiedEvent { add => _modifiedEvent = PBEventList.Add(_modifiedEvent, value); remove => _modifiedEvent -= value; }
        public override PBString Text { get => new PBString(box.Text); set { base.Text = value; box.Modified = false; } }
        public PBInt Limit { get => new PBInt(box.MaxLength == 32767 ? 0 : box.MaxLength); set => box.MaxLength = value.v <= 0 ? 32767 : value.v; }
        public PBBoolean DisplayOnly { get => box.ReadOnly; set => box.ReadOnly = value; }
        public PBBoolean Password { get => box.UseSystemPasswordChar; set => box.UseSystemPasswordChar = value; }
        public PBBoolean AutoVScroll { get; set; }
        public PBBoolean VScrollBar { get => box.ScrollBars != WF.ScrollBars.None; set => box.ScrollBars = value ? WF.ScrollBars.Vertical : WF.ScrollBars.None; }
        public override PBBorderStyleValue BorderStyle { get; set; }
        /// <summary>Selects length characters from start (1-based); gives the number selected.</summary>
        public PBInt SelectText(PBInt start, PBInt length) => SelectText((PBLong)start, (PBLong)length);
        public PBInt SelectText(PBULong start, PBULong length) => SelectText((PBLong)start, (PBLong)length);
        public PBInt SelectText(PBLong start, PBLong length)
        {
            int s = Math.Max(0, Math.Min(start.v - 1, box.TextLength));
            box.Select(s, Math.Max(0, Math.Min(length.v, box.TextLength - s)));
            return new PBInt(box.SelectionLength);
        }
        public virtual PBLong modified() => new PBLong(0);
    }

    public class PBMultiLineEdit : PBSingleLineEdit
    {
        public PBMultiLineEdit() : base(new WF.TextBox { Multiline = true, WordWrap = true }) { }
    }

    /// <summary>An edit with a display mask (the mask is kept; the text is edited as typed).</summary>
    public class PBEditMask : PBMultiLineEdit
    {
        public PBEditMask() { box.Multiline = false; }
        public PBString Mask { get; set; }
        public PBMaskDataTypeValue MaskDataType { get; set; }
        public PBBoolean DropDownCalendar { get; set; }
        public PBAlignmentValue Alignment { get; set; }
        /// <summary>Spin control step and "min~~max" range.</summary>
        public PBInt Increment { get; set; }
        public PBString MinMax { get; set; }
    }

    public class PBDropDownListBox : PBDragObject
    {
        // Sorted is on unless the object turns it off, as in PowerBuilder.
        internal readonly WF.ComboBox combo = new WF.ComboBox { DropDownStyle = WF.ComboBoxStyle.DropDownList, Sorted = true };
        public PBDropDownListBox()
        {
            Attach(combo);
            combo.SelectionChangeCommitted += (s, e) => _selectionChangedEvent?.Invoke(new PBInt(combo.SelectedIndex + 1));
        }
        PBM_EventHandler_i _selectionChangedEvent;
        public event PBM_EventHandler_i SelectionChangedEvent { add => _selectionChangedEvent = PBEventList.Add(_selectionChangedEvent, value); remove => _selectionChangedEvent -= value; }
        /// <summary>The list items (the generated _init fills them with AssignFrom).</summary>
        public PBUnboundedStringArray Item { get; } = new PBUnboundedStringArray();
        void SyncItems()
        {
            combo.Items.Clear();
            foreach (object i in Item.items) combo.Items.Add(i.ToString());
        }

        public override PBString Text { get => new PBString(combo.SelectedIndex >= 0 ? combo.SelectedItem.ToString() : combo.Text); set { base.Text = value; } }
        public PBString text(PBInt index) => index.v >= 1 && index.v <= combo.Items.Count ? new PBString(combo.Items[index.v - 1].ToString()) : new PBString("");
        public PBBoolean Sorted { get => combo.Sorted; set => combo.Sorted = value; }
        public PBBoolean VScrollBar { get; set; }
        public override PBBorderStyleValue BorderStyle { get; set; }

        public PBInt AddItem(PBString item) { Item[Item.Extend(Item.UpperBound + 1)] = item; SyncItems(); return new PBInt(combo.Items.IndexOf(item.Value) + 1); }
        public PBInt InsertItem(PBString item, PBInt index) { Item.items.Insert(Math.Max(0, Math.Min(index.v - 1, Item.items.Count)), item); SyncItems(); return index; }
        public PBInt DeleteItem(PBInt index) { if (index.v < 1 || index.v > Item.items.Count) return new PBInt(-1); Item.items.RemoveAt(index.v - 1); SyncItems(); return new PBInt(combo.Items.Count); }
        public PBInt TotalItems() => new PBInt(combo.Items.Count);
        public PBInt Reset() { Item.AssignFrom(null); combo.Items.Clear(); return new PBInt(1); }
        public PBInt Clear() { combo.SelectedIndex = -1; return new PBInt(0); }
        /// <summary>Selects the item at index (1-based); 0 clears the selection.</summary>
        public PBInt SelectItem(PBInt index)
        {
            if (combo.Items.Count != Item.UpperBound) SyncItems();
            if (index.v < 1 || index.v > combo.Items.Count) { combo.SelectedIndex = -1; return new PBInt(0); }
            combo.SelectedIndex = index.v - 1;
            return index;
        }
        /// <summary>Selects the first item that starts with the text, searching after index.</summary>
        public PBInt SelectItem(PBString item, PBInt start)
        {
            PBInt i = FindItem(item, start);
            return i.v > 0 ? SelectItem(i) : new PBInt(0);
        }
        /// <summary>The index of the first item after start that begins with the text, -1 if none; the search goes on
        /// from the top of the list back to start, as the Windows list does.</summary>
        public PBInt FindItem(PBString item, PBInt start)
        {
            if (combo.Items.Count != Item.UpperBound) SyncItems();
            for (int k = 0, n = combo.Items.Count; k < n; k++)
            {
                int i = (Math.Max(0, (int)start.v) + k) % n;
                if (combo.Items[i].ToString().StartsWith(item.Value ?? "", StringComparison.OrdinalIgnoreCase)) return new PBInt(i + 1);
            }
            return new PBInt(-1);
        }
        protected override void OnCreateControl() { base.OnCreateControl(); if (combo.Items.Count != Item.UpperBound) SyncItems(); }
        // The Height counts the dropped-down list: the control itself is as high as its edit box,
        // so it does not cover the controls under it.
        internal override void ApplyBounds() => SetBounds(UnitsToPixelsX(X.v), UnitsToPixelsY(Y.v), UnitsToPixelsX(Width.v), Math.Min(UnitsToPixelsY(Height.v), combo.PreferredHeight));
        public virtual PBLong selectionchanged(PBInt index) => new PBLong(0);
    }

    public class PBListBox : PBDragObject
    {
        readonly WF.ListBox list = new WF.ListBox();
        public PBListBox() { Attach(list); list.SelectedIndexChanged += (s, e) => _selectionChangedEvent?.Invoke(new PBInt(list.SelectedIndex + 1)); }
        PBM_EventHandler_lbn _selectionChangedEvent;
        public event PBM_EventHandler_lbn SelectionChangedEvent { add => _selectionChangedEvent = PBEventList.Add(_selectionChangedEvent, value); remove => _selectionChangedEvent -= value; }
        public PBBoolean Sorted { get => list.Sorted; set => list.Sorted = value; }
        public override PBBorderStyleValue BorderStyle { get; set; }
        public PBInt AddItem(PBString item) => new PBInt(list.Items.Add(item.Value ?? "") + 1);
        public PBInt TotalItems() => new PBInt(list.Items.Count);
        public PBInt Reset() { list.Items.Clear(); return new PBInt(1); }
        public PBInt SelectItem(PBInt index)
        {
            if (index.v < 1 || index.v > list.Items.Count) { list.SelectedIndex = -1; return new PBInt(0); }
            list.SelectedIndex = index.v - 1;
            return index;
        }
        /// <summary>The text of the selected item ("" when none).</summary>
        public PBString SelectedItem() => new PBString(list.SelectedIndex >= 0 ? list.Items[list.SelectedIndex].ToString() : "");
        /// <summary>The text of the item at index (1-based).</summary>
        public new PBString Text(PBInt index) => index.v >= 1 && index.v <= list.Items.Count ? new PBString(list.Items[index.v - 1].ToString()) : new PBString("");
        /// <summary>Fills the list with the names of the files matching the pattern (in the current directory
        /// unless the pattern has one); the type bits are accepted but only files are listed.</summary>
        public PBBoolean DirList(PBString pattern, PBInt fileType)
        {
            string p = PBSystemFunctions.LocalPath(pattern.Value ?? "*.*");
            string dir = System.IO.Path.GetDirectoryName(p);
            if (string.IsNullOrEmpty(dir)) dir = System.IO.Directory.GetCurrentDirectory();
            if (!System.IO.Directory.Exists(dir)) return PBBoolean.False;
            list.Items.Clear();
            foreach (string f in System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(p)).OrderBy(x => x, StringComparer.OrdinalIgnoreCase))
                list.Items.Add(System.IO.Path.GetFileName(f));
            return PBBoolean.True;
        }
        public virtual PBLong selectionchanged(PBInt index) => new PBLong(0);
    }

    public class PBGroupBox : PBDragObject
    {
        readonly WF.GroupBox box = new WF.GroupBox();
        public PBGroupBox() { Attach(box); }
    }

    public class PBPicture : PBDragObject
    {
        readonly WF.PictureBox picture = new WF.PictureBox();
        PBString name = PBString.DefaultValue;
        public PBPicture() { Attach(picture); }
        public PBString PictureName
        {
            get => name;
            set
            {
                name = value;
                string p = PBSystemFunctions.LocalPath(value.Value);
                try { picture.Image = p != null && System.IO.File.Exists(p) ? Image.FromFile(p) : null; } catch (Exception) { picture.Image = null; }
                // with OriginalSize the control takes the picture's own size, as Width and Height then tell
                if (OriginalSize && picture.Image != null) { Width = new PBInt(PixelsToUnitsX(picture.Image.Width)); Height = new PBInt(PixelsToUnitsY(picture.Image.Height)); }
            }
        }
        public PBBoolean OriginalSize { get => picture.SizeMode == WF.PictureBoxSizeMode.AutoSize; set => picture.SizeMode = value ? WF.PictureBoxSizeMode.AutoSize : WF.PictureBoxSizeMode.StretchImage; }
    }

    /// <summary>A line drawn between (BeginX, BeginY) and (EndX, EndY) in its parent.</summary>
    public class PBLine : PBWindowObject
    {
        PBInt bx, by, ex, ey;
        public PBInt BeginX { get => bx; set { bx = value; Place(); } }
        public PBInt BeginY { get => by; set { by = value; Place(); } }
        public PBInt EndX { get => ex; set { ex = value; Place(); } }
        public PBInt EndY { get => ey; set { ey = value; Place(); } }
        public PBLong LineColor { get => base.BackColor; set => base.BackColor = value; }
        public PBInt LineThickness { get; set; } = new PBInt(4);
        void Place()
        {
            int x1 = UnitsToPixelsX(Math.Min(bx.v, ex.v)), y1 = UnitsToPixelsY(Math.Min(by.v, ey.v));
            int w = Math.Max(1, UnitsToPixelsX(Math.Abs(ex.v - bx.v))), h = Math.Max(1, UnitsToPixelsY(Math.Abs(ey.v - by.v)));
            SetBounds(x1, y1, w, h);
        }
    }

    public class PBHProgressBar : PBDragObject
    {
        readonly WF.ProgressBar bar = new WF.ProgressBar { Minimum = 0, Maximum = 100, Step = 10 };
        public PBHProgressBar() { Attach(bar); }
        public PBUInt MaxPosition { get => new PBUInt(bar.Maximum); set => bar.Maximum = value.v; }
        public PBInt SetStep { get => new PBInt(bar.Step); set => bar.Step = value.v; }
        public PBInt StepIt() { bar.PerformStep(); return new PBInt(bar.Value); }
        public PBInt SetRange(PBInt min, PBInt max) { bar.Minimum = min.v; bar.Maximum = max.v; return new PBInt(1); }
        public PBInt OffsetPos(PBInt by) { bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, bar.Value + by.v)); return new PBInt(bar.Value); }
    }
}
