using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Park.Invoice;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.CATone.Msg;
using tordenia.os.Park.Area;
using tordenia.os.CATone.Device.Gate;
using tordenia.os.CATone.Area;
using tordenia.os.WSProxy;
using tordenia.os.Park.Order;
using System.Threading;
using System.Data.SqlClient;
using System.Data;
using tordenia.os.Park.Sql;
using System.Web;
using tordenia.os.CATone.Invoice.Prisavik;
using tordenia.os.CATone.Invoice.Ums;
using tordenia.os.CATone.Invoice.NuoNuo;
using tordenia.os.CATone.Invoice.GuoXin;
using tordenia.os.CATone.Invoice.TCIS;
using tordenia.os.CATone.Invoice.PrisaVikJiuFu;
using tordenia.os.Util.CaCenter;
using tordenia.os.CATone.Invoice.NuoNuoSdk;

namespace tordenia.os.CATone.Invoice
{
    public class InvoiceBusiness : InvoiceService
    {
        private tordenia.os.Park.Invoice.InvoiceService _invoiceService;
        tordenia.os.Park.Invoice.InvoiceService InvoiceService
        {
            get
            {
                if (_invoiceService == null)
                {
                    _invoiceService = ObjectFactory.GetService<tordenia.os.Park.Invoice.InvoiceService>();
                }
                return _invoiceService;
            }
        }

        private tordenia.os.CATone.Msg.MsgDao _msgDao;
        tordenia.os.CATone.Msg.MsgDao MsgDao
        {
            get
            {
                if (_msgDao == null)
                {
                    _msgDao = ObjectFactory.GetDao<MsgDao>();
                }
                return _msgDao;
            }
        }

        private tordenia.os.Pub.SysInfoSet.SysInfoSetDao _sysInfoSetDao;
        tordenia.os.Pub.SysInfoSet.SysInfoSetDao SysInfoSetDao
        {
            get
            {
                if (_sysInfoSetDao == null)
                {
                    _sysInfoSetDao = ObjectFactory.GetDao<SysInfoSetDao>();
                }
                return _sysInfoSetDao;
            }
        }

        private tordenia.os.Park.Invoice.EInvoiceDao _einvoiceDao;
        tordenia.os.Park.Invoice.EInvoiceDao EInvoiceDao
        {
            get
            {
                if (_einvoiceDao == null)
                {
                    _einvoiceDao = ObjectFactory.GetDao<EInvoiceDao>();
                }
                return _einvoiceDao;
            }
        }

        public bool UpdateEInvoiceRed(long einvoiceId)
        {
            return InvoiceService.UpdateEInvoiceRed(einvoiceId);            
        }

        #region 电子发票
        public ResResult GetEInvoice(long einvoiceId)
        {
            return InvoiceService.GetEInvoice(einvoiceId);
        }

        public ResResult GetEInvoiceByEInvoiceNo(string ienvoiceNo)
        {
            return InvoiceService.GetEInvoiceByEInvoiceNo(ienvoiceNo);
        }

        public ResResult GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat)
        {
            return InvoiceService.GetEInvoiceList(condition, queryFormat);
        }

