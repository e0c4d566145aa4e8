using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GaldaRa.Tests
{
    public class MatrixTests
    {
        [Fact]
        public void SetAndGetStatus()
        {
            var form = new DanteDevForm(null, 4, 4, 2, 2);
            Assert.Equal(0, form.SetStatus(1, 2, 1, false));
            Assert.Equal(1, form.GetStatus(1, 2));
        }
    }
}
