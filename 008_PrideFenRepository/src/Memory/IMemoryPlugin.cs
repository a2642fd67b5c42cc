/*
 * Defines a process-wide key-value cache. In MemoryPlugin, the overloads that take no key use
 * typeof(T).ToString() as the key.
 */
using System;
namespace PrideFen.Repository.Memory
{
    public interface IMemoryPlugin
    {
        Boolean Contains(string pKey);

        Boolean Contains<T>();

        T Get<T>();

        T Get<T>(string pKey);

        void Set<T>(string pKey, T pValue, bool pReplaceExisted = false);

        void Set<T>(T pValue, bool pReplaceExisted = false);

        void Clear();

        void Remove(string pKey);

        void RemoveByType(Type type);
    }
}
