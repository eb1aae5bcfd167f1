/*
 * Holds one area record as mutable properties, each backed by its own private field with no
 * validation, so null strings and any values pass through unchanged.
 */
namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELBaseAreaItem
    {
        private string _itemId;
        private string _code;
        private string _name;
        private string _parentId;
        private string _type;
        private bool _isDeleted;
        private long _timestamp;

        /// <summary>
        /// DORVIRELBaseAreaItemProc repeats these seven properties after its SiteID, so renaming or
        /// retyping one here means doing the same there.
        /// </summary>
        public string itemId { get => _itemId; set => _itemId = value; }
        public string code { get => _code; set => _code = value; }
        public string name { get => _name; set => _name = value; }
        public string parentId { get => _parentId; set => _parentId = value; }
        public string type { get => _type; set => _type = value; }
        public bool isDeleted { get => _isDeleted; set => _isDeleted = value; }
        public long timestamp { get => _timestamp; set => _timestamp = value; }
    }
}
