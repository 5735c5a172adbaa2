using System;
using System.Collections.Generic;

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
    }
}
