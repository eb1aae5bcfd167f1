/*
 * Holds the details of one device-side discount as a DiscountRecord subtype, with its category
 * fixed to Device. It stores identifiers for the business, discount, workstation, device, card,
 * card group and IO record, plus the transaction time, in plain get/set properties. It adds two
 * read-only amounts that pass through the base record's Discount and TotalDiscount values under
 * different names.
 */
using System;
using PELVOTO.Charge.Discount;

namespace PELVOTO.Charge.Default.Discount
{
    /// <summary>
    /// 设备折扣记录
    /// </summary>
    public class DeviceDiscountRecord : DiscountRecord
    {
        /// <summary>
        /// The Category override reads this field, and nothing in this class reassigns it, so every
        /// instance reports DiscountCategory.Device.
        /// </summary>
        private DiscountCategory _category = DiscountCategory.Device;

        private int _businessId;

        /// <summary>
        /// 会话标识
        /// </summary>
        public int BusinessId
        {
            get { return _businessId; }
            set { _businessId = value; }
        }
        /// <summary>
        /// 折扣标识
        /// </summary>
        private int _discountId;


        /// <summary>
        /// 折扣标识
        /// </summary>
        public int DiscountId
        {
            get { return _discountId; }
            set { _discountId = value; }
        }
        /// <summary>
        /// 应享折扣
        /// </summary>
        public decimal CalcAmount
        {
            // This has no setter and no field of its own; it returns the inherited Discount value.
            get { return Discount; }
        }
        /// <summary>
        /// 实际折扣（有些折扣需要计算不能给全额优惠，比如封顶的情况）
        /// </summary>
        public decimal RealAmount
        {
            // This returns the inherited TotalDiscount, so it can differ from CalcAmount only
            // where the base record makes those two values differ.
            get { return TotalDiscount; }
        }


        private DateTime _tollDateTime;

        /// <summary>
        /// 交易时间
        /// </summary>
        public DateTime TollDateTime
        {
            get { return _tollDateTime; }
            set { _tollDateTime = value; }
        }


        private string _workstationNo;

        /// <summary>
        /// 工作站号
        /// </summary>
        public string WorkstationNo
        {
            get { return _workstationNo; }
            set { _workstationNo = value; }
        }

        private int _deviceId;

        /// <summary>
        /// 设备号
        /// </summary>
        public int DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        private string _cardNo;

        /// <summary>
        /// 卡内印刷号
        /// </summary>
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }

        private string _cardId;

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }

        private string _groupId;

        /// <summary>
        /// 卡领取组号
        /// </summary>
        public string GroupId
        {
            get
            {
                return _groupId;
            }
            set
            {
                _groupId = value;
            }
        }

        /// <summary>
        /// Backs IORecordId as a long, while the other numeric identifiers in this class are int.
        /// </summary>
        long _ioId;
        public long IORecordId
        {
            get
            {
                return _ioId;
            }

            set
            {
                _ioId = value;
            }
        }

        /// <summary>
        /// It is get-only, so callers cannot change a device record's category through this
        /// property.
        /// </summary>
        public override DiscountCategory Category
        {
            get
            {
                return _category;
            }
        }

    }
}
