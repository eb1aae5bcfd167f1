/*
 * Adds no members to the getQRCode request; the five-argument constructor goes through the base
 * overload that passes null for msgSrc.
 */
using System;
using System.Runtime.Serialization;
using log4net;
using tordenia.Util;
using tordenia.UmsService.PosC2B;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class MopC2BGetQrcodeRequest:PosC2BGetQrcodeRequest
    {
        public MopC2BGetQrcodeRequest()
        {
        }
        public MopC2BGetQrcodeRequest(DateTime requestTimestamp, string mid, string tid, string billNo, DateTime billDate)
            : base(requestTimestamp, mid, tid,  billNo, billDate)
        {
        }
    }
}
