using System.Collections.Generic;
using tordenia.CATone.Common;
using Xunit;

namespace Web.Tests
{
    /// <summary>The order and refund numbers the site hands out (089's OrderUtil): a timestamp and a sequence.</summary>
    public class OrderNumberTests
    {
        [Fact]
        public void OrderNumbersMadeWithinOneTimestampAreAllDifferent()
        {
            // one whole round of the sequence (0..9998), e.g. 7, 70 and 700 among them
            var numbers = new HashSet<string>();
            for (int i = 0; i < 9999; i++)
                Assert.True(numbers.Add(OrderUtil.GetOrderSeqNo(1700000000L)), "order number made twice at call " + i);
        }
    }
}
