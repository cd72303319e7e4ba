/*
 * Checks that ValueExchange resets values to zero, both singly through ref and across arrays.
 */
using Xunit;

namespace WinSign.Tests
{
    public class ValueExchangeTests
    {
        [Fact]
        public void ExchangeSetsZero()
        {
            byte b = 7;
            int i = 7;
            long l = 7;
            char c = 'x';
            ValueExchange.Exchange(ref b);
            ValueExchange.Exchange(ref i);
            ValueExchange.Exchange(ref l);
            ValueExchange.Exchange(ref c);
            Assert.Equal(0, b);
            Assert.Equal(0, i);
            Assert.Equal(0L, l);
            Assert.Equal('\0', c);
        }

        [Fact]
        public void ClearRangeAndClearAll()
        {
            int[] a = { 1, 2, 3, 4 };
            // Clears two elements starting at index 1, so {1, 2, 3, 4} becomes {1, 0, 0, 4}.
            ValueExchange.ClearRange(a, 1, 2);
            Assert.Equal(new[] { 1, 0, 0, 4 }, a);
            int[,] m = { { 1, 2, 3 }, { 4, 5, 6 } };
            ValueExchange.ClearAll(m);
            // A fresh int[2, 3] is all zeros, so this asserts that every element of the 2-D array
            // was cleared.
            Assert.Equal(new int[2, 3], m);
        }
    }
}
