// Written for the build: payment-kind and search-source numbers the kiosk pages name and the tree holds nowhere.
namespace TordeNia.Touch.UI
{
    /// <summary>
    /// Payment kinds the kiosk records and sends to the cloud as payType. Cash is 2 (the number the cash and member-card
    /// pages write, and the cloud's CashPay); the two below are named nowhere else, so they take numbers the cloud's
    /// PayType leaves unused (22, 23).
    /// </summary>
    public enum PayEnum
    {
        Cash = 2,
        /// <summary>费用已在线上付清 (QR payment committed by the kiosk)</summary>
        NonCash = 22,
        /// <summary>扫码电子支付</summary>
        Scancode = 23,
    }

    /// <summary>Where a car search started (DeviceContext.SearchSource); 1 is "搜索进入" as the member-card page writes it.</summary>
    public static class FindCarSource
    {
        public const int TouchSearch = 1;
    }
}
