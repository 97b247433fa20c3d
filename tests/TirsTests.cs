/*
 * Builds rows directly in a Tirs and checks that reorderTir sorts them by absolute start, the
 * start minus any pre-fire, and that NextTir returns the first row starting strictly after a given
 * time.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace cyteVik.Tests
{
    /// <summary>
    /// The order of the rows and the next cue to fire.
    /// </summary>
    public class TirsTests
    {
        public TirsTests()
        {
            Ui.Init();
        }

        [Fact]
        public void RowsAreOrderedByAbsoluteStartAndTheNextCueIsStrictlyAfter()
        {
            Tirs tirs = new Tirs(new Panel(), null, null);
            Tir delay = tirs.Add(TimeSpan.FromSeconds(8), typeof(DelayTool));
            // A bomb at 10 s with 3 s of pre-fire starts at 7 s, tying with the user cue; the
            // bomb, added first, stays first.
            Tir bomb = tirs.Add(CheckReportExportTests.Bomb("b", 10, 1, preFire: 3));
            Tir user = tirs.Add(TimeSpan.FromSeconds(7), typeof(UserTool));

            // Returns true when the order changed and false once already sorted, and the indices
            // follow the new order.
            Assert.True(tirs.reorderTir(false));
            Assert.Equal(new[] { bomb, user, delay }, tirs.Items);
            Assert.Equal(new[] { 0, 1, 2 }, tirs.Items.ConvertAll(t => t.Item.IndexTir));
            Assert.False(tirs.reorderTir(false));

            // From 6.9 s the next row is the bomb at 7 s; from 7 s it is the delay at 8 s; at 8 s
            // nothing is left.
            Assert.Same(bomb, tirs.NextTir(TimeSpan.FromSeconds(6.9)));
            Assert.Same(delay, tirs.NextTir(TimeSpan.FromSeconds(7)));
            Assert.Null(tirs.NextTir(TimeSpan.FromSeconds(8)));
        }
    }
}
