/*
 * Declares the WCF contract that parking clients call for password-free POS trades and for
 * reporting vehicle entry and exit. Each of the seven operations comes in two overloads. One
 * overload takes a UmsParkingRequest model, and the other takes the same data as flat arguments.
 * Both return the UmsParkingResponse base type. Every call passes the key value as its first
 * argument, ahead of the business data. Money goes in as an int count of fen, so a charge of 12.50
 * yuan is passed as 1250.
 */
using System;
using System.ServiceModel;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsParking
{
    #region 服务契约
    // WCF needs every operation in a contract to have a distinct name, but C# overloads share one.
    // For that reason each model-taking overload is renamed with a ByModel suffix, so NoPswPay is
    // exposed as NoPswPayByModel, while the flat overload keeps the plain method name. The
    // ServiceKnownType list lets the data contract serializer carry a derived type, such as
    // UmsParkingPayResponse, where the signature only names UmsParkingRequest or
    // UmsParkingResponse. XmlInclude names the same sixteen types for XML serialization, so a new
    // request or response subclass belongs in both lists. Refunds and both query operations find
    // an earlier payment through its outTradeNo.
    [ServiceContract]
    [ServiceKnownType(typeof(UmsParkingPayPreQueryResponse))]
    [ServiceKnownType(typeof(UmsParkingRefundQueryResponse))]
    [ServiceKnownType(typeof(UmsParkingPayPreQueryRequest))]
    [ServiceKnownType(typeof(UmsParkingPayRequest))]
    [ServiceKnownType(typeof(UmsParkingInRequest))]
    [ServiceKnownType(typeof(UmsParkingInResponse))]
    [ServiceKnownType(typeof(UmsParkingOutRequest))]
    [ServiceKnownType(typeof(UmsParkingOutResponse))]
    [ServiceKnownType(typeof(UmsParkingRealtimeStatusQueryRequest))]
    [ServiceKnownType(typeof(UmsParkingRealtimeStatusQueryResponse))]
    [ServiceKnownType(typeof(UmsParkingRefundRequest))]
    [ServiceKnownType(typeof(UmsParkingRefundResponse))]
    [ServiceKnownType(typeof(UmsParkingRefundQueryRequest))]
    [ServiceKnownType(typeof(UmsParkingPayQueryRequest))]
    [ServiceKnownType(typeof(UmsParkingPayQueryResponse))]
    [ServiceKnownType(typeof(UmsParkingPayResponse))]
    [XmlInclude(typeof(UmsParkingPayPreQueryResponse))]
    [XmlInclude(typeof(UmsParkingRefundQueryResponse))]
    [XmlInclude(typeof(UmsParkingPayPreQueryRequest))]
    [XmlInclude(typeof(UmsParkingPayRequest))]
    [XmlInclude(typeof(UmsParkingInRequest))]
    [XmlInclude(typeof(UmsParkingInResponse))]
    [XmlInclude(typeof(UmsParkingOutRequest))]
    [XmlInclude(typeof(UmsParkingOutResponse))]
    [XmlInclude(typeof(UmsParkingRealtimeStatusQueryRequest))]
    [XmlInclude(typeof(UmsParkingRealtimeStatusQueryResponse))]
    [XmlInclude(typeof(UmsParkingRefundRequest))]
    [XmlInclude(typeof(UmsParkingRefundResponse))]
    [XmlInclude(typeof(UmsParkingRefundQueryRequest))]
    [XmlInclude(typeof(UmsParkingPayQueryRequest))]
    [XmlInclude(typeof(UmsParkingPayQueryResponse))]
    [XmlInclude(typeof(UmsParkingPayResponse))]
    public interface UmsParkingTradeService
    {
        /// <summary>
        /// POS无密预查询【返回： 车牌号、场库编码、场库名称、入场时间、计费金额1、优惠金额、计费金额2（补传数据）】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswPreQueryByModel")]
        UmsParkingResponse NoPswPreQuery(string key, UmsParkingRequest request);
        /// <summary>
        /// POS无密预查询【返回： 车牌号、场库编码、场库名称、入场时间、计费金额1、优惠金额、计费金额2（补传数据）】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="appId">应用标识</param>
        /// <param name="carNo">车牌号</param>
        /// <returns></returns>
        [OperationContract]
        UmsParkingResponse NoPswPreQuery(string key, string appId, string carNo);
        /// <summary>
        /// POS无密支付【返回：车牌号、场库编码、场库名称、入场时间、计费金额1、优惠金额、计费金额2（补传数据）、订单号、支付金额、状态】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswPayByModel")]
        UmsParkingResponse NoPswPay(string key, UmsParkingRequest request);
        /// <summary>
        /// POS无密支付【返回：车牌号、场库编码、场库名称、入场时间、计费金额1、优惠金额、计费金额2（补传数据）、订单号、支付金额、状态】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="appId">应用标识</param>
        /// <param name="industryCode">行业编码（标准行业编码）</param>
        /// <param name="parkCode">场库编码</param>
        /// <param name="parkName">场库名称</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">出场时间</param>
        /// <param name="orderDate">下单日期</param>
        /// <param name="amount">支付金额，单位分</param>
        /// <param name="syncId">同步标识</param>
        /// <param name="payCallback">支付成功后的回调通知地址</param>
        /// <returns></returns>
        [OperationContract]
        UmsParkingResponse NoPswPay(string key, string appId, string industryCode,
            string parkCode, string parkName, string carNo, string outTradeNo,
            DateTime inTime, DateTime outTime, DateTime orderDate, int amount,
            string syncId, string payCallback);
        /// <summary>
        /// POS无密退款【返回：退款记录编号、商户订单号、退款状态】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswRefundByModel")]
        UmsParkingResponse NoPswRefund(string key, UmsParkingRequest request);
        /// <summary>
        /// POS无密退款【返回：退款记录编号、商户订单号、退款状态】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="appId">应用标识</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <param name="refundId">退款记录编号（商户订单号）</param>
        /// <param name="amount">支付金额，单位分</param>
        /// <param name="refundCallback">退款成功后的回调通知地址</param>
        /// <returns></returns>
        [OperationContract]
        UmsParkingResponse NoPswRefund(string key, string appId, string carNo,
            string outTradeNo, string refundId, int amount, string refundCallback);
        /// <summary>
        /// 上传入场信息【返回：车牌号、场库编码、场库名称、入场时间】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "UploadParkInByModel")]
        UmsParkingResponse UploadParkIn(string key, UmsParkingRequest request);
        /// <summary>
        /// 上传入场信息【返回：车牌号、场库编码、场库名称、入场时间】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="appId">应用标识</param>
        /// <param name="parkCode">场库编码</param>
        /// <param name="parkName">场库名称</param>
        /// <param name="refNo">入场编号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="inTime">入场时间</param>
        /// <returns></returns>
        [OperationContract]
        UmsParkingResponse UploadParkIn(string key, string appId, string parkCode, 
            string parkName, string refNo, string carNo, DateTime inTime);
        /// <summary>
        /// 上传出场信息【返回：车牌号、场库编码、场库名称、入场时间、出场时间】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "UploadParkOutByModel")]
        UmsParkingResponse UploadParkOut(string key, UmsParkingRequest request);
        /// <summary>
        /// 上传出场信息【返回：车牌号、场库编码、场库名称、入场时间、出场时间】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="appId">应用标识</param>
        /// <param name="parkCode">场库编码</param>
        /// <param name="parkName">场库名称</param>
        /// <param name="refNo">入场编号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">出场时间</param>
        /// <returns></returns>
        [OperationContract]
        UmsParkingResponse UploadParkOut(string key, string appId, string parkCode,
            string parkName, string refNo, string carNo, DateTime inTime,
            DateTime outTime);
        /// <summary>
        /// 无密支付订单查询【返回：车牌号、场库编码、场库名称、入场时间、出场时间、支付渠道、商户ID、商户订单号、订单号、下单日期、计费金额、折扣金额、支付金额、支付结果、退款金额】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswPayQueryByModel")]
        UmsParkingResponse NoPswPayQuery(string key, UmsParkingRequest request);
        /// <summary>
        /// 无密支付订单查询【返回：车牌号、场库编码、场库名称、入场时间、出场时间、支付渠道、商户ID、商户订单号、订单号、下单日期、计费金额、折扣金额、支付金额、支付结果、退款金额】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="appId">应用标识</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <returns></returns>
        [OperationContract]
        UmsParkingResponse NoPswPayQuery(string key, string appId, string outTradeNo);
        /// <summary>
        /// 无密退款订单查询【返回：支付渠道、商户ID、商户订单号、订单号、退款商户订单号、退款金额、退款时间、退款记录编号、退款结果】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswRefundQueryByModel")]
        UmsParkingResponse NoPswRefundQuery(string key, UmsParkingRequest request);
        /// <summary>
        /// 无密退款订单查询【返回：支付渠道、商户ID、商户订单号、订单号、退款商户订单号、退款金额、退款时间、退款记录编号、退款结果】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="appId">应用标识</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <param name="upRefundId">商户退款订单号</param>
        /// <returns></returns>
        [OperationContract]
        UmsParkingResponse NoPswRefundQuery(string key, string appId, string outTradeNo,
            string upRefundId);
    }

    #endregion
}
