/*
 * Drives a real mainForm through its controls and checks what it keeps outside the window: the
 * language file it writes and rereads, the settings that outlive one form, and the paths handed to
 * the desktop. Each test builds its own form, ends it in a finally block, and puts back the
 * language and the choices other tests expect. Desktop openings are seen through a logging
 * xdg-open script put first on PATH, so these tests need a Unix shell and chmod.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace cyteVik.Tests
{
    /// <summary>
    /// The language, the settings kept across a restart, the data folder, the help and About.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Ui.Init runs once before each test
        /// method.
        /// </summary>
        public ConfigurationTests()
        {
            Ui.Init();
        }

        [Fact]
        public void AMissingLanguageFileIsWrittenFromTheTextsThenLoaded()
        {
            mainForm f = Ui.Open();
            ComboBox languages = Ui.Get<ComboBox>(f, "cultureComboBox");
            TabPage runner = Ui.Get<TabPage>(f, "runnerTabPage");
            // Deleting the French file first means that choosing French must create it again.
            string fr = Parameters.getBasePath() + "cyteVik._langue.fr.txt";
            try
            {
                File.Delete(fr);
                // FindString returns the first item that starts with the given text, so the
                // entries are expected to begin with the tag and a colon.
                languages.SelectedIndex = languages.FindString("fr:");
                Assert.Equal("fr", Properties.Settings.Default.localisation_tag);
                // The new file holds the English text under each key, which is why the runner tab
                // still reads Runner straight after the switch.
                Assert.Contains("RunnerTab=Runner", File.ReadAllLines(fr));

                // Editing the file, then switching to English and back, shows the texts are read
                // from the file on each selection and not only when it is first written.
                File.WriteAllText(fr, File.ReadAllText(fr).Replace("RunnerTab=Runner", "RunnerTab=Déroulement"));
                languages.SelectedIndex = languages.FindString("en:");
                Assert.Equal("Runner", runner.Text);
                languages.SelectedIndex = languages.FindString("fr:");
                Assert.Equal("Déroulement", runner.Text);
            }
            finally
            {
                // English is restored even on failure, because the tag is a saved setting that
                // later tests' expected texts depend on.
                languages.SelectedIndex = languages.FindString("en:");
                Ui.Done(f);
            }
        }

        [Fact]
        public void TheSettingsAreBackAfterARestart()
        {
            mainForm f = Ui.Open();
            Ui.Get<CheckBox>(f, "usePreTimeCheckBox").Checked = false;
            Ui.Get<ComboBox>(f, "autoSaveComboBox").SelectedIndex = 3;
            Ui.Get<NumericUpDown>(f, "numericUpDownTortefen").Value = 0.25m;
            Ui.Get<NumericUpDown>(f, "numericUpDownInterBomb").Value = 0.3m;
            Properties.Settings.Default.comport = "/dev/ttyS7";
            Properties.Settings.Default.mru.Insert(0, "kept.zip_opc");
            Ui.Done(f);

            // Reload drops the in-memory values and rereads the stored ones, so each assertion
            // below passes only if the first form's values were stored before the second form
            // opened.
            Properties.Settings.Default.Reload();
            f = Ui.Open();
            try
            {
                Assert.False(Ui.Get<CheckBox>(f, "usePreTimeCheckBox").Checked);
                Assert.Equal(3, Ui.Get<ComboBox>(f, "autoSaveComboBox").SelectedIndex);
                Assert.Equal(0.25m, Ui.Get<NumericUpDown>(f, "numericUpDownTortefen").Value);
                Assert.Equal(0.3m, Ui.Get<NumericUpDown>(f, "numericUpDownInterBomb").Value);
                Assert.Equal("/dev/ttyS7", Ui.Get<System.IO.Ports.SerialPort>(f, "oxySerialPort").PortName);
                Assert.Equal("kept.zip_opc", Ui.Get<ToolStripSplitButton>(f, "loadProjectToolStripButton").DropDownItems[0].Text);
            }
            finally
            {
                // Only the check box, the auto-save choice and the recent list are restored; the
                // two numeric values and the port name stay as set here.
                Ui.Get<CheckBox>(f, "usePreTimeCheckBox").Checked = true;
                Ui.Get<ComboBox>(f, "autoSaveComboBox").SelectedIndex = 1;
                Properties.Settings.Default.mru.Remove("kept.zip_opc");
                Ui.Done(f);
            }
        }

        // ce que le bureau ouvre, par un xdg-open qui le note
        private static string Opened(Action click)
        {
            string bin = Path.Combine(Ui.Home, "bin"), log = Path.Combine(Ui.Home, "opened.txt");
            Directory.CreateDirectory(bin);
            // The script writes its first argument into the log, replacing whatever was there.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            // Prepending bin makes this script be found before any system xdg-open; later calls
            // prepend the same folder again, and the first match is still this file.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            // A leftover log would end the wait below at once with an old path.
            File.Delete(log);
            click();
            // Polls for at most 50 × 100 ms = 5 s; if the log never appears, ReadAllText throws
            // and the test fails.
            for (int i = 0; i < 50 && !File.Exists(log); i++)
                Thread.Sleep(100);
            return File.ReadAllText(log).Trim();
        }

        [Fact]
        public void TheDataFolderHelpAndAboutOpen()
        {
            mainForm f = Ui.Open();
            try
            {
                Assert.Equal(Parameters.getBasePath(), Path.GetDirectoryName(Parameters.dataBase) + Path.DirectorySeparatorChar);
                // The base folder must be the parent of UserAppDataPath, ending with a separator.
                Assert.Equal(Path.GetDirectoryName(Application.UserAppDataPath) + Path.DirectorySeparatorChar, Parameters.getBasePath());
                Assert.Equal(Parameters.getBasePath(), Opened(() => Ui.Get<ToolStripButton>(f, "dataBaseToolStrip").PerformClick()));

                List<string> said = new List<string>();
                string help = Parameters.getBasePath() + "help.html";
                // Without help.html, the help button must raise exactly one message, starting with
                // the noHelpFileFound text.
                File.Delete(help);
                Ui.Answer(Ui.Read(said));
                Ui.Get<ToolStripButton>(f, "helpToolStripButton").PerformClick();
                Assert.StartsWith(Langue.noHelpFileFound, said.Single());
                File.WriteAllText(help, "<html/>");
                // Once the file exists, the same button passes its full path to the desktop.
                Assert.Equal(help, Opened(() => Ui.Get<ToolStripButton>(f, "helpToolStripButton").PerformClick()));

                string about = null;
                // The first control of the About dialog holds its whole text; closing the dialog
                // inside the handler lets the click return.
                Ui.Answer((Action<Form>)(d => { about = d.Controls[0].Text; d.Close(); }));
                Ui.Get<ToolStripButton>(f, "aboutToolStripButton").PerformClick();
                Assert.StartsWith(Langue.TortefenTitle, about);
                // The version comes from the mainForm assembly, so this check follows whatever
                // version the build stamps.
                Assert.Contains("Version " + typeof(mainForm).Assembly.GetName().Version, about);
                Assert.Contains("Copyright", about);
            }
            finally
            {
                Ui.Done(f);
            }
        }
    }
}
