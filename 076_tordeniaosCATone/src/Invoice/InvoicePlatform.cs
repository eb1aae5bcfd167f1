/*
 * Base class for invoice platforms. Subclasses implement OpenEInvoice, and InitInvoice gives them
 * one shared way to copy the area's account, seller and parking-goods settings onto an invoice
 * before it is validated and sent. InitInvoice also normalises buyer fields and computes the tax
 * on each goods line.
 */
using System;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using tordenia.os.Park.Invoice;

namespace tordenia.os.CATone.Invoice
{
    /// <summary>
    /// 开票平台抽象类
    /// 具体开票平台需继承该类
    /// </summary>
    public abstract class InvoicePlatform
    {
        private AreaParamsModel areaParams;
        /// <summary>
        /// 区域参数
        /// </summary>
        public AreaParamsModel AreaParams
        {
            get { return areaParams; }
            set { areaParams = value; }
        }

        /// <summary>
        /// 开具电子发票
        /// </summary>
        /// <param name="einvoice">电子发票信息</param>
        /// <returns></returns>
        public abstract ResResult OpenEInvoice(InvoiceService invoiceService,AreaParamsModel areaParams, EInvoiceModel einvoice);
        /// <summary>
        /// 初始化发票信息
        /// </summary>
        /// <param name="areaParams"></param>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        protected virtual EInvoiceModel InitInvoice(AreaParamsModel areaParams, EInvoiceModel einvoice)
        {
            // Both areaParams.EInvoiceAccount and einvoice.GoodsList must be non-null, because
            // both are dereferenced. The same object is changed in place and returned.
            einvoice.TaxType = 1;
            einvoice.TaxDiskType = areaParams.EInvoiceAccount.TaxDiskType;
            einvoice.PlatformType = areaParams.EInvoiceAccount.PlatformType;
            einvoice.Account = areaParams.EInvoiceAccount.Account;
            einvoice.Password = areaParams.EInvoiceAccount.Password;
            einvoice.Xfnsrsbh = areaParams.TaxPayerID;
            einvoice.Xfmc = areaParams.EInvoiceAccount.SoldName;
            // Each call replaces any previous EInvoiceNo with a fresh value from
            // InvoiceBusiness.GuidToLongID.
            einvoice.EInvoiceNo = InvoiceBusiness.GuidToLongID().ToString();
            einvoice.TaxNoVersion = areaParams.EInvoiceAccount.TaxNoVersion;
            einvoice.SoldAddress = areaParams.EInvoiceAccount.SoldAddress;
            einvoice.SoldTel = areaParams.EInvoiceAccount.SoldTel;
            einvoice.SoldBank = areaParams.EInvoiceAccount.SoldBank;
            einvoice.SoldBankAccount = areaParams.EInvoiceAccount.SoldBankAccount;
            einvoice.Kpr = areaParams.EInvoiceAccount.Kpr;
            einvoice.Skr = areaParams.EInvoiceAccount.Skr;
            einvoice.Fhr = areaParams.EInvoiceAccount.Fhr;
            einvoice.TaxNoVersion = areaParams.EInvoiceAccount.TaxNoVersion;
            // Gfyhmczh is split on spaces or commas and used only when it yields exactly two
            // parts: "BankA,12345" sets Gfyhmc to "BankA" and Gfyhzh to "12345", while "Bank A
            // 12345" gives three parts and is ignored. The split runs before RemoveSpace on
            // Gfyhmczh, so a space separator is still present.
            if (!string.IsNullOrEmpty(einvoice.Gfyhmczh) &&
                einvoice.Gfyhmczh.Split(' ', ',').Count() == 2)
            {
                string[] strings = einvoice.Gfyhmczh.Split(' ', ',');
                einvoice.Gfyhmc = strings[0];
                einvoice.Gfyhzh = strings[1];
            }
            einvoice.Gfmc = SqlUtil.RemoveSpace(einvoice.Gfmc);
            einvoice.Gfnsrsbh = SqlUtil.RemoveSpace(einvoice.Gfnsrsbh);
            einvoice.Gfyhmczh = SqlUtil.RemoveSpace(einvoice.Gfyhmczh);
            einvoice.Gfdzdh = SqlUtil.RemoveSpace(einvoice.Gfdzdh);
            einvoice.Email = SqlUtil.RemoveSpace(einvoice.Email);

            einvoice.TerminalCode = areaParams.EInvoiceAccount.TerminalCode;
            einvoice.EInvoicePollingTimes = areaParams.EInvoiceAccount.EInvoicePollingTimes;
            einvoice.EInvoicePollingInterval = areaParams.EInvoiceAccount.EInvoicePollingInterval;
            einvoice.ClientCertFile = areaParams.EInvoiceAccount.ClientCertFile;
            einvoice.ClientCertFilePsw = areaParams.EInvoiceAccount.ClientCertFilePsw;
            einvoice.ServerCertFile = areaParams.EInvoiceAccount.ServerCertFile;
            einvoice.ServerCertFilePsw = areaParams.EInvoiceAccount.ServerCertFilePsw;
            foreach (EInvoiceGoodsModel item in einvoice.GoodsList)
            {
                item.Code = areaParams.EInvoiceAccount.ParkGoodsCode;
                item.Name = areaParams.EInvoiceAccount.ParkGoodsName;
                item.TaxRate = areaParams.EInvoiceAccount.ParkTaxRate;
                // Amount is treated as tax-inclusive. With Amount 106 and TaxRate 0.06, 106 / 1.06
                // * 0.06 gives a TaxAmount of 6.
                item.TaxAmount = item.Amount / (1 + item.TaxRate) * item.TaxRate;
            }
            // Timestamps already set by the caller are kept. Only those DateUtil.IsEmpty reports
            // as empty get the current time.
            if (DateUtil.IsEmpty(einvoice.CreateTime))
            {
                einvoice.CreateTime = DateTime.Now;
            }
            if (DateUtil.IsEmpty(einvoice.UpdateTime))
            {
                einvoice.UpdateTime = DateTime.Now;
            }
            return einvoice;
        }
    }
}
