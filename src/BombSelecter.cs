/*
 * Lets the user pick one entry from a semicolon- or tab-separated text file named by
 * Parameters.dataBase, and hands back its name, pre-fire time, duration and information through
 * the Last* properties. The caller runs loadDataSet, which fills the list and groups rows by their
 * first column. The file watcher only clears the loaded flag, so edits to the file are read on the
 * next loadDataSet call. A double click or Return calls prepareExit, which reads the chosen row's
 * displayed texts back into the Last* fields before DialogResult is set to OK. Other typing goes
 * to the search box, whose text selects the first matching row and whose arrow and page keys move
 * the list selection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace cyteVik
{
    public partial class BombSelecter : Form
    {
        /// <summary>
        /// The index of the column by which results are being sorted
        /// </summary>
        private int sortColumn = -1;
        /// <summary>
        /// Index of the row taken by the last prepareExit call, in the list's current sort order;
        /// -1 means no row was selected.
        /// </summary>
        private int selectedIndex = -1;

        /// <summary>
        /// True if list data are already loaded
        /// </summary>
        private bool loaded;

        /// <summary>
        /// Set only by prepareExit when a row is selected, so without a selection they keep the
        /// previous choice.
        /// </summary>
        private string lastName;
        private TimeSpan lastDuration;
        private TimeSpan lastPreFire;
        private string lastInformation;

        public string LastName
        {
            get { return lastName; }
        }
        public TimeSpan LastDuration
        {
            get { return lastDuration; }
        }
        public TimeSpan LastPreFire
        {
            get { return lastPreFire; }
        }
        public string LastInformation
        {
            get { return lastInformation; }
        }
        public int SelectedIndex
        {
            get { return selectedIndex; }
        }

        public BombSelecter()
        {
            InitializeComponent();
            loaded = false;
            // The watcher watches the database's folder and filters on its file name, so only
            // changes to that one file reach fileSystemWatcherDataBase_Changed.
            fileSystemWatcherDataBase.Path = Path.GetDirectoryName(Parameters.dataBase);
            fileSystemWatcherDataBase.Filter = Path.GetFileName(Parameters.dataBase);
        }

        private void BombSelecter_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// chargement des données dans la liste view
        /// </summary>
        internal void loadDataSet()
        {
            // A call while loaded is true does nothing; loaded is set only after the whole file
            // has been read, so a missing file or a read failure leaves it false and the next call
            // tries again.
            if (!loaded)
            {
                try
                {
                    if (!File.Exists(Parameters.dataBase))
                    {
                        throw new FileNotFoundException(Parameters.dataBase);
                    }

                    // Groups are cleared with the items, so they are rebuilt from the categories
                    // found in this read.
                    bombListView.Items.Clear();
                    bombListView.Groups.Clear();

                    // Replaces the designer's placeholder column and button texts with the current
                    // language strings.
                    bombListView.Columns[0].Text = Langue.selecterName;
                    bombListView.Columns[1].Text = Langue.selecterPre;
                    bombListView.Columns[2].Text = Langue.selecterDuration;
                    bombListView.Columns[3].Text = Langue.selecterInfo;
                    cancelButton.Text = Langue.cancel;

                    StringBuilder unreadableLines = new StringBuilder();
                    char[] charSeparators = new char[] { '\n' };
                    char[] colSeparators = new char[] { ';', '\t' };
                    using (StreamReader sr = File.OpenText(Parameters.dataBase))
                    {
                        string text = sr.ReadToEnd();
                        // Every comma in the file becomes a dot, in names and information too, not
                        // only in the time columns.
                        string textWithDots = text.Replace(',', '.');
                        // Splitting on '\n' alone leaves any '\r' at line ends; the Trim below
                        // removes it, and a final newline gives an empty last entry that is
                        // skipped.
                        string[] lines = textWithDots.Split(charSeparators);

                        using (waiterForm wf = new waiterForm())
                        {
                            wf.Show();
                            wf.updateTitle(Parameters.dataBase);
                            int dialogPos = 0;
                            int countForLines = lines.Count();
                            int currentIndex = 0;
                            wf.updateProgress(0);

                            foreach (string rawLine in lines)
                            {
                                // Counts every line, empty ones included, so it is the 1-based
                                // line number shown in error messages.
                                currentIndex++;

                                // The progress is a rounded percentage of the lines read.
                                int newPos = (int)(0.5 + (100.0 * currentIndex / countForLines));
                                // For a 3-line file newPos is 33, 67 and 100 in turn; the window
                                // is updated only when the rounded value changes.
                                if (newPos != dialogPos)
                                {
                                    dialogPos = newPos;
                                    wf.updateProgress(dialogPos);
                                }

                                string line = rawLine.Trim();
                                if (string.IsNullOrEmpty(line))
                                {//empty line skipped
                                }
                                else
                                {
                                    // Both ';' and tab separate fields, so either or a mix gives
                                    // the same columns; quotes do not protect a separator inside a
                                    // field, because splitting happens before Reduced.
                                    string[] cols = line.Split(colSeparators);
                                    try
                                    {
                                        int countForCols = cols.Count();
                                        // A line needs category, name, pre-fire and duration;
                                        // fewer columns throw, and the catch below records the
                                        // line instead of stopping the load.
                                        if (countForCols < 4)
                                        {
                                            throw new Exception(Langue.expectingAtLeast4 + " " + countForCols);
                                        }

                                        string categorie = Reduced(cols[0]);
                                        string name = Reduced(cols[1]);
                                        if (string.IsNullOrEmpty(name))
                                            throw new Exception(Langue.nameCannotBeEmpty);

                                        // A time that TimeSpan.Parse rejects also throws here and
                                        // only drops this line.
                                        TimeSpan preFire = TimeSpan.Parse(Reduced(cols[2]));
                                        TimeSpan duration = TimeSpan.Parse(Reduced(cols[3]));
                                        string info = string.Empty;
                                        // Columns after the fourth are joined with single spaces
                                        // into the information text.
                                        for (int itt = 4; itt < countForCols; itt++)
                                        {
                                            info += Reduced(cols[itt]) + " ";
                                        }
                                        info = info.Trim();

                                        // Rows with the same category text share one group; an
                                        // empty category gets a group with an empty header.
                                        ListViewGroup grp = retrieveListViewGroup(categorie);

                                        // Times are shown in ToNiceTime's hh:mm:ss.ff form, which
                                        // prepareExit parses back.
                                        ListViewItem item = new ListViewItem(new string[] {
                                            name,
                                            Helper.ToNiceTime(preFire),
                                            Helper.ToNiceTime(duration),
                                            info 
                                        }, grp);
                                        bombListView.Items.Add(item);
                                    }
                                    catch (Exception ex)
                                    {
                                        unreadableLines.AppendLine("(" + currentIndex + ") : " + ex.Message);
                                    }
                                }
                            }
                        }//wf

                        bombListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                        loaded = true;
                    }//sr

                    if (unreadableLines.Length > 0)
                    {
                        // All unreadable lines are reported together in one message once the file
                        // is closed.
                        CYMessageBox.Show(unreadableLines.ToString(), Langue.Tortefen);
                    }
                }
                catch (Exception ex)
                {
                    // A missing file is detected before the list is cleared, so the previous rows
                    // stay shown.
                    CYMessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Trims a field and removes one pair of enclosing double quotes: "Alpha" in quotes gives
        /// Alpha, two quotes alone give an empty string, and a lone quote stays because its length
        /// is 1.
        /// </summary>
        private string Reduced(string p)
        {
            string line = p.Trim();
            if (line.StartsWith("\"") &&
                line.EndsWith("\"") &&
                line.Length > 1)
            {
                line = line.Substring(1, line.Length - 2);
            }
            return line;
        }

        /// <summary>
        /// Finds the group whose header equals the category exactly, by a linear search, and
        /// creates and adds it on first use.
        /// </summary>
        private ListViewGroup retrieveListViewGroup(string categorie)
        {
            ListViewGroup grp = null;

            foreach (ListViewGroup lvg in bombListView.Groups)
            {
                if (lvg.Header == categorie)
                {
                    grp = lvg;
                    break;
                }
            }
            if (grp == null)
            {
                grp = new ListViewGroup(categorie);
                bombListView.Groups.Add(grp);
            }
            return grp;
        }

        /// <summary>
        /// The first cancel clears a non-empty search text and keeps the form open; only with an
        /// empty search box does the form get DialogResult.Cancel.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(findTextBox.Text))
            {
                findTextBox.Text = string.Empty;
                findTextBox.Focus();
                return;
            }
            DialogResult = DialogResult.Cancel;
        }

        private void bombListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            prepareExit();
            // Without a selected row the double click cancels instead of accepting.
            DialogResult = (selectedIndex > -1) ? DialogResult.OK : DialogResult.Cancel;
        }

        private void prepareExit()
        {
            // MultiSelect is off, so at most one index is selected.
            selectedIndex = bombListView.SelectedIndices.Count > 0 ? bombListView.SelectedIndices[0] : -1;
            if (selectedIndex > -1)
            {
                // update langue
                bombListView.Columns[0].Text = Langue.selecterName;
                bombListView.Columns[1].Text = Langue.selecterPre;
                bombListView.Columns[2].Text = Langue.selecterDuration;
                bombListView.Columns[3].Text = Langue.selecterInfo;

                // Times are parsed back from the displayed hh:mm:ss.ff text, so they return to the
                // hundredth of a second and without any days part.
                ListViewItem item = bombListView.Items[selectedIndex];
                lastName = item.SubItems[0].Text;
                lastPreFire = TimeSpan.Parse(item.SubItems[1].Text);
                lastDuration = TimeSpan.Parse(item.SubItems[2].Text);
                lastInformation = item.SubItems[3].Text;
            }
        }

        private void BombSelecter_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void bombListView_KeyDown(object sender, KeyEventArgs e)
        {
            // Return accepts only when a row is selected; otherwise the form stays open.
            if (e.KeyCode == Keys.Return)
            {
                prepareExit();
                if (selectedIndex > -1)
                {
                    DialogResult = DialogResult.OK;
                }
                return;
            }
            if (e.Control &&
                  e.KeyCode == Keys.F)
            {
                e.SuppressKeyPress = true;
                findTextBox.Focus();
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                cancelButton_Click(null, null);
                return;
            }
            // Navigation keys are left to the list's own handling.
            if ((e.KeyCode == Keys.Up) ||
                (e.KeyCode == Keys.Down) ||
                (e.KeyCode == Keys.Next) ||
                (e.KeyCode == Keys.Prior) ||
                (e.KeyCode == Keys.Home) ||
                (e.KeyCode == Keys.End))
            {
                return;
            }
            else
            {
                // Any other key moves focus to the search box and is passed to findTextBox_KeyDown
                // with the same event data.
                e.SuppressKeyPress = true;
                findTextBox.Focus();
                findTextBox_KeyDown(null, e);
            }
        }

        private void findTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return here only moves focus to the list, so a second Return there accepts the row.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                bombListView.Focus();
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                cancelButton_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.Up ||
                 e.KeyCode == Keys.Down ||
                 e.KeyCode == Keys.Next ||
                 e.KeyCode == Keys.Prior)
            {
                // With no selection the move starts from row 0, so Down then selects row 1, not
                // row 0.
                int currentIndex = 0;
                if (bombListView.SelectedIndices.Count > 0)
                {
                    currentIndex = bombListView.SelectedIndices[0];
                }

                if (e.KeyCode == Keys.Up)
                {
                    currentIndex = Math.Max(0, currentIndex - 1);
                }
                else if (e.KeyCode == Keys.Prior)
                {
                    currentIndex = Math.Max(0, currentIndex - 10);
                }
                else if (e.KeyCode == Keys.Next)
                {
                    // Page keys step 10 rows and are clamped to the list: with 25 rows and row 20
                    // selected, PageDown selects row 24.
                    currentIndex = Math.Min(bombListView.Items.Count - 1, currentIndex + 10);
                }
                else if (e.KeyCode == Keys.Down)
                {
                    currentIndex = Math.Min(bombListView.Items.Count - 1, currentIndex + 1);
                }

                // An empty list has no row to select.
                if (bombListView.Items.Count > 0)
                {
                    // With MultiSelect off, selecting this row deselects the previous one.
                    bombListView.Items[currentIndex].Selected = true;
                    bombListView.EnsureVisible(currentIndex);
                }
                e.SuppressKeyPress = true;
                return;
            }
        }

        /// <summary>
        /// Each change of the search text selects the first row whose text or subitem text matches,
        /// searching from the current selection and then from the top; starting at the selection
        /// keeps the same row while longer text still matches it.
        /// </summary>
        private void findTextBox_TextChanged(object sender, EventArgs e)
        {
            int idSelected = 0;
            if (bombListView.SelectedIndices.Count > 0)
            {
                idSelected = bombListView.SelectedIndices[0];
            }
            ListViewItem lvi = null;
            if (lvi == null)
            {//not separated, from start
                lvi = bombListView.FindItemWithText(findTextBox.Text, true, idSelected);
            }
            if (lvi == null)
            {//includes sub items
                lvi = bombListView.FindItemWithText(findTextBox.Text, true, idSelected, true);
            }
            if (lvi == null)
            {//not from start
                // isPrefixSearch false matches the text anywhere in an item or subitem, so prefix
                // matches from the selection onward win over substring matches.
                lvi = bombListView.FindItemWithText(findTextBox.Text, true, idSelected, false);
            }
            if (lvi == null)
            {//again from the first item
                lvi = bombListView.FindItemWithText(findTextBox.Text, true, 0);
            }
            if (lvi == null)
            {
                lvi = bombListView.FindItemWithText(findTextBox.Text, true, 0, true);
            }
            if (lvi == null)
            {
                lvi = bombListView.FindItemWithText(findTextBox.Text, true, 0, false);
            }

            if (lvi != null)
            {
                lvi.Selected = true;
                bombListView.EnsureVisible(lvi.Index);
            }
            else if (bombListView.SelectedIndices.Count > 0)
            {
                // When nothing matches, the current selection is cleared.
                idSelected = bombListView.SelectedIndices[0];
                bombListView.Items[idSelected].Selected = false;
            }
            // Gray means a row is selected, pink means none is.
            findTextBox.BackColor = (bombListView.SelectedIndices.Count > 0) ? Color.Gray : Color.Pink;
            findTextBox.Focus();
        }

        private void bombListView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Setting ListViewItemSorter at the end makes the ListView sort again with the new
        /// comparer, which gives the order left on screen.
        /// </summary>
        private void bombListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // sortColumn starts at -1, so the first click on any column sorts ascending; clicking
            // the same column again flips the order.
            if (e.Column != sortColumn)
            {
                // Set the sort column to the new column.
                sortColumn = e.Column;
                // Set the sort order to ascending by default.
                bombListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                bombListView.Sorting =
                    (bombListView.Sorting == System.Windows.Forms.SortOrder.Ascending) ?
                    System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending;
            }
            // Call the sort method to manually sort.
            bombListView.Sort();
            // Set the ListViewItemSorter property to a new ListViewItemComparer object.
            bombListView.ListViewItemSorter = new ListViewItemComparer(e.Column, bombListView.Sorting);
        }

        internal delegate void UpdateDataSet(object sender, FileSystemEventArgs e);

        private void fileSystemWatcherDataBase_Changed(object sender, FileSystemEventArgs e)
        {
            // Runs on the form's thread because the watcher's SynchronizingObject is the form; it
            // only marks the data stale, and the list is reread on the next loadDataSet call.
            loaded = false;
        }
    }
}
