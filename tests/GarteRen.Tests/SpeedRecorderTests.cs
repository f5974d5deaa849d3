using GarteRen.WF.Diagnostics;
using Xunit;

namespace GarteRen.Tests
{
    public class SpeedRecorderTests
    {
        [Fact]
        public void Compiles_And_Runs_Under_Mono()
        {
            Assert.NotNull(typeof(SpeedRecorder).Assembly);
        }
    }
}
