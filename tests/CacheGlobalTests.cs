/*
 * Checks the proxy CacheGlobal by writing CacheGlobal.json in the application's base folder, then
 * expecting InitAsync and GetAsync to load it, cache it, or report failure. The constructor clears
 * the cached entry, so each result rests only on the file its own test writes.
 */
using com.galnotia.sw.client.proxy.standard.system;
using com.galnotia.sw.core.system;
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;
using ModelCacheGlobal = com.galnotia.sw.model.client.system.CacheGlobal;

namespace com.galnotia.sw.tests
{
    /// <summary>
    /// Goes through the proxy with its own CacheGlobal.json where Entity.Read looks.
    /// </summary>
    public class CacheGlobalTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test.
        /// </summary>
        public CacheGlobalTests() => Cache.Keys.Add<ModelCacheGlobal>(null);

        private static void WriteConfig(string connections)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "CacheGlobal.json");
            // Null deletes the file to simulate a missing config; File.Delete does not throw when
            // the file is already absent.
            if (connections == null) File.Delete(path);
            else File.WriteAllText(path, "{\"ClientConnection\":\"a\",\"ClientConnections\":" + connections + ",\"Session\":\"s\"}");
        }

        [Fact]
        public async Task InitAsyncCachesTheConfig()
        {
            WriteConfig("[\"a\",\"b\"]");
            Assert.True(await CacheGlobal.InitAsync());
            ModelCacheGlobal cached = Cache.Keys.Get<ModelCacheGlobal>();
            Assert.Equal(("a", "a b", "s"), (cached.ClientConnection, string.Join(" ", cached.ClientConnections), cached.Session));
        }

        [Fact]
        public async Task GetAsyncLoadsOnceThenHandsBackTheCachedEntry()
        {
            WriteConfig("[\"a\"]");
            ModelCacheGlobal first = await CacheGlobal.GetAsync();
            Assert.Equal("a", first.ClientConnections[0]);
            // After the file is rewritten, getting the same instance back shows GetAsync keeps the
            // cached entry instead of reading the file again.
            WriteConfig("[\"b\"]");
            Assert.Same(first, await CacheGlobal.GetAsync());
        }

        /// <summary>
        /// An empty connection list is expected to fail just as a missing file does.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("[]")]
        public async Task FailedLoadGivesFalseAndNull(string connections)
        {
            WriteConfig(connections);
            Assert.False(await CacheGlobal.InitAsync());
            Assert.Null(await CacheGlobal.GetAsync());
        }
    }
}
