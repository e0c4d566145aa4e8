/*
 * Each test opens the main route window through OpenRouteForm, finds the receivers tree, the
 * transmitters tree and the matrix panel by control name, and makes one change. The change goes
 * either through a device group or the window itself, or through the static DanteConfigForm calls
 * that post messages back to the windows. PumpUntil then runs the message loop until the trees
 * show the change. The expected names and channel counts come from the device file written by
 * TestDevices: TxA only transmits, RxB only receives, and Duo does both.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static GaldaRa.Tests.TestDevices;

namespace GaldaRa.Tests
{
    // the main window with the stand-in library and the tests' devices
    public class RouteFormTests
    {
        public RouteFormTests()
        {
            // Every test starts from the devices' fresh state, so subscriptions and names set by
            // an earlier test do not carry over.
            Reset();
        }

        [Fact]
        public void DevicesFillBothTreesAndTheMatrix()
        {
            using (var form = OpenRouteForm())
            {
                DanteDevTree rcv = Tree(form, true), snd = Tree(form, false);

                // A device is listed in a tree only for the direction it has channels in, so RxB
                // and TxA each appear once and Duo appears in both trees.
                Assert.Equal(new[] { "RxB", "Duo" }, Enumerable.Range(0, rcv.GetDevNum()).Select(i => rcv.GetDevPtr(i).Name));
                Assert.Equal(new[] { "TxA", "Duo" }, Enumerable.Range(0, snd.GetDevNum()).Select(i => snd.GetDevPtr(i).Name));
                Assert.Equal(20, Dev(rcv, "RxB").GetChannelNum());
                Assert.Equal(2, Dev(rcv, "RxB").GetChGroupNum());
                Assert.Equal(12, Dev(snd, "TxA").GetChannelNum());

                var matrix = Find<Control>(form, "RoutePanel2").Controls.OfType<DanteDevForm>();
                // There is one matrix form for each receiver and transmitter pair, 2 × 2 = 4 here.
                // The names are sorted so that the order the panel was filled in does not matter.
                Assert.Equal(new[] { "Duo:Duo", "Duo:TxA", "RxB:Duo", "RxB:TxA" }, matrix.Select(f => f.rxName + ":" + f.Name).OrderBy(s => s));
                form.Close();
            }
        }

        [Fact]
        public void MatrixClickSubscribesAndTheChannelShowsItsStatus()
        {
            using (var form = OpenRouteForm())
            {
                DanteDevGroup rx = Dev(Tree(form, true), "RxB");
                DanteDevChannel ch = rx.Controls.OfType<DanteDevChannel>().First(c => c.Channel == 0);

                // Receive channel 0 of RxB is routed to transmit channel 1 of TxA, as a click on
                // that matrix cell would do.
                rx.FormStatusChanged(0, 1, "TxA");

                // The library's subscription is read straight away, and transmit channel 1 shows
                // up under the name 02. The channel's own display only changes after a message,
                // which is why the status is pumped for next.
                Assert.Equal("02@TxA", Subscription("RxB", 0));
                PumpUntil(() => ch.GetChSrcStatus() == 1);
                Assert.Equal("02@TxA", ch.GetChSrcName());
                form.Close();
            }
        }

        [Fact]
        public void PostedDeviceMessageReachesTheTrees()
        {
            using (var form = OpenRouteForm())
            {
                DanteConfigForm.SetDanteDeviceName(Id("Duo"), "Duo-2");

                // The rename reaches the windows as a posted message, so the test waits until both
                // trees show the new name.
                PumpUntil(() => Dev(Tree(form, true), "Duo-2") != null && Dev(Tree(form, false), "Duo-2") != null);
                Assert.Null(Dev(Tree(form, false), "Duo"));
                form.Close();
            }
        }

        [Fact]
        public void ChannelRenameOfATransmitOnlyDeviceReachesTheTransmittersTree()
        {
            using (var form = OpenRouteForm())
            {
                DanteDevGroup tx = Dev(Tree(form, false), "TxA");

                // Only transmit channel 2 of TxA is looked at afterwards. TxA has no receive
                // channels, so only the transmitters tree can show the new name.
                DanteConfigForm.SetDanteDevRtxName(Id("TxA"), 1, 2, "Vox");

                PumpUntil(() => tx.Controls.OfType<DanteDevChannel>().First(c => c.Channel == 2).Name == "Vox");
                form.Close();
            }
        }

        private static DanteDevForm Matrix(Form form, string rx, string tx)
        {
            // A matrix form is keyed by the receiver's name in rxName and by the transmitter's
            // name in its control Name. First throws if no pair matches.
            return Find<Control>(form, "RoutePanel2").Controls.OfType<DanteDevForm>().First(f => f.rxName == rx && f.Name == tx);
        }

        [Fact]
        public void RouteNotificationLeavesTheStatusOnTheSourceDevice()
        {
            using (var form = OpenRouteForm())
            {
                DanteDevChannel ch = Dev(Tree(form, true), "RxB").Controls.OfType<DanteDevChannel>().First(c => c.Channel == 0);

                Dev(Tree(form, true), "RxB").FormStatusChanged(0, 1, "TxA");
                PumpUntil(() => ch.GetChSrcStatus() == 1);

                // The status is stored only in the matrix of the source device: the same cell in
                // RxB's matrix with Duo stays 0.
                Assert.Equal(1, Matrix(form, "RxB", "TxA").GetStatus(0, 1));
                Assert.Equal(0, Matrix(form, "RxB", "Duo").GetStatus(0, 1));
                form.Close();
            }
        }

        [Fact]
        public void MatrixShowsTheRowsOfTheReceiversTree()
        {
            using (var form = OpenRouteForm())
            {
                DanteDevGroup rx = Dev(Tree(form, true), "RxB");

                // expand the device: its two channel groups stay collapsed
                rx.bExtended = true;
                rx.OnGroupChanged();
                Settle();

                // 16 pixels per row: one row for the device and one for each of its two collapsed
                // groups gives 48. The matrix beside it must take the same height.
                Assert.Equal(3 * 16, rx.Height);
                Assert.Equal(rx.Height, Matrix(form, "RxB", "TxA").Height);
                form.Close();
            }
        }

        [Fact]
        public void RenameReachesBothTreesAndTheDeviceMatrix()
        {
            using (var form = OpenRouteForm())
            {
                // This is called directly on the window, not posted, so the checks below need no
                // pumping.
                form.DanteDevNameChanged("Duo", "Duo-X");

                Assert.NotNull(Dev(Tree(form, true), "Duo-X"));
                Assert.NotNull(Dev(Tree(form, false), "Duo-X"));
                // The matrix is still found by the receiver name Duo, so only its transmitter-side
                // Name is expected to change.
                Assert.Equal("Duo-X", Matrix(form, "Duo", "Duo-X").Name);
                form.Close();
            }
        }
    }
}
