/*
 * Holds one parking-space record: string identifiers and names, integer area figures, and integer
 * status, use and charging codes, all stored as given without checks.
 */
namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELCarInfoItem
    {
        private string _itemId;
        private string _parkCode;
        private string _parkName;
        private string _parkCarNo;
        /// <summary>
        /// The three area values are ints, so any fractional area has to be rounded or scaled
        /// before it is assigned.
        /// </summary>
        private int _propertyRightArea;
        private int _areaOfUse;
        private int _publicArea;
        private int _usedStatus;
        private int _usedProperty;
        private int _isChargingPile;
        /// <summary>
        /// Unlike the bool deletion flag on the area, equipment and park records, this flag is a
        /// string, so callers compare text rather than test a bool.
        /// </summary>
        private string _isDeleted;
        private long _timestamp;
        public string itemId { get => _itemId; set => _itemId = value; }
        public string parkCode { get => _parkCode; set => _parkCode = value; }
        public string parkName { get => _parkName; set => _parkName = value; }
        public string parkCarNo { get => _parkCarNo; set => _parkCarNo = value; }
        public int propertyRightArea { get => _propertyRightArea; set => _propertyRightArea = value; }
        public int areaOfUse { get => _areaOfUse; set => _areaOfUse = value; }
        public int publicArea { get => _publicArea; set => _publicArea = value; }
        public int usedStatus { get => _usedStatus; set => _usedStatus = value; }
        public int usedProperty { get => _usedProperty; set => _usedProperty = value; }
        public int isChargingPile { get => _isChargingPile; set => _isChargingPile = value; }
        public string isDeleted { get => _isDeleted; set => _isDeleted = value; }
        public long timestamp { get => _timestamp; set => _timestamp = value; }
    }
}
