using System.IO;
using System.Linq;
using Xunit;

namespace dsudoku.Tests
{
    public class PuzzleFileTests
    {
        /// <summary>
        /// Each level's file, as the page reads it: 99 pairs of lines, the question then its
        /// answer, 81 digits each; every given equals its answer's digit, and every answer is a
        /// valid grid.
        /// </summary>
        [Theory]
        [InlineData("easy99.txt")]
        [InlineData("medium99.txt")]
        [InlineData("hard99.txt")]
        [InlineData("vhard99.txt")]
        public void PuzzleFileHoldsNinetyNineValidPairs(string name)
        {
            string[] lines = File.ReadAllLines(name);
            Assert.True(lines.Length >= 198, name + " has fewer than 99 pairs");
            for (int p = 0; p < 198; p += 2)
            {
                string que = lines[p], ans = lines[p + 1];
                Assert.Matches("^[0-9]{81}$", que);
                Assert.Matches("^[1-9]{81}$", ans);
                for (int cell = 0; cell < 81; cell++)
                    Assert.True(que[cell] == '0' || que[cell] == ans[cell], "given differs from answer in pair " + (p / 2 + 1));
                for (int n = 0; n < 9; n++)
                {
                    Assert.Equal(9, Enumerable.Range(0, 9).Select(k => ans[n * 9 + k]).Distinct().Count());
                    Assert.Equal(9, Enumerable.Range(0, 9).Select(k => ans[k * 9 + n]).Distinct().Count());
                    Assert.Equal(9, Enumerable.Range(0, 9).Select(k => ans[(n / 3 * 3 + k / 3) * 9 + n % 3 * 3 + k % 3]).Distinct().Count());
                }
            }
        }
    }
}
