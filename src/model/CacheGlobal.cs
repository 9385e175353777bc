using System.Collections.Generic;

namespace com.galnotia.sw.model.client.system
{
    /// <summary>
    /// Global client configuration: the connection in use, all client connections and the session.
    /// </summary>
    public class CacheGlobal
    {
        public string ClientConnection { get; set; }
        public List<string> ClientConnections { get; set; }
        public string Session { get; set; }
    }
}
