/*
 * Holds the main form's state and its constructor. The constructor starts the splash on its own
 * thread, builds the components, the row list and the helper windows, then copies the saved
 * settings into the configuration controls, clamping each number to its control's range. It then
 * lays out an empty one-minute show before starting both timers. The time line's marks become
 * draggable, and each drop goes through timeLineMark_MouseUp, which turns the drop point into a
 * time in Parameters and redraws. The settings helpers map a language tag to a file of the data
 * folder and turn the recent-projects list into drop-down items.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using NAudio.Wave;

namespace cyteVik
{
    public partial class mainForm : Form
    {
        #region Etat

        // le show
        private RunManager runManager;
        /// <summary>
        /// Built in the constructor with topsPanel as the rows' parent, paneluser_Click for a row
        /// and tool_Click for a cue's bar.
        /// </summary>
        private Tirs tirs;
        private Tir lastTir;
        private Tir expectedTir;
        private string projectName;
        /// <summary>
        /// Cleared by resetProjectName, so a fresh empty show counts as unmodified.
        /// </summary>
        private bool projectModified;
        private bool isErrors;
        private bool isWarnings;
        private TimeSpan CurrentMarker;

        // l'audio
        private WaveOut waveOut;
        private WaveStream mainOutputStream;
        private WaveChannel32 volumeStream;
        private Stream mp3Stream;
        private string mp3File = string.Empty;
        private int channelCount;
        private int bytesPerChannel;
        private int bytesPerSample;
        private int coefReduced = 1;
        private float[] channelMax;
        private byte[] dataCache;
        private Regulation _regul;

        // le cache de l'affichage audio
        private int[,] displayCacheMin;
        private int[,] displayCacheMax;
        private TimeSpan cacheAudioStart;
        private TimeSpan cacheTotalTime;
        private int cachePictureWidth;
        private int cacheChannelCount;
        private TimeSpan cacheVisuStart;
        private TimeSpan cacheVisuStop;
        private bool cacheMono;
        private bool isFirst;
        private bool isLast;
        private int firstIndex;
        private int lastIndex;
        private bool GLockRefresh;
        private int GInside;

        // les bandes de l'affichage audio, une par canal
        private int[] ChannelOffset;
        /// <summary>
        /// Both arrays are set by updateMonoStereo and indexed by channel, like pUp and pDown.
        /// </summary>
        private int[] ChannelAmplitude;
        private Pen[] pUp;
        private Pen[] pDown;

        // les lignes de la barre des temps (30 pixels de haut, la piste audio à 16)
        private int YMinZoom = 10;
        private int YMaxZoom = 22;
        private int YSeparation = 24;
        private int YEvents = 25;

        // le feu
        private eFireworksMode fireworksMode = eFireworksMode.eCreator;
        private DateTime fireworksWaitUntil = DateTime.MinValue;
        private int CountDownColor;
        private int currentProgress;

        // le clavier et la souris
        private bool detectGenetecModeCtrl;
        private bool detectGenetecModeShift;
        private bool detectGenetecModeAlt;
        private bool LeftAlt;
        private bool LeftAudio;
        private bool inRunner;
        private bool inAudio;
        private bool inAudioZoom;
        private bool inAudioZoomOut;
        private bool inVisuPanel;
        private bool inLeft;
        private bool inRight;
        private bool enableLeftShift;
        private bool enableRightShift;
        private int previousAudio;
        private int previousTimeline;
        private int previousHelper;
        private int previousHelperTop;
        private Point lastTimeLineUp;

        private waiterForm waiter;
        private BombSelecter bombSelecter;
        private Thread SplashThread;

        internal enum eFireworksMode { eCreator, eReal, eSimulation }

        // début de chacun des quatre programmes dans l'eeprom externe du pont (8 * 320 octets chacun)
        internal enum eBaseAdress { prog0 = 0, prog1 = 8 * 320, prog2 = 2 * 8 * 320, prog3 = 3 * 8 * 320 }

        private delegate void UpdateLog(string s);

        /// <summary>
        /// Mirrors the Win32 ICONINFO structure; the sequential layout makes the marshaller pass
        /// the fields in declared order. The bool marshals as a 4-byte BOOL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        /// <summary>
        /// Fills the structure from an icon or cursor handle; the two bitmaps it returns are new
        /// GDI objects owned by the caller.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool GetIconInfo(IntPtr hIcon, ref IconInfo pIconInfo);

        /// <summary>
        /// Builds a new icon or cursor from the structure; with fIcon false it is a cursor, using
        /// xHotspot and yHotspot as its hot spot.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr CreateIconIndirect(ref IconInfo icon);

        #endregion

        public mainForm()
        {
            // Started before InitializeComponent so the splash can pump its own messages while the
            // form is built.
            SplashThread = new Thread(runSplash);
            SplashThread.Start();

            InitializeComponent();

            runManager = new RunManager();
            tirs = new Tirs(topsPanel, paneluser_Click, tool_Click);
            waiter = new waiterForm();
            bombSelecter = new BombSelecter();
            _regul = new Regulation(50);

            // les réglages enregistrés
            Properties.Settings s = Properties.Settings.Default;
            cultureComboBox.Items.AddRange(new object[] { "en: English", "fr: Français" });
            // FindString matches the first item that begins with the text. Tag "fr" looks for
            // "fr:" and gives index 1; an unknown tag gives -1, which Math.Max turns into 0,
            // English.
            int lang = cultureComboBox.FindString(s.localisation_tag + ":");
            cultureComboBox.SelectedIndex = Math.Max(0, lang);
            usePreTimeCheckBox.Checked = s.usePreFire;
            // The stored index is clamped into the list. With 4 items, a stored 7 becomes 3 and a
            // negative value becomes 0.
            autoSaveComboBox.SelectedIndex = Math.Max(0, Math.Min(autoSaveComboBox.Items.Count - 1, s.autoBackup));
            // NumericUpDown.Value throws when set outside Minimum to Maximum, so the saved seconds
            // are clamped first. The default of 0.1 s arrives as 0.1.
            numericUpDownTortefen.Value = Math.Max(numericUpDownTortefen.Minimum, Math.Min(numericUpDownTortefen.Maximum, (decimal)s.TortefenDelay_s.TotalSeconds));
            numericUpDownInterBomb.Value = Math.Max(numericUpDownInterBomb.Minimum, Math.Min(numericUpDownInterBomb.Maximum, (decimal)s.delayMinShots_s));
            oxySerialPort.PortName = s.comport;
            portComboBox.Items.AddRange(SerialPort.GetPortNames());
            // IndexOf gives -1 when the saved port is no longer present, which leaves the box with
            // no selection. The serial port still keeps the saved name set just above.
            portComboBox.SelectedIndex = portComboBox.Items.IndexOf(s.comport);
            reloadMRU();

            // un show vide d'une minute
            resetProjectName();
            // An empty show of one minute with the whole minute in view. panelWidth is the width
            // that ToolBase.UpdateSize clips every bar to.
            Parameters.absoluteStart = TimeSpan.Zero;
            Parameters.durationMax = TimeSpan.FromMinutes(1);
            Parameters.visuStart = TimeSpan.Zero;
            Parameters.visuStop = Parameters.durationMax;
            Parameters.panelWidth = topsPanel.Width;

            updateMonoStereo();
            updateDisplayMode();
            updateFireworksButtons();
            localizeInterface();
            updateTimeLine();
            updateCaption();

            // les marques [ ] ( de la barre des temps se déplacent à la souris
            foreach (Label mark in new Label[] { leftVisuLabel, rightVisuLabel, leftAudioLabel })
            {
                Helper.InitMover(mark, Helper.Direction.Horizontal);
                // Clearing Tag on press means a click without a move leaves no int in Tag, so the
                // release changes no time.
                mark.MouseDown += delegate (object sender, MouseEventArgs e) { ((Control)sender).Tag = null; };
                mark.MouseUp += timeLineMark_MouseUp;
            }

            // Timers start last, once every field they may read has been set.
            runnerTimer.Start();
            positionTimer.Start();
        }

        /// <summary>
        /// A mark dropped on the time line sets its time at the time line's scale: [ the start
        /// and ] the end of the shown span, or both at once with Alt; ( the audio start, with
        /// Ctrl+Shift only.
        /// </summary>
        private void timeLineMark_MouseUp(object sender, MouseEventArgs e)
        {
            Label mark = (Label)sender;
            // InitMover leaves the new place in Tag once the mark has moved (the time line's
            // paint puts the mark back at its time meanwhile)
            if (mark.Tag is int)
            {
                // Tag holds the mark's new left edge; adding half its width gives its centre, the
                // point it stands for. For example, Tag 100 with width 9 gives 100 + 4 = 104.
                TimeSpan t = Parameters.PositionEcranToTotalTimeSpan((int)mark.Tag + mark.Width / 2);
                if (mark == leftAudioLabel)
                {
                    if (LeftAudio)
                        Parameters.audioStart = t;
                }
                else if (LeftAlt)
                {
                    // The shift is measured from the dragged mark's old time and added to both
                    // ends, so the span keeps its length. With a span of 10 s to 40 s and the end
                    // dropped at 50 s, the shift is 10 s and the span becomes 20 s to 50 s.
                    TimeSpan shift = t.Subtract(mark == leftVisuLabel ? Parameters.visuStart : Parameters.visuStop);
                    Parameters.visuStart = Parameters.visuStart.Add(shift);
                    Parameters.visuStop = Parameters.visuStop.Add(shift);
                }
                else if (mark == leftVisuLabel)
                    Parameters.visuStart = t;
                else
                    Parameters.visuStop = t;
            }
            // Both flags are cleared on every release, moved or not, so each drag needs its keys
            // again.
            LeftAlt = false;
            LeftAudio = false;
            updateMaximumDuration();
            updateTimeLine();
        }

        /// <summary>
        /// The start splash, until mainForm_Shown aborts its thread. An abort waits for the end
        /// of a finally block, so the window system's calls run in finally blocks and the abort
        /// comes while the thread sleeps.
        /// </summary>
        private void runSplash()
        {
            SplashScreen sp = null;
            try
            {
                // A thread abort waits until a finally block ends, so the splash is never left
                // half built.
                try { } finally { sp = new SplashScreen(); sp.Show(); }
                while (true)
                {
                    try { } finally { Application.DoEvents(); }
                    // The sleep is where the abort lands; 20 ms gives about 50 message pumps a
                    // second.
                    Thread.Sleep(20);
                }
            }
            catch (ThreadAbortException)
            {
                // Without ResetAbort the exception would be raised again at the end of the catch;
                // with it, the thread ends normally after the finally block.
                Thread.ResetAbort();
            }
            finally
            {
                // sp stays null if the abort came before the window was built; otherwise it is
                // disposed on the thread that created it.
                if (sp != null)
                    sp.Dispose();
            }
        }

        #region Réglages, langue, projets récents

        private string getLocalizationFile()
        {
            return getLocalizationFile(Properties.Settings.Default.localisation_tag);
        }

        private string getLocalizationFile(string tag)
        {
            // Tag "fr" gives the data folder's cyteVik._langue.fr.txt.
            return Parameters.getBasePath() + "cyteVik._langue." + tag + ".txt";
        }

        private bool loadLanguage(string tag)
        {
            string file = getLocalizationFile(tag);
            // A missing file returns false without reading anything; otherwise the result is
            // whatever StaticLoad reports.
            return File.Exists(file) && Helper.StaticLoad(typeof(Langue), File.ReadAllText(file));
        }

        private void saveUserParameter()
        {
            Properties.Settings.Default.Save();
        }

        private void resetProjectName()
        {
            projectName = Parameters.getBasePath() + Langue.defaultProjectName + ".zip_opc";
            projectModified = false;
        }

        private void reloadMRU()
        {
            // Cleared first so repeated calls do not duplicate entries.
            loadProjectToolStripButton.DropDownItems.Clear();
            foreach (string file in Properties.Settings.Default.mru)
            {
                // Each handler captures its own file, since the foreach variable is new for each
                // pass. The project loads only when projectContinueProcess returns true.
                loadProjectToolStripButton.DropDownItems.Add(file).Click += delegate
                {
                    if (projectContinueProcess())
                        loadProject(file);
                };
            }
        }

        #endregion

        /// <summary>
        /// Sets the bands of the waveform from the height of its picture: one band a channel, or a
        /// single band for both channels in mono.
        /// </summary>
        private void updateMonoStereo()
        {
            Parameters.panelHeight = audioPictureBox.Height;
            int h = Parameters.panelHeight;
            if (Parameters.isMono)
            {
                // With h = 100, mono puts both channels on one band centred at 50 with amplitude
                // 49, so their traces overlap.
                ChannelOffset = new int[] { h / 2, h / 2 };
                ChannelAmplitude = new int[] { h / 2 - 1, h / 2 - 1 };
            }
            else
            {
                // With h = 100, stereo centres the bands at 25 and 75 with amplitude 24. The -1
                // keeps each peak inside its own band, so the two bands never overlap.
                ChannelOffset = new int[] { h / 4, 3 * h / 4 };
                ChannelAmplitude = new int[] { h / 4 - 1, h / 4 - 1 };
            }
            pUp = new Pen[] { Parameters.LightGreen_pen, Parameters.LightBlue_pen };
            pDown = new Pen[] { Parameters.Green_pen, Parameters.LightSeaGreen_pen };
            monoStereoToolStripButton.Checked = Parameters.isMono;
        }
    }
}
