/*
 * Loads the global client configuration through Entity.Read and stores it in Cache.Keys, so later
 * reads come from the cache. GetAsync checks the cache first and calls InitAsync only when the
 * entry is missing or has no client connections, then reads the cache again. Both methods run on a
 * thread-pool task and turn any exception into false or null instead of throwing.
 */
using com.galnotia.sw.core.system;
using com.galnotia.sw.core.system.io;
using com.galnotia.sw.model.client.system;
using System;
using System.Threading.Tasks;
using ModelCacheGlobal = com.galnotia.sw.model.client.system.CacheGlobal;

namespace com.galnotia.sw.client.proxy.standard.system
{
    public class CacheGlobal
    {
        public static async Task<bool> InitAsync()
        {
            return await Task.Run(async () =>
            {
                try
                {
                    ModelCacheGlobal entity = Entity.Read<ModelCacheGlobal>("", "", "");
                    // A missing entity or an empty connection list counts as failure; the throw is
                    // caught below, so the caller gets false, not the message.
                    if ((entity == null) || (entity?.ClientConnections == null) || (entity.ClientConnections.Count < 1)) 
                        throw new Exception("The CacheGlobal config could not be loaded");

                    // The cache gets a new object holding only these three properties, not the
                    // entity that was read.
                    Cache.Keys.Add(new ModelCacheGlobal
                    {
                        ClientConnection = entity.ClientConnection,
                        ClientConnections = entity.ClientConnections,
                        Session = entity.Session
                    });

                    return true;
                }
                catch (Exception ex)
                {
                    return false;
                }
            });
        }


        public static async Task<ModelCacheGlobal> GetAsync()
        {
            return await Task.Run(async () =>
            {
                try
                {
                    //INIT GLOBAL CONFIG
                    ModelCacheGlobal cacheGlobal = Cache.Keys.Get<ModelCacheGlobal>();

                    if ((cacheGlobal == null) || (cacheGlobal?.ClientConnections == null) || (cacheGlobal.ClientConnections.Count < 1))
                    {
                        // A failed initialization is caught below, so GetAsync returns null.
                        if (!await InitAsync()) throw new Exception("The CacheGlobal could not be loaded");

                        // InitAsync returns only a bool, so the newly cached entry is fetched
                        // again here.
                        cacheGlobal = Cache.Keys.Get<ModelCacheGlobal>();
                        return cacheGlobal;
                    }

                    return cacheGlobal;
                }
                catch (Exception ex)
                {
                    return null;
                }
            });
        }
    }
}
