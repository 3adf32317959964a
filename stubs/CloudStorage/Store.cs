// Part of the cloud storage stand-in: the in-memory tree of folders and files of one service.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace CloudStorage
{
    public class StoreItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }
        public bool IsFolder { get; set; }
        public byte[] Data { get; set; } = new byte[0];
        public DateTime Created { get; set; } = DateTime.UtcNow;

        public string Md5 => Hex(MD5.Create().ComputeHash(Data));
        public string Sha1 => Hex(SHA1.Create().ComputeHash(Data));

        private static string Hex(byte[] hash) => string.Concat(hash.Select(b => b.ToString("x2")));
    }

    public class Store
    {
        private readonly Dictionary<string, StoreItem> _items = new Dictionary<string, StoreItem>();
        private readonly string _idPrefix;
        private int _counter;

        public Store(string rootId, string idPrefix = "")
        {
            _idPrefix = idPrefix;
            RootId = rootId;
            _items[rootId] = new StoreItem { Id = rootId, Name = "root", IsFolder = true };
        }

        public string RootId { get; }

        public StoreItem Get(string id)
        {
            lock (_items) return id != null && _items.TryGetValue(id, out var item) ? item : null;
        }

        public List<StoreItem> Children(string parentId)
        {
            lock (_items) return _items.Values.Where(i => i.ParentId == parentId).OrderBy(i => i.Name).ToList();
        }

        public StoreItem Child(string parentId, string name)
        {
            lock (_items) return _items.Values.FirstOrDefault(i => i.ParentId == parentId && i.Name == name);
        }

        public List<StoreItem> All()
        {
            lock (_items) return _items.Values.ToList();
        }

        /// <summary>
        /// Adds a folder or file under parentId; a file of the same name in the folder is replaced.
        /// </summary>
        public StoreItem Add(string parentId, string name, bool isFolder, byte[] data = null, string idPrefix = null)
        {
            lock (_items)
            {
                var existing = _items.Values.FirstOrDefault(i => i.ParentId == parentId && i.Name == name);
                if (existing != null && !isFolder && !existing.IsFolder)
                {
                    existing.Data = data ?? new byte[0];
                    return existing;
                }

                var item = new StoreItem
                {
                    Id = (idPrefix ?? _idPrefix) + (++_counter),
                    Name = name,
                    ParentId = parentId,
                    IsFolder = isFolder,
                    Data = data ?? new byte[0],
                };
                _items[item.Id] = item;
                return item;
            }
        }

        /// <summary>
        /// Removes the item and everything under it; false when there is no such item.
        /// </summary>
        public bool Delete(string id)
        {
            lock (_items)
            {
                if (id == null || !_items.Remove(id)) return false;
                foreach (var child in _items.Values.Where(i => i.ParentId == id).ToList()) Delete(child.Id);
                return true;
            }
        }

        /// <summary>
        /// The item at a path of names such as "/a/b.txt"; "/" is the root.
        /// </summary>
        public StoreItem Find(string path)
        {
            var item = Get(RootId);
            foreach (var name in (path ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                item = Child(item.Id, name);
                if (item == null) return null;
            }
            return item;
        }

        public string PathOf(StoreItem item)
        {
            var names = new List<string>();
            while (item != null && item.Id != RootId)
            {
                names.Insert(0, item.Name);
                item = Get(item.ParentId);
            }
            return "/" + string.Join("/", names);
        }
    }
}
