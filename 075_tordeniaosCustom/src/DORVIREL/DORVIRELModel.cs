/*
 * Plain data holders for a card-type list: a parameter object wraps a list of items, and each item
 * carries identifiers, a code, a name, service and type strings, a deletion flag and a timestamp.
 * Nothing here checks or changes the values; callers fill and read the properties directly.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELCardTypeParm
    {
        /// <summary>
        /// Starting with an empty list lets callers add items at once, but the public setter still
        /// accepts null, so a later assignment can undo this.
        /// </summary>
        public DORVIRELCardTypeParm()
        {
            dataItems = new List<DORVIRELCardTypeItem>();
        }

        private List<DORVIRELCardTypeItem> _dataItems;

        public List<DORVIRELCardTypeItem> dataItems
        {
            set { _dataItems = value; }
            get { return _dataItems; }
        }
    }

    public class DORVIRELCardTypeItem
    {
        private string _itemId;

        public string itemId
        {
            set { _itemId = value; }
            get { return _itemId; }
        }

        private string _code;

        public string code
        {
            set { _code = value; }
            get { return _code; }
        }

        private string _name;

        public string name
        {
            set { _name = value; }
            get { return _name; }
        }
        private string _serviceType;

        public string serviceType
        {
            set { _serviceType = value; }
            get { return _serviceType; }
        }
        private string _type;

        public string type
        {
            set { _type = value; }
            get { return _type; }
        }
        private bool _isDeleted;

        public bool isDeleted
        {
            set { _isDeleted = value; }
            get { return _isDeleted; }
        }
        /// <summary>
        /// Kept as a raw long with no unit or epoch enforced here; whatever the producer writes is
        /// stored unchanged.
        /// </summary>
        private long _timestamp;

        public long timestamp
        {
            set { _timestamp = value; }
            get { return _timestamp; }
        }
    }
}
