/*
 * Abc pay response with an optional abcSeqNo that starts out reporting success.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Abc
{
    [Serializable]
    [DataContract]
    public class AbcPayResponse : AbcResponse
    {
        /// <summary>
        /// Presets the inherited result fields to success, so a failure must overwrite both.
        /// </summary>
        public AbcPayResponse()
        {
            resultCode = "0000";
            resultDes = "success";
        }

        /// <summary>
        /// 返回的农行流水号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string abcSeqNo { get; set; }
    }
}
