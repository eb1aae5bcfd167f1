/*
 * Serializable request body for a Ruyue pay-order call, made of a device id, a user id and a list
 * of line items. The parameterized constructor builds that list with exactly one item made from
 * the charging and pay order numbers and the price.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Charging.Ruyue
{ 
    [Serializable]
    [DataContract]
    public class RuyuePayOrderRequest : RuyueResquest
  {
        private string _DeviceId;
        private string _UserId;
        /// <summary>
        /// Serialized under "items" as a list, although the parameterized constructor only ever
        /// puts a single item in it.
        /// </summary>
        private List<RuyuePayOrderRequestItem> _Items;


        [DataMember(Name = "deviceId")]
        public string DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }
       
        [DataMember(Name = "userId")]
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
         
        [DataMember(Name = "items")]
        public List<RuyuePayOrderRequestItem> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }


        /// <summary>
        /// Parameterless constructor left for the serializer; Items stays null until it is set.
        /// </summary>
        public RuyuePayOrderRequest()
        {

        }

        /// <param name="deviceId">   充电桩 = StationID  </param>
        /// <param name="userId">      = CarNo</param>
        /// <param name="chargingOrderNo"></param>
        /// <param name="payOrderNo">   </param>
        /// <param name="price">单价</param>
        public RuyuePayOrderRequest(string deviceId,string userId,string chargingOrderNo, string payOrderNo ,  float price)
        {
             // Per the parameter notes, the device id is the charging station id and the user id
             // is the car number.
             DeviceId       = deviceId;
             UserId          = userId;
             // A new list replaces any previous Items, so one instance describes one pay order.
             Items = new List<RuyuePayOrderRequestItem>();
             Items.Add(new RuyuePayOrderRequestItem(chargingOrderNo,payOrderNo,price));
        }

    }
        
}
