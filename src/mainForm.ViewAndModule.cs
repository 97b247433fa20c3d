/*
 * Renders the audio timeline and talks to a serial-connected device. When the view parameters
 * change, the waveform is rebuilt into a per-pixel min/max cache read from float samples in
 * dataCache; otherwise each paint reuses it, and markers for tools whose effect time is visible
 * are drawn on top. Zoom and shift handlers move the visible window
 * (Parameters.visuStart/visuStop), and updateTimeLine repositions the labels and invalidates the
 * picture boxes. The cache arrays, the firstIndex/lastIndex bounds and the isFirst/isLast flags
 * are shared between StillSameAudioParameters, which resets them, and displayAudioAmplitude, which
 * fills them. The serial commands expect checkPort, then oxy_demandeConnexion, then queries, then
 * oxy_finConnexion, and each reply status is checked by oxy_check.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Drawing.Drawing2D;
using NAudio.Wave;
using System.Threading;


namespace cyteVik
{
    public partial class mainForm : Form
    {
        #region cache affichage

        /// <summary>
        /// Fills parallel arrays sized to every item, but only the first visibleEventsCount entries
        /// are meaningful. An item qualifies when its effect start lies in [visuStart, visuStop],
        /// both ends included, and its runtime type is exactly BombTool, so subclasses are excluded
        /// by the GetType equality.
        /// </summary>
        private void GetVisibleEventsBombs(out TimeSpan[] VisibleEventsStarts, out TimeSpan[] VisibleEventsEffects, out int visibleEventsCount, out int[] VisibleId, out int[] VisibleLigne)
        {
            VisibleEventsStarts = new TimeSpan[tirs.Items.Count];
            VisibleEventsEffects = new TimeSpan[tirs.Items.Count];
            VisibleId = new int[tirs.Items.Count];
            VisibleLigne = new int[tirs.Items.Count];

            visibleEventsCount = 0;
            TimeSpan effectStart;
            foreach (Tir tir in tirs.Items)
            {
                effectStart = tir.Item.getEffectStart();
                if (effectStart.CompareTo(Parameters.visuStart) >= 0 && effectStart.CompareTo(Parameters.visuStop) <= 0 && tir.Item.GetType() == typeof(BombTool))
                {
                    // The start is clamped to the window's left edge, so a bomb that begins before
                    // the view still gets a circle, drawn at the edge. For example, with visuStart
                    // 10 s and an absolute start of 8 s, 10 s is stored.
                    VisibleEventsStarts[visibleEventsCount] = TimeSpan.FromTicks(Math.Max(Parameters.visuStart.Ticks, tir.Item.getAbsoluteStart().Ticks));
                    VisibleEventsEffects[visibleEventsCount] = effectStart;
                    VisibleId[visibleEventsCount] = tir.Item.IndexTir;
                    // A Ligne of -1 is drawn later as a pink "x" instead of a number.
                    VisibleLigne[visibleEventsCount] = ((BombTool)tir.Item).Ligne;
                    ++visibleEventsCount;
                }
            }
        }

        /// <summary>
        /// Complement of GetVisibleEventsBombs, using the same inclusive window test but keeping
        /// every item whose type is not exactly BombTool. Only the effect start and the index are
        /// collected.
        /// </summary>
        private void GetVisibleEventsOthers(out TimeSpan[] VisibleEvents, out int visibleEventsCount, out int[] VisibleId)
        {
            VisibleEvents = new TimeSpan[tirs.Items.Count];
            VisibleId = new int[tirs.Items.Count];

            visibleEventsCount = 0;
            TimeSpan effectStart;
            foreach (Tir tir in tirs.Items)
            {
                effectStart = tir.Item.getEffectStart();
                if (effectStart.CompareTo(Parameters.visuStart) >= 0 && effectStart.CompareTo(Parameters.visuStop) <= 0 && tir.Item.GetType() != typeof(BombTool))
                {
                    VisibleEvents[visibleEventsCount] = effectStart;
                    VisibleId[visibleEventsCount] = tir.Item.IndexTir;
                    ++visibleEventsCount;
                }
            }
        }

        #endregion

        /// <summary>
        /// Vérifie si les paramètres du cache affichage ont changés. Si c'est le cas, le cache est invalidé avant d'être reconstruit.
        /// </summary>
        /// <param name="VisuWidth"></param>
        /// <returns></returns>
        private bool StillSameAudioParameters(int VisuWidth)
        {
            // Each comparison checks a live value against the snapshot taken at the last rebuild;
            // any single difference makes the result false.
            bool same = (0 == Parameters.audioStart.CompareTo(cacheAudioStart));

            same &= 0 == mainOutputStream.TotalTime.CompareTo(cacheTotalTime);
            same &= (timeLinePictureBox.Width == cachePictureWidth);
            same &= (channelCount == cacheChannelCount);
            same &= (0 == Parameters.visuStart.CompareTo(cacheVisuStart));
            same &= (0 == Parameters.visuStop.CompareTo(cacheVisuStop));
            // Null arrays force false, so the first paint always allocates and builds the cache.
            same &= (displayCacheMin != null && displayCacheMax != null);
            same &= cacheMono == Parameters.isMono;

            // Length of a 2-D array counts all its elements, so 2 channels at 800 px must give
            // 1600. This is checked only when both arrays exist.
            if (same)
            {
                same &= (displayCacheMin.Length == channelCount * VisuWidth);
                same &= (displayCacheMax.Length == channelCount * VisuWidth);
            }

            if (!same)
            {
                // The snapshot is taken here, so the next paint with unchanged parameters returns
                // true and skips the rebuild.
                cacheAudioStart = Parameters.audioStart;
                cacheTotalTime = mainOutputStream.TotalTime;
                cachePictureWidth = timeLinePictureBox.Width;
                cacheChannelCount = channelCount;
                cacheVisuStart = Parameters.visuStart;
                cacheVisuStop = Parameters.visuStop;
                // New arrays are zero-filled, so columns that get no valid data keep Y 0.
                displayCacheMin = new int[channelCount, VisuWidth];
                displayCacheMax = new int[channelCount, VisuWidth];
                cacheMono = Parameters.isMono;

                //invalidation des indexes de start/stop
                isLast = false;
                isFirst = false;
                // With lastIndex -1 the drawing loops are empty until displayAudioAmplitude sets
                // new bounds during its rebuild.
                lastIndex = -1;
                firstIndex = 0;
            }
            return same;
        }

        /// <summary>
        /// Affiche les amplitudes audio.
        /// </summary>
        /// <param name="g"></param>
        private void displayAudioAmplitude(Graphics g, int VisuWidth, Pen[] pUp, Pen[] pDown)
        {
            // These hold the previous column's Y per channel for the connecting lines. They are
            // fresh on each call, and the loops skip connectors on the first drawn column, so
            // their zero start never shows.
            int[] OldY_Left = new int[channelCount];
            int[] OldY_Right = new int[channelCount];

            // A false result means StillSameAudioParameters has already reallocated the cache and
            // reset the bounds and flags, so the whole width is recomputed.
            if (!StillSameAudioParameters(VisuWidth))
            {
                int[] iMax = new int[channelCount];
                int[] iMin = new int[channelCount];

                TimeSpan currentTS;
                // Starting prevTS at column 0 makes column 0's sample window as narrow as allowed,
                // a half-width of 1.
                TimeSpan prevTS = Parameters.PositionEcranToTimeSpan(0);

                firstIndex = 0;
                // lastIndex stays at the full width unless a column with no data follows a valid
                // one.
                lastIndex = VisuWidth;
                for (int i = 0; i < VisuWidth; ++i)
                {
                    currentTS = Parameters.PositionEcranToTimeSpan(i);

                    // A column is valid only when both its time and the previous column's time
                    // fall inside the audio and channel 0 yielded at least one sample.
                    bool isValid = TimeSpanToDataMinMax(currentTS, ref iMin, ref iMax, prevTS);

                    if (isValid)
                    {
                        // The first valid column becomes firstIndex. For example, if audio only
                        // begins under pixel 120, columns 0–119 are invalid and drawing starts at
                        // 120.
                        if (!isFirst)
                        {
                            firstIndex = i;
                            isFirst = true;
                        }
                        for (int j = 0; j < channelCount; ++j)
                        {
                            displayCacheMin[j, i] = iMin[j];
                            displayCacheMax[j, i] = iMax[j];
                        }
                    }
                    else
                    {
                        // The first invalid column after a valid one closes the range. Because
                        // isLast then stays true, valid columns after a gap are still cached but
                        // fall outside firstIndex..lastIndex.
                        if (!isLast)
                        {
                            if (isFirst)
                            {
                                lastIndex = i;
                                isLast = true;
                            }
                        }
                    }
                    prevTS = currentTS;
                }

                // tirs.UpdateSize runs only after a rebuild, not on every paint.
                tirs.UpdateSize();
            }

            /* affichage des amplitudes */
            
            if (Parameters.isMono)
            {
                // Mono mode merges the cached values of channels 0 and 1 per column with GreatAbs
                // and draws them all with channel 0's pens.
                int greatMin;
                int greatMax;
                for (int i = firstIndex; i < lastIndex; ++i)
                {
                    // The cache holds screen Y coordinates, so GreatAbs compares the absolute
                    // values of these coordinates.
                    greatMin = GreatAbs(displayCacheMin[0, i], displayCacheMin[1, i]);
                    greatMax = GreatAbs(displayCacheMax[0, i], displayCacheMax[1, i]);
                    // Each column draws two connectors from the previous column with pDown (one
                    // for the min edge, one for the max edge), then a vertical min-to-max bar with
                    // pUp.
                    if (i > firstIndex)
                    {
                        g.DrawLine(pDown[0], i - 1, OldY_Left[0], i, greatMin);
                        g.DrawLine(pDown[0], i - 1, OldY_Right[0], i, greatMax);
                    }
                    OldY_Left[0] = greatMin;
                    OldY_Right[0] = greatMax;
                    g.DrawLine(pUp[0], i, greatMin, i, greatMax);
                }
            }
            else
            {
                // Each channel is drawn at its own cached Y values with its own pens, so the
                // channels keep separate outlines.
                for (int i = firstIndex; i < lastIndex; ++i)
                {
                    for (int j = 0; j < channelCount; ++j)
                    {
                        if (i > firstIndex)
                        {
                            g.DrawLine(pDown[j], i - 1, OldY_Left[j], i, displayCacheMin[j, i]);
                            g.DrawLine(pDown[j], i - 1, OldY_Right[j], i, displayCacheMax[j, i]);
                        }
                        OldY_Left[j] = displayCacheMin[j, i];
                        OldY_Right[j] = displayCacheMax[j, i];
                        g.DrawLine(pUp[j], i, displayCacheMin[j, i], i, displayCacheMax[j, i]);
                    }
                }
            }

            /* affichage des start et stop des effets */
            TimeSpan[] VisibleEventsStarts, VisibleEventsEffects;
            int[] VisibleId, VisibleLigne;
            int visibleEventsCount;
            GetVisibleEventsBombs(out VisibleEventsStarts, out VisibleEventsEffects, out visibleEventsCount, out VisibleId, out VisibleLigne);

            // Circles zigzag 4 px per event between Y 10 and panelHeight-10 so neighbours do not
            // stack. With panelHeight 100, the first circle is at 14 and the 20th reaches 90,
            // which clamps there and turns the path upward.
            bool goingUp = true;
            int lowY = Parameters.panelHeight - 10;
            int highY = 10;
            int currentY = highY;

            for (int i = 0; i < visibleEventsCount; ++i)
            {
                // Full-height light-green line at the moment the effect happens.
                int changeX = Parameters.TimeSpanToPositionEcran(VisibleEventsEffects[i]);
                g.DrawLine(Parameters.LightGreen_pen, changeX, 0, changeX, Parameters.panelHeight);

                //rond au milieu
                int startX = Parameters.TimeSpanToPositionEcran(VisibleEventsStarts[i]);
                if (goingUp)
                {
                    currentY += 4;
                    if (currentY >= lowY)
                    {
                        currentY = lowY;
                        goingUp = false;
                    }
                }
                else
                {
                    currentY -= 4;
                    if (currentY <= highY)
                    {
                        currentY = highY;
                        goingUp = true;
                    }
                }

                //trait de lien
                g.DrawEllipse(Parameters.LightCyan_pen, startX - 5, currentY, 10, 10);
                // Link from the circle's right edge to the effect line. Its row is 15 + 4 × event
                // order, so each link sits on its own horizontal line.
                g.DrawLine(Parameters.LightGreen_pen, startX + 5, 15 + i * 4, changeX, 15 + i * 4);

                // The item index goes at the bottom and the Ligne value at the top of the effect
                // line.
                g.DrawString(VisibleId[i].ToString(), Parameters.SmallFont, Brushes.DarkOrange, changeX, Parameters.panelHeight - 10);
                if (VisibleLigne[i] == -1)
                    g.DrawString("x", Parameters.SmallFont, Brushes.Pink, changeX, 5);
                else
                    g.DrawString(VisibleLigne[i].ToString(), Parameters.SmallFont, Brushes.LightGreen, changeX, 5);
            }

            /* affichage des autres Tools */
            TimeSpan[] VisibleEvents;
            int[] VisibleIndex;
            int visibleCount;
            // Other tools get only a green line and their index, with no circle or link.
            GetVisibleEventsOthers(out VisibleEvents, out visibleCount, out VisibleIndex);

            for (int i = 0; i < visibleCount; ++i)
            {
                TimeSpan effectStart = VisibleEvents[i];
                int changeX = Parameters.TimeSpanToPositionEcran(effectStart);
                g.DrawLine(Parameters.Green_pen, changeX, 0, changeX, Parameters.panelHeight);

                g.DrawString(VisibleIndex[i].ToString(), Parameters.SmallFont, Brushes.DarkOrange, changeX, Parameters.panelHeight - 10);
            }
        }

        /// <summary>
        /// Retourne la plus grande valeur.
        /// Dans le cadre du multiple channel, permet de retourner la valeur la plus "forte"
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private int GreatAbs(int a,int b)
        {
            // Ties go to b, so GreatAbs(-5, 5) returns 5 and GreatAbs(-7, 3) returns -7. The sign
            // is kept because the result is used as a coordinate.
            if (Math.Abs(a) <= Math.Abs(b))
                return b;
            else
                return a;
        }

        /// <summary>
        /// Retourne les valeurs des amplitudes correspondant à une TimeSpan et aussi la TimeSpan suivante
        /// </summary>
        /// <param name="ts"></param>
        /// <param name="iMin"></param>
        /// <param name="iMax"></param>
        /// <param name="tsPrevious"></param>
        /// <returns></returns>
        private bool TimeSpanToDataMinMax(TimeSpan ts, ref int[] iMin, ref int[] iMax, TimeSpan tsPrevious)
        {
            // Turns one pixel column's time into a span of cached samples, scans it for
            // per-channel min and max, and converts those to screen Y. Returns false, with the
            // arrays left unchanged, when nothing could be read.
            bool found = false;
            // Position as a fraction of the total stream time after audioStart. For example, with
            // audioStart 2 s, ts 5 s and a total of 60 s, the fraction is 0.05.
            double rdivDuration = (double)(ts.Ticks - Parameters.audioStart.Ticks) / mainOutputStream.TotalTime.Ticks;
            double pdivDuration = (double)(tsPrevious.Ticks - Parameters.audioStart.Ticks) / mainOutputStream.TotalTime.Ticks;
            // Both this column and the previous one must map inside [0, 1). Otherwise the else
            // branch sets a flat line at the channel offset and the column counts as invalid.
            if (rdivDuration >= 0 && rdivDuration < 1 && pdivDuration >= 0 && pdivDuration < 1)
            {
                // Number of bytesPerSample-sized entries in the reduced cache. The fractions are
                // scaled by this count to get entry indexes.
                long dataCount = volumeStream.Length / bytesPerSample / coefReduced;
                double rdoubledivDataCount = rdivDuration * dataCount;
                double pdoubledivDataCount = pdivDuration * dataCount;

                int rdivDataCount = (int)(0.5 + rdoubledivDataCount);
                int pdivDataCount = (int)(0.5 + pdoubledivDataCount);

                // The half-window is half the entry distance to the previous column, rounded and
                // clamped to 1..1000. Columns 40 entries apart scan 20 entries on each side; a gap
                // of 5000 is capped at 1000.
                int demiecart = Math.Min(1000, Math.Max(1,(int)(0.5 + (Math.Abs(rdivDataCount - pdivDataCount)) / 2.0)));

                byte[] arrByte = new byte[4];
                float[] arrDataMin = new float[channelCount];
                float[] arrDataMax = new float[channelCount];

                for (int j = 0; j < channelCount; ++j)
                {
                    arrDataMin[j] = float.MaxValue;
                    arrDataMax[j] = float.MinValue;
                }

                // Both ends are clamped to [0, dataCount-1]. When they clamp to the same index, n
                // is 0, nothing is read, min stays float.MaxValue and the column counts as not
                // found.
                int prev = Math.Max(0, Math.Min(rdivDataCount - demiecart, (int)(dataCount - 1)));
                int next = Math.Max(0, Math.Min(rdivDataCount + demiecart, (int)(dataCount - 1)));

                // pos is a byte offset; each entry is bytesPerSample bytes and the inner loop
                // steps bytesPerChannel per channel inside it.
                int n = next - prev;
                long pos = prev * bytesPerSample;

                for (int i = 0; i < n; ++i)
                {
                    for (int j = 0; j < channelCount; ++j)
                    {
                        // Each channel value is copied into the 4-byte buffer and read as a 32-bit
                        // float.
                        Array.Copy(dataCache, pos, arrByte, 0, bytesPerChannel);
                        pos += bytesPerChannel;

                        float val = BitConverter.ToSingle(arrByte, 0);

                        if (val > arrDataMax[j])
                            arrDataMax[j] = val;
                        if (val < arrDataMin[j])
                            arrDataMin[j] = val;
                    }
                }

                // Only channel 0 decides whether the column has data.
                found = (arrDataMin[0] != float.MaxValue && arrDataMax[0] != float.MinValue);

                if (found)
                {
                    for (int j = 0; j < channelCount; ++j)
                    {
                        // Y is the offset minus the scaled sample, so positive samples rise on
                        // screen. With offset 100, amplitude 50, channelMax 1 and a sample of 0.5,
                        // Y = 100 - (int)(25.5) = 75. The max sample therefore gives the smaller
                        // Y.
                        iMin[j] = ChannelOffset[j] - (int)(0.5 + arrDataMin[j] * ChannelAmplitude[j] / channelMax[j]);
                        iMax[j] = ChannelOffset[j] - (int)(0.5 + arrDataMax[j] * ChannelAmplitude[j] / channelMax[j]);
                    }
                }
            }
            else
            {
                // Outside the audio both Y values sit on the channel's centre line.
                for (int j = 0; j < channelCount; ++j)
                {
                    iMin[j] = ChannelOffset[j];
                    iMax[j] = ChannelOffset[j];
                }
            }

            return found;
        }

        /// <summary>
        /// Mets à jour la barre des durées et les labels
        /// </summary>
        private void updateTimeLine()
        {
            // Labels show the full range, the visible window and the audio start; the audio start
            // is also copied into its text box.
            startLabel.Text = Helper.ToNiceTime(Parameters.absoluteStart);

            stopLabel.Text = Helper.ToNiceTime(Parameters.durationMax);
            // The stop label is right-aligned to the panel width.
            stopLabel.Left = Parameters.panelWidth - stopLabel.Width;

            visuStartLabel.Text = Helper.ToNiceTime(Parameters.visuStart);
            visuStopLabel.Text = Helper.ToNiceTime(Parameters.visuStop);

            AudioLabel.Text = Helper.ToNiceTime(Parameters.audioStart);
            audioStartTextBox.Text = AudioLabel.Text;

            int w = timeLinePictureBox.Width;

            // Each label is centred on its time's share of the full duration and then clamped
            // inside the bar by its own width; e.g. 30 s of 120 s on a 400 px bar centres at
            // 100 px.
            int centre = (int)(0.5 + w * (Parameters.visuStart.TotalMilliseconds / Parameters.durationMax.TotalMilliseconds) - (visuStartLabel.Width / 2));

            visuStartLabel.Left = Math.Max(0, Math.Min(w - visuStartLabel.Width, centre));

            centre = (int)(0.5 + w * (Parameters.visuStop.TotalMilliseconds / Parameters.durationMax.TotalMilliseconds) - (visuStopLabel.Width / 2));
            visuStopLabel.Left = Math.Max(0, Math.Min(w - visuStopLabel.Width, centre));

            centre = (int)(0.5 + w * (Parameters.audioStart.TotalMilliseconds / Parameters.durationMax.TotalMilliseconds) - (AudioLabel.Width / 2));
            AudioLabel.Left = Math.Max(0, Math.Min(w - AudioLabel.Width, centre));

            // Invalidating the four picture boxes queues their Paint handlers, where the waveform
            // cache check and the marker drawing happen.
            timeLinePictureBox.Invalidate();
            audioPictureBox.Invalidate();

            helperPictureBox.Invalidate();

            helperTopPictureBox.Invalidate();
        }

        private void mainForm_SizeChanged(object sender, EventArgs e)
        {
            updateTimeLine();
        }

        /// <summary>
        /// LeftAlt and LeftAudio are only set here. The KeyUp handler below clears only the three
        /// detect flags.
        /// </summary>
        private void mainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt)
                LeftAlt = true;

            if (e.Control && e.Shift)
                LeftAudio = true;

            // Over the audio panel, Shift selects zoom mode: with Ctrl the zoom-out cursor,
            // without it zoom-in. A key press without Shift leaves zoom mode and restores the
            // default cursor.
            if (inAudio)
            {
                if (e.Shift)
                {
                    inAudioZoom = true;

                    if (e.Control)
                    {
                        this.Cursor = CreateCursor(global::cyteVik.Properties.Resources.zoom_out, 3, 3);
                        inAudioZoomOut = true;
                    }
                    else
                    {
                        this.Cursor = CreateCursor(global::cyteVik.Properties.Resources.zoom_in, 3, 3);
                        inAudioZoomOut = false;
                    }
                }
                else
                {
                    inAudioZoom = false;
                    if (this.Cursor != Cursors.Default)
                        this.Cursor = Cursors.Default;
                }
            }

            if (e.KeyCode == Keys.Delete)
            {
                // Delete acts only when the visu panel flag is set and the property grid is not
                // focused, so the Delete key while editing a property does not remove the selected
                // item.
                if (inVisuPanel && !toolsPropertyGrid.Focused)
                {
                    deleteCurrent();
                    updateButtons();
                }
            }

            // Ctrl shortcuts: C, V and X for the clipboard, B for a bomb, D and U to add a
            // DelayTool or a UserTool and refresh the display.
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    copyCurrent();
                }
                else if (e.KeyCode == Keys.V)
                {
                    pasteCurrent();
                }
                else if (e.KeyCode == Keys.X)
                {
                    cutCurrent();
                }

                else if (e.KeyCode == Keys.B)
                {
                    addABombWithSelecter();
                }
                else if (e.KeyCode == Keys.D)
                {
                    addATool(typeof(DelayTool));
                    updateDisplayAfterNewTool();
                }
                else if (e.KeyCode == Keys.U)
                {
                    addATool(typeof(UserTool));
                    updateDisplayAfterNewTool();
                }
            }

            // The modifier state is mirrored into three flags that KeyUp clears.
            if (e.Control)
                detectGenetecModeCtrl = true;
            if (e.Shift)
                detectGenetecModeShift = true;
            if (e.Alt)
                detectGenetecModeAlt = true;
        }

        /// <summary>
        /// lastTir is the item acted on; if it is null or no longer in tirs.Items, nothing happens.
        /// </summary>
        private void deleteCurrent()
        {
            if (lastTir != null)
            {
                int index = tirs.Items.IndexOf(lastTir);
                if (index > -1)
                {
                    // The item is disposed before it leaves the list. The property grid is then
                    // emptied so it no longer shows the removed object.
                    lastTir.Dispose();
                    tirs.Items.RemoveAt(index);

                    lastTir = null;

                    toolsPropertyGrid.SelectedObject = null;
                    ReorderAndDisplay(true);

                    projectModified = true;
                    updateCaption();
                    updateTimeLine();
                    ReorderAndDisplay(true);
                }
            }
        }

        private void mainForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control)
                detectGenetecModeCtrl = false;
            if (e.Shift)
                detectGenetecModeShift = false;
            if (e.Alt)
                detectGenetecModeAlt = false;
        }

        /// <summary>
        /// GLockRefresh suppresses the whole paint. GInside counts paints in progress and is
        /// decremented on both exit paths.
        /// </summary>
        private void audioPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (!GLockRefresh)
            {
                GInside++;
                audioPictureBox.SuspendLayout();

                Graphics g = e.Graphics;

                g.Clear(Color.Black);

                int pictureWidth = audioPictureBox.Width;

                // A control 10 pixels wide or less is only cleared.
                if (pictureWidth <= 10)
                {
                    audioPictureBox.ResumeLayout();
                    GInside--;
                    return;
                }

                // The waveform is drawn only once waveOut exists. Any exception while drawing it
                // is swallowed, so the time labels below are still painted.
                if (waveOut != null)
                {
                    try
                    {
                        displayAudioAmplitude(g, pictureWidth, pUp, pDown);
                    }
                    catch (Exception)
                    {

                    }
                }

                
                // The stop time is measured so it can be right-aligned against panelWidth.
                SizeF stopSize = g.MeasureString(Helper.ToNiceTime(Parameters.visuStop), Parameters.SmallFont);
                g.DrawString(Helper.ToNiceTime(Parameters.visuStart), Parameters.SmallFont, Brushes.DarkOrange, 0, 0);
                g.DrawString(Helper.ToNiceTime(Parameters.visuStop), Parameters.SmallFont, Brushes.DarkOrange, Parameters.panelWidth - stopSize.Width, 0);

                audioPictureBox.ResumeLayout();
                GInside--;
            }
        }

        private void zoomInToolStripButton_Click(object sender, EventArgs e)
        {
            // Both zoom buttons zoom around the centre of the current window.
            TimeSpan visibleSpan = Parameters.visuStop.Subtract(Parameters.visuStart);

            TimeSpan mid = TimeSpan.FromSeconds(Parameters.visuStart.TotalSeconds + visibleSpan.TotalSeconds / 2.0);
            performZoomIn(mid, visibleSpan);
        }

        private void performZoomIn(TimeSpan mid, TimeSpan ecart)
        {
            // The new half-width is a quarter of the current span, but at least 0.25 s, so each
            // zoom-in halves the span down to a minimum of 0.5 s. For example, 0–8 s becomes 2–6
            // s.
            TimeSpan demiPas = TimeSpan.FromSeconds(Math.Max(ecart.TotalSeconds / 4.0, 0.25));


            Parameters.visuStart = mid.Subtract(demiPas);
            Parameters.visuStop = mid.Add(demiPas);

            updateTimeLine();
        }

        private void zoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            TimeSpan visibleSpan = Parameters.visuStop.Subtract(Parameters.visuStart);
            TimeSpan mid = TimeSpan.FromSeconds(Parameters.visuStart.TotalSeconds + visibleSpan.TotalSeconds / 2.0);
            performZoomOut(mid, visibleSpan);
        }

        private void performZoomOut(TimeSpan mid, TimeSpan ecart)
        {
            // The window grows to mid ± the old span, doubling it, and is clamped to [0,
            // durationMax]. For example, 2–6 s with mid 4 becomes 0–8 s.
            Parameters.visuStart = TimeSpan.FromSeconds(Math.Max(0, mid.Subtract(ecart).TotalSeconds));
            Parameters.visuStop = TimeSpan.FromSeconds(Math.Min(Parameters.durationMax.TotalSeconds, mid.Add(ecart).TotalSeconds));
            updateTimeLine();
        }

        private void shiftLeftToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The step is a tenth of the span, capped at 0.1 s: a 0.5 s span moves 0.05 s, a
                // 10 s span moves 0.1 s.
                TimeSpan shiftStep = TimeSpan.FromSeconds(Math.Min(0.1, ((Parameters.visuStop.Subtract(Parameters.visuStart).TotalSeconds) / 10.0)));

                // Start is clamped at 0, and stop only moves when start is still above 0. At the
                // left edge the stop stays put and the window narrows instead of sliding.
                Parameters.visuStart = TimeSpan.FromSeconds(Math.Max(0, Parameters.visuStart.Subtract(shiftStep).TotalSeconds));
                if (Parameters.visuStart.TotalSeconds > 0)
                    Parameters.visuStop = Parameters.visuStop.Subtract(shiftStep);
            }
            catch
            {

            }
            updateTimeLine();
        }

        private void shiftRightToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                TimeSpan shiftStep = TimeSpan.FromSeconds(Math.Min(0.1, ((Parameters.visuStop.Subtract(Parameters.visuStart).TotalSeconds) / 10.0)));

                // Mirror of the left shift: stop is clamped at durationMax, and start moves only
                // while stop is still below it.
                Parameters.visuStop = TimeSpan.FromSeconds(Math.Min(Parameters.durationMax.TotalSeconds, Parameters.visuStop.Add(shiftStep).TotalSeconds));
                if (Parameters.visuStop.TotalSeconds < Parameters.durationMax.TotalSeconds)
                    Parameters.visuStart = Parameters.visuStart.Add(shiftStep);
            }
            catch
            {

            }
            updateTimeLine();
        }

        private void topsPanel_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void mainSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            updateTimeLine();
        }

        private void topsPanel_Resize(object sender, EventArgs e)
        {
            // panelWidth is read by the label placement and by the paint code for right-aligned
            // text.
            Parameters.panelWidth = topsPanel.Width;
        }

        private void portComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The port is closed before PortName changes and reopened through checkPort only
                // if it was open before. The new name is stored in the application settings.
                bool open = oxySerialPort.IsOpen;
                oxySerialPort.Close();
                oxySerialPort.PortName = portComboBox.SelectedItem as string;
                if (open)
                    checkPort();
                Properties.Settings.Default.comport = oxySerialPort.PortName;
            }
            catch (Exception ex)
            {
                log_d(ex.Message);
            }
        }


        /// <summary>
        /// Affiche un message dans la Log
        /// </summary>
        /// <param name="s"></param>
        private void log(string s)
        {
            // Writes to the text box directly, so it must run on the UI thread.
            logTextBox.AppendText(s + System.Environment.NewLine);
        }

        /// <summary>
        /// Affiche un message dans la Log depuis un thread
        /// </summary>
        /// <param name="s"></param>
        private void log_d(string s)
        {
            // Control.Invoke runs log on the UI thread and blocks until it returns, so log_d works
            // from both UI and worker threads.
            this.Invoke(new UpdateLog(log), s);
        }

        /// <summary>
        /// Demande au pont les infos du type, version circuit et version originale
        /// </summary>
        private void getInfoTortefenButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The device queries run inside a connection: open the port, request the
                // connection, query, end the connection. Any failure is only logged.
                checkPort();
                oxy_demandeConnexion();
                string oxyType = oxy_typeAppareil();
                log_d("Type:" + oxyType);
                string oxyVersionCircuit = oxy_versionCircuit();
                log_d("Version circuit:" + oxyVersionCircuit);
                string oxyVersionOriginal = oxy_versionOriginale();
                log_d("Version originale:" + oxyVersionOriginal);
                oxy_finConnexion();
            }
            catch (Exception ex)
            {
                log_d(ex.Message);
            }
        }

        /// <summary>
        /// Commande : versionOriginale.
        /// Segmentable : NON
        /// </summary>
        /// <returns>La version originale.</returns>
        string oxy_versionOriginale()
        {
            // Each of these queries goes through oxy_transaction; a one-byte answer comes back as
            // decimal text, a three-byte answer as characters.
            return oxy_transaction(new byte[] { 0x88 }, 1);
        }

        /// <summary>
        /// Commande : versionCircuit.
        /// Segmentable : NON
        /// </summary>
        /// <returns>La version circuit.</returns>
        string oxy_versionCircuit()
        {
            return oxy_transaction(new byte[] { 0x87 }, 1);
        }

        /// <summary>
        /// Commande : typeAppareil.
        /// Segmentable : NON
        /// </summary>
        /// <returns>Le type de l'appareil.</returns>
        string oxy_typeAppareil()
        {
            return oxy_transaction(new byte[] { 0x86 }, 3);
        }

        /// <summary>
        /// Interroge le pont en envoyant des octets puis un acquittement et attend la réponse en recevant des octets.
        /// Chaque octet de réponse est suivi d'un paquet d'acquittement.
        /// Principe commun aux commandes : versionOriginale, versionCircuit et typeAppareil
        /// </summary>
        /// <param name="commands">Les octets à envoyer au pont</param>
        /// <param name="expectedBytes">La nombre d'octets attendus en sortie</param>
        /// <returns>La réponse sous forme de chaîne de caractères</returns>
        string oxy_transaction(byte[] commands, int expectedBytes)
        {
            // Stale input is dropped so the reads below get only this command's reply.
            oxySerialPort.DiscardInBuffer();
            //envoi des commandes
            for (int i = 0; i < commands.Length; ++i)
            {
                // Command bytes are written one at a time, as in slowWrite.
                oxySerialPort.Write(commands, i, 1);
            }
            //reception des reponses en hexa sur 2 chars par octet chacun suivi d'un acquittement
            char[] hexa_resp = new char[expectedBytes * 2];
            // The reply is two ASCII hex characters per byte, and every character received is
            // answered with 0x84, the code oxy_errorCode names Acquittement. ReadByte blocks until
            // data arrives or the port's read timeout throws.
            for (int i = 0; i < expectedBytes*2; ++i)
            {
                hexa_resp[i] = (char)oxySerialPort.ReadByte();
                oxySerialPort.Write(new byte[] { 0x84 }, 0, 1);
            }
            //conversion des octets hexa en point de code ASCII
            string resp = string.Empty;
            // For one byte, the hex pair becomes decimal text, so "1A" returns "26". For more
            // bytes, each pair becomes one character, so "414243" returns "ABC".
            if (expectedBytes == 1)
            {
                resp = Convert.ToByte(hexa_resp[0].ToString() + hexa_resp[1].ToString(), 16).ToString();
            }
            else
            {
                char[] val = new char[expectedBytes];
                for (int i = 0; i < expectedBytes; ++i)
                {
                    val[i] = (char)Convert.ToByte(hexa_resp[i * 2].ToString() + hexa_resp[i * 2 + 1].ToString(), 16);
                }
                resp = new string(val, 0, val.Length);
            }
            return resp;
        }

        /// <summary>
        /// Lit une réponse attendue et vérifie qu'elle est correcte
        /// </summary>
        /// <param name="s">chaine d'information de cette lecture</param>
        /// <param name="p">réponse attendue</param>
        void oxy_check(string s, int p)
        {
            // Reads one status byte. On a mismatch it throws with the expected code, the received
            // code and its name; on a match it only logs.
            int code = oxySerialPort.ReadByte();
            if (code != p)
                throw new Exception(s+" expecting 0x"+p.ToString("X2")+" instead of 0x"+code.ToString("X2")+" : "+ oxy_errorCode(code));
            else
                log_d(s+" : Ok");
        }

        /// <summary>
        /// Convertit un code d'erreur hexa en message
        /// </summary>
        /// <param name="r">code hexa d'erreur</param>
        /// <returns>message associé au code d'erreur</returns>
        string oxy_errorCode(int r)
        {
            // Maps the status codes used by this protocol to names. As a side effect it empties
            // the input buffer, so the next exchange starts with no leftovers after an error.
            string ret = string.Empty;
            switch (r)
            {
                case 0x81:
                    ret = "ConAcquit";
                    break;
                case 0x84:
                    ret = "Acquittement";
                    break;
                case 0x85:
                    ret = "Erreur";
                    break;
                case 0x8F:
                    ret = "NonCon";
                    break;
                default:
                    ret = "Unknown code " + r.ToString("X2");
                    break;
            }
            //on effectue un nettoyage du buffer
            oxySerialPort.DiscardInBuffer();
            return ret;
        }

        /// <summary>
        /// Met fin à la connexion avec le pont
        /// </summary>
        void oxy_finConnexion()
        {
            // Ending the connection sends 0x04 and expects 0x81, the code named ConAcquit.
            oxySerialPort.DiscardInBuffer();
            oxySerialPort.Write(new byte[] { 0x04 }, 0, 1);
            oxy_check("End of connection", 0x81);
        }

        /// <summary>
        /// Etabli une connexion avec le pont
        /// </summary>
        void oxy_demandeConnexion()
        {
            // Opening a connection sends 0x80 and also expects 0x81.
            oxySerialPort.DiscardInBuffer();
            oxySerialPort.Write(new byte[] { 0x80 }, 0, 1);
            oxy_check("Start of connection", 0x81);
        }

        /// <summary>
        /// Ecriture de l'eeprom externe du pont
        /// </summary>
        /// <param name="baseAddress">Adresse de début d'écriture</param>
        /// <param name="datas">Les données à écrire</param>
        /// <param name="useWaiter">Permet d'indiquer au waiter le pourcentage restant</param>
        void oxy_writeExternalEEPROM(eBaseAdress baseAddress, byte[] datas, bool useWaiter=false)
        {
            // Sends the data in frames of at most 128 bytes, and each frame must be acknowledged
            // with 0x84. For example, 300 bytes at base 0x0100 go as 128, 128 and 44 bytes at
            // 0100, 0180 and 0200. Empty data still sends one frame with a count of 00.
            int addr = (int)baseAddress;
            int total=0;
            int remaining = datas.Length;
            int size = remaining;
            bool fini = false;
            while (!fini)
            {
                byte[] outdatas = null;
                // Convert.ToString(x, 16) gives lowercase hex without padding, so it is padded to
                // four characters and uppercased: 0x1A0 gives "01A0".
                string strAddr = Convert.ToString(addr + total, 16);
                strAddr = strAddr.PadLeft(4, '0').ToUpper();
                int nombre = Math.Min(128, remaining);
                string strNombre = Convert.ToString(nombre, 16);
                strNombre = strNombre.PadLeft(2, '0').ToUpper();
                // Frame layout: a command byte, two count characters, four address characters,
                // then two hex characters per data byte, so the length is 7 + 2n.
                outdatas = new byte[7+(nombre * 2)];
                //on fixe la commande
                outdatas[0] = 0x99;
                outdatas[1] = Convert.ToByte(strNombre[0]);
                outdatas[2] = Convert.ToByte(strNombre[1]);
                outdatas[3] = Convert.ToByte(strAddr[2]);
                outdatas[4] = Convert.ToByte(strAddr[3]);
                // The address goes low pair first, then high pair: "01A0" is sent as
                // '0','A','0','1'.
                outdatas[5] = Convert.ToByte(strAddr[0]);
                outdatas[6] = Convert.ToByte(strAddr[1]);
                // Each data byte becomes two uppercase ASCII hex characters, for example 0x0F as
                // '0','F'.
                for (int i = 0; i < nombre; ++i)
                {
                    string v = Convert.ToString(datas[i + total],16);
                    v = v.PadLeft(2, '0').ToUpper();
                    outdatas[i*2+7] = Convert.ToByte(v[0]);
                    outdatas[i*2+7 + 1] = Convert.ToByte(v[1]);
                }
                total += nombre;
                remaining -= nombre;
                fini = (remaining == 0);
                // Progress is the rounded percentage already sent, so 128 of 300 reports 43.
                if (useWaiter)
                {
                    waiter.updateProgress((int)(0.5 + 100.0 * total / size));
                }
                slowWrite(outdatas);
                oxy_check("writeExternalEEPROM", 0x84);
                // Each acknowledged frame is followed by a 300 ms pause before the next one.
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Ecriture des données dans le port serie octet par octet pour éviter les éventuelles pertes
        /// </summary>
        /// <param name="cmd">les données à écrire</param>
        void slowWrite(byte[] cmd)
        {
            // One Write call per byte.
            for (int i = 0, j = cmd.Length; i < j;++i)
            {
                oxySerialPort.Write(cmd, i, 1);
            }
        }

        /// <summary>
        /// Lecture et récupération des données de l'eeprom externe du pont
        /// </summary>
        /// <param name="adresse">l'adresse de début de lecture</param>
        /// <param name="count">le nombre de données à lire</param>
        /// <returns></returns>
        byte[] oxy_readExternalEEPROM(uint adresse, byte count)
        {
            // Addresses are 16 bits, so below 65536.
            if (adresse > 65535) throw new Exception("EEPROM adress range, must be < 65536 instead of " + adresse.ToString());

            // Address and count use the same uppercase hex encoding as the write, with the address
            // sent low pair first. A byte count limits one read to 255.
            string strAddr = Convert.ToString((int)adresse, 16);
            strAddr = strAddr.PadLeft(4, '0').ToUpper();
            string strCount = Convert.ToString((int)count, 16);
            strCount = strCount.PadLeft(2, '0').ToUpper();

            byte[] cmd = new byte[7];
            cmd[0] = 0x98;
            cmd[1] = Convert.ToByte(strCount[0]);
            cmd[2] = Convert.ToByte(strCount[1]);
            cmd[3] = (byte)strAddr[2];
            cmd[4] = (byte)strAddr[3];
            cmd[5] = (byte)strAddr[0];
            cmd[6] = (byte)strAddr[1];
            // count is the number of bytes oxy_transaction expects back. With count 0, no
            // characters are read and an empty array is returned.
            string resp = oxy_transaction(cmd, count);
            // A single byte comes back as its decimal text.
            if (count == 1)
                return new byte[] { Convert.ToByte(resp) };
            if (resp.Length == count)
            {
                byte[] ret = new byte[count];
                for (int i = 0; i < count; ++i)
                    ret[i] = Convert.ToByte(resp[i]);
                return ret;
            }
            else
                return null;
        }

        /// <summary>
        /// Lecture d'une donnée dans l'eeprom interne du pont
        /// </summary>
        /// <param name="adresse">l'adresse de la donnée à lire</param>
        /// <returns>la donnée demandée</returns>
        byte oxy_readEEPROM(uint adresse)
        {
            // Internal addresses must be below 1024.
            if (adresse >= 1024) throw new Exception("EEPROM adress range, must be < 1024 instead of " + adresse.ToString());

            // Unlike the external commands, the internal address goes high to low: 0x3FD is sent
            // as '0','3','F','D'.
            string strAddr = Convert.ToString((int)adresse, 16);
            strAddr = strAddr.PadLeft(4, '0').ToUpper();
            byte[] cmd = new byte[5];
            cmd[0] = 0x89;
            for (int i = 0; i < 4; ++i)
            {
                cmd[i + 1] = (byte)strAddr[i];
            }
            string resp = oxy_transaction(cmd, 1);
            return Convert.ToByte(resp);
        }

        /// <summary>
        /// Demande au pont de vérifier l'état de la connexion
        /// </summary>
        /// <returns></returns>
        bool oxy_verifConnect()
        {
            bool ret = false;
            // The port must already be open: unlike the connection handlers, this does not call
            // checkPort, and the Write comes before the try. A wrong reply is logged and returns
            // false instead of throwing.
            oxySerialPort.DiscardInBuffer();
            oxySerialPort.Write(new byte[] { 0xA2 }, 0, 1);
            try
            {
                oxy_check("VerifConnect",0x84);
                ret = true;
            }
            catch (Exception ex) { log_d(ex.Message); }
            return ret;
        }

        /// <summary>
        /// Demande la mise en mode Tir Pc
        /// </summary>
        void oxy_modeTirPc()
        {
            // Sends 0xA0 and expects 0x84. There is no checkPort or connection request around it.
            oxySerialPort.DiscardInBuffer();
            oxySerialPort.Write(new byte[] { 0xA0 }, 0, 1);
            oxy_check("ModeTirPc", 0x84);
        }

        /// <summary>
        /// Demande l'execution du tir sur la voie souhaitée
        /// </summary>
        /// <param name="voie"></param>
        void oxy_cmdTirPc(int voie)
        {
            oxySerialPort.DiscardInBuffer();
            // The channel number goes as four uppercase hex characters, high first, so 26 becomes
            // "001A". The whole frame is sent in one Write.
            string strAddr = Convert.ToString(voie, 16);
            strAddr = strAddr.PadLeft(4, '0').ToUpper();
            byte[] cmd = new byte[5];
            cmd[0] = 0xA1;
            for (int i = 0; i < 4; ++i)
            {
                cmd[i + 1] = (byte)strAddr[i];
            }
            oxySerialPort.Write(cmd, 0, cmd.Length);
            oxy_check("CmdTirPc voie:" + voie.ToString(), 0x84);
        }

        /// <summary>
        /// Vérifie si le port est ouvert, l'ouvre si nécessaire puis vide le buffer d'entrée.
        /// </summary>
        private void checkPort()
        {
            // ParityReplace is set only on an open performed here; Mono throws
            // NotImplementedException for it, which is ignored.
            if (!oxySerialPort.IsOpen)
            {
                oxySerialPort.Open();
                // ParityReplace is set only when the port is opened here; Mono does not implement it.
                try { oxySerialPort.ParityReplace = 0; } catch (NotImplementedException) { }
            }
            // IsOpen is tested again so an open that does not take effect is reported with the
            // port name.
            if (!oxySerialPort.IsOpen)
                throw new Exception("Cannot open comm port " + oxySerialPort.PortName);
            oxySerialPort.DiscardInBuffer();
        }

        /// <summary>
        /// Lit une donnée de l'eeprom interne du pont
        /// </summary>
        private void readEEPROMButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The address from the numeric field must be below 1024, or oxy_readEEPROM throws
                // and the message is logged.
                checkPort();
                oxy_demandeConnexion();
                byte val = oxy_readEEPROM((uint)eepromNumericUpDown.Value);
                log_d("@0x" + ((int)eepromNumericUpDown.Value).ToString("X4") + " = " + val.ToString());
                oxy_finConnexion();
            }
            catch (Exception ex)
            {
                log_d(ex.Message);
            }
        }

        /// <summary>
        /// Active la mode Tir Pc
        /// </summary>
        private void modeTirPcButton_Click(object sender, EventArgs e)
        {
            try
            {
                // These two handlers call the device directly, so the port must already be open
                // from an earlier connection.
                oxy_modeTirPc();
                log_d("Mode Tir Pc effectué");
            }
            catch (Exception ex)
            {
                log_d(ex.Message);
            }
        }

        /// <summary>
        /// Le pont tire sur la voie demandée
        /// </summary>
        private void cmdTirPcButton_Click(object sender, EventArgs e)
        {
            try
            {
                oxy_cmdTirPc((int)voieNumericUpDown.Value);
                log_d("Cmd Tir Pc effectué @" + voieNumericUpDown.Value);
            }
            catch (Exception ex)
            {
                log_d(ex.Message);
            }
        }

        /// <summary>
        /// Vérifie la connexion avec le pont
        /// </summary>
        private void verifConnectButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A false result is already logged by oxy_verifConnect, so only success is
                // reported here.
                if (oxy_verifConnect())
                    log_d("Connecté");
            }
            catch (Exception ex)
            {
                log_d(ex.Message);
            }
        }

        /// <summary>
        /// Informations sur l'eeprom du pont
        /// </summary>
        private void infoEEPROMButton_Click(object sender, EventArgs e)
        {
            try
            {
                checkPort();
                oxy_demandeConnexion();
                // The bytes at 0x3FD and 0x3FE are logged as major.minor.
                byte maj = oxy_readEEPROM(0x3FD);
                byte min = oxy_readEEPROM(0x3FE);
                log_d("Version:" + maj.ToString() + "." + min.ToString());
                byte[] sn = new byte[4];
                // The four bytes at 0x3F8–0x3FB are joined by BitConverter in the machine's byte
                // order; on a little-endian PC, 0x3F8 is the lowest byte of the logged number.
                for (uint i = 0; i < 4; ++i) sn[i] = oxy_readEEPROM(0x3F8 + i);
                log_d("SN:"+BitConverter.ToUInt32(sn,0));
                oxy_finConnexion();
            }
            catch (Exception ex)
            {
                log_d(ex.Message);
            }
        }

        /// <summary>
        /// Etabli une connexion avec le pont
        /// </summary>
        private void demandeConnexionButton_Click(object sender, EventArgs e)
        {
            try
            {
                checkPort();
                oxy_demandeConnexion();
            }
            catch (Exception ex)
            {
                log_d(ex.Message);
            }
        }

        /// <summary>
        /// Termine la connexion avec le pont
        /// </summary>
        private void finConnexionButton_Click(object sender, EventArgs e)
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

        private void helperPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (!GLockRefresh)
            {
                Graphics g = e.Graphics;

                g.Clear(Color.Black);

                #region markerCurrent

                // TimeSpan.Zero means no marker, so a marker at exactly zero is not drawn. The
                // marker is a yellow triangle pointing up at its time, 12 px wide and 9 px tall.
                if (CurrentMarker != TimeSpan.Zero)
                {
                    int x = Parameters.TimeSpanToPositionEcran(CurrentMarker);
                    //creation du marqueur
                    g.DrawLine(Parameters.Yellow_pen, x - 6, 9, x + 6, 9);
                    g.DrawLine(Parameters.Yellow_pen, x + 6, 9, x, 0);
                    g.DrawLine(Parameters.Yellow_pen, x, 0, x - 6, 9);
                }
                // The playback position is a blue tick drawn only once a stream exists and only
                // while the position lies inside the visible window.
                if (mainOutputStream != null)
                {
                    if (runManager.CurrentRunner.CompareTo(Parameters.visuStart) >= 0 && runManager.CurrentRunner.CompareTo(Parameters.visuStop) <= 0)
                    {
                        int xr = Parameters.TimeSpanToPositionEcran(runManager.CurrentRunner);
                        g.DrawLine(Parameters.LightBlue_pen, xr, 9, xr, 0);

                    }
                }
                #endregion
            }
        }
    }
}
