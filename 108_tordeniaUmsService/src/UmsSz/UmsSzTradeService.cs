/*
 * Declares a second WCF contract for the same password-free POS parking flow, in which callers
 * identify themselves by merchant code (merCode) instead of an application id. It has five
 * operations: pre-query, pay, refund, entry upload and exit upload. Each comes as a model overload
 * taking UmsSzNoPswPayRequestBase and as a flat overload, and both return
 * UmsSzNoPswPayResponseBase. Unlike the UmsParking contract, the payment amount is a decimal,
 * although it is still documented in fen. Refund names the order only by merchant, park, order
 * date and outTradeNo, with no amount or refund id. The exit upload sends the exit time without
 * the entry time, and the contract has no order or refund query operations.
 */
using System;
using System.ServiceModel;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsSz
{
    #region 服务契约
    /// <summary>
    /// As in the UmsParking contract, the ByModel operation names keep the overloaded methods
    /// distinct for WCF. The twelve concrete request and response types are listed under both
    /// ServiceKnownType and XmlInclude so they can pass through the base-typed parameters and
    /// results, and a new subtype should be added to both lists. The flat NoPswPay overload takes a
    /// noticeUrl, which its documentation describes as the address the platform POSTs a completion
    /// notice to. In entry and exit uploads, carNo may hold a service code rather than a plate.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(UmsSzNoPswPayPreQueryResponse))]
    [ServiceKnownType(typeof(UmsSzNoPswPayRefundResponse))]
    [ServiceKnownType(typeof(UmsSzNoPswPayCarQueryResponse))]
    [ServiceKnownType(typeof(UmsSzNoPswPayRefundRequest))]
    [ServiceKnownType(typeof(UmsSzNoPswPayPreQueryRequest))]
    [ServiceKnownType(typeof(UmsSzNoPswPayRequest))]
    [ServiceKnownType(typeof(UmsSzNoPswPayResponse))]
    [ServiceKnownType(typeof(UmsSzNoPswPayParkInRequest))]
    [ServiceKnownType(typeof(UmsSzNoPswPayParkInResponse))]
    [ServiceKnownType(typeof(UmsSzNoPswPayParkOutRequest))]
    [ServiceKnownType(typeof(UmsSzNoPswPayParkOutResponse))]
    [ServiceKnownType(typeof(UmsSzNoPswPayCarQueryRequest))]
    [XmlInclude(typeof(UmsSzNoPswPayPreQueryRequest))]
    [XmlInclude(typeof(UmsSzNoPswPayPreQueryResponse))]
    [XmlInclude(typeof(UmsSzNoPswPayRequest))]
    [XmlInclude(typeof(UmsSzNoPswPayResponse))]
    [XmlInclude(typeof(UmsSzNoPswPayParkInRequest))]
    [XmlInclude(typeof(UmsSzNoPswPayParkInResponse))]
    [XmlInclude(typeof(UmsSzNoPswPayParkOutRequest))]
    [XmlInclude(typeof(UmsSzNoPswPayParkOutResponse))]
    [XmlInclude(typeof(UmsSzNoPswPayCarQueryRequest))]
    [XmlInclude(typeof(UmsSzNoPswPayCarQueryResponse))]
    [XmlInclude(typeof(UmsSzNoPswPayRefundRequest))]
    [XmlInclude(typeof(UmsSzNoPswPayRefundResponse))]
    public interface UmsSzTradeService
    {
        /// <summary>
        /// POS无密预查询【返回： 车牌号、场库编码、场库名称、入场时间、计费金额1、优惠金额、计费金额2（补传数据）】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswPreQueryByModel")]
        UmsSzNoPswPayResponseBase NoPswPreQuery(string key, UmsSzNoPswPayRequestBase request);
        /// <summary>
        /// POS无密预查询【返回： 车牌号、场库编码、场库名称、入场时间、计费金额1、优惠金额、计费金额2（补传数据）】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="merCode">商户号（平台分给商户的编号）</param>
        /// <param name="carNo">车牌号(或服务编号)</param>
        /// <returns></returns>
        [OperationContract]
        UmsSzNoPswPayResponseBase NoPswPreQuery(string key, string merCode, string carNo);

        /// <summary>
        /// POS无密支付【返回：车牌号、场库编码、场库名称、入场时间、计费金额1、优惠金额、计费金额2（补传数据）、订单号、支付金额、状态】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswPayByModel")]
        UmsSzNoPswPayResponseBase NoPswPay(string key, UmsSzNoPswPayRequestBase request);
        /// <summary>
        /// POS无密支付【返回：车牌号、场库编码、场库名称、入场时间、计费金额1、优惠金额、计费金额2（补传数据）、订单号、支付金额、状态】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="merCode">商户号（平台分给商户的编号）</param>
        /// <param name="parkCode">场库编码（对应于北京的停车场库编码）</param>
        /// <param name="parkName">场库名称</param>
        /// <param name="merDate">下单时间</param>
        /// <param name="outTradeNo">商户订单号（商户系统自行定义）</param>
        /// <param name="carNo">车牌号码（车辆服务编码，对应北京的前置ID）</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">出场时间</param>
        /// <param name="amount">支付金额，单位分</param>
        /// <param name="noticeUrl">通知地址（平台处理完成后，会以POST方式通知此商户的地址，详见通知规则）</param>
        /// <returns></returns>
        [OperationContract]
        UmsSzNoPswPayResponseBase NoPswPay(string key, string merCode, 
            string parkCode, string parkName, DateTime merDate, 
            string outTradeNo, string carNo, 
            DateTime inTime, DateTime outTime,
            decimal amount, string noticeUrl);
        /// <summary>
        /// POS无密退款【返回：退款记录编号、商户订单号、退款状态】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswRefundByModel")]
        UmsSzNoPswPayResponseBase NoPswRefund(string key, UmsSzNoPswPayRequestBase request);
        /// <summary>
        /// POS无密退款【返回：退款记录编号、商户订单号、退款状态】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="merCode">商户号（平台分给商户的编号）</param>
        /// <param name="parkCode">场库编码（对应于北京的停车场库编码）</param>
        /// <param name="parkName">停车场（库）名称</param>
        /// <param name="merDate">下单时间</param>
        /// <param name="outTradeNo">商户订单号（商户系统自行定义）</param>
        /// <returns></returns>
        [OperationContract]
        UmsSzNoPswPayResponseBase NoPswRefund(string key, string merCode, 
            string parkCode, string parkName, DateTime merDate, 
            string outTradeNo);

        /// <summary>
        /// 上传入场信息【返回：车牌号、场库编码、场库名称、入场时间】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "UploadParkInByModel")]
        UmsSzNoPswPayResponseBase UploadParkIn(string key, UmsSzNoPswPayRequestBase request);
        /// <summary>
        /// 上传入场信息【返回：车牌号、场库编码、场库名称、入场时间】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="merCode">商户号（平台分给商户的编号）</param>
        /// <param name="parkCode">场库编码（对应于北京的停车场库编码）</param>
        /// <param name="parkName">场库名称</param>
        /// <param name="refNo">入场编号</param>
        /// <param name="carNo">车牌号或服务编号</param>
        /// <param name="inTime">入场时间</param>
        /// <returns></returns>
        [OperationContract]
        UmsSzNoPswPayResponseBase UploadParkIn(string key, string merCode, 
            string parkCode, string parkName, string refNo, 
            string carNo, DateTime inTime);

        /// <summary>
        /// 上传出场信息【返回：车牌号、场库编码、场库名称、入场时间、出场时间】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [OperationContract(Name = "UploadParkOutByModel")]
        UmsSzNoPswPayResponseBase UploadParkOut(string key, UmsSzNoPswPayRequestBase request);
        /// <summary>
        /// 上传出场信息【返回：车牌号、场库编码、场库名称、入场时间、出场时间】
        /// </summary>
        /// <param name="key">key密钥值</param>
        /// <param name="merCode">商户号（平台分给商户的编号）</param>
        /// <param name="parkCode">场库编码（对应于北京的停车场库编码）</param>
        /// <param name="parkName">场库名称</param>
        /// <param name="refNo">入场编号</param>
        /// <param name="carNo">车牌号或服务编号</param>
        /// <param name="outTime">出场时间</param>
        /// <returns></returns>
        [OperationContract]
        UmsSzNoPswPayResponseBase UploadParkOut(string key, string merCode, 
            string parkCode, string parkName, string refNo, 
            string carNo, DateTime outTime);
    }

    #endregion
}
