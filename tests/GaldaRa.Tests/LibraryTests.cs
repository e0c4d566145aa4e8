using Xunit;
using static GaldaRa.Tests.TestDevices;

namespace GaldaRa.Tests
{
    // the rules of the stand-in library that the windows rest on
    public class LibraryTests
    {
        public LibraryTests()
        {
            Reset();
        }

        private static int Status(string rx, int ch)
        {
            return DanteConfigForm.GetRxCh_Status(Id(rx), ch);
        }

        [Fact]
        public void SubscriptionIsUnresolvedOnceItsSourceIsRenamed()
        {
            uint tx = Id("TxA");

            Assert.Equal(1, DanteConfigForm.SetRxCh_Subscribe(Id("RxB"), 0, "TxA", 0));
            Assert.Equal(0x09, Status("RxB", 0));

            DanteConfigForm.SetDanteDeviceName(tx, "TxA-2");
            Assert.Equal(0x10, Status("RxB", 0));
            DanteConfigForm.SetDanteDeviceName(tx, "TxA");
            Assert.Equal(0x09, Status("RxB", 0));

            // a channel is found by its current or its factory name
            DanteConfigForm.SetDanteDevRtxName(tx, 1, 0, "Vox");
            Assert.Equal(0x09, Status("RxB", 0));
            DanteConfigForm.SetRxCh_Subscribe(Id("RxB"), 0, "TxA", 0);
            Assert.Equal("Vox@TxA", Subscription("RxB", 0));
            DanteConfigForm.SetDanteDevRtxName(tx, 1, 0, "Guitar");
            Assert.Equal(0x10, Status("RxB", 0));

            Assert.Equal(-1, DanteConfigForm.SetRxCh_Subscribe(Id("RxB"), 0, "Nobody", 0));
            Assert.Equal(1, DanteConfigForm.SetRxCh_Subscribe(Id("RxB"), 0, "", 0));
            Assert.Equal(0, Status("RxB", 0));
        }

        [Fact]
        public void MulticastFlowsKeepTheirLimits()
        {
            uint tx = Id("TxA");
            uint[] num = new uint[2];
            byte[] mask = new byte[32];

            Assert.Equal(-1, DanteConfigForm.AddTxMulticast(tx, ref mask[0], 32));
            mask[0] = 0xff;
            mask[1] = 0x01;
            Assert.Equal(-1, DanteConfigForm.AddTxMulticast(tx, ref mask[0], 32));
            mask[1] = 0;
            Assert.Equal(1, DanteConfigForm.AddTxMulticast(tx, ref mask[0], 32));
            Assert.Equal(2, DanteConfigForm.AddTxMulticast(tx, ref mask[0], 32));
            Assert.Equal(1, DanteConfigForm.DelTxMulticast(tx, "1"));
            Assert.Equal(0, DanteConfigForm.DelTxMulticast(tx, "1"));
            Assert.Equal(1, DanteConfigForm.AddTxMulticast(tx, ref mask[0], 32));

            // a receiver of TxA adds a unicast flow; the flows end at 32
            DanteConfigForm.SetRxCh_Subscribe(Id("RxB"), 0, "TxA", 0);
            Assert.Equal(3, DanteConfigForm.GetTxMulticastNum(tx, ref num[0], 2));
            Assert.Equal(new uint[] { 32, 8 }, num);
            for (int i = 3; i < 32; i++) DanteConfigForm.AddTxMulticast(tx, ref mask[0], 32);
            Assert.Equal(32, DanteConfigForm.GetTxMulticastNum(tx, ref num[0], 2));
            Assert.Equal(-1, DanteConfigForm.AddTxMulticast(tx, ref mask[0], 32));
        }
    }
}
