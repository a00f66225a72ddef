using System.Collections.Generic;

namespace XSystem
{
    /// <summary>
    /// A list that takes an item only once.
    /// </summary>
    public class UniqueList<T> : List<T>
    {
        public new void Add(T item)
        {
            if (!Contains(item))
                base.Add(item);
        }
    }
}
