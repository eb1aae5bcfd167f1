/*
 * Request for switching off automatic parking payment. It adds one member, written as "data", that
 * holds the plate-number payload on top of whatever UmsParkingPostRequest2 declares.
 */
using System;
using tordenia.Util;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 关闭自动缴费
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingCloseAutoPayRequest : UmsParkingPostRequest2
    {
          private UmsParkingCloseAutoPayRequestData _data;
          [DataMember(Name = "data")]
          public UmsParkingCloseAutoPayRequestData Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
