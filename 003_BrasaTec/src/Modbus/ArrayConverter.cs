/*
 * Maps each element of an input array through a converter delegate into a new array of the same
 * length and order. A null array or converter throws ArgumentNullException before any element is
 * touched.
 */
using System;

namespace Modbus
{
    public static class ArrayConverter 
    {
        public static OutArray[] ConvertAll<InArray, OutArray> (InArray[] array, Converter<InArray, OutArray> converter)
        {
            if (array == null) 
            {
                throw new ArgumentNullException("array");
            }

            if (converter == null) 
            {
                throw new ArgumentNullException("converter");
            }

            OutArray[] ret = new OutArray[array.Length];

            for (int i = 0; i < array.Length; i++) 
            {
                ret[i] = converter(array[i]);
            }

            return ret;
        }
    }
}
