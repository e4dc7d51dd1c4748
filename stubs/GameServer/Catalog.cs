// Plain stand-in of the game's servers: the client's own config tables, read for prices and rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using com.syvanex.data;

namespace GameServer
{
    /// <summary>
    /// The tables of the client's Configs bundle (assets/Configs.bytes, the BinaryFormatter graph the
    /// client deserializes at start), read again whenever the file changes, so prices, items and
    /// rules are the client's own.
    /// </summary>
    public class Catalog
    {
        readonly string path;
        DateTime loaded;
        Dictionary<Type, object> tables = new Dictionary<Type, object>();

        public Catalog(string path)
        {
            this.path = path;
        }

        /// <summary>The catalog of the client's resource folder.</summary>
        public static Catalog FromAssets()
        {
            return new Catalog(Path.Combine(AssetLoader.resourceRoot, "Configs.bytes"));
        }

        /// <summary>The rows of a table (its manager type's list field).</summary>
        public IEnumerable<T> Rows<T>(Type manager)
        {
            lock (this)
            {
                DateTime stamp = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
                if (stamp != loaded)
                {
                    using (var file = File.OpenRead(path))
                        tables = (Dictionary<Type, object>)new BinaryFormatter().Deserialize(file);
                    loaded = stamp;
                }
                object table;
                if (!tables.TryGetValue(manager, out table)) return Enumerable.Empty<T>();
                var field = manager.GetFields().First(f => typeof(IEnumerable<T>).IsAssignableFrom(f.FieldType));
                return ((IEnumerable<T>)field.GetValue(table) ?? Enumerable.Empty<T>()).ToList();
            }
        }

        public Item Item(int id) => Rows<Item>(typeof(ItemMgr)).FirstOrDefault(r => r.id == id);
        public Shop Shop(int id) => Rows<Shop>(typeof(ShopMgr)).FirstOrDefault(r => r.id == id && r.visible >= 1);
        public Price Price(int id) => Rows<Price>(typeof(PriceMgr)).FirstOrDefault(r => r.id == id);
        public Fusion Fusion(int partsId) => Rows<Fusion>(typeof(FusionMgr)).LastOrDefault(r => r.partsId == partsId);

        /// <summary>The visible shop row selling an item, the first one listed.</summary>
        public Shop ShopOf(int itemId) => Rows<Shop>(typeof(ShopMgr)).FirstOrDefault(r => r.itemId == itemId && r.visible >= 1);
    }
}
