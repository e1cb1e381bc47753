// Stand-in for the CMS host's dynamic data store: it keeps what is saved, in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EPiServer.Data
{
    public class Identity
    {
        /// <summary>
        /// This stub returns an Identity with no value, so it equals only itself; EPiServer's
        /// Identity.NewIdentity returns one that holds a new Guid.
        /// </summary>
        public static Identity NewIdentity()
        {
            return new Identity();
        }
    }
}

namespace EPiServer.Data.Dynamic
{
    public interface IDynamicData
    {
        Identity Id { get; set; }
    }

    public class EPiServerDataStoreAttribute : Attribute
    {
        public bool AutomaticallyRemapStore { get; set; }
    }

    public class DynamicDataStore
    {
        private readonly List<IDynamicData> items = new List<IDynamicData>();

        public IEnumerable<T> Items<T>()
        {
            lock (this.items) return this.items.OfType<T>().ToList();
        }

        public void Save(IDynamicData item)
        {
            lock (this.items) if (!this.items.Contains(item)) this.items.Add(item);
        }

        public void Delete(Identity id)
        {
            lock (this.items) this.items.RemoveAll(i => i.Id == id);
        }
    }

    public class DynamicDataStoreFactory
    {
        public static readonly DynamicDataStoreFactory Instance = new DynamicDataStoreFactory();

        private readonly Dictionary<Type, DynamicDataStore> stores = new Dictionary<Type, DynamicDataStore>();

        /// <summary>
        /// The store of the type, or null before it is created.
        /// </summary>
        public DynamicDataStore GetStore(Type type)
        {
            DynamicDataStore store;
            lock (this.stores) this.stores.TryGetValue(type, out store);
            return store;
        }

        public DynamicDataStore CreateStore(Type type)
        {
            lock (this.stores)
            {
                if (!this.stores.ContainsKey(type)) this.stores[type] = new DynamicDataStore();
                return this.stores[type];
            }
        }
    }
}
