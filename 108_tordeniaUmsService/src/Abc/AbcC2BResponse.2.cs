/*
 * Carries the QR-payment reply. Its data contract exposes two string members, QRURL and SUCCESS,
 * for data-contract serialization, and its only constructor sets the success value.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using tordenia.UmsService;
using log4net;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.UmsService.Abc
{
    [Serializable]
    [DataContract]
    public class AbcC2BResponse
    {
        /// <summary>
        /// 二维码的URL
        /// </summary>
        [DataMember(Name = "QRURL")]
        public string QrUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 字符串
        /// </summary>
        [DataMember(Name = "SUCCESS")]
        public string Success
        {
            get;
            set;
        }

        /// <summary>
        /// Because this is the only constructor, an instance always starts with a success value,
        /// while QrUrl stays null until it is assigned afterwards.
        /// </summary>
        public AbcC2BResponse(string success)
        {
            Success = success;
        }
    }
}
