using System;
using System.Collections.Generic;
using System.Linq;

namespace Code.Infrastructure.Utils
{
    public static class EnumUtil
    {
        /// <summary>
        /// Values come back sorted by their underlying numeric values.
        /// </summary>
        public static IEnumerable<T> GetValues<T>()
        {
            return (T[])Enum.GetValues(typeof(T));
        }

        /// <summary>
        /// The value after current; the first value follows the last.
        /// </summary>
        public static T Next<T>(this IEnumerable<T> values, T current)
        {
            var array = values.ToArray();
            return array[(Array.IndexOf(array, current) + 1) % array.Length];
        }
    }
}
