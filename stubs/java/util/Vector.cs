// Stand-in for java.util.Vector (synchronized like Java's), generic and raw.
using System.Collections.Generic;

namespace java.util
{
    public class Vector<T>
    {
        /// <summary>
        /// Locks this list, not the Vector itself as Java does.
        /// </summary>
        private readonly List<T> list_ = new List<T>();

        public void Add(T e)
        {
            lock (list_) { list_.Add(e); }
        }

        public void AddElement(T e)
        {
            lock (list_) { list_.Add(e); }
        }

        public T ElementAt(int index)
        {
            lock (list_) { return list_[index]; }
        }

        public void RemoveElementAt(int index)
        {
            lock (list_) { list_.RemoveAt(index); }
        }

        public void RemoveAllElements()
        {
            lock (list_) { list_.Clear(); }
        }

        public int Size()
        {
            lock (list_) { return list_.Count; }
        }
    }

    public class Vector : Vector<object>
    {
    }
}
