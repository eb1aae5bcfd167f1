/*
 * Carries only the payment-method code sent as pmt_type in a CMB pay-list request. The value is a
 * free string, so an unlisted code is neither rejected nor mapped here.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using log4net;


using tordenia.Util;

namespace tordenia.UmsService.Cmb
{
    [Serializable]
    [DataContract]
    public class CmbPaylistRequestData
    {
        private string pmtType;

        /// <summary>
        /// ZFB :表示支付宝支付方式 WX：表示微信支付  KJZF：表示快捷支付方式  YLSM：表示银联扫码
        /// </summary>
        [DataMember(Name = "pmt_type")]
        public string PmtType
        {
            get { return pmtType; }
            set { pmtType = value; }
        }

        public CmbPaylistRequestData() { }
    }
}
