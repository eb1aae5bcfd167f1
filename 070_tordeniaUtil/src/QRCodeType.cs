namespace tordenia.Util
{
	/// <summary>
	/// 二维码类别，超过8位数才标定类型：1为车场；2包月车场；3为非会员用户,4预订车场
	/// </summary>
	public enum QRCodeType
	{
		/// <summary>
		/// 0 means no type. No member has the value 17, so a stored 17 casts to an unnamed value.
		/// Values are explicit so that stored codes stay stable.
		/// </summary>
		Undefined = 0,
		/// <summary>
		/// 二维码类别--车场
		/// </summary>
		ParkQRCode = 1,
		/// <summary>
		/// 二维码类别--包月卡车场
		/// </summary>
		MonthlyCardQRCode = 2,
		/// <summary>
		/// 二维码类别--非会员用户
		/// </summary>
		UserQRCode = 3,
		/// <summary>
		/// 二维码类别--预订车场
		/// </summary>
		ParkBookingQRCode =4,
		/// <summary>
		/// 二维码类别--入车场二维码
		/// </summary>
		InQRCode =5 ,
		/// <summary>
		/// 二维码类别--车位二维码
		/// </summary>
		BerthQRCode=6,
		/// <summary>
		/// 二维码类别--缴费二维码
		/// </summary>
		ParkPayQRCode = 7,
		/// <summary>
		/// 二维码类别--出车场二维码
		/// </summary>
		OutQRCode=8,
		/// <summary>
		/// 二维码类别--门禁二维码
		/// </summary>
		DoorQRCode = 9,
		/// <summary>
		/// 二维码类别--寻车二维码
		/// </summary>
		FindCarQRCode = 10,
		/// <summary>
		/// 二维码类别--导航二维码
		/// </summary>
		NavMap = 11,
		/// <summary>
		/// 二维码类别--统一应收二维码
		/// </summary>
		UnifiedReceivablesQRCode = 12,
		/// <summary>
		/// 二维码类别--自助寻车二维码
		/// </summary>
        SelfFindCarQRCode = 13,

        /// <summary>
        /// 二维码类别--商户固定二维码
        /// </summary>
        BusinessFixedQRCode = 14,

        /// <summary>
        /// 二维码类型--优惠券二维码
        /// </summary>
        CouponQRCode = 15,

        /// <summary>
        /// 二维码类别--区域码
        /// </summary>
        AreaLocationQRCode = 16,
        /// <summary>
        /// 二维码类型--包总缴费二维码
        /// </summary>
        MonthlyCardPayQRCode = 18,
        /// <summary>
        /// 二维码类型--充值储蓄卡缴费二维码
        /// </summary>
        StoreCardPayQRCode = 19,
        /// <summary>
        /// 二维码类型--通过车牌号开门二维码
        /// </summary>
        OpenDoorByCarQRCode = 20,
        // names the site's pay and discount pages (033 ParkPay, ParkDiscount) use for members above
        None = Undefined, General = ParkQRCode, Pay = ParkPayQRCode, ScanOut = OutQRCode, 商家永久二维码 = BusinessFixedQRCode,
        // a third-party platform's shared code (033 ParkDiscount); no number stands for it anywhere in the tree, so it follows on
        云纵第三方平台分享二维码 = 21,
        // the codes the scan landing page (033 BarcodeScanResult) routes: entry, dynamic exit and pay codes as CatClientService issues them,
        // the park's general code, the berth, navigation-map and door codes
        ParkIn = InQRCode, ParkOutWithDynamic = OutQRCode, ParkPaymentNoLogin = ParkPayQRCode, Wechat = ParkQRCode, BerthDescription = BerthQRCode,
        BerthMap = NavMap, DoorOpenRequest = DoorQRCode,
        // the other kinds that page tells apart; no number stands for them anywhere in the tree, so they follow on
        Plain = 22, Url, ParkOut, ParkPayment, DanOu, ChargeForServiceRequest
	}
}
