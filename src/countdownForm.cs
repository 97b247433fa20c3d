/*
 * Shows a modal countdown and reports how it ended through DialogResult. OK means time ran out,
 * Cancel means the user cancelled, and Retry means the user picked a quick run from Start. A 200
 * ms WinForms timer compares the clock with dtLimit and refreshes the large label. previousExist
 * and enableStartChange reveal the quick-run controls and set Start, which the track bar can then
 * adjust in whole seconds.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace cyteVik
{
    public class countdownForm : Form
    {
        private TimeSpan tsStart = TimeSpan.Zero;
        private bool quickEnabled = false;
        /// <summary>
        /// Absolute end time of the countdown; the remaining time is always derived from it rather
        /// than counted down.
        /// </summary>
        private DateTime dtLimit;

        private System.ComponentModel.IContainer components;
        private Label countdownLabel;
        private Button cancelButton;
        private Button plus10Button;
        private System.Windows.Forms.Timer timerCountdown;
        private Button quickRunButton;
        private Label quickRunLabel;
        private TrackBar startTrackBar;

        public TimeSpan Start
        {
            get { return tsStart; }
            set { tsStart = value; }
        }

        public countdownForm()
        {
            InitializeComponent();

            this.startTrackBar.Visible = false;

            this.dtLimit = DateTime.Now;
            this.cancelButton.Text = Langue.cancelFireworks;

            // Every new form begins with a 10 second countdown.
            this.StartCountDown(TimeSpan.FromSeconds(10));
        }

        internal void StartCountDown(TimeSpan ts)
        {
            // Disabling and then re-enabling the timer restarts its interval from now.
            timerCountdown.Enabled = false;
            dtLimit = DateTime.Now.Add(ts);

            timerCountdown.Enabled = true;

            this.updateDisplay(dtLimit.Subtract(DateTime.Now));
        }

        private void plus10Button_Click(object sender, EventArgs e)
        {
            // Moves the deadline, not the display, so with 3 s left the countdown shows 13 s and
            // turns green.
            this.dtLimit = dtLimit.Add(TimeSpan.FromSeconds(10));

            this.updateDisplay(dtLimit.Subtract(DateTime.Now));
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.timerCountdown.Stop();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Tick runs on the UI thread, so it can set DialogResult and label text directly; setting
        /// DialogResult closes the modal form.
        /// </summary>
        private void timerCountdown_Tick(object sender, EventArgs e)
        {
            DateTime dtNow = DateTime.Now;

            if (dtNow.CompareTo(dtLimit) >= 0)
            {
                timerCountdown.Enabled = false;
                this.DialogResult = DialogResult.OK;
                return;
            }

            this.updateDisplay(dtLimit.Subtract(dtNow));
        }

        private void updateDisplay(TimeSpan ts)
        {
            countdownLabel.Text = Helper.ToNiceTime(ts);
            // Thresholds are inclusive: 5 s or less is red, more than 5 up to 10 is yellow, and
            // above 10 is green.
            if (ts.CompareTo(TimeSpan.FromSeconds(5)) <= 0)
                countdownLabel.BackColor = Color.Red;
            else if (ts.CompareTo(TimeSpan.FromSeconds(10)) <= 0)
                countdownLabel.BackColor = Color.Yellow;
            else
                countdownLabel.BackColor = Color.Green;
        }

        internal void previousExist(TimeSpan tsPrevious)
        {
            quickRunButton.Text = Langue.quickRun + " " + Helper.ToNiceTime(tsPrevious);
            quickRunLabel.Text = Langue.quickRunInfo;

            this.quickRunButton.Visible = true;
            this.quickRunLabel.Visible = true;
            this.quickEnabled = true;
            this.tsStart = tsPrevious;
            this.updateQuick();
        }

        private void updateQuick()
        {
            this.quickRunButton.Text = Langue.quickRun + " " + Helper.ToNiceTime(tsStart);
        }

        private void quickRunButton_Click(object sender, EventArgs e)
        {
            this.timerCountdown.Stop();
            this.DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Does nothing unless bKeys is set. The maximum is truncated to whole seconds, and tsStart
        /// must not exceed it or setting Value throws.
        /// </summary>
        internal void enableStartChange(bool bKeys, TimeSpan tsMaximum)
        {
            if (bKeys)
            {
                this.startTrackBar.Visible = true;
                this.startTrackBar.Maximum = (int)tsMaximum.TotalSeconds;

                // Without an earlier previousExist call, the quick-run controls are revealed with
                // a start of zero.
                if (!this.quickEnabled)
                    this.previousExist(TimeSpan.Zero);
                this.startTrackBar.Value = (int)tsStart.TotalSeconds;
                this.updateQuick();
            }
        }

        private void startTrackBar_Scroll(object sender, EventArgs e)
        {
            // A track bar value of 90 gives a start of 90 seconds.
            this.tsStart = TimeSpan.FromSeconds(this.startTrackBar.Value);
            this.updateQuick();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the countdown timer, so disposing it stops the ticks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form and wires its events. The track bar's 7200 maximum is only a default,
        /// which enableStartChange replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.countdownLabel = new Label();
            this.cancelButton = new Button();
            this.plus10Button = new Button();
            this.timerCountdown = new System.Windows.Forms.Timer(this.components);
            this.quickRunButton = new Button();
            this.quickRunLabel = new Label();
            this.startTrackBar = new TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.startTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // countdownLabel
            // 
            this.countdownLabel.Dock = DockStyle.Fill;
            this.countdownLabel.Font = new Font("Microsoft Sans Serif", 48F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.countdownLabel.Location = new Point(0, 0);
            this.countdownLabel.Name = "countdownLabel";
            this.countdownLabel.Size = new Size(377, 197);
            this.countdownLabel.TabIndex = 0;
            this.countdownLabel.Text = "00:00:00.0";
            this.countdownLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cancelButton
            // 
            this.cancelButton.Dock = DockStyle.Bottom;
            this.cancelButton.Location = new Point(0, 197);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(377, 46);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // plus10Button
            // 
            this.plus10Button.Location = new Point(290, 12);
            this.plus10Button.Name = "plus10Button";
            this.plus10Button.Size = new Size(75, 23);
            this.plus10Button.TabIndex = 2;
            this.plus10Button.Text = "+10 s";
            this.plus10Button.UseVisualStyleBackColor = true;
            this.plus10Button.Click += new EventHandler(this.plus10Button_Click);
            // 
            // timerCountdown
            // 
            this.timerCountdown.Interval = 200;
            this.timerCountdown.Tick += new EventHandler(this.timerCountdown_Tick);
            // 
            // quickRunButton
            // 
            this.quickRunButton.BackColor = Color.Goldenrod;
            this.quickRunButton.Location = new Point(13, 12);
            this.quickRunButton.Name = "quickRunButton";
            this.quickRunButton.Size = new Size(271, 23);
            this.quickRunButton.TabIndex = 3;
            this.quickRunButton.Text = "Quick Run @ 12:34:56.234";
            this.quickRunButton.UseVisualStyleBackColor = false;
            this.quickRunButton.Visible = false;
            this.quickRunButton.Click += new EventHandler(this.quickRunButton_Click);
            // 
            // quickRunLabel
            // 
            this.quickRunLabel.BackColor = Color.Black;
            this.quickRunLabel.ForeColor = Color.Red;
            this.quickRunLabel.Location = new Point(17, 40);
            this.quickRunLabel.Name = "quickRunLabel";
            this.quickRunLabel.Size = new Size(348, 30);
            this.quickRunLabel.TabIndex = 4;
            this.quickRunLabel.Text = "There was a problem, but you can go directly to the last position reached. Or you can wait to restart at the beginning...";
            this.quickRunLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.quickRunLabel.Visible = false;
            // 
            // startTrackBar
            // 
            this.startTrackBar.Location = new Point(12, 170);
            this.startTrackBar.Maximum = 7200;
            this.startTrackBar.Name = "startTrackBar";
            this.startTrackBar.Size = new Size(352, 21);
            this.startTrackBar.TabIndex = 5;
            this.startTrackBar.TickFrequency = 60;
            this.startTrackBar.Visible = false;
            this.startTrackBar.Scroll += new EventHandler(this.startTrackBar_Scroll);
            // 
            // countdownForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(377, 243);
            this.Controls.Add(this.startTrackBar);
            this.Controls.Add(this.quickRunLabel);
            this.Controls.Add(this.quickRunButton);
            this.Controls.Add(this.plus10Button);
            this.Controls.Add(this.countdownLabel);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "countdownForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "countdownForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.startTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
