/*
 * Wraps a list of area records; the constructor starts it empty, though the public setter still
 * lets callers replace it with null.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELBaseAreaParm
    {
        private List<DORVIRELBaseAreaItem> _dataItems;

        public DORVIRELBaseAreaParm()
        {
            dataItems = new List<DORVIRELBaseAreaItem>();
        }

        public List<DORVIRELBaseAreaItem> dataItems { get => _dataItems; set => _dataItems = value; }
    }
}
