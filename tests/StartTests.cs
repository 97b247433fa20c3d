/*
 * Starts the program through Program.Main on its own single-threaded apartment thread, as a real
 * start would, and checks the first window it shows. A WinForms timer created on that thread polls
 * every 300 ms until a visible mainForm exists, records its title, tab and button texts, whether
 * the module tab is present and whether its two timers run, then closes the window so that Main
 * returns and the thread ends. The asserts read these captured values only after Join, and the 60
 * s limit makes a window that never opens fail the test instead of hanging it.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace cyteVik.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            Ui.Init();
        }

        [Fact]
        public void TheStartOpensTheMainWindowWithItsTexts()
        {
            string caption = null, runnerTab = null, startButton = null;
            bool moduleTabShown = true, timersRunning = false;
            Thread ui = new Thread(() =>
            {
                System.Windows.Forms.Timer look = new System.Windows.Forms.Timer();
                look.Interval = 300;
                look.Tick += delegate
                {
                    mainForm f = Application.OpenForms.OfType<mainForm>().FirstOrDefault(x => x.Visible);
                    if (f == null)
                        return;
                    look.Stop();
                    caption = f.Text;
                    runnerTab = Ui.Get<TabPage>(f, "runnerTabPage").Text;
                    startButton = Ui.Get<Button>(f, "feuxStartButton").Text;
                    moduleTabShown = Ui.Get<TabControl>(f, "mainTabControl").TabPages.Contains(Ui.Get<TabPage>(f, "tortefenTabPage"));
                    timersRunning = Ui.Get<System.Windows.Forms.Timer>(f, "runnerTimer").Enabled && Ui.Get<System.Windows.Forms.Timer>(f, "positionTimer").Enabled;
                    f.Close();
                };
                look.Start();
                Ui.Call(typeof(Program), "Main");
            });
            // WinForms and its dialogs need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(60000));

            Assert.StartsWith(Langue.TortefenTitle + " - [ " + Langue.defaultProjectName, caption);
            Assert.Equal(Langue.RunnerTab, runnerTab);
            Assert.Equal(Langue.feuxStart, startButton);
            Assert.False(moduleTabShown);
            Assert.True(timersRunning);
        }
    }
}
