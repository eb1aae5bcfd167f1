/*
 * Defines the data contracts for issuing an electronic invoice. The response wraps a list of
 * result rows in Data and exposes the first row's code, number, ID, order number and Qpm as flat
 * members, giving an empty string when there are no rows. SetRequest copies the buyer's phone and
 * email and the invoice and tax type settings from the request onto the response, so the response
 * carries them alongside the result. The request data class maps seller, buyer, amount and goods
 * fields to their wire names. Its constructor presets fixed values and empties the optional
 * fields.
 */
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Park.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 发票开具的响应报文体类
    /// </summary>
    [DataContract]
    public class PrisavikEInvoiceOpenResponse : PrisavikResponse
    {
        /// <summary>
        /// Result rows as received under the wire name "rows". Every derived invoice member below
        /// reads only the first row.
        /// </summary>
        private List<PrisavikEInvoiceOpenResponseData> _Data;
        private string _EInvoiceType;
        private int _TaxType;
        private int _TaxDiskType;
        private int _Status;
        private string phone;
        private string email;
        private string url;
        private DateTime _CreateTime;
        private DateTime _UpdateTime;

        /// <summary>
        /// 业务数据
        /// </summary>
        [DataMember(Name = "rows")]
        public List<PrisavikEInvoiceOpenResponseData> Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// EInvoiceType, TaxType and TaxDiskType carry no DataMember, so the contract serializer
        /// skips them. They are filled from the request by SetRequest.
        /// </summary>
        public string EInvoiceType
        {
            get { return _EInvoiceType; }
            set { _EInvoiceType = value; }
        }
        public int TaxType
        {
            get { return _TaxType; }
            set { _TaxType = value; }
        }

        public int TaxDiskType
        {
            get { return _TaxDiskType; }
            set { _TaxDiskType = value; }
        }

        /// <summary>
        /// Serialized as its own value and not derived from Data, unlike the invoice members below.
        /// </summary>
        [DataMember]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        [DataMember]
        public string EInvoiceCode
        {
            get
            {
                // A null or empty row list yields string.Empty rather than null or an index
                // exception. With two rows, the first row's code is returned and the second is
                // ignored.
                return Data == null || Data.Count <= 0 ? string.Empty : Data[0].EInvoiceCode;
            }
            // The empty setter exists because DataContractSerializer needs a set accessor on a
            // data member. Incoming values are accepted and dropped, so the value always comes
            // from Data.
            set { }
        }

        [DataMember]
        public string EInvoiceNumber
        {
            // Same first-row rule as EInvoiceCode: the value cannot be set directly.
            get
            {
                return Data == null || Data.Count <= 0 ? string.Empty : Data[0].EInvoiceNumber;
            }
            set { }
        }

        [DataMember]
        public string EInvoiceID
        {
            get
            {
                return Data == null || Data.Count <= 0 ? string.Empty : Data[0].EInvoiceID;
            }
            set { }
        }

        /// <summary>
        /// 业务流水号
        /// </summary>
        public string OrderNo
        {
            // Getter only and without DataMember, so it is not serialized. It follows the same
            // first-row, empty-on-no-rows rule.
            get
            {
                return Data == null || Data.Count <= 0 ? string.Empty : Data[0].OrderNo;
            }
        }
        /// <summary>
        /// 请求唯一标识码
        /// </summary>
        public string Qpm
        {
            get
            {
                return Data == null || Data.Count <= 0 ? string.Empty : Data[0].Qpm;
            }
        }

        /// <summary>
        /// Uses the same wire name "jff_phone" as the request data's Phone, so the response uses
        /// the same field name the request sent.
        /// </summary>
        [DataMember(Name = "jff_phone")]
        public string Phone
        {
            get { return this.phone; }
            set { this.phone = value; }
        }

        [DataMember(Name = "jff_email")]
        public string Email
        {
            get { return this.email; }
            set { this.email = value; }
        }

        [DataMember]
        public string URL
        {
            get { return this.url; }
            set { this.url = value; }
        }

        [DataMember]
        public DateTime CreateTime
        {
            get { return this._CreateTime; }
            set { this._CreateTime = value; }
        }
        [DataMember]
        public DateTime UpdateTime
        {
            get { return this._UpdateTime; }
            set { this._UpdateTime = value; }
        }


        /// <summary>
        /// Requires request and request.Data to be non-null, or a NullReferenceException follows.
        /// Phone and Email are overwritten unconditionally, including with empty strings.
        /// </summary>
        public void SetRequest(PrisavikEInvoiceOpenRequest request)
        {
            this.Phone = request.Data.Phone;
            this.Email = request.Data.Email;

            this.EInvoiceType = request.EInvoiceType;
            this.TaxType = request.TaxType;
            this.TaxDiskType = request.TaxDiskType;
        }
    }

    /// <summary>
    /// 发票开具的请求报文体类
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrisavikEInvoiceOpenRequestData
    {
        private string _DataResources;
        private string _Nsrsbh;
        private string _OrderNo;
        private string _Bmbbbh;
        private string _Zsfs;
        private string _Tspz;
        private string _Xfnsrsbh;
        private string _Xfmc;
        private string _Xfdzdh;
        private string _Xfyhzh;
        private string _Gfnsrsbh;
        private string _Gfmc;
        private string _Gfyhmczh;
        private string _Gfdzdh;
        private string _Kpr;
        private string _Skr;
        private string _Fhr;

        /// <summary>
        /// Amounts are kept as strings and never parsed here, so the caller decides the exact text
        /// sent for each total.
        /// </summary>
        private string _Amount;
        private string _Hjje;
        private string _Hjse;
        private string _Kce;

        /// <summary>
        /// Goods lines are not created by the constructor and stay null until GoodsList is
        /// assigned.
        /// </summary>
        private List<PrisavikEInvoiceGoods> _Goods;

        private string phone;
        private string email;
        private string remark;

        /// <summary>
        /// Fields left unset here (Nsrsbh, OrderNo, Xfnsrsbh, Gfmc, Kpr, amounts, goods, Remark)
        /// stay null until the caller assigns them.
        /// </summary>
        public PrisavikEInvoiceOpenRequestData()
        {
            DataResources = "API";
            Bmbbbh = "32.0";
            Zsfs = "0";
            Tspz = "00";

            // The seller's name, address-and-phone and bank text are fixed by the constructor. A
            // caller must assign them to send other seller details.
            Xfmc = "示例数据服务有限公司";
            Xfdzdh = "示例市示例路1号0000-00000000";
            Xfyhzh = "示例银行示例支行00000000000000000000";
            // Optional buyer, deduction and contact fields start as empty strings instead of null.
            Gfnsrsbh = "";
            Gfyhmczh = "";
            Gfdzdh = "";
            Kce = "";
            Skr = "";
            Fhr = "";
            Phone = "";
            Email = "";
        }

        /// <summary>
        /// 数据来源，必须传API
        /// </summary>
        [DataMember(Name = "data_resources")]
        public string DataResources
        {
            get { return _DataResources; }
            set { _DataResources = value; }
        }

        /// <summary>
        /// 开票方纳税识别号
        /// </summary>
        [DataMember(Name = "nsrsbh")]
        public string Nsrsbh
        {
            get { return _Nsrsbh; }
            set { _Nsrsbh = value; }
        }

        /// <summary>
        /// 业务订单号
        /// </summary>
        [DataMember(Name = "order_num")]
        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }

        /// <summary>
        /// 商品编码版本号
        /// </summary>
        [DataMember(Name = "bmb_bbh")]
        public string Bmbbbh
        {
            get { return _Bmbbbh; }
            set { _Bmbbbh = value; }
        }


        /// <summary>
        /// 征税方式，传0
        /// </summary>
        [DataMember(Name = "zsfs")]
        public string Zsfs
        {
            get { return _Zsfs; }
            set { _Zsfs = value; }
        }

        /// <summary>
        /// 特殊票种：2-差额征税
        /// </summary>
        [DataMember(Name = "tspz")]
        public string Tspz
        {
            get { return _Tspz; }
            set { _Tspz = value; }
        }

        /// <summary>
        /// 销货单位纳税识别号
        /// </summary>
        [DataMember(Name = "xsf_nsrsbh")]
        public string Xfnsrsbh
        {
            get { return _Xfnsrsbh; }
            set { _Xfnsrsbh = value; }
        }

        /// <summary>
        /// 销货单位名称
        /// </summary>
        [DataMember(Name = "xsf_mc")]
        public string Xfmc
        {
            get { return _Xfmc; }
            set { _Xfmc = value; }
        }

        /// <summary>
        /// 销货单位电话或地址
        /// </summary>
        [DataMember(Name = "xsf_dzdh")]
        public string Xfdzdh
        {
            get { return _Xfdzdh; }
            set { _Xfdzdh = value; }
        }

        /// <summary>
        /// 销货单位银行账号
        /// </summary>
        [DataMember(Name = "xsf_yhzh")]
        public string Xfyhzh
        {
            get { return _Xfyhzh; }
            set { _Xfyhzh = value; }
        }

        /// <summary>
        /// 购货单位纳税识别号
        /// </summary>
        [DataMember(Name = "gmf_nsrsbh")]
        public string Gfnsrsbh
        {
            get { return _Gfnsrsbh; }
            set { _Gfnsrsbh = value; }
        }

        /// <summary>
        /// 购货单位名称
        /// </summary>
        [DataMember(Name = "gmf_mc")]
        public string Gfmc
        {
            get { return _Gfmc; }
            set { _Gfmc = value; }
        }

        /// <summary>
        /// 购货单位银行账号
        /// </summary>
        [DataMember(Name = "gmf_yhzh")]
        public string Gfyhmczh
        {
            get { return _Gfyhmczh; }
            set { _Gfyhmczh = value; }
        }

        /// <summary>
        /// 购货单位电话或地址
        /// </summary>
        [DataMember(Name = "gmf_dzdh")]
        public string Gfdzdh
        {
            get { return _Gfdzdh; }
            set { _Gfdzdh = value; }
        }

        /// <summary>
        /// 开票人
        /// </summary>
        [DataMember(Name = "kpr")]
        public string Kpr
        {
            get { return _Kpr; }
            set { _Kpr = value; }
        }

        /// <summary>
        /// 收款人
        /// </summary>
        [DataMember(Name = "skr")]
        public virtual string Skr
        {
            // Skr is the only virtual member of this class, so a derived type can override it.
            get { return _Skr; }
            set { _Skr = value; }
        }

        /// <summary>
        /// 复核人
        /// </summary>
        [DataMember(Name = "fhr")]
        public string Fhr
        {
            get { return _Fhr; }
            set { _Fhr = value; }
        }

        /// <summary>
        /// 小写价税合计
        /// </summary>
        [DataMember(Name = "jshj")]
        public string Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        /// <summary>
        /// 小写不含税金额合计
        /// </summary>
        [DataMember(Name = "hjje")]
        public string Hjje
        {
            get { return _Hjje; }
            set { _Hjje = value; }
        }

        /// <summary>
        /// 小写税额合计
        /// </summary>
        [DataMember(Name = "hjse")]
        public string Hjse
        {
            get { return _Hjse; }
            set { _Hjse = value; }
        }

        /// <summary>
        /// 扣除额
        /// </summary>
        [DataMember(Name = "kce")]
        public string Kce
        {
            get { return _Kce; }
            set { _Kce = value; }
        }

        /// <summary>
        /// 发票货物或服务消费信息
        /// </summary>
        [DataMember(Name = "common_fpkj_xmxx")]
        public List<PrisavikEInvoiceGoods> GoodsList
        {
            // Serialized under "common_fpkj_xmxx", with each list entry a PrisavikEInvoiceGoods.
            get { return _Goods; }
            set { _Goods = value; }
        }

        /// <summary>
        /// 购方手机号
        /// </summary>
        [DataMember(Name = "jff_phone")]
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        /// <summary>
        /// 购方邮箱
        /// </summary>
        [DataMember(Name = "jff_email")]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "bz")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

    }
}
