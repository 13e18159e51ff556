/*
 * Extension helper that tells whether two sequences share at least one element, using the default
 * equality behind Contains.
 */
using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Extensions
{
    public static class CollectionUtils
    {
        public static bool ContainsAny<T>(this IEnumerable<T> source, IEnumerable<T> target)
        {
            // Count() walks both sequences before the scan. The smaller one is then iterated and
            // each item is probed in the larger one. An empty sequence on either side gives false.
            if (source.Count() <= target.Count())
            {
                foreach (var item in source)
                {
                    if (target.Contains(item))
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (var item in target)
                {
                    if (source.Contains(item))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
