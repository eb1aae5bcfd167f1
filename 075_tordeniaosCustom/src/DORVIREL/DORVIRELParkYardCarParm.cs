using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Wrapper for a batch of in-park (yard) vehicle records, as ClientCommunicatorDORVIREL fills it.
    /// </summary>
    public class DORVIRELParkYardCarParm
    {
        public DORVIRELParkYardCarParm()
        {
            this.dataItems = new List<DORVIRELParkYardCarItem>();
        }

        public List<DORVIRELParkYardCarItem> dataItems { get; set; }
    }

    /// <summary>
    /// One vehicle inside the car park; isDeleted true takes it off the platform's in-park list.
    /// </summary>
    public class DORVIRELParkYardCarItem
    {
        public string itemId { get; set; }
        public string parkId { get; set; }
        public string cardId { get; set; }
        public string carNo { get; set; }
        public string inTime { get; set; }
        public string eventType { get; set; }
        public string operatorId { get; set; }
        public string equipmentId { get; set; }
        public string userTypeId { get; set; }
        public bool isManualcount { get; set; }
        public bool isDeleted { get; set; }
        public long timestamp { get; set; }
    }
}
