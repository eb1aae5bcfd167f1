/*
 * Holds discount-card print values as plain properties, with no mapping from readers or tables;
 * callers set each property directly. Every property except AutoID is nullable, so an unset value
 * reads as null rather than 0.
 */
using System;

namespace PELVOTO.Entity
{
    /// <summary>
    ///折扣卡实体类
    /// </summary>
    public class Park_PrintBarcodeDiscount
    {
        /// <summary>
        /// AutoID is the only non-nullable member, so a new instance reports 0 until it is set.
        /// </summary>
        private long _autoid;


        /// <summary>
        ///AutoID
        /// </summary>
        public long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }


        private int? _discountid;


        /// <summary>
        ///折扣卡ID
        /// </summary>
        public int? DiscountId
        {
            get { return _discountid; }
            set { _discountid = value; }
        }


        private int? _businessid;


        /// <summary>
        ///商户编号
        /// </summary>
        public int? BusinessId
        {
            get { return _businessid; }
            set { _businessid = value; }
        }


        /// <summary>
        /// SpaceDay is a long? while the counts beside it are int?. An assigned value is stored as
        /// given, with no range check.
        /// </summary>
        private long? _spaceday;


        /// <summary>
        ///使用期限(天)
        /// </summary>
        public long? SpaceDay
        {
            get { return _spaceday; }
            set { _spaceday = value; }
        }


        private int? _everydaymaxno;


        /// <summary>
        ///每天消费总次数
        /// </summary>
        public int? EveryDayMaxNo
        {
            get { return _everydaymaxno; }
            set { _everydaymaxno = value; }
        }


        private DateTime? _expirydate;


        /// <summary>
        ///卡券有效期
        /// </summary>
        public DateTime? ExpiryDate
        {
            get { return _expirydate; }
            set { _expirydate = value; }
        }


        /// <summary>
        /// PrintTotalPage accepts any int, including 0 or a negative number. Nothing here relates
        /// it to EveryDayMaxNo, SpaceDay or ExpiryDate.
        /// </summary>
        private int? _printtotalpage;


        /// <summary>
        ///打印卡券总数量
        /// </summary>
        public int? PrintTotalPage
        {
            get { return _printtotalpage; }
            set { _printtotalpage = value; }
        }


        private DateTime? _printdate;


        /// <summary>
        ///打印时间
        /// </summary>
        public DateTime? PrintDate
        {
            get { return _printdate; }
            set { _printdate = value; }
        }


        private int? _operid;


        /// <summary>
        ///操作员
        /// </summary>
        public int? OperId
        {
            get { return _operid; }
            set { _operid = value; }
        }
    }
}
