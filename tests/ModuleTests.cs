/*
 * Runs the form's firing-module code against a firingmodule program started per test, then reads
 * what that program writes in its state folder: fired channels with their times, and its external
 * memory bytes. Each test starts one Module in a using block, points the saved comport setting at
 * its port before building the form, and sets short module timings. Add, Click, RunUntil and
 * Countdown hold steps shared across tests: adding cues with the check that enables the show
 * controls, choosing the tab before a button, pumping messages until a condition holds, and
 * getting through the countdown dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace cyteVik.Tests
{
    /// <summary>
    /// The stand-in firing module on its pseudo-terminal, with the port link it makes.
    /// </summary>
    sealed class Module : IDisposable
    {
        /// <summary>
        /// Shared across all Module objects, so each one gets its own number: the first takes
        /// /dev/ttyACM91 and module91, the next 92, and so on.
        /// </summary>
        private static int next = 91;
        /// <summary>
        /// Port is the device path passed to the program and deleted on Dispose; State is the
        /// folder where the program's logs are read.
        /// </summary>
        internal readonly string Port, State;
        private readonly Process process;

        internal Module(params string[] settings)
        {
            Port = "/dev/ttyACM" + next;
            State = Path.Combine(Ui.Home, "module" + next++);
            Directory.CreateDirectory(State);
            // The program sits next to the test binaries and gets the port, the state folder and
            // any extra settings, separated by spaces.
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firingmodule"),
                Port + " " + State + " " + string.Join(" ", settings));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // Blocks until the program writes its first line, so the constructor returns only
            // after the program has reported once; the form opened next relies on that.
            process.StandardOutput.ReadLine();
        }

        // les voies tirées, avec leur instant en millisecondes
        internal List<int[]> Fired()
        {
            string log = Path.Combine(State, "fired.log");
            // Each line holds space-separated integers, the channel first and its time in
            // milliseconds second; a missing log means nothing was fired.
            return File.Exists(log) ? File.ReadAllLines(log).Select(l => l.Split(' ').Select(int.Parse).ToArray()).ToList() : new List<int[]>();
        }

        internal byte[] External()
        {
            return File.ReadAllBytes(Path.Combine(State, "external.bin"));
        }

        public void Dispose()
        {
            // A process that has already exited is not killed; in both cases WaitForExit runs
            // before the port path is removed.
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
            // File.Delete does not throw on a missing path, so a second Dispose on the same
            // Module, as in the programming test, does not fail.
            File.Delete(Port);
        }
    }

    /// <summary>
    /// The firing module through the real form against the stand-in: the port and
    /// its check, the module tab, programming, the live show and the simulation; then the rules
    /// of the protocol.
    /// </summary>
    public class ModuleTests
    {
        public ModuleTests()
        {
            Ui.Init();
        }

        private static mainForm OpenOn(Module module)
        {
            // The port must be set before the form is built, which is when the form reads it into
            // its serial port.
            Properties.Settings.Default.comport = module.Port;
            mainForm f = Ui.Open();
            // Both timings are set to their smallest values used in these tests, 0.1, keeping the
            // protocol exchanges short.
            Ui.Get<NumericUpDown>(f, "numericUpDownTortefen").Value = 0.1m;
            Ui.Get<NumericUpDown>(f, "numericUpDownInterBomb").Value = 0.1m;
            // The audio file is named after the state folder, for example module91, so each test
            // gets its own.
            Ui.Call(f, "loadmp3File", AudioTests.Wav(Path.GetFileName(module.State)));
            return f;
        }

        // les tirs, puis la vérification qui ouvre les commandes du feu
        private static void Add(mainForm f, params ToolBase[] tools)
        {
            foreach (ToolBase t in tools)
                Ui.Get<Tirs>(f, "tirs").Add(t);
            // The reorganisation button runs the check that must enable the control group before
            // any show can start.
            Ui.Get<ToolStripButton>(f, "reorganisationToolStripButton").PerformClick();
            Assert.True(Ui.Get<GroupBox>(f, "controlGroupBox").Enabled);
        }

        // un bouton d'un onglet, l'onglet choisi
        private static void Click(mainForm f, string tab, string button)
        {
            // Button.PerformClick does nothing when the button cannot be selected, which is the
            // case on a tab that is not shown, so the tab is chosen first.
            Ui.Get<TabControl>(f, "mainTabControl").SelectedTab = Ui.Get<TabPage>(f, tab);
            Ui.Get<Button>(f, button).PerformClick();
        }

        // les messages passent jusqu'à ce que done soit vrai
        private static void RunUntil(Func<bool> done, int seconds = 20)
        {
            Stopwatch w = Stopwatch.StartNew();
            // DoEvents lets timers and serial events run on this thread while waiting; the 5 ms
            // sleep keeps the loop from spinning.
            while (!done() && w.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // done is evaluated once more after the loop, so a timeout fails here; side effects
            // inside done run on that call as well.
            Assert.True(done());
        }

        // le compte à rebours : +10 s, puis il part tout de suite
        private static Action<Form> Countdown(List<string> seen)
        {
            return d =>
            {
                // After +10 s the label is recorded, then StartCountDown with 100 ms makes the
                // show start almost at once instead of after the full countdown.
                Ui.Controls(d).OfType<Button>().First(b => b.Text == "+10 s").PerformClick();
                seen.Add(Ui.Get<Label>(d, "countdownLabel").Text);
                Ui.Call(d, "StartCountDown", TimeSpan.FromMilliseconds(100));
            };
        }

        [Fact]
        public void ThePortListShowsTheModuleWhichTheCheckReads()
        {
            List<string> said = new List<string>();
            // The two settings become the serial number and version the check reports.
            using (Module module = new Module("723456789", "2.7"))
            {
                mainForm f = OpenOn(module);
                try
                {
                    ComboBox ports = Ui.Get<ComboBox>(f, "portComboBox");
                    Assert.Equal(module.Port, ports.SelectedItem);
                    Ui.Answer(Ui.Read(said));
                    Click(f, "configurationTabPage", "checkButton");
                    // The check message is split on new lines; the five lines must be in this
                    // order, with the version and serial number given to the program.
                    Assert.Equal(new[] { "Type:OXY", "Version circuit:3", "Version originale:1", "Version:2.7", "SN:723456789" },
                        said[0].Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                }
                finally
                {
                    Ui.Done(f);
                }
            }

            // sans module, le message est l'erreur du port
            Properties.Settings.Default.comport = "/dev/ttyACM99";
            mainForm g = Ui.Open();
            try
            {
                Ui.Answer(Ui.Read(said));
                Click(g, "configurationTabPage", "checkButton");
                // said[1] is the second form's message, since the first form already filled
                // said[0]; it must be non-empty and carry no module type.
                Assert.DoesNotContain("Type:", said[1]);
                Assert.NotEmpty(said[1]);
            }
            finally
            {
                Ui.Done(g);
            }
        }

        [Fact]
        public void ThePortOpensAgainAfterTheProgramClosedIt()
        {
            List<string> said = new List<string>();
            using (Module module = new Module())
            {
                Properties.Settings.Default.comport = module.Port;
                // Two forms in turn on the same port: the second check must still reach the module
                // after the first form has gone.
                foreach (int run in new[] { 0, 1 })
                {
                    mainForm f = Ui.Open();
                    try
                    {
                        Ui.Answer(Ui.Read(said));
                        Click(f, "configurationTabPage", "checkButton");
                        Assert.StartsWith("Type:OXY", said[run]);
                    }
                    finally
                    {
                        Ui.Done(f);
                    }
                }
            }
        }

        [Fact]
        public void TheModuleTabActsAndLogs()
        {
            using (Module module = new Module())
            {
                mainForm f = OpenOn(module);
                try
                {
                    TabControl tabs = Ui.Get<TabControl>(f, "mainTabControl");
                    // This key combination followed by a double-click on the tabs must make the
                    // tortefen tab appear.
                    Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Alt | Keys.Menu));
                    Ui.Call(f, "mainTabControl_MouseDoubleClick", tabs, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                    Assert.Contains(Ui.Get<TabPage>(f, "tortefenTabPage"), tabs.TabPages.Cast<TabPage>());

                    Ui.Get<NumericUpDown>(f, "eepromNumericUpDown").Value = 0x3FD;
                    Ui.Get<NumericUpDown>(f, "voieNumericUpDown").Value = 12;
                    // verifConnectButton is pressed twice: before modeTirPcButton it logs NonCon,
                    // after it the log shows Connecté.
                    foreach (string button in new[] { "demandeConnexionButton", "getInfoTortefenButton", "readEEPROMButton", "verifConnectButton",
                        "modeTirPcButton", "verifConnectButton", "cmdTirPcButton", "infoEEPROMButton", "finConnexionButton" })
                        Click(f, "tortefenTabPage", button);

                    string log = Ui.Get<TextBox>(f, "logTextBox").Text;
                    foreach (string line in new[] { "Start of connection : Ok", "Type:OXY", "Version circuit:3", "Version originale:1", "@0x03FD = 2",
                        "VerifConnect expecting 0x84 instead of 0x8F : NonCon", "Mode Tir Pc effectué", "Connecté", "Cmd Tir Pc effectué @12",
                        "Version:2.6", "SN:712345678", "End of connection : Ok" })
                        Assert.Contains(line, log);
                    // The channel entered in voieNumericUpDown, 12, is the only one the module
                    // records as fired.
                    Assert.Equal(12, module.Fired().Single()[0]);
                }
                finally
                {
                    Ui.Done(f);
                }
            }
        }

        [Fact]
        public void TheShowIsWrittenIntoTheModuleMemory()
        {
            using (Module module = new Module())
            {
                mainForm f = OpenOn(module);
                try
                {
                    // The user action at 1.5 s has no entry in the expected bytes below, while the
                    // delay does.
                    Add(f, CheckReportExportTests.Bomb("b1", 0.5, 3), CheckReportExportTests.At(new DelayTool(), 1),
                        CheckReportExportTests.At(new UserTool(), 1.5), CheckReportExportTests.Bomb("b2", 2.3, 300, preFire: 0.2));
                    // The custom dialog handler names the show Finale, picks prog3 and sets the
                    // field to 300 before clicking OK; the expected bytes are built from these
                    // choices.
                    Ui.Answer("No", (Action<Form>)(d =>
                    {
                        Ui.Get<TextBox>(d, "nameTextBox").Text = "Finale";
                        Ui.Get<RadioButton>(d, "prog3RadioButton").Checked = true;
                        Ui.Get<NumericUpDown>(d, "sos1numericUpDown").Value = 300;
                        Ui.Controls(d).OfType<Button>().First(b => b.Text == Langue.ok).PerformClick();
                    }), "OK");
                    // The display mode is set and applied before programming, and the expected
                    // layout assumes the Genetec mode.
                    Ui.Set(f, "displayMode", mainForm.eDisplayMode.Genetec);
                    Ui.Call(f, "updateDisplayMode");
                    Click(f, "tortefenTabPage", "progStartButton");

                    // One block of 8 × 320 = 2560 bytes; compared with bytes 5120 to 7679 of the
                    // module's external memory.
                    byte[] expected = new byte[8 * 320];
                    new byte[] { 1, 1, 1 }.CopyTo(expected, 0);
                    // The name is padded with spaces to 24 ASCII characters and fills offsets 3 to
                    // 26.
                    System.Text.Encoding.ASCII.GetBytes("Finale".PadRight(24)).CopyTo(expected, 3);
                    new byte[] { 0x2C, 1, 0x55, 2, 0x56, 2, 0x57, 2 }.CopyTo(expected, 28);
                    new byte[]
                    {
                        5, 0, 3, 0x20,     // b1 : premier tir, 0,5 s après le début
                        5, 0, 0, 0x40,     // le délai, 0,5 s après ; l'action de l'utilisateur n'a pas de place
                        6, 0, 0x2C, 0xA1,  // b2 : dernier, après une pause, voie 300, 0,6 s après elle
                    }.CopyTo(expected, 36);
                    // Entries 3 to 599, four bytes each, repeat a pattern of two zeros, the low
                    // byte of i and 0x20 ORed with i >> 8; for i = 256 this gives 0, 0, 0x00,
                    // 0x21. The last entry ends at offset 2436, and the rest of the block stays
                    // zero.
                    for (int i = 3; i < 600; i++)
                        new byte[] { 0, 0, (byte)(i & 0xFF), (byte)(0x20 | (i >> 8)) }.CopyTo(expected, 36 + 4 * i);
                    Assert.Equal(expected, module.External().Skip(2 * 8 * 320).Take(8 * 320));

                    // le module qui ne répond plus pendant la programmation : l'erreur est dite
                    List<string> said = new List<string>();
                    Ui.Answer("No", (Action<Form>)(d =>
                    {
                        // Disposing the module inside the dialog stops the program and removes the
                        // port before OK, so programming meets a port that no longer answers.
                        module.Dispose();
                        Ui.Controls(d).OfType<Button>().First(b => b.Text == Langue.ok).PerformClick();
                    }), Ui.Read(said));
                    Click(f, "tortefenTabPage", "progStartButton");
                    // Exactly one message follows, non-empty and different from the progDone text.
                    Assert.NotEmpty(Assert.Single(said));
                    Assert.NotEqual(Langue.progDone, said[0]);
                }
                finally
                {
                    Ui.Done(f);
                }
            }
        }

        [Fact]
        public void TheLiveShowFiresEachLineOnTimeWaitsAndAsks()
        {
            using (Module module = new Module())
            {
                mainForm f = OpenOn(module);
                RunManager run = Ui.Get<RunManager>(f, "runManager");
                try
                {
                    Add(f, CheckReportExportTests.Bomb("a", 0.3, 1), CheckReportExportTests.Bomb("b", 0.8, 2),
                        CheckReportExportTests.At(new DelayTool(), 1), CheckReportExportTests.Bomb("c", 1.2, 3),
                        CheckReportExportTests.At(new UserTool(), 1.5), CheckReportExportTests.Bomb("d", 1.7, 4));
                    List<string> seen = new List<string>();
                    // The answers No and Yes, then the countdown handler, then OK, are given
                    // before the start click.
                    Ui.Answer("No", "Yes", Countdown(seen), "OK");
                    Ui.Get<Button>(f, "feuxStartButton").PerformClick();
                    // The label read right after +10 s must start at 00:00:19.
                    Assert.StartsWith("00:00:19", seen.Single());

                    bool kept = false;
                    TimeSpan position;
                    // kept records whether a position was stored for the project at any moment of
                    // the run, not only at the end.
                    RunUntil(() =>
                    {
                        kept |= MemoryPosition.getMemoryPosition(out position, Ui.Get<string>(f, "projectName"));
                        return run.RunnerMode == RunManager.eRunnerMode.RunnerStop && module.Fired().Count == 4;
                    });
                    Assert.True(kept);

                    List<int[]> fired = module.Fired();
                    // The third argument given to Bomb matches the channels expected in the log,
                    // in firing order.
                    Assert.Equal(new[] { 1, 2, 3, 4 }, fired.Select(x => x[0]));
                    // a at 0.3 s and b at 0.8 s should fire 500 ms apart, within 350 to 650 ms;
                    // for b to c, 0.4 s plus the 1 s delay gives the 1250 to 1650 ms range checked
                    // next.
                    Assert.InRange(fired[1][1] - fired[0][1], 350, 650);
                    // le délai de 1 s (par défaut) s'ajoute aux 0,4 s entre b et c
                    Assert.InRange(fired[2][1] - fired[1][1], 1250, 1650);
                }
                finally
                {
                    Ui.Done(f);
                }
            }
        }

        [Fact]
        public void AStoppedShowOffersAQuickRunFromWhereItWas()
        {
            using (Module module = new Module())
            {
                mainForm f = OpenOn(module);
                RunManager run = Ui.Get<RunManager>(f, "runManager");
                Button start = Ui.Get<Button>(f, "feuxStartButton");
                try
                {
                    Add(f, CheckReportExportTests.Bomb("a", 0.3, 1), CheckReportExportTests.Bomb("b", 3, 2));
                    List<string> seen = new List<string>();
                    Ui.Answer("No", "Yes", Countdown(seen));
                    start.PerformClick();
                    TimeSpan position = TimeSpan.Zero;
                    // The stop is made after the stored position passes 1 s, when a at 0.3 s has
                    // fired and b at 3 s has not.
                    RunUntil(() => MemoryPosition.getMemoryPosition(out position, Ui.Get<string>(f, "projectName")) && position.TotalSeconds > 1);
                    // Yes answers the confirmation raised by the cancel button.
                    Ui.Answer("Yes");
                    Ui.Get<Button>(f, "cancelFireworksButton").PerformClick();
                    Assert.Equal(RunManager.eRunnerMode.RunnerStop, run.RunnerMode);

                    // Ctrl+Maj : le départ se choisit aussi
                    Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.ShiftKey | Keys.Shift | Keys.Control));
                    // startChoice records that the start dialog shows its track bar after
                    // Ctrl+Shift; quick records the quick-run button's caption before it is
                    // clicked.
                    string quick = null;
                    bool startChoice = false;
                    Ui.Answer("No", "Yes", (Action<Form>)(d =>
                    {
                        startChoice = Ui.Get<TrackBar>(d, "startTrackBar").Visible;
                        Button b = Ui.Get<Button>(d, "quickRunButton");
                        quick = b.Text;
                        b.PerformClick();
                    }));
                    start.PerformClick();
                    Assert.True(startChoice);
                    TimeSpan stored;
                    Assert.True(MemoryPosition.getMemoryPosition(out stored, Ui.Get<string>(f, "projectName")));
                    // The caption is the quickRun text, a space, and the stored position through
                    // Helper.ToNiceTime.
                    Assert.Equal(Langue.quickRun + " " + Helper.ToNiceTime(stored), quick);
                    // le feu repart de la position gardée : a n'est pas tiré deux fois
                    Assert.InRange(run.CurrentRunner.TotalSeconds, stored.TotalSeconds, stored.TotalSeconds + 0.5);
                    // Only b is fired after the restart, so the log ends with exactly channels 1
                    // and 2.
                    RunUntil(() => module.Fired().Count == 2);
                    Assert.Equal(new[] { 1, 2 }, module.Fired().Select(x => x[0]));
                    Ui.Answer("Yes");
                    Ui.Get<Button>(f, "cancelFireworksButton").PerformClick();
                }
                finally
                {
                    Ui.Done(f);
                }
            }
        }

        [Fact]
        public void TheSimulationRunsWithNothingSentToThePort()
        {
            using (Module module = new Module())
            {
                mainForm f = OpenOn(module);
                RunManager run = Ui.Get<RunManager>(f, "runManager");
                try
                {
                    // The user action at 1.8 s sits between a and b, so the simulation must pause
                    // once before reaching b at 2 s.
                    Add(f, CheckReportExportTests.Bomb("a", 0.3, 1), CheckReportExportTests.At(new DelayTool(), 0.6),
                        CheckReportExportTests.At(new UserTool(), 1.8), CheckReportExportTests.Bomb("b", 2, 2));
                    List<string> asked = new List<string>();
                    Ui.Answer(Ui.Read(asked));
                    Ui.Get<Button>(f, "feuxSimulStartButton").PerformClick();
                    bool paused = false;
                    RunUntil(() =>
                    {
                        // paused is set only if the pause is seen before any message has been
                        // recorded.
                        paused |= run.RunnerMode == RunManager.eRunnerMode.RunnerPause && asked.Count == 0;
                        // Finishes after one message and after the runner has passed 2.2 s, beyond
                        // b at 2 s.
                        return asked.Count == 1 && run.CurrentRunner.TotalSeconds > 2.2;
                    });
                    Assert.True(paused);
                    Assert.Single(asked);

                    Ui.Answer("Yes");
                    Ui.Get<Button>(f, "cancelFireworksButton").PerformClick();
                    Assert.Equal(RunManager.eRunnerMode.RunnerStop, run.RunnerMode);
                    Assert.True(Ui.Get<Button>(f, "feuxSimulStartButton").Visible);
                    // After a cancelled simulation the start button is shown again, the serial
                    // port is closed and nothing was fired.
                    Assert.False(Ui.Get<System.IO.Ports.SerialPort>(f, "oxySerialPort").IsOpen);
                    Assert.Empty(module.Fired());
                }
                finally
                {
                    Ui.Done(f);
                }
            }
        }

        [Fact]
        public void DuringADelayTheCountdownAddsTheWaitLeft()
        {
            using (Module module = new Module())
            {
                mainForm f = OpenOn(module);
                Label countdown = Ui.Get<Label>(f, "countDownLabel");
                try
                {
                    ToolBase pause = CheckReportExportTests.At(new DelayTool(), 0.3);
                    // A 2 s delay at 0.3 s, then a at 1.3 s, so the countdown below should be 1 s
                    // to a plus the wait left.
                    pause.Duration = TimeSpan.FromSeconds(2);
                    Add(f, pause, CheckReportExportTests.Bomb("a", 1.3, 1));
                    Ui.Get<Button>(f, "feuxSimulStartButton").PerformClick();
                    // fireworksWaitUntil moves from DateTime.MinValue once the wait starts.
                    RunUntil(() => Ui.Get<DateTime>(f, "fireworksWaitUntil") != DateTime.MinValue);
                    // progressionRunner is called directly so the label is refreshed at once.
                    Ui.Call(f, "progressionRunner");
                    double first = TimeSpan.Parse(countdown.Text).TotalSeconds;
                    // At the start of the wait the label reads about 1 s + 2 s = 3 s, checked
                    // between 2.7 and 3.05.
                    Assert.InRange(first, 2.7, 3.05);
                    RunUntil(() => Ui.Get<DateTime>(f, "fireworksWaitUntil").Subtract(DateTime.Now).TotalSeconds < 1);
                    // With under 1 s of wait left, the label should read between 1.7 and 2.1 s.
                    Assert.InRange(TimeSpan.Parse(countdown.Text).TotalSeconds, 1.7, 2.1);
                    // The wait is over when the field goes back to DateTime.MinValue.
                    RunUntil(() => Ui.Get<DateTime>(f, "fireworksWaitUntil") == DateTime.MinValue);
                    Ui.Answer("Yes");
                    Ui.Get<Button>(f, "cancelFireworksButton").PerformClick();
                }
                finally
                {
                    Ui.Done(f);
                }
            }
        }

        [Fact]
        public void TheProtocolFramesItsCommandsAndChecksItsAddresses()
        {
            using (Module module = new Module())
            {
                mainForm f = OpenOn(module);
                try
                {
                    // checkPort and oxy_demandeConnexion are called first, so the later reads and
                    // writes happen on a connected port.
                    Ui.Call(f, "checkPort");
                    Ui.Call(f, "oxy_demandeConnexion");
                    // Address 1024 of the internal memory and address 65536 of the external one
                    // are both refused with an Exception.
                    Assert.Throws<Exception>(() => Ui.Call(f, "oxy_readEEPROM", 1024u));
                    Assert.Throws<Exception>(() => Ui.Call(f, "oxy_readExternalEEPROM", 65536u, (byte)1));
                    // The unknown code 0x42 is expected as 42, written in hexadecimal without a
                    // prefix.
                    Assert.Equal("ConAcquit|Acquittement|Erreur|NonCon|Unknown code 42", string.Join("|",
                        new[] { 0x81, 0x84, 0x85, 0x8F, 0x42 }.Select(c => (string)Ui.Call(f, "oxy_errorCode", c))));

                    // trois trames (128, 128, 44 octets), adresse octet faible d'abord
                    byte[] data = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();
                    // 300 bytes written to prog1 land at offset 8 × 320 = 2560, where bytes 0, 7
                    // and 14 are read back.
                    Ui.Call(f, "oxy_writeExternalEEPROM", mainForm.eBaseAdress.prog1, data, false);
                    Assert.Equal(data, module.External().Skip(8 * 320).Take(300));
                    Assert.Equal(new byte[] { 0, 7, 14 }, (byte[])Ui.Call(f, "oxy_readExternalEEPROM", (uint)(8 * 320), (byte)3));
                    // un seul octet, jusqu'à la dernière adresse
                    Assert.Equal(new byte[] { 14 }, (byte[])Ui.Call(f, "oxy_readExternalEEPROM", (uint)(8 * 320 + 2), (byte)1));
                    // Reading one byte at 65535 succeeds and returns 0 there.
                    Assert.Equal(new byte[] { 0 }, (byte[])Ui.Call(f, "oxy_readExternalEEPROM", 65535u, (byte)1));

                    // une commande inconnue du module est refusée
                    Ui.Get<System.IO.Ports.SerialPort>(f, "oxySerialPort").Write(new byte[] { 0x77 }, 0, 1);
                    Exception refused = Assert.Throws<Exception>(() => Ui.Call(f, "oxy_check", "unknown", 0x84));
                    // The module answers the unknown byte 0x77 with 0x85, which oxy_check turns
                    // into this message when it expects 0x84.
                    Assert.Equal("unknown expecting 0x84 instead of 0x85 : Erreur", refused.Message);
                }
                finally
                {
                    Ui.Done(f);
                }
            }
        }
    }
}
