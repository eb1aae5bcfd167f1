using tordenia.UmsService.PosC2B;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
	/// <summary>
	/// 商户扫订单查询应答
	/// </summary>
	[DataContract]
    public class MopC2BQueryResponse : PosC2BQueryResponse
	{
	}
}
