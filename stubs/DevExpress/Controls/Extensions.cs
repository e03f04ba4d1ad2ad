// Stand-in for DevExpress (not served): DevExpress.Utils.Extensions, the ForEach extension the code calls on sequences.
using System;
using System.Collections.Generic;
namespace DevExpress.Utils.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action) { foreach (T item in source) action(item); }
    }
}
