/*
 * Lists the *.log files in the program's own folder each time the window is shown. On Collect, it
 * copies them into a new subfolder, named with the current time, under a destination that starts
 * as the desktop. The list filled in OnVisibleChanged is the only record of what to copy, so
 * collectBtn_Click copies exactly the names on screen. Both methods report their outcome in
 * statusLbl.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Galbevex.Visual
{
    /// <summary>
    /// Collects the log files TorteNia writes next to its programs
    /// (TorteNia.log, devicemanager.log, ...) into one folder for the support team.
    /// </summary>
    public class CollectLogs : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox logsList;
        private System.Windows.Forms.TextBox destinationTxt;
        private System.Windows.Forms.Button browseBtn;
        private System.Windows.Forms.Button collectBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Label statusLbl;
        private string logsDir;

        public CollectLogs()
        {
            InitializeComponent();
            this.CenterToScreen();
            // Logs are looked for in the executable's folder only, since the GetFiles call below
            // does not search subfolders.
            logsDir = Path.GetDirectoryName(Application.ExecutablePath);
            destinationTxt.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }

        // the window is made once and shown again, so the logs are listed each time it is shown
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                logsList.Items.Clear();
                foreach (string file in Directory.GetFiles(logsDir, "*.log"))
                {
                    logsList.Items.Add(Path.GetFileName(file));
                }
                statusLbl.Text = logsList.Items.Count.ToString() + " log file(s) found in " + logsDir;
            }
            base.OnVisibleChanged(e);
        }

        private void InitializeComponent()
        {
            this.logsList = new System.Windows.Forms.ListBox();
            this.destinationTxt = new System.Windows.Forms.TextBox();
            this.browseBtn = new System.Windows.Forms.Button();
            this.collectBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.statusLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // logsList
            // 
            this.logsList.Location = new System.Drawing.Point(11, 9);
            this.logsList.Name = "logsList";
            this.logsList.Size = new System.Drawing.Size(400, 108);
            this.logsList.TabIndex = 0;
            // 
            // destinationTxt
            // 
            this.destinationTxt.Location = new System.Drawing.Point(11, 125);
            this.destinationTxt.Name = "destinationTxt";
            this.destinationTxt.Size = new System.Drawing.Size(319, 20);
            this.destinationTxt.TabIndex = 1;
            // 
            // browseBtn
            // 
            this.browseBtn.Location = new System.Drawing.Point(336, 123);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(75, 23);
            this.browseBtn.TabIndex = 2;
            this.browseBtn.Text = "Browse...";
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // statusLbl
            // 
            this.statusLbl.AutoSize = true;
            this.statusLbl.Location = new System.Drawing.Point(11, 157);
            this.statusLbl.Name = "statusLbl";
            this.statusLbl.TabIndex = 3;
            // 
            // collectBtn
            // 
            this.collectBtn.Location = new System.Drawing.Point(255, 180);
            this.collectBtn.Name = "collectBtn";
            this.collectBtn.Size = new System.Drawing.Size(75, 23);
            this.collectBtn.TabIndex = 4;
            this.collectBtn.Text = "Collect";
            this.collectBtn.Click += new System.EventHandler(this.collectBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(336, 180);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(75, 23);
            this.closeBtn.TabIndex = 5;
            this.closeBtn.Text = "Close";
            // 
            // CollectLogs
            // 
            this.AcceptButton = this.collectBtn;
            this.CancelButton = this.closeBtn;
            this.ClientSize = new System.Drawing.Size(424, 212);
            this.Controls.Add(this.logsList);
            this.Controls.Add(this.destinationTxt);
            this.Controls.Add(this.browseBtn);
            this.Controls.Add(this.statusLbl);
            this.Controls.Add(this.collectBtn);
            this.Controls.Add(this.closeBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CollectLogs";
            this.Text = "TorteNia: collect logs";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = destinationTxt.Text;
                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    destinationTxt.Text = dlg.SelectedPath;
                }
            }
        }

        private void collectBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The time is stamped to the second, so each Collect normally makes a new folder.
                // Two clicks in the same second reuse that folder, and File.Create overwrites the
                // copies. An empty destination gives a folder relative to the current directory.
                string target = Path.Combine(destinationTxt.Text, "TorteNiaLogs_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                Directory.CreateDirectory(target);
                // Only the names listed when the window was last shown are copied; a log written
                // after that is left out.
                foreach (string name in logsList.Items)
                {
                    // the loggers keep their files open, so they are read with shared access
                    using (FileStream src = new FileStream(Path.Combine(logsDir, name), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (FileStream dst = File.Create(Path.Combine(target, name)))
                    {
                        src.CopyTo(dst);
                    }
                }
                statusLbl.Text = logsList.Items.Count.ToString() + " log file(s) collected to " + target;
            }
            catch (Exception ex)
            {
                // Any failure, such as a log removed since the list was filled, stops the loop,
                // and the files already copied stay in the target.
                statusLbl.Text = "Logs are not collected: " + ex.Message;
            }
        }
    }
}
