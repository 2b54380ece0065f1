/*
 * Name-bearing tree item; a document adds an observable collection of child items.
 */
using System.Collections.ObjectModel;

namespace Platform.Model
{
    public class Item
    {
        public string Name { get; set; }
    }

    public class Document : Item
    {
        public ObservableCollection<Item> Items { get; set; }
    }
}
