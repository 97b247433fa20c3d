/*
 * Feeds the selecter made-up database files and checks what it reports, what rows and groups it
 * builds, and how its search box, keys and column headers change the selection and order. Load
 * points the static database path at a file in the test folder only while one selecter loads, and
 * restores it afterwards even if loading throws. The last test uses the database copied in by Ui,
 * so its expected names and positions depend on that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace cyteVik.Tests
{
    /// <summary>
    /// The effects database as the selecter reads it, and the selecter's search, keys and sort.
    /// </summary>
    public class SelecterTests
    {
        public SelecterTests()
        {
            Ui.Init();
        }

        /// <summary>
        /// A null content deletes the file so the missing-database path runs; message boxes shown
        /// while loading are answered and their texts collected into the returned list.
        /// </summary>
        private static List<string> Load(string content, out ListView list)
        {
            string original = Parameters.dataBase;
            List<string> messages = new List<string>();
            try
            {
                Parameters.dataBase = Path.Combine(Ui.Home, "selecter.csv");
                if (content == null)
                    File.Delete(Parameters.dataBase);
                else
                    File.WriteAllText(Parameters.dataBase, content);
                BombSelecter s = new BombSelecter();
                Ui.Answer(Ui.Read(messages));
                s.loadDataSet();
                list = Ui.Get<ListView>(s, "bombListView");
                return messages;
            }
            finally
            {
                Parameters.dataBase = original;
            }
        }

        [Fact]
        public void FaultyLinesAreReportedWithTheirNumberAndSkipped()
        {
            ListView list;
            List<string> messages = Load(
                "Shells;Peony;00:00:02,1;00:00:02,5;a;b\n" +
                "\n" +
                "Shells;;00:00:01;00:00:01\r\n" +
                "Cakes;Fan;1:2\n" +
                "Cakes;Bad;xx;00:00:01\n" +
                "\"Cakes\"\t\"Fan 25\"\t00:00:00.5\t00:00:15\n", out list);

            // All faults come in one message, one line per fault, each led by its 1-based line
            // number in the file.
            string[] report = messages.Single().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("(3) : " + Langue.nameCannotBeEmpty, report[0]);
            Assert.Equal("(4) : " + Langue.expectingAtLeast4 + " 3", report[1]);
            Assert.StartsWith("(5) : ", report[2]);
            Assert.Equal(3, report.Length);

            // Times are shown with two decimals, and the first field becomes the group header.
            Assert.Equal(new[] { "Peony|00:00:02.10|00:00:02.50|a b|Shells", "Fan 25|00:00:00.50|00:00:15.00||Cakes" },
                list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text)) + "|" + i.Group.Header));
        }

        [Fact]
        public void AMissingDatabaseSaysWhereItIsLookedFor()
        {
            ListView list;
            List<string> messages = Load(null, out list);
            // The message names the path that was looked for.
            Assert.Contains(Path.Combine(Ui.Home, "selecter.csv"), messages.Single());
            Assert.Empty(list.Items);

            // les flèches de la recherche sur la liste vide ne choisissent rien
            foreach (Keys k in new[] { Keys.Down, Keys.Up })
                Ui.Call(list.FindForm(), "findTextBox_KeyDown", null, new KeyEventArgs(k));
            Assert.Empty(list.SelectedItems);
        }

        [Fact]
        public void TheSearchBoxKeysAndColumnsMoveAndSortTheChoice()
        {
            BombSelecter s = new BombSelecter();
            s.loadDataSet();
            s.Show();
            TextBox find = Ui.Get<TextBox>(s, "findTextBox");
            ListView list = Ui.Get<ListView>(s, "bombListView");
            Func<string> selected = () => list.SelectedItems[0].Text;
            Action<Keys> key = k => Ui.Call(s, "findTextBox_KeyDown", find, new KeyEventArgs(k));

            // Typing selects the first matching name, also when the case differs.
            find.Text = "Gold";
            Assert.Equal("Gold comet with tail", selected());
            find.Text = "willow";
            Assert.Equal("Willow 125 mm", selected());
            // Down, page down and page up each move the selection to the item at the index
            // asserted below it.
            key(Keys.Down);
            Assert.Equal(list.Items[5], list.SelectedItems[0]);
            key(Keys.Next);
            Assert.Equal(list.Items[6], list.SelectedItems[0]);
            key(Keys.Prior);
            Assert.Equal(list.Items[0], list.SelectedItems[0]);
            // No match turns the box pink and clears the selection.
            find.Text = "nothing like it";
            Assert.Equal(System.Drawing.Color.Pink, find.BackColor);
            Assert.Empty(list.SelectedItems);

            // Échap vide d'abord la recherche, puis ferme
            key(Keys.Escape);
            Assert.Equal(string.Empty, find.Text);
            Assert.Equal(DialogResult.None, s.DialogResult);

            // The first click on column 2 sorts it ascending and the second one descending.
            Ui.Call(s, "bombListView_ColumnClick", list, new ColumnClickEventArgs(2));
            Assert.Equal("00:00:02.50", list.Items[0].SubItems[2].Text);
            Ui.Call(s, "bombListView_ColumnClick", list, new ColumnClickEventArgs(2));
            Assert.Equal("00:00:20.00", list.Items[0].SubItems[2].Text);
            s.Dispose();
        }
    }
}
