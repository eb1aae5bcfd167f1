// Stand-in for the Alipay SDK's business models (Aop.Api.Domain, not served): the fields the callers set.
namespace Aop.Api.Domain
{
    public class AlipayTradeWapPayModel : AopObject
    {
        public string Body { get; set; }
        public string Subject { get; set; }
        public string OutTradeNo { get; set; }
        public string TotalAmount { get; set; }
        public string ProductCode { get; set; }
        public string QuitUrl { get; set; }
    }
}
