using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Platform.Helpers
{
    static class CollectionHelper
    {
        /// <summary>
        /// Collection sorting extension method
        /// </summary>
        /// <typeparam name="TSource">Original collection type</typeparam>
        /// <typeparam name="TKey">Sort key</typeparam>
        /// <param name="source">Object to sort</param>
        /// <param name="keySelector">Key selector function</param>
        public static void Sort<TSource, TKey>(this Collection<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Copies into a sorted list first, because Clear empties the source. OrderBy is
            // stable, so equal keys keep their order. On an ObservableCollection this raises one
            // Reset followed by one Add per item.
            List<TSource> sortedList = source.OrderBy(keySelector).ToList();
            source.Clear();
            
            foreach (var sortedItem in sortedList)
            {
                source.Add(sortedItem);
            }
        }
    }
}
