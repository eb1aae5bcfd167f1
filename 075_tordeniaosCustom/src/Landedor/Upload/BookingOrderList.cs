/*
 * Holds one entry of a booking notice. The only thing it carries is the plate number, under the
 * member name carNo.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// 预约单通知列表
    /// </summary>
    [DataContract]
    public class BookingOrderList
    {
        string _carNo;

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carNo")]
        public string carNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }
    }
}
