/*
 * Request sent when applying for a payment. ZenrerioApplyPaymentRequest wraps one
 * ZenrerioApplyPayment under the key "data", and From copies a park ApplyPaymentModel into it.
 * DataMember has no Name here, so the JSON keys are the property names exactly as written, such as
 * "billID" and "shouldPay".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class ZenrerioApplyPaymentRequest : ZenrerioRequest
    {
        #region Parameter
        private ZenrerioApplyPayment _Data;
        #endregion

        #region Property
        [DataMember]
        public ZenrerioApplyPayment data { get { return _Data; } set { _Data = value; } }
        #endregion
    }

    [DataContract]
    public class ZenrerioApplyPayment : ZenrerioCarInfoBase
    {
        #region Parameter
        private string _UID;
        private string _ArriveTime;
        private string _EndTime;
        private string _BillId;
        private string _BillTime;
        private int _ShouldPay;
        private int _PayStatus;
        private int _CarStock;
        #endregion

        #region Property
        [DataMember]
        public string uid { get { return _UID; } set { _UID = value; } }

        [DataMember]
        public string arriveTime { get { return _ArriveTime; } set { _ArriveTime = value; } }

        [DataMember]
        public string endTime { get { return _EndTime; } set { _EndTime = value; } }

        [DataMember]
        public string billID { get { return _BillId; } set { _BillId = value; } }

        [DataMember]
        public string billTime { get { return _BillTime; } set { _BillTime = value; } }

        [DataMember]
        public int shouldPay { get { return _ShouldPay; } set { _ShouldPay = value; } }

        [DataMember]
        public int payStatus { get { return _PayStatus; } set { _PayStatus = value; } }

        [DataMember]
        public int carStock { get { return _CarStock; } set { _CarStock = value; } }
        #endregion

        #region Static Method
        /// <summary>
        /// Copies each field one to one, turns the plate color text into an int, and takes
        /// parkingCode from configuration rather than from the model.
        /// </summary>
        public static ZenrerioApplyPayment From(tordenia.os.Park.Payment.ApplyPaymentModel model)
        {
            ZenrerioApplyPayment mode = new ZenrerioApplyPayment();
            mode.uid = model.Uid;
            mode.plateNo = model.PlateNo;
            int color = 1;
            // Color stays 1 only when PlateColor is null or empty; otherwise TryParse decides it,
            // and on failure it writes 0, so "2" gives 2, "" gives 1 and "blue" gives 0.
            if (!string.IsNullOrEmpty(model.PlateColor)) { int.TryParse(model.PlateColor, out color); }
            mode.plateColor = color;
            mode.payStatus = model.PayStatus;
            mode.shouldPay = model.ShouldPay;
            mode.billID = model.BillID;
            mode.arriveTime = model.ArriveTime;
            mode.endTime = model.EndTime;
            mode.carStock = model.CarStock;
            mode.billTime = model.BillTime;
            // parkingCode is the "system.parkID" setting, so every payment built here carries the
            // same value.
            mode.parkingCode = tordenia.os.Util.Config.Get("system.parkID");
            return mode;
        }
        #endregion
    }
}