        public ResResult GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat)
        {
            return InvoiceService.GetRedEInvoiceList(condition, queryFormat);
        }

        public ResResult AddEInvoice(EInvoiceModel einvoice)
        {
            return InvoiceService.AddEInvoice(einvoice);
        }
        public ResResult AddRedEInvoice(RedEInvoiceModel einvoice)
        {
            return InvoiceService.AddRedEInvoice(einvoice);
        }

        public ResResult UpdateRedEInvoice(long einvoiceId, int areaId, int status, string billNo, string billUuid)
        {
            return InvoiceService.UpdateRedEInvoice(einvoiceId, areaId, status, billNo, billUuid);
        }
        public ResResult UpdateEInvoice(EInvoiceModel einvoice)
        {
            return InvoiceService.UpdateEInvoice(einvoice);
        }

        public ResResult DeleteEInvoice(long einvoiceId)
        {
            return InvoiceService.DeleteEInvoice(einvoiceId);
        }

        /// <summary>
        /// 当车场因网络等原因没有收到开票结果时，手工更新时调用
        /// </summary>
        /// <returns></returns>
        public ResResult UpdateEInvoiceOpenResult(long einvoiceId)
        {
            ResResult result = new ResResult();
            AreaParamsModel areaParams = new AreaParamsModel();

            try
            {
                EInvoiceModel eInvoice = EInvoiceDao.GetEInvoice(einvoiceId);

                if (eInvoice == null)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = string.Format("开票结果更新出现错误：获取发票记录信息为空，【einvoiceId={0}】", einvoiceId);
                    Logger.GetRoot().Error(string.Format("开票结果更新出现错误：获取发票记录信息为空，【einvoiceId={0}】", einvoiceId));
                    return result;
                }

                // Status 1 is the issued state; returning early keeps the update, message and park
                // notice from being sent twice.
                if (eInvoice.Status == 1)//已开票直接返回，不用重复处理
                {
                    result.ErrCode = 0;
                    result.ErrMsg = "发票开票成功";
                    return result;
                }
                // Platform credentials for Guoxin, Ums and NuoNuoSdk are read from the current
                // area settings, not from the stored record.
                areaParams = WSProxyFactory.GetAreaParams(eInvoice.AreaID);

                switch (eInvoice.PlatformType)
                {
                    case (int)EInvoicePlatformType.TCIS:
                        TCISService tcisService = ObjectFactory.GetService<TCISService>();
                        TCISEInvoiceQueryResponse tcisQueryResp = tcisService.QueryEInvoice(eInvoice.Account, "", eInvoice.Xfnsrsbh, eInvoice.OtherEInvoiceID) as TCISEInvoiceQueryResponse;
                        // The helper writes the queried result into eInvoice; success is judged
                        // only from the status it leaves behind.
                        TCISUtil.GetEInvoiceOpenResponse(tcisQueryResp, eInvoice);
                       
                        if (eInvoice.Status != 1)
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = tcisQueryResp == null ? "查询失败" : tcisQueryResp.ErrMsg;
                        }
                        break;
                    case (int)EInvoicePlatformType.Prisavik://百望云                   
                        PrisavikService prisavikService = ObjectFactory.GetService<PrisavikService>();
                        PrisavikResponse prisavikQueryResp = prisavikService.QueryEInvoice(eInvoice.Account, "", eInvoice.Xfnsrsbh, eInvoice.EInvoiceNo, eInvoice.OtherEInvoiceID);
                        PrisavikUtil.GetEInvoiceOpenResponse(prisavikQueryResp, eInvoice);
                        if (eInvoice.Status != 1)
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = prisavikQueryResp == null ? "查询失败" : prisavikQueryResp.ErrMsg;
                        }
                        break;
                    case (int)EInvoicePlatformType.PrisaVikJiuFu://百望九垣
                        PrisaVikJiuFuService prisaVikJiuFuService = ObjectFactory.GetService<PrisaVikJiuFuService>();
                        var prisaVikJiuFuQueryResp = prisaVikJiuFuService.Query(eInvoice.Xfnsrsbh, eInvoice.TerminalCode, eInvoice.OtherEInvoiceID);
                        // Code 0 is the only success value; any other code or a null reply leaves
                        // the status unchanged.
                        if (prisaVikJiuFuQueryResp != null && prisaVikJiuFuQueryResp.Code == 0)
                        {
                            eInvoice.Status = (int)InvoiceStatus.已开票;
                            eInvoice.EInvoiceCode = prisaVikJiuFuQueryResp.Data.Fpdm;
                            eInvoice.EInvoiceNumber = prisaVikJiuFuQueryResp.Data.Fphm;
                            eInvoice.CreateTime = DateUtil.FromLongText(prisaVikJiuFuQueryResp.Data.Kprq);
                            eInvoice.URL = prisaVikJiuFuQueryResp.Data.Ewm;
                        }
                        else
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = prisaVikJiuFuQueryResp == null ? "查询失败" : prisaVikJiuFuQueryResp.Msg;
                        }
                        break;
                    case (int)EInvoicePlatformType.NuoNuo://诺诺
                        var nuoNuoService = ObjectFactory.GetService<NuoNuoService>();
                        var nuoNuoQueryRes = nuoNuoService.QueryEinvoice(eInvoice.Account, eInvoice.OtherEInvoiceID, 1, 0);
                        // Counted as issued only when the call succeeds, the first list item has a
                        // download URL and its status text is "2".
                        if (nuoNuoQueryRes.Result == "success" && !string.IsNullOrEmpty(nuoNuoQueryRes.List[0].CUrl) && nuoNuoQueryRes.List[0].CStatus == "2")
                        {
                            NuoNuoUtil.GetEInvoiceOpenResponse(nuoNuoQueryRes, eInvoice);
                            eInvoice.Status = (int)InvoiceStatus.已开票;
                        }
                        else
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = string.IsNullOrEmpty(nuoNuoQueryRes.ErrorMsg) ? "查询失败" : nuoNuoQueryRes.ErrorMsg;
                        }
                        break;
                    case (int)EInvoicePlatformType.Guoxin://国信天成
                        var guoxinService = ObjectFactory.GetService<GuoXinService>();
                        var guoxinQueryRes = guoxinService.QueryEinvocie(eInvoice.Account, eInvoice.AreaID.ToString(),
                            areaParams.EInvoiceAccount.ClientCertFile, areaParams.EInvoiceAccount.ServerCertFile, areaParams.EInvoiceAccount.ClientCertFilePsw, eInvoice.OtherEInvoiceID, eInvoice.Xfnsrsbh);
                        // Return code "0000" marks success; the content is Base64 UTF-8 text that
                        // GuoXinUtil parses into the record.
                        if (guoxinQueryRes.Interface.returnStateInfo.returnCode == "0000")
                        {
                            eInvoice.Status = (int)InvoiceStatus.已开票;
                            var data = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(guoxinQueryRes.Interface.Data.content));
                            GuoXinUtil.GetQueryModel(eInvoice, data);
                        }
                        break;

                    case (int)EInvoicePlatformType.Ums:
                        var umsservice = ObjectFactory.GetService<UmsEInvoiceService>();
                        var umsQueryRes = umsservice.QueryEInvoice(
                                areaParams.EInvoiceAccount.MsgSrc, areaParams.EInvoiceAccount.Password,
                                areaParams.EInvoiceAccount.Account, areaParams.EInvoiceAccount.TerminalCode,
                                eInvoice.EInvoiceNo, eInvoice.CreateTime, 1, 0);
                        UmsEInvoiceUtil.GetEInvoiceQueryResponse(umsQueryRes, eInvoice);
                        // An accepted query with the invoice still in progress turns into the
                        // mailed-notice state and returns code 0x201, which callers treat as
                        // pending rather than failed.
                        if (umsQueryRes.ErrCode == "SUCCESS" && eInvoice.Status == (int)InvoiceStatus.开具中)
                        {
                            eInvoice.Status = (int)InvoiceStatus.邮件通知;
                            result.ErrCode = 0x201;
                            result.ErrMsg = "系统后台正在开具发票，请等待邮件通知";
                        }
                        else if (eInvoice.Status != 1)
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = umsQueryRes.ErrMsg;
                        }
                        break;
                    case (int)EInvoicePlatformType.NuoNuoSdk:
                        var nuoNuoSdkService = ObjectFactory.GetService<NuoNuoSdkService>();
                        var serialNos = new List<string>();
                        serialNos.Add(eInvoice.OtherEInvoiceID);
                        var nuoNuoSdkQueryReq = new NuoNuoSdkQueryRequest()
                        {
                            SerialNos = serialNos,
                            IsOfferInvoiceDetail = "0"
                        };

                        var nuoNuoSdkQueryRes = nuoNuoSdkService.QueryEinvoice(nuoNuoSdkQueryReq,
                          areaParams.EInvoiceAccount.AppKey, areaParams.EInvoiceAccount.AppSecret,
                          areaParams.EInvoiceAccount.AccessToken, areaParams.EInvoiceAccount.Account, 1, 0);
                        NuoNuoSdkUtil.GetEInvoiceQueryResponse(nuoNuoSdkQueryRes, eInvoice);
                        if (nuoNuoSdkQueryRes.Code == "E0000" && eInvoice.Status == (int)InvoiceStatus.开具中)
                        {
                            eInvoice.Status = (int)InvoiceStatus.邮件通知;
                            result.ErrCode = 0x201;
                            result.ErrMsg = "系统后台正在开具发票，请等待邮件通知";
                        }
                        else if (eInvoice.Status != 1)
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = nuoNuoSdkQueryRes.Describe;
                        }
                        break;
                }
                // Only a newly issued invoice is saved and announced; pending, failed and mailed
                // states leave the record as it was.
                if (eInvoice.Status == (int)InvoiceStatus.已开票)
                {
                    UpdateEInvoice(eInvoice);
                    NofifyMessage(eInvoice, areaParams);                    

                    // The park notice runs on a background thread so a slow park endpoint does not
                    // hold up the caller; its errors are logged inside NotifyParkOpenResult.
                    new Thread(delegate()
                    {
                        NotifyParkOpenResult(eInvoice);
                    }) { IsBackground = true }.Start();
                }
            }
            catch (CAException ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error("开票结果更新出现错误: " + ex.Message);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "开票结果更新出现错误: " + ex.Message;
                Logger.GetRoot().Error("开票结果更新出现错误: ", ex);
            }
            return result;
        }

        /// <summary>
        /// 开具电子发票并通知车场
        /// </summary>
        /// <param name="einvoiceModel"></param>
        /// <returns></returns>
        public ResResult OpenEinvoiceAndNotify(EInvoiceModel einvoiceModel)
        {
            ResResult ret = new ResResult();
            // The park is notified only when the open returned code 0; a 0x201 pending result
            // sends no notice.
            ret = OpenEInvoice(einvoiceModel);
            if (ret.ErrCode == 0)
            {
                // The try only covers starting the thread; a failure inside NotifyParkOpenResult
                // never reaches this catch.
                try
                {
                    //通知车场
                    new Thread(delegate()
                    {
                        NotifyParkOpenResult(einvoiceModel);
                    }) { IsBackground = true }.Start();
                }
                catch (Exception ex)
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = "开票成功，但通知车场电子发票开票结果失败：" + ex.Message;
                    Logger.GetRoot().Error("开票成功，但通知车场电子发票开票结果失败：" + ex.Message);
                }
            }
            return ret;
        }

        public ResResult OpenEInvoice(EInvoiceModel einvoice)
        {
            if (string.IsNullOrEmpty(einvoice.Gfmc))
            {
                return new ResResult(1, "购方纳税人名称为空");
            }

            if (einvoice.GoodsList == null || einvoice.GoodsList.Count == 0)
            {
                return new ResResult(1, "商品列表为空");
            }

            ResResult result = new ResResult();

            InvoicePlatform platform = null;

            AreaParamsModel areaparams = null;
            try
            {
                //取车场配置参数
                areaparams = WSProxyFactory.GetAreaParams(einvoice.AreaID);

                // Guoxin, Ums and NuoNuoSdk hand the whole open to their platform class and return
                // its result directly, skipping the record save, the second switch and
                // AfterOpenEInvoice below.
                switch (areaparams.EInvoiceAccount.PlatformType)
                {
                    case (int)EInvoicePlatformType.Guoxin:
                        platform = InvoicePlatformFactory.CreateInvoicePlatform<InvoicePlatformGuoXin>();
                        return platform.OpenEInvoice(this, areaparams, einvoice);
                    case (int)EInvoicePlatformType.Ums:
                        platform = InvoicePlatformFactory.CreateInvoicePlatform<InvoicePlatformUms>();
                        return platform.OpenEInvoice(this, areaparams, einvoice);

                    case (int)EInvoicePlatformType.NuoNuoSdk:
                        platform = InvoicePlatformFactory.CreateInvoicePlatform<InvoicePlatformNuoNuoSdk>();
                        return platform.OpenEInvoice(this, areaparams, einvoice);

                    default:
                        // NuoNuo is exempt from the account and password checks; every other
                        // platform reaching this branch needs both.
                        if (areaparams.EInvoiceAccount.PlatformType != (int)EInvoicePlatformType.NuoNuo)
                        {
                            if (areaparams.EInvoiceAccount == null || string.IsNullOrEmpty(areaparams.EInvoiceAccount.Account))
                            {
                                return new ResResult(1, "未设置电子发票平台账号");
                            }
                            if (areaparams.EInvoiceAccount == null || string.IsNullOrEmpty(areaparams.EInvoiceAccount.Password))
                            {
                                return new ResResult(1, "未设置电子发票平台密码");
                            }
                        }

                        if (string.IsNullOrEmpty(areaparams.EInvoiceAccount.ParkGoodsCode))
                        {
                            return new ResResult(1, "未设置电子发票停车费的商品编码");
                        }
                        if (string.IsNullOrEmpty(areaparams.EInvoiceAccount.ParkGoodsName))
                        {
                            return new ResResult(1, "未设置电子发票停车费的商品名称");
                        }

                        if (areaparams.EInvoiceAccount.PlatformType == (int)EInvoicePlatformType.PrisaVikJiuFu)
                        {
                            if (string.IsNullOrEmpty(areaparams.EInvoiceAccount.SoldAddress))
                            {
                                return new ResResult(1, "未设置地址电话");
                            }
                            if (string.IsNullOrEmpty(areaparams.EInvoiceAccount.SoldBankAccount))
                            {
                                return new ResResult(1, "未设置开户行及账号");
                            }
                        }
                        // Only NuoNuo requires a buyer email here.
                        if (areaparams.EInvoiceAccount.PlatformType == (int)EInvoicePlatformType.NuoNuo)
                        {
                            if (string.IsNullOrEmpty(einvoice.Email))
                            {
                                return new ResResult(1, "邮箱地址为空");
                            }
                        }

                        einvoice.TaxType = 1;//目前认为都是1普通发票
                        einvoice.TaxDiskType = areaparams.EInvoiceAccount.TaxDiskType;
                        einvoice.PlatformType = areaparams.EInvoiceAccount.PlatformType;
                        einvoice.Account = areaparams.EInvoiceAccount.Account;
                        einvoice.Xfnsrsbh = areaparams.TaxPayerID;
                        einvoice.Xfmc = areaparams.EInvoiceAccount.SoldName;
                        // The record number comes from a fresh Guid each call, so a retried open
                        // gets a new number and is not matched to an earlier attempt.
                        einvoice.EInvoiceNo = GuidToLongID().ToString();
                        einvoice.TaxNoVersion = areaparams.EInvoiceAccount.TaxNoVersion;
                        einvoice.SoldAddress = areaparams.EInvoiceAccount.SoldAddress;
                        einvoice.SoldTel = areaparams.EInvoiceAccount.SoldTel;
                        einvoice.SoldBank = areaparams.EInvoiceAccount.SoldBank;
                        einvoice.SoldBankAccount = areaparams.EInvoiceAccount.SoldBankAccount;
                        einvoice.Kpr = areaparams.EInvoiceAccount.Kpr;
                        einvoice.Skr = areaparams.EInvoiceAccount.Skr;
                        einvoice.Fhr = areaparams.EInvoiceAccount.Fhr;
                        // Buyer fields are stripped of spaces before saving, so the stored record
                        // and the request sent to the platform carry the same cleaned values.
                        einvoice.Gfmc = SqlUtil.RemoveSpace(einvoice.Gfmc);
                        einvoice.Gfnsrsbh = SqlUtil.RemoveSpace(einvoice.Gfnsrsbh);
                        einvoice.Gfyhmczh = SqlUtil.RemoveSpace(einvoice.Gfyhmczh);
                        einvoice.Gfdzdh = SqlUtil.RemoveSpace(einvoice.Gfdzdh);
                        einvoice.Email = SqlUtil.RemoveSpace(einvoice.Email);
                        einvoice.TerminalCode = areaparams.EInvoiceAccount.TerminalCode;
                        einvoice.EInvoicePollingTimes = areaparams.EInvoiceAccount.EInvoicePollingTimes;
                        einvoice.EInvoicePollingInterval = areaparams.EInvoiceAccount.EInvoicePollingInterval;
                        // Zero means not configured; the defaults give 3 polls 2 apart, and these
                        // two values are handed to the NuoNuo result query below.
                        if (einvoice.EInvoicePollingTimes == 0)
                        {
                            einvoice.EInvoicePollingTimes = 3;
                        }
                        if (einvoice.EInvoicePollingInterval == 0)
                        {
                            einvoice.EInvoicePollingInterval = 2;
                        }

                        foreach (EInvoiceGoodsModel goodsModel in einvoice.GoodsList)
                        {
                            goodsModel.Code = areaparams.EInvoiceAccount.ParkGoodsCode;
                            goodsModel.Name = areaparams.EInvoiceAccount.ParkGoodsName;
                            goodsModel.TaxRate = areaparams.EInvoiceAccount.ParkTaxRate;
                            // Tax is backed out of a tax-inclusive amount: with Amount 106 and
                            // TaxRate 0.06, TaxAmount = 106 / 1.06 * 0.06 = 6.
                            goodsModel.TaxAmount = goodsModel.Amount / (1 + goodsModel.TaxRate) * goodsModel.TaxRate;
                        }

                        // The record is saved as in progress before any platform call, so a crash
                        // after this point still leaves a row whose result can be re-queried by
                        // UpdateEInvoiceOpenResult.
                        einvoice.Status = (int)InvoiceStatus.开具中;
                        //保存开票信息
                        result = AddEInvoice(einvoice);
                        break;
                }
            }
            catch (Exception ex)
            {
                result = new ResResult(1, "完善电子发票记录时出现错误");
                Logger.GetRoot().Error("完善电子发票记录时出现错误", ex);
            }

            try
            {
                // A failed validation or save skips the platform call, but AfterOpenEInvoice still
                // runs with the failed result.
                if (result.ErrCode == 0)
                {
                    switch (einvoice.PlatformType)
                    {
                        case (int)EInvoicePlatformType.TCIS:
                            TCISService tcisService = ObjectFactory.GetService<TCISService>();
                            TCISResponse tcisResp = tcisService.OpenEInvoice(TCISUtil.ConvertToEInvoiceOpenRequest(einvoice) as TCISRequest);
                            TCISUtil.GetEInvoiceOpenResponse(tcisResp, einvoice);
                            if (einvoice.Status != 1)
                            {
                                result.ErrCode = 1;
                                result.ErrMsg = tcisResp.ErrMsg;
                            }
                            break;
                        case (int)EInvoicePlatformType.Prisavik://百望云
                            PrisavikService prisavikService = ObjectFactory.GetService<PrisavikService>();
                            PrisavikResponse prisavikResp = prisavikService.OpenEInvoice(PrisavikUtil.ConvertToEInvoiceOpenRequest(einvoice) as PrisavikRequest);
                            PrisavikUtil.GetEInvoiceOpenResponse(prisavikResp, einvoice);                            
                            if (einvoice.Status != 1)
                            {
                                result.ErrCode = 1;
                                result.ErrMsg = prisavikResp.ErrMsg;
                            }
                            break;

                        case (int)EInvoicePlatformType.PrisaVikJiuFu://百望九垣
                            PrisaVikJiuFuService prisaVikJiuFuService = ObjectFactory.GetService<PrisaVikJiuFuService>();
                            PrisaVikJiuFuEInvoiceOpenResponse prisaVikJiuFuRes = prisaVikJiuFuService.OpenEInvoice(PrisaVikJiuFuUtil.ConvertToEInvoiceOpenRequest(einvoice) as PrisaVikJiuFuRequest);
                            PrisaVikJiuFuUtil.GetEInvoiceOpenResponse(prisaVikJiuFuRes,einvoice);
                            if (prisaVikJiuFuRes.Code==0)
                            {
                                einvoice.Status =1;
                                result.ErrCode = 0;
                            }
                            else
                            {
                                result.ErrCode = 1;
                                result.ErrMsg = prisaVikJiuFuRes.Msg;
                            }
                            break;
                        case (int)EInvoicePlatformType.NuoNuo://诺诺
                            var nuoNuoService = ObjectFactory.GetService<NuoNuoService>();
                            var nuonuoOpenRes = nuoNuoService.OpenEInvoice(NuoNuoUtil.ConvertToEInvoiceOpenRequest(einvoice, areaparams.EInvoiceAccount.TerminalCode));
                            var queryInvRes = new NuoNuoResponse();
                            if (nuonuoOpenRes.Status == "0000")
                            {
                                queryInvRes = nuoNuoService.QueryEinvoice(einvoice.Account, nuonuoOpenRes.Fpqqlsh, einvoice.EInvoicePollingTimes, einvoice.EInvoicePollingInterval);

                                if (queryInvRes.Result == "success" && !string.IsNullOrEmpty(queryInvRes.List[0].CUrl) && queryInvRes.List[0].CStatus == "2")
                                {
                                    NuoNuoUtil.GetEInvoiceOpenResponse(queryInvRes, einvoice);
                                    einvoice.Status = (int)InvoiceStatus.已开票;
                                    result.ErrCode = 0;
                                }
                                else
                                {
                                    result.ErrCode = 1;
                                    result.ErrMsg = string.IsNullOrEmpty(queryInvRes.ErrorMsg) ? "开票失败" : queryInvRes.ErrorMsg;
                                }
                            }
                            else
                            {
                                result.ErrCode = 1;
                                result.ErrMsg = nuonuoOpenRes.Message;
                            }
                            break;

                        default:
                            // An unknown platform returns here without AfterOpenEInvoice, so the
                            // in-progress record saved above is left in place.
                            return new ResResult(1, "不支持的发票平台");
                    }
                }
            }
            catch (Exception ex)
            {
                result = new ResResult(1, "添加电子发票记录时出现错误");
                Logger.GetRoot().Error("添加电子发票记录时出现错误", ex);
            }

            // Runs on success and failure alike: a record whose status is not a final or mailed
            // state is deleted there when it has an ID.
            AfterOpenEInvoice(einvoice, areaparams, result);

            return result;
        }

      

        /// <summary>
        /// 红冲功能接口
        /// </summary>
        /// <param name="eInvoice">eInvoice</param>
        /// <param name="areaParams">areaParams</param>
        /// <returns></returns>
        public ResResult InvoiceRed(EInvoiceModel eInvoice, AreaParamsModel areaParams)
        {
            var result = new ResResult();
            var orderService = ObjectFactory.GetService<OrderService>();
            try
            {                
                // 插入红冲表
                RedEInvoiceModel redModel = new RedEInvoiceModel();
                redModel.EInvoiceID = eInvoice.EInvoiceID;
                redModel.Status = 0;
                redModel.BillId = eInvoice.OrderNos;
                redModel.CreateTime = DateTime.Now;

                // The bill ID is replaced by the order number looked up for this invoice; the
                // OrderNos value set just above does not survive.
                var orderNo = orderService.GetOrderNoByEinvoiceId(areaParams.AreaID, eInvoice.EInvoiceID);
                redModel.BillId = orderNo;
                redModel.EInvoiceCode = eInvoice.EInvoiceCode;
                redModel.EInvoiceNumber = eInvoice.EInvoiceNumber;
                redModel.LicensePlate = eInvoice.LicensePlate;
                // The red record is saved before the platform request, so a failed request still
                // leaves a row with status 0.
                result = AddRedEInvoice(redModel);
                if (result.ErrCode != 0)
                {
                    return result;
                }

                #region 开具红冲申请单
                NuoNuoSdkSaveInvoiceRedConfirmRequest saveReq = new NuoNuoSdkSaveInvoiceRedConfirmRequest();
                saveReq.BillId = orderNo;
                saveReq.BlueInvoiceLine = "pc";
                saveReq.ApplySource = "0";
                saveReq.BlueElecInvoiceNumber = eInvoice.EInvoiceNumber;
                saveReq.SellerTaxNo = areaParams.EInvoiceAccount.Account;
                saveReq.SellerName = eInvoice.Xfmc;
                saveReq.BuyerName = eInvoice.Gfmc;
                saveReq.RedReason = "2";

                var nuoNuoSdkService = ObjectFactory.GetService<NuoNuoSdkService>();
                var nuoNuoSdkSaveRes = nuoNuoSdkService.SaveInvoiceRedConfirm(saveReq,
                    areaParams.EInvoiceAccount.Account,
                    areaParams.EInvoiceAccount.AppKey, areaParams.EInvoiceAccount.AppSecret,
                    areaParams.EInvoiceAccount.AccessToken);

                // Polling for the red confirmation starts only when the request is accepted;
                // otherwise result keeps the save outcome, which is code 0.
                if (nuoNuoSdkSaveRes.Code == "E0000")
                {
                    QueryInvoiceRedConfirm(eInvoice, areaParams, nuoNuoSdkSaveRes.Result, areaParams.EInvoiceAccount.Account);
                    result.ErrCode = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                result = new ResResult(1, ex.Message);
                Logger.GetRoot().Error("电子发票红冲时出现错误", ex);
            }
            return result;
        }
        public void QueryInvoiceRedConfirm(EInvoiceModel einvoice, AreaParamsModel areaParams, string billId, string taxnum)
        {
            // Runs on a background thread, so InvoiceRed returns before the reversal result is
            // known; errors are only logged.
            new Thread(delegate()
            {
                try
                {
                    string paramBillNo = "";
                    string paramBillUuid = "";
                    NuoNuoSdkQueryResponse nuoNuoSdkQueryResp = null;
                    int pollingTimes = 3;
                    int pollingInterval = 2;
                    // Only positive settings override the 3 polls / interval 2 defaults; zero or
                    // negative values keep the defaults.
                    if (areaParams.EInvoiceAccount.EInvoicePollingTimes > 0)
                    {
                        pollingTimes = areaParams.EInvoiceAccount.EInvoicePollingTimes;
                    }
                    if (areaParams.EInvoiceAccount.EInvoicePollingInterval > 0)
                    {
                        pollingInterval = areaParams.EInvoiceAccount.EInvoicePollingInterval;
                    }

                    var queryReq = new NuoNuoSdkQueryInvoiceRedConfirmRequest();
                    queryReq.Identity = "0";
                    queryReq.BillStatus = "01";
                    queryReq.BillId = billId;
                    var nuoNuoSdkService = ObjectFactory.GetService<NuoNuoSdkService>();
                    var nuoNuoSdkQueryRes = nuoNuoSdkService.QueryInvoiceRedConfirm(queryReq, areaParams.EInvoiceAccount.AppKey,
                        areaParams.EInvoiceAccount.AppSecret, areaParams.EInvoiceAccount.AccessToken, taxnum, pollingTimes, pollingInterval);

                    var queryEInvoiceReq = new NuoNuoSdkQueryRequest();

                    // No serial number on the confirmation means no red invoice exists yet, so one
                    // is issued from the notice's bill number.
                    if (nuoNuoSdkQueryRes.Code != "E0000" || (string.IsNullOrWhiteSpace(nuoNuoSdkQueryRes.Result.List[0].InvoiceSerialNum)))
                    {
                        var nuoNuoSdkFastInvoiceRedReq = new NuoNuoSdkFastInvoiceRedRequest();
                        //开具红冲蓝票的订单编号（防止重复开具）
                        nuoNuoSdkFastInvoiceRedReq.OrderNo = "CA" + nuoNuoSdkQueryRes.Result.List[0].BillNo;
                        nuoNuoSdkFastInvoiceRedReq.TaxNum = taxnum;
                        // 电子发票号码
                        nuoNuoSdkFastInvoiceRedReq.ElecInvoiceNumber = einvoice.EInvoiceNumber;
                        //红字发票通知单编号
                        nuoNuoSdkFastInvoiceRedReq.BillNo = nuoNuoSdkQueryRes.Result.List[0].BillNo;
                        nuoNuoSdkFastInvoiceRedReq.BillUuid = nuoNuoSdkQueryRes.Result.List[0].BillUuid;

                        paramBillNo = nuoNuoSdkQueryRes.Result.List[0].BillNo;
                        paramBillUuid = nuoNuoSdkQueryRes.Result.List[0].BillUuid;
                        var fastRedRes = nuoNuoSdkService.FastInvoiceRed(nuoNuoSdkFastInvoiceRedReq, areaParams.EInvoiceAccount.AppKey,
                           areaParams.EInvoiceAccount.AppSecret, areaParams.EInvoiceAccount.AccessToken);
                        if (fastRedRes.Code == "E0000" && !string.IsNullOrWhiteSpace(fastRedRes.Result.InvoiceSerialNum))
                        {
                            var serialNos = new List<string>();
                            serialNos.Add(fastRedRes.Result.InvoiceSerialNum);
                            queryEInvoiceReq.SerialNos = serialNos;
                            queryEInvoiceReq.IsOfferInvoiceDetail = "0";
                            nuoNuoSdkQueryResp = nuoNuoSdkService.QueryEinvoice(queryEInvoiceReq, areaParams.EInvoiceAccount.AppKey,
                              areaParams.EInvoiceAccount.AppSecret, areaParams.EInvoiceAccount.AccessToken,
                              taxnum, pollingTimes, pollingInterval);
                        }
                    }
                    else if(nuoNuoSdkQueryRes.Code == "E0000" || nuoNuoSdkQueryRes.Result.List[0].OpenStatus == "1") //已开票（如果是），则补偿红字非蓝字的申请单状态
                    {
                        var serialNos = new List<string>();
                        serialNos.Add(nuoNuoSdkQueryRes.Result.List[0].InvoiceSerialNum);
                        queryEInvoiceReq.SerialNos = serialNos;
                        queryEInvoiceReq.IsOfferInvoiceDetail = "0";
                        nuoNuoSdkQueryResp = nuoNuoSdkService.QueryEinvoice(queryEInvoiceReq, areaParams.EInvoiceAccount.AppKey,
                          areaParams.EInvoiceAccount.AppSecret, areaParams.EInvoiceAccount.AccessToken,
                          taxnum, pollingTimes, pollingInterval);
                    }

                    if (nuoNuoSdkQueryResp != null && nuoNuoSdkQueryResp.Code == "E0000")
                    {
                        int status;
                        // Status "2" is issued red; "20" and "21" are in progress; "22" and "24"
                        // failed; any other value marks the red record failed and leaves the
                        // invoice status unchanged.
                        switch (nuoNuoSdkQueryResp.Result[0].Status)
                        {
                            case "2":
                                status = (int)RedInvoStatus.已开红票;
                                einvoice.Status = (int)InvoiceStatus.已冲红;
                                // The invoice row is flagged as reversed only on the issued
                                // branch.
                                UpdateEInvoiceRed(einvoice.EInvoiceID);
                                break;
                            case "20":
                            case "21":
                                status = (int)RedInvoStatus.开具中;
                                einvoice.Status = (int)InvoiceStatus.发票冲红中;
                                break;
                            case "22":
                            case "24":
                                einvoice.Status = (int)InvoiceStatus.冲红失败;
                                status = (int)RedInvoStatus.开具失败;
                                break;
                            default:
                                status = (int)RedInvoStatus.开具失败;
                                break;
                        }
                        UpdateRedEInvoice(einvoice.EInvoiceID, areaParams.AreaID, status, paramBillNo, paramBillUuid);
                        // The park is notified of every queried outcome, including in-progress and
                        // failed.
                        NotifyEinvoiceRedResult(einvoice.OrderNos, Convert.ToInt32(einvoice.EInvoiceID), areaParams.AreaID);
                    }                    
                    else
                    {
                        // When no query result came back the red record is marked failed, and the
                        // park is not notified.
                        UpdateRedEInvoice(einvoice.EInvoiceID, areaParams.AreaID, (int)RedInvoStatus.开具失败, paramBillNo, paramBillUuid);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format(
                        "车场【{0}】用户【{1}】发送开具电子发票成功通知到公众号、生活号、车安通APP时出现错误。", einvoice.AreaID, einvoice.UserID), ex);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 批量更新电子发票记录中的发票代码、号码及状态
        /// </summary>
        /// <returns></returns>
        public ResResult UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber, int status)
        {
            return InvoiceService.UpdateEInvoiceNumber(einvoiceId, einvoiceCode, einvoiceNumber, status);
        }

        #endregion

        #region 发票记录编号
        /// <summary>
        /// 将Guid格式转换成18位（Int64）数字格式
        /// </summary>
        /// <returns></returns>
        public static long GuidToLongID()
        {
            byte[] buffer = Guid.NewGuid().ToByteArray();
            // Only the first 8 of the 16 Guid bytes are kept, so the result can be negative and
            // has no fixed digit count; uniqueness rests on those 8 bytes alone.
            return BitConverter.ToInt64(buffer, 0);
        }

        #endregion

        #region 开票结果处理
        public ResResult SubmitEInvoiceOpenResult(EInvoiceModel einvoice, AreaParamsModel areaParams)
        {
            ResResult result = new ResResult();

            try
            {
                AfterOpenEInvoice(einvoice, areaParams, result);
            }
            catch (Exception ex)
            {
                result = new ResResult(1, ex.Message);
                Logger.GetRoot().Error("提交开票结果时出现错误", ex);
            }

            return result;
        }      

        public void AfterOpenEInvoice(EInvoiceModel einvoice, AreaParamsModel areaParams, ResResult result)
        {
            var areaService = ObjectFactory.GetService<AreaService>();
            //更新发票记录中的发票代码、发票号码、开票状态
            if (einvoice.Status == (int)InvoiceStatus.已开票 || einvoice.Status == (int)InvoiceStatus.邮件通知 || einvoice.Status == (int)InvoiceStatus.已退回 || einvoice.Status == (int)InvoiceStatus.已确认 || einvoice.Status == (int)InvoiceStatus.开票失败)
            {
                // The platform message is kept because UpdateEInvoice replaces result with its own
                // outcome.
                string tempMsg = result.ErrMsg;
                result = UpdateEInvoice(einvoice);
                result.Data2 = einvoice;
                // A mailed-notice invoice that saved without error is reported as 0x201 with the
                // platform's original message.
                if (einvoice.Status == (int)InvoiceStatus.邮件通知 && result.ErrCode == 0)
                {
                    result.ErrCode = 0x201;//开具中应返回子201错误码
                    result.ErrMsg = tempMsg;
                }

                try
                {
                    //开票成功并且启用电子发票余额提醒
                    if (einvoice.Status == (int)InvoiceStatus.已开票 && result.ErrCode == 0 &&
                        areaParams.EInvoiceAccount.EnableRemainRemind && areaParams.EInvoiceAccount.RemainNumber > 0)
                    {
                        Logger.GetRoot().Debug(string.Format("开票成功并且启用电子发票余额提醒，电子发票剩余减1,RemainNumber={0}，areaParams.AreaID={1}", areaParams.EInvoiceAccount.RemainNumber, areaParams.AreaID));
                        areaParams.EInvoiceAccount.RemainNumber = areaService.ReduceRemainNumber(areaParams.AreaID);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("开票成功并且启用电子发票余额提醒时，更新电子发票剩余量出现错误：" + ex.Message);
                    // A quota update failure is rethrown, so the template message below is not
                    // sent and the caller sees the exception.
                    throw new Exception("开票成功并且启用电子发票余额提醒时，更新电子发票剩余量出现错误：" + ex.Message);
                }
            }
            else if (einvoice.EInvoiceID > 0)//删除开票失败的记录
            {
                DeleteEInvoice(einvoice.EInvoiceID);
            }

            // Messages go only to a known user, so anonymous opens send no template message or
            // quota reminder.
            if (result.ErrCode == 0 && einvoice.UserID > 0)//发送模板消息
            {
                NofifyMessage(einvoice, areaParams);
            }
        }
        public void NofifyMessage(EInvoiceModel einvoice, AreaParamsModel areaParams)
        {
            new Thread(delegate()
            {
                try
                {
                    // Area 0 holds the platform-wide app key and secret used for the client web
                    // service, not the park's own keys.
                    var areaParamsTemp = WSProxyFactory.GetAreaParams(0);
                    string goodsModel = null;
                    // Builds a comma list of goods models, for example "A,B"; with no goods the
                    // value stays null.
                    foreach (EInvoiceGoodsModel goods in einvoice.GoodsList)
                    {
                        if (!string.IsNullOrEmpty(goodsModel))
                        {
                            goodsModel += ",";
                        }
                        goodsModel += goods.Model;
                    }

                    var service = new tordenia.os.WSProxy.CatClientWebService.CatClientWebServiceSoapClient();
                    var result = service.SendEInvoiceOpenTemplateMsg(areaParamsTemp.AppKey, areaParamsTemp.AppSecret,
                           einvoice.AreaID, einvoice.UserID, einvoice.EInvoiceID, einvoice.UpdateTime,
                           einvoice.EInvoiceCode, einvoice.EInvoiceNumber, einvoice.Xfmc, einvoice.Gfmc, einvoice.Amount, goodsModel);

                    if (result != null && result.ErrCode != 0)
                    {
                        Logger.GetRoot().Warn(string.Format(
                                        "车场【{0}】用户【{1}】发送开具电子发票成功通知到公众号和生活号时出现错误：{2}。", einvoice.AreaID, einvoice.UserID, result.ErrMsg));
                    }

                    var msgModel = MsgModel.GetFrom(areaParams, einvoice);
                    MsgDao.AddMsg(msgModel);
                    Logger.GetRoot().Debug(string.Format("启用电子发票余额提醒,RemainNumber:{0} RemindNumber={1} RemindMobile={2}"
                       , areaParams.EInvoiceAccount.RemainNumber, areaParams.EInvoiceAccount.RemindNumber, areaParams.EInvoiceAccount.RemindMobile));
                    // The reminder fires whenever the remaining count is at or below the
                    // threshold, so every issue below the threshold sends another one.
                    if (areaParams.EInvoiceAccount != null && areaParams.EInvoiceAccount.EnableRemainRemind
                        && areaParams.EInvoiceAccount.RemainNumber <= areaParams.EInvoiceAccount.RemindNumber)
                    {
                        //向管理员发送当前车场的已成功开具电子发票的数量                        
                        string account = "";
                        // The account is masked to its last 4 characters; an account of 4 or fewer
                        // characters throws, which skips both the reminder and the SMS.
                        if (!string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account) && areaParams.EInvoiceAccount.Account.Length > 4)
                        {
                            account = "*****" + areaParams.EInvoiceAccount.Account.Substring(areaParams.EInvoiceAccount.Account.Length - 4);
                        }
                        else
                        {
                            throw new Exception(string.Format("分区【{0}】的电子发票平台账号为空或长度小于4", einvoice.AreaID));
                        }
                        var result1 = service.SendEInvoiceOpenRemindNumberMsg(areaParamsTemp.AppKey, areaParamsTemp.AppSecret,
                          einvoice.AreaID, areaParams.AreaNo, Convert.ToInt32(areaParams.EInvoiceAccount.RemindUserID),
                          areaParams.EInvoiceAccount.RemainNumber, DateTime.Now, account);

                        if (result1 != null && result1.ErrCode != 0)
                        {
                            Logger.GetRoot().Warn(string.Format(
                                   "车场【{0}】向管理员【{1}】发送当前车场的“电子发票剩余数”【{3}】提醒短信时出现错误：{2}。"
                                   , areaParams.AreaNo, areaParams.EInvoiceAccount.RemindUserID, result1.ErrMsg, areaParams.EInvoiceAccount.RemainNumber));
                        }

                        // An SMS failure is logged here so it does not hide the reminder already
                        // sent through the web service.
                        if (!string.IsNullOrEmpty(areaParams.EInvoiceAccount.RemindMobile))
                        {
                            try
                            {
                                SmsManager.GetSmsManager().SendSms(areaParams.EInvoiceAccount.RemindMobile, SmsType.电子发票余量提醒
                                    , areaParams.AreaNo, account, Convert.ToString(areaParams.EInvoiceAccount.RemainNumber));
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error(string.Format(
                                    "在发送当前车场的“电子发票剩余数”提醒短信时出现错误[{0}->{1}]："
                                    , areaParams.EInvoiceAccount.RemainNumber, areaParams.EInvoiceAccount.RemindMobile), ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format(
                        "车场【{0}】用户【{1}】发送开具电子发票成功通知到公众号、生活号、车安通APP时出现错误。", einvoice.AreaID, einvoice.UserID), ex);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 通知车场红冲结果
        /// </summary>       
        public void NotifyEinvoiceRedResult(string orderNo, int eInvoiceID, int areaId)
        {
            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(areaId);
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                ResJsonPacket packet = CaCenterUtil.NotifyEinvoiceOpenResult(serviceUrl, orderNo, eInvoiceID, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);

                if (packet.Status)
                {
                    Logger.GetRoot().Info(
                        string.Format("通知车场电子发票红冲结果,订单号={0},发票记录ID={1}，areaid={2}。", orderNo, eInvoiceID, areaParams.AreaID));
                }
                else
                {
                    Logger.GetRoot().Warn(
                        string.Format("通知车场电子发票红冲结果失败,订单号={0},发票记录ID={1}，areaid={2}。", orderNo, eInvoiceID, areaParams.AreaID));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("通知车场电子发票红冲结果时出现错误：", ex);
            }
        }
       

        public void NotifyParkOpenResult(EInvoiceModel einvoiceModel)
        {
            try
            {
                var invoiceService = ObjectFactory.GetService<tordenia.os.Park.Invoice.InvoiceService>();
                var areaParams = WSProxyFactory.GetAreaParams(einvoiceModel.AreaID);
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // Order numbers are reloaded when missing; if still missing the notice is marked 0
                // and the park is never called.
                if (string.IsNullOrEmpty(einvoiceModel.OrderNos))
                {
                    einvoiceModel.RefreshOrderNos();
                    if (string.IsNullOrEmpty(einvoiceModel.OrderNos))
                    {
                        invoiceService.UpdateNoticeResult(einvoiceModel.EInvoiceID, 0);
                        Logger.GetRoot().Warn(
                           string.Format("缴费订单号未保存，无法通知车场电子发票开票结果,记录编号={0},发票代码={1},发票号码={2},areaid={3}。",
                           einvoiceModel.EInvoiceNo, einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, areaParams.AreaID));
                        return;
                    }
                }

                // A park needs a non-empty invoice code, so a random 32-character hex code is
                // generated and saved before sending.
                if (string.IsNullOrEmpty(einvoiceModel.EInvoiceCode))
                {
                    einvoiceModel.EInvoiceCode = Guid.NewGuid().ToString().Replace("-", "");
                    invoiceService.UpdateEInvoiceNumber(einvoiceModel.EInvoiceID, einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, einvoiceModel.Status);
                }

                ResJsonPacket packet = CaCenterUtil.NotifyEinvoiceOpenResult(serviceUrl, einvoiceModel.Gfmc, einvoiceModel.Gfnsrsbh, einvoiceModel.Gfdzdh, einvoiceModel.Gfyhmczh, einvoiceModel.Email, einvoiceModel.Phone,
                    einvoiceModel.Remark, einvoiceModel.CreateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), einvoiceModel.OrderNos, "", Convert.ToString(einvoiceModel.Amount), einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, einvoiceModel.URL, Convert.ToString(einvoiceModel.PlatformType), einvoiceModel.Account,
                    einvoiceModel.Xfnsrsbh, einvoiceModel.Xfmc, einvoiceModel.EInvoiceType, Convert.ToString(einvoiceModel.TaxType), Convert.ToString(einvoiceModel.TaxDiskType), areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);

                // Codes 510, 520 and 530 are counted as delivered along with success, so those
                // records are not queued for retry.
                if (packet.Status || packet.Code == 510 || packet.Code == 520 || packet.Code == 530)
                {
                    Logger.GetRoot().Info(
                        string.Format("通知车场电子发票开票结果成功,记录编号={0},发票代码={1},发票号码={2},areaid={3}。",
                        einvoiceModel.EInvoiceNo, einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, areaParams.AreaID));
                    if (!invoiceService.UpdateNoticeResult(einvoiceModel.EInvoiceID, 1))
                    {
                        Logger.GetRoot().Error("更新电子发票记录中的通知状态失败");
                    }
                }
                else
                {
                    Logger.GetRoot().Warn(
                        string.Format("通知车场电子发票开票结果失败,记录编号={0},发票代码={1},发票号码={2},areaid={3}：{4}",
                        einvoiceModel.EInvoiceNo, einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, areaParams.AreaID, packet.Message));

                    // The failed state 2 is written only once; the record is then handed to the
                    // abnormal-invoice manager for later retries.
                    if (einvoiceModel.NoticeResult != 2)
                    {
                        einvoiceModel.NoticeResult = 2;
                        invoiceService.UpdateNoticeResult(einvoiceModel.EInvoiceID, 2);
                    }

                    AbnomalEInvoiceManager.GetManage().Add(einvoiceModel);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("通知车场开票结果时出现错误：", ex);
            }
        }
        #endregion

        #region 电子发票抬头历史记录
        public ResResult GetEInvoiceBuyerHistory(long autoId)
        {
            return InvoiceService.GetEInvoiceBuyerHistory(autoId);
        }

        public ResResult GetEInvoiceBuyerHistoryListByUserID(int userId)
        {
            return InvoiceService.GetEInvoiceBuyerHistoryListByUserID(userId);
        }

        public ResResult SaveEInvoiceBuyerHistory(EInvoiceModel einvoice)
        {
            return InvoiceService.SaveEInvoiceBuyerHistory(einvoice);
        }
        #endregion
    }
}
