/*
 * Request body for issuing an electronic invoice through the Ums interface, adding buyer, amount,
 * goods, notification and store fields to the common UmsEInvoiceRequest header. Members are
 * serialised under their DataContract names, and EmitDefaultValue=false leaves out any member that
 * is still null. Goods are held twice: GoodsList for code, and GoodsStr as the JSON text sent
 * under goodsDetail, with each setter rebuilding the other. Both constructors set the invoice
 * type, the material and the "issue" message type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Ums
{
	/// <summary>
	/// 电子发票开票请求数据
	/// </summary>
	[DataContract()]
	public class UmsEInvoiceOpenRequest:UmsEInvoiceRequest
	{
		/// <summary>
		/// Both constructors write these defaults into EInvoiceMaterial and EInvoiceType.
		/// </summary>
		public const string DEFAULT_EINVOICE_MATERIAL = "ELECTRONIC";
        public const string DEFAULT_EINVOICE_TYPE = "PLAIN";

        /// <summary>
        /// 发票材质
        /// </summary>
        [DataMember(Name = "invoiceMaterial", EmitDefaultValue = false)]
        public string EInvoiceMaterial { get; set; }

        /// <summary>
        /// 开具类型
        /// </summary>
        [DataMember(Name = "invoiceType", EmitDefaultValue = false)]
        public string EInvoiceType { get; set; }

		/// <summary>
		/// 购方纳税人识别号
		/// </summary>
		[DataMember( Name="buyerTaxCode", EmitDefaultValue=false )]
		public string Gfnsrsbh { get; set; }

		/// <summary>
		/// 购方名称
		/// </summary>
		[DataMember( Name="buyerName", EmitDefaultValue=false )]
		public string Gfmc { get; set; }

        /// <summary>
        /// 购方地址
        /// </summary>
        [DataMember(Name = "buyerAddress", EmitDefaultValue = false)]
        public string Gfdzdh { get; set; }

        /// <summary>
        /// 购买商电话
        /// </summary>
        [DataMember(Name = "buyerTelephone", EmitDefaultValue = false)]
        public string Phone { get; set; }

        /// <summary>
        /// 购方银行
        /// </summary>
        [DataMember(Name = "buyerBank", EmitDefaultValue = false)]
        public string Gfyhmczh { get; set; }

        /// <summary>
        /// 购方银行账号
        /// </summary>
        [DataMember(Name = "buyerAccount", EmitDefaultValue = false)]
        public string BuyerAccount { get; set; }

        /// <summary>
        /// 购方简码
        /// </summary>
        [DataMember(Name = "buyerBrevityCode", EmitDefaultValue = false)]
        public string BuyerBrevityCode { get; set; }

        /// <summary>
        /// 购方组织机构简码
        /// </summary>
        [DataMember(Name = "buyerGroupBrevityCode", EmitDefaultValue = false)]
        public string BuyerGroupBrevityCode { get; set; }

        /// <summary>
        /// 开票总金额
        /// </summary>
        [DataMember(Name = "amount", EmitDefaultValue = false)]
        public string Amount { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        [DataMember(Name = "deductionAmount", EmitDefaultValue = false)]
        public string DeductionAmount { get; set; }

        /// <summary>
        /// 商品明细
        /// </summary>
        public List<UmsEInvoiceGoods> GoodsList
        {
            get
            {
                return _goodsList;
            }
            // Assigning a list serialises it into _goodsStr at once, and assigning null clears the
            // string. Items added to or changed in the list later do not reach GoodsStr until the
            // list is assigned again.
            set
            {
                _goodsList = value;
                _goodsStr = null;
                if (value != null)
                {
                    _goodsStr = ObjectFactory.JsonSerializeNoFormat<List<UmsEInvoiceGoods>>(_goodsList);
                }
            }
        }
        /// <summary>
        /// Source list for goods. It has no DataMember, so it never appears in the payload
        /// directly.
        /// </summary>
        private List<UmsEInvoiceGoods> _goodsList = null;

        /// <summary>
        /// This is the only goods member that is serialised, sent as a JSON string under
        /// goodsDetail rather than as a nested array. During deserialisation its setter also
        /// rebuilds GoodsList.
        /// </summary>
        [DataMember(Name = "goodsDetail", EmitDefaultValue = false)]
        public string GoodsStr
        {
            get
            {
                return _goodsStr;
            }
            set
            {
                _goodsStr = value;
                _goodsList = null;
                // A null or empty string leaves GoodsList null. Any other text is parsed back into
                // goods objects through ObjectFactory.JsonDeserialize.
                if (!string.IsNullOrEmpty(value))
                {
                    _goodsList = ObjectFactory.JsonDeserialize<List<UmsEInvoiceGoods>>(_goodsStr);
                }
            }
        }
        /// <summary>
        /// Backing text for GoodsStr. Both setters keep it in step with _goodsList.
        /// </summary>
        private string _goodsStr = null;

        /// <summary>
        /// 开票备注
        /// </summary>
        [DataMember(Name = "remark", EmitDefaultValue = false)]
        public string Remark { get; set; }

        /// <summary>
        /// 消息通知手机
        /// </summary>
        [DataMember(Name = "notifyMobileNo", EmitDefaultValue = false)]
        public string NotifyMobileNo { get; set; }

        /// <summary>
        /// 结果通知邮箱
        /// </summary>
        [DataMember( Name="notifyEMail", EmitDefaultValue=false )]
		public string Email { get; set; }

        /// <summary>
        /// 异步通知地址
        /// </summary>
        [DataMember(Name = "notifyUrl", EmitDefaultValue = false)]
        public string NotifyUrl { get; set; }

        /// <summary>
        /// 公众号appid 微信支付专用
        /// </summary>
        [DataMember(Name = "merWxAppId", EmitDefaultValue = false)]
        public string MerWxAppId { get; set; }

        /// <summary>
        /// 微信订单号
        /// </summary>
        [DataMember(Name = "merWxOrderId", EmitDefaultValue = false)]
        public string MerWxOrderId { get; set; }

        /// <summary>
        /// 支付宝支付用户Id
        /// </summary>
        [DataMember(Name = "alipayUserId", EmitDefaultValue = false)]
        public string AlipayUserId { get; set; }

        /// <summary>
        /// 开票商户门店编号
        /// </summary>
        [DataMember(Name = "storeId", EmitDefaultValue = false)]
        public string StoreId { get; set; }

        /// <summary>
        /// 开票商户门店名称
        /// </summary>
        [DataMember(Name = "storeName", EmitDefaultValue = false)]
        public string StoreName { get; set; }

        /// <summary>
        /// 收款人
        /// </summary>
        [DataMember(Name = "payee", EmitDefaultValue = false)]
        public string Payee { get; set; }

        /// <summary>
        /// 复核人
        /// </summary>
        [DataMember(Name = "checker", EmitDefaultValue = false)]
        public string Checker { get; set; }

        /// <summary>
        /// 开票人
        /// </summary>
        [DataMember(Name = "drawer", EmitDefaultValue = false)]
        public string Drawer { get; set; }

        /// <summary>
        /// 开票员标识操作员ID
        /// </summary>
        [DataMember(Name = "operateId", EmitDefaultValue = false)]
        public string OperateId { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "vehicleNo", EmitDefaultValue = false)]
        public string VehicleNo { get; set; }

        /// <summary>
        /// 支付订单号
        /// </summary>
        [DataMember(Name = "outTradeNo", EmitDefaultValue = false)]
        public string OutTradeNo { get; set; }

        /// <summary>
        /// 消费者未到场开票备注
        /// </summary>
        [DataMember(Name = "notFaceRemark", EmitDefaultValue = false)]
        public string NotFaceRemark { get; set; }


		/// <summary>
		/// For callers that fill the header fields themselves. MsgType is set here because the base
		/// parameterless constructor sets nothing. DataContract deserialisation does not run
		/// constructors, so these defaults apply only to objects created in code.
		/// </summary>
		public UmsEInvoiceOpenRequest()
        {
            EInvoiceType = DEFAULT_EINVOICE_TYPE;
            EInvoiceMaterial = DEFAULT_EINVOICE_MATERIAL;
            MsgType = "issue";
		}

        /// <summary>
        /// Passes "issue" as the message type to the base constructor, which turns both dates into
        /// text. Type and material then get the same defaults as in the parameterless constructor.
        /// </summary>
        public UmsEInvoiceOpenRequest(string msgSrc, DateTime requestTimestamp
            , string mid, string tid
            , string billNo, DateTime billDate)
            : base(msgSrc, "issue", requestTimestamp, mid, tid, billNo, billDate)
        {
            EInvoiceType = DEFAULT_EINVOICE_TYPE;
            EInvoiceMaterial = DEFAULT_EINVOICE_MATERIAL;
        }
	}
}
