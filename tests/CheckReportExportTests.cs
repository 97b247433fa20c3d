/*
 * Fills the tirs list of an opened main form with bombs, delays and user pauses. It then drives
 * the check, the report and the export through their buttons or handlers, and compares the text
 * they produce line by line. Bomb and At build the items, and At returns the tool it was given so
 * it can go straight into Add. Dialogs are answered ahead of time with Ui.Answer, in the order
 * they open, and each form is closed in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace cyteVik.Tests
{
    /// <summary>
    /// The check of a show, its report and its export for the module.
    /// </summary>
    public class CheckReportExportTests
    {
        public CheckReportExportTests()
        {
            Ui.Init();
        }

        /// <summary>
        /// Each bomb gets the information "i" + name, which is why the report shows (ib1) for b1.
        /// preFire and duration default to 0 and 2 s.
        /// </summary>
        internal static BombTool Bomb(string name, double start, int line, double preFire = 0, double duration = 2)
        {
            BombTool b = new BombTool();
            b.Name = name;
            b.Information = "i" + name;
            b.StartTime = TimeSpan.FromSeconds(start);
            b.Ligne = line;
            b.BombStartBefore = TimeSpan.FromSeconds(preFire);
            b.Duration = TimeSpan.FromSeconds(duration);
            return b;
        }

        internal static ToolBase At(ToolBase t, double start)
        {
            t.StartTime = TimeSpan.FromSeconds(start);
            return t;
        }

        [Fact]
        public void TheCheckWritesEachErrorAndWarning()
        {
            mainForm f = Ui.Open();
            try
            {
                // The first setting is the earliest start allowed, 0.1 s, and the second is the
                // least gap between shots, 0.5 s, as the messages below show.
                Ui.Get<NumericUpDown>(f, "numericUpDownTortefen").Value = 0.1m;
                Ui.Get<NumericUpDown>(f, "numericUpDownInterBomb").Value = 0.5m;
                Tirs tirs = Ui.Get<Tirs>(f, "tirs");
                tirs.Add(Bomb("early", 0.05, 1));
                tirs.Add(Bomb("b", 10, 5, preFire: 2));
                tirs.Add(At(new UserTool(), 9));
                tirs.Add(Bomb("c", 20, 700));
                tirs.Add(Bomb("e", 20.2, -1));
                tirs.Add(Bomb("f", 30, 5));

                Ui.Answer("OK");
                // The numbers in the messages are positions in time order: early 0, b 1, the pause
                // 2, c 3, e 4, f 5.
                Ui.Get<ToolStripButton>(f, "reorganisationToolStripButton").PerformClick();

                string[] errors = Ui.Get<TextBox>(f, "errorTextBox").Lines;
                string[] warnings = Ui.Get<TextBox>(f, "warningTextBox").Lines;
                Assert.Equal(5, errors.Length);
                Assert.StartsWith(Langue.cannotUseItemsWithStartBefore + " 00:00:00.10 #0'early'", errors[0]);
                Assert.StartsWith(Langue.lineError + " 3 'c' (700 > 599)", errors[1]);
                Assert.StartsWith(Langue.delayTooShortBetweenShot + " 3'c'", errors[2]);
                Assert.EndsWith(": 00:00:00.20 ...(00:00:00.50)", errors[2]);
                Assert.Equal("1 " + Langue.bombNotAssigned, errors[3]);
                Assert.Equal(Langue.noAudioFile, errors[4]);
                Assert.Equal(2, warnings.Length);
                Assert.StartsWith(Langue.pauseevent + " 2'" + Langue.userTool + "' (00:00:09.00) " + Langue.occursDuringAnotherShot + " 1'b'", warnings[0]);
                Assert.Equal("Line 005 " + Langue.isAssigned + " 2 " + Langue.time, warnings[1]);
                Assert.Equal(7, Ui.Get<TabPage>(f, "tabPageErrors").ImageIndex);
                Assert.Equal(6, Ui.Get<TabPage>(f, "tabPageWarnings").ImageIndex);
                Assert.False(Ui.Get<GroupBox>(f, "controlGroupBox").Enabled);
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void TheReportWritesOneFileByShotAndOneByLine()
        {
            mainForm f = Ui.Open();
            string file = Path.Combine(Ui.Home, "report.csv");
            try
            {
                Tirs tirs = Ui.Get<Tirs>(f, "tirs");
                tirs.Add(Bomb("b1", 5, 3, preFire: 1));
                tirs.Add(At(new DelayTool(), 6));
                tirs.Add(Bomb("b2", 7.5, 3));
                tirs.Add(At(new UserTool(), 8));
                Ui.Set(f, "projectModified", true);

                // The three answers go to the dialogs in the order they open: No, the report path,
                // then No.
                Ui.Answer("No", Ui.PickFile(file), "No");
                Ui.Get<ToolStripButton>(f, "reportToolStripButton").PerformClick();

                string[] byShot = File.ReadAllLines(file);
                Assert.Equal("\"## " + Langue.shotsCount + ":4\"", byShot[5]);
                Assert.Equal(new[]
                {
                    "Shot;Start;Difference;Name;Type;tortefen line;duration;information",
                    "[0];00:00:04.00;00:00:00.00;b1;" + Langue.bombTool + ";003;00:00:02.00;(ib1)",
                    "[1];00:00:06.00;00:00:02.00;" + Langue.delayTool + ";" + Langue.delayTool + "; ;00:00:01.00;()",
                    "[2];00:00:07.50;00:00:01.50;b2;" + Langue.bombTool + ";003;00:00:02.00;(ib2)",
                    "[3];00:00:08.00;00:00:00.50;" + Langue.userTool + ";" + Langue.userTool + "; ; ;()",
                }, byShot.Skip(8));

                string[] byLine = File.ReadAllLines(Path.Combine(Ui.Home, "report._bylines.csv"));
                Assert.Equal(new[]
                {
                    "###############",
                    Langue.tortefenLine + " : 003",
                    ";[0];00:00:04.00;00:00:02.00;b1;(ib1)",
                    ";[2];00:00:07.50;00:00:02.00;b2;(ib2)",
                }, byLine.Skip(8));
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void TheExportWritesTheModuleFile()
        {
            mainForm f = Ui.Open();
            string file = Path.Combine(Ui.Home, "show.tir");
            try
            {
                Tirs tirs = Ui.Get<Tirs>(f, "tirs");
                tirs.Add(At(new UserTool(), 1));
                tirs.Add(At(new DelayTool(), 2));
                tirs.Add(Bomb("b.1", 5, 3, preFire: 1));
                tirs.Add(At(new DelayTool(), 6));
                tirs.Add(Bomb("b2", 7.5, 4));
                // reorderTir(true) sorts the items before the export reads them.
                tirs.reorderTir(true);

                // The first answer fills the export dialog with the name Finale and 12 in the
                // second emergency field, then presses its OK button; the plain "OK" answers the
                // message that follows.
                Ui.Answer((Action<Form>)(d =>
                {
                    Ui.Get<TextBox>(d, "nameTextBox").Text = "Finale";
                    Ui.Get<NumericUpDown>(d, "sos2numericUpDown").Value = 12;
                    Ui.Controls(d).OfType<Button>().First(b => b.Text == Langue.ok).PerformClick();
                }), "OK");
                Ui.Call(f, "exportTirFile", file);

                // Only the two bombs become rows. Emergency channel 1 carries the 12 typed in and
                // the others carry 596, 598 and 599. Both the dot in b.1 and the decimal point of
                // 6.5 come out as commas.
                Assert.Equal(new[]
                {
                    "VersionFichier ; 3",
                    "TypeAppareil ; Tortefen",
                    "TitreListeTir ; Finale",
                    "NumeroSerie ;",
                    "Version ;",
                    "#Debut du tableau des tirs",
                    "NbVoieSecours ; 4",
                    "NbTir ; 2",
                    "# Commande; Numéro du tir de secours; Numéro de voie de secours",
                    "VoieSecour ; 0 ; 596",
                    "VoieSecour ; 1 ; 12",
                    "VoieSecour ; 2 ; 598",
                    "VoieSecour ; 3 ; 599",
                    "#N° de la ligne; Type de la voie; Retard de la voie; Description",
                    "NumVoie ; TypeVoie ; Retard ; Description",
                    "3 ; 0 ; 3 ; b,1 (ib,1)",
                    "4 ; 1 ; 6,5 ; b2 (ib2)",
                }, File.ReadAllLines(file));
            }
            finally
            {
                Ui.Done(f);
            }
        }
    }
}
