using com.galnotia.sw.client.proxy.standard.system;
using System;
using System.Threading.Tasks;
using ModelCacheGlobal = com.galnotia.sw.model.client.system.CacheGlobal;

namespace com.galnotia.sw.example
{
    /// <summary>
    /// Loads the global configuration through the proxy and prints its client connections.
    /// </summary>
    public class Program
    {
        public static async Task Main()
        {
            ModelCacheGlobal cacheGlobal = await CacheGlobal.GetAsync();
            Console.WriteLine(cacheGlobal == null ? "The CacheGlobal config could not be loaded"
                : string.Join(Environment.NewLine, cacheGlobal.ClientConnections));
        }
    }
}
