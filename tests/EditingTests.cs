/*
 * Checks cue editing by calling the main window's event handlers and pressing its buttons, then
 * reading the Tirs list, the property grid and the view bounds in Parameters. New cues go at the
 * middle of the current view, which MiddleOfView works out the same way so tests can compare exact
 * start times. Choose supplies the selecter dialog's input as a handler that searches and confirms
 * with Enter. Tests that move the view set Parameters.visuStart and visuStop directly before
 * acting, so the expected times follow from those two values.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace cyteVik.Tests
{
    /// <summary>
    /// Adding, selecting, editing, cutting and pasting cues, through the main window's own
    /// handlers.
    /// </summary>
    public class EditingTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Ui.Init runs before each test method.
        /// </summary>
        public EditingTests()
        {
            Ui.Init();
        }

        // types a name in the selecter's search box, then Enter in the box and in the list
        internal static Action<Form> Choose(string name)
        {
            return d =>
            {
                // The cast throws InvalidCastException if the dialog reaching this handler is not
                // the selecter, which fails the test.
                BombSelecter s = (BombSelecter)d;
                TextBox find = Ui.Get<TextBox>(s, "findTextBox");
                ListView list = Ui.Get<ListView>(s, "bombListView");
                find.Text = name;
                // Enter in the search box comes first and Enter in the list second; the effect is
                // picked in the list after the name has filtered it.
                Ui.Call(s, "findTextBox_KeyDown", find, new KeyEventArgs(Keys.Return));
                Ui.Call(s, "bombListView_KeyDown", list, new KeyEventArgs(Keys.Return));
            };
        }

        private static TimeSpan MiddleOfView()
        {
            // Averages the ticks of both bounds; with a view of 10 s to 20 s this gives 15 s, the
            // start time expected for the paste in the copy test.
            return TimeSpan.FromTicks((Parameters.visuStart.Ticks + Parameters.visuStop.Ticks) / 2);
        }

        [Fact]
        public void AnEffectChosenInTheSelecterIsAddedAtTheMiddleOfTheView()
        {
            mainForm f = Ui.Open();
            CheckBox preFire = Ui.Get<CheckBox>(f, "usePreTimeCheckBox");
            try
            {
                // The pre-fire box is forced on so the first effect takes its pre-fire time; the
                // finally block sets it back on for later tests.
                preFire.Checked = true;
                TimeSpan middle = MiddleOfView();
                Ui.Answer(Choose("Willow"));
                // Ctrl+B opens the selecter; the name, duration, pre-fire and information asserted
                // below come from the Willow entry chosen there.
                Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.B));

                Tirs tirs = Ui.Get<Tirs>(f, "tirs");
                BombTool bomb = (BombTool)tirs.Items.Single().Item;
                Assert.Equal("Willow 125 mm", bomb.Name);
                Assert.Equal(TimeSpan.FromSeconds(6), bomb.Duration);
                Assert.Equal(TimeSpan.FromSeconds(3.5), bomb.BombStartBefore);
                Assert.Equal("calibre 125 gold", bomb.Information);
                // The view is read before the add, so this also checks that adding does not move
                // the view.
                Assert.Equal(middle, bomb.StartTime);
                // The new effect is also the object the property grid edits.
                Assert.Same(bomb, Ui.Get<PropertyGrid>(f, "toolsPropertyGrid").SelectedObject);

                // sans la case, l'effet part sans pré-tir
                preFire.Checked = false;
                Ui.Answer(Choose("Red comet"));
                Ui.Get<ToolStripButton>(f, "addBombToolStripButton").PerformClick();
                // With the box cleared, the second effect, added through the toolbar button rather
                // than Ctrl+B, gets a zero pre-fire.
                Assert.Equal(TimeSpan.Zero, ((BombTool)tirs.Items[1].Item).BombStartBefore);
            }
            finally
            {
                preFire.Checked = true;
                Ui.Done(f);
            }
        }

        [Fact]
        public void ADelayAndAUserActionAreAddedAsRowsWithTheirBars()
        {
            mainForm f = Ui.Open();
            try
            {
                TimeSpan middle = MiddleOfView();
                Ui.Get<ToolStripButton>(f, "addDelayToolStripButton").PerformClick();
                // Ctrl+U adds the user action, so both the button and the shortcut paths are
                // covered.
                Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.U));

                Tirs tirs = Ui.Get<Tirs>(f, "tirs");
                Assert.IsType<DelayTool>(tirs.Items[0].Item);
                Assert.IsType<UserTool>(tirs.Items[1].Item);
                // Both cues start at the middle of the view read before either was added.
                Assert.All(tirs.Items, t => Assert.Equal(middle, t.Item.StartTime));
                // Each cue's bar must be placed inside its own row's drawing panel.
                Assert.All(tirs.Items, t => Assert.Same(t.Pdessin, t.Item._pTotal.Parent));
                Assert.Equal(Langue.delayTool, tirs.Items[0].DrawPanel.Controls[0].Text);
                // Adding cues marks the project as modified.
                Assert.True(Ui.Get<bool>(f, "projectModified"));
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void ASelectedCueIsEditedRenumberedReorderedAndCentred()
        {
            mainForm f = Ui.Open();
            try
            {
                Tirs tirs = Ui.Get<Tirs>(f, "tirs");
                // addATool is called directly here and returns the new row, so the test can keep a
                // handle on each cue.
                Tir delay = (Tir)Ui.Call(f, "addATool", typeof(DelayTool));
                Tir user = (Tir)Ui.Call(f, "addATool", typeof(UserTool));
                user.Item.StartTime = TimeSpan.FromSeconds(40);
                // The user action is moved to 40 s before the list is reordered and redrawn.
                Ui.Call(f, "ReorderAndDisplay", true);

                // un clic sur la barre sélectionne le tir, puis la grille l'édite
                Ui.Call(f, "tool_Click", delay.Item._pTotal, EventArgs.Empty);
                PropertyGrid grid = Ui.Get<PropertyGrid>(f, "toolsPropertyGrid");
                Assert.Same(delay.Item, grid.SelectedObject);
                Assert.True(delay.Selected);
                // The bar's left edge is kept to check below that moving the start later moves the
                // bar right.
                int barBefore = delay.Item._pTotal.Left;
                delay.Item.StartTime = TimeSpan.FromSeconds(50);
                // The grid event is raised by hand after the start time changes; passing null
                // event args is enough for the handler to reorder and redraw.
                Ui.Call(f, "toolsPropertyGrid_PropertyValueChanged", grid, null);

                Assert.True(delay.Item._pTotal.Left > barBefore);
                // With the delay at 50 s and the user action at 40 s, the delay is now second in
                // the list.
                Assert.Equal(new[] { user, delay }, tirs.Items);
                Assert.Equal(1, delay.Item.IndexTir);
                // The second control of the row shows the index with three zero-padded digits.
                Assert.Equal("001", delay.DrawPanel.Controls[1].Text);

                // A second ReorderAndDisplay must place the user row above the delay row.
                Ui.Call(f, "ReorderAndDisplay", true);
                Assert.True(user.DrawPanel.Top < delay.DrawPanel.Top);

                // un clic sur la ligne, puis « centrer ici »
                Ui.Call(f, "paneluser_Click", user.DrawPanel, EventArgs.Empty);
                // Clicking another row clears the earlier selection.
                Assert.False(delay.Selected);
                // A view 20 s wide is set so the centring result can be computed: centring on the
                // user action at 40 s gives 30 s to 50 s, keeping the width.
                Parameters.visuStart = TimeSpan.Zero;
                Parameters.visuStop = TimeSpan.FromSeconds(20);
                Ui.Get<ToolStripMenuItem>(f, "centerIciToolStripMenuItem").PerformClick();
                Assert.Equal(TimeSpan.FromSeconds(30), Parameters.visuStart);
                Assert.Equal(TimeSpan.FromSeconds(50), Parameters.visuStop);
            }
            finally
            {
                Ui.Done(f);
            }
        }

        [Fact]
        public void ACueIsCopiedPastedOnTheNextLineCutAndDeleted()
        {
            mainForm f = Ui.Open();
            try
            {
                Tirs tirs = Ui.Get<Tirs>(f, "tirs");
                Tir first = (Tir)Ui.Call(f, "addATool", typeof(BombTool));
                BombTool bomb = (BombTool)first.Item;
                bomb.Name = "Peony";
                bomb.Information = "red";
                // The line is set to 7 so the paste can be seen to reset it.
                bomb.Ligne = 7;
                bomb.Duration = TimeSpan.FromSeconds(3);
                bomb.BombStartBefore = TimeSpan.FromSeconds(1.5);
                // The cue is selected through its row first, since copying acts on the selection.
                Ui.Call(f, "paneluser_Click", first.DrawPanel, EventArgs.Empty);

                Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.C));
                // The view is moved to 10–20 s between copy and paste, so the pasted cue should
                // start at its middle, 15 s.
                Parameters.visuStart = TimeSpan.FromSeconds(10);
                Parameters.visuStop = TimeSpan.FromSeconds(20);
                Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.V));

                BombTool copy = (BombTool)tirs.Items.Select(t => t.Item).Single(t => t != bomb);
                Assert.Equal(new object[] { "Peony", "red", TimeSpan.FromSeconds(3), TimeSpan.FromSeconds(1.5) },
                    new object[] { copy.Name, copy.Information, copy.Duration, copy.BombStartBefore });
                // The copy keeps name, information, duration and pre-fire, but its line goes back
                // to 0.
                Assert.Equal(0, copy.Ligne);
                Assert.Equal(TimeSpan.FromSeconds(15), copy.StartTime);

                // le collé est sélectionné : couper l'enlève et le garde dans le presse-papiers
                Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.X));
                // Cutting the pasted cue leaves only the original bomb.
                Assert.Same(bomb, tirs.Items.Single().Item);
                // The cut cue is stored on the clipboard under the full type name of BombTool.
                Assert.True(Clipboard.ContainsData(typeof(BombTool).FullName));

                // The original is selected again, then inVisuPanel is set to true before Delete is
                // sent.
                Ui.Call(f, "paneluser_Click", first.DrawPanel, EventArgs.Empty);
                Ui.Set(f, "inVisuPanel", true);
                Ui.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Delete));
                Assert.Empty(tirs.Items);
                // Deleting the last cue also empties topsPanel.
                Assert.Empty(Ui.Get<Panel>(f, "topsPanel").Controls);
            }
            finally
            {
                Ui.Done(f);
            }
        }
    }
}
