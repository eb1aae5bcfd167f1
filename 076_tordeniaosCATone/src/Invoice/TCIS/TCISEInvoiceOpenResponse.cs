/*
 * Holds the outcome of an invoice-open call together with an echo of the request that produced it.
 * SetRequest copies the request's fields onto the matching echo properties. It leaves the result
 * fields untouched: Object, Status, the invoice code and number, URL, the timestamps and Xfmc.
 * Echo fields reuse the request's wire names, while members whose DataMember has no Name are
 * serialized under their C# property names, so one response mixes keys like "gfmc" with keys like
 * "Status".
 */
using System;
using System.Collections.Generic;
using tordenia.os.CATone.Invoice.TCIS;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 开票响应结果
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class TCISEInvoiceOpenResponse : TCISResponse
    {
        /// <summary>
        /// 销方名称
        /// </summary>        
        [System.Runtime.Serialization.DataMember]
        public string Xfmc { get; set; }

        /// <summary>
        /// 销方识别号
        /// </summary>        
        [System.Runtime.Serialization.DataMember(Name = "xfnsrsbh")]
        public string Xfnsrsbh { get; set; }

        /// <summary>
        /// 购方识别号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "gfnsrsbh")]
        public string Gfnsrsbh { get; set; }

        /// <summary>
        /// 购方单位名称或个人姓名
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "gfmc")]
        public string Gfmc { get; set; }

        /// <summary>
        /// 购方银行账号及行号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "gfyhmczh")]
        public string Gfyhmczh { get; set; }

        /// <summary>
        /// 购方地址电话
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "gfdzdh")]
        public string Gfdzdh { get; set; }

        /// <summary>
        /// 金额合计
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "jehj")]
        public decimal Amount { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "spobj")]
        public List<TCISEInvoiceGoods> GoodsList { get; set; }

        /// <summary>
        /// 接收发票的手机号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "phone")]
        public string Phone { get; set; }

        /// <summary>
        /// 电子发票接收邮箱
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "email")]
        public string Email { get; set; }

        /// <summary>
        /// 手机微信号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "wechat")]
        public string Wechat { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "memo")]
        public string Remark { get; set; }

        /// <summary>
        /// 开票类型(电票、纸票)
        /// </summary>
        /// <remarks>
        /// 00XX0200：专票
        /// 00XX0201：普票
        /// 00XX0202：电票
        /// </remarks>
        [System.Runtime.Serialization.DataMember(Name = "type")]
        public string EInvoiceType { get; set; }

        /// <summary>
        /// 开票税率类型
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "taxType")]
        public int TaxType { get; set; }

        /// <summary>
        /// 开票终端类型
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "taxDiskType")]
        public int TaxDiskType { get; set; }

        /// <summary>
        /// 请求结果
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, Name = "object")]
        public TCISEInvoiceOpenResponseObject Object { get; set; }

        /// <summary>
        /// These members carry no Name, so they appear on the wire as "Status", "EInvoiceCode",
        /// "EInvoiceNumber", "URL", "CreateTime" and "UpdateTime", and renaming any of these
        /// properties changes its serialized key.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int Status { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string EInvoiceCode { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string EInvoiceNumber { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string URL { get; set; }
        /// <summary>
        /// If never assigned, CreateTime and UpdateTime hold DateTime.MinValue and are still
        /// serialized, because EmitDefaultValue is left at its default of true.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime CreateTime { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 设置开票请求的参数
        /// </summary>
        /// <param name="request"></param>
        public void SetRequest(TCISEInvoiceOpenRequest request)
        {
            // A null request throws NullReferenceException here, before any field is copied.
            this.Xfnsrsbh = request.Xfnsrsbh;
            this.Gfnsrsbh = request.Gfnsrsbh;
            this.Gfmc = request.Gfmc;
            this.Gfyhmczh = request.Gfyhmczh;
            this.Gfdzdh = request.Gfdzdh;
            // Amount is copied as the requested total; nothing here checks it against the goods
            // lines.
            this.Amount = request.Amount;
            // This copies the reference, not the list: the response and the request share one
            // List, so goods added or changed through either object are seen by both.
            this.GoodsList = request.GoodsList;
            this.Phone = request.Phone;
            this.Email = request.Email;
            this.Wechat = request.Wechat;
            this.Remark = request.Remark;
            // EInvoiceType, TaxType and TaxDiskType are copied as the request holds them, so the
            // response reports the codes that were actually requested, including the constructor
            // defaults when the caller left them unchanged.
            this.EInvoiceType = request.EInvoiceType;
            this.TaxType = request.TaxType;
            this.TaxDiskType = request.TaxDiskType;
        }
    }
}
