/*
 * Calls Util.GenRandomNum 100 times on each of eight long-running tasks. It checks that every
 * number is non-negative and that no two tasks produce the same sequence.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace SyvoVia.Tests
{
    public class UtilTests
    {
        [Fact]
        public void RandomNumbersOnSeveralThreads()
        {
            var numbers = Enumerable.Range(0, 8)
                .Select(_ => Task.Factory.StartNew(() => Enumerable.Range(0, 100).Select(i => Util.GenRandomNum()).ToArray(), TaskCreationOptions.LongRunning))
                .Select(t => t.Result).ToArray();
            Assert.All(numbers.SelectMany(n => n), n => Assert.True(n >= 0));
            Assert.Equal(8, numbers.Select(n => string.Join(",", n)).Distinct().Count());
        }
    }
}
