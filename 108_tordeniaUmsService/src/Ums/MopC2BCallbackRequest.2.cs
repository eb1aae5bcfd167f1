using tordenia.UmsService.PosC2B;
using System.Web;
using System.Web.Compilation;
using System.Xml.Serialization;
using System.Security.Cryptography;
using tordenia.Util;
using Newtonsoft.Json;
using log4net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService.Ums
{
	/// <summary>
	/// 商户扫订单支付完成后回传信息
	/// </summary>
	[DataContract]
    public class MopC2BCallbackRequest : PosC2BCallbackRequest
	{
	}
}
