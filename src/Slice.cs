/*
 * Extension methods that copy a fixed-length window out of an array and split an array into
 * consecutive chunks. A 10-element array with count 4 gives chunks starting at 0, 4 and 8.
 */
namespace PelteNia
{
    using System;
    using System.Collections.Generic;

    public static class Slice
    {
        public static T[] CopySlice<T>(
            this T[] source, int index, int length,
            bool padToLength = false)
        {
            int len = length;
            T[] slice = null;

            // A slice that runs past the end is shortened, so index 8 with length 4 copies 2
            // elements. With padToLength it instead keeps full length with a default-valued tail.
            if (source.Length < index + length)
            {
                len = source.Length - index;
                if (padToLength) slice = new T[length];
            }

            if (slice == null) slice = new T[len];
            Array.Copy(source, index, slice, 0, len);

            return slice;
        }

        public static IEnumerable<T[]> Slices<T>(
            this T[] source, int count, bool padToLength = false)
        {
            int i = 0;
            while (i < source.Length)
            {
                yield return source.CopySlice(
                    i, count, padToLength);
                i += count;
            }
        }
    }

}
