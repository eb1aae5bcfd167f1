using System.Text;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom.ZenvoVan;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The ZenvoVan platform's replies as the communicator's reader parses them.
    /// </summary>
    public class ZenvoVanPackageTests
    {
        // a reply cut off before its end mark is an incomplete frame, which the reader hands on as a package error
        [Fact]
        public void ReplyWithoutItsEndIsAnIncompleteFrame()
        {
            byte[] cut = Encoding.UTF8.GetBytes("<BOF>0049ERROR_SIGN0000000000000000020141112135221{\"CODE\":\"0\"");
            int pos = 0;

            var ex = Assert.Throws<PackageException>(() => new ZenvoVanPackageParser().GetPackage(cut, ref pos));

            Assert.Equal(PackageStatus.UnComplete, ex.ErrorCode);
            Assert.Equal("报文不完整", ex.Message);
        }
    }
}
