/*
 * Defines the discount order model as a DataContract that derives from ResultData, with a
 * constructor that fills all six fields. It also declares RefundOrderDaoMySql, which adds nothing
 * to RefundOrderDaoSqlServer.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Order
{
    #region 优惠订单表模型类摘要说明（优惠订单模型类）
    /// <summary>
    /// AreaID, OrderNo and TollID are marked IsRequired=false, so they may be missing when
    /// deserialized and then keep 0, null and 0.
    /// </summary>
    [DataContract]
    public class BillOrderModel : ResultData
	{
        #region 属性注解
        /// <summary>
        /// AreaID
        /// </summary>
        [DataMember(IsRequired=false)]
        public int AreaID { get; set; }
        /// <summary>
        /// OrderNo
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OrderNo { get; set; }
        /// <summary>
        /// TollID
        /// </summary>
        [DataMember(IsRequired = false)]
        public long TollID { get; set; }
        /// <summary>
        /// 卡编号
        /// </summary>
        [DataMember]
        public string BarCode { get; set; }
        /// <summary>
        /// 订单类型 1：系统  2：无卡  3：入场券
        /// </summary>
        [DataMember]
        public int PresentType { get; set; }
        /// <summary>
        /// 打折率
        /// </summary>
        [DataMember]
        public decimal DiscountRate { get; set; }
        #endregion

        #region 业务方法

        #region BillOrderModel 构造函数

        /// <summary>
        /// BillOrderModel 构造函数
        /// </summary>
        public BillOrderModel()
        {
        }
        /// <summary>
        /// BillOrderModel 构造函数
        /// </summary>
        public BillOrderModel(int areaID,  long tollID, string orderNo, string barcode, int presentType, decimal discountRate)
        {
            // The constructor takes tollID before orderNo, which differs from the property
            // declaration order, so positional callers must follow the parameter list.
            this.AreaID = areaID;
            this.TollID = tollID;
            this.OrderNo = orderNo;
            this.BarCode = barcode;
            this.PresentType = presentType;
            this.DiscountRate = discountRate;
        }
        #endregion

        #endregion
    }
    #endregion
    
    #region 优惠订单表数据访问类RefundOrderDaoMySql
    /// <summary>
    /// The body is empty, so every query and member comes from the SQL Server class as is.
    /// </summary>
    public class RefundOrderDaoMySql : RefundOrderDaoSqlServer
	{
	}
    #endregion
    
}
