/*
 * Handles the main window's project work: laying out the item panels, zooming the time views,
 * saving, loading and auto-backing-up project files, clipboard cut, copy and paste of items,
 * checking the show for errors and warnings, and applying localized text. Saves and loads go
 * through the Serialiseur with a waiter dialog open and GLockRefresh raised, which stops
 * helperTopPictureBox painting meanwhile. Every change to the item list ends in ReorderAndDisplay,
 * which lets tirs reorder itself and then restacks the panels. The handlers share projectName,
 * projectModified, lastTir and tirs. updateWarningsErrors sets isErrors and isWarnings, which the
 * reorganisation button reads right after calling it.
 */
namespace cyteVik
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Media;
    using System.Reflection;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Windows.Forms;

    using NAudio.Wave;
    using Ionic.Zip;

    public partial class mainForm : Form
    {
        /// <summary>
        /// Reorders, then checks without contacting the device, since fullTest is false. A summary
        /// box appears only when something was found. Example: 2 errors and 1 warning give "2
        /// &lt;errors text&gt;", a line break and "1 &lt;warnings text&gt;", with the warning icon.
        /// Warnings alone get the notice icon.
        /// </summary>
        private void reorganisationToolStripButton_Click(object sender, EventArgs e)
        {
            ReorderAndDisplay();
            updateWarningsErrors(false, true);
            if (isErrors || isWarnings)
            {
                var summary = string.Empty;
                if (isErrors)
                    summary = summary + errorTextBox.Lines.Count() + " " + Langue.compilationMessageErrors;
                if (isWarnings)
                {
                    // The line break is added only when an error count precedes, so a summary of
                    // warnings alone does not start with an empty line.
                    if (!string.IsNullOrEmpty(summary))
                        summary += System.Environment.NewLine;
                    summary = summary + warningTextBox.Lines.Count() + " " + Langue.compilationMessageWarnings;
                }
                CYMessageBox.Show(summary, Langue.Tortefen, CYMessageBox.CYButtons.OK, isErrors ? CYMessageBox.CYIcon.Warning : CYMessageBox.CYIcon.Notice);
            }
        }

        /// <summary>
        /// Convenience overload that does not force the reorder.
        /// </summary>
        private void ReorderAndDisplay()
        {
            ReorderAndDisplay(false);
        }

        /// <summary>
        /// tirs.reorderTir(force) reports whether it changed anything. Only then is the project
        /// marked modified and the caption refreshed. The three passes that follow always run, so
        /// panel order and colours follow the list even when nothing moved.
        /// </summary>
        private void ReorderAndDisplay(bool force)
        {
            if (tirs.reorderTir(force))
            {
                projectModified = true;
                updateCaption();
            }

            this.topsPanel.SuspendLayout();
            // Undocking and bringing each panel to the front in list order leaves item 0 at the
            // back of the z-order and the last item at the front.
            for (var i = 0; i < tirs.Count; i++)
            {
                tirs.Items[i].DrawPanel.Dock = DockStyle.None;
                tirs.Items[i].DrawPanel.BringToFront();
            }
            this.topsPanel.ResumeLayout();
            this.topsPanel.SuspendLayout();
            // Top docking stacks controls from the back of the z-order forward, so after the pass
            // above item 0 becomes the topmost panel and the list order reads top to bottom.
            for (var i = 0; i < tirs.Count; i++)
            {
                tirs.Items[i].DrawPanel.Dock = DockStyle.Top;
            }
            this.topsPanel.ResumeLayout();
            this.topsPanel.SuspendLayout();
            // Back colours are refreshed in a separate pass after the panels have their final
            // positions.
            for (var i = 0; i < tirs.Count; i++)
            {
                tirs.Items[i].UpdateBackColor();
            }
            this.topsPanel.ResumeLayout();
        }

        private void centerIciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            centerDisplayOnSelectedTir();
        }

        private void zoomAllToolStripButton_Click(object sender, EventArgs e)
        {
            // Shows everything from zero to Parameters.durationMax.
            Parameters.visuStart = TimeSpan.Zero;
            Parameters.visuStop = Parameters.durationMax;
            updateTimeLine();
        }

        private void timeLinePictureBox_DoubleClick(object sender, EventArgs e)
        {
            var visibleSpan = Parameters.visuStop.Subtract(Parameters.visuStart);
            // DoubleClick carries no coordinates, so the clicked time comes from the position
            // stored by the preceding MouseUp in lastTimeLineUp.
            var rpos = Parameters.PositionEcranToTotalTimeSpan(lastTimeLineUp.X);
            // A quarter of the visible width is kept on each side of the clicked time, with at
            // least 0.25 s. Example: a visible span of 10 s clicked at 42 s becomes 39.5–44.5 s,
            // which zooms in by a factor of two.
            var delta = TimeSpan.FromSeconds(Math.Max(visibleSpan.TotalSeconds / 4.0, 0.25));
            Parameters.visuStart = rpos.Subtract(delta);
            Parameters.visuStop = rpos.Add(delta);
            updateTimeLine();
        }

        /// <summary>
        /// Stores the release point for the DoubleClick handler above.
        /// </summary>
        private void timeLinePictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            lastTimeLineUp = e.Location;
        }

        /// <summary>
        /// inAudio is true only while the pointer is over the audio box, and MouseLeave clears it
        /// again.
        /// </summary>
        private void audioPictureBox_MouseEnter(object sender, EventArgs e)
        {
            inAudio = true;
        }

        /// <summary>
        /// Clicks zoom only while inAudioZoom is set. inAudioZoomOut picks the direction, and both
        /// zoom methods get the clicked time and the current visible duration.
        /// </summary>
        private void audioPictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.inAudioZoom)
            {
                var duration = Parameters.visuStop.Subtract(Parameters.visuStart);
                var span = Parameters.PositionEcranToTimeSpan(e.X);
                if (this.inAudioZoomOut)
                    this.performZoomOut(span, duration);
                else
                    this.performZoomIn(span, duration);
            }
        }

        private void audioPictureBox_MouseLeave(object sender, EventArgs e)
        {
            inAudio = false;
        }

        /// <summary>
        /// Builds a cursor from a bitmap. GetHicon makes an icon handle, and GetIconInfo fills an
        /// IconInfo with its bitmaps. The hotspot, in pixels from the bitmap's top-left corner, is
        /// then set, and fIcon is set to false so CreateIconIndirect makes a cursor rather than an
        /// icon. The new handle is wrapped in a Cursor.
        /// </summary>
        public static System.Windows.Forms.Cursor CreateCursor(Bitmap bmp, int xHotSpot, int yHotSpot)
        {
            var handle = bmp.GetHicon();
            var info = new IconInfo();
            GetIconInfo(handle, ref info);
            info.xHotspot = xHotSpot;
            info.yHotspot = yHotSpot;
            info.fIcon = false;
            handle = CreateIconIndirect(ref info);
            return new System.Windows.Forms.Cursor(handle);
        }

        private void monoStereoToolStripButton_Click(object sender, EventArgs e)
        {
            // Flips between mono and stereo display, then redraws the channel layout and the
            // timeline.
            Parameters.isMono = !Parameters.isMono;
            updateMonoStereo();
            updateTimeLine();
        }

        private void playDisplayedToolStripButton_Click(object sender, EventArgs e)
        {
            // Plays in creator mode. The reorder is not forced, and its result is ignored, so
            // starting playback never marks the project modified.
            fireworksMode = eFireworksMode.eCreator;
            tirs.reorderTir(false);
            runManager.PlayMode = RunManager.ePlayMode.PlayDisplayed;
            runManager.play();
        }

        private void restartDisplayedToolStripButton_Click(object sender, EventArgs e)
        {
            // Each of these transport buttons sets PlayMode to PlayDisplayed before its command,
            // so the runner acts in that mode whatever mode was set before.
            runManager.PlayMode = RunManager.ePlayMode.PlayDisplayed;
            runManager.restart();
        }

        private void endDisplayedToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayDisplayed;
            runManager.end();
        }

        private void stopDisplayedToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayDisplayed;
            runManager.stop();
        }

        private void pauseDisplayedToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayDisplayed;
            runManager.pause();
        }

        private void fastForwardDisplayedToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayDisplayed;
            runManager.fastForward();
        }

        private void rewindDisplayedToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayDisplayed;
            runManager.rewind();
        }

        private void helperTopPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Painting is skipped while GLockRefresh is set during a save or load. Otherwise the
            // box is cleared and a marker line is drawn from y 9 to y 0 at the current runner
            // position.
            if (!GLockRefresh)
            {
                var graph = e.Graphics;
                graph.Clear(Color.Black);
                var x = Parameters.TotalTimeSpanToPositionEcran(runManager.CurrentRunner);
                graph.DrawLine(Parameters.LightBlue_pen, x, 9, x, 0);
            }
        }

        private void helperTopPictureBox_DoubleClick(object sender, EventArgs e)
        {
            // Tag is a TimeSpan stored by the MouseUp handler below. The cast depends on MouseUp
            // having run first, which happens when the first click of the double-click is
            // released.
            runManager.registerMotion((TimeSpan)helperTopPictureBox.Tag);
        }

        private void helperTopPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            // This box maps X with PositionEcranToTotalTimeSpan, and helperPictureBox uses
            // PositionEcranToTimeSpan.
            helperTopPictureBox.Tag = Parameters.PositionEcranToTotalTimeSpan(e.X);
        }

        private void helperPictureBox_DoubleClick(object sender, EventArgs e)
        {
            runManager.registerMotion((TimeSpan)helperPictureBox.Tag);
        }

        private void helperPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            helperPictureBox.Tag = Parameters.PositionEcranToTimeSpan(e.X);
        }

        private void enregistrerToolStripButton_Click(object sender, EventArgs e)
        {
            saveProject(true);
        }

        /// <summary>
        /// Tries help.pdf, then help.html, then help.chm, and opens the first that exists. The
        /// names are appended to the base path with no separator added. If none exists, a message
        /// lists all three names.
        /// </summary>
        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            var bp = Parameters.getBasePath();
            var ok = false;

            ok = CanDisplay(bp + "help.pdf");
            if (!ok)
                ok = CanDisplay(bp + "help.html");
            if (!ok)
                ok = CanDisplay(bp + "help.chm");

            if (!ok)
                CYMessageBox.Show(Langue.noHelpFileFound + "\r\n" + "help.pdf" + " | help.html | help.chm");
        }

        /// <summary>
        /// Returns true as soon as the file exists and Helper.Open has been called. The result says
        /// nothing about whether the viewer actually started.
        /// </summary>
        private bool CanDisplay(string s)
        {
            var result = false;
            if (File.Exists(s))
            {
                var pr = new ProcessStartInfo(s);
                Helper.Open(pr);
                result = true;
            }
            return result;
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveProject(true);
        }

        private void saveProjectAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveProjectAs();
        }

        private void saveProjectToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            saveProject(true);
        }

        /// <summary>
        /// The dialog starts on the current name. On OK, projectName is replaced before saving, so
        /// it keeps the new name even if that save fails. Passing false stops saveProject from
        /// reopening this dialog.
        /// </summary>
        private bool saveProjectAs()
        {
            var saved = false;

            projectSaveFileDialog.FileName = projectName;
            projectSaveFileDialog.Title = Langue.m_saveAs;
            if (projectSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                projectName = projectSaveFileDialog.FileName;
                saved = saveProject(false);
            }

            return saved;
        }

        /// <summary>
        /// With checkName set, a project whose file name still starts with the default project
        /// name, compared case-insensitively, goes through Save As. For example, the default name
        /// followed by "2" opens the dialog. Any other name saves in place.
        /// </summary>
        private bool saveProject(bool checkName)
        {
            var saved = false;

            if (checkName && Path.GetFileName(Path.GetFileNameWithoutExtension(projectName)).ToUpper().StartsWith(Langue.defaultProjectName.ToUpper()))
            {
                saved = saveProjectAs();
            }
            else
            {
                saved = saveProjectWithName(projectName);
            }

            // Only a save that succeeded clears projectModified, so a cancelled Save As keeps it.
            if (saved)
                projectModified = false;
            // The caption is refreshed after every attempt, so the "(*)" marker follows
            // projectModified.
            updateCaption();
            return saved;
        }

        /// <summary>
        /// The backup timer is stopped first so that a timed auto-save cannot start during this
        /// save. GLockRefresh and the waiter are released in the finally block even when a step
        /// throws. A failure in File.Copy is not caught here and escapes after that block, skipping
        /// the MRU update and the auto-save handler call below.
        /// </summary>
        private bool saveProjectWithName(string pName)
        {
            var saved = false;
            this.timerBackup.Stop();
            try
            {
                GLockRefresh = true;
                startWaiting(Langue.saving + " " + Path.GetFileName(pName));
                waiter.updateProgress(0);

                // Names ending in "auto", such as the ".zip_opc_auto" files written by
                // timerBackup_Tick, get no backup copy.
                if (File.Exists(pName) && !pName.EndsWith("auto"))
                {
                    waiter.updateTitle(Langue.backup + " " + Path.GetFileName(pName));
                    // The previous file is copied to a .zip_opc_bak beside it and overwritten each
                    // time, so only the last saved version is kept as a backup. An automatic
                    // backup would take the same name, so it makes none.
                    File.Copy(pName, Path.ChangeExtension(pName, ".zip_opc_bak"), true);
                }

                try
                {
                    // A failed serialisation shows its message, and the caller sees saved false.
                    Serialiseur.SaveToFile(pName, ref mp3File, ref mp3Stream, ref tirs, waiter);
                    // saved turns true only after SaveToFile returns without throwing.
                    saved = true;
                }
                catch (Exception exp)
                {
                    CYMessageBox.Show(exp.Message);
                }

            }
            finally
            {
                StopWaiting();
                GLockRefresh = false;
            }

            // Runs whether or not serialisation succeeded, but not for auto-save files. The name
            // is removed and then reinserted at the front, so it appears once and comes first.
            // Example: the list [A, B, C] becomes [B, A, C] after saving B. IndexOf matches exact
            // strings only.
            if (!pName.EndsWith("auto"))
            {
                var idx = Properties.Settings.Default.mru.IndexOf(pName);
                if (idx != -1)
                    Properties.Settings.Default.mru.RemoveAt(idx);
                Properties.Settings.Default.mru.Insert(0, pName);
                reloadMRU();
            }

            // The auto-save combo's handler runs with null sender and arguments after every save
            // that reaches this point, since the timer was stopped above.
            autoSaveComboBox_SelectedIndexChanged(null, null);
            return saved;
        }

        /// <summary>
        /// Example: with the title T, projectName "C:\shows\show", unsaved changes and assembly
        /// version 2.3, the caption is "T - [ show (*) ] 2.3". " =&gt; Position:" and a time are
        /// appended when MemoryPosition holds a position for this project.
        /// </summary>
        private void updateCaption()
        {
            var caption = Langue.TortefenTitle;

            caption = caption + " - [ " + Path.GetFileName(projectName);
            if (projectModified)
                caption += " (*) ";
            caption += "]";

            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string releaseVersion = v.Major + "." + v.Minor;
            caption = caption + " " + releaseVersion;
            TimeSpan ts;
            if (MemoryPosition.getMemoryPosition(out ts, projectName))
                caption = caption + " => Position:" + Helper.ToNiceTime(ts);

            Text = caption;
        }

        /// <summary>
        /// Returns whether the caller may discard the current project. It is true when nothing
        /// changed or the user chose No. It is false on Cancel. On Yes it is the result of the
        /// save, so a cancelled Save As also stops the caller.
        /// </summary>
        private bool projectContinueProcess()
        {
            var ret = true;
            if (projectModified)
                switch (CYMessageBox.Show(Langue.saveModifiedProject + System.Environment.NewLine + Langue.noLostModification, Langue.Tortefen, CYMessageBox.CYButtons.YesNoCancel, CYMessageBox.CYIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        {
                            ret = saveProject(true);
                            break;
                        }
                    case System.Windows.Forms.DialogResult.Cancel:
                        {
                            ret = false;
                            break;
                        }
                    case System.Windows.Forms.DialogResult.No:
                        {
                            break;
                        }
                }
            return ret;
        }

        private void loadProjectToolStripButton_ButtonClick(object sender, EventArgs e)
        {
            if (projectContinueProcess())
            {
                // The question about unsaved changes comes before the file dialog, and cancelling
                // the dialog leaves the current project untouched.
                if (projectOpenFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
                loadProject(projectOpenFileDialog.FileName);
            }
        }

        private void loadProject(string file)
        {
            // The current project is cleared before reading, and the chosen file name is taken
            // only when the file was read, so a failed load leaves an empty default project.
            clearProject();
            // tools and stream are filled by LoadFromFile through ref. mp3File is also set there,
            // since clearProject has just emptied it.
            ToolBase[] tools = null;

            Stream stream = null;
            try
            {
                Serialiseur.LoadFromFile(file, ref mp3File, ref stream, ref tools, waiter);
                projectName = file;
            }
            catch (Exception exp)
            {
                CYMessageBox.Show(exp.Message);
            }
            // The audio is loaded only when the file named an mp3 and supplied a stream for it.
            if (!string.IsNullOrEmpty(mp3File) && stream != null)
            {
                loadmp3FromStream(stream);
            }

            // With a null tools array, for example after a failed read, the background is kept and
            // no items are added.
            if (tools != null)
            {
                cleanBackground();
                try
                {
                    GLockRefresh = true;
                    var nb = tools.Count();
                    startWaiting(Langue.loading + " " + nb.ToString() + " " + Langue.objToLoad);
                    this.topsPanel.SuspendLayout();

                    var i = 0;
                    var lastV = -1;
                    foreach (var tir in tools)
                    {
                        // Progress is taken before the increment, so it starts at 0 and never
                        // shows 100. Example: 3 items report 0, 33 and 67. updateProgress is
                        // called only when the rounded value changes, and an empty array skips the
                        // loop, so there is no division by zero.
                        var v = (int)((100.0 * i) / nb + 0.5);

                        if (v != lastV)
                        {
                            waiter.updateProgress(v);
                            lastV = v;
                        }
                        i++;
                        tirs.Add(tir);
                    }
                }
                finally
                {
                    GLockRefresh = false;
                    StopWaiting();
                    this.topsPanel.ResumeLayout();
                }
            }
            updateCaption();

            // Forced so that a freshly loaded list is always reordered and restacked, even after a
            // failed read.
            ReorderAndDisplay(true);
        }

        private void copierTirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copyCurrent();
        }

        private void copierToolStripButton_Click(object sender, EventArgs e)
        {
            copyCurrent();
        }

        private void collerToolStripButton_Click(object sender, EventArgs e)
        {
            pasteCurrent();
        }

        /// <summary>
        /// isKnownClipboard replaces the int placeholder with the clipboard's type. The chain below
        /// only decides whether that type is one of the three tool types. The instance it creates
        /// is replaced by the deserialized clipboard data.
        /// </summary>
        private void pasteCurrent()
        {
            Type clipboardType = typeof(int);
            if (isKnownClipboard(ref clipboardType))
            {
                ToolBase newOne = null;
                if (clipboardType.FullName.CompareTo(typeof(BombTool).FullName) == 0)
                {
                    newOne = new BombTool();
                }
                else if (clipboardType.FullName.CompareTo(typeof(UserTool).FullName) == 0)
                {
                    newOne = new UserTool();
                }
                else if (clipboardType.FullName.CompareTo(typeof(DelayTool).FullName) == 0)
                {
                    newOne = new DelayTool();
                }
                if (newOne != null)
                {
                    var currentOutputLine = Parameters.previousUsedTortefenLine;
                    // The clipboard format name is the full type name that copyCurrent used, and
                    // its data is the serialized string.
                    newOne = (ToolBase)Helper.DeserializeObject((System.Windows.Forms.Clipboard.GetData(clipboardType.FullName).ToString()), clipboardType);
                    var pasted = tirs.Add(newOne);

                    if (newOne.GetType() == typeof(BombTool))
                    {
                        Parameters.previousUsedTortefenLine = currentOutputLine + 1;
                        ((BombTool)newOne).Ligne = Parameters.previousUsedTortefenLine;
                    }

                    // The pasted item starts in the middle of the visible window. Example: a
                    // window of 30 s to 50 s places it at 40 s.
                    var visibleSpan = Parameters.visuStop.Subtract(Parameters.visuStart);
                    var middle = System.TimeSpan.FromSeconds(Parameters.visuStart.TotalSeconds + visibleSpan.TotalSeconds / 2.0);
                    pasted.Item.StartTime = middle;

                    pasted.UpdateBackColor();
                    pasted.UpdateInfos();
                    pasted.UpdateSize();
                    this.topsPanel.ScrollControlIntoView(pasted.Pdessin);
                    if (lastTir != null)
                    {
                        try
                        {
                            // Any exception from Unselect is ignored, so the selection still moves
                            // to the pasted item.
                            lastTir.Unselect();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    lastTir = pasted;
                    if (lastTir != null)
                    {
                        lastTir.Select();
                        // Selecting the pasted item moves the marker to its effect start, shows it
                        // in the property grid and centres the view on it.
                        CurrentMarker = lastTir.Item.getEffectStart();
                        helperPictureBox.Refresh();
                        helperTopPictureBox.Refresh();
                        toolsPropertyGrid.SelectedObject = lastTir.Item;
                        centerDisplayOnSelectedTir();
                        updateTimeLine();
                    }
                    else
                    {
                        toolsPropertyGrid.SelectedObject = null;
                    }
                }
                // The forced reorder runs whenever the clipboard type was recognised. The project
                // is marked modified only when reorderTir reports a change.
                if (tirs.reorderTir(true))
                {
                    projectModified = true;
                    updateCaption();
                }
            }

            // These refreshes run even when the clipboard held nothing usable.
            timeLinePictureBox.Refresh();
            audioPictureBox.Refresh();
            helperPictureBox.Refresh();
            helperTopPictureBox.Refresh();
            updateButtons();
        }

        /// <summary>
        /// Copies only the selected item. It is serialized with its runtime type, under that type's
        /// full name as the clipboard format, which pasteCurrent reads back.
        /// </summary>
        private void copyCurrent()
        {
            if (lastTir != null)
            {
                string str = Helper.SerializeObject(lastTir.Item, lastTir.Item.GetType());
                System.Windows.Forms.Clipboard.SetData(lastTir.Item.GetType().FullName, str);
            }
            updateButtons();
        }

        private void couperToolStripButton_Click(object sender, EventArgs e)
        {
            cutCurrent();
        }

        private void cutCurrent()
        {
            // The item is copied before removal, so the clipboard holds it even when it is not in
            // the list.
            copyCurrent();
            if (lastTir != null)
            {
                var indice = tirs.Items.IndexOf(lastTir);
                if (indice > -1)
                {
                    // The panel is disposed and the entry removed, and the selection and the
                    // property grid are cleared so nothing points at the removed item.
                    lastTir.Dispose();
                    tirs.Items.RemoveAt(indice);
                    lastTir = null;
                    toolsPropertyGrid.SelectedObject = null;

                    ReorderAndDisplay(true);

                    projectModified = true;
                    updateCaption();

                    updateTimeLine();

                    ReorderAndDisplay(true);
                }
            }
            updateButtons();
        }

        private void newProjectToolStripButton_Click(object sender, EventArgs e)
        {
            if (projectContinueProcess())
                clearProject();
        }

        /// <summary>
        /// Empties the project: it disposes every panel, clears the list, closes the mp3 stream and
        /// wave output, and resets the bomb line counter and the project name. The neon background
        /// is set only when the panel has none.
        /// </summary>
        private void clearProject()
        {
            if (this.topsPanel.BackgroundImage == null)
                this.topsPanel.BackgroundImage = Properties.Resources.LANTEDORneon;
            this.topsPanel.SuspendLayout();
            foreach (var tir in tirs.Items)
                tir.Dispose();
            tirs.Items.Clear();
            this.topsPanel.ResumeLayout();

            ReorderAndDisplay(true);

            mp3File = string.Empty;
            if (mp3Stream != null)
            {
                mp3Stream.Close();
                mp3Stream = null;
            }
            CloseWaveOut();

            // -1 makes the next bomb line handed out by pasteCurrent equal 0.
            Parameters.previousUsedTortefenLine = -1;
            resetProjectName();
            updateCaption();

            updateTimeLine();

            ReorderAndDisplay(true);
        }

        /// <summary>
        /// Walks the items in list order and collects errors and warnings as text. It checks start
        /// times, bomb line numbers, spacing between consecutive bombs, and other items that fall
        /// inside the latest bomb. With fullTest set it also talks to the device. It finally fills
        /// both text boxes, sets isErrors and isWarnings, and disables controlGroupBox when there
        /// are errors.
        /// </summary>
        private void updateWarningsErrors(bool fullTest = false, bool useModeTir = true)
        {
            var errors = new StringBuilder();
            var warnings = new StringBuilder();

            // lastEnd holds the previous bomb's absolute start, and bomb keeps the latest bomb
            // seen, so non-bomb items are checked only against the bomb before them.
            var lastEnd = TimeSpan.Zero;
            Tir lastBombTir = null;
            var first = true;
            BombTool bomb = null;
            var lineCounts = new Dictionary<int, int>();
            foreach (var tir in tirs.Items)
            {
                var start = tir.Item.getAbsoluteStart();
                // An item whose absolute start is not later than the TortefenDelay_s setting is an
                // error; the comparison includes equality.
                if (start.CompareTo(Properties.Settings.Default.TortefenDelay_s) <= 0)
                    errors.AppendLine(Langue.cannotUseItemsWithStartBefore + " " + Helper.ToNiceTime(Properties.Settings.Default.TortefenDelay_s) + " #" + tir.Item.IndexTir + "'" + tir.Item.Name + "' (" + Helper.ToNiceTime(tir.Item.getAbsoluteStart()) + ")");

                // lineCounts counts bombs per output line. Key -1 stands for bombs with no line
                // assigned.
                if (tir.Item.GetType() == typeof(BombTool))
                {
                    bomb = tir.Item as BombTool;
                    if (lineCounts.ContainsKey(bomb.Ligne))
                        lineCounts[bomb.Ligne]++;
                    else
                        lineCounts.Add(bomb.Ligne, 1);

                    // Lines above 599 are an error.
                    if (bomb.Ligne > 599)
                        errors.AppendLine(Langue.lineError + " " + tir.Item.IndexTir + " '" + tir.Item.Name + "' (" + bomb.Ligne + " > 599)");

                    if (first)
                        first = false;
                    else
                    {
                        // The gap runs from the previous bomb's absolute start to this bomb's
                        // absolute start. Example: with delayMinShots_s at 2, bombs at 10 s and
                        // 11.5 s give a gap of 1.5 s, which is reported as an error.
                        var delta = TimeSpan.FromSeconds(Properties.Settings.Default.delayMinShots_s);
                        var gap = bomb.getAbsoluteStart().Subtract(lastEnd);
                        if (gap.CompareTo(delta) < 0)
                            errors.AppendLine(Langue.delayTooShortBetweenShot + " " + lastBombTir.Item.IndexTir + "'" + lastBombTir.Item.Name + "' (" + Helper.ToNiceTime(lastBombTir.Item.getAbsoluteStart()) + ") " + Langue.and + " " + tir.Item.IndexTir + "'" + tir.Item.Name + "' (" + Helper.ToNiceTime(tir.Item.getAbsoluteStart()) + ") : " + Helper.ToNiceTime(gap) +
                                " ...(" + Helper.ToNiceTime(delta) + ")");
                    }
                    lastEnd = bomb.getAbsoluteStart();
                    lastBombTir = bomb._Tir;
                }
                else if (bomb != null)
                {
                    // A non-bomb item that starts between the latest bomb's absolute start and its
                    // effect start, both ends included, gets a warning. Example: a bomb at 20 s
                    // with its effect at 23 s flags an item starting at 21 s.
                    if (start.CompareTo(bomb.getAbsoluteStart()) >= 0 && start.CompareTo(bomb.getEffectStart()) <= 0)
                        warnings.AppendLine(Langue.pauseevent + " " + tir.Item.IndexTir + "'" + tir.Item.Name + "' (" + Helper.ToNiceTime(tir.Item.getAbsoluteStart()) + ") " + Langue.occursDuringAnotherShot + " " + bomb.IndexTir + "'" + bomb.Name + "' (" + Helper.ToNiceTime(bomb.getAbsoluteStart()) + ") " + Langue.and + "(" + Helper.ToNiceTime(bomb.getEffectStart()) + ") ");
                }
            }

            foreach (var line in lineCounts)
            {
                if (line.Key > -1 && line.Value > 1)
                    warnings.AppendLine("Line " + line.Key.ToString("D3") + " " + Langue.isAssigned + " " + line.Value + " " + Langue.time);
            }

            // Unassigned bombs are one error line, with the singular or plural text chosen by the
            // count.
            if (lineCounts.ContainsKey(-1))
            {
                if (lineCounts[-1] == 1)
                    errors.AppendLine(lineCounts[-1].ToString() + " " + Langue.bombNotAssigned);
                else
                    errors.AppendLine(lineCounts[-1].ToString() + " " + Langue.bombsNotAssigned);
            }

            // An error is raised when neither a wave output nor an output stream exists.
            if (waveOut == null && mainOutputStream == null)
                errors.AppendLine(Langue.noAudioFile);

            if (fullTest)
            {
                var isConnected = false;
                try
                {
                    // These calls throw on failure. Any exception is logged and leaves isConnected
                    // false, which adds the port error. Lines already appended before the
                    // exception remain.
                    checkPort();
                    oxy_demandeConnexion();
                    if (useModeTir)
                    {
                        oxy_modeTirPc();

                        // The version is the first byte plus the second byte divided by ten.
                        // Example: 2 and 3 give 2.3.
                        var major = oxy_readEEPROM(1021u);
                        var minor = oxy_readEEPROM(1022u);
                        var version = major + minor / 10.0;
                        if (version < Parameters.TortefenMinimumVersion)
                            errors.AppendLine(Langue.tortefenVersionError + " " + version.ToString() + " < " + Parameters.TortefenMinimumVersion.ToString());

                        // Four bytes from consecutive EEPROM cells are joined by BitConverter,
                        // which is little-endian on usual Windows machines. Values outside
                        // 700000000 to 799999999 inclusive are an error.
                        var buff = new byte[4];
                        for (uint i = 0; i < 4; i++)
                            buff[i] = oxy_readEEPROM(1016u + i);
                        var serial = BitConverter.ToUInt32(buff, 0);
                        if (serial < 700000000 || serial > 799999999)
                            errors.AppendLine(Langue.tortefenSerialNumberError + " " + serial.ToString());
                    }

                    isConnected = true;
                }
                catch (Exception ex)
                {
                    log_d(ex.Message);
                }
                if (!isConnected)
                    errors.AppendLine(Langue.noCommPortAvailable + " : " + oxySerialPort.PortName);
            }

            // The flags come from the builders' lengths, so any appended line, even a blank one,
            // counts.
            errorTextBox.Text = errors.ToString().Trim();
            warningTextBox.Text = warnings.ToString().Trim();
            isErrors = errors.Length > 0;
            isWarnings = warnings.Length > 0;

            tabPageWarnings.ImageIndex = isWarnings ? 6 : -1;
            tabPageErrors.ImageIndex = isErrors ? 7 : -1;
            controlGroupBox.Enabled = !isErrors;
        }

        private void audioPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // The tooltip is reset only when X changes, so vertical moves do not call SetToolTip
            // again. The same pattern is used in the three handlers below.
            if (e.X != previousAudio)
            {
                var time = Parameters.PositionEcranToTimeSpan(e.X);                
                this.mainToolTip.SetToolTip(this.audioPictureBox, Helper.ToNiceTime(time));
                previousAudio = e.X;
            }
        }

        private void timeLinePictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.X != previousTimeline)
            {
                var time = Parameters.PositionEcranToTotalTimeSpan(e.X);
                this.mainToolTip.SetToolTip(this.timeLinePictureBox, Helper.ToNiceTime(time));
                previousTimeline = e.X;
            }
        }

        private void helperPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.X != previousHelper)
            {
                var time = Parameters.PositionEcranToTimeSpan(e.X);
                this.mainToolTip.SetToolTip(this.helperPictureBox, Helper.ToNiceTime(time));
                previousHelper = e.X;
            }
        }

        private void helperTopPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (previousHelperTop != e.X)
            {
                var time = Parameters.PositionEcranToTotalTimeSpan(e.X);
                this.mainToolTip.SetToolTip(this.helperTopPictureBox, Helper.ToNiceTime(time));
                previousHelperTop = e.X;
            }
        }

        private void timerBackup_Tick(object sender, EventArgs e)
        {
            // Auto-saves only in creator mode with the runner stopped. It writes beside the
            // project with the ".zip_opc_auto" extension. projectName and projectModified are not
            // changed, and the name ends in "auto", so there is no backup copy and no MRU entry.
            if (fireworksMode == eFireworksMode.eCreator &&
                runManager.RunnerMode == RunManager.eRunnerMode.RunnerStop)
                saveProjectWithName(Path.ChangeExtension(projectName, ".zip_opc_auto"));
        }

        private void cultureComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item text is expected as "tag : description", and the tag is the trimmed text
            // before the first colon. Example: "fr-FR : Français" gives "fr-FR". With no colon, or
            // a colon in first place, nothing is loaded, but the interface is still relocalized.
            var str = cultureComboBox.Items[cultureComboBox.SelectedIndex] as string;
            var idx = str.IndexOf(":");
            var tag = string.Empty;
            if (idx > 0)
                tag = str.Substring(0, idx).Trim();
            if (!string.IsNullOrEmpty(tag))
            {
                // The setting is stored before loading, so it keeps the new tag even if loading
                // fails.
                Properties.Settings.Default.localisation_tag = tag;
                if (!this.loadLanguage(Properties.Settings.Default.localisation_tag))
                {
                    // When loading fails, text produced from the Langue type by Helper.StaticSave
                    // is written to the localization file and loading is tried once more. A second
                    // failure only shows a message.
                    var generated = Helper.StaticSave(typeof(Langue));
                    using (var tw = new StreamWriter(getLocalizationFile()))
                    {
                        tw.Write(generated);
                    }
                    if (!this.loadLanguage(Properties.Settings.Default.localisation_tag))
                        CYMessageBox.Show(Langue.noLocalizationfile + " " + getLocalizationFile());
                }
            }
            this.localizeInterface();
        }

        /// <summary>
        /// Copies the current Langue strings onto controls, tooltips and dialogs, so it must run
        /// after a language is loaded. Only the first auto-save combo entry is localized.
        /// saveProjectAs sets the save dialog's Title again each time it opens.
        /// </summary>
        private void localizeInterface()
        {
            nextEventGroupBox.Text = Langue.nextEventGroupBox;
            previousEventGroupBox.Text = Langue.previousEventGroupBox;
            nowGroupBox.Text = Langue.nowGroupBox;
            controlGroupBox.Text = Langue.controlGroupBox;
            languageGroupBox.Text = Langue.culture;


            feuxSimulStartButton.Text = Langue.feuxSimulStart;
            feuxStartButton.Text = Langue.feuxStart;
            progStartButton.Text = Langue.progTortefen;
            cancelFireworksButton.Text = Langue.cancelFireworks;


            tortefenGroupBox.Text = Langue.Tortefen;
            portLabel.Text = Langue.commPort;
            checkButton.Text = Langue.checkTortefen;
            autoSaveGroupBox.Text = Langue.autoSave;
            autoSaveComboBox.Items[0] = Langue.never;
            runnerTabPage.Text = Langue.RunnerTab;
            tabPageErrors.Text = Langue.errorsTab;
            tabPageWarnings.Text = Langue.warningsTab;
            configurationTabPage.Text = Langue.configurationTab;

            mainToolTip.SetToolTip(mp3VolumeSlider, Langue.volume);
            addDelayToolStripMenuItem.Text = Langue.addADelay;
            addBombToolStripMenuItem.Text = Langue.addAnEffect;
            addUserToolStripMenuItem.Text = Langue.addUserAction;
            copierTirToolStripMenuItem.Text = Langue.copy;
            collerTirToolStripMenuItem.Text = Langue.paste;
            centerIciToolStripMenuItem.Text = Langue.centerHere;
            couperTirToolStripMenuItem.Text = Langue.cut;
            supprimerTirToolStripMenuItem.Text = Langue.delete;

            zoomAllToolStripButton.ToolTipText = Langue.zoomAll;
            zoomInToolStripButton.ToolTipText = Langue.zoomIn;
            zoomOutToolStripButton.ToolTipText = Langue.zoomOut;
            shiftLeftToolStripButton.ToolTipText = Langue.shiftLeft;
            shiftRightToolStripButton.ToolTipText = Langue.shiftRight;

            restartDisplayedToolStripButton.ToolTipText = Langue.audioRestart;
            rewindDisplayedToolStripButton.ToolTipText = Langue.audioRewind;
            pauseDisplayedToolStripButton.ToolTipText = Langue.audioPause;
            playDisplayedToolStripButton.ToolTipText = Langue.audioPlay;
            stopDisplayedToolStripButton.ToolTipText = Langue.audioStop;
            fastForwardDisplayedToolStripButton.ToolTipText = Langue.audioFastForward;
            endDisplayedToolStripButton.ToolTipText = Langue.audioEnd;
            mainToolTip.SetToolTip(rightVisuLabel, Langue.zoomEnd);
            mainToolTip.SetToolTip(leftVisuLabel, Langue.zoomStart);
            mainToolTip.SetToolTip(leftAudioLabel, Langue.audioStartMark);
            monoStereoToolStripButton.ToolTipText = Langue.monostrereo;
            addBombToolStripButton.ToolTipText = Langue.addAnEffect;
            addDelayToolStripButton.ToolTipText = Langue.addADelay;
            addUserToolStripButton.ToolTipText = Langue.addUserAction;
            reorganisationToolStripButton.ToolTipText = Langue.reorganisation;
            newProjectToolStripButton.ToolTipText = Langue.newProject;
            loadProjectToolStripButton.ToolTipText = Langue.openExistingProject;
            saveProjectToolStripSplitButton.ToolTipText = Langue.saveProject;
            saveProjectToolStripMenuItem.ToolTipText = Langue.saveProject;
            saveProjectAsToolStripMenuItem.ToolTipText = Langue.saveProjectAs;
            reportToolStripButton.ToolTipText = Langue.createReport;
            exportTirToolStripButton.ToolTipText = Langue.exportTortefenTir;
            couperToolStripButton.ToolTipText = Langue.cut;
            copierToolStripButton.ToolTipText = Langue.copy;
            collerToolStripButton.ToolTipText = Langue.paste;

            aboutToolStripButton.ToolTipText = Langue.about;
            ouvrirMP3ToolStripButton.ToolTipText = Langue.openMP3;

            restartToolStripButton.ToolTipText = Langue.audioRestart;
            rewindToolStripButton.ToolTipText = Langue.audioRewind;
            pauseToolStripButton.ToolTipText = Langue.audioPause;
            playToolStripButton.ToolTipText = Langue.audioPlay;
            stopToolStripButton.ToolTipText = Langue.audioStop;
            fastForwardToolStripButton.ToolTipText = Langue.audioFastForward;
            endToolStripButton.ToolTipText = Langue.audioEnd;

            projectSaveFileDialog.Filter = Langue.projectfilter;
            projectSaveFileDialog.Title = Langue.saveProjectTitle;
            projectOpenFileDialog.Filter = Langue.projectfilter;
            projectOpenFileDialog.Title = Langue.openProjectTitle;
            reportSaveFileDialog.Title = Langue.saveReportTitle;
            reportSaveFileDialog.Filter = Langue.reportFilter;
            settingsGroupBox.Text = Langue.settings;
            usePreTimeCheckBox.Text = Langue.usePreFire;
            audioGroupBox.Text = Langue.audioDelay;
            tirSaveFileDialog.Filter = Langue.oxyfileFilter;
            labelOxy.Text = Langue.oxyReaction;
            labelInterBomb.Text = Langue.interBomb;
        }
    }
}
