/*
 * Drives a shown main window through its project actions (save, new, open from the recent list,
 * the save prompt and auto-save) and checks what they leave on disk, in the rows, in the static
 * Parameters bounds and in the settings. Each test opens a window with Ui.Open and closes it in
 * finally with Ui.Done, which clears the modified flag and fails the test if a dialog showed up
 * that no answer was waiting for. Answers are queued with Ui.Answer before the click that opens
 * the dialog, because a modal dialog blocks the click until it closes. Private fields and handlers
 * are reached by name through Ui.Get, Ui.Set and Ui.Call, so renaming one in mainForm fails here
 * at run time, not at build time.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace cyteVik.Tests
{
    /// <summary>
    /// Projects: save, open, backup, recent list, auto-save and the save prompt.
    /// </summary>
    public class ProjectTests
    {
        public ProjectTests()
        {
            Ui.Init();
        }

        /// <summary>
        /// Flattens every row into type name, index, name, information, start and duration, plus
        /// line and pre-fire for bombs, so a whole show compares as one string before saving and
        /// after reopening.
        /// </summary>
        private static string Show(Tirs tirs)
        {
            return string.Join(" | ", tirs.Items.Select(t =>
            {
                ToolBase i = t.Item;
                BombTool b = i as BombTool;
                return i.GetType().Name + " " + i.IndexTir + " " + i.Name + " " + i.Information + " " + i.StartTime + " " + i.Duration
                    + (b == null ? string.Empty : " " + b.Ligne + " " + b.BombStartBefore);
            }));
        }

        [Fact]
        public void ASavedProjectOpensAgainAsTheSameShowFromTheRecentList()
        {
            mainForm f = Ui.Open();
            string file = Path.Combine(Ui.Home, "show.zip_opc");
            try
            {
                Tirs tirs = Ui.Get<Tirs>(f, "tirs");
                // A bomb, a delay with its own duration and a user cue whose information holds
                // non-ASCII text, so the round trip covers each field that Show reads.
                tirs.Add(CheckReportExportTests.Bomb("b", 10, 3, preFire: 1.5));
                ToolBase pause = CheckReportExportTests.At(new DelayTool(), 12);
                pause.Duration = TimeSpan.FromSeconds(4);
                tirs.Add(pause);
                tirs.Add(CheckReportExportTests.At(new UserTool(), 20)).Item.Information = "Cœur : go";
                // The view and audio bounds go into the project as well; they are zeroed after New
                // so that only the reopened file can bring back 5, 25 and 2 seconds.
                Parameters.visuStart = TimeSpan.FromSeconds(5);
                Parameters.visuStop = TimeSpan.FromSeconds(25);
                Parameters.audioStart = TimeSpan.FromSeconds(2);
                string saved = Show(tirs);

                // Ui.Call returns the handler's bool boxed, hence the cast.
                Assert.True((bool)Ui.Call(f, "saveProjectWithName", file));
                byte[] first = File.ReadAllBytes(file);
                // A second save under the same name must leave the first save's bytes in the
                // .zip_opc_bak file beside it.
                Assert.True((bool)Ui.Call(f, "saveProjectWithName", file));
                Assert.Equal(first, File.ReadAllBytes(Path.ChangeExtension(file, ".zip_opc_bak")));
                // The last saved path heads the recent list, so DropDownItems[0] below opens this
                // very file.
                Assert.Equal(file, Properties.Settings.Default.mru[0]);

                Ui.Get<ToolStripButton>(f, "newProjectToolStripButton").PerformClick();
                Assert.Empty(tirs.Items);
                Parameters.visuStart = TimeSpan.Zero;
                Parameters.audioStart = TimeSpan.Zero;

                // pas de musique dans ce projet : la lecture le dit, puis continue
                Ui.Answer("OK");
                // The project has no music, so opening it shows one message; the queued OK closes
                // it and loading goes on.
                Ui.Get<ToolStripSplitButton>(f, "loadProjectToolStripButton").DropDownItems[0].PerformClick();
                Assert.Equal(saved, Show(tirs));
                Assert.Equal(TimeSpan.FromSeconds(5), Parameters.visuStart);
                Assert.Equal(TimeSpan.FromSeconds(25), Parameters.visuStop);
                Assert.Equal(TimeSpan.FromSeconds(2), Parameters.audioStart);
                // The title shows the file name once it is opened from the list.
                Assert.Contains("[ show.zip_opc", f.Text);

                // un enregistrement qui échoue le dit
                System.Collections.Generic.List<string> said = new System.Collections.Generic.List<string>();
                Ui.Answer(Ui.Read(said));
                // Home is a folder, so writing a file there fails; the save returns false and says
                // so in exactly one non-empty message.
                Assert.False((bool)Ui.Call(f, "saveProjectWithName", Ui.Home));
                Assert.NotEmpty(Assert.Single(said));
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void AModifiedShowAsksToBeSavedBeforeItIsLeft()
        {
            mainForm f = Ui.Open();
            string file = Path.Combine(Ui.Home, "asked.zip_opc");
            ToolStripButton newProject = Ui.Get<ToolStripButton>(f, "newProjectToolStripButton");
            ToolStripButton addDelay = Ui.Get<ToolStripButton>(f, "addDelayToolStripButton");
            Tirs tirs = Ui.Get<Tirs>(f, "tirs");
            try
            {
                // Adding a delay marks the show modified, so New asks first; Cancel keeps the row.
                addDelay.PerformClick();
                Ui.Answer("Cancel");
                newProject.PerformClick();
                Assert.Single(tirs.Items);

                // Oui : un projet encore sans nom passe par « enregistrer sous »
                Ui.Answer("Yes", Ui.PickFile(file));
                newProject.PerformClick();
                Assert.Empty(tirs.Items);
                Assert.True(File.Exists(file));

                addDelay.PerformClick();
                // No discards the new row without saving.
                Ui.Answer("No");
                newProject.PerformClick();
                Assert.Empty(tirs.Items);

                addDelay.PerformClick();
                // Cancel at the prompt also stops Close, so the form is neither disposed nor
                // emptied.
                Ui.Answer("Cancel");
                f.Close();
                Assert.False(f.IsDisposed);
                Assert.Single(tirs.Items);
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void ACancelledSaveAsKeepsTheShowModified()
        {
            mainForm f = Ui.Open();
            try
            {
                // With no name yet, the save button opens the save-as dialog; cancelling it leaves
                // the "(*)" mark in the title.
                Ui.Get<ToolStripButton>(f, "addDelayToolStripButton").PerformClick();
                Ui.Answer("Cancel");
                Ui.Get<ToolStripSplitButton>(f, "saveProjectToolStripSplitButton").PerformButtonClick();
                Assert.Contains("(*)", f.Text);

                // The window is still modified, so closing prompts again, and Cancel keeps it
                // open.
                Ui.Answer("Cancel");
                f.Close();
                Assert.False(f.IsDisposed);
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void AFileThatIsNotAProjectLeavesTheDefaultName()
        {
            mainForm f = Ui.Open();
            string file = Path.Combine(Ui.Home, "bad.zip_opc");
            // Plain text under a project extension, which the load must refuse.
            File.WriteAllText(file, "not a project");
            try
            {
                System.Collections.Generic.List<string> said = new System.Collections.Generic.List<string>();
                Ui.Answer(Ui.Read(said));
                // One message, and the title keeps the default name instead of taking this file's
                // name.
                Ui.Call(f, "loadProject", file);
                Assert.Single(said);
                Assert.Contains(Langue.defaultProjectName, f.Text);

                // l'enregistrement passe par « enregistrer sous », et le fichier reste tel quel
                bool asked = false;
                // The save dialog is cancelled from inside this delegate, and the flag records
                // that a dialog opened at all; since the failed load set no name, saving has to
                // ask for one, and the bad file is left unchanged.
                Ui.Answer((Action<Form>)(d =>
                {
                    asked = true;
                    Ui.Controls(d).OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                }));
                Ui.Get<ToolStripSplitButton>(f, "saveProjectToolStripSplitButton").PerformButtonClick();
                Assert.True(asked);
                Assert.Equal("not a project", File.ReadAllText(file));
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void TheAutoSaveWritesABackupWhileEditingAndStopped()
        {
            mainForm f = Ui.Open();
            ComboBox every = Ui.Get<ComboBox>(f, "autoSaveComboBox");
            Timer timer = Ui.Get<Timer>(f, "timerBackup");
            string auto = Path.Combine(Ui.Home, "auto.zip_opc_auto");
            try
            {
                // Entry 2 of the list starts the timer at 10 minutes (600000 ms); entry 0 stops
                // it.
                every.SelectedIndex = 2;
                Assert.True(timer.Enabled);
                Assert.Equal(10 * 60 * 1000, timer.Interval);
                every.SelectedIndex = 0;
                Assert.False(timer.Enabled);

                // The backup is written next to the project under its name with "_auto" appended
                // to the extension, and it stays out of the recent list.
                Ui.Set(f, "projectName", Path.Combine(Ui.Home, "auto.zip_opc"));
                Ui.Call(f, "timerBackup_Tick", null, EventArgs.Empty);
                Assert.True(File.Exists(auto));
                Assert.DoesNotContain(auto, Properties.Settings.Default.mru.Cast<string>());

                File.Delete(auto);
                // While the runner plays, a tick writes no backup.
                Ui.Get<RunManager>(f, "runManager").play();
                Ui.Call(f, "timerBackup_Tick", null, EventArgs.Empty);
                Assert.False(File.Exists(auto));
            }
            finally
            {
                // Puts back entry 1, because the selection is kept in settings that the other
                // tests share.
                every.SelectedIndex = 1;
                Ui.Done(f);
            }
        }
    }
}
