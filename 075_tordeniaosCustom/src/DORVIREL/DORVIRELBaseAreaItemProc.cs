namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// The same fields as DORVIRELBaseAreaItem, plus SiteID in front. Any change to the shared fields
    /// has to be made in both classes.
    /// </summary>
    public class DORVIRELBaseAreaItemProc
    {
        private int _SiteID;
        private string _itemId;
        private string _code;
        private string _name;
        private string _parentId;
        private string _type;
        private bool _isDeleted;
        private long _timestamp;

        public int SiteID { get => _SiteID; set => _SiteID = value; }
        public string itemId { get => _itemId; set => _itemId = value; }
        public string code { get => _code; set => _code = value; }
        public string name { get => _name; set => _name = value; }
        public string parentId { get => _parentId; set => _parentId = value; }
        public string type { get => _type; set => _type = value; }
        public bool isDeleted { get => _isDeleted; set => _isDeleted = value; }
        public long timestamp { get => _timestamp; set => _timestamp = value; }
    }
}
