/*
 * Resets State to a fresh start with no stored file, then runs the program's CommandsTest.test
 * check.
 */
using CRS290NET;
using Xunit;

namespace CRS290NET.Tests
{
    public class CommandsTestTest
    {
        [Fact]
        public void EveryCommandComposesForEveryModelLanguageAndArea()
        {
            TestState.fresh();
            CommandsTest.test();
        }
    }
}
