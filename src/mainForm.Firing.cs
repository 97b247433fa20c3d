/*
 * Runs the firing side of the main form: starting a real or simulated run, cancelling or resuming
 * one, writing a shot program to the connected device, exporting the same list as a text file, and
 * writing CSV reports. The run handlers share fireworksMode, runManager and runnerTimer. Each
 * start switches the mode, calls updateFireworksButtons to lock or unlock the editor, then resets
 * runManager and calls play. Programming, export and reports walk this.tirs in order and turn each
 * item's absolute start into a gap from an earlier item. positionTimer_Tick saves the position of
 * a real run, and feuxStartButton_Click offers it back as a resume point.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using NAudio.Wave;
namespace cyteVik
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Starts a real run only after reordering, projectContinueProcess and the warnings and
        /// errors check; while isErrors is set it just shows a message. After the user confirms,
        /// the countdown dialog's result chooses the run: OK plays after a reset, and Retry first
        /// registers the countdown's Start with runManager.
        /// </summary>
        private void feuxStartButton_Click(object sender, EventArgs e)
        {
            // The start-time option is offered only when both the Shift and Ctrl flags are set,
            // and both are cleared at once, so the next click goes without it unless both flags
            // are set again.
            var startOptions = detectGenetecModeShift & detectGenetecModeCtrl;
            if (startOptions)
            {
                detectGenetecModeShift = false;
                detectGenetecModeCtrl = false;
            }
            this.ReorderAndDisplay(true);
            if (this.projectContinueProcess())
            {
                // runnerTimer stays stopped while the modal dialogs are open; it and
                // progressionRunner are restarted at the end whatever the outcome, including the
                // error case.
                this.runnerTimer.Stop();
                this.progressionRunner();
                this.updateWarningsErrors(true,true);
                if (this.isErrors)
                {
                    CYMessageBox.Show(Langue.errorsExists, Langue.feuxStartCaption);
                }
                else
                {
                    TimeSpan startFrom;
                    var res=CYMessageBox.Show(Langue.feuxStartConfirmation, Langue.feuxStartCaption, CYMessageBox.CYButtons.YesNo, CYMessageBox.CYIcon.Question);
                    if (res == DialogResult.Yes)
                    {  
                       using (var countdown=new countdownForm())
                        {
                            // A saved position is offered only if it lies between
                            // Parameters.absoluteStart and Parameters.durationMax inclusive. One
                            // outside that range, such as a saved 12:00 with a durationMax of
                            // 10:00, is deleted so it is not offered again.
                            if (MemoryPosition.getMemoryPosition(out startFrom, this.projectName))
                            {
                                if(startFrom.CompareTo(Parameters.durationMax)>0||startFrom.CompareTo(Parameters.absoluteStart)<0)
                                {
                                    MemoryPosition.removeMemoryPosition();
                                }
                                else 
                                    countdown.previousExist(startFrom);
                            }
                            // The countdown gets startOptions and durationMax; its Start value is
                            // read only in the Retry branch below.
                            countdown.enableStartChange(startOptions,Parameters.durationMax);
                            var answer=countdown.ShowDialog();
                            if (answer == System.Windows.Forms.DialogResult.OK)
                            {
                                // OK path: real mode and locked controls are set before play, and
                                // no start position is registered.
                                this.fireworksMode = eFireworksMode.eReal;
                                updateFireworksButtons();
                                this.runManager.Reset();
                                this.runManager.PlayMode = RunManager.ePlayMode.PlayAll;
                                this.runManager.play();
                            }
                            else if (answer == System.Windows.Forms.DialogResult.Retry)
                            {
                                this.fireworksMode = eFireworksMode.eReal;
                                updateFireworksButtons();
                                // Retry path clears expectedTir and registers countdown.Start with
                                // runManager after the reset and before play.
                                this.expectedTir = null;
                                this.runManager.Reset();
                                this.runManager.PlayMode = RunManager.ePlayMode.PlayAll;
                                this.runManager.registerMotion(countdown.Start);
                                this.runManager.play();
                            }
                        }
                    }
                }
                this.runnerTimer.Start();
                this.progressionRunner();
            }
        }
        /// <summary>
        /// Maps fireworksMode to the controls. Creator mode enables the tool strips, picture boxes
        /// and topsPanel, shows the three start buttons and hides the cancel button. Real and
        /// simulation modes set the same state: editing is disabled, the start buttons are hidden
        /// and only the cancel button is shown. Any other value leaves the controls as they are.
        /// </summary>
        private void updateFireworksButtons()
        {
            switch (this.fireworksMode)
            {
                case eFireworksMode.eCreator:
                    this.mainToolStrip.Enabled = true;
                    this.audioToolStrip.Enabled = true;
                    this.ligneToolStrip.Enabled = true;
                    this.timeLinePictureBox.Enabled = true;
                    this.helperPictureBox.Enabled = true;
                    this.audioPictureBox.Enabled = true;
                    this.helperTopPictureBox.Enabled = true;
                    this.topsPanel.Enabled = true;
                    this.feuxSimulStartButton.Visible = true;
                    this.feuxStartButton.Visible = true;
                    this.progStartButton.Visible = true;
                    this.cancelFireworksButton.Visible = false;
                    this.cancelFireworksButton.Enabled = false;
                    break;
                case eFireworksMode.eReal:
                    this.mainToolStrip.Enabled = false;
                    this.audioToolStrip.Enabled = false;
                    this.ligneToolStrip.Enabled = false;
                    this.timeLinePictureBox.Enabled = false;
                    this.helperPictureBox.Enabled = false;
                    this.audioPictureBox.Enabled = false;
                    this.helperTopPictureBox.Enabled = false;
                    this.topsPanel.Enabled = false;
                    this.feuxSimulStartButton.Visible = false;
                    this.feuxStartButton.Visible = false;
                    this.progStartButton.Visible = false;
                    this.cancelFireworksButton.Visible = true;
                    this.cancelFireworksButton.Enabled = true;
                    break;
                case eFireworksMode.eSimulation:
                    this.mainToolStrip.Enabled = false;
                    this.audioToolStrip.Enabled = false;
                    this.ligneToolStrip.Enabled = false;
                    this.timeLinePictureBox.Enabled = false;
                    this.helperPictureBox.Enabled = false;
                    this.audioPictureBox.Enabled = false;
                    this.helperTopPictureBox.Enabled = false;
                    this.topsPanel.Enabled = false;
                    this.feuxSimulStartButton.Visible = false;
                    this.feuxStartButton.Visible = false;
                    this.progStartButton.Visible = false;
                    this.cancelFireworksButton.Visible = true;
                    this.cancelFireworksButton.Enabled = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Shows device information. It refreshes the port list first, then connects and reads the
        /// type, the versions and the serial number. The values, plus the message of the first
        /// exception, go into one message box.
        /// </summary>
        private void checkButton_Click(object sender, EventArgs e)
        {
            // update ports
            try
            {
                string[] ports = SerialPort.GetPortNames();
                // The list is rebuilt only when the number of ports differs from the combo box's
                // count. After a rebuild the saved comport setting is selected again if present,
                // otherwise the first port.
                if (ports.Count() != this.portComboBox.Items.Count)
                {
                    this.portComboBox.Items.Clear();
                    this.portComboBox.Items.AddRange(ports);
                    if (ports.Count() > 0)
                    {
                        int index = this.portComboBox.Items.IndexOf(Properties.Settings.Default.comport);
                        if (index > -1)
                        {
                            this.portComboBox.SelectedIndex = index;
                        }
                        else
                        {
                            this.portComboBox.SelectedIndex = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while listing ports are only logged, so the connection attempt below
                // still runs.
                log_d(ex.Message);
            }
            // connexion
            string info = string.Empty;
            // An exception from checkPort or any oxy_ call stops the reads there; the lines
            // gathered so far stay in info and the message is appended, so a partial report is
            // still shown.
            try
            {
                this.checkPort();
                oxy_demandeConnexion();
                string type = oxy_typeAppareil();
                info += "Type:" + type + Environment.NewLine;
                string circuitVersion = oxy_versionCircuit();
                info += "Version circuit:" + circuitVersion + Environment.NewLine;
                string originalVersion = oxy_versionOriginale();
                info += "Version originale:" + originalVersion + Environment.NewLine;
                // The version comes from EEPROM addresses 1021 and 1022 and is shown as
                // major.minor; for example 2 and 7 give "2.7".
                byte major = oxy_readEEPROM(1016 + 5);
                byte minor = oxy_readEEPROM(1016 + 6);
                info += "Version:" + major.ToString() + "." + minor.ToString() + Environment.NewLine;
                // Four bytes from addresses 1016 to 1019 are joined by BitConverter in the
                // machine's byte order; on a little-endian machine the bytes 0x01, 0x00, 0x00,
                // 0x00 print as SN:1.
                byte[] serial = new byte[4];
                for (uint i = 0; i < 4; i++)
                {
                    serial[i] = oxy_readEEPROM(1016 + i);
                }
                info += "SN:" + BitConverter.ToUInt32(serial, 0) + Environment.NewLine;
            }
            catch (Exception ex)
            {
                info += ex.Message;
            }
            CYMessageBox.Show(info);
        }

        /// <summary>
        /// The two display modes; mainTabControl_MouseDoubleClick switches between them and
        /// updateDisplayMode applies the choice.
        /// </summary>
        public enum eDisplayMode
        {
            Normal = 0,
            Genetec = 1,
        }

        /// <summary>
        /// A simulated run starts with no error check or confirmation. Any saved resume position is
        /// deleted first, and positionTimer_Tick saves none in this mode.
        /// </summary>
        private void feuxSimulStartButton_Click(object sender, EventArgs e)
        {
            MemoryPosition.removeMemoryPosition();
            this.fireworksMode = eFireworksMode.eSimulation;
            updateFireworksButtons();
            this.runManager.Reset();
            this.runManager.PlayMode = RunManager.ePlayMode.PlayAll;
            this.runManager.play();
        }

        /// <summary>
        /// While runManager is in RunnerPlay it pauses and asks to cancel: Yes returns to creator
        /// mode and stops the run, and No resumes play. In any other runner mode it pauses and
        /// shows the expected item's effect, name and information, or a generic prompt when
        /// expectedTir is null, and OK resumes play. In both cases runnerTimer is stopped during
        /// the dialog and restarted after it.
        /// </summary>
        private void cancelFireworksButton_Click(object sender, EventArgs e)
        {
            if (this.runManager.RunnerMode == RunManager.eRunnerMode.RunnerPlay)
            {
                this.runManager.pause();
                this.runnerTimer.Stop();
                this.progressionRunner();
                DialogResult answer = CYMessageBox.Show(Langue.confirmationCancel, Langue.cancelFireworks, CYMessageBox.CYButtons.YesNo, CYMessageBox.CYIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    // The mode changes back to creator before the stop, so the editing controls
                    // are unlocked as soon as the user confirms.
                    this.fireworksMode = eFireworksMode.eCreator;
                    updateFireworksButtons();
                    this.runManager.Reset();
                    this.runManager.PlayMode = RunManager.ePlayMode.PlayAll;
                    this.runManager.stop();
                }
                else
                {
                    this.runManager.play();
                }
                this.runnerTimer.Start();
                this.progressionRunner();
            }
            else
            {
                this.runManager.pause();
                this.runnerTimer.Stop();
                this.progressionRunner();
                string message = Langue.expectingUserAction;
                if (expectedTir != null)
                {
                    message = expectedTir.Item.getEffectInfo();
                    message += Environment.NewLine + expectedTir.Item.Name;
                    message += Environment.NewLine + expectedTir.Item.Information;
                }
                DialogResult res = CYMessageBox.Show(message, Langue.Tortefen, CYMessageBox.CYButtons.OK, CYMessageBox.CYIcon.Question);
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    this.runManager.play();
                }
                this.runnerTimer.Start();
                this.progressionRunner();
            }
        }

        /// <summary>
        /// Menu entry that hands the paste to pasteCurrent.
        /// </summary>
        private void collerTirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pasteCurrent();
        }

        private void aboutToolStripButton_Click(object sender, EventArgs e)
        {
            using (var sp = new SplashScreen())
            {
                sp.displayCopyright();
                sp.ShowDialog();
            }
        }

        /// <summary>
        /// Stops the backup timer, stores the choice, and restarts the timer for choices 1 to 3
        /// with intervals of 5, 10 and 30 minutes (300 000, 600 000 and 1 800 000 ms). Choice 0
        /// leaves it stopped. Any other index, such as -1 when nothing is selected, resets the
        /// stored setting to 0.
        /// </summary>
        private void autoSaveComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.timerBackup.Stop();
            Properties.Settings.Default.autoBackup = this.autoSaveComboBox.SelectedIndex;
            switch (this.autoSaveComboBox.SelectedIndex)
            {
                case 1:
                    {
                        this.timerBackup.Interval = 5 * 60 * 1000;
                        this.timerBackup.Start();
                        break;
                    }
                case 2:
                    {
                        this.timerBackup.Interval = 10 * 60 * 1000;
                        this.timerBackup.Start();
                        break;
                    }
                case 3:
                    {
                        this.timerBackup.Interval = 30 * 60 * 1000;
                        this.timerBackup.Start();
                        break;
                    }
                case 0:
                    break;
                default:
                    {
                        Properties.Settings.Default.autoBackup = 0;
                        this.timerBackup.Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes two CSV reports after a save dialog: one row per item in list order, and a second
        /// file that groups bomb shots by line. Both open with the same quoted header block, and
        /// cancelling the dialog writes nothing.
        /// </summary>
        private void reportToolStripButton_Click(object sender, EventArgs e)
        {
            if (projectContinueProcess())
            {
                DialogResult res = this.reportSaveFileDialog.ShowDialog();
                if (res != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                // Reordering happens after the dialog, so the report rows follow the sorted list.
                this.ReorderAndDisplay(true);
                var now = DateTime.Now;
                var sb = new StringBuilder(string.Empty);
                sb.AppendLine("\"####################################\"");
                sb.AppendLine("\"## " + now.ToLongDateString() + " " + now.ToLongTimeString() + "\"");
                sb.AppendLine("\"## " + Langue.projectFile + ":" + this.projectName + "\"");
                sb.AppendLine("\"## " + Langue.projectDuration + ":" + Helper.ToNiceTime(Parameters.durationMax) + "\"");
                if (!string.IsNullOrEmpty(this.mp3File))
                {
                    sb.AppendLine("\"## " + Langue.audioFile + " : " + this.mp3File + "\"");
                    sb.AppendLine("\"## " + Langue.audioStartsAt + ":" + Helper.ToNiceTime(Parameters.audioStart) + "\"");
                }
                else
                {
                    sb.AppendLine("\"## " + Langue.noAudioFile + "\"");
                }
                // The count covers every item in the list, delays and user items included.
                sb.AppendLine("\"## " + Langue.shotsCount + ":" + this.tirs.Count + "\"");
                sb.AppendLine("\"####################################\"");
                sb.AppendLine();
                // Bomb rows fill the type, line and duration columns; delays leave the line blank;
                // user items leave both line and duration blank; any other type leaves all three
                // out.
                sb.AppendLine("Shot;Start;Difference;Name;Type;tortefen line;duration;information");
                TimeSpan previous = TimeSpan.Zero;
                // Maps each bomb line number to the list indices of its shots, filled in list
                // order, for the by-line file.
                var shotsByLine = new Dictionary<int, Collection<int>>();
                for (int i = 0; i < this.tirs.Count; i++)
                {
                    string columns = string.Empty;
                    var t = this.tirs.Items[i].Item;
                    if (t.GetType() == typeof(BombTool))
                    {
                        var bomb = (t as BombTool);
                        // The line number is printed with three digits, e.g. 7 becomes "007".
                        columns = Langue.bombTool + ";" + bomb.Ligne.ToString("D3") + ";" + Helper.ToNiceTime(bomb.Duration) + ";";
                        if (!shotsByLine.ContainsKey(bomb.Ligne))
                        {
                            shotsByLine.Add(bomb.Ligne, new Collection<int>());
                        }
                        shotsByLine[bomb.Ligne].Add(i);
                    }
                    else if (t.GetType() == typeof(DelayTool))
                    {
                        var delay = (t as DelayTool);
                        columns = Langue.delayTool + "; ;" + Helper.ToNiceTime(delay.Duration) + ";";
                    }
                    else if (t.GetType() == typeof(UserTool))
                    {
                        columns = Langue.userTool + "; ; ;";
                    }
                    // The difference is the gap from the previous item of any type, and the first
                    // row shows zero; items starting at 10 s and 12.5 s give 2.5 s on the second
                    // row.
                    TimeSpan diff = TimeSpan.Zero;
                    if (i != 0)
                    {
                        diff = t.getAbsoluteStart().Subtract(previous);
                    }
                    // Each row starts with the shot index in brackets, then start, difference,
                    // name, the type columns and the information in parentheses.
                    sb.AppendLine("[" + t.IndexTir + "];" + Helper.ToNiceTime(t.getAbsoluteStart()) + ";" + Helper.ToNiceTime(diff) + ";" + t.Name + ";" + columns + "(" + t.Information + ")");
                    previous = t.getAbsoluteStart();
                }
                var csvfilebytool = this.reportSaveFileDialog.FileName;
                // ChangeExtension puts a dot before the new suffix, so "show.csv" becomes
                // "show._bylines.csv".
                var csvfilebyligne = Path.ChangeExtension(this.reportSaveFileDialog.FileName, "_bylines.csv");
                // StreamWriter replaces any existing file at each path.
                using (var csvw = new StreamWriter(csvfilebytool))
                {
                     csvw.Write(sb.ToString());
                }
                using (var csvw = new StreamWriter(csvfilebyligne))
                {
                    csvw.WriteLine("\"####################################\"");
                    csvw.WriteLine("\"## " + now.ToLongDateString() + " " + now.ToLongTimeString() + "\"");
                    csvw.WriteLine("\"## " + Langue.projectFile + ":" + this.projectName + "\"");
                    csvw.WriteLine("\"## " + Langue.projectDuration + ":" + Helper.ToNiceTime(Parameters.durationMax) + "\"");
                    if (!string.IsNullOrEmpty(this.mp3File))
                    {
                        csvw.WriteLine("\"## " + Langue.audioFile + " : " + this.mp3File + "\"");
                        csvw.WriteLine("\"## " + Langue.audioStartsAt + ":" + Helper.ToNiceTime(Parameters.audioStart) + "\"");
                    }
                    else
                    {
                        csvw.WriteLine("\"## " + Langue.noAudioFile + "\"");
                    }
                    csvw.WriteLine("\"## " + Langue.shotsCount + ":" + this.tirs.Count + "\"");
                    csvw.WriteLine("\"####################################\"");
                    csvw.WriteLine();
                    // Each line's block lists its bombs in list order with start and duration; the
                    // blocks come in the dictionary's enumeration order.
                    foreach (KeyValuePair<int, Collection<int>> ligne in shotsByLine)
                    {
                        csvw.WriteLine("###############");
                        csvw.WriteLine(Langue.tortefenLine + " : " + ligne.Key.ToString("D3"));
                        foreach (var i in ligne.Value)
                        {
                            var bomb = (this.tirs.Items[i].Item as BombTool);
                            if (bomb != null)
                            {
                                csvw.WriteLine(";[" + bomb.IndexTir + "];" + Helper.ToNiceTime(bomb.getAbsoluteStart()) + ";" + Helper.ToNiceTime(bomb.Duration) + ";" + bomb.Name + ";(" + bomb.Information + ")");
                            }
                        }
                    }
                }
                // Both files are already written; only a Yes answer opens them with Helper.Open.
                res = CYMessageBox.Show(Langue.doYouWantToOpenThisFile + Environment.NewLine + Path.GetFileName(csvfilebytool) + Environment.NewLine + Path.GetFileName(csvfilebyligne), Langue.Tortefen, CYMessageBox.CYButtons.YesNo, CYMessageBox.CYIcon.Question);
                if (res != DialogResult.Yes)
                {
                    return;
                }
                Helper.Open(new ProcessStartInfo(csvfilebytool));
                Helper.Open(new ProcessStartInfo(csvfilebyligne));
            }
        }

        /// <summary>
        /// The pre-fire choice is stored and saved as soon as the checkbox changes.
        /// </summary>
        private void usePreTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.usePreFire = this.usePreTimeCheckBox.Checked;
            saveUserParameter();
        }

        /// <summary>
        /// A double-click toggles the display mode only while the Ctrl, Shift and Alt flags are all
        /// set; all three are cleared before updateDisplayMode runs.
        /// </summary>
        private void mainTabControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.detectGenetecModeCtrl & detectGenetecModeShift & detectGenetecModeAlt)
            {
                this.detectGenetecModeCtrl = false;
                this.detectGenetecModeShift = false;
                detectGenetecModeAlt = false;
                if (this.displayMode == eDisplayMode.Normal)
                {
                    this.displayMode = eDisplayMode.Genetec;
                }
                else
                {
                    this.displayMode = eDisplayMode.Normal;
                }
                this.updateDisplayMode();
            }
        }

        /// <summary>
        /// Programs the connected device. It runs the same reorder and error checks as a real
        /// start, with false as the second argument to updateWarningsErrors. The dialog supplies a
        /// name, a program number and four emergency values; the shot list is packed into a
        /// 2560-byte image and written with oxy_writeExternalEEPROM.
        /// </summary>
        private void progStartButton_Click(object sender, EventArgs e)
        {
            this.ReorderAndDisplay(true);
            if (this.projectContinueProcess())
            {
                this.updateWarningsErrors(true,false);
                if (this.isErrors)
                {
                    CYMessageBox.Show(Langue.errorsExists, Langue.feuxStartCaption);
                    return;
                }
                using (var dialog = new progTortefenForm(Path.GetFileNameWithoutExtension(this.projectName), true))
                {
                    DialogResult res = dialog.ShowDialog();
                    if (res == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            // GLockRefresh stays set and the waiting screen stays shown until the
                            // finally block, whether the write succeeds or throws.
                            GLockRefresh = true;
                            startWaiting(Langue.programming + " " + dialog.ProgName + " / " + dialog.ProgNum);
                            this.checkPort();
                            oxy_demandeConnexion();
                            // Image layout: bytes 0 to 2 are 0x01, bytes 3 to 26 hold the name,
                            // byte 27 is zero, bytes 28 to 35 hold the emergency values, and 600
                            // four-byte records run from byte 36 to byte 2435; the remaining bytes
                            // stay zero.
                            var data = new byte[8 * 320];
                            // Padding to 25 characters guarantees that the 24 copied characters
                            // exist. Each char is cast to byte, which keeps only its low 8 bits;
                            // "Show" becomes its four codes followed by 20 spaces.
                            string name = dialog.ProgName.PadRight(25);
                            data[0] = 0x01;
                            data[1] = 0x01;
                            data[2] = 0x01;
                            for (int p = 0; p < 24; p++)
                            {
                                data[3 + p] = (byte)name[p];
                            }
                            data[27] = 0x00;
                            // Each emergency value is stored low byte first; 300 (0x012C) becomes
                            // 0x2C, then 0x01.
                            for (int p = 0; p < 4; p++)
                            {
                                data[28 + p * 2] = (byte)(dialog.Emergency[p] & 0xff);
                                data[28 + p * 2 + 1] = (byte)(dialog.Emergency[p] >> 8);
                            }
                            int index = 36;
                            int indexfin = 0;
                            var record = new byte[4];
                            var previousStart = new TimeSpan(0);
                            // At most 600 list items are read; user pauses among them use no
                            // record, so fewer than 600 records may be filled from the list.
                            var nbTir = Math.Min(600, this.tirs.Count);
                            var mem = true;
                            for (int i = 0; i < nbTir; i++)
                            {
                                var t = this.tirs.Items[i].Item;
                                // Records carry the gap since the previous shot, not an absolute
                                // time, so previousStart must advance on every item including
                                // delays and user pauses.
                                var duree = (t.getAbsoluteStart()).Subtract(previousStart);
                                // Gaps are rounded to tenths of a second: 1.26 s gives (int)(0.5 +
                                // 12.6) = 13, and 1.24 s gives 12.
                                var timing = (int)(0.5 + duree.TotalSeconds * 10);
                                previousStart = t.getAbsoluteStart();
                                byte flag = 0x00;
                                // Flag bits in record[3]: 0x80 is set when i is the last index
                                // read, 0x20 for the first item or while mem is set, and 0x40 for
                                // a delay.
                                if (i == nbTir - 1)
                                {
                                    flag |= 0x80;
                                }
                                if (i == 0 || mem)
                                {
                                    flag |= 0x20;
                                }
                                if (t.GetType() == typeof(BombTool))
                                {
                                    var bomb = (t as BombTool);
                                    record[3] = (byte)(flag | (bomb.Ligne >> 8));
                                    record[2] = (byte)(bomb.Ligne & 0xff);
                                    record[1] = (byte)(timing >> 8);
                                    record[0] = (byte)(timing & 0xff);
                                    // Only a bomb clears mem, so after a pause the 0x20 bit is
                                    // also set on any delays before the next bomb.
                                    mem = false;
                                }
                                else if (t.GetType() == typeof(DelayTool))
                                {
                                    // A delay record uses the same gap encoding, with a zero line
                                    // byte and 0x40 in the flags.
                                    flag |= 0x40;
                                    record[3] = (byte)(flag);
                                    record[2] = 0;
                                    record[1] = (byte)(timing >> 8);
                                    record[0] = (byte)(timing & 0xff);
                                }
                                else if (t.GetType() == typeof(UserTool))
                                {
                                    // A user pause takes no slot: the 0x20 flag of the next
                                    // record marks it, and that record's gap runs from it.
                                    mem = true;
                                    continue;
                                }
                                // The record is copied at index; index moves by 4 and indexfin by
                                // one only for bombs and delays.
                                for (int j = 0; j < 4; j++)
                                {
                                    data[index + j] = record[j];
                                }
                                index += 4;
                                indexfin++;
                            }
                            // Slots from indexfin up to 600 get filler records: zero gap, the 0x20
                            // flag, and the slot number split the way a line number is, so slot
                            // 300 gives 0, 0, 44, 0x21.
                            for (int i = indexfin; i < 600; i++)
                            {
                                record[3] = (byte)(0x20 | (byte)(i >> 8));
                                record[2] = (byte)(i & 0xff);
                                record[1] = 0x00;
                                record[0] = 0x00;
                                for (int j = 0; j < 4; j++)
                                {
                                    data[index + j] = record[j];
                                }
                                index += 4;
                            }
                            // ProgNum 0 to 3 selects prog0 to prog3, and any other value keeps
                            // prog0.
                            var baseAdress = eBaseAdress.prog0;
                            switch (dialog.ProgNum)
                            {
                                case 0:
                                    {
                                        baseAdress = eBaseAdress.prog0;
                                        break;
                                    }
                                case 1:
                                    {
                                        baseAdress = eBaseAdress.prog1;
                                        break;
                                    }
                                case 2:
                                    {
                                        baseAdress = eBaseAdress.prog2;
                                        break;
                                    }
                                case 3:
                                    {
                                        baseAdress = eBaseAdress.prog3;
                                        break;
                                    }
                            }
                            // The connection is closed only on success; on an exception the catch
                            // logs and shows the error, and the finally only releases the refresh
                            // lock and waiting screen.
                            oxy_writeExternalEEPROM(baseAdress, data,true);
                            this.oxy_finConnexion();
                            CYMessageBox.Show(Langue.progDone);
                        }
                        catch (Exception ex)
                        {
                            // The message is both logged and shown; nothing is rethrown, so the
                            // handler ends normally once the finally block has run.
                            log_d(ex.Message);
                            CYMessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            GLockRefresh = false;
                            this.StopWaiting();
                        }
                    }
                }
            }
        }

        private void supprimerTirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu entry that hands the deletion to deleteCurrent.
            deleteCurrent();
        }

        private void couperTirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu entry that hands the cut to cutCurrent.
            cutCurrent();
        }

        /// <summary>
        /// Export path: the same reorder and continue check, an error check with both arguments
        /// false, then a save dialog; only OK goes on to exportTirFile.
        /// </summary>
        private void exportTirToolStripButton_Click(object sender, EventArgs e)
        {
            this.ReorderAndDisplay(true);
            if (this.projectContinueProcess())
            {
                this.updateWarningsErrors(false,false);
                if (this.isErrors)
                {
                    CYMessageBox.Show(Langue.errorsExists, Langue.feuxStartCaption);
                    return;
                }
                DialogResult res = this.tirSaveFileDialog.ShowDialog();
                if (res != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                exportTirFile(this.tirSaveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Writes the shot list as a semicolon-separated text file in the layout of the block
        /// comment below: a header, four emergency lines, then one row per bomb with its line, a
        /// sound flag and a delay in seconds. Delays and other types are left out of the file;
        /// delays are listed in a message box instead, and the NbTir line is corrected to the
        /// number of bomb rows. If the dialog is not confirmed, no file is written.
        /// </summary>
        void exportTirFile(string file)
        {
            using (var dialog = new progTortefenForm(Path.GetFileNameWithoutExtension(this.projectName),false))
            {
                DialogResult res = dialog.ShowDialog();
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    /*
                    VersionFichier ; 3
                        TypeAppareil ; Tortefen
                        TitreListeTir ; « Mon titre »
                        NumeroSerie ; Numéro de série du module
                        Version ; x.y
                        #Debut du tableau des tirs
                        NbVoieSecours ; 4      // nombre de voies pour les tirs de secours, doit être égal à 4
                        NbTir ; 2                // nombre de tirs que vous allez envoyer dans le tableau
                        # Commande;Numéro du tir de secours;Numéro de voie de secours
VoieSecour ; 0 ; 11  // Tir n°5 comme premier tir de secours
                           VoieSecour ; 1 ; 12  // Tir n°2 comme deuxième tir de secours
                        VoieSecour ; 2 ; 3    // Tir n°3 comme troisième tir de secours
                        VoieSecour ; 3 ; 11  // Tir n°5 comme quatrième tir de secours
                        # N° de la ligne ; Type de la voie ; Retard de la voie ; Description
                        NumVoie ; TypeVoie ; Retard ; Description
                        0 ; 1 ; 0.0 ; r1_n54 // Un tir sonore. le retard est de 0 s
                        0 ; 0 ; 0.2 ; r1_n54 // Un tir non sonore. le retard est de 0.2 s

                    */
                    var output = new List<string>();
                    output.Add("VersionFichier ; 3");
                    output.Add("TypeAppareil ; Tortefen");
                    output.Add("TitreListeTir ; " + dialog.ProgName);
                    output.Add("NumeroSerie ; ");
                    output.Add("Version ; ");
                    output.Add("#Debut du tableau des tirs");
                    output.Add("NbVoieSecours ; 4");
                    // Only the first 600 items are read, the same limit as the device program in
                    // progStartButton_Click.
                    var nbTir = Math.Min(600, this.tirs.Count);
                    output.Add("NbTir ; " + nbTir);
                    // Entries 0 to 7 of output are the header lines added above, so index 7 is the
                    // "NbTir" line that may be overwritten later.
                    var index = 7;
                    output.Add("# Commande; Numéro du tir de secours; Numéro de voie de secours");
                    output.Add("VoieSecour ; 0 ; " + dialog.Emergency[0]);
                    output.Add("VoieSecour ; 1 ; " + dialog.Emergency[1]);
                    output.Add("VoieSecour ; 2 ; " + dialog.Emergency[2]);
                    output.Add("VoieSecour ; 3 ; " + dialog.Emergency[3]);
                    output.Add("#N° de la ligne; Type de la voie; Retard de la voie; Description");
                    output.Add("NumVoie ; TypeVoie ; Retard ; Description");
                    var sb = new StringBuilder();
                    var previousStart = new TimeSpan(0);
                    var suppShot = 0;
                    var mem = true;
                    var suppReal = 0;
                    for (int i = 0; i < nbTir; i++)
                    {
                        var t = this.tirs.Items[i].Item;
                        // The delay is counted from previousStart, which moves only at user
                        // pauses, so each bomb's value is measured from the latest pause or from
                        // zero. A pause at 10 s followed by a bomb at 12.34 s gives 23 tenths,
                        // written with a decimal comma as 2,3.
                        var duree = (t.getAbsoluteStart()).Subtract(previousStart);
                        var timing = (int)(0.5 + duree.TotalSeconds * 10);
                        // sound is 0 for the first item and for every bomb read while mem is set,
                        // that is after a user pause up to and including the next bomb; other
                        // bombs get 1.
                        var sound = 1;
                        if (i == 0 || mem)
                        {
                            sound = 0;
                        }
                        if (t.GetType() == typeof(BombTool))
                        {
                            var bomb = (t as BombTool);
                            output.Add(bomb.Ligne + " ; " + sound + " ; " + (timing / 10d) + " ; " + bomb.Name + " (" + bomb.Information + ")");
                            suppShot++;
                            mem = false;
                        }
                        else
                        {
                            if (t.GetType() == typeof(DelayTool))
                            {
                                suppReal++;
                                var delay = (t as DelayTool);
                                // Each delay adds a message line with its name, information and
                                // shot index marked unavailable; the file gets no row for it.
                                sb.AppendLine(delay.Name + " (" + delay.Information + ")  : shot number" + delay.IndexTir + " " + Langue.unavailable);
                            }
                            else if (t.GetType() == typeof(UserTool))
                            {
                                previousStart = t.getAbsoluteStart();
                                mem = true;
                            }
                            else
                            {
                                suppReal++;
                            }
                        }
                    }
                    if (sb.ToString().Trim().Length > 0)
                    {
                        CYMessageBox.Show(sb.ToString().Trim());
                    }
                    // suppShot counts the bomb rows. When any item was skipped, the NbTir line is
                    // replaced by that count; 10 items with 2 delays and 1 pause give "NbTir ; 7".
                    if (suppReal > 0 || suppShot != nbTir)
                    {
                        output[index] = "NbTir ; " + suppShot.ToString();
                    }

                    using (var fw= new StreamWriter(file))
                    {
                        foreach(var s in output)
                        {
                            // Each line is trimmed and ended with the platform newline, and every
                            // '.' becomes ',', dots inside names and information text included, so
                            // decimals use a comma.
                            var ps = s.Trim();
                            ps += Environment.NewLine;
                            ps = ps.Replace('.', ',');
                            fw.Write(ps);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each shift button keeps two flags: the in flag is true while the pointer is over the
        /// button, and the enable flag only while the left button is held down inside it.
        /// </summary>
        private void shiftLeftToolStripButton_MouseEnter(object sender, EventArgs e)
        {
            this.inLeft = true;
        }

        private void shiftLeftToolStripButton_MouseDown(object sender, MouseEventArgs e)
        {
            // A press counts only while the pointer is inside, so a press that started elsewhere
            // does not set the shift flag.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && this.inLeft)
            {
                this.enableLeftShift = true;
            }
        }

        private void shiftLeftToolStripButton_MouseLeave(object sender, EventArgs e)
        {
            this.inLeft = false;
            // Leaving the button clears both flags, so a drag off the button ends the shift as a
            // release does.
            this.enableLeftShift = false;
        }

        private void shiftLeftToolStripButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.enableLeftShift = false;
        }

        private void shiftRightToolStripButton_MouseEnter(object sender, EventArgs e)
        {
            // Same pattern for the right shift button, with inRight and enableRightShift.
            this.inRight = true;
        }

        private void shiftRightToolStripButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && this.inRight)
            {
                this.enableRightShift = true;
            }
        }

        private void shiftRightToolStripButton_MouseLeave(object sender, EventArgs e)
        {
            this.inRight = false;
            this.enableRightShift = false;
        }

        private void shiftRightToolStripButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.enableRightShift = false;
        }

        private void topsPanel_MouseEnter(object sender, EventArgs e)
        {
            // inVisuPanel is true while the pointer is over topsPanel; leaving the panel or
            // clicking the property grid clears it.
            this.inVisuPanel = true;
        }

        private void topsPanel_MouseLeave(object sender, EventArgs e)
        {
            this.inVisuPanel = false;
        }

        private void toolsPropertyGrid_MouseClick(object sender, MouseEventArgs e)
        {
            this.inVisuPanel = false;
        }

        /// <summary>
        /// Empty handler: a click on the time line does nothing here.
        /// </summary>
        private void timeLinePictureBox_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void audioStartTextBox_Enter(object sender, EventArgs e)
        {
            // On entering the box its text is refilled from Parameters.audioStart, which discards
            // any text left from before.
            this.audioStartTextBox.Text = Helper.ToNiceTime(Parameters.audioStart);
        }

        /// <summary>
        /// Text that TimeSpan.Parse rejects is replaced by the current value, and the assignment
        /// below parses the restored text; "00:01:30" sets 90 s, and "abc" reverts.
        /// updateMaximumDuration runs in both cases.
        /// </summary>
        private void audioStartTextBox_Leave(object sender, EventArgs e)
        {
            try
            {
                TimeSpan.Parse(this.audioStartTextBox.Text.Trim());
            }
            catch
            {
                this.audioStartTextBox.Text = Helper.ToNiceTime(Parameters.audioStart);
            }
            Parameters.audioStart = TimeSpan.Parse(this.audioStartTextBox.Text.Trim());
            updateMaximumDuration();
        }

        private void audioStartTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Return runs the same check and update as leaving the box.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    TimeSpan.Parse(this.audioStartTextBox.Text.Trim());
                }
                catch
                {
                    this.audioStartTextBox.Text = Helper.ToNiceTime(Parameters.audioStart);
                }
                Parameters.audioStart = TimeSpan.Parse(this.audioStartTextBox.Text.Trim());
                updateMaximumDuration();
            }
        }

        private void dataBaseToolStrip_Click(object sender, EventArgs e)
        {
            // Opens the base path from Parameters with Helper.Open.
            Helper.Open(new ProcessStartInfo(Parameters.getBasePath()));
        }

        private void positionTimer_Tick(object sender, EventArgs e)
        {
            // Saves runManager.CurrentRunner under the project name only while a real run is
            // playing; feuxStartButton_Click reads it back as a resume point.
            if (this.runManager.RunnerMode == RunManager.eRunnerMode.RunnerPlay && this.fireworksMode == eFireworksMode.eReal)
            {
                MemoryPosition.setMemoryPosition(this.runManager.CurrentRunner, this.projectName);
            }
        }

        private void numericUpDownTortefen_ValueChanged(object sender, EventArgs e)
        {
            // Stores the value as a TimeSpan of that many seconds, so 1.5 becomes 1.5 seconds, and
            // saves at once.
            Properties.Settings.Default.TortefenDelay_s = TimeSpan.FromSeconds((double)this.numericUpDownTortefen.Value);
            saveUserParameter();
        }

        private void numericUpDownInterBomb_ValueChanged(object sender, EventArgs e)
        {
            // The minimum gap between shots is stored as a plain double of seconds and saved at
            // once.
            Properties.Settings.Default.delayMinShots_s = (double)this.numericUpDownInterBomb.Value;
            saveUserParameter();
        }

        /// <summary>
        /// Windows Forms dispose pattern: the components container is disposed only when disposing
        /// is true, then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
