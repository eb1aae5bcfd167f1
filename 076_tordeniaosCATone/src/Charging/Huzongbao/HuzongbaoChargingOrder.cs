/*
 * Maps a charging order from the Huzongbao JSON contract onto the internal ChargingModel. The
 * DataMember names are the wire keys. ToChargingModel parses the park id, converts the time
 * strings and scales the integer amounts into float units.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Charging.Huzongbao
{
    [Serializable]
    [DataContract]
    public class HuzongbaoChargingOrder : HuzongbaoResquest
  {

        /// <summary>
        /// The wire key for _StationID is port_no and the wire key for _StartChargeSeq is
        /// replenish_order, so the property names do not match the JSON keys.
        /// </summary>
        private string _DeviceNo;
        private string _StationID;
        private string _StartChargeSeq;

        private string _StartTime;
        private string _EndTime;
        private string _Plate;

        /// <summary>
        /// Power and the money fields arrive as integers and are divided in ToChargingModel, by
        /// 1000 for Power and by 100 for the money fields.
        /// </summary>
        private int _Power;
        private int _ElecMoney;
        private int _SeviceMoney;
        private int _TotalMoney;
        private string _EnergyCode;




        [DataMember(Name = "device_no")]
        public string DeviceNo
        {
            get { return _DeviceNo; }
            set { _DeviceNo = value; }
        }          
        [DataMember(Name = "port_no")]
        public string StationID
        {
            get { return _StationID; }
            set { _StationID = value; }
        }          
        [DataMember(Name = "replenish_order")]
        public string StartChargeSeq
        {
            get { return _StartChargeSeq; }
            set { _StartChargeSeq = value; }
        }

        [DataMember(Name = "start_time")]
        public string StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        [DataMember(Name = "end_time")]
        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        [DataMember(Name = "vin")]
        public string Plate
        {
            get { return _Plate; }
            set { _Plate = value; }
        }

        [DataMember(Name = "quantity")]
        public int Power
        {
            get { return _Power; }
            set { _Power = value; }
        }
        [DataMember(Name = "energy_value")]
        public int ElecMoney
        {
            get { return _ElecMoney; }
            set { _ElecMoney = value; }
        }
        [DataMember(Name = "fee_value")]
        public int SeviceMoney
        {
            get { return _SeviceMoney; }
            set { _SeviceMoney = value; }
        }
        [DataMember(Name = "total_value")]
        public int TotalMoney
        {
            get { return _TotalMoney; }
            set { _TotalMoney = value; }
        }
        [DataMember(Name = "energy_code")]
        public string EnergyCode
        {
            get { return _EnergyCode; }
            set { _EnergyCode = value; }
        }


        public HuzongbaoChargingOrder()
        {
            
        }

        /// <summary>
        /// Builds a ChargingModel from this order. ParkID is inherited from the base request, and a
        /// ParkID that is null or non-numeric surfaces as CAException code 80 rather than the raw
        /// parse error.
        /// </summary>
        public ChargingModel ToChargingModel()
        {
          
            ChargingModel charging = new ChargingModel();

            try
            {
                charging.AreaID = int.Parse(ParkID);
            }
            catch (Exception)
            {
                throw new CAException(80, string.Format("无效的停车场编号: {0}", ParkID));
            }

            charging.OrderNo = StartChargeSeq;
            // Convert.ToDateTime turns a null string into DateTime.MinValue and throws
            // FormatException on text it cannot parse.
            charging.StartTime = Convert.ToDateTime(StartTime);
            // EndTime and CharingTime are set only for a non-empty end time, so an order still in
            // progress has no duration; an end time earlier than the start gives a negative
            // duration.
            if (!string.IsNullOrEmpty(EndTime))
            {
                charging.EndTime = Convert.ToDateTime(EndTime);
                charging.CharingTime = (long)(charging.EndTime - charging.StartTime).TotalMilliseconds;
            }

            charging.StationId = StationID;
            charging.StationNo = DeviceNo;
            // StationName gets the port number, the same value as StationId, because the order
            // carries no separate station name.
            charging.StationName = StationID;
            charging.LicensePlate = Plate;
         
            
            // Example: quantity 12345 gives Power 12.345, and energy_value 250 gives ElecMoney
            // 2.5, which suggests cent amounts turned into whole currency units.
            charging.Power      = (float)(this.Power / 1000d);
            charging.ElecMoney  = (float)(this.ElecMoney / 100d);
            charging.ServiceMoney =  (float)(this.SeviceMoney / 100d);
   
            // CDateTime records local conversion time, not any time taken from the order.
            charging.CDateTime = DateTime.Now;
     
            return charging;
        }


  }
}
