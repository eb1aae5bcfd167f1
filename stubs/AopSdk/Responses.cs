// Stand-in for the Alipay SDK's response classes (not served): code and message (AopResponse) and the fields read from them.
namespace Aop.Api.Response
{
    public class AlipayEcoMycarParkingAgreementQueryResponse : AopResponse
    {
    }

    public class AlipayEcoMycarParkingConfigQueryResponse : AopResponse
    {
    }

    public class AlipayEcoMycarParkingConfigSetResponse : AopResponse
    {
    }

    public class AlipayEcoMycarParkingEnterinfoSyncResponse : AopResponse
    {
    }

    public class AlipayEcoMycarParkingExitinfoSyncResponse : AopResponse
    {
    }

    public class AlipayEcoMycarParkingOrderPayResponse : AopResponse
    {
    }

    public class AlipayEcoMycarParkingOrderSyncResponse : AopResponse
    {
    }

    public class AlipayEcoMycarParkingOrderUpdateResponse : AopResponse
    {
    }

    public class AlipayEcoMycarParkingParkinglotinfoCreateResponse : AopResponse
    {
    }

    public class AlipayEcoMycarParkingVehicleQueryResponse : AopResponse
    {
    }

    public class AlipayEcoMycarTradeOrderQueryResponse : AopResponse
    {
    }

    public class AlipayMobilePublicMenuAddResponse : AopResponse
    {
    }

    public class AlipayMobilePublicMenuGetResponse : AopResponse
    {
        public string MenuContent { get; set; }
    }

    public class AlipayMobilePublicMenuUpdateResponse : AopResponse
    {
    }

    public class AlipayMobilePublicMessageCustomSendResponse : AopResponse
    {
    }

    public class AlipayMobilePublicMessageSingleSendResponse : AopResponse
    {
    }

    public class AlipayMobilePublicMessageTotalSendResponse : AopResponse
    {
    }

    public class AlipayMobilePublicShortlinkCreateResponse : AopResponse
    {
    }

    public class AlipaySystemOauthTokenResponse : AopResponse
    {
        /// <summary>
        /// The stub client never fills these, so a token call leaves AccessToken, UserId and the
        /// rest null.
        /// </summary>
        public string AccessToken { get; set; }
        public string AliOpenId { get; set; }
        public string UserId { get; set; }
        public string RefreshToken { get; set; }
        public string ExpiresIn { get; set; }
        public string ReExpiresIn { get; set; }
    }

    public class AlipayTradeRefundResponse : AopResponse
    {
        public string OutTradeNo { get; set; }
        public string TradeNo { get; set; }
        public string RefundFee { get; set; }
    }

    public class AlipayTradeWapPayResponse : AopResponse
    {
    }

    public class AlipayUserUserinfoShareResponse : AopResponse
    {
        public string UserId { get; set; }
        public string NickName { get; set; }
        public string Avatar { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Gender { get; set; }
    }

    public class AlipayTradeCreateResponse : AopResponse
    {
    }

    public class AlipayTradePayResponse : AopResponse
    {
        public string OutTradeNo { get; set; }
        public string TradeNo { get; set; }
        public string TotalAmount { get; set; }
        public string GmtPayment { get; set; }
        public string AlipayUserId { get; set; }
    }

    public class AlipayTradePrecreateResponse : AopResponse
    {
    }

    public class AlipayTradeQueryResponse : AopResponse
    {
        /// <summary>
        /// Only OutTradeNo and TradeStatus are ever set, by the stub client for an order marked
        /// paid; the other fields stay null.
        /// </summary>
        public string OutTradeNo { get; set; }
        public string TradeNo { get; set; }
        public string TradeStatus { get; set; }
        public string TotalAmount { get; set; }
        public string BuyerLogonId { get; set; }
        public string SendPayDate { get; set; }
    }

    public class AlipayTradeCancelResponse : AopResponse
    {
    }

}
