/*
 * Gathers one merchant's payment settings. The parameterless constructor seeds every setting
 * except AreaID from static WXPayUtil members. The PaymentConfigModel constructor chains to it and
 * then overlays values from the configuration, some only when non-empty and some unconditionally.
 * Settings the configuration never touches keep their WXPayUtil values; these include ServerURL,
 * EncodingType, PayNotifyUrl, TradeLoopQueryTimes and SslCertPassword.
 */
using tordenia.CATone.WSModel;

namespace tordenia.WXServices
{
	public class WXMerchantInfo
	{
		private int _areaID;

		private string _appID;

		private string _serviceAppID;

		private string _appSecret;

		private string _serverURL;

		private string _serverToken;

		private string _encodingAESKey;

		private int _encodingType;

		private WXMerchantMode _merchantMode;

		private string _partner;

		private string _subPartner;

		private string _partnerKey;

		private string _payNotifyUrl;

		private int _tradeLoopQueryTimes;

		private string _sslCertPath;

		private string _sslCertPassword;

		public int AreaID
		{
			get
			{
				return _areaID;
			}
			set
			{
				_areaID = value;
			}
		}

		public string AppID
		{
			get
			{
				return _appID;
			}
			set
			{
				_appID = value;
			}
		}

		public string ServiceAppID
		{
			get
			{
				return _serviceAppID;
			}
			set
			{
				_serviceAppID = value;
			}
		}

		public string AppSecret
		{
			get
			{
				return _appSecret;
			}
			set
			{
				_appSecret = value;
			}
		}

		public string ServerURL
		{
			get
			{
				return _serverURL;
			}
			set
			{
				_serverURL = value;
			}
		}

		public string ServerToken
		{
			get
			{
				return _serverToken;
			}
			set
			{
				_serverToken = value;
			}
		}

		public string EncodingAESKey
		{
			get
			{
				return _encodingAESKey;
			}
			set
			{
				_encodingAESKey = value;
			}
		}

		public int EncodingType
		{
			get
			{
				return _encodingType;
			}
			set
			{
				_encodingType = value;
			}
		}

		public WXMerchantMode MerchantMode
		{
			get
			{
				return _merchantMode;
			}
			set
			{
				_merchantMode = value;
			}
		}

		public string Partner
		{
			get
			{
				return _partner;
			}
			set
			{
				_partner = value;
			}
		}

		public string SubPartner
		{
			get
			{
				return _subPartner;
			}
			set
			{
				_subPartner = value;
			}
		}

		public string PartnerKey
		{
			get
			{
				return _partnerKey;
			}
			set
			{
				_partnerKey = value;
			}
		}

		public string PayNotifyUrl
		{
			get
			{
				return _payNotifyUrl;
			}
			set
			{
				_payNotifyUrl = value;
			}
		}

		public int TradeLoopQueryTimes
		{
			get
			{
				return _tradeLoopQueryTimes;
			}
			set
			{
				_tradeLoopQueryTimes = value;
			}
		}

		public string SslCertPath
		{
			get
			{
				return _sslCertPath;
			}
			set
			{
				_sslCertPath = value;
			}
		}

		public string SslCertPassword
		{
			get
			{
				return _sslCertPassword;
			}
			set
			{
				_sslCertPassword = value;
			}
		}

		/// <summary>
		/// AreaID is not seeded here and stays 0 unless the configuration constructor sets it.
		/// </summary>
		public WXMerchantInfo()
		{
			AppID = WXPayUtil.AppID;
			ServiceAppID = WXPayUtil.ServiceAppID;
			AppSecret = WXPayUtil.AppSecret;
			ServerURL = WXPayUtil.ServerURL;
			ServerToken = WXPayUtil.ServerToken;
			EncodingAESKey = WXPayUtil.EncodingAESKey;
			EncodingType = WXPayUtil.EncodingType;
			MerchantMode = WXPayUtil.MerchantMode;
			Partner = WXPayUtil.Partner;
			SubPartner = WXPayUtil.SubPartner;
			PartnerKey = WXPayUtil.PartnerKey;
			PayNotifyUrl = WXPayUtil.PayNotifyUrl;
			TradeLoopQueryTimes = WXPayUtil.TradeLoopQueryTimes;
			SslCertPath = WXPayUtil.SSLCERT_PATH;
			SslCertPassword = WXPayUtil.SSLCERT_PASSWORD;
		}

		/// <summary>
		/// this() runs first, so the WXPayUtil values are in place before any override. A null
		/// paymentConfig throws NullReferenceException at the first property read.
		/// </summary>
		public WXMerchantInfo(PaymentConfigModel paymentConfig)
			: this()
		{
			AreaID = paymentConfig.AreaID;
			// A null or empty PayAccount keeps the WXPayUtil AppID.
			if (!string.IsNullOrEmpty(paymentConfig.PayAccount))
			{
				AppID = paymentConfig.PayAccount;
			}
			if (!string.IsNullOrEmpty(paymentConfig.PublicRsaKey))
			{
				ServiceAppID = paymentConfig.PublicRsaKey;
			}
			// Option4 controls two assignments. When it is non-empty, Option6 is cast to
			// WXMerchantMode and Option4 becomes SubPartner. When it is null or empty,
			// MerchantMode and SubPartner both keep their WXPayUtil values, whatever Option6
			// holds.
			if (!string.IsNullOrEmpty(paymentConfig.Option4))
			{
				MerchantMode = (WXMerchantMode)paymentConfig.Option6;
				SubPartner = paymentConfig.Option4;
			}
			// From here on the copies are unconditional. A null PrivateRsaKey, for example, leaves
			// AppSecret null even if WXPayUtil.AppSecret had a value, and the same holds for
			// Partner, PartnerKey and SslCertPath.
			AppSecret = paymentConfig.PrivateRsaKey;
			Partner = paymentConfig.PartnerID;
			PartnerKey = paymentConfig.PartnerKey;
			SslCertPath = paymentConfig.PaySysPublicKey;
		}
	}
}
