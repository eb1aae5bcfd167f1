/*
 * Holds one monthly charge summary for a car park, with the month as a string and each money total
 * as a double. totalMoney is stored as given and is never computed here from the five component
 * amounts.
 */
namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELMonthChargeItem
    {
        private string _itemId;
        private string _parkCode;
        private string _parkName;
        private string _chargeMonth;
        /// <summary>
        /// Money is double, so decimal amounts such as 0.1 are held as binary approximations and
        /// sums may differ slightly from exact cents.
        /// </summary>
        private double _totalMoney;
        private double _tempMoney;
        private double _fixCarMoney;
        private double _seatServiceMoney;
        private double _seatLeaseMoney;
        private double _otherMoney;
        private long _timestamp;
        public string itemId { get => _itemId; set => _itemId = value; }
        public string parkCode { get => _parkCode; set => _parkCode = value; }
        public string parkName { get => _parkName; set => _parkName = value; }
        public string chargeMonth { get => _chargeMonth; set => _chargeMonth = value; }
        public double totalMoney { get => _totalMoney; set => _totalMoney = value; }
        public double tempMoney { get => _tempMoney; set => _tempMoney = value; }
        public double fixCarMoney { get => _fixCarMoney; set => _fixCarMoney = value; }
        public double seatServiceMoney { get => _seatServiceMoney; set => _seatServiceMoney = value; }
        public double seatLeaseMoney { get => _seatLeaseMoney; set => _seatLeaseMoney = value; }
        public double otherMoney { get => _otherMoney; set => _otherMoney = value; }
        public long timestamp { get => _timestamp; set => _timestamp = value; }
    }
}
