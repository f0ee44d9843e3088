/*
 * Keeps a case-insensitive name-to-value map, where Add rejects a name already present and GetItem
 * returns a default value when a name is missing.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace IXVIVEX.Common.Models
{
    public class HttpHeader<T>
    {
        /// <summary>
        /// InvariantCultureIgnoreCase makes "Content-Type" and "content-type" the same key.
        /// </summary>
        private readonly Dictionary<string, T> _headers = new Dictionary<string, T>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Returns the live dictionary, so changes through it skip the duplicate check and locking
        /// in Add.
        /// </summary>
        public Dictionary<string, T> Items
        {
            get { return _headers; }
        }

        public int Count
        {
            get { return _headers.Count; }
        }

        public void Add(string Key, T Value)
        {
            lock (_headers)
            {
                T _value;

                if (!_headers.TryGetValue(Key, out _value))
                {
                    _headers.Add(Key, Value);
                }
                else
                {
                    // A duplicate key, in any letter case, raises a general Exception whose
                    // message includes the key and the value already stored.
                    throw new Exception(string.Format("해당 키는 이미 컬렉션에 존재합니다. Key: {0}, Value: {1} ", Key, _value));
                }
            }
        }

        public bool ContainsKey(string Key)
        {
            return _headers.ContainsKey(Key);
        }

        public T GetItem(string key)
        {
            T value;

            if (_headers.TryGetValue(key, out value))
            {
                return value;
            }

            // A missing key yields default(T): null for reference types and 0 for int, so callers
            // cannot tell it apart from a stored default.
            return default(T);
        }

        public void Remove(string Key)
        {
            lock (_headers)
            {
                T _value;

                // Removing a key that is not present does nothing and raises no error.
                if (_headers.TryGetValue(Key, out _value))
                {
                    _headers.Remove(Key);
                }
            }
        }
    }    
}
