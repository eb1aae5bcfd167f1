/*
 * Collects DisplayItem entries in insertion order; Add appends without checking for duplicates or
 * nulls, and Items yields them in that same order.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TordeNia.CardSystem.Report.Configurations
{
    public class GroupDisplayItem
    {
        private List<DisplayItem> _items = new List<DisplayItem>();
        public IEnumerable<DisplayItem> Items { get { return _items; } }
        public void Add(DisplayItem item)
        {
            _items.Add(item);
        }
    }
}
