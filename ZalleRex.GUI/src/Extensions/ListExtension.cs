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
                // The index of the first match, so without a match nothing is removed, even where
                // an element equals the default value.
                var index = list.TakeWhile(item => !predicate(item)).Count();
                if (index == list.Count) return default;
                var result = list[index];
                list.RemoveAt(index);
                return result;
            }
        }
    }
}
