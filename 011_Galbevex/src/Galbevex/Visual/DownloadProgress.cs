/*
 * Shows download progress as one list row per transaction with its status, plus a count of
 * transactions still to come. Callers on other threads report through transactionStarted,
 * transactionFailed, transactionWithErrors and loadingCompleted. Each of these re-enters itself on
 * the window's thread through Invoke before it touches any control. currentTransaction points at
 * the open row until finishTransaction closes it and lowers the shared count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galbevex.Visual
{
    /// <summary>
    /// Shows the transactions read from QuickBooks during the first download,
    /// how many are still to come and the status of each of them.
    /// </summary>
    public class DownloadProgress : System.Windows.Forms.Form
    {
        public enum Status { in_progress, stopped, with_errors, done, TransactionDataArrived, TransactionDataLost }

        public delegate void TransactionFailed(bool transactionFullyFinished);
        private delegate void TransactionStarted(string name, bool transactionFullyFinished);
        private delegate void LoadingCompleted();

        /// <summary>
        /// Both fields are static and public, so every instance and any outside code share one
        /// count and one status. The count is decremented only while above zero, so it never goes
        /// negative here.
        /// </summary>
        public static int transactionsRemaining = 0;
        public static Status loadingStatus = Status.in_progress;

        private System.Windows.Forms.Label remainingLbl;
        private System.Windows.Forms.ListView transactionsList;
        private System.Windows.Forms.Button closeBtn;
        private ListViewItem currentTransaction = null;

        public DownloadProgress()
        {
            InitializeComponent();
            this.CenterToScreen();
            showStatus();
        }

        private void InitializeComponent()
        {
            this.remainingLbl = new System.Windows.Forms.Label();
            this.transactionsList = new System.Windows.Forms.ListView();
            this.closeBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // remainingLbl
            // 
            this.remainingLbl.AutoSize = true;
            this.remainingLbl.Location = new System.Drawing.Point(11, 9);
            this.remainingLbl.Name = "remainingLbl";
            this.remainingLbl.TabIndex = 0;
            // 
            // transactionsList
            // 
            this.transactionsList.Columns.Add("Transaction", 260);
            this.transactionsList.Columns.Add("Status", 120);
            this.transactionsList.FullRowSelect = true;
            this.transactionsList.Location = new System.Drawing.Point(11, 32);
            this.transactionsList.Name = "transactionsList";
            this.transactionsList.Size = new System.Drawing.Size(400, 180);
            this.transactionsList.TabIndex = 1;
            this.transactionsList.View = System.Windows.Forms.View.Details;
            // 
            // closeBtn
            // 
            this.closeBtn.Enabled = false;
            this.closeBtn.Location = new System.Drawing.Point(336, 220);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(75, 23);
            this.closeBtn.TabIndex = 2;
            this.closeBtn.Text = "Close";
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // DownloadProgress
            // 
            this.ClientSize = new System.Drawing.Size(424, 252);
            this.Controls.Add(this.remainingLbl);
            this.Controls.Add(this.transactionsList);
            this.Controls.Add(this.closeBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadProgress";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void transactionStarted(string name, bool transactionFullyFinished)
        {
            if (InvokeRequired)
            {
                Invoke(new TransactionStarted(transactionStarted), new object[] { name, transactionFullyFinished });
                return;
            }
            // a new transaction ends the previous one
            finishTransaction("done", transactionFullyFinished);
            loadingStatus = Status.in_progress;
            // Example: with A open and 5 remaining, transactionStarted("B", true) marks A done,
            // lowers the count to 4 and adds B as in progress. With false, A is still marked done
            // but the count stays 5, and currentTransaction moves to B anyway.
            currentTransaction = transactionsList.Items.Add(name);
            currentTransaction.SubItems.Add("in progress");
            currentTransaction.EnsureVisible();
            showStatus();
        }

        public void transactionFailed(bool transactionFullyFinished)
        {
            if (InvokeRequired)
            {
                Invoke(new TransactionFailed(transactionFailed), new object[] { transactionFullyFinished });
                return;
            }
            // finishTransaction can still turn this stopped status into done, when it closes the
            // window after the last missed invoice.
            loadingStatus = Status.stopped;
            finishTransaction("stopped", transactionFullyFinished);
            showStatus();
        }

        public void transactionWithErrors(bool transactionFullyFinished)
        {
            if (InvokeRequired)
            {
                Invoke(new TransactionFailed(transactionWithErrors), new object[] { transactionFullyFinished });
                return;
            }
            loadingStatus = Status.with_errors;
            finishTransaction("with errors", transactionFullyFinished);
            showStatus();
        }

        public void loadingCompleted()
        {
            if (InvokeRequired)
            {
                Invoke(new LoadingCompleted(loadingCompleted), null);
                return;
            }
            // The open row is closed as fully finished before the count is forced to 0. The Close
            // button is enabled only here.
            finishTransaction("done", true);
            loadingStatus = Status.done;
            transactionsRemaining = 0;
            showStatus();
            remainingLbl.Text = "Loading is completed.";
            closeBtn.Enabled = true;
        }

        // sets the final status of the current transaction; a fully finished one is no longer remaining
        private void finishTransaction(string sts, bool transactionFullyFinished)
        {
            // No row is open before the first transactionStarted, so that call changes no row and
            // no count.
            if (null == currentTransaction)
            {
                return;
            }
            currentTransaction.SubItems[1].Text = sts;
            if (!transactionFullyFinished)
            {
                return;
            }
            currentTransaction = null;
            if (transactionsRemaining > 0)
            {
                transactionsRemaining--;
                // missed invoices are loaded one by one, the window closes after the last one
                if (0 == transactionsRemaining && CVisualComponents.isMissedInvoiceloading)
                {
                    loadingStatus = Status.done;
                    Close();
                }
            }
        }

        // the title tells the loading status, the label the transactions still to come
        private void showStatus()
        {
            // Example: with_errors appears in the title as "with errors".
            this.Text = "TorteNia: reading data from QuickBooks (" + loadingStatus.ToString().Replace('_', ' ') + ")";
            remainingLbl.Text = "Transactions remaining: " + transactionsRemaining.ToString();
        }

        // the remote callers hide the window from their own thread; it is hidden on the window's thread
        protected override void SetVisibleCore(bool value)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetVisibleCore), new object[] { value });
                return;
            }
            base.SetVisibleCore(value);
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
