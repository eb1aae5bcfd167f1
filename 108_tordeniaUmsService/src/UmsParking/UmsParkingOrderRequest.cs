/*
 * Defines the data-contract parameters for querying unpaid parking orders by plate number with
 * paging, adding plateNumber, pageNo and count to the members inherited from
 * UmsParkingGetRequest2. The properties only store what they are given; PageNo and Count are ints,
 * so they default to 0 and are serialized even when never set.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 欠费订单查询参数。
    /// </summary>
    [DataContract]
    public class UmsParkingOrderRequest:UmsParkingGetRequest2
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        private string _plateNumber;

        /// <summary>
        /// 页码
        /// </summary>
        private int _pageNo;

        /// <summary>
        /// 分页个数
        /// </summary>
        private int _count;

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public string PlateNumber
        {
            get { return this._plateNumber; }
            set { this._plateNumber = value; }
        }

        /// <summary>
        /// 页码
        /// </summary>
        [DataMember(Name = "pageNo")]
        public int PageNo
        {
            get { return this._pageNo; }
            set { this._pageNo = value; }
        }

        /// <summary>
        /// 分页个数
        /// </summary>
        [DataMember(Name = "count")]
        public int Count
        {
            get { return this._count; }
            set { this._count = value; }
        }
    }
}
