// Stand-in for Java's multi-dimensional `new T[a][b]`: builds a jagged array of the given sizes.
using System;

namespace java.util
{
    public class JTool
    {
        public static T MakeArray<T>(int[] dims)
        {
            return (T)(object)Make(typeof(T), dims, 0);
        }

        private static Array Make(Type arrayType, int[] dims, int d)
        {
            Type elem = arrayType.GetElementType();
            Array a = Array.CreateInstance(elem, dims[d]);
            if (d + 1 < dims.Length && elem.IsArray)
            {
                for (int i = 0; i < dims[d]; i++)
                {
                    a.SetValue(Make(elem, dims, d + 1), i);
                }
            }
            return a;
        }
    }
}
