/*
 * With no dongle attached, DogHelper.Read and ReadDogInfo must both return null, giving no licence
 * data.
 */
using TordeNia.CardSystem.Server.Dog;
using Xunit;

namespace CardServer.Tests
{
    public class DogHelperTests
    {
        [Fact]
        public void ReadDogInfo_WithoutAKey_GivesNoLicence()
        {
            Assert.Null(DogHelper.Read());
            Assert.Null(DogHelper.ReadDogInfo());
        }
    }
}
