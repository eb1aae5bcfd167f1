/*
 * Maps a parking-leave record into the car-exit payload, which is serialized under the camelCase
 * names in the DataMember attributes. From copies the identifiers across and takes the parking
 * code from EltelixConfig rather than from the record. It also parses the free-space count and the
 * fee into integers and rewrites times into the 24-hour yyyy-MM-dd HH:mm:ss pattern. DealTime,
 * PaidType and PayDetails are not set by From, so they stay null unless a caller fills them.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Custom.Zenrerio;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// With DataContract, only members marked DataMember are serialized, and they use the Name
    /// given in each attribute instead of the property name.
    /// </summary>
    [DataContract]
    public class UploadCarOutDataModel
    {
        private string _Uid;
        [DataMember(Name="uid")]
        public string Uid
        {
          get { return _Uid; }
          set { _Uid = value; }
        }

        private string _PlateNo;
        [DataMember(Name = "plateNo")]
        public string PlateNo
        {
            get { return _PlateNo; }
            set { _PlateNo = value; }
        }

        private string _ParkingCode;
        [DataMember(Name = "parkingCode")]
        public string ParkingCode
        {
            get { return _ParkingCode; }
            set { _ParkingCode = value; }
        }

        private string _GateNo;
        [DataMember(Name = "gateNo")]
        public string GateNo
        {
            get { return _GateNo; }
            set { _GateNo = value; }
        }

        private string _OperatorCode;
        [DataMember(Name = "operatorCode")]
        public string OperatorCode
        {
            get { return _OperatorCode; }
            set { _OperatorCode = value; }
        }

        private int _FreeBerthNum;
        [DataMember(Name = "freeBerthNum")]
        public int FreeBerthNum
        {
            get { return _FreeBerthNum; }
            set { _FreeBerthNum = value; }
        }

        private string _ArriveTime;
        [DataMember(Name = "arriveTime")]
        public string ArriveTime
        {
            get { return _ArriveTime; }
            set { _ArriveTime = value; }
        }

        private int _ParkingType;
        [DataMember(Name = "parkingType")]
        public int ParkingType
        {
            get { return _ParkingType; }
            set { _ParkingType = value; }
        }

        private string _EndTime;
        [DataMember(Name = "endTime")]
        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        /// <summary>
        /// The property is spelled Shouldpay, but the wire name is shouldPay; the serialized output
        /// follows the attribute.
        /// </summary>
        private int _Shouldpay;
        [DataMember(Name = "shouldPay")]
        public int Shouldpay
        {
            get { return _Shouldpay; }
            set { _Shouldpay = value; }
        }

        private int _ChargeFee;
        [DataMember(Name = "chargeFee")]
        public int ChargeFee
        {
            get { return _ChargeFee; }
            set { _ChargeFee = value; }
        }

        /// <summary>
        /// 出场时间，格式为YYYY-MM-DD HH:mm:ss
        /// </summary>
        private string _DealTime;
        [DataMember(Name = "dealTime")]
        public string DealTime
        {
            get { return _DealTime; }
            set { _DealTime = value; }
        }

        private string _PaidType;
        [DataMember(Name = "paidType")]
        public string PaidType
        {
            get { return _PaidType; }
            set { _PaidType = value; }
        }

        private string _EntryNum;
        [DataMember(Name = "entryNum")]
        public string EntryNum
        {
            get { return _EntryNum; }
            set { _EntryNum = value; }
        }

        private string _OutNum;
        [DataMember(Name = "outNum")]
        public string OutNum
        {
            get { return _OutNum; }
            set { _OutNum = value; }
        }

        private string _PayDetails;
        [DataMember(Name = "payDetails")]
        public string PayDetails
        {
            get { return _PayDetails; }
            set { _PayDetails = value; }
        }

        private string _UploadTime;
        [DataMember(Name = "uploadTime")]
        public string UploadTime
        {
            get { return _UploadTime; }
            set { _UploadTime = value; }
        }

        private int _PlateColor;
        [DataMember(Name = "plateColor")]
        public int PlateColor
        {
            get { return _PlateColor; }
            set { _PlateColor = value; }
        }

        /// <summary>
        /// 订单号，可作为唯一标识
        /// </summary>
        private string _EndID;
        [DataMember(Name = "endID")]
        public string EndID
        {
            get { return _EndID; }
            set { _EndID = value; }
        }

        /// <summary>
        /// Returns null for a null record and otherwise builds a fresh object; the parsing steps
        /// below can throw, so malformed source fields surface as exceptions rather than defaults.
        /// </summary>
        public static UploadCarOutDataModel From(HstParkLeaveModel model)
        {
            if (model == null)
            {
                return null;
            }
            UploadCarOutDataModel result = new UploadCarOutDataModel();
            result.Uid = model.HZuId;
            result.PlateNo = model.CarNumber;
            // Every record gets the same configured parking code, whatever the source record
            // holds.
            result.ParkingCode = EltelixConfig.ParkingCode;
            result.GateNo = model.HZgateNo;
            result.OperatorCode = model.HZoperatorCode;
            // int.Parse accepts only integer text: "12" gives 12, while an empty, null or decimal
            // value throws instead of falling back to zero.
            result.FreeBerthNum = int.Parse(model.TotRemainNum);
            // The arrival time is parsed with Convert.ToDateTime and re-formatted, so the outgoing
            // text has the fixed pattern whatever format the source string used.
            DateTime arriveTime = Convert.ToDateTime(model.HZarriveTime);
            result.ArriveTime = arriveTime.ToString("yyyy-MM-dd HH:mm:ss");
            result.ParkingType = Convert.ToInt32(model.HZparkingType);
            // The end time goes through DateUtil.FromLongText and then DateUtil.Format, not the
            // Convert.ToDateTime path used for the arrival time.
            result.EndTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime));
            // A null or empty PayMoney becomes 0; any other value must be integer text, because
            // Convert.ToInt32 throws on input such as "12.5".
            result.Shouldpay = string.IsNullOrEmpty(model.PayMoney) == true ? 0 : Convert.ToInt32(model.PayMoney);
            // The charged fee is set equal to the amount due, so both fields always carry the same
            // number.
            result.ChargeFee = result.Shouldpay;
            result.EntryNum = model.HZentryNum;
            result.OutNum = model.HZoutNum;
            // The upload time is formatted with the same 24-hour pattern as the arrival time.
            result.UploadTime = model.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            // The plate colour is turned into a numeric code by the Zenrerio helper.
            result.PlateColor = ZenrerioUtil.GetPlateColorCode(model.PlateColor);
            // The batch code becomes EndID, the order number that the field comment calls a unique
            // identifier.
            result.EndID = model.BatchCode;
            return result;
        }
    }
}
