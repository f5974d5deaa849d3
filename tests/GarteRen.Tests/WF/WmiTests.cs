using GarteRen.WF.WMI.CIMV2;
using Xunit;

namespace GarteRen.Tests.WF
{
    // W2. The readers query WMI (Windows). Where the query fails, HardwareBase.LoadData swallows
    // the error and every reader answers with its empty value instead of throwing.
    public class WmiTests
    {
        [Fact]
        public void Readers_AnswerWithoutThrowing_AndDisposeFreesTheSharedReader()
        {
            Assert.NotNull(Bios.Instance().GetSerialNumber());
            Assert.NotNull(Bios.Instance().GetSerialNumber("no such bios"));
            Assert.NotNull(BaseBoard.Instance().GetSerialNumber());
            Assert.NotNull(DiskDrive.Instance().GetSerialNumber());
            Assert.NotNull(Processor.Instance().GetProcessorId());
            Assert.NotNull(OperatingSystem.Instance().GetSerialNumber());
            OperatingSystem.Instance().GetInstallDate();
            Assert.Equal("", PnPEntity.Instance().GetName(System.Guid.NewGuid()));

            Bios bios = Bios.Instance();
            bios.Dispose();
            Assert.False(Bios.IsInitialize);
            Assert.NotSame(bios, Bios.Instance());
        }
    }
}
