using TordeNia.Touch;
using Xunit;

namespace Touch.Tests
{
    public class PlateTests
    {
        [Fact]
        public void StrSimilar_ScoresPlatesAsThePlateFindersThresholdThem()
        {
            Assert.Equal(100, similarlgorithm.strSimilar("粤B12345", "粤b12345"));
            // one misread character in seven: 85, over the finders' 50 and 40 thresholds
            Assert.Equal(85, similarlgorithm.strSimilar("粤B12345", "粤B12845"));
            Assert.True(similarlgorithm.strSimilar("粤B12345", "京A99") <= 40);
        }
    }
}
