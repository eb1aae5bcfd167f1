namespace tordenia.os.Park.Area
{
	/// <summary>
	/// PayAt子表（1:CATone,2:自有,3:其他供应商）
	/// </summary>
	public enum PayAtType{
		/// <summary>
		/// The numbers are stored values, so existing members must not be renumbered.
		/// </summary>
		CATone=1,Park=2,Other=3,
		// the payment platforms the park-client service (033 CatClientService) tells apart; no number stands for them anywhere, so they follow on
		Shenzhen=4,ChinaUmsParking=5,
		// the pay-at-window setting the cloud's area code (076 AreaBusiness) tells apart; no number stands for it anywhere, so it follows on
		Window=6
	}
	/// <summary>
	/// 支付子表（1:支付宝,2:微信）
	/// </summary>
	public enum PaySystemType{
		/// <summary>
		/// Stored codes; keep the numbers stable.
		/// </summary>
		AliPay=1,WxPay=2
	}
}
