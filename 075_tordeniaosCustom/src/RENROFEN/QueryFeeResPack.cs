/*
 * Fee-query reply based on BaseResPack. It maps order_no, service_fee, total_fee, discount_fee and
 * discount_time to string properties, so amounts and times stay as text here.
 */
using Newtonsoft.Json;


using tordenia.os.Util;
namespace tordenia.os.Custom.RENROFEN {
	public class QueryFeeResPack : BaseResPack
	{
		
		[JsonProperty(PropertyName ="order_no")]
		public string OrderNo { get; set; }
		[JsonProperty(PropertyName = "service_fee")]
		public string ServiceFee { get; set; }
		[JsonProperty(PropertyName = "total_fee")]
		public string TotalFee { get; set; }
		[JsonProperty(PropertyName = "discount_fee")]
		public string DiscountFee { get; set; }
		[JsonProperty(PropertyName = "discount_time")]
		public string DiscountTime { get; set; }

	}
}
