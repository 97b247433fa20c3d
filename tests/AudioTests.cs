/*
 * Drives the main form's music handling from start to finish. Each test opens a form through Ui
 * and loads a generated or copied track with loadmp3File. It then reads private fields and calls
 * private handlers by name to check the waveform caches, the time view, the transport runner and
 * saved projects. Parameters holds the view, the audio start and the maximum length as static
 * values that the form and the tests share, so tests set them directly and restore audioStart
 * wherever they change it. Every test closes its form through Ui.Done in a finally block, so a
 * failed assertion still releases the window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace cyteVik.Tests
{
    /// <summary>
    /// The music track, the view over it and the transport, through the stand-ins of the sound
    /// device and of the MP3 codec.
    /// </summary>
    public class AudioTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so Ui.Init runs before every test.
        /// </summary>
        public AudioTests()
        {
            Ui.Init();
        }

        // une seconde de sinus stéréo à mi-amplitude, muette pendant ses silent premiers échantillons
        internal static string Wav(string name, int silent = 0)
        {
            // The file is written under Ui.Home, next to the projects and reports the tests save.
            string file = Path.Combine(Ui.Home, name + ".wav");
            // The format is 44100 Hz, 16-bit, two channels, so the 44100 frames of the loop make
            // exactly one second. The tests rely on a one-second track and a cache of (44100 + 1)
            // * 8 bytes.
            using (WaveFileWriter w = new WaveFileWriter(file, new WaveFormat(44100, 16, 2)))
            {
                for (int i = 0; i < 44100; i++)
                {
                    // The peak 16384 is half the 16-bit range, so every sample lies within ±0.5. A
                    // 440 Hz tone puts many full swings into any half second that is not silenced.
                    short v = i < silent ? (short)0 : (short)(16384 * Math.Sin(2 * Math.PI * 440 * i / 44100));
                    // WriteSample takes a float in -1..1, hence the division by 32768. The same
                    // value goes to the left and then the right channel, so both bands draw alike.
                    w.WriteSample(v / 32768f);
                    w.WriteSample(v / 32768f);
                }
            }
            return file;
        }

        /// <summary>
        /// The static audio start is reset before loading, so the track begins at zero whatever an
        /// earlier test left.
        /// </summary>
        private static mainForm Opened(string track)
        {
            mainForm f = Ui.Open();
            Parameters.audioStart = TimeSpan.Zero;
            Ui.Call(f, "loadmp3File", track);
            return f;
        }

        [Fact]
        public void AnOpenedMp3GivesTheWaveformOfItsLengthAndChannels()
        {
            // l'extension se lit sans tenir compte de la casse
            string track = Path.Combine(Ui.Home, "tone.MP3");
            // The upper-case copy is the file that gets loaded. It is overwritten on each run,
            // from the data folder beside the test binaries.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "tone.mp3"), track, true);
            mainForm f = Opened(track);
            try
            {
                WaveStream music = Ui.Get<WaveStream>(f, "mainOutputStream");
                // This track lasts between 1.5 and 1.6 s.
                Assert.InRange(music.TotalTime.TotalSeconds, 1.5, 1.6);
                Assert.Equal(2, Ui.Get<int>(f, "channelCount"));
                // The volume stream delivers 32-bit floats: 4 bytes per channel sample and 8 per
                // stereo frame.
                Assert.Equal(4, Ui.Get<int>(f, "bytesPerChannel"));
                // samples is therefore the frame count, and the cache holds one frame more. For
                // example, 44100 frames give (44100 + 1) * 8 = 352808 bytes.
                long samples = Ui.Get<WaveChannel32>(f, "volumeStream").Length / 8;
                Assert.Equal((samples + 1) * 8, Ui.Get<byte[]>(f, "dataCache").Length);
                Assert.All(Ui.Get<float[]>(f, "channelMax"), peak => Assert.InRange(peak, 0.45f, 0.55f));
                // After loading, the view spans exactly the track, while the maximum length adds
                // five seconds past its end.
                Assert.Equal(TimeSpan.Zero, Parameters.visuStart);
                Assert.Equal(music.TotalTime, Parameters.visuStop);
                Assert.Equal(music.TotalTime.Add(TimeSpan.FromSeconds(5)), Parameters.durationMax);
            }
            finally
            {
                Ui.Done(f);
            }
        }

        // le tracé d'un canal tient dans sa bande, de son milieu à plus ou moins son amplitude
        private static void AssertBand(mainForm f, PictureBox wave, int channel, int middle, int amplitude)
        {
            // The repaint comes first because the display caches read below are asserted only
            // after it.
            wave.Refresh();
            int[,] min = Ui.Get<int[,]>(f, "displayCacheMin"), max = Ui.Get<int[,]>(f, "displayCacheMax");
            int top = int.MaxValue, bottom = int.MinValue;
            // Only the left half of the width is scanned. With the view on a one-second track that
            // is its first 0.5 s, or 22050 frames, which makes the silent-start check of a later
            // test possible.
            for (int i = 0; i < wave.Width / 2; i++)
            {
                // Screen y grows downward, so the topmost point of the trace is the smallest y
                // among the maxima and the lowest point is the largest y among the minima.
                top = Math.Min(top, max[channel, i]);
                bottom = Math.Max(bottom, min[channel, i]);
            }
            Assert.Equal(middle, Ui.Get<int[]>(f, "ChannelOffset")[channel]);
            // Each edge may be one pixel off. For example, h = 200 gives channel 0 a middle of 50
            // and an amplitude of 49, so top must be 0..2 and bottom 98..100.
            Assert.InRange(top, middle - amplitude - 1, middle - amplitude + 1);
            Assert.InRange(bottom, middle + amplitude - 1, middle + amplitude + 1);
        }

        [Fact]
        public void TheWaveformShowsInBandsTheAudioStartMovesAndTheVolumeActs()
        {
            mainForm f = Opened(Wav("bands"));
            PictureBox wave = Ui.Get<PictureBox>(f, "audioPictureBox");
            try
            {
                // deux bandes, une par canal, puis une seule en mono
                int h = wave.Height;
                // Channel 0 fills the upper half around h / 4 and channel 1 the lower half around
                // 3h / 4, each one pixel short of a quarter in amplitude.
                AssertBand(f, wave, 0, h / 4, h / 4 - 1);
                AssertBand(f, wave, 1, 3 * h / 4, h / 4 - 1);
                // The button toggles, and the second click in finally restores stereo even if the
                // mono check fails, so the checks that follow still see two bands.
                Ui.Get<ToolStripButton>(f, "monoStereoToolStripButton").PerformClick();
                try
                {
                    AssertBand(f, wave, 1, h / 2, h / 2 - 1);
                }
                finally
                {
                    Ui.Get<ToolStripButton>(f, "monoStereoToolStripButton").PerformClick();
                }

                TextBox start = Ui.Get<TextBox>(f, "audioStartTextBox");
                start.Text = "00:00:02";
                // Leave is called directly once the text is set. The maximum length becomes 1 s of
                // track + 2 s of start + 5 s = 8 s.
                Ui.Call(f, "audioStartTextBox_Leave", start, EventArgs.Empty);
                Assert.Equal(TimeSpan.FromSeconds(2), Parameters.audioStart);
                Assert.Equal(TimeSpan.FromSeconds(8), Parameters.durationMax);
                // Text that does not parse as a time leaves the previous start in place.
                start.Text = "not a time";
                Ui.Call(f, "audioStartTextBox_Leave", start, EventArgs.Empty);
                Assert.Equal(TimeSpan.FromSeconds(2), Parameters.audioStart);

                // Setting the slider's Volume must reach the volume stream; this checks the link
                // between them without using the mouse.
                Ui.Get<NAudio.Gui.VolumeSlider>(f, "mp3VolumeSlider").Volume = 0.25f;
                Assert.Equal(0.25f, Ui.Get<WaveChannel32>(f, "volumeStream").Volume);
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void AFileThatIsNotAudioIsRefusedAndTheWindowStays()
        {
            // No track is loaded, so the form keeps its one-minute default length, as stopLabel
            // shows below.
            mainForm f = Ui.Open();
            string file = Path.Combine(Ui.Home, "text.wav");
            File.WriteAllText(file, "not a track");
            try
            {
                System.Collections.Generic.List<string> said = new System.Collections.Generic.List<string>();
                // said receives the text of each message answered through Ui.Read; exactly one
                // comes for the file that is not audio.
                Ui.Answer(Ui.Read(said));
                Ui.Call(f, "loadmp3File", file);
                Assert.Single(said);
                // No playback device is created for the refused file.
                Assert.Null(Ui.Get<WaveOut>(f, "waveOut"));
                Ui.Get<PictureBox>(f, "timeLinePictureBox").Refresh();
                Assert.Equal("00:01:00.00", Ui.Get<Label>(f, "stopLabel").Text);

                // the refused file is not the show's music: the show saved after it opens again
                Tirs tirs = Ui.Get<Tirs>(f, "tirs");
                // One delay at 3 s gives the saved show some content to find again after loading.
                tirs.Add(CheckReportExportTests.At(new DelayTool(), 3));
                string show = Path.Combine(Ui.Home, "refused.zip_opc");
                // saveProjectWithName returns a bool, which Ui.Call hands back boxed.
                Assert.True((bool)Ui.Call(f, "saveProjectWithName", show));
                Ui.Answer(Ui.Read(said));
                // Loading the show brings only one more message, and its single item comes back as
                // a DelayTool with the project name set to the file.
                Ui.Call(f, "loadProject", show);
                Assert.Equal(2, said.Count);
                Assert.IsType<DelayTool>(Assert.Single(tirs.Items).Item);
                Assert.Equal(show, Ui.Get<string>(f, "projectName"));

                // A real track still loads after the refusal: its cache has the (44100 + 1) * 8
                // bytes of one second.
                Ui.Call(f, "loadmp3File", Wav("next"));
                Assert.Equal((44100 + 1) * 8, Ui.Get<byte[]>(f, "dataCache").Length);
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void ASecondTrackOfTheSameLengthShowsItsOwnWaveform()
        {
            mainForm f = Opened(Wav("sounding"));
            PictureBox wave = Ui.Get<PictureBox>(f, "audioPictureBox");
            try
            {
                int h = wave.Height;
                AssertBand(f, wave, 0, h / 4, h / 4 - 1);
                // This track has the same one-second length, but its first 24000 frames are zero.
                // That is more than the 22050 covered by the scanned half width, so its band must
                // be flat at h / 4; a cache left over from the first track would fail here.
                Ui.Call(f, "loadmp3File", Wav("silent first", 24000));
                AssertBand(f, wave, 0, h / 4, 0);
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void TheAudioStartOfAnEmptyShowKeepsItsLength()
        {
            mainForm f = Ui.Open();
            try
            {
                TextBox start = Ui.Get<TextBox>(f, "audioStartTextBox");
                start.Text = "00:00:02";
                // Return in KeyUp commits the text as Leave does. With no track the length stays
                // at one minute, so the stop label is unchanged.
                Ui.Call(f, "audioStartTextBox_KeyUp", start, new KeyEventArgs(Keys.Return));
                Assert.Equal(TimeSpan.FromSeconds(2), Parameters.audioStart);
                Assert.Equal("00:01:00.00", Ui.Get<Label>(f, "stopLabel").Text);
                Ui.Get<PictureBox>(f, "timeLinePictureBox").Refresh();

                // The new delay lands at 30 s, the start asserted for the first item.
                Ui.Get<ToolStripButton>(f, "addDelayToolStripButton").PerformClick();
                Assert.Equal(TimeSpan.FromSeconds(30), Ui.Get<Tirs>(f, "tirs").Items[0].Item.StartTime);
            }
            finally
            {
                // audioStart is static, so it is reset here; otherwise the next test would start
                // with a 2 s offset.
                Parameters.audioStart = TimeSpan.Zero;
                Ui.Done(f);
            }
        }

        [Fact]
        public void TheViewZoomsAndPans()
        {
            mainForm f = Opened(Wav("view"));
            try
            {
                // Zoom all spans from 0 to the maximum length: 1 s of track + 5 s = 6 s.
                Ui.Get<ToolStripButton>(f, "zoomAllToolStripButton").PerformClick();
                Assert.Equal(TimeSpan.Zero, Parameters.visuStart);
                Assert.Equal(TimeSpan.FromSeconds(6), Parameters.visuStop);
                // Zooming in halves the span around its centre, so 0–6 s centred at 3 becomes
                // 1.5–4.5 s; zooming out doubles it back.
                Ui.Get<ToolStripButton>(f, "zoomInToolStripButton").PerformClick();
                Assert.Equal(TimeSpan.FromSeconds(1.5), Parameters.visuStart);
                Assert.Equal(TimeSpan.FromSeconds(4.5), Parameters.visuStop);
                Ui.Get<ToolStripButton>(f, "zoomOutToolStripButton").PerformClick();
                Assert.Equal(TimeSpan.Zero, Parameters.visuStart);
                Assert.Equal(TimeSpan.FromSeconds(6), Parameters.visuStop);

                // tenir le bouton décale la vue à chaque pas du runner
                Parameters.visuStart = TimeSpan.FromSeconds(1);
                Parameters.visuStop = TimeSpan.FromSeconds(5);
                // MouseEnter and MouseDown arm the shift, and each progressionRunner call is one
                // step. After MouseUp a further step moves nothing, so the 1–5 s view ends at
                // 1.1–5.1 s after a single 0.1 s shift.
                Ui.Call(f, "shiftRightToolStripButton_MouseEnter", null, EventArgs.Empty);
                Ui.Call(f, "shiftRightToolStripButton_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Ui.Call(f, "progressionRunner");
                Ui.Call(f, "shiftRightToolStripButton_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Ui.Call(f, "progressionRunner");
                Assert.Equal(TimeSpan.FromSeconds(1.1), Parameters.visuStart);
                Assert.Equal(TimeSpan.FromSeconds(5.1), Parameters.visuStop);

                // double clic sur la barre des temps : la vue se centre là, deux fois plus étroite
                PictureBox line = Ui.Get<PictureBox>(f, "timeLinePictureBox");
                Parameters.visuStart = TimeSpan.FromSeconds(1);
                Parameters.visuStop = TimeSpan.FromSeconds(3);
                // The double-click handler takes its position from the preceding MouseUp, so the
                // two calls must come in this order. The 2 s span of the view halves to 1 s,
                // centred on 3 s.
                Ui.Call(f, "timeLinePictureBox_MouseUp", line, new MouseEventArgs(MouseButtons.Left, 2, Parameters.panelWidth / 2, 5, 0));
                Ui.Call(f, "timeLinePictureBox_DoubleClick", line, EventArgs.Empty);
                Assert.Equal(1, Math.Round(Parameters.visuStop.Subtract(Parameters.visuStart).TotalSeconds, 3));
                Assert.Equal(3, Math.Round(Parameters.visuStart.Add(Parameters.visuStop).TotalSeconds / 2, 1));

                // Maj+clic sur l'onde zoome avant là, Ctrl+Maj+clic arrière
                PictureBox wave = Ui.Get<PictureBox>(f, "audioPictureBox");
                // The wave's MouseEnter and the form's KeyDown come before the click, so the click
                // below is handled with Shift held.
                Ui.Call(f, "audioPictureBox_MouseEnter", wave, EventArgs.Empty);
                Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
                Parameters.visuStart = TimeSpan.Zero;
                Parameters.visuStop = TimeSpan.FromSeconds(4);
                // A Shift-click at a quarter of the width halves the 0–4 s view to 0–2 s.
                Ui.Call(f, "audioPictureBox_MouseClick", wave, new MouseEventArgs(MouseButtons.Left, 1, Parameters.panelWidth / 4, 5, 0));
                Assert.Equal(0, Math.Round(Parameters.visuStart.TotalSeconds, 1));
                Assert.Equal(2, Math.Round(Parameters.visuStop.TotalSeconds, 1));
                // With Ctrl added, a click at mid-width widens the view again: its start stays at
                // zero and it ends at 3 s.
                Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.ShiftKey | Keys.Shift | Keys.Control));
                Ui.Call(f, "audioPictureBox_MouseClick", wave, new MouseEventArgs(MouseButtons.Left, 1, Parameters.panelWidth / 2, 5, 0));
                Assert.Equal(TimeSpan.Zero, Parameters.visuStart);
                Assert.Equal(3, Math.Round(Parameters.visuStop.TotalSeconds, 1));
            }
            finally
            {
                Ui.Done(f);
            }
        }

        // une marque tirée à la souris de dx pixels, touches tenues
        private static void Drag(mainForm f, string name, int dx, Keys keys)
        {
            Label mark = Ui.Get<Label>(f, name);
            // Keys are sent to the form's KeyDown before the drag, so they count as held while the
            // mark moves; Keys.None sends nothing.
            if (keys != Keys.None)
                Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(keys));
            // The label's protected mouse overrides are called directly: the press is at (3, 3),
            // then the move and release go dx pixels to the side, with positive dx to the right.
            Ui.Call(mark, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
            Ui.Call(mark, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 3 + dx, 3, 0));
            Ui.Call(mark, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 3 + dx, 3, 0));
        }

        [Fact]
        public void TheMarksOfTheTimeLineMoveTheViewAndTheAudioStart()
        {
            mainForm f = Opened(Wav("marks"));
            try
            {
                Ui.Get<PictureBox>(f, "timeLinePictureBox").Refresh();
                // step is the time that 100 screen pixels stand for; every drag below should move
                // its value by step, within 0.05 s.
                TimeSpan step = Parameters.PositionEcranToTotalTimeSpan(100);
                TimeSpan start = Parameters.visuStart, stop = Parameters.visuStop;

                // Dragging the right view mark 100 px left pulls back only the end of the view.
                Drag(f, "rightVisuLabel", -100, Keys.None);
                Assert.Equal(start, Parameters.visuStart);
                Assert.InRange(stop.Subtract(Parameters.visuStop).TotalSeconds, step.TotalSeconds - 0.05, step.TotalSeconds + 0.05);

                Ui.Get<PictureBox>(f, "timeLinePictureBox").Refresh();
                TimeSpan span = Parameters.visuStop.Subtract(Parameters.visuStart);
                // With Alt held, the left mark drags the whole view: its span stays the same and
                // its start moves from zero to step.
                Drag(f, "leftVisuLabel", 100, Keys.Menu | Keys.Alt);
                Assert.Equal(span, Parameters.visuStop.Subtract(Parameters.visuStart));
                Assert.InRange(Parameters.visuStart.TotalSeconds, step.TotalSeconds - 0.05, step.TotalSeconds + 0.05);

                // la marque audio ne bouge qu'avec Ctrl+Maj
                Ui.Get<PictureBox>(f, "timeLinePictureBox").Refresh();
                // Without Ctrl+Shift the audio mark does not move the start; with them it moves it
                // by step.
                Drag(f, "leftAudioLabel", 100, Keys.None);
                Assert.Equal(TimeSpan.Zero, Parameters.audioStart);
                Ui.Get<PictureBox>(f, "timeLinePictureBox").Refresh();
                Drag(f, "leftAudioLabel", 100, Keys.ShiftKey | Keys.Shift | Keys.Control);
                Assert.InRange(Parameters.audioStart.TotalSeconds, step.TotalSeconds - 0.05, step.TotalSeconds + 0.05);
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void BothTransportBarsMoveTheRunnerAndTheMusicFollows()
        {
            mainForm f = Opened(Wav("transport"));
            RunManager run = Ui.Get<RunManager>(f, "runManager");
            // click presses a button, runs one runner step and returns the runner position rounded
            // to 0.01 s.
            Func<string, double> click = name =>
            {
                Ui.Get<ToolStripButton>(f, name).PerformClick();
                Ui.Call(f, "progressionRunner");
                return Math.Round(run.CurrentRunner.TotalSeconds, 2);
            };
            try
            {
                // toute la durée (0 à 6 s) : un dixième par pas, puis lecture
                Assert.Equal(0.6, click("fastForwardToolStripButton"));
                click("playToolStripButton");
                WaveOut device = Ui.Get<WaveOut>(f, "waveOut");
                Assert.Equal(PlaybackState.Playing, device.PlaybackState);
                // Play starts the device and seeks the music to the runner's 0.6 s.
                Assert.Equal(0.6, Math.Round(Ui.Get<WaveStream>(f, "mainOutputStream").CurrentTime.TotalSeconds, 2));
                System.Threading.Thread.Sleep(200);
                Ui.Call(f, "progressionRunner");
                // After 200 ms of playback and one step, pausing gives at least 0.6 + 0.2 = 0.8 s
                // and stops the device.
                double paused = click("pauseToolStripButton");
                Assert.True(paused >= 0.8);
                Assert.Equal(PlaybackState.Stopped, device.PlaybackState);
                System.Threading.Thread.Sleep(100);
                // While paused, neither waiting nor a second press of pause moves the runner.
                Assert.Equal(paused, click("pauseToolStripButton"));
                // End goes to 6 s and rewind steps back a tenth to 5.4 s. Restart goes to 0, and
                // stop after play also returns to 0 and sets the stop mode.
                Assert.Equal(6, click("endToolStripButton"));
                Assert.Equal(5.4, click("rewindToolStripButton"));
                Assert.Equal(0, click("restartToolStripButton"));
                click("playToolStripButton");
                Assert.Equal(0, click("stopToolStripButton"));
                Assert.Equal(RunManager.eRunnerMode.RunnerStop, run.RunnerMode);

                // la partie affichée (2 à 4 s)
                Parameters.visuStart = TimeSpan.FromSeconds(2);
                Parameters.visuStop = TimeSpan.FromSeconds(4);
                // With the displayed part at 2–4 s, these buttons use that part instead: end 4,
                // restart 2, fast forward a tenth of 2 s to 2.2, and back to 2.
                Assert.Equal(4, click("endDisplayedToolStripButton"));
                Assert.Equal(2, click("restartDisplayedToolStripButton"));
                Assert.Equal(2.2, click("fastForwardDisplayedToolStripButton"));
                Assert.Equal(2, click("rewindDisplayedToolStripButton"));
                click("playDisplayedToolStripButton");
                Assert.Equal(RunManager.ePlayMode.PlayDisplayed, run.PlayMode);
                Assert.Equal(2, click("stopDisplayedToolStripButton"));

                // un double clic sur les bandes d'aide y saute
                PictureBox top = Ui.Get<PictureBox>(f, "helperTopPictureBox"), bottom = Ui.Get<PictureBox>(f, "helperPictureBox");
                // Each helper bar jumps on double click to the x of the preceding MouseUp.
                // Mid-width gives 3 s and a quarter width gives 2.5 s, the points at those
                // fractions of the 2–4 s view.
                Ui.Call(f, "helperTopPictureBox_MouseUp", top, new MouseEventArgs(MouseButtons.Left, 2, Parameters.panelWidth / 2, 3, 0));
                Ui.Call(f, "helperTopPictureBox_DoubleClick", top, EventArgs.Empty);
                Ui.Call(f, "progressionRunner");
                Assert.Equal(3, Math.Round(run.CurrentRunner.TotalSeconds, 1));
                Ui.Call(f, "helperPictureBox_MouseUp", bottom, new MouseEventArgs(MouseButtons.Left, 2, Parameters.panelWidth / 4, 3, 0));
                Ui.Call(f, "helperPictureBox_DoubleClick", bottom, EventArgs.Empty);
                Ui.Call(f, "progressionRunner");
                Assert.Equal(2.5, Math.Round(run.CurrentRunner.TotalSeconds, 1));
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void AProjectKeepsItsMusic()
        {
            mainForm f = Opened(Wav("kept"));
            string file = Path.Combine(Ui.Home, "music.zip_opc");
            try
            {
                TimeSpan length = Ui.Get<WaveStream>(f, "mainOutputStream").TotalTime;
                // Clearing the saved show drops the device. Loading it back reopens the music by
                // its file name alone, kept.wav, with the same length and a rebuilt cache of
                // (44100 + 1) * 8 bytes.
                Assert.True((bool)Ui.Call(f, "saveProjectWithName", file));
                Ui.Call(f, "clearProject");
                Assert.Null(Ui.Get<WaveOut>(f, "waveOut"));

                Ui.Call(f, "loadProject", file);
                Assert.Equal("kept.wav", Ui.Get<string>(f, "mp3File"));
                Assert.Equal(length, Ui.Get<WaveStream>(f, "mainOutputStream").TotalTime);
                Assert.Equal((44100 + 1) * 8, Ui.Get<byte[]>(f, "dataCache").Length);
            }
            finally
            {
                Ui.Done(f);
            }
        }
    }
}
