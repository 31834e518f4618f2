// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the system functions that
// work on windows (Open, OpenWithParm, Close, CloseWithReturn, MessageBox, file and folder
// dialogs, PixelsToUnits, SetPointer, Timer) and printing, on Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Sybase.PowerBuilder.Win;
using WF = System.Windows.Forms;

namespace Sybase.PowerBuilder
{
    public partial class PBSystemFunctions
    {
        // ---- windows ----

        /// <summary>Opens the window in w (creating it when w holds none); an open window is brought to the front.</summary>
        public static PBInt Open<T>(ref T w) where T : PBWindow => OpenWindow(ref w, null, null);
        public static PBInt Open<T>(ref T w, PBString className) where T : PBWindow => OpenWindow(ref w, null, className.Value);

        /// <summary>Opens the window with a parameter in the Message object: a string in StringParm,
        /// a number in DoubleParm, an object in PowerObjectParm. className names the window class
        /// to open when w is declared as a plain window.</summary>
        public static PBInt OpenWithParm<T>(ref T w, PBAny parm) where T : PBWindow => OpenWindow(ref w, parm, null);
        public static PBInt OpenWithParm<T>(ref T w, PBAny parm, PBString className) where T : PBWindow => OpenWindow(ref w, parm, className.Value);

        static PBInt OpenWindow<T>(ref T w, PBAny? parm, string className) where T : PBWindow
        {
            if (parm.HasValue) PBApplication.Message.Set(parm.Value);
            if (w != null && !w.destroyed && w.form != null && !w.form.IsDisposed)
            {
                w.form.Activate();
                return new PBInt(1);
            }
            Type t = typeof(T);
            if (!string.IsNullOrEmpty(className))
                t = PBSessionBase.FindType("c__" + className) ?? PBSessionBase.FindType(className) ?? t;
            w = (T)Activator.CreateInstance(t, true);
            w.OpenWindow();
            return new PBInt(1);
        }

        /// <summary>Closes the window: closequery (1 keeps it open), close, destroy. 1 if closed, -1 if not.</summary>
        public static PBInt Close(PBWindow w) => w != null && w.CloseWindow() ? new PBInt(1) : new PBInt(-1);

        /// <summary>Closes a response window, leaving the value in the Message object for the opener.</summary>
        public static PBInt CloseWithReturn(PBWindow w, PBAny value)
        {
            PBApplication.Message.Set(value);
            return Close(w);
        }

        public static PBLong Handle(PBPowerObject obj)
        {
            if (obj == null) return new PBLong(0);
            WF.Control c = obj is PBWindow w && w.form != null ? w.form : (WF.Control)obj;
            return new PBLong(c.Handle.ToInt64());
        }

        /// <summary>Runs the window's timer event every interval seconds (0 stops it).</summary>
        public static PBInt Timer(PBDouble seconds, PBWindow w)
        {
            if (w == null) return new PBInt(-1);
            w.SetTimer(seconds.n ? 0 : seconds.v);
            return new PBInt(1);
        }

        /// <summary>Shows a message box; gives the number (1, 2, 3) of the pressed button in the order the button set lists them.</summary>
        public static PBInt MessageBox(PBString title, PBAny text, PBIconValue icon = default, PBButtonValue button = default, PBInt defaultButton = default)
        {
            WF.MessageBoxIcon i;
            switch (icon.Value)
            {
                case PBIcon.StopSign: i = WF.MessageBoxIcon.Stop; break;
                case PBIcon.Exclamation: i = WF.MessageBoxIcon.Exclamation; break;
                case PBIcon.Question: i = WF.MessageBoxIcon.Question; break;
                case PBIcon.None: i = WF.MessageBoxIcon.None; break;
                default: i = WF.MessageBoxIcon.Information; break;
            }
            WF.MessageBoxButtons b;
            WF.DialogResult[] order;
            switch (button.Value)
            {
                case PBButton.OKCancel: b = WF.MessageBoxButtons.OKCancel; order = new[] { WF.DialogResult.OK, WF.DialogResult.Cancel }; break;
                case PBButton.YesNo: b = WF.MessageBoxButtons.YesNo; order = new[] { WF.DialogResult.Yes, WF.DialogResult.No }; break;
                case PBButton.YesNoCancel: b = WF.MessageBoxButtons.YesNoCancel; order = new[] { WF.DialogResult.Yes, WF.DialogResult.No, WF.DialogResult.Cancel }; break;
                case PBButton.RetryCancel: b = WF.MessageBoxButtons.RetryCancel; order = new[] { WF.DialogResult.Retry, WF.DialogResult.Cancel }; break;
                case PBButton.AbortRetryIgnore: b = WF.MessageBoxButtons.AbortRetryIgnore; order = new[] { WF.DialogResult.Abort, WF.DialogResult.Retry, WF.DialogResult.Ignore }; break;
                default: b = WF.MessageBoxButtons.OK; order = new[] { WF.DialogResult.OK }; break;
            }
            WF.MessageBoxDefaultButton d = defaultButton.v == 2 ? WF.MessageBoxDefaultButton.Button2 : defaultButton.v == 3 ? WF.MessageBoxDefaultButton.Button3 : WF.MessageBoxDefaultButton.Button1;
            WF.DialogResult r = WF.MessageBox.Show(text.IsNull ? "" : text.ToString(), title.Value ?? "", b, i, d);
            int k = Array.IndexOf(order, r);
            return new PBInt(k < 0 ? order.Length : k + 1);
        }

