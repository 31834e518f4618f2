/*
 * Shows a borderless progress form with a status label and a continuous bar, and wraps foreign
 * window handles so they can own such dialogs. Callers set a status and a range, then either push
 * positions with setProgress or advance one step at a time with stepProgressBar, which a 300 ms
 * timer can drive. The status text lives in a static field shared by every instance, so each
 * percentage label uses the latest setStatus text from any window. The delegates at the end let
 * other threads run these methods on the form's thread through Invoke.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
/// <summary>
/// Lets a raw handle, such as another process's main window, serve as the owner passed to
/// ShowDialog or MessageBox.Show.
/// </summary>
[Serializable] public class WindowWrapper : System.Windows.Forms.IWin32Window
{
    public WindowWrapper(IntPtr handle)
    {
        _hwnd = handle;
    }

    public virtual IntPtr Handle
    {
        get
        {
            return _hwnd;
        }
    }

    private IntPtr _hwnd;

}

public class CProgressWnd : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label statusLbl;

    private System.Windows.Forms.ProgressBar progressBar;

    private System.Windows.Forms.Panel panel1;
    private static string currentSts;
    private System.Windows.Forms.Timer progressTimer;

    /// <summary>
    /// Every constructor follows one pattern: if designer setup or a later step throws, the finally
    /// block disposes the half-built form before the exception leaves. Here Maximum becomes
    /// totalSteps, and setTimer decides whether ticks start stepping at once.
    /// </summary>
    public CProgressWnd(string sts, int totalSteps, bool setTimer)
    {
        bool ObjectInitializationComplete = false;

        try
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = "TorteNia progress window";
            this.statusLbl.Text = sts;
            this.progressBar.Maximum = totalSteps;
            this.CenterToScreen();
            this.progressTimer.Enabled = setTimer;
            
            ObjectInitializationComplete = true;
        }
        finally
        {
            if (!ObjectInitializationComplete)
                base.Dispose(true);
        }
    }
    public CProgressWnd(string sts, int totalSteps)
    {
        bool ObjectInitializationComplete = false;

        try
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = "TorteNia progress window";
            this.statusLbl.Text = sts;
            this.progressBar.Maximum = totalSteps;
            this.CenterToScreen();

            ObjectInitializationComplete = true;
        }
        finally
        {
            if (!ObjectInitializationComplete)
                base.Dispose(true);
        }
    }
    /// <summary>
    /// The label stays empty and the range keeps its designer defaults until setStatus and
    /// setProgressRange supply them.
    /// </summary>
    public CProgressWnd(bool setTimer)
    {
        bool ObjectInitializationComplete = false;

        try
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = "TorteNia progress window";
            this.CenterToScreen();
            this.progressTimer.Enabled = setTimer;

            ObjectInitializationComplete = true;
        }
        finally
        {
            if (!ObjectInitializationComplete)
                base.Dispose(true);
        }
    }

    public CProgressWnd()
    {
        bool ObjectInitializationComplete = false;

        try
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = "TorteNia progress window";
            this.CenterToScreen();

            ObjectInitializationComplete = true;
        }
        finally
        {
            if (!ObjectInitializationComplete)
                base.Dispose(true);
        }
    }
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    private void disposeComponents () 
    {
        // Disposing the container also disposes the timer, because the timer was created inside
        // it.
        if (components != null) 
        {
            if (components != null) 
            {
				IDisposable _components = components;
            _components.Dispose();
            }
        }
    }

    #region Windows Form Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.statusLbl = new System.Windows.Forms.Label();
        this.progressBar = new System.Windows.Forms.ProgressBar();
        this.panel1 = new System.Windows.Forms.Panel();
        this.progressTimer = new System.Windows.Forms.Timer(this.components);
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // statusLbl
        // 
        this.statusLbl.AutoSize = true;
        this.statusLbl.Location = new System.Drawing.Point(11, 7);
        this.statusLbl.Name = "statusLbl";
        this.statusLbl.Size = new System.Drawing.Size(0, 13);
        this.statusLbl.TabIndex = 0;
        // 
        // progressBar
        // 
        this.progressBar.Location = new System.Drawing.Point(11, 39);
        this.progressBar.Name = "progressBar";
        this.progressBar.Size = new System.Drawing.Size(400, 23);
        this.progressBar.Step = 1;
        this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
        this.progressBar.TabIndex = 1;
        // 
        // panel1
        // 
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel1.Controls.Add(this.progressBar);
        this.panel1.Controls.Add(this.statusLbl);
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(424, 76);
        this.panel1.TabIndex = 2;
        // 
        // progressTimer
        // 
        this.progressTimer.Interval = 300;
        this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
        // 
        // CProgressWnd
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
        this.ClientSize = new System.Drawing.Size(424, 76);
        this.ControlBox = false;
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CProgressWnd";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Text = "Progress window";
        this.Activated += new System.EventHandler(this.CProgressWnd_Activated);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion
    public void stepProgressBar()
    {
        // Steps only when the range has width. PerformStep adds Step (1) and stops at Maximum. The
        // percent uses integer division: Value 3 with Maximum 8 gives 300 / 8 = 37, and both label
        // and title read "Loading (37%)".
        if (this.progressBar.Maximum > progressBar.Minimum)
        {
            this.progressBar.PerformStep();

            statusLbl.Text = currentSts + " (" + (this.progressBar.Value * 100 / progressBar.Maximum).ToString("g") + "%)"; 
            this.Text = currentSts + " (" + (this.progressBar.Value * 100 / progressBar.Maximum).ToString("g") + "%)"; 
        }
    }
    /// <summary>
    /// Resets the shown percent to 0% without moving the bar's Value.
    /// </summary>
    public void setStatus(string sts)
    {
        currentSts = sts;
        statusLbl.Text = currentSts + " (0%)"; 
        this.Text = currentSts + " (0%)"; ;
    }
    /// <summary>
    /// An empty or reversed range, or one ending at 0, becomes 0..1, e.g. (0, 0) or (5, 3). Value
    /// is then moved to the new minimum.
    /// </summary>
    public void setProgressRange(int min, int max)
    {
        if (min >= max || max == 0) {
            min = 0; max = 1;
        }
        this.progressBar.Minimum = min;
        this.progressBar.Maximum = max;
        this.progressBar.Value = min;
    }
    /// <summary>
    /// Out-of-range positions are ignored. For example, with range 0..200, step 50 shows 25% and
    /// moves the bar to 50.
    /// </summary>
    public void setProgress(int step)
    {
        if (step >= progressBar.Minimum && step <= progressBar.Maximum)
        {
            statusLbl.Text = currentSts + " (" + (step * 100 / progressBar.Maximum).ToString("g") + "%)"; 
            this.Text = currentSts + " (" + (step * 100 / progressBar.Maximum).ToString("g") + "%)"; 
            this.progressBar.Value = step;
        }
    }

    /// <summary>
    /// Only an unowned window raises itself on activation. An owned one keeps its place relative to
    /// its owner.
    /// </summary>
    private void CProgressWnd_Activated(object sender, System.EventArgs e)
    {
        if (null == this.Owner)
            this.BringToFront();
    }

    /// <summary>
    /// While the timer is enabled, each tick adds one step, so a bar with Maximum 20 fills in about
    /// six seconds and then stays full.
    /// </summary>
    private void progressTimer_Tick(object sender, System.EventArgs e)
    {
        stepProgressBar();
    }

    /// <summary>
    /// Base disposal still runs if releasing the components throws. Finalizer calls go straight to
    /// the base with false.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            try {
             disposeComponents();
            }
            finally {
			base.Dispose(true);
            }
        }
        else
			base.Dispose(false);
    }

}

/// <summary>
/// These signatures match the form's methods, so callers on other threads can hand them to
/// Control.Invoke.
/// </summary>
internal delegate void CloseProgressWnd();
internal delegate void SetProgress(int step);
internal delegate void SetProgressRange(int min, int max);
internal delegate void SetStatus(string sts);
internal delegate void StepProgressBar();
