using System;
using System.Drawing;
using System.Windows.Forms;

namespace cyteVik
{
    /// <summary>
    /// A small progress window for the long loops of the UI thread: it repaints itself on each
    /// update, since no message is pumped while the loop runs.
    /// </summary>
    public class waiterForm : Form
    {
        private Label titleLabel;
        private ProgressBar progressBar;

        public waiterForm()
        {
            titleLabel = new Label();
            titleLabel.Dock = DockStyle.Fill;
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            progressBar = new ProgressBar();
            progressBar.Dock = DockStyle.Bottom;
            Controls.Add(titleLabel);
            Controls.Add(progressBar);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(400, 70);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ControlBox = false;
            TopMost = true;
        }

        internal void updateTitle(string s)
        {
            titleLabel.Text = s;
            Refresh();
        }

        // en pour cent
        internal void updateProgress(int p)
        {
            progressBar.Value = Math.Max(0, Math.Min(100, p));
            Refresh();
        }

        internal void StartWaiter()
        {
            updateProgress(0);
            Show();
            Refresh();
        }

        internal void StopWaiter()
        {
            Hide();
        }
    }
}
