/*
 * Adds SkipLast, which returns every element but the last as an array.
 */
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Common.Extensions
{
    public static class ListExtensions
    {
        public static IEnumerable<T> SkipLast<T>(this IEnumerable<T> source) => source.Take(source.Count() - 1).ToArray();
    }
}
