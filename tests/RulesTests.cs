/*
 * Pins down the rules behind the view and the transport: how RunManager moves the runner and where
 * it stops, how Regulation settles on a value, how Parameters converts between times and pixels,
 * and which times the main window's waveform has data for. Conversions and runner bounds read
 * static Parameters, so each test sets them through Show first, and the assembly runs tests one at
 * a time so these values are not shared across threads.
 */
using System;
using System.IO;
using Xunit;

namespace cyteVik.Tests
{
    /// <summary>
    /// The rules the view and the transport rest on: the runner's moves and bounds, the drift
    /// regulation, the time and pixel conversions and the waveform at the track's ends.
    /// </summary>
    public class RulesTests
    {
        public RulesTests()
        {
            Ui.Init();
        }

        /// <summary>
        /// Sets a view from start to stop inside a show from zero to max across width pixels; with
        /// the defaults used below, 20 s over 1000 px gives 50 px per second.
        /// </summary>
        private static void Show(double start, double stop, double max, int width = 1000)
        {
            Parameters.absoluteStart = TimeSpan.Zero;
            Parameters.visuStart = TimeSpan.FromSeconds(start);
            Parameters.visuStop = TimeSpan.FromSeconds(stop);
            Parameters.durationMax = TimeSpan.FromSeconds(max);
            Parameters.panelWidth = width;
        }

        [Fact]
        public void TheRunnerStaysWithinItsRangeAndStopsWhenItLeavesIt()
        {
            // A fast-forward from the start followed by an update puts the runner at 10 s, two
            // rewinds reach zero and no lower, and a fast-forward from 95 s stops at the show's
            // 100 s end.
            Show(10, 30, 100);
            RunManager run = new RunManager();
            run.update();
            run.fastForward();
            run.update();
            Assert.Equal(TimeSpan.FromSeconds(10), run.CurrentRunner);
            run.rewind();
            run.rewind();
            Assert.Equal(TimeSpan.Zero, run.CurrentRunner);
            run.CurrentRunner = TimeSpan.FromSeconds(95);
            run.fastForward();
            Assert.Equal(TimeSpan.FromSeconds(100), run.CurrentRunner);

            // In PlayDisplayed the bounds are the view's 10 s and 30 s instead of the show's.
            run.PlayMode = RunManager.ePlayMode.PlayDisplayed;
            run.CurrentRunner = TimeSpan.FromSeconds(29);
            run.fastForward();
            Assert.Equal(TimeSpan.FromSeconds(30), run.CurrentRunner);
            run.CurrentRunner = TimeSpan.FromSeconds(11);
            run.rewind();
            Assert.Equal(TimeSpan.FromSeconds(10), run.CurrentRunner);

            // hors de la partie affichée, il s'arrête et revient à son début
            run.update();
            // Playing at 31 s, past the view, stops on the next update, and the update after that
            // puts the runner back at 10 s.
            run.play();
            run.CurrentRunner = TimeSpan.FromSeconds(31);
            run.update();
            Assert.Equal(RunManager.eRunnerMode.RunnerStop, run.RunnerMode);
            run.update();
            Assert.Equal(TimeSpan.FromSeconds(10), run.CurrentRunner);

            // hors de tout le show, il oublie aussi la position gardée
            MemoryPosition.setMemoryPosition(TimeSpan.FromSeconds(50), "show");
            run.PlayMode = RunManager.ePlayMode.PlayAll;
            run.play();
            run.CurrentRunner = TimeSpan.FromSeconds(101);
            run.update();
            Assert.Equal(RunManager.eRunnerMode.RunnerStop, run.RunnerMode);
            TimeSpan kept;
            Assert.False(MemoryPosition.getMemoryPosition(out kept, "show"));
        }