        public static PBInt PixelsToUnits(PBInt pixels, PBConvertTypeValue type)
            => pixels.n ? PBInt.NullValue : new PBInt(type.Value == PBConvertType.YPixelsToUnits ? PBGraphicObject.PixelsToUnitsY(pixels.v) : PBGraphicObject.PixelsToUnitsX(pixels.v));
        public static PBInt UnitsToPixels(PBInt units, PBConvertTypeValue type)
            => units.n ? PBInt.NullValue : new PBInt(type.Value == PBConvertType.YUnitsToPixels ? PBGraphicObject.UnitsToPixelsY(units.v) : PBGraphicObject.UnitsToPixelsX(units.v));

        static PBPointerValue pointer;
        public static PBPointerValue SetPointer(PBPointerValue p)
        {
            PBPointerValue old = pointer;
            pointer = p;
            WF.Cursor.Current = p.Value == PBPointer.HourGlass ? WF.Cursors.WaitCursor : WF.Cursors.Default;
            return old;
        }

        // ---- file and folder dialogs ----

        /// <summary>PowerBuilder filter "Text (*.txt),*.txt,All (*.*),*.*" as a Windows Forms filter.</summary>
        static string Filter(PBString f)
        {
            if (string.IsNullOrEmpty(f.Value)) return "All Files (*.*)|*.*";
            string[] p = f.Value.Split(',');
            return string.Join("|", p.Select(s => s.Trim()));
        }

        // the folder a file dialog opens in: the one given, else the current directory (as the Windows dialog does)
        static string Folder(PBString initialDir) => string.IsNullOrEmpty(initialDir.Value) ? Environment.CurrentDirectory : initialDir.Value;

        /// <summary>File open dialog: 1 with the chosen path and file name, 0 when cancelled.</summary>
        public static PBInt GetFileOpenName(PBString title, ref PBString pathName, ref PBString fileName, PBString extension = default, PBString filter = default, PBString initialDir = default, PBLong options = default)
        {
            using (WF.OpenFileDialog d = new WF.OpenFileDialog { Title = title.Value ?? "", Filter = Filter(filter), DefaultExt = extension.Value ?? "", InitialDirectory = Folder(initialDir), FileName = fileName.Value ?? "" })
            {
                if (d.ShowDialog() != WF.DialogResult.OK) return new PBInt(0);
                pathName = new PBString(d.FileName);
                fileName = new PBString(System.IO.Path.GetFileName(d.FileName));
                return new PBInt(1);
            }
        }

        /// <summary>File open dialog choosing several files: the folder in pathName, the names in fileNames.</summary>
        public static PBInt GetFileOpenName(PBString title, ref PBString pathName, ref PBUnboundedStringArray fileNames, PBString extension = default, PBString filter = default, PBString initialDir = default, PBLong options = default)
        {
            using (WF.OpenFileDialog d = new WF.OpenFileDialog { Title = title.Value ?? "", Filter = Filter(filter), DefaultExt = extension.Value ?? "", InitialDirectory = Folder(initialDir), Multiselect = true })
            {
                if (d.ShowDialog() != WF.DialogResult.OK) return new PBInt(0);
                pathName = new PBString(d.FileNames.Length == 1 ? d.FileName : System.IO.Path.GetDirectoryName(d.FileName));
                fileNames = new PBUnboundedStringArray(d.FileNames.Select(f => new PBString(System.IO.Path.GetFileName(f))).ToArray());
                return new PBInt(1);
            }
        }

