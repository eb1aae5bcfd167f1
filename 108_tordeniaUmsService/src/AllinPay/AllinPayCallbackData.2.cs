/*
 * Describes the body of a payment callback as a data contract: each DataMember maps a lowercase
 * wire name such as trxamt or cusorderid onto a property, and each property only reads and writes
 * its own private backing field. Nothing here parses, checks or signs the data. The object is
 * filled by whichever serializer honours DataContract, and Sign simply carries the received
 * signature alongside the other fields. Both constructors leave every field at its default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// Only members marked DataMember take part in DataContract serialization, so the private
    /// backing fields are never read or written by that serializer directly.
    /// </summary>
    [DataContract]
    public class AllinPayCallbackData
    {
        private string _appid;
        private string _outtrxid;
        private string _trxcode;
        private string _trxid;
        /// <summary>
        /// The only numeric field, so a callback without trxamt leaves it at 0 rather than null.
        /// </summary>
        private long _trxamt;
        private string _paytime;
        private string _trxstatus;
        private string _cusid;
        private string _cusorderid;
        private string _trxreserved;
        private string _sign;

        [DataMember(Name = "appid")]
        public string Appid { get => _appid; set => _appid = value; }

        [DataMember(Name = "outtrxid")]
        public string Outtrxid { get => _outtrxid; set => _outtrxid = value; }

        [DataMember(Name = "trxcode")]
        public string Trxcode { get => _trxcode; set => _trxcode = value; }

        [DataMember(Name = "trxid")]
        public string Trxid { get => _trxid; set => _trxid = value; }

        [DataMember(Name = "trxamt")]
        public long Trxamt { get => _trxamt; set => _trxamt = value; }

        [DataMember(Name = "paytime")]
        public string Paytime { get => _paytime; set => _paytime = value; }

        [DataMember(Name = "trxstatus")]
        public string Trxstatus { get => _trxstatus; set => _trxstatus = value; }

        [DataMember(Name = "cusid")]
        public string Cusid { get => _cusid; set => _cusid = value; }

        [DataMember(Name = "cusorderid")]
        public string Cusorderid { get => _cusorderid; set => _cusorderid = value; }

        [DataMember(Name = "trxreserved")]
        public string Trxreserved { get => _trxreserved; set => _trxreserved = value; }

        [DataMember(Name = "sign")]
        public string Sign { get => _sign; set => _sign = value; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AllinPayCallbackData()
        {
            
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="errCode"></param>
        /// <param name="errMsg"></param>
        public AllinPayCallbackData(String errCode, String errMsg)
        {
                    
        }
    }
}
