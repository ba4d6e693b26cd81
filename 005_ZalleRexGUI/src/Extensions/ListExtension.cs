using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalleRex.GUI.Extensions
{
    public static class ListExtension
    {
        public static T RemoveAndGet<T>(this IList<T> list, Func<T, bool> predicate)
        {
            // Find and remove run under one lock on the list, so callers locking the same list see
            // no change between the two steps.
            lock (list)
            {
                var result = list.FirstOrDefault(predicate);
                var index = list.IndexOf(result);
                if (index >= 0) list.RemoveAt(index);
                return result;
            }
        }
    }
}
