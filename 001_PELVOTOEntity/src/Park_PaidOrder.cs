/*
 * Carries one online payment order. The DataRow constructor fills each property from the column
 * whose name is the property name with a capital first letter. The DataContract and DataMember
 * attributes expose all sixteen properties to DataContractSerializer, and Serializable also
 * permits binary serialization. Each column is checked for DBNull and mapped to an empty string,
 * null or zero, so no property ever receives DBNull.
 */
using System;
using System.Runtime.Serialization;


namespace PELVOTO.Entity
{
    /// <summary>
    ///在线支付订单记录
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class Park_PaidOrder
    {
        public Park_PaidOrder()
        { }

        /// <summary>
        /// All sixteen columns must exist in the row's table, because the DataRow indexer throws
        /// ArgumentException for an unknown name; only their values may be DBNull.
        /// </summary>
        public Park_PaidOrder(System.Data.DataRow dr)
        {
            orderNo = dr["OrderNo"] is DBNull ? "" : Convert.ToString(dr["OrderNo"]);
            licensePlate = dr["LicensePlate"] is DBNull ? "" : Convert.ToString(dr["LicensePlate"]);
            // The five time columns map DBNull to null rather than DateTime.MinValue, so callers
            // can use HasValue to tell an unset time from a real one.
            inDateTime = dr["InDateTime"] is DBNull ? (DateTime?)null : Convert.ToDateTime(dr["InDateTime"]);
            outDateTime = dr["OutDateTime"] is DBNull ? (DateTime?)null : Convert.ToDateTime(dr["OutDateTime"]);
            chargeInDateTime = dr["ChargeInDateTime"] is DBNull ? (DateTime?)null : Convert.ToDateTime(dr["ChargeInDateTime"]);
            chargeDateTime = dr["ChargeDateTime"] is DBNull ? (DateTime?)null : Convert.ToDateTime(dr["ChargeDateTime"]);
            postDateTime = dr["PostDateTime"] is DBNull ? (DateTime?)null : Convert.ToDateTime(dr["PostDateTime"]);
            // Convert.ToInt32 rounds a fractional value to the nearest even integer, so 2.5
            // becomes 2. It throws OverflowException above Int32.MaxValue, which is about 68 years
            // in seconds.
            parkTime = dr["ParkTime"] is DBNull ? 0 : Convert.ToInt32(dr["ParkTime"]);
            // Both money columns fall back to 0 on DBNull, so an order with no recorded amount
            // reads the same as one whose amount is zero.
            aeceivable = dr["Aeceivable"] is DBNull ? 0 : Convert.ToDecimal(dr["Aeceivable"]);
            amount = dr["Amount"] is DBNull ? 0 : Convert.ToDecimal(dr["Amount"]);
            payTypeName = dr["PayTypeName"] is DBNull ? "" : Convert.ToString(dr["PayTypeName"]);
            custPayTypeName = dr["CustPayTypeName"] is DBNull ? "" : Convert.ToString(dr["CustPayTypeName"]);
            isFreeName = dr["IsFreeName"] is DBNull ? "" : Convert.ToString(dr["IsFreeName"]);
            operName = dr["OperName"] is DBNull ? "" : Convert.ToString(dr["OperName"]);
            workstationName = dr["WorkstationName"] is DBNull ? "" : Convert.ToString(dr["WorkstationName"]);
            // cardInId is read as Int64, so the source column can exceed the Int32 range without
            // overflow.
            cardInId = dr["CardInId"] is DBNull ? 0 : Convert.ToInt64(dr["CardInId"]);
        }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember()]
        public String orderNo
        {
            // DataMember has no Name here, so the serialized member name is the property name as
            // spelled, orderNo. Renaming any of these properties changes the contract that clients
            // see.
            get;
            set;
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember()]
        public String licensePlate
        {
            get;
            set;
        }
        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember()]
        public DateTime? inDateTime
        {
            get;
            set;
        }
        /// <summary>
        /// 离场时间
        /// </summary>
        [DataMember()]
        public DateTime? outDateTime
        {
            get;
            set;
        }
        /// <summary>
        /// 收费入场时间
        /// </summary>
        [DataMember()]
        public DateTime? chargeInDateTime
        {
            get;
            set;
        }
        /// <summary>
        /// 收费计算时间
        /// </summary>
        [DataMember()]
        public DateTime? chargeDateTime
        {
            get;
            set;
        }
        /// <summary>
        /// 处理时间
        /// </summary>
        [DataMember()]
        public DateTime? postDateTime
        {
            get;
            set;
        }
        /// <summary>
        /// 停车时间(秒)
        /// </summary>
        [DataMember()]
        public int parkTime
        {
            get;
            set;
        }
        /// <summary>
        /// 应收
        /// </summary>
        [DataMember()]
        public decimal aeceivable
        {
            get;
            set;
        }
        /// <summary>
        /// 实收
        /// </summary>
        [DataMember()]
        public decimal amount
        {
            get;
            set;
        }
        /// <summary>
        /// 收费方式
        /// </summary>
        [DataMember()]
        public String payTypeName
        {
            get;
            set;
        }
        /// <summary>
        /// 客户类型
        /// </summary>
        [DataMember()]
        public String custPayTypeName
        {
            get;
            set;
        }
        /// <summary>
        /// 免费类型
        /// </summary>
        [DataMember()]
        public String isFreeName
        {
            get;
            set;
        }
        /// <summary>
        /// 收费员
        /// </summary>
        [DataMember()]
        public String operName
        {
            get;
            set;
        }
        /// <summary>
        /// 处理站点
        /// </summary>
        [DataMember()]
        public String workstationName
        {
            get;
            set;
        }
        /// <summary>
        /// 入场编号
        /// </summary>
        [DataMember()]
        public Int64 cardInId
        {
            get;
            set;
        }
    }
}
