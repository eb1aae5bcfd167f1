/*
 * Builds a CcbNoPswRequest whose TxCode is always WGZF01. Both constructors set it: the empty one
 * directly, the four-argument one through the base.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 获取刷卡 传输的数据类
    /// </summary>
    [DataContract]
    public class CcbNoPswPreQueryRequest : CcbNoPswRequest
    {
        public CcbNoPswPreQueryRequest()
        {
            TxCode = "WGZF01";
        }

        public CcbNoPswPreQueryRequest(string merChantId, string posId, string branchId, string authNo)
            : base(merChantId, posId, branchId, authNo, "WGZF01")
        {
        }
    }
}
