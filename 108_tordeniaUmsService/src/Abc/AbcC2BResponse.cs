/*
 * Data contract for a response that carries a QR URL under QRURL and a success value under
 * SUCCESS, both as strings.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Abc
{
    /// <summary>
    /// 农行C2B响应
    /// </summary>
    [Serializable]
    [DataContract]
    public class AbcC2BResponse
    {
        [DataMember(Name = "QRURL")]
        public string QrUrl { get; set; }
        [DataMember(Name = "SUCCESS")]
        public string Success { get; set; }

        /// <summary>
        /// Sets only Success, so QrUrl stays null until it is assigned.
        /// </summary>
        public AbcC2BResponse(string success)
        {
            Success = success;
        }
    }
}
