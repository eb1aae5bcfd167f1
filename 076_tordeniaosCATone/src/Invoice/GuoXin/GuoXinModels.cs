/*
 * Defines two serializable data contracts whose wire names are fixed by the DataMember Name
 * values: one for invoice data coming back and one for an invoice request. The request type starts
 * with every text member empty and two members preset. Its ParseFrom then fills it from an
 * EInvoiceModel: it takes a request number from GuoXinUtil, copies the party and staff fields, and
 * turns each goods entry into a GuoXinInvoiceInfoDetail. Last, it derives three totals as
 * two-decimal strings. Construct the request first, then call ParseFrom, which mutates and returns
 * that same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using tordenia.os.Park.Invoice;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// Response contract: FPQQLSH and FPLXDM are marked IsRequired, so a data contract deserializer
    /// rejects input lacking either, while the other eight members may be absent.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GuoXinResponseInvoice
    {
        /// <summary>
        /// Filled from whatever the response carries; the request side sets its own FPQQLSH
        /// separately in ParseFrom.
        /// </summary>
        [DataMember(Name = "FPQQLSH", IsRequired = true, EmitDefaultValue = true)]
        public string FPQQLSH { get; set; }

        [DataMember(Name = "FPLXDM", IsRequired = true, EmitDefaultValue = true)]
        public string FPLXDM { get; set; }

        [DataMember(Name = "FP_DM", IsRequired = false, EmitDefaultValue = true)]
        public string FP_DM { get; set; }

        [DataMember(Name = "FP_HM", IsRequired = false, EmitDefaultValue = true)]
        public string FP_HM { get; set; }

        [DataMember(Name = "KPRQ", IsRequired = false, EmitDefaultValue = true)]
        public string KPRQ { get; set; }

        [DataMember(Name = "JYM", IsRequired = false, EmitDefaultValue = true)]
        public string JYM { get; set; }

        [DataMember(Name = "FP_MW", IsRequired = false, EmitDefaultValue = true)]
        public string FP_MW { get; set; }

        [DataMember(Name = "PDF_URL", IsRequired = false, EmitDefaultValue = true)]
        public string PDF_URL { get; set; }

        [DataMember(Name = "OFD_URL", IsRequired = false, EmitDefaultValue = true)]
        public string OFD_URL { get; set; }

        [DataMember(Name = "SP_URL", IsRequired = false, EmitDefaultValue = true)]
        public string SP_URL { get; set; }

        /// <summary>
        /// Sets all ten strings to empty so a freshly built instance never serializes a null; with
        /// EmitDefaultValue true on every member, the empty strings are still written out.
        /// </summary>
        public GuoXinResponseInvoice()
        {
            FPLXDM = "";
            FPQQLSH = "";
            FP_DM = "";
            FP_HM = "";
            FP_MW = "";
            JYM = "";
            KPRQ = "";
            OFD_URL = "";
            PDF_URL = "";
            SP_URL = "";
        }
    }

    /// <summary>
    /// Request contract. The fourteen members marked IsRequired (FPLXDM, FPQQLSH, KPLX, ZSFS,
    /// XSF_NSRSBH, XSF_MC, XSF_DZDH, GMF_MC, KPR, JSHJ, HJJE, HJSE, TSPZ, COMMON_FPKJ_XMXX) must be
    /// present when deserializing, and every member is emitted when serializing.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GuoXinInvoiceInfo
    {
        [DataMember(Name = "FPLXDM", IsRequired = true, EmitDefaultValue = true)]
        public string FPLXDM { get; set; }

        [DataMember(Name = "SBLX", IsRequired = false, EmitDefaultValue = true)]
        public string SBLX { get; set; }

        [DataMember(Name = "FPQQLSH", IsRequired = true, EmitDefaultValue = true)]
        public string FPQQLSH { get; set; }

        [DataMember(Name = "KPLX", IsRequired = true, EmitDefaultValue = true)]
        public string KPLX { get; set; }

        [DataMember(Name = "BMB_BBH", IsRequired = false, EmitDefaultValue = true)]
        public string BMB_BBH { get; set; }

        [DataMember(Name = "ZSFS", IsRequired = true, EmitDefaultValue = true)]
        public string ZSFS { get; set; }

        [DataMember(Name = "XSF_NSRSBH", IsRequired = true, EmitDefaultValue = true)]
        public string XSF_NSRSBH { get; set; }

        [DataMember(Name = "XSF_MC", IsRequired = true, EmitDefaultValue = true)]
        public string XSF_MC { get; set; }

        [DataMember(Name = "XSF_DZDH", IsRequired = true, EmitDefaultValue = true)]
        public string XSF_DZDH { get; set; }

        [DataMember(Name = "XSF_YHZH", IsRequired = false, EmitDefaultValue = true)]
        public string XSF_YHZH { get; set; }

        [DataMember(Name = "GMF_NSRSBH", IsRequired = false, EmitDefaultValue = true)]
        public string GMF_NSRSBH { get; set; }

        [DataMember(Name = "GMF_MC", IsRequired = true, EmitDefaultValue = true)]
        public string GMF_MC { get; set; }

        [DataMember(Name = "GMF_DZDH", IsRequired = false, EmitDefaultValue = true)]
        public string GMF_DZDH { get; set; }

        [DataMember(Name = "GMF_YHZH", IsRequired = false, EmitDefaultValue = true)]
        public string GMF_YHZH { get; set; }

        [DataMember(Name = "GMF_SJH", IsRequired = false, EmitDefaultValue = true)]
        public string GMF_SJH { get; set; }

        [DataMember(Name = "GMF_DZYX", IsRequired = false, EmitDefaultValue = true)]
        public string GMF_DZYX { get; set; }

        [DataMember(Name = "FPT_ZH", IsRequired = false, EmitDefaultValue = true)]
        public string FPT_ZH { get; set; }

        [DataMember(Name = "WX_OPENID", IsRequired = false, EmitDefaultValue = true)]
        public string WX_OPENID { get; set; }

        [DataMember(Name = "KPR", IsRequired = true, EmitDefaultValue = true)]
        public string KPR { get; set; }

        [DataMember(Name = "SKR", IsRequired = false, EmitDefaultValue = true)]
        public string SKR { get; set; }

        [DataMember(Name = "FHR", IsRequired = false, EmitDefaultValue = true)]
        public string FHR { get; set; }

        [DataMember(Name = "YFP_DM", IsRequired = false, EmitDefaultValue = true)]
        public string YFP_DM { get; set; }

        [DataMember(Name = "YFP_HM", IsRequired = false, EmitDefaultValue = true)]
        public string YFP_HM { get; set; }

        [DataMember(Name = "JSHJ", IsRequired = true, EmitDefaultValue = true)]
        public string JSHJ { get; set; }

        [DataMember(Name = "HJJE", IsRequired = true, EmitDefaultValue = true)]
        public string HJJE { get; set; }

        [DataMember(Name = "HJSE", IsRequired = true, EmitDefaultValue = true)]
        public string HJSE { get; set; }

        [DataMember(Name = "KCE", IsRequired = false, EmitDefaultValue = true)]
        public string KCE { get; set; }

        [DataMember(Name = "BZ", IsRequired = false, EmitDefaultValue = true)]
        public string BZ { get; set; }

        [DataMember(Name = "HYLX", IsRequired = false, EmitDefaultValue = true)]
        public string HYLX { get; set; }

        [DataMember(Name = "BY1", IsRequired = false, EmitDefaultValue = true)]
        public string BY1 { get; set; }

        [DataMember(Name = "BY2", IsRequired = false, EmitDefaultValue = true)]
        public string BY2 { get; set; }

        [DataMember(Name = "BY3", IsRequired = false, EmitDefaultValue = true)]
        public string BY3 { get; set; }

        [DataMember(Name = "BY4", IsRequired = false, EmitDefaultValue = true)]
        public string BY4 { get; set; }

        [DataMember(Name = "BY5", IsRequired = false, EmitDefaultValue = true)]
        public string BY5 { get; set; }

        [DataMember(Name = "BY6", IsRequired = false, EmitDefaultValue = true)]
        public string BY6 { get; set; }

        [DataMember(Name = "BY7", IsRequired = false, EmitDefaultValue = true)]
        public string BY7 { get; set; }

        [DataMember(Name = "BY8", IsRequired = false, EmitDefaultValue = true)]
        public string BY8 { get; set; }

        [DataMember(Name = "BY9", IsRequired = false, EmitDefaultValue = true)]
        public string BY9 { get; set; }

        [DataMember(Name = "BY10", IsRequired = false, EmitDefaultValue = true)]
        public string BY10 { get; set; }

        [DataMember(Name = "WX_ORDER_ID", IsRequired = false, EmitDefaultValue = true)]
        public string WX_ORDER_ID { get; set; }

        [DataMember(Name = "WX_APP_ID", IsRequired = false, EmitDefaultValue = true)]
        public string WX_APP_ID { get; set; }

        [DataMember(Name = "ZFB_UID", IsRequired = false, EmitDefaultValue = true)]
        public string ZFB_UID { get; set; }

        [DataMember(Name = "TSPZ", IsRequired = true, EmitDefaultValue = true)]
        public string TSPZ { get; set; }

        [DataMember(Name = "QJ_ORDER_ID", IsRequired = false, EmitDefaultValue = true)]
        public string QJ_ORDER_ID { get; set; }

        [DataMember(Name = "WX_GROUP_ID", IsRequired = false, EmitDefaultValue = true)]
        public string WX_GROUP_ID { get; set; }

        /// <summary>
        /// Item list; ParseFrom rebuilds it from einvoice.GoodsList and sums HJJE and HJSE from it,
        /// so items added before ParseFrom are dropped.
        /// </summary>
        [DataMember(Name = "COMMON_FPKJ_XMXX", IsRequired = true, EmitDefaultValue = true)]
        public List<GuoXinInvoiceInfoDetail> COMMON_FPKJ_XMXX { get; set; }

        /// <summary>
        /// CALLBACK_URL and LSH are the only members the constructor leaves unset and ParseFrom
        /// does not assign them, so unless a caller does they stay null and, with EmitDefaultValue
        /// true, are written as null.
        /// </summary>
        [DataMember(Name = "CALLBACK_URL", IsRequired = false, EmitDefaultValue = true)]
        public string CALLBACK_URL { get; set; }

        [DataMember(Name = "LSH", IsRequired = false, EmitDefaultValue = true)]
        public string LSH { get; set; }

        /// <summary>
        /// Starts every string at empty and the item list at an empty list, so serialization emits
        /// "" rather than null for members nobody fills.
        /// </summary>
        public GuoXinInvoiceInfo()
        {
            BMB_BBH = "";
            BY1 = "";
            BY10 = "";
            BY2 = "";
            BY3 = "";
            BY4 = "";
            BY5 = "";
            BY6 = "";
            BY7 = "";
            BY8 = "";
            BY9 = "";
            BZ = "";
            COMMON_FPKJ_XMXX = new List<GuoXinInvoiceInfoDetail>();
            FHR = "";
            FPQQLSH = "";
            FPT_ZH = "";
            GMF_DZDH = "";
            GMF_DZYX = "";
            GMF_MC = "";
            GMF_NSRSBH = "";
            GMF_SJH = "";
            GMF_YHZH = "";
            HJJE = "";
            HJSE = "";
            HYLX = "";
            JSHJ = "";
            KCE = "";
            KPLX = "";
            KPR = "";
            QJ_ORDER_ID = "";
            SKR = "";
            TSPZ = "";
            WX_APP_ID = "";
            WX_GROUP_ID = "";
            WX_OPENID = "";
            WX_ORDER_ID = "";
            XSF_DZDH = "";
            XSF_MC = "";
            XSF_NSRSBH = "";
            XSF_YHZH = "";
            YFP_DM = "";
            YFP_HM = "";
            ZFB_UID = "";
            ZSFS = "";
            // SBLX and FPLXDM are the only members given non-empty defaults; ParseFrom does not
            // touch them, so a request built through it carries these two values unless a caller
            // changes them afterwards.
            SBLX = "4";
            FPLXDM = "026";
        }

        /// <summary>
        /// Fills this instance from einvoice and returns it. A null einvoice or a null GoodsList
        /// throws before the totals are set; an empty GoodsList yields an empty item list and
        /// totals of "0.00". Members not assigned here, such as BMB_BBH, the BY fields and the WX_
        /// and ZFB_ fields, keep whatever they held before the call.
        /// </summary>
        public GuoXinInvoiceInfo ParseFrom(EInvoiceModel einvoice)
        {
            //单据信息
            FPQQLSH = GuoXinUtil.GetInvoiceReqNo();
            KPLX = "0";// 开票类型：0正票
            ZSFS = "0";// 征税方式：0普通计税 1差额征税

            //购销方
            XSF_NSRSBH = string.IsNullOrEmpty(einvoice.Xfnsrsbh) ? "" : einvoice.Xfnsrsbh;
            // Each IsNullOrEmpty check turns a null source into "", keeping required members such
            // as XSF_MC and GMF_MC non-null.
            XSF_MC = string.IsNullOrEmpty(einvoice.Xfmc) ? "" : einvoice.Xfmc;
            // Joined with a single space even when a part is missing: address "A" with no phone
            // gives "A ", and neither gives " ". This value is replaced further down.
            XSF_DZDH = (string.IsNullOrEmpty(einvoice.SoldAddress) ? "" : einvoice.SoldAddress) + " " + (string.IsNullOrEmpty(einvoice.SoldTel) ? "" : einvoice.SoldTel);
            XSF_YHZH = string.IsNullOrEmpty(einvoice.SoldBankAccount) ? "" : einvoice.SoldBankAccount;
            GMF_MC = string.IsNullOrEmpty(einvoice.Gfmc) ? "" : einvoice.Gfmc;
            GMF_NSRSBH = string.IsNullOrEmpty(einvoice.Gfnsrsbh) ? "" : einvoice.Gfnsrsbh;
            GMF_DZDH = string.IsNullOrEmpty(einvoice.Gfdzdh) ? "" : einvoice.Gfdzdh;
            GMF_YHZH = string.IsNullOrEmpty(einvoice.Gfyhmczh) ? "" : einvoice.Gfyhmczh;
            // GMF_SJH and GMF_DZYX take the Phone and Email properties of einvoice.
            GMF_SJH = string.IsNullOrEmpty(einvoice.Phone) ? "" : einvoice.Phone;
            GMF_DZYX = string.IsNullOrEmpty(einvoice.Email) ? "" : einvoice.Email;

            //开票人 收款人 复核人
            KPR = string.IsNullOrEmpty(einvoice.Kpr) ? "" : einvoice.Kpr;
            SKR = string.IsNullOrEmpty(einvoice.Skr) ? "" : einvoice.Skr;
            FHR = string.IsNullOrEmpty(einvoice.Fhr) ? "" : einvoice.Fhr;

            // Fixed value on every call for this required member.
            TSPZ = "00";

            // These two lines replace the values set earlier, without null checks; string
            // concatenation treats null as empty, so a null SoldTel still yields "A ". XSF_YHZH
            // ends up as SoldBank, a space, then SoldBankAccount, for example "B 123", instead of
            // the account alone.
            XSF_DZDH = einvoice.SoldAddress + " " + einvoice.SoldTel;
            XSF_YHZH = einvoice.SoldBank + " " + einvoice.SoldBankAccount;

            // 明细数据
            COMMON_FPKJ_XMXX = new List<GuoXinInvoiceInfoDetail>();
            // Items keep the order of GoodsList; each goods entry gets a new detail, and whatever
            // detail.ParseFrom returns is what is stored.
            foreach (EInvoiceGoodsModel goods in einvoice.GoodsList)
            {
                GuoXinInvoiceInfoDetail detail = new GuoXinInvoiceInfoDetail();
                COMMON_FPKJ_XMXX.Add(detail.ParseFrom(goods));
            }

            // HJJE and HJSE sum the detail strings XMJE and SE through Convert.ToDecimal, so a
            // value it cannot parse throws a FormatException and aborts the mapping. With XMJE
            // values "9.29" and "2.04", HJJE becomes "11.33"; "F2" pads or rounds to two decimals.
            HJJE = COMMON_FPKJ_XMXX.Sum(item => Convert.ToDecimal(item.XMJE)).ToString("F2");
            HJSE = COMMON_FPKJ_XMXX.Sum(item => Convert.ToDecimal(item.SE)).ToString("F2");
            // JSHJ is summed from the source goods' Amount, not from the details, so it does not
            // depend on how the details compute XMJE and SE; multiplying by 1 leaves each value
            // unchanged. Amounts 10.5 and 2.3 give "12.80".
            JSHJ = einvoice.GoodsList.Sum(item => Convert.ToDecimal(item.Amount) * 1).ToString("F2");
            // Returning this lets a caller build and fill in one expression, as in new
            // GuoXinInvoiceInfo().ParseFrom(model).
            return this;
        }

    }

}
