/*
 * Tests the selector extensions that load a script by the name a lambda returns: both calls should
 * give the trimmed Get.sql text, and an unknown name should throw FileNotFoundException.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace EFQueryScript.Shared.Tests
{
    public class Queries
    {
        public string Get { get; } = "Get.sql";
    }

    public class EmbeddedResourceExtensionsTests
    {
        // Get.sql with its outer line breaks and whitespace trimmed; the inner ones stay.
        private const string Expected = "SELECT Id\n  FROM Budget";

        // Case is ignored when the name is matched.
        [Theory]
        [InlineData("Get.sql")]
        [InlineData("gET.SQL")]
        public void LoadScriptReturnsTrimmedScript(string name)
        {
            // The lambda ignores its Queries argument and returns the test's name, so each
            // InlineData spelling is the name that gets looked up.
            Func<Queries, string> selector = queries => name;
            Assert.Equal(Expected, selector.LoadScript());
        }

        [Fact]
        public async Task LoadScriptAsyncReturnsTrimmedScript()
        {
            Func<Queries, string> selector = queries => queries.Get;
            Assert.Equal(Expected, await selector.LoadScriptAsync());
        }

        [Fact]
        public void LoadScriptReportsMissingScript()
        {
            // No script has this name, so the synchronous load is expected to throw.
            Func<Queries, string> selector = queries => "Missing.sql";
            Assert.Throws<FileNotFoundException>(() => selector.LoadScript());
        }
    }
}
