using System;
using System.IO;
using System.Text.Json;

namespace com.galnotia.sw.core.system.io
{
    /// <summary>
    /// Reads entities stored as JSON files.
    /// </summary>
    public static class Entity
    {
        /// <summary>
        /// Reads folder/name+extension into T; empty parts default to the application's folder, the type's
        /// name and ".json". A missing file reads as default.
        /// </summary>
        public static T Read<T>(string folder, string name, string extension)
        {
            string path = Path.Combine(folder == "" ? AppContext.BaseDirectory : folder,
                (name == "" ? typeof(T).Name : name) + (extension == "" ? ".json" : extension));
            if (!File.Exists(path)) return default;
            return JsonSerializer.Deserialize<T>(File.ReadAllText(path));
        }
    }
}
