// Plain stand-in of the game's servers: the client's own config tables, read where the client reads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GameServer
{
    /// <summary>
    /// The tables of com.syvanex.data as the client loads them: the BinaryFormatter graph of
    /// Configs.bytes in the game's resource folder (AssetLoader.resourceRoot, which the host makes
    /// from assets/src/Configs.txt), read again when the file changes. Kept apart from the game's
    /// Config, which an in-process client fills with its own copy.
    /// </summary>
    public static class Tables
    {
        static readonly object sync = new object();
        static Dictionary<Type, object> data;
        static DateTime loaded;

        /// <summary>The table stored under typeof(T); null when the graph has none.</summary>
        public static T Get<T>() where T : class
        {
            string file = Path.Combine(AssetLoader.resourceRoot, "Configs.bytes");
            lock (sync)
            {
                DateTime stamp = File.GetLastWriteTimeUtc(file);
                if (data == null || stamp != loaded)
                {
                    using (var stream = File.OpenRead(file))
                        data = (Dictionary<Type, object>)new BinaryFormatter().Deserialize(stream);
                    loaded = stamp;
                }
                object table;
                return data.TryGetValue(typeof(T), out table) ? table as T : null;
            }
        }
    }
}
