/*
 * Describes one coupon print record as a data contract deriving from ResultData. It holds
 * identifiers for the record, park, area, business and discount, the SpaceDay and EveryDayMaxNo
 * counts, an expiry date, a page total, a print date and an operator. Each property only stores
 * what it is given.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Coupon
{
    [DataContract]
    public class CouponPrintModel : ResultData
    {
        /// <summary>
        /// MainID and ParkMainID are longs while the other identifiers are ints, so only these two
        /// can exceed int.MaxValue.
        /// </summary>
        private long mainID;

        [DataMember]
        public long MainID
        {
            get { return mainID; }
            set { mainID = value; }
        }

        private long parkMainID;

        [DataMember]
        public long ParkMainID
        {
            get { return parkMainID; }
            set { parkMainID = value; }
        }

        private int areaID;

        [DataMember]
        public int AreaID
        {
            get { return areaID; }
            set { areaID = value; }
        }

        private int businessID;

        [DataMember]
        public int BusinessID
        {
            get { return businessID; }
            set { businessID = value; }
        }

        private int discountID;

        [DataMember]
        public int DiscountID
        {
            get { return discountID; }
            set { discountID = value; }
        }

        /// <summary>
        /// SpaceDay and EveryDayMaxNo are plain ints with no range check, so zero or negative
        /// values are stored as given.
        /// </summary>
        private int spaceDay;

        [DataMember]
        public int SpaceDay
        {
            get { return spaceDay; }
            set { spaceDay = value; }
        }

        private int everyDayMaxNo;

        [DataMember]
        public int EveryDayMaxNo
        {
            get { return everyDayMaxNo; }
            set { everyDayMaxNo = value; }
        }

        /// <summary>
        /// ExpiryDate and PrintDate are non-nullable DateTime, so when unset they hold
        /// DateTime.MinValue and are serialized as that value.
        /// </summary>
        private DateTime expiryDate;

        [DataMember]
        public DateTime ExpiryDate
        {
            get { return expiryDate; }
            set { expiryDate = value; }
        }

        private int printTotalPage;

        [DataMember]
        public int PrintTotalPage
        {
            get { return printTotalPage; }
            set { printTotalPage = value; }
        }

        private DateTime printDate;

        [DataMember]
        public DateTime PrintDate
        {
            get { return printDate; }
            set { printDate = value; }
        }

        private int operID;

        [DataMember]
        public int OperID
        {
            get { return operID; }
            set { operID = value; }
        }


    }
}
