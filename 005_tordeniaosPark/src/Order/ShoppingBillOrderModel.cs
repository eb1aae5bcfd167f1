/*
 * A serializable order record for one shopping receipt. It extends ResultData and holds the area,
 * order number, receipt barcode, cashier, discount settings, amount and time. The parameterless
 * constructor leaves every field at its default. The two other constructors fill only the area,
 * order number, barcode, cashier, amount and time. PresentType and DiscountRate are never set by
 * any constructor, so callers must assign them separately.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Order
{
    [DataContract]
    public class ShoppingBillOrderModel : ResultData
    {
        /// <summary>
        /// 所属区域的序号(当前园区)
        /// </summary>
        [DataMember(IsRequired = false)]
        public int AreaID { get; set; }

        /// <summary>
        /// 订单编码，由云端输出金额后系统分配给终端的订单号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OrderNo { get;set; }

        /// <summary>
        /// 唯一的小票号
        /// </summary>
        [DataMember]
        public string BarCode { get; set; }

        /// <summary>
        /// 收银员编号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Counter { get; set; }

        /// <summary>
        /// 优待类型：0普通消费打折，1消费送停车券，2满额打折，3送车券，4抵停车费，5特殊优惠，6抵扣车主本身的停车费（优惠券忽略用户设置的类型）
        /// </summary>
        [DataMember(IsRequired = false)]
        public int PresentType { get; set; }

        /// <summary>
        /// 折扣率/抵扣值，如增送车券最多送45分钟还是1小时，此项表示值为45或60
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal DiscountRate { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        [DataMember(IsRequired = false)]
        public decimal ShoppingMoney { get; set; }

        /// <summary>
        /// 消费时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime ShoppingTime { get; set; }

        #region 构造函数
        public ShoppingBillOrderModel() { }


        /// <summary>
        /// Forwards to the six-argument constructor with a null cashier, so orders built this way
        /// have no Counter.
        /// </summary>
        public ShoppingBillOrderModel(int areaID, string orderNo, string barcode, decimal shoppingMoney, DateTime shoppingTime)
            : this(areaID, orderNo, barcode, null, shoppingMoney, shoppingTime)
        {
        }

        /// <summary>
        /// Copies the given values straight onto the properties, with no checks; null or empty
        /// strings are stored as they are.
        /// </summary>
        public ShoppingBillOrderModel(int areaID, string orderNo, string barcode, string counter, decimal shoppingMoney, DateTime shoppingTime)
        {
            this.AreaID = areaID;
            this.OrderNo = orderNo;
            this.BarCode = barcode;
            this.Counter = counter;
            this.ShoppingMoney = shoppingMoney;
            this.ShoppingTime = shoppingTime;
        }
        #endregion
    }
}
