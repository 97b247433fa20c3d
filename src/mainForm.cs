/*
 * Part of the main form: it turns clicks into a selected cue (Tir), tracks which tool types the
 * clipboard holds, loads an audio track into an NAudio playback chain while caching samples for
 * drawing, and runs a timer-driven runner. Each tick, that runner keeps the audio in step with
 * runManager's clock, reacts to mode changes, sends firing commands in real mode, pauses on delay
 * and user cues, and updates the countdown labels. The methods share state through lastTir,
 * waveOut, mainOutputStream, volumeStream, dataCache and the Parameters window fields visuStart,
 * visuStop and durationMax. CreateWaveOut must run before CreateInputStream, and both before
 * waveOut.Init. The inRunner flag keeps a tick from running its body while another is still inside
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Data;
using System.Threading;
using System.IO.Ports;
using System.Security.Cryptography;

using NAudio.Wave;
using Ionic.Zip;

namespace cyteVik
{
    public partial class mainForm : Form
    {
        #region Various Helpers

        /// <summary>
        /// Read by updateDisplayMode, which shows tortefenTabPage only when this is Genetec.
        /// </summary>
        public eDisplayMode displayMode = eDisplayMode.Normal;

        /// <summary>
        /// Keeps the current visible width and centres it on the midpoint of the selected cue's
        /// absolute start and end. Each edge is clamped on its own, to 0 and to durationMax, so
        /// near either end the window can come out narrower. Example: cue 10 s to 14 s, window 20 s
        /// to 40 s: mid 12 s, half 10 s, so visuStart = max(0, 2 s) = 2 s and visuStop =
        /// min(durationMax, 22 s). Does nothing when no cue is selected.
        /// </summary>
        private void centerDisplayOnSelectedTir()
        {
            if (lastTir != null)
            {
                TimeSpan effectStart = lastTir.Item.getAbsoluteStart();
                TimeSpan effectEnd = lastTir.Item.getAbsoluteEnd();

                // Midpoint taken in ticks, so (start + end) / 2 rounds down to a whole tick.
                TimeSpan midTime = TimeSpan.FromTicks((((effectStart.Add(effectEnd)).Ticks) / 2));
                TimeSpan halfSize = TimeSpan.FromTicks((Parameters.visuStop.Subtract(Parameters.visuStart).Ticks) / 2);

                Parameters.visuStart = TimeSpan.FromTicks(Math.Max(0, (midTime.Subtract(halfSize)).Ticks));
                Parameters.visuStop = TimeSpan.FromTicks(Math.Min(Parameters.durationMax.Ticks, (midTime.Add(halfSize)).Ticks));
                updateTimeLine();
            }
        }

        /// <summary>
        /// Click handler shared by cue panels and labels; the clicked control's Tag is expected to
        /// hold its Tir.
        /// </summary>
        private void paneluser_Click(object sender, EventArgs e)
        {
            Panel pan = sender as Panel;
            if (lastTir != null)
            {
                // Any exception from unselecting the previous cue is swallowed, so a stale
                // selection cannot block the new one.
                try
                {
                    lastTir.Unselect();
                }
                catch (Exception)
                {
                }
            }

            // Cleared before the lookup, so a sender that is neither a Panel nor a Label, or whose
            // Tag holds no Tir, ends with no selection and an empty property grid.
            lastTir = null;

            if (pan != null)
            {
                lastTir = pan.Tag as Tir;
            }
            else
            {
                Label lbl = sender as Label;
                if (lbl != null)
                {
                    lastTir = lbl.Tag as Tir;
                }
            }

            if (lastTir != null)
            {
                lastTir.Select();
                // Moves the marker to the cue's effect start; the two helper boxes are refreshed
                // so the marker is redrawn there.
                CurrentMarker = lastTir.Item.getEffectStart();
                helperPictureBox.Refresh();
                helperTopPictureBox.Refresh();
                toolsPropertyGrid.SelectedObject = lastTir.Item;
            }
            else
            {
                toolsPropertyGrid.SelectedObject = null;
            }
            updateButtons();
            // Focus goes back to topsPanel after every click, whether or not a cue was found.
            topsPanel.Focus();
        }

        /// <summary>
        /// Unlike paneluser_Click, the property grid shows the tool itself rather than
        /// lastTir.Item, and it is set even when the tool has no _Tir. If the sender's Tag is not a
        /// ToolBase, the selection is left as it was and only the buttons are updated.
        /// </summary>
        private void tool_Click(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
            {
                ToolBase tool = c.Tag as ToolBase;
                if (tool != null)
                {
                    if (lastTir != null)
                    {
                        try
                        {
                            lastTir.Unselect();
                        }
                        catch (Exception)
                        {

                        }
                    }

                    lastTir = null;

                    if (tool != null)
                    {
                        lastTir = tool._Tir;
                    }
                    // Set before the null check on lastTir, so a tool without a Tir still appears
                    // in the grid while nothing is selected.
                    toolsPropertyGrid.SelectedObject = tool;
                    if (lastTir != null)
                    {
                        lastTir.Select();
                        CurrentMarker = lastTir.Item.getEffectStart();
                        helperPictureBox.Refresh();
                        helperTopPictureBox.Refresh();
                    }
                }
            }
            updateButtons();
            topsPanel.Focus();
        }

        /// <summary>
        /// Copy needs a selected cue; paste needs one of the three tool formats on the clipboard.
        /// </summary>
        private void ligneContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            copierTirToolStripMenuItem.Enabled = (lastTir != null);
            collerTirToolStripMenuItem.Enabled = isKnownClipboard();
        }

        /// <summary>
        /// Formats are keyed by the full type name and tested in the order BombTool, UserTool,
        /// DelayTool; the first match is written to format. When none match, false is returned and
        /// format keeps the value the caller passed in.
        /// </summary>
        private bool isKnownClipboard(ref Type format)
        {
            bool r = false;

            r = Clipboard.ContainsData(typeof(BombTool).FullName);

            if (r)
            {
                format = typeof(BombTool);
            }
            else
            {
                r = Clipboard.ContainsData(typeof(UserTool).FullName);
                if (r)
                {
                    format = typeof(UserTool);
                }
                else
                {
                    r = Clipboard.ContainsData(typeof(DelayTool).FullName);
                    if (r)
                    {
                        format = typeof(DelayTool);
                    }
                }
            }

            return r;
        }

        /// <summary>
        /// Same three-format test, without reporting which format matched.
        /// </summary>
        private bool isKnownClipboard()
        {
            return Clipboard.ContainsData(typeof(BombTool).FullName) || Clipboard.ContainsData(typeof(UserTool).FullName) || Clipboard.ContainsData(typeof(DelayTool).FullName);
        }

        /// <summary>
        /// Refreshes the toolbar: cut and copy need a selection, paste needs a known clipboard
        /// format.
        /// </summary>
        private void updateButtons()
        {
            couperToolStripButton.Enabled = (lastTir != null);
            copierToolStripButton.Enabled = (lastTir != null);
            collerToolStripButton.Enabled = isKnownClipboard();
        }

        /// <summary>
        /// Stops the splash thread once the form is visible, then records the cue panel's width for
        /// code that reads Parameters.panelWidth.
        /// </summary>
        private void mainForm_Shown(object sender, EventArgs e)
        {
            if (SplashThread != null)
            {
                SplashThread.Abort();
            }

            Parameters.panelWidth = topsPanel.Width;
        }

        private void addBombToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addABombWithSelecter();
        }

        private void addDelayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addATool(typeof(DelayTool));
            updateDisplayAfterNewTool();
        }

        private void addUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addATool(typeof(UserTool));
            updateDisplayAfterNewTool();
        }

        /// <summary>
        /// Common follow-up after any cue is added: marks the project modified, updates the
        /// caption, recomputes durationMax (which redraws the timeline only if it changed) and
        /// repaints every view.
        /// </summary>
        private void updateDisplayAfterNewTool()
        {
            projectModified = true;
            updateCaption();
            updateMaximumDuration();
            timeLinePictureBox.Refresh();
            audioPictureBox.Refresh();
            helperPictureBox.Refresh();
            helperTopPictureBox.Refresh();
        }
        #endregion
        #region File operations
        /// <summary>
        /// Chooses a decoder by the file name's extension, not by the stream's content. WAV goes to
        /// PCM (block-aligned) when needed, then to 16 bits when needed; MP3 is always converted to
        /// PCM and block-aligned. WaveChannel32 then yields 32-bit float frames, which the cache
        /// loop in loadmp3FromStream reads with BitConverter.ToSingle. As a side effect
        /// volumeStream is set to the same object, and callers use it for volume and for reading.
        /// Any other extension throws InvalidOperationException.
        /// </summary>
        NAudio.Wave.WaveStream CreateInputStream(string fileName, System.IO.Stream stream)
        {
            WaveChannel32 inputStream;
            if (fileName.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
            {
                NAudio.Wave.WaveStream readerStream = new WaveFileReader(stream);
                if (readerStream.WaveFormat.Encoding != WaveFormatEncoding.Pcm)
                {
                    readerStream = WaveFormatConversionStream.CreatePcmStream(readerStream);
                    readerStream = new BlockAlignReductionStream(readerStream);
                }
                if (readerStream.WaveFormat.BitsPerSample != 16)
                {
                    var format = new WaveFormat(readerStream.WaveFormat.SampleRate, 16, readerStream.WaveFormat.Channels);
                    readerStream = new WaveFormatConversionStream(format, readerStream);
                }
                inputStream = new WaveChannel32(readerStream);
            }
            else if (fileName.EndsWith(".mp3", StringComparison.OrdinalIgnoreCase))
            {
                NAudio.Wave.WaveStream readerStream = new Mp3FileReader(stream);
                NAudio.Wave.WaveStream pcmStream = WaveFormatConversionStream.CreatePcmStream(readerStream);
                NAudio.Wave.WaveStream blockAlignedStream = new BlockAlignReductionStream(pcmStream);
                inputStream = new WaveChannel32(blockAlignedStream);
            }
            else
            {
                throw new InvalidOperationException("Unsupported extension");
            }
            volumeStream = inputStream;

            return inputStream;
        }

        /// <summary>
        /// Same decoding chain as the stream overload, but the readers open the file by path
        /// themselves. The result is likewise assigned to volumeStream.
        /// </summary>
        NAudio.Wave.WaveStream CreateInputStream(string fileName)
        {
            WaveChannel32 inputStream;
            if (fileName.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
            {
                NAudio.Wave.WaveStream readerStream = new WaveFileReader(fileName);
                if (readerStream.WaveFormat.Encoding != WaveFormatEncoding.Pcm)
                {
                    readerStream = WaveFormatConversionStream.CreatePcmStream(readerStream);
                    readerStream = new BlockAlignReductionStream(readerStream);
                }
                if (readerStream.WaveFormat.BitsPerSample != 16)
                {
                    var format = new WaveFormat(readerStream.WaveFormat.SampleRate, 16, readerStream.WaveFormat.Channels);
                    readerStream = new WaveFormatConversionStream(format, readerStream);
                }
                inputStream = new WaveChannel32(readerStream);
            }
            else if (fileName.EndsWith(".mp3", StringComparison.OrdinalIgnoreCase))
            {
                NAudio.Wave.WaveStream readerStream = new Mp3FileReader(fileName);
                NAudio.Wave.WaveStream pcmStream = WaveFormatConversionStream.CreatePcmStream(readerStream);
                NAudio.Wave.WaveStream blockAlignedStream = new BlockAlignReductionStream(pcmStream);
                inputStream = new WaveChannel32(blockAlignedStream);
            }
            else
            {
                throw new InvalidOperationException("Unsupported extension");
            }
            volumeStream = inputStream;

            return inputStream;
        }

        /// <summary>
        /// Closes any existing device first, so there is only one WaveOut at a time. Window
        /// callbacks and a 300 ms buffer latency are used.
        /// </summary>
        void CreateWaveOut()
        {
            CloseWaveOut();
            var callbackInfo = NAudio.Wave.WaveCallbackInfo.NewWindow();
            var waveOut = new NAudio.Wave.WaveOut(callbackInfo);
            waveOut.DesiredLatency = 300;
            this.waveOut = waveOut;
        }

        /// <summary>
        /// Playback is stopped before the stream it reads is closed, and the device is disposed
        /// last; both fields are nulled so later checks see nothing loaded.
        /// </summary>
        void CloseWaveOut()
        {
            if (waveOut != null)
            {
                waveOut.Stop();
            }
            if (mainOutputStream != null)
            {
                mainOutputStream.Close();
                mainOutputStream = null;
            }

            if (waveOut != null)
            {
                waveOut.Dispose();
                waveOut = null;
            }
        }

        private void ouvrirToolStripButton_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the current track untouched.
            if (mp3OpenFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            loadmp3File(mp3OpenFileDialog.FileName);
        }

        /// <summary>
        /// Replaces the current track: the previous file stream is closed before the new one is
        /// opened read-only and handed to loadmp3FromStream.
        /// </summary>
        private void loadmp3File(string fileName)
        {
            try
            {
                // Set first because CreateInputStream, called later, picks the decoder from this
                // name's extension.
                mp3File = fileName;
                if (mp3Stream != null)
                {
                    mp3Stream.Close();
                    mp3Stream = null;
                }
                mp3Stream = new System.IO.FileStream(mp3File, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                loadmp3FromStream(mp3Stream);
            }
            catch (Exception ex)
            {
                // a refused track leaves no track behind, as clearProject does
                mp3File = string.Empty;
                if (mp3Stream != null)
                {
                    mp3Stream.Close();
                    mp3Stream = null;
                }
                // The error is shown and not rethrown, so the caller continues with no track
                // loaded.
                CYMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Stops both timers and sets GLockRefresh, so neither the runner nor the timeline paint
        /// touches half-built streams. It then builds the playback chain and scans the whole track
        /// once: it records each channel's peak into channelMax and copies frames into dataCache
        /// for drawing. After that it sets the visible window to the audio span. On failure it
        /// closes the device, restarts the runner timer and rethrows. In every case it hides the
        /// waiter, unlocks painting and redraws the timeline.
        /// </summary>
        private void loadmp3FromStream(System.IO.Stream fileStream)
        {
            try
            {
                GLockRefresh = true;
                runnerTimer.Stop();
                timerBackup.Stop();

                mp3Stream = fileStream;

                startWaiting(Langue.loading + " " + mp3File);
                // Must come before CreateInputStream and Init: CreateWaveOut also closes and nulls
                // the previous mainOutputStream.
                CreateWaveOut();
                mainOutputStream = CreateInputStream(mp3File, mp3Stream);
                waveOut.Init(mainOutputStream);
                // just let us be in the correct position already 
                volumeStream.Volume = 0;
                waveOut.Play();
                // tempo pour positionner le bon volume
                System.Threading.Thread.Sleep(50);
                waveOut.Stop();
                // Volume is restored from the slider only after the muted start-stop above.
                volumeStream.Volume = mp3VolumeSlider.Volume;
                // With WaveChannel32's 32-bit float stereo output this gives 4 bytes per channel
                // and 8 bytes per frame.
                bytesPerChannel = volumeStream.WaveFormat.BitsPerSample / 8;
                channelCount = volumeStream.WaveFormat.Channels;
                bytesPerSample = bytesPerChannel * channelCount;
                // Length in bytes of the 32-bit float stream, not of the file on disk.
                Int64 totalFileLength = volumeStream.Length;
                Int64 totalFileLengthMax = totalFileLength;
                // Only every coefReduced-th frame goes into the cache; the factor doubles until
                // the cache size is at most 500,000,000 bytes. Example: 1,200,000,000 bytes gives
                // coef 2 (600,000,000), then coef 4 (300,000,000), and the loop stops.
                coefReduced = 1;

                // Workaround . When more than 500 000 000. The position in file band seems to be broken
                while (totalFileLength > 500000000)
                {
                    coefReduced *= 2;
                    totalFileLength = totalFileLengthMax / coefReduced;
                }

                // Rounds the cache up to whole frames plus one frame. Example: 300,000,003 bytes /
                // 8 = 37,500,000.375 frames; 1 + that, truncated, is 37,500,001 frames, or
                // 300,000,008 bytes.
                double nbSamples = (double)totalFileLength / bytesPerSample;
                totalFileLength = (Int64)(1 + nbSamples) * bytesPerSample;

                Int64 readOffset = 0;
                byte[] chanVal = new byte[bytesPerChannel];

                volumeStream.Position = 0;
                channelMax = new float[channelCount];
                // The first frame sets the peaks directly; every later frame is compared with
                // them.
                bool dontCompare = true;
                // Starts at -1 so the first pass always reports 0 %.
                int lastProgress = -1;

                // Now prepare data cache for visu

                dataCache = null;
                dataCache = new byte[totalFileLength];
                displayCacheMin = null;

                volumeStream.Position = 0;
                readOffset = 0;
                // Each Read asks for exactly one frame, all channels together.
                long buffLength = bytesPerSample;
                byte[] buffer = new byte[buffLength];
                long posInCache = 0;

                // Walks the full stream length, not the reduced one, reading coefReduced frames
                // per outer pass. Progress is the share of bytes read so far; the waiter is
                // updated only when the whole percentage changes.
                while (readOffset < totalFileLengthMax)
                {
                    int newProgress = (int)(100.0 * ((double)readOffset / (double)totalFileLengthMax));
                    if (newProgress != lastProgress)
                    {
                        lastProgress = newProgress;
                        currentProgress = newProgress;
                        waiter.updateProgress(newProgress);
                    }

                    for (int incR = 0; incR < coefReduced; incR++)
                    {
                        volumeStream.Read(buffer, 0, (int)buffLength);

                        for (uint incChan = 0; incChan < channelCount; incChan++)
                        {

                            // Each channel's 4 bytes are reinterpreted as one float sample; its
                            // absolute value feeds that channel's peak.
                            Array.Copy(buffer, incChan * bytesPerChannel, chanVal, 0, bytesPerChannel);
                            float value = BitConverter.ToSingle(chanVal, 0);

                            if (dontCompare)
                            {
                                channelMax[incChan] = Math.Abs(value);
                            }
                            else
                            {
                                channelMax[incChan] = Math.Max(channelMax[incChan], Math.Abs(value));
                            }
                        }
                        dontCompare = false;

                        // Counts every frame read, cached or not, so the loop ends at the true
                        // stream length.
                        readOffset += buffLength;

                        // pour le cache on ne prend qu'une prise sur deux

                        if (incR == 0)
                        {
                            // Only the first frame of each group is cached: with coefReduced 4,
                            // frames 0, 4, 8 and so on. A failed copy is reported and the scan
                            // goes on.
                            try
                            {
                                Array.Copy(buffer, 0, dataCache, posInCache, buffLength);
                                posInCache += buffLength;
                            }
                            catch (Exception ex)
                            {
                                CYMessageBox.Show(ex.Message);
                            }
                        }
                    }
                }

                // The scan moved the read position to the end, so playback is rewound.
                mainOutputStream.Position = 0;
                updateMaximumDuration();

                // Visible window is set to exactly the audio span, from audioStart to audioStart
                // plus the track length.
                Parameters.visuStart = Parameters.audioStart;
                Parameters.visuStop = TimeSpan.FromMilliseconds((Parameters.audioStart.TotalMilliseconds) + (mainOutputStream.TotalTime.TotalMilliseconds));

                runnerTimer.Start();
                projectModified = true;
                // Called with null arguments, so its code runs as if the autosave choice had just
                // changed.
                autoSaveComboBox_SelectedIndexChanged(null, null);
                updateCaption();
            }
            catch
            {
                // Closes the device and output stream and restarts the runner before rethrowing;
                // loadmp3File then shows the message and forgets the file.
                CloseWaveOut();
                runnerTimer.Start();
                throw;
            }
            finally
            {
                // Runs on success and on failure, so painting is never left locked and the waiter
                // never stays open.
                StopWaiting();
                GLockRefresh = false;
                updateTimeLine();
            }
        }

        private void StopWaiting()
        {
            waiter.StopWaiter();
        }

        /// <summary>
        /// Progress is reset before the waiter opens, so it does not show the previous load's
        /// value.
        /// </summary>
        private void startWaiting(string s)
        {
            currentProgress = 0;
            waiter.updateTitle(s);
            waiter.StartWaiter();
        }

        private void updateMaximumDuration()
        {
            // durationMax becomes the later of the audio end plus 5 s and the end of the last cue,
            // or stays as it is with neither; the timeline is redrawn only when it changed.
            TimeSpan duration = Parameters.durationMax;
            // MinValue works as "absent": it loses in Math.Max when there is no audio or no cue.
            TimeSpan maxChrono = TimeSpan.MinValue;

            if (waveOut != null)
            {
                // Example: a 3:00 track starting at 0:10 gives 3:15; if the last cue ends at 3:20,
                // durationMax becomes 3:20.
                maxChrono = mainOutputStream.TotalTime.Add(Parameters.audioStart).Add(TimeSpan.FromSeconds(5));
            }

            TimeSpan maxTir = TimeSpan.MinValue;
            for (int incItem = 0; incItem < tirs.Count; incItem++)
            {
                // Uses each cue's absolute end, so the last-ending cue counts, not the last in the
                // list.
                maxTir = TimeSpan.FromTicks(Math.Max(maxTir.Ticks, tirs.Items[incItem].Item.getAbsoluteEnd().Ticks));
            }
            if (waveOut != null || tirs.Count > 0)
                Parameters.durationMax = TimeSpan.FromTicks(Math.Max(maxChrono.Ticks, maxTir.Ticks));

            if (duration != Parameters.durationMax)
            {
                updateTimeLine();
            }
        }

        #endregion
        #region Actions directes

        /// <summary>
        /// The slider only has an effect while a track is loaded; otherwise the value is picked up
        /// at the next load.
        /// </summary>
        private void mp3VolumeSlider_VolumeChanged(object sender, EventArgs e)
        {
            if (mainOutputStream != null)
            {
                volumeStream.Volume = mp3VolumeSlider.Volume;
            }
        }

        // Fonction appelée en permanence par un timer - elle update le run, les contrôles et l'affichage en fonction du mode en cours
        private void runnerTimer_Tick(object sender, EventArgs e)
        {
            progressionRunner();
        }

        /// <summary>
        /// Runs once per timer tick. It applies mode changes, advances the clock, keeps the audio
        /// in step, fires or pauses on cues that have just passed and updates the labels.
        /// </summary>
        private void progressionRunner()
        {
            DateTime now = DateTime.Now;

            // Set inside the guarded block, but the cancel handler is only called after inRunner
            // is released.
            bool needCancelFirework = false;

            // verrou anti rentrance
            if (!inRunner)
            {
                inRunner = true;
                // Captured before runManager.update() runs, so this tick's audio sync sees the
                // motion recorded before the update.
                bool motion = runManager.MotionRegistered;
                // Runs only on the tick after a mode change. Play in real mode first checks the
                // port and asks for a connection, and a failure stops the runner. Stop in real
                // mode ends the connection, then always returns the form to creator mode.
                if (runManager.RunnerModeUpdated)
                {
                    switch (runManager.RunnerMode)
                    {
                        case RunManager.eRunnerMode.RunnerPlay:
                            // Starting play drops any pending delay wait.
                            fireworksWaitUntil = DateTime.MinValue;
                            bool startOk = false;

                            if (fireworksMode == eFireworksMode.eReal)
                            {
                                try
                                {
                                    checkPort();
                                    oxy_demandeConnexion();
                                    startOk = true;
                                }
                                catch (Exception ex)
                                {
                                    runManager.stop();
                                    log_d(ex.Message);
                                }
                            }
                            else
                            {
                                startOk = true;
                            }

                            // Button colours change only when the start succeeded; after a failure
                            // the runner was stopped, and the next tick sees that mode change.
                            if (startOk)
                            {
                                previousEventLabel.Text = Langue.waitingEvent;
                                nextEventLabel.Text = Langue.notyet;
                                playToolStripButton.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
                                playDisplayedToolStripButton.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
                                pauseToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                                pauseDisplayedToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                                stopToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                                stopDisplayedToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                            }
                            break;
                        case RunManager.eRunnerMode.RunnerPause:
                            playToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                            playDisplayedToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                            pauseToolStripButton.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
                            pauseDisplayedToolStripButton.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
                            stopToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                            stopDisplayedToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                            break;
                        case RunManager.eRunnerMode.RunnerStop:
                            playToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                            playDisplayedToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                            pauseToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                            pauseDisplayedToolStripButton.BackColor = Color.FromKnownColor(KnownColor.Control);
                            stopToolStripButton.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
                            stopDisplayedToolStripButton.BackColor = Color.FromKnownColor(KnownColor.ControlDark);

                            if (fireworksMode == eFireworksMode.eReal)
                            {
                                try
                                {
                                    checkPort();
                                    oxy_finConnexion();
                                }
                                catch (Exception ex)
                                {
                                    log_d(ex.Message);
                                }
                            }
                            // Reached after every stop, whatever mode was active: real and
                            // simulation runs always end back in creator mode.
                            fireworksMode = eFireworksMode.eCreator;
                            updateFireworksButtons();
                            break;
                    }
                }

                runManager.update();

                // Affichage label maitre
                string time = Helper.ToNiceTime(runManager.CurrentRunner);
                directTimeLabel.Text = time;
                directTimeBigLabel.Text = time;

                // Mise à jour de l'audio
                if ((waveOut != null) && (mainOutputStream != null))
                {
                    switch (runManager.RunnerMode)
                    {
                        case RunManager.eRunnerMode.RunnerPlay:
                            {
                                TimeSpan runningTime = runManager.CurrentRunner;

                                // Before audioStart the track is silent: playback stops and
                                // rewinds to zero, so it restarts from the beginning once the
                                // runner reaches audioStart.
                                if (runningTime.CompareTo(Parameters.audioStart) < 0)
                                {
                                    if (waveOut.PlaybackState != PlaybackState.Stopped)
                                    {
                                        waveOut.Stop();
                                        mainOutputStream.CurrentTime = TimeSpan.Zero;
                                    }
                                }
                                else
                                {
                                    if (waveOut.PlaybackState != PlaybackState.Playing)
                                    {
                                        // Track position is the runner time minus audioStart.
                                        // Example: runner 1:05 with audioStart 0:05 seeks to 1:00.
                                        TimeSpan adjustRunner = runManager.CurrentRunner.Subtract(Parameters.audioStart);
                                        mainOutputStream.CurrentTime = adjustRunner;

                                        // Starts muted and then restores the slider volume; the
                                        // position is set again afterwards (see the comment
                                        // below).
                                        volumeStream.Volume = 0;
                                        waveOut.Play();
                                        volumeStream.Volume = mp3VolumeSlider.Volume;
                                        // au cas ou on ne soit pas exactement là ou on devrait..
                                        mainOutputStream.CurrentTime = adjustRunner;
                                    }
                                    else
                                    {
                                        // After a jump of the runner the audio is moved to it
                                        // directly and the regulator is reset, so the old drift
                                        // history is dropped.
                                        if (motion)
                                        {
                                            mainOutputStream.CurrentTime = runManager.CurrentRunner.Subtract(Parameters.audioStart);
                                            _regul.Reset();
                                        }
                                        else
                                        {
                                            // Otherwise the drift (runner time minus the audio's
                                            // position, minus audioStart) is pushed into _regul.
                                            // When Push returns true, the runner is moved to the
                                            // audio's timeline plus _regul.Value, so the clock
                                            // follows the audio rather than the other way round.
                                            if (_regul.Push(runManager.CurrentRunner.TotalMilliseconds - mainOutputStream.CurrentTime.TotalMilliseconds - Parameters.audioStart.TotalMilliseconds))
                                            {
                                                runManager.CurrentRunner = TimeSpan.FromMilliseconds(_regul.Value) + mainOutputStream.CurrentTime.Add(Parameters.audioStart);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case RunManager.eRunnerMode.RunnerPause:
                            waveOut.Stop();
                            break;
                        case RunManager.eRunnerMode.RunnerStop:
                            waveOut.Stop();
                            break;
                    }
                    // Helper views are redrawn every tick while audio is loaded, so the play
                    // cursor follows the runner.
                    helperPictureBox.Refresh();
                    helperTopPictureBox.Refresh();
                }

                if ((fireworksMode == eFireworksMode.eReal) || fireworksMode == eFireworksMode.eSimulation)
                {
                    // MinValue means "no delay pending". Once a pending wait time has passed, it
                    // is cleared and play resumes, in real and simulation modes only.
                    if (fireworksWaitUntil.CompareTo(now) <= 0 && (fireworksWaitUntil.CompareTo(DateTime.MinValue) != 0))
                    {
                        fireworksWaitUntil = DateTime.MinValue;
                        runManager.play();
                    }
                }
                else
                {
                    // In creator mode a held shift flag repeats the shift action on every tick;
                    // left wins when both are set.
                    if (enableLeftShift)
                    {
                        shiftLeftToolStripButton_Click(null, null);
                    }
                    else if (enableRightShift)
                    {
                        shiftRightToolStripButton_Click(null, null);
                    }
                }

                // The cue that comes next after the runner's current time.
                Tir nextTir = tirs.NextTir(runManager.CurrentRunner);

                // First tick, or after the list emptied: nothing counts as passed until
                // expectedTir has a value.
                if (expectedTir == null)
                {
                    expectedTir = nextTir;
                }

                // Red flash timing: an event sets CountDownColor to 10, each tick lowers it by
                // one, and at 0 the red labels go back to transparent.
                if ((nextEventLabel.BackColor == Color.Red) && (CountDownColor == 0))
                {
                    directTimeBigLabel.BackColor = Color.Transparent;
                    nextEventLabel.BackColor = Color.Transparent;
                }
                else
                {
                    if (CountDownColor > 0)
                    {
                        CountDownColor--;
                    }
                }

                // A cue counts as just passed when the cue that was next on the last tick is no
                // longer next.
                if (expectedTir != null)
                {
                    if ((fireworksMode == eFireworksMode.eCreator) && (nextTir != null))
                    {
                        // detect tir swap to force change expectedTir even if it is in the past
                        if (expectedTir.Item.getAbsoluteStart().CompareTo(nextTir.Item.getAbsoluteStart()) > 0)
                        {
                            expectedTir = nextTir;
                        }
                    }

                    if (expectedTir != nextTir)
                    {
                        // The passed cue moves to the "previous" label, and both time labels start
                        // the red flash.
                        previousEventLabel.Text = "[" + expectedTir.Item.IndexTir + "] :" + Helper.ToNiceTime(expectedTir.Item.getAbsoluteStart()) + " " + expectedTir.Item.Name + Environment.NewLine + expectedTir.Item.getEffectInfo();
                        nextEventLabel.BackColor = Color.Red;
                        directTimeBigLabel.BackColor = Color.Red;
                        CountDownColor = 10;

                        Type expectedType = expectedTir.Item.GetType();
                        // In real mode a bomb cue checks the port, switches the device to PC
                        // firing mode if the connection check fails, then sends the fire command
                        // for that bomb's line. Errors are only logged, so the run goes on.
                        if (expectedType == typeof(BombTool))
                        {
                            if (fireworksMode == eFireworksMode.eReal)
                            {
                                try
                                {
                                    checkPort();
                                    if (!oxy_verifConnect())
                                    {
                                        oxy_modeTirPc();
                                    }
                                    oxy_cmdTirPc(((BombTool)expectedTir.Item).Ligne);
                                }
                                catch (Exception ex)
                                {
                                    log_d(ex.Message);
                                }
                            }
                        }
                        else
                        {
                            // Outside creator mode a delay cue pauses the runner until now plus
                            // its Duration; the check near the top of each tick then resumes play.
                            // A user cue pauses only while playing, and the firework run is
                            // cancelled after the guard is released.
                            if (fireworksMode != eFireworksMode.eCreator)
                            {
                                if (expectedType == typeof(DelayTool))
                                {
                                    fireworksWaitUntil = now.Add(((DelayTool)expectedTir.Item).Duration);
                                    runManager.pause();
                                }
                                else if ((expectedType == typeof(UserTool)) && (runManager.RunnerMode == RunManager.eRunnerMode.RunnerPlay))
                                {
                                    runManager.pause();
                                    needCancelFirework = true;
                                }
                            }
                        }
                    }
                }

                if (nextTir != null)
                {
                    // Time left before the next cue on the runner's clock.
                    TimeSpan timeNextEvent = nextTir.Item.getAbsoluteStart().Subtract(runManager.CurrentRunner);

                    // While a delay is pending, the countdown grows by the remaining wait.
                    if (fireworksWaitUntil.CompareTo(DateTime.MinValue) != 0)
                    {
                        // Example: next cue at 2:00, runner at 1:50, 3 s of delay still to wait:
                        // countdown shows 13 s.
                        timeNextEvent = timeNextEvent.Add(fireworksWaitUntil.Subtract(now));
                    }

                    nextEventLabel.Text = "[" + nextTir.Item.IndexTir + "] :" + nextTir.Item.Name + " " + Helper.ToNiceTime(nextTir.Item.getAbsoluteStart()) + Environment.NewLine + nextTir.Item.getEffectInfo();
                    countDownLabel.Text = Helper.ToNiceTime(timeNextEvent);
                }
                else
                {
                    nextEventLabel.Text = Langue.none;
                    countDownLabel.Text = "00:00:00.0";
                }
                // Kept for the next tick, where a change of the next cue is taken as the previous
                // one having passed.
                expectedTir = nextTir;
                // Released before the deferred cancel below, so the cancel handler runs outside
                // the guarded block.
                inRunner = false;
            }

            if (needCancelFirework)
            {
                cancelFireworksButton_Click(null, null);
            }
        }
        #endregion
        #region Boutons:
        // ce sédule... se joue...
        private void playToolStripButton_Click(object sender, EventArgs e)
        {
            // Playing from this button always runs in creator mode, so no commands are sent. Cues
            // are reordered first, and the project is marked modified only if their order changed.
            fireworksMode = eFireworksMode.eCreator;
            if (tirs.reorderTir(false))
            {
                projectModified = true;
                updateCaption();
            }

            runManager.PlayMode = RunManager.ePlayMode.PlayAll;
            runManager.play();
        }

        private void rewindToolStripButton_Click(object sender, EventArgs e)
        {
            // Like every transport button here, it sets PlayAll before the action.
            runManager.PlayMode = RunManager.ePlayMode.PlayAll;
            runManager.rewind();
        }

        private void pauseToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayAll;
            runManager.pause();
        }

        private void stopToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayAll;
            runManager.stop();
        }

        private void fastForwardToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayAll;
            runManager.fastForward();
        }

        /// <summary>
        /// Only suspends and resumes layout, which triggers a relayout of the panel.
        /// </summary>
        private void addLigneToolStripButton_Click(object sender, EventArgs e)
        {
            topsPanel.SuspendLayout();
            topsPanel.ResumeLayout();
        }

        private void restartToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayAll;
            runManager.restart();
        }

        private void endToolStripButton_Click(object sender, EventArgs e)
        {
            runManager.PlayMode = RunManager.ePlayMode.PlayAll;
            runManager.end();
        }

        #endregion
        #region Main Form Events and others
        /// <summary>
        /// projectContinueProcess decides whether closing goes on. If it does, audio is closed,
        /// user parameters are saved and an open port gets an end-of-connection command before
        /// closing. Port errors are only logged and do not stop the form from closing. If it does
        /// not, the close is cancelled.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (projectContinueProcess())
            {
                CloseWaveOut();
                e.Cancel = false;
                saveUserParameter();

                try
                {
                    if (oxySerialPort.IsOpen)
                    {
                        checkPort();
                        oxy_finConnexion();
                        oxySerialPort.Close();
                    }
                }
                catch (Exception ex)
                {
                    log_d(ex.Message);
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
        private void toolsPropertyGrid_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After an edit in the grid the selected tool rebuilds its content, size and cue info, and
        /// the marker moves to its effect start. Cues are then reordered, and the project is marked
        /// modified only if their order changed.
        /// </summary>
        private void toolsPropertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            ToolBase tool = toolsPropertyGrid.SelectedObject as ToolBase;
            if (tool != null)
            {
                tool.updateContent();
                tool.UpdateSize();
                tool._Tir.UpdateInfos();
                CurrentMarker = tool.getEffectStart(); // center all on current value
                audioPictureBox.Refresh();
                helperPictureBox.Refresh();
            }

            if (tirs.reorderTir(true))
            {
                projectModified = true;
                updateCaption();
            }
            // ugly hack to avoid refresh the grid
            toolsPropertyGrid.SelectedObject = tool;
        }
        #endregion
        #region Tools management

        /// <summary>
        /// New cues are placed at the middle of the visible window. Example: window 20 s to 40 s
        /// puts the cue at 30 s. The panel's background image is removed first.
        /// </summary>
        private Tir addATool(Type t)
        {
            cleanBackground();
            TimeSpan displayWidth = Parameters.visuStop.Subtract(Parameters.visuStart);
            TimeSpan dftPosition = TimeSpan.FromSeconds(Parameters.visuStart.TotalSeconds + displayWidth.TotalSeconds / 2);
            return tirs.Add(dftPosition, t);
        }

        private void cleanBackground()
        {
            if (topsPanel.BackgroundImage != null)
                topsPanel.BackgroundImage = null;
        }
        #endregion

        /// <summary>
        /// The tab is always removed first, so adding it back never creates a duplicate; it is
        /// shown only in Genetec mode.
        /// </summary>
        private void updateDisplayMode()
        {
            mainTabControl.TabPages.Remove(tortefenTabPage);
            if (displayMode == eDisplayMode.Genetec)
            {
                mainTabControl.TabPages.Add(tortefenTabPage);
            }
        }

        private void addBombToolStripButton_Click(object sender, EventArgs e)
        {
            addABombWithSelecter();
        }
        /// <summary>
        /// Refreshes the selector's data and stops if the dialog is not accepted. Otherwise it
        /// creates a bomb cue at the window centre with the chosen name, duration and information.
        /// Pre-fire time is copied only when usePreTimeCheckBox is checked, and is zero otherwise.
        /// The new bomb then becomes the selected cue and the view is centred on it.
        /// </summary>
        private void addABombWithSelecter()
        {
            bombSelecter.loadDataSet();

            if (bombSelecter.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Tir bomb = addATool(typeof(BombTool));
            bomb.Item.Name = bombSelecter.LastName;
            bomb.Item.Duration = bombSelecter.LastDuration;
            if (usePreTimeCheckBox.Checked)
            {
                ((BombTool)bomb.Item).BombStartBefore = bombSelecter.LastPreFire;
            }
            else
            {
                ((BombTool)bomb.Item).BombStartBefore = TimeSpan.Zero;
            }
            bomb.Item.Information = bombSelecter.LastInformation;

            bomb.UpdateBackColor();
            bomb.UpdateInfos();
            bomb.UpdateSize();
            updateDisplayAfterNewTool();
            // Scrolls the cue panel so the new bomb's drawing is visible.
            topsPanel.ScrollControlIntoView(bomb.Pdessin);

            if (lastTir != null)
            {
                try
                {
                    lastTir.Unselect();
                }
                catch (Exception)
                {
                }
            }

            lastTir = bomb;

            if (lastTir != null)
            {
                lastTir.Select();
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

        private void addDelayToolStripButton_Click(object sender, EventArgs e)
        {
            addATool(typeof(DelayTool));
            updateDisplayAfterNewTool();
        }

        private void addUserToolStripButton_Click(object sender, EventArgs e)
        {
            addATool(typeof(UserTool));
            updateDisplayAfterNewTool();
        }

        #region Display and drawing
        /// <summary>
        /// Draws the whole-project overview. Painting is skipped while GLockRefresh is set, during
        /// a load, and a width of 10 px or less leaves it plain black. Times map to pixels as width
        /// × t / durationMax, rounded. Example: width 800, durationMax 200 s, visuStart 50 s gives
        /// x = 200.
        /// </summary>
        private void timeLinePictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (GLockRefresh)
            {
                return;
            }

            // GInside counts paints in progress; it is lowered again on both exits.
            GInside++;
            timeLinePictureBox.SuspendLayout();
            Graphics g = e.Graphics;
            g.Clear(Color.Black);

            int width = timeLinePictureBox.Width;

            if (width <= 10)
            {
                timeLinePictureBox.ResumeLayout();
                GInside--;
                return;
            }

            int visuXStart = (int)(0.5 + (width * Parameters.visuStart.TotalMilliseconds) / Parameters.durationMax.TotalMilliseconds);
            int visuXStop = (int)(0.5 + (width * Parameters.visuStop.TotalMilliseconds) / Parameters.durationMax.TotalMilliseconds);

            // Labels are centred on their x position.
            leftVisuLabel.Left = visuXStart - leftVisuLabel.Width / 2;
            rightVisuLabel.Left = visuXStop - rightVisuLabel.Width / 2;
            // Zoom bounds are drawn inset by 4 px at both ends.
            g.DrawLine(Parameters.Maroon_pen, visuXStart + 4, YMinZoom, visuXStop - 4, YMinZoom);
            g.DrawLine(Parameters.Maroon_pen, visuXStart + 4, YMaxZoom, visuXStop - 4, YMaxZoom);

            int xAudioStart = (int)(0.5 + (width * Parameters.audioStart.TotalMilliseconds) / Parameters.durationMax.TotalMilliseconds);
            leftAudioLabel.Left = xAudioStart - leftAudioLabel.Width / 2;
            // The audio span bar is drawn only when a track is loaded.
            if (waveOut != null)
            {
                int xAudioEnd = (int)(0.5 + (width * (Parameters.audioStart.TotalMilliseconds + mainOutputStream.TotalTime.TotalMilliseconds)) / Parameters.durationMax.TotalMilliseconds);
                g.DrawLine(Parameters.LightSeaGreen_pen, xAudioStart, 16, xAudioEnd, 16);
            }

            g.DrawLine(Parameters.Gray_pen, 0, YSeparation, width, YSeparation);

            // all events
            TimeSpan[] allEvents;
            int allEventsCount;
            GetAllEvents(out allEvents, out allEventsCount);

            // Each cue's effect start is drawn as a 4 × 4 square centred on its x.
            for (int incEvent = 0; incEvent < allEventsCount; incEvent++)
            {
                TimeSpan t = allEvents[incEvent];
                int posDot = (int)(0.5 + (width * t.TotalMilliseconds) / Parameters.durationMax.TotalMilliseconds);
                g.DrawRectangle(Parameters.LightGreen_pen, posDot - 2, YEvents, 4, 4);
            }
            timeLinePictureBox.ResumeLayout();
            GInside--;
        }

        /// <summary>
        /// Fills one slot per cue with its effect start, not its absolute start, so the count
        /// returned always equals the array length.
        /// </summary>
        private void GetAllEvents(out TimeSpan[] AllEvents, out int allEventsCount)
        {
            AllEvents = new TimeSpan[tirs.Items.Count];
            allEventsCount = 0;

            for (int incTir = 0; incTir < tirs.Items.Count; incTir++)
            {
                Tir t = tirs.Items[incTir];
                AllEvents[allEventsCount] = t.Item.getEffectStart();
                allEventsCount++;
            }
        }
        #endregion
    } // end class
} // end namespace
