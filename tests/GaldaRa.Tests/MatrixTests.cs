using System.Drawing;
using Xunit;

namespace GaldaRa.Tests
{
    // DanteDevForm: the routing matrix cells of one receiver against one transmitter
    public class MatrixTests
    {
        /// <summary>
        /// The centre pixel of the "on" image, compared at the same offset inside a cell.
        /// </summary>
        private static readonly Color On = Properties.Resources.check_on.GetPixel(7, 7);

        // the colour of a cell as the form paints it, by visible row and column;
        // a paint sizes the form to its visible cells, so the second one shows them all
        private static Color Cell(DanteDevForm form, int row, int col)
        {
            using (var bmp = new Bitmap(200, 200))
            {
                form.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 200));
                form.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 200));
                // Cells are 16 px squares, and +7 matches the offset used for On.
                return bmp.GetPixel(col * 16 + 7, row * 16 + 7);
            }
        }

        [Fact]
        public void StatusIsKeptPerCellAndClearedPerReceiveChannel()
        {
            var form = new DanteDevForm(null, 4, 4, 2, 2);

            // SetStatus(receive, transmit, status, …) returns 0 when both channels are in range.
            Assert.Equal(0, form.SetStatus(1, 2, 1, false));
            Assert.Equal(0, form.SetStatus(1, 3, 3, false));
            Assert.Equal(0, form.SetStatus(2, 2, 4, false));
            Assert.Equal(1, form.GetStatus(1, 2));
            Assert.Equal(3, form.GetStatus(1, 3));

            // Only receive channel 1's cells clear. Receive channel 2 keeps its status.
            form.ClearAllStatus(1, false);
            Assert.Equal(0, form.GetStatus(1, 2));
            Assert.Equal(0, form.GetStatus(1, 3));
            Assert.Equal(4, form.GetStatus(2, 2));
        }

        [Fact]
        public void ChannelsOutOfRangeAreRefused()
        {
            var form = new DanteDevForm(null, 4, 2, 2, 2);

            // This form has 4 receive and 2 transmit channels. Receive 4 is out of range and gives
            // -1; transmit 2 gives -2, and the same codes apply to negatives.
            Assert.Equal(-1, form.SetStatus(4, 0, 1, false));
            Assert.Equal(-2, form.SetStatus(0, 2, 1, false));
            Assert.Equal(-1, form.GetStatus(-1, 0));
            Assert.Equal(-2, form.GetStatus(0, -1));
        }

        [Fact]
        public void CollapsedGroupCellShowsTheStatusOfItsChannels()
        {
            var form = new DanteDevForm(null, 4, 4, 2, 2);

            // devices and first groups expanded, the last groups collapsed: row and column 4 are the last groups
            form.SetStatus(3, 3, 1, false);
            form.SetGroupExtend(true, 1 | 2, 1 | 2);
            Assert.Equal(On, Cell(form, 4, 4));

            // Clearing receive channel 3 also empties the collapsed group cell that showed it.
            form.ClearAllStatus(3, true);
            Assert.NotEqual(On, Cell(form, 4, 4));
        }
    }
}
