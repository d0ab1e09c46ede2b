/*
 * Joins the elements of an array or collection into one string with a separator. Each element
 * becomes text through a given converter or, by default, its own ToString. Collection overloads
 * copy to an array first, and every path ends in String.Join over ArrayConverter.ConvertAll. A
 * null collection or converter throws ArgumentNullException.
 */
using System; 
using System.Collections.Generic;
using System.Linq;

namespace Modbus.Utility
{
    using System; 
    using System.Collections.Generic;
    public static class StringUtility
    {
        public static string Join<T>(string separator, ICollection<T> collection) 
        {
            return Join<T>(separator, collection, new Converter<T, string>(DefaultConversion<T>));
        }

        public static string Join<T>(string separator, ICollection<T> collection, Converter<T, string> conversion) 
        {
            if (collection == null) 
                throw new ArgumentNullException("collection");

            if(conversion == null) 
                throw new ArgumentNullException("conversion");

            return Join<T>(separator, CollectionUtility.ToArray<T>(collection), conversion);
        }

        public static string Join<T>(string separator, T[] collection)
        {
            return Join<T>(separator, collection, new Converter<T, string>(DefaultConversion<T>));
        }

        public static string Join<T>(string separator, T[] collection, Converter<T, string> conversion)
        {
            if (collection == null) 
                throw new ArgumentNullException("collection");

            if(conversion == null) 
                throw new ArgumentNullException("conversion");

            return String.Join(separator, ArrayConverter.ConvertAll<T, string>(collection, conversion));
        }

        /// <summary>
        /// A null element makes this throw NullReferenceException, because ToString is called on it
        /// directly.
        /// </summary>
        private static string DefaultConversion<T>(T t)
        {
            return t.ToString();
        }
    }
}
