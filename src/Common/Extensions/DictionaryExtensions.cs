/*
 * Adds a dictionary lookup that tolerates null and missing keys.
 */
using System;
using System.Collections.Generic;

namespace lanvaRen.Common.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// A null or absent key returns defaultValue, or throws the given exception when one is
        /// passed.
        /// </summary>
        public static TValue GetValueExt<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key, TValue defaultValue = default, Exception throws = null) 
            => key != null && source.ContainsKey(key) ? source[key] : throws == null ? defaultValue : throw throws;
    }
}
