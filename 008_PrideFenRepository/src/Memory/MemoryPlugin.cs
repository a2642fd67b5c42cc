/*
 * Keeps objects in a dictionary keyed by string. The keyless generic overloads build the key from
 * the static type argument and delegate to the keyed ones. Every operation locks one static
 * object, so calls on all instances are serialized.
 */
using System;
using System.Collections.Generic;
namespace PrideFen.Repository.Memory
{
    public class MemoryPlugin : IMemoryPlugin
    {
        Dictionary<string, object> _memoryObjects;
        private static object lockObject = new object();

        public MemoryPlugin()
        {
            this._memoryObjects = new Dictionary<string, object>();
        }

        public void Set<T>(T pValue, bool pReplaceExisted = false)
        {
            // The key comes from the compile-time T, not the runtime type. For example,
            // Set<List<int>> uses "System.Collections.Generic.List`1[System.Int32]", so
            // Set<object>(x) and Get<MyType>() never meet.
            string pKey = typeof(T).ToString();

            this.Set(pKey, pValue, pReplaceExisted);
        }

        /// <summary>
        /// With replace false, an existing key is left alone and the new value is dropped silently.
        /// With replace true, the old entry is removed first so Add cannot throw. A null key makes
        /// Dictionary throw ArgumentNullException.
        /// </summary>
        public void Set<T>(string pKey, T pValue, bool pReplaceExisted = false)
        {
            lock (lockObject)
            {
                if (pReplaceExisted && this._memoryObjects.ContainsKey(pKey))
                {
                    this._memoryObjects.Remove(pKey);
                }
                else if (!pReplaceExisted && this._memoryObjects.ContainsKey(pKey))
                {
                    return;
                }
                this._memoryObjects.Add(pKey, pValue);
            }
        }

        public T Get<T>()
        {
            return this.Get<T>(typeof(T).ToString());
        }

        /// <summary>
        /// Reads throw KeyNotFoundException for a missing key; check Contains
        /// first.
        /// </summary>
        public T Get<T>(string pKey)
        {
            lock (lockObject)
            {
                // If the stored object is not a T, the cast throws InvalidCastException.
                return (T)this._memoryObjects[pKey];
            }
        }

        public Boolean Contains(string pKey)
        {
            lock (lockObject)
            {
                return this._memoryObjects.ContainsKey(pKey);
            }
        }

        public Boolean Contains<T>()
        {
            return this.Contains(typeof(T).ToString());
        }

        public void Clear()
        {
            lock (lockObject)
            {
                this._memoryObjects.Clear();
            }
        }

        public void Remove(string pKey)
        {
            lock (lockObject)
            {
                this._memoryObjects.Remove(pKey);
            }
        }

        public void RemoveByType(Type type)
        {
            lock (lockObject)
            {

                // Keys are gathered first because removing from a Dictionary while enumerating it
                // throws InvalidOperationException.
                var keysToRemove = new List<string>();
                foreach (var pValue in this._memoryObjects)
                {
                    // This is an exact runtime-type match, so instances of subclasses of type are
                    // kept.
                    if (pValue.Value.GetType() == type)
                    {
                        keysToRemove.Add(pValue.Key);
                    }
                }

                foreach (var key in keysToRemove)
                {
                    this._memoryObjects.Remove(key);
                }
            }

        }
    }
}