        [Fact]
        public void TheRegulationAveragesItsFirstValuesAndSaysSoOnce()
        {
            // With a window of 3, the first three pushes give (2+4+6)/3 = 4 and return false; 100
            // is reported once by true and not again, and does not move the value; after Reset,
            // the first push alone sets it.
            Regulation r = new Regulation(3);
            Assert.False(r.Push(2));
            Assert.False(r.Push(4));
            Assert.False(r.Push(6));
            Assert.Equal(4, r.Value);
            Assert.True(r.Push(100));
            Assert.False(r.Push(100));
            Assert.Equal(4, r.Value);
            r.Reset();
            r.Push(8);
            Assert.Equal(8, r.Value);
        }

        [Fact]
        public void TimesAndPixelsConvertOverTheViewAndOverTheShow()
        {
            Show(10, 30, 100);
            // Pixel 250 is a quarter of the 1000 px width: a quarter of the 20 s view after 10 s
            // gives 15 s, and a quarter of the 100 s show gives 25 s; 2 s at 50 px per second is
            // 100 px.
            Assert.Equal(TimeSpan.FromSeconds(15), Parameters.PositionEcranToTimeSpan(250));
            Assert.Equal(TimeSpan.FromSeconds(25), Parameters.PositionEcranToTotalTimeSpan(250));
            Assert.Equal(250, Parameters.TimeSpanToPositionEcran(TimeSpan.FromSeconds(15)));
            Assert.Equal(-49, Parameters.TimeSpanToPositionEcran(TimeSpan.FromSeconds(9)));
            Assert.Equal(1, Parameters.TimeSpanToPositionEcran(TimeSpan.FromSeconds(10.01)));
            Assert.Equal(250, Parameters.TotalTimeSpanToPositionEcran(TimeSpan.FromSeconds(25)));
            Assert.Equal(100, Parameters.DurationToScreenWidth(TimeSpan.FromSeconds(2)));

            // With an empty view, an empty show and no width, every conversion returns the view
            // start or zero instead of failing.
            Show(10, 10, 0, 0);
            Assert.Equal(TimeSpan.FromSeconds(10), Parameters.PositionEcranToTimeSpan(250));
            Assert.Equal(TimeSpan.Zero, Parameters.PositionEcranToTotalTimeSpan(250));
            Assert.Equal(0, Parameters.TimeSpanToPositionEcran(TimeSpan.FromSeconds(15)));
            Assert.Equal(0, Parameters.TotalTimeSpanToPositionEcran(TimeSpan.FromSeconds(25)));
        }

        [Fact]
        public void TheWaveformHasDataOnlyInsideTheTrack()
        {
            mainForm f = Ui.Open();
            try
            {
                // The track starts at 1 s, and the asserts below expect it to have data up to 2 s
                // and none past it.
                Parameters.audioStart = TimeSpan.FromSeconds(1);
                Ui.Call(f, "loadmp3File", AudioTests.Wav("ends"));
                int[] offsets = Ui.Get<int[]>(f, "ChannelOffset");
                // Reads args[1] and args[2] back after the call, so the result is right whether
                // the method fills the arrays or replaces them through ref or out; returns channel
                // 0's min and max, or null when no data is found.
                Func<double, double, int[]> column = (at, previous) =>
                {
                    int[] min = new int[2], max = new int[2];
                    object[] args = { TimeSpan.FromSeconds(at), min, max, TimeSpan.FromSeconds(previous) };
                    bool found = (bool)Ui.Call(f, "TimeSpanToDataMinMax", args);
                    min = (int[])args[1];
                    max = (int[])args[2];
                    return found ? new[] { min[0], max[0] } : null;
                };

                // Just before the track starts, and at its 2 s end, there is no column.
                Assert.Null(column(0.99, 1.2));
                Assert.Null(column(1.5, 0.9));
                Assert.Null(column(2, 1.9));
                int[] first = column(1, 1);
                Assert.NotNull(first);
                int[] last = column(1.999, 1.9);
                // The last column before the end must have min at least max and a min between the
                // channel's offset and twice that offset.
                Assert.True(last[0] >= last[1]);
                Assert.InRange(last[0], offsets[0], offsets[0] * 2);
            }
            finally
            {
                // audioStart is static, so it is reset for the tests that follow.
                Parameters.audioStart = TimeSpan.Zero;
                Ui.Done(f);
            }
        }
    }
}
