/*
 * Holds the result of a parking exit payment: order identifiers, trade state, times, the payer,
 * the amounts and any promotion details. The parking block reuses the request's ParkingInfo. Each
 * member is a backing field behind a property named after its snake_case wire key, so no
 * DataMember Name is needed. Times and states stay strings and money stays int, which leaves
 * parsing and interpretation to callers.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
	[Serializable]
	[DataContract]
	public class ParkOutPayResponse
	{
		/// <summary>
		/// The fields use camelCase, but only the properties carry DataMember, so the property
		/// names are what appear on the wire.
		/// </summary>
		private string _appid;

		private string _spMchid;

		private string _description;

		/// <summary>
		/// create_time and success_time are kept as raw strings, and nothing here parses them into
		/// DateTime.
		/// </summary>
		private string _createTime;

		private string _outTradeNo;

		private string _transactionId;

		private string _tradeState;

		private string _tradeStateDescription;

		private string _successTime;

		private string _bankType;

		private string _userRepaid;

		private string _attach;

		private string _tradeScene;

		private ParkingInfo _parkingInfo;

		private Payer _payer;

		private PayAmount _amount;

		private System.Collections.Generic.List<PromotionDetail> _promotionDetail;

		[DataMember(IsRequired = true)]
		public string appid
		{
			get
			{
				return _appid;
			}
			set
			{
				_appid = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string sp_mchid
		{
			get
			{
				return _spMchid;
			}
			set
			{
				_spMchid = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string create_time
		{
			get
			{
				return _createTime;
			}
			set
			{
				_createTime = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string out_trade_no
		{
			get
			{
				return _outTradeNo;
			}
			set
			{
				_outTradeNo = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string transaction_id
		{
			get
			{
				return _transactionId;
			}
			set
			{
				_transactionId = value;
			}
		}

		/// <summary>
		/// trade_state is a required string with no enumeration here, so callers compare it as
		/// text.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string trade_state
		{
			get
			{
				return _tradeState;
			}
			set
			{
				_tradeState = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string trade_state_description
		{
			get
			{
				return _tradeStateDescription;
			}
			set
			{
				_tradeStateDescription = value;
			}
		}

		/// <summary>
		/// Optional string members such as success_time, bank_type and user_repaid stay null when
		/// their key is absent.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string success_time
		{
			get
			{
				return _successTime;
			}
			set
			{
				_successTime = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string bank_type
		{
			get
			{
				return _bankType;
			}
			set
			{
				_bankType = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string user_repaid
		{
			get
			{
				return _userRepaid;
			}
			set
			{
				_userRepaid = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string attach
		{
			get
			{
				return _attach;
			}
			set
			{
				_attach = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string trade_scene
		{
			get
			{
				return _tradeScene;
			}
			set
			{
				_tradeScene = value;
			}
		}

		/// <summary>
		/// parking_info is optional here, yet every member inside ParkingInfo is marked IsRequired,
		/// so a block that is present must be complete.
		/// </summary>
		[DataMember(IsRequired = false)]
		public ParkingInfo parking_info
		{
			get
			{
				return _parkingInfo;
			}
			set
			{
				_parkingInfo = value;
			}
		}

		[DataMember(IsRequired = true)]
		public Payer payer
		{
			get
			{
				return _payer;
			}
			set
			{
				_payer = value;
			}
		}

		/// <summary>
		/// amount is a PayAmount, a separate type from the request's Amount, and adds payer_total
		/// and discount_total.
		/// </summary>
		[DataMember(IsRequired = true)]
		public PayAmount amount
		{
			get
			{
				return _amount;
			}
			set
			{
				_amount = value;
			}
		}

		/// <summary>
		/// promotion_detail is null rather than an empty list when absent, so check for null before
		/// iterating.
		/// </summary>
		[DataMember(IsRequired = false)]
		public System.Collections.Generic.List<PromotionDetail> promotion_detail
		{
			get
			{
				return _promotionDetail;
			}
			set
			{
				_promotionDetail = value;
			}
		}
	}
	/// <summary>
	/// Payer carries only the required openid.
	/// </summary>
	public class Payer
	{
		private string _openid;

		[DataMember(IsRequired = true)]
		public string openid
		{
			get
			{
				return _openid;
			}
			set
			{
				_openid = value;
			}
		}
	}
	/// <summary>
	/// PayAmount holds its amounts as ints, so like the request's total they carry no fractional
	/// part.
	/// </summary>
	public class PayAmount
	{
		private int _total;

		private string _currency;

		private int _payerTotal;

		private int _discountTotal;

		[DataMember(IsRequired = true)]
		public int total
		{
			get
			{
				return _total;
			}
			set
			{
				_total = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string currency
		{
			get
			{
				return _currency;
			}
			set
			{
				_currency = value;
			}
		}

		/// <summary>
		/// payer_total and discount_total default to 0 when absent, which cannot be told apart from
		/// a real zero.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int payer_total
		{
			get
			{
				return _payerTotal;
			}
			set
			{
				_payerTotal = value;
			}
		}

		[DataMember(IsRequired = false)]
		public int discount_total
		{
			get
			{
				return _discountTotal;
			}
			set
			{
				_discountTotal = value;
			}
		}
	}
	/// <summary>
	/// Each entry describes one promotion applied to the payment. coupon_id and amount are
	/// required, and the rest are optional.
	/// </summary>
	public class PromotionDetail
	{
		private string _couponId;

		private string _name;

		private string _scope;

		private string _type;

		private string _stockId;

		private int _amount;

		private int _wechatpayContribute;

		private int _merchantContribute;

		private int _otherContribute;

		private string _currency;

		[DataMember(IsRequired = true)]
		public string coupon_id
		{
			get
			{
				return _couponId;
			}
			set
			{
				_couponId = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string scope
		{
			get
			{
				return _scope;
			}
			set
			{
				_scope = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string stock_id
		{
			get
			{
				return _stockId;
			}
			set
			{
				_stockId = value;
			}
		}

		[DataMember(IsRequired = true)]
		public int amount
		{
			get
			{
				return _amount;
			}
			set
			{
				_amount = value;
			}
		}

		/// <summary>
		/// The three contribute members are ints that read 0 when absent, the same as an explicit
		/// zero.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int wechatpay_contribute
		{
			get
			{
				return _wechatpayContribute;
			}
			set
			{
				_wechatpayContribute = value;
			}
		}

		[DataMember(IsRequired = false)]
		public int merchant_contribute
		{
			get
			{
				return _merchantContribute;
			}
			set
			{
				_merchantContribute = value;
			}
		}

		[DataMember(IsRequired = false)]
		public int other_contribute
		{
			get
			{
				return _otherContribute;
			}
			set
			{
				_otherContribute = value;
			}
		}

		/// <summary>
		/// currency is optional and stays null when absent.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string currency
		{
			get
			{
				return _currency;
			}
			set
			{
				_currency = value;
			}
		}
	}
}
