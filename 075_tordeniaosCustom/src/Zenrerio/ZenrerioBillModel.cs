/*
 * Data contracts for uploading a parking fee. ZenrerioUploadFeeRequest wraps a
 * ZenrerioUploadFeeModel under the name data, and that model's params member holds a
 * ZenrerioUploadFeeInfo filled from a BillModel. The info type inherits parkingCode, plateNo and
 * plateColor from ZenrerioCarInfoBase.
 */
using System.Runtime.Serialization;
using tordenia.os.Park.Bill;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zenrerio
{
    //上传停车费结果
    [DataContract]
    public class ZenrerioUploadFeeModel
    {
        [DataMember]
        public bool success { get; set; }

        [DataMember]
        public long requestId { get; set; }

        /// <summary>
        /// The @ prefix lets the reserved word params serve as the member name, so the member
        /// serializes as params.
        /// </summary>
        [DataMember]
        public ZenrerioUploadFeeInfo @params { get; set; }
    }


    [DataContract]
    public class ZenrerioCarInfoBase
    {
        [DataMember]
        public string parkingCode { get; set; }

        [DataMember]
        public string plateNo { get; set; }

        [DataMember]
        public int plateColor { get; set; }
    }

    [DataContract]
    public class ZenrerioUploadFeeInfo : ZenrerioCarInfoBase
    {
        [DataMember]
        public string arriveTime { get; set; }

        [DataMember]
        public string endTime { get; set; }

        [DataMember]
        public string uid { get; set; }

        [DataMember]
        public string billID { get; set; }

        [DataMember]
        public string billTime { get; set; }

        [DataMember]
        public int shouldPay { get; set; }

        [DataMember]
        public int payStatus { get; set; }

        /// <summary>
        /// Copies only the bill fields; parkingCode, plateNo and plateColor are left for the caller
        /// to set. billTime is formatted as yyyy-MM-dd HH:mm:ss, while arriveTime and endTime pass
        /// through as text unchanged.
        /// </summary>
        public void From(BillModel model)
        {
            arriveTime = model.arriveTime;
            endTime = model.endTime;
            billID = model.billID;
            billTime = model.billTime.ToString("yyyy-MM-dd HH:mm:ss");
            uid = model.uid;
            shouldPay = model.shouldPay;
            payStatus = model.payStatus;
        }
    }

    //上传停车费请求
    [DataContract]
    public class ZenrerioUploadFeeRequest : ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public ZenrerioUploadFeeModel Data;
    }
}