        public static PBInt GetFileSaveName(PBString title, ref PBString pathName, ref PBString fileName, PBString extension = default, PBString filter = default, PBString initialDir = default, PBLong options = default)
        {
            using (WF.SaveFileDialog d = new WF.SaveFileDialog { Title = title.Value ?? "", Filter = Filter(filter), DefaultExt = extension.Value ?? "", InitialDirectory = Folder(initialDir), FileName = fileName.Value ?? "" })
            {
                if (d.ShowDialog() != WF.DialogResult.OK) return new PBInt(0);
                pathName = new PBString(d.FileName);
                fileName = new PBString(System.IO.Path.GetFileName(d.FileName));
                return new PBInt(1);
            }
        }

        public static PBInt GetFolder(PBString title, ref PBString directory)
        {
            using (WF.FolderBrowserDialog d = new WF.FolderBrowserDialog { Description = title.Value ?? "", SelectedPath = directory.Value ?? "" })
            {
                if (d.ShowDialog() != WF.DialogResult.OK) return new PBInt(0);
                directory = new PBString(d.SelectedPath);
                return new PBInt(1);
            }
        }

        // ---- printing ----

        sealed class PrintJob
        {
            public string Name;
            public readonly List<string> Lines = new List<string>();
        }
        static readonly Dictionary<int, PrintJob> jobs = new Dictionary<int, PrintJob>();

        /// <summary>The printer setup dialog: 1 when confirmed, -1 when cancelled or no printer is installed.</summary>
        public static PBInt PrintSetUp()
        {
            if (PrinterSettings.InstalledPrinters.Count == 0) return new PBInt(-1);
            using (WF.PrintDialog d = new WF.PrintDialog { PrinterSettings = new PrinterSettings() })
                return new PBInt(d.ShowDialog() == WF.DialogResult.OK ? 1 : -1);
        }

        /// <summary>Starts a print job; gives its number.</summary>
        public static PBLong PrintOpen(PBString jobName = default, PBBoolean showPrintDialog = default)
        {
            lock (jobs)
            {
                int n = jobs.Count == 0 ? 1 : jobs.Keys.Max() + 1;
                jobs[n] = new PrintJob { Name = jobName.Value ?? "" };
                return new PBLong(n);
            }
        }

        /// <summary>Adds the DataWindow's rows (as tab-separated text) to the job.</summary>
        public static PBInt PrintDataWindow(PBLong job, PBPowerObject dw)
        {
            PrintJob j;
            lock (jobs) if (!jobs.TryGetValue(job.v, out j)) return new PBInt(-1);
            PBDataStore data = dw is PBDataWindow w ? w.data : dw as PBDataStore;
            if (data == null) return new PBInt(-1);
            j.Lines.AddRange(data.AsText(false).Split('\n'));
            return new PBInt(1);
        }

        /// <summary>Sends the job to the default printer; -1 when there is no printer or printing fails.</summary>
        public static PBInt PrintClose(PBLong job)
        {
            PrintJob j;
            lock (jobs) { if (!jobs.TryGetValue(job.v, out j)) return new PBInt(-1); jobs.Remove(job.v); }
            try
            {
                using (PrintDocument doc = new PrintDocument { DocumentName = j.Name })
                using (Font font = new Font(FontFamily.GenericMonospace, 9))
                {
                    int next = 0;
                    doc.PrintPage += (s, e) =>
                    {
                        float y = e.MarginBounds.Top;
                        while (next < j.Lines.Count && y + font.Height < e.MarginBounds.Bottom)
                        {
                            e.Graphics.DrawString(j.Lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                            y += font.Height;
                        }
                        e.HasMorePages = next < j.Lines.Count;
                    };
                    doc.Print();
                }
                return new PBInt(1);
            }
            catch (Exception) { return new PBInt(-1); }
        }

        /// <summary>Cancels a print job: what was added to it is dropped and nothing is printed; -1 for an unknown job.</summary>
        public static PBInt PrintCancel(PBLong job)
        {
            lock (jobs) return new PBInt(jobs.Remove(job.v) ? 1 : -1);
        }
    }
}
