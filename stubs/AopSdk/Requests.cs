// Stand-in for the Alipay SDK's request classes (not served): each names its API; the business content is BizContent.
namespace Aop.Api.Request
{
    public class AlipayEcoMycarParkingAgreementQueryRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingAgreementQueryResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.agreement.query"; }
    }

    public class AlipayEcoMycarParkingConfigQueryRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingConfigQueryResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.config.query"; }
    }

    public class AlipayEcoMycarParkingConfigSetRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingConfigSetResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.config.set"; }
    }

    public class AlipayEcoMycarParkingEnterinfoSyncRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingEnterinfoSyncResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.enterinfo.sync"; }
    }

    public class AlipayEcoMycarParkingExitinfoSyncRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingExitinfoSyncResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.exitinfo.sync"; }
    }

    public class AlipayEcoMycarParkingOrderPayRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingOrderPayResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.order.pay"; }
    }

    public class AlipayEcoMycarParkingOrderSyncRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingOrderSyncResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.order.sync"; }
    }

    public class AlipayEcoMycarParkingOrderUpdateRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingOrderUpdateResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.order.update"; }
    }

    public class AlipayEcoMycarParkingParkinglotinfoCreateRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingParkinglotinfoCreateResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.parkinglotinfo.create"; }
    }

    public class AlipayEcoMycarParkingVehicleQueryRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarParkingVehicleQueryResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.parking.vehicle.query"; }
    }

    public class AlipayEcoMycarTradeOrderQueryRequest : AopRequest<Aop.Api.Response.AlipayEcoMycarTradeOrderQueryResponse>
    {
        public override string GetApiName() { return "alipay.eco.mycar.trade.order.query"; }
    }

    public class AlipayMobilePublicMenuAddRequest : AopRequest<Aop.Api.Response.AlipayMobilePublicMenuAddResponse>
    {
        public override string GetApiName() { return "alipay.mobile.public.menu.add"; }
    }

    public class AlipayMobilePublicMenuGetRequest : AopRequest<Aop.Api.Response.AlipayMobilePublicMenuGetResponse>
    {
        public override string GetApiName() { return "alipay.mobile.public.menu.get"; }
    }

    public class AlipayMobilePublicMenuUpdateRequest : AopRequest<Aop.Api.Response.AlipayMobilePublicMenuUpdateResponse>
    {
        public override string GetApiName() { return "alipay.mobile.public.menu.update"; }
    }

    public class AlipayMobilePublicMessageCustomSendRequest : AopRequest<Aop.Api.Response.AlipayMobilePublicMessageCustomSendResponse>
    {
        public override string GetApiName() { return "alipay.mobile.public.message.custom.send"; }
    }

    public class AlipayMobilePublicMessageSingleSendRequest : AopRequest<Aop.Api.Response.AlipayMobilePublicMessageSingleSendResponse>
    {
        public override string GetApiName() { return "alipay.mobile.public.message.single.send"; }
    }

    public class AlipayMobilePublicMessageTotalSendRequest : AopRequest<Aop.Api.Response.AlipayMobilePublicMessageTotalSendResponse>
    {
        public override string GetApiName() { return "alipay.mobile.public.message.total.send"; }
    }

    public class AlipayMobilePublicShortlinkCreateRequest : AopRequest<Aop.Api.Response.AlipayMobilePublicShortlinkCreateResponse>
    {
        public override string GetApiName() { return "alipay.mobile.public.shortlink.create"; }
    }

    public class AlipaySystemOauthTokenRequest : AopRequest<Aop.Api.Response.AlipaySystemOauthTokenResponse>
    {
        public string GrantType { get; set; }
        public string Code { get; set; }
        public string RefreshToken { get; set; }
        /// <summary>
        /// GetParameters yields only biz_content, so GrantType, Code and RefreshToken never reach
        /// any parameters. The SDK's request passes them as grant_type, code and refresh_token.
        /// </summary>
        public override string GetApiName() { return "alipay.system.oauth.token"; }
    }

    public class AlipayTradeRefundRequest : AopRequest<Aop.Api.Response.AlipayTradeRefundResponse>
    {
        public override string GetApiName() { return "alipay.trade.refund"; }
    }

    public class AlipayTradeWapPayRequest : AopRequest<Aop.Api.Response.AlipayTradeWapPayResponse>
    {
        public override string GetApiName() { return "alipay.trade.wap.pay"; }
    }

    public class AlipayUserUserinfoShareRequest : AopRequest<Aop.Api.Response.AlipayUserUserinfoShareResponse>
    {
        public string AuthToken { get; set; }
        public override string GetApiName() { return "alipay.user.userinfo.share"; }
    }

    public class AlipayTradeCreateRequest : AopRequest<Aop.Api.Response.AlipayTradeCreateResponse>
    {
        public override string GetApiName() { return "alipay.trade.create"; }
    }

    public class AlipayTradePayRequest : AopRequest<Aop.Api.Response.AlipayTradePayResponse>
    {
        public override string GetApiName() { return "alipay.trade.pay"; }
    }

    public class AlipayTradePrecreateRequest : AopRequest<Aop.Api.Response.AlipayTradePrecreateResponse>
    {
        public override string GetApiName() { return "alipay.trade.precreate"; }
    }

    public class AlipayTradeQueryRequest : AopRequest<Aop.Api.Response.AlipayTradeQueryResponse>
    {
        public override string GetApiName() { return "alipay.trade.query"; }
    }

    public class AlipayTradeCancelRequest : AopRequest<Aop.Api.Response.AlipayTradeCancelResponse>
    {
        public override string GetApiName() { return "alipay.trade.cancel"; }
    }

}
