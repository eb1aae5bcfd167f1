/*
 * Runs the electronic invoice workflow for parking areas: storing and querying invoice records,
 * opening invoices through several invoicing platforms, refreshing their open status, issuing red
 * (reversal) invoices through the NuoNuoSdk service, and sending follow-up notifications. Record
 * reads and writes go to a lazily created Park.Invoice.InvoiceService or to DAOs obtained from
 * ObjectFactory. OpenEInvoice validates a request, fills it from the area's invoice account, adds
 * a Pending record, calls the platform and then hands the model to AfterOpenEInvoice, which saves
 * or deletes the record and triggers NofifyMessage. Red reversals flow from InvoiceRedFromSource
 * to InvoiceRed to the polling thread in QueryInvoiceRedConfirm. Several notifications run on
 * background threads, so callers return before those finish and never see their failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Park;
using System.Threading;
using tordenia.os.Util.CaCenter;
using tordenia.os.CATone.Area;
using tordenia.os.CATone.Msg;
using tordenia.os.CATone.Invoice.TCIS;
using tordenia.os.CATone.Invoice.Prisavik;
using tordenia.os.CATone.Invoice.Ums;
using tordenia.os.CATone.Invoice.NuoNuo;
using tordenia.os.CATone.Invoice.GuoXin;
using tordenia.os.CATone.Invoice.NuoNuoSdk;
using tordenia.os.Park.Invoice;
using tordenia.os.Park.Area;
using tordenia.os.WSProxy;
using tordenia.os.CATone.Invoice.PrisaVikJiuFu;
using tordenia.os.CATone.Invoice.PiaoTong;
using static tordenia.os.CATone.Invoice.Enums;

namespace tordenia.os.CATone.Invoice
{
    /// <summary>
    /// 电子发票模块业务
    /// </summary>
    public partial class InvoiceBusiness : InvoiceService
    {
        /// <summary>
        /// 电子发票服务
        /// </summary>
        private tordenia.os.Park.Invoice.InvoiceService _invoiceService = null;
        /// <summary>
        /// Created through ObjectFactory on first access and cached in _invoiceService, so one
        /// service object is reused for the life of this instance; every pass-through method in
        /// this class goes through this property.
        /// </summary>
        private tordenia.os.Park.Invoice.InvoiceService InvoiceService
        {
            get
            {
                if (this._invoiceService == null)
                {
                    this._invoiceService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Invoice.InvoiceService>();
                }
                return _invoiceService;
            }
        }
        /// <summary>
        /// Obtained from ObjectFactory on first use and then cached; NofifyMessage stores the
        /// invoice success message through it.
        /// </summary>
        private MsgDao MsgDao
        {
            get
            {
                if (_msgDao == null)
                {
                    _msgDao = tordenia.os.Util.ObjectFactory.GetDao<MsgDao>();
                }
                return _msgDao;
            }
        }


        /// <summary>
        /// 系统平台
        /// </summary>
        private tordenia.os.Pub.SysInfoSet.SysInfoSetDao _sysInfoSetDao = null;
        /// <summary>
        /// Obtained from ObjectFactory on first use and cached in _sysInfoSetDao.
        /// </summary>
        private tordenia.os.Pub.SysInfoSet.SysInfoSetDao SysInfoSetDao
        {
            get
            {
                if (_sysInfoSetDao == null)
                {
                    _sysInfoSetDao = tordenia.os.Util.ObjectFactory.GetDao<tordenia.os.Pub.SysInfoSet.SysInfoSetDao>();
                }
                return _sysInfoSetDao;
            }
        }
        /// <summary>
        /// 电子发票
        /// </summary>
        private tordenia.os.Park.Invoice.EInvoiceDao _einvoiceDao;
        /// <summary>
        /// Used directly rather than through InvoiceService: UpdateEInvoiceOpenResult loads a
        /// record by id, InvoiceRedFromSource finds one by area and invoice number, and
        /// GetUnNoticeData reads from it.
        /// </summary>
        private tordenia.os.Park.Invoice.EInvoiceDao EInvoiceDao
        {
            get
            {
                if (_einvoiceDao == null)
                {
                    _einvoiceDao = tordenia.os.Util.ObjectFactory.GetDao<tordenia.os.Park.Invoice.EInvoiceDao>();
                }
                return _einvoiceDao;
            }
        }
        /// <summary>
        /// 电子发票红冲源数据库的
        /// </summary>
        private InvoiceRedSourceDao _invoiceRedSourceDao;
        /// <summary>
        /// Gives InvoiceRedFromSource the list of source rows waiting for reversal and lets it mark
        /// a row with status 1 once its reversal was accepted.
        /// </summary>
        private InvoiceRedSourceDao InvoiceRedSourceDao
        {
            get
            {
                if (_invoiceRedSourceDao == null)
                {
                    _invoiceRedSourceDao = tordenia.os.Util.ObjectFactory.GetDao<InvoiceRedSourceDao>();
                }
                return _invoiceRedSourceDao;
            }
        }
        #region 电子发票红冲

        #region 状态更新

        /// <summary>
        /// 更新电子发票是否被红冲
        /// </summary>
        /// <param name="einvoiceId">发票编号</param>
        /// <returns>成功、失败</returns>
        public bool UpdateEInvoiceRed(long einvoiceId)
        {
            // Pass-through; the polling thread in QueryInvoiceRedConfirm calls it when the
            // platform reports the red invoice status as "2", and its bool result is not checked
            // there.
            return this.InvoiceService.UpdateEInvoiceRed(einvoiceId);
        }

        #endregion

        #region 查询


        /// <summary>
        /// 获取电子发票信息
        /// </summary>
        /// <param name="einvoiceId">电子发票编号</param>
        /// <returns>操作结果，成功时Data为EInvoiceModel型</returns>
        public ResResult GetEInvoice(long einvoiceId)
        {
            // Pass-through to the cached service; per the summary, Data holds an EInvoiceModel on
            // success.
            return this.InvoiceService.GetEInvoice(einvoiceId);
        }

        /// <summary>
        /// 通过电子发票号码查询
        /// </summary>
        /// <param name="ienvoiceNo">电子发票号码</param>
        /// <returns></returns>
        public ResResult GetEInvoiceByEInvoiceNo(string ienvoiceNo)
        {
            // Pass-through that looks a record up by its invoice number string instead of its
            // numeric id.
            return this.InvoiceService.GetEInvoiceByEInvoiceNo(ienvoiceNo);
        }
        
        /// <summary>
        /// 获取电子发票
        /// </summary>
        /// <param name="condition">条件实体</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>操作结果，成功时Data为DataSet型对象，包括查询数量和数据列表</returns>
        public ResResult GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat)
        {
            // Pass-through; paging and ordering come from queryFormat, and the result carries both
            // the count and the rows.
            return this.InvoiceService.GetEInvoiceList(condition, queryFormat);
        }

        /// <summary>
        /// 获取电子发票
        /// </summary>
        /// <param name="condition">条件实体</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>操作结果，成功时Data为DataSet型对象，包括查询数量和数据列表</returns>
        public ResResult GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat)
        {
            // Same pass-through for red invoice records, filtered by a RedEInvoiceModel condition.
            return this.InvoiceService.GetRedEInvoiceList(condition, queryFormat);
        }
        #endregion

        #region 添加


        /// <summary>
        /// 添加电子发票
        /// </summary>
        /// <param name="einvoice">电子发票</param>
        /// <returns>操作结果，成功时Data为电子发票编号</returns>
        public ResResult AddEInvoice(EInvoiceModel einvoice)
        {
            // OpenEInvoice calls this after setting Status to Pending, so the record exists before
            // any platform is contacted and can be deleted later by AfterOpenEInvoice if opening
            // fails.
            return this.InvoiceService.AddEInvoice(einvoice);
        }

        /// <summary>
        /// 添加红冲发票
        /// </summary>
        /// <param name="einvoice">红冲发票信息</param>
        /// <returns>操作结果</returns>
        public ResResult AddRedEInvoice(RedEInvoiceModel einvoice)
        {
            // InvoiceRed adds the reversal record with Status 0 through this before submitting the
            // red confirmation; a non-OK result stops the reversal before any platform call.
            return this.InvoiceService.AddRedEInvoice(einvoice);
        }

        /// <summary>
        /// 更新红冲发票
        /// </summary>
        /// <param name="einvoiceId">电子发票编号</param>
        /// <returns>操作结果</returns>
        public ResResult UpdateRedEInvoice(long einvoiceId, int areaId, int status, string billNo, string billUuid)
        {
            // QueryInvoiceRedConfirm calls this with status 1, 0 or 2, plus the bill number and
            // uuid captured from its fast-red step, which are empty strings when that step did not
            // run.
            return this.InvoiceService.UpdateRedEInvoice(einvoiceId, areaId, status, billNo, billUuid);
        }
        /// <summary>
        /// 更新电子发票
        /// </summary>
        /// <param name="einvoice">电子发票</param>
        /// <returns>操作结果，成功时Data为电子发票编号</returns>
        public ResResult UpdateEInvoice(EInvoiceModel einvoice)
        {
            // AfterOpenEInvoice and UpdateEInvoiceOpenResult both persist the final model through
            // this and adopt its ErrCode and ErrMsg as their own result.
            return this.InvoiceService.UpdateEInvoice(einvoice);
        }

        #endregion


        #region 删除


        /// <summary>
        /// 删除电子发票内容信息
        /// </summary>
        /// <remarks>该方法会更新状态为删除</remarks>
        /// <param name="einvoiceId">电子发票编号</param>
        /// <returns>操作结果</returns>
        public ResResult DeleteEInvoice(long einvoiceId)
        {
            // AfterOpenEInvoice calls this for records whose final status is neither a success nor
            // a red state; per the remarks the record is marked deleted rather than removed.
            return this.InvoiceService.DeleteEInvoice(einvoiceId);
        }        
        #endregion



        /// <summary>
        /// 更新开票结果
        /// </summary>
        /// <param name="einvoiceId">电子发票标识</param>
        /// <returns>操作结果</returns>
        public ResResult UpdateEInvoiceOpenResult(long einvoiceId)
        {
            // Re-queries the platform for a record left unfinished and saves it once the platform
            // reports success. areaParams starts as an empty model, and eInvoice stays null until
            // loaded so the CAException handler can tell whether a record exists.
            ResResult result = new ResResult();
            AreaParamsModel areaParams = new AreaParamsModel();
            EInvoiceModel eInvoice = null;
            try
            {
                //获取发票信息
                eInvoice = EInvoiceDao.GetEInvoice(einvoiceId);
                // A missing record gets its own error code and is logged; nothing is queried or
                // changed.
                if (eInvoice == null)
                {
                    result.ErrCode = (int)Enums.ErrorCode.ErrCodeSubmitEinvoiceResultEinvoiceModelIsNull;
                    result.ErrMsg = string.Format("开票结果更新出现错误：获取发票记录信息为空，【einvoiceId={0}】", einvoiceId);
                    Logger.GetRoot().Error(string.Format("开票结果更新出现错误：获取发票记录信息为空，【einvoiceId={0}】", einvoiceId));
                    return result;
                }

                //如果发票已开具成功则直接返回成功
                if (eInvoice.Status == 1)
                {
                    // A record already at status 1 is reported as opened without contacting the
                    // platform again, and no notification is repeated.
                    result.ErrCode = (int)Enums.ErrorCode.OK;
                    result.ErrMsg = "发票开票成功";
                    return result;
                }

                //获取分区参数信息
                areaParams = WSProxyFactory.GetAreaParams(eInvoice.AreaID);
                #region 查询发票详情

                // Dispatch uses the PlatformType stored on the record, not the area's current
                // account. Each case either lets a platform util write Status into eInvoice or
                // sets it here, and sets an error result when the invoice is not yet successful;
                // an unlisted platform falls through with result untouched and no save.
                switch (eInvoice.PlatformType)
                {
                    case (int)Enums.PlatformTypeEnum.TCIS:
                        TCISService tcisService = ObjectFactory.GetService<TCISService>();
                        // TCIS is queried by the platform-side id OtherEInvoiceID; the as-cast
                        // gives null for any other response type, which the ErrMsg fallback
                        // covers.
                        TCISEInvoiceQueryResponse tcisResponse = tcisService.QueryEInvoice(eInvoice.Account, "", eInvoice.Xfnsrsbh, eInvoice.OtherEInvoiceID) as TCISEInvoiceQueryResponse;
                        TCISUtil.GetEInvoiceOpenResponse(tcisResponse, eInvoice);
                        if (eInvoice.Status != (int)EInvoiceStatus.Success)
                        {
                            result.ErrCode = (int)Enums.ErrorCode.Error;
                            result.ErrMsg = tcisResponse != null ? tcisResponse.ErrMsg : "查询失败";
                        }
                        break;
                    case (int)Enums.PlatformTypeEnum.Prisavik:
                        PrisavikService prisavikService = ObjectFactory.GetService<PrisavikService>();
                        // Prisavik is queried by both the local EInvoiceNo and OtherEInvoiceID,
                        // and its util decides the new Status.
                        PrisavikResponse prisavikResponse = prisavikService.QueryEInvoice(eInvoice.Account, "", eInvoice.Xfnsrsbh, eInvoice.EInvoiceNo, eInvoice.OtherEInvoiceID);
                        PrisavikUtil.GetEInvoiceOpenResponse(prisavikResponse, eInvoice);
                        if (eInvoice.Status != (int)EInvoiceStatus.Success)
                        {
                            result.ErrCode = (int)Enums.ErrorCode.Error;
                            result.ErrMsg = prisavikResponse != null ? prisavikResponse.ErrMsg : "查询失败";
                        }
                        break;
                    case (int)Enums.PlatformTypeEnum.PrisaVikJiuFu:
                        PrisaVikJiuFuService service = ObjectFactory.GetService<PrisaVikJiuFuService>();
                        // Only Code 0 counts as success; the invoice code, number, open time
                        // (parsed from Kprq by DateUtil.FromLongText) and URL (from Ewm) are
                        // copied straight from the response data.
                        var response = service.Query(eInvoice.Xfnsrsbh, eInvoice.TerminalCode, eInvoice.OtherEInvoiceID);
                        if (response != null && response.Code == 0)
                        {
                            eInvoice.Status = (int)EInvoiceStatus.Success;
                            eInvoice.EInvoiceCode = response.Data.Fpdm;
                            eInvoice.EInvoiceNumber = response.Data.Fphm;
                            eInvoice.CreateTime = DateUtil.FromLongText(response.Data.Kprq);
                            eInvoice.URL = response.Data.Ewm;
                        }
                        else
                        {
                            result.ErrCode = (int)Enums.ErrorCode.Error;
                            result.ErrMsg = response != null ? response.Msg : "查询失败";
                        }

                        break;
                    case (int)Enums.PlatformTypeEnum.NuoNuo:
                        tordenia.os.CATone.Invoice.NuoNuo.NuoNuoService nuonuoService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.CATone.Invoice.NuoNuo.NuoNuoService>();
                        // Queried once (times 1, interval 0). Success needs Result "success", a
                        // non-empty CUrl and CStatus "2" on the first list entry; an empty List
                        // throws and ends in the generic catch as an error result.
                        NuoNuoResponse nuonuoResponse = nuonuoService.QueryEinvoice(eInvoice.Account, eInvoice.OtherEInvoiceID, 1, 0);
                        if (nuonuoResponse.Result == "success" && !string.IsNullOrEmpty(nuonuoResponse.List[0].CUrl) && nuonuoResponse.List[0].CStatus == "2")
                        {
                            tordenia.os.CATone.Invoice.NuoNuo.NuoNuoUtil.GetEInvoiceOpenResponse(nuonuoResponse, eInvoice);
                            eInvoice.Status = (int)EInvoiceStatus.Success;
                        }
                        else
                        {
                            result.ErrCode = (int)Enums.ErrorCode.Error;
                            result.ErrMsg = string.IsNullOrEmpty(nuonuoResponse.ErrorMsg) ? "查询失败" : nuonuoResponse.ErrorMsg;
                        }
                        break;
                    case (int)Enums.PlatformTypeEnum.NuoNuoGuoxin:
                        tordenia.os.CATone.Invoice.GuoXin.GuoXinService guoxinService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.CATone.Invoice.GuoXin.GuoXinService>();
                        // The GuoXin query needs the area's client and server certificate files
                        // and the client certificate password; AreaID is sent as a string.
                        GuoXinCommonMessage message = guoxinService.QueryEinvocie(eInvoice.Account, Convert.ToString(eInvoice.AreaID), areaParams.EInvoiceAccount.ClientCertFile, areaParams.EInvoiceAccount.ServerCertFile, areaParams.EInvoiceAccount.ClientCertFilePsw, eInvoice.OtherEInvoiceID, eInvoice.Xfnsrsbh);
                        // Return code "0000" marks success; the payload content is Base64 text
                        // holding UTF-8 JSON, which GuoXinUtil.GetQueryModel maps onto the record.
                        if (message.Interface.returnStateInfo.returnCode == "0000")
                        {
                            eInvoice.Status = (int)EInvoiceStatus.Success;
                            string json = Encoding.UTF8.GetString(Convert.FromBase64String(message.Interface.Data.content));
                            tordenia.os.CATone.Invoice.GuoXin.GuoXinUtil.GetQueryModel(eInvoice, json);
                        }
                        else
                        {
                            result.ErrCode = (int)Enums.ErrorCode.Error;
                            result.ErrMsg = "查询失败";
                        }
                        break;
                    case (int)Enums.PlatformTypeEnum.Ums:
                        UmsEInvoiceService umsService = tordenia.os.Util.ObjectFactory.GetService<UmsEInvoiceService>();
                        // Ums is queried once by EInvoiceNo and CreateTime, using the area's own
                        // message source, credentials and terminal code.
                        UmsEInvoiceResponse umsResponse = umsService.QueryEInvoice(areaParams.EInvoiceAccount.MsgSrc, areaParams.EInvoiceAccount.Password, areaParams.EInvoiceAccount.Account, areaParams.EInvoiceAccount.TerminalCode, eInvoice.EInvoiceNo, eInvoice.CreateTime, 1, 0);
                        UmsEInvoiceUtil.GetEInvoiceQueryResponse(umsResponse, eInvoice);
                        // A SUCCESS reply that leaves the record Pending means the platform has
                        // not finished; Status becomes SuccessPush and the caller gets
                        // ErrCodeOpeningDispose with the wait-for-email message. SuccessPush stays
                        // on the in-memory model only, because just Success is written below.
                        if (umsResponse.ErrCode == "SUCCESS" && eInvoice.Status == (int)EInvoiceStatus.Pending)
                        {
                            eInvoice.Status = (int)EInvoiceStatus.SuccessPush;
                            result.ErrCode = (int)Enums.ErrorCode.ErrCodeOpeningDispose;
                            result.ErrMsg = "系统后台正在开具发票，请等待邮件通知";
                        }
                        else if (eInvoice.Status != (int)EInvoiceStatus.Success)
                        {
                            result.ErrCode = (int)Enums.ErrorCode.Error;
                            result.ErrMsg = umsResponse.ErrMsg;
                        }
                        break;
                    case (int)Enums.PlatformTypeEnum.NuoNuoSdk:
                        tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkService nuonuoSdkService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkService>();
                        List<string> serialNos = new List<string>();
                        serialNos.Add(eInvoice.OtherEInvoiceID);
                        // The stored serial OtherEInvoiceID is the only lookup key, and invoice
                        // detail is not requested (IsOfferInvoiceDetail "0").
                        NuoNuoSdkQueryRequest nuonuoSdkQueryParam = new NuoNuoSdkQueryRequest()
                        {
                            SerialNos = serialNos,
                            IsOfferInvoiceDetail = "0"
                        };
                        NuoNuoSdkQueryResponse nuonuoSdkResponse = nuonuoSdkService.QueryEinvoice(nuonuoSdkQueryParam, areaParams.EInvoiceAccount.AppKey, areaParams.EInvoiceAccount.AppSecret, areaParams.EInvoiceAccount.AccessToken, areaParams.EInvoiceAccount.Account, 1, 0);
                        NuoNuoSdkUtil.GetEInvoiceQueryResponse(nuonuoSdkResponse, eInvoice);
                        // Same Pending-to-SuccessPush rule as the Ums case, keyed on Code "E0000";
                        // any other non-success state returns Describe as the error message.
                        if (nuonuoSdkResponse.Code == "E0000" && eInvoice.Status == (int)EInvoiceStatus.Pending)
                        {
                            eInvoice.Status = (int)EInvoiceStatus.SuccessPush;
                            result.ErrCode = (int)Enums.ErrorCode.ErrCodeOpeningDispose;
                            result.ErrMsg = "系统后台正在开具发票，请等待邮件通知";
                        }
                        else if (eInvoice.Status != (int)EInvoiceStatus.Success)
                        {
                            result.ErrCode = (int)Enums.ErrorCode.Error;
                            result.ErrMsg = nuonuoSdkResponse.Describe;
                        }
                        break;
                    case (int)Enums.PlatformTypeEnum.PiaoTong:
                        PiaoTongService pottonService = tordenia.os.Util.ObjectFactory.GetService<PiaoTongService>();
                        // Each PiaoTong request gets a new serial built from the account's AppPre
                        // and looks the invoice up by seller tax id and local EInvoiceNo.
                        PiaoTongRequest pottongRequest = new PiaoTongRequest(areaParams.EInvoiceAccount.Account, PiaoTongUtil.GenerateSerialNo(areaParams.EInvoiceAccount.AppPre));
                        pottongRequest.Data = new PiaoTongEInvoiceQueryRequestData()
                        {
                            SalerTaxNum = eInvoice.Xfnsrsbh,
                            OrderNo = eInvoice.EInvoiceNo
                        };
                        var queryResponse = pottonService.QueryEinvoice(pottongRequest, areaParams.EInvoiceAccount.Password, areaParams.EInvoiceAccount.PublicKey, areaParams.EInvoiceAccount.PrivateKey, 1, 0);
                        // No result is set in this case: the util writes Status, and a CAException
                        // with ErrCodePiaotongRequestCodeOpenProcessing raised during the query
                        // becomes the opening-in-progress result in the catch below.
                        PiaoTongUtil.GetEInvoiceQueryResponse(queryResponse, eInvoice, areaParams.EInvoiceAccount.Password);
                        break;
                }

                #endregion
                #region 更新发票信息
                // Only a Success status is persisted; result is then replaced by the save's own
                // result, so any earlier message from the switch is dropped.
                if (eInvoice.Status == (int)EInvoiceStatus.Success)
                {
                    result = UpdateEInvoice(eInvoice);
                    if (result.ErrCode == (int)Enums.ErrorCode.OK)
                    {
                        Logger.GetRoot().Info(string.Format("开票结果更新成功【{0},{1},{2}】", eInvoice.OtherEInvoiceID, eInvoice.EInvoiceCode, eInvoice.EInvoiceNumber));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("开票结果更新失败【{0},{1},{2}】：{3}", eInvoice.OtherEInvoiceID, eInvoice.EInvoiceCode, eInvoice.EInvoiceNumber, result.ErrMsg));
                    }
                }

                #endregion

                #region 通知车场、车安通平台
                // Notifications depend on the status, not on the save result, so they are sent
                // even if UpdateEInvoice failed. NofifyMessage starts its own thread and
                // NotifyParkOpenResult gets another background thread, so neither delays the
                // return.
                if (eInvoice.Status == (int)EInvoiceStatus.Success)
                {
                    NofifyMessage(eInvoice, areaParams);
                    new Thread(() => NotifyParkOpenResult(eInvoice)) { IsBackground = true }.Start();
                }
                #endregion
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("开票结果更新出现错误: " + ex.Message);
                // The PiaoTong in-progress code is not reported as an error: the in-memory status
                // becomes SuccessPush (when a record was loaded) and the caller gets
                // ErrCodeOpeningDispose. Any other CAException is converted to a result as it
                // stands.
                if (ex.Code == (int)Enums.ErrorCode.ErrCodePiaotongRequestCodeOpenProcessing)
                {
                    if (eInvoice != null)
                    {
                        eInvoice.Status = (int)EInvoiceStatus.SuccessPush;
                    }
                    result.ErrCode = (int)Enums.ErrorCode.ErrCodeOpeningDispose;
                    result.ErrMsg = "系统后台正在开具发票，请等待邮件通知";
                }
                else
                {
                    result = ex.ToResResult();
                }
            }
            catch (Exception ex)
            {
                // Other exceptions, such as an empty result list or a null response, become a
                // generic error carrying the exception message.
                result.ErrCode = (int)Enums.ErrorCode.Error;
                result.ErrMsg = "开票结果更新出现错误: " + ex.Message;
                Logger.GetRoot().Error("开票结果更新出现错误: ", ex);
            }
            return result;
        }

        /// <summary>
        /// 开具电子发票
        /// </summary>
        /// <param name="einvoiceModel">电子发票信息</param>
        /// <returns>操作状态</returns>
        public ResResult OpenEinvoiceAndNotify(EInvoiceModel einvoiceModel)
        {
            // Opens first; only an OK result starts the park notification. A SuccessPush outcome
            // is turned into ErrCodeOpeningDispose by AfterOpenEInvoice, so no park notification
            // is started for it here.
            ResResult result = OpenEInvoice(einvoiceModel);
            if (result.ErrCode == (int)Enums.ErrorCode.OK)
            {
                try
                {
                    // The catch only covers creating or starting the thread; errors inside
                    // NotifyParkOpenResult are logged there and never reach this result.
                    new Thread(() => NotifyParkOpenResult(einvoiceModel)) { IsBackground = true }.Start();
                }
                catch (Exception ex)
                {
                    result.ErrCode = (int)Enums.ErrorCode.Error;
                    result.ErrMsg = "开票成功，但通知车场电子发票开票结果失败：" + ex.Message;
                    Logger.GetRoot().Error("开票成功，但通知车场电子发票开票结果失败：" + ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// 开具电子发票
        /// </summary>
        /// <param name="einvoice">电子发票信息</param>
        /// <returns>操作状态</returns>
        public ResResult OpenEInvoice(EInvoiceModel einvoice)
        {
            // Buyer name and a non-empty goods list are checked before anything is stored, so
            // these failures leave no record and skip AfterOpenEInvoice.
            if (string.IsNullOrEmpty(einvoice.Gfmc))
            {
                return new ResResult((int)Enums.ErrorCode.Error, "购方纳税人名称为空");
            }

            if (einvoice.GoodsList == null || einvoice.GoodsList.Count == 0)
            {
                return new ResResult((int)Enums.ErrorCode.Error, "商品列表为空");
            }

            ResResult result = new ResResult();
            InvoicePlatform iInvoicePlatform = null;
            AreaParamsModel areaParams = null;
            try
            {
                //获取分区电子发票账户
                areaParams = WSProxyFactory.GetAreaParams(einvoice.AreaID);

                #region 独立开票流程的处理

                // Platforms with their own InvoicePlatform implementation take over the whole flow
                // here, receiving this object, the area params and the request; none of the
                // validation, record creation or AfterOpenEInvoice below runs for them.
                switch (areaParams.EInvoiceAccount.PlatformType)
                {
                    case (int)PlatformTypeEnum.NuoNuoGuoxin:
                        iInvoicePlatform = InvoicePlatformFactory.CreateInvoicePlatform<tordenia.os.CATone.Invoice.GuoXin.InvoicePlatformGuoXin>();
                        return iInvoicePlatform.OpenEInvoice(this, areaParams, einvoice);

                    case (int)PlatformTypeEnum.Ums:
                        iInvoicePlatform = InvoicePlatformFactory.CreateInvoicePlatform<tordenia.os.CATone.Invoice.Ums.InvoicePlatformUms>();
                        return iInvoicePlatform.OpenEInvoice(this, areaParams, einvoice);

                    case (int)PlatformTypeEnum.NuoNuoSdk:
                        iInvoicePlatform = InvoicePlatformFactory.CreateInvoicePlatform<tordenia.os.CATone.Invoice.NuoNuoSdk.InvoicePlatformNuoNuoSdk>();
                        return iInvoicePlatform.OpenEInvoice(this, areaParams, einvoice);
                    case (int)PlatformTypeEnum.PiaoTong:
                        iInvoicePlatform = InvoicePlatformFactory.CreateInvoicePlatform<tordenia.os.CATone.Invoice.PiaoTong.InvoicePlatformPiaoTong>();
                        return iInvoicePlatform.OpenEInvoice(this, areaParams, einvoice);
                }
                #endregion

                // NuoNuo is exempt from the account and password checks; every other platform
                // reaching this point needs both.
                if (areaParams.EInvoiceAccount.PlatformType != (int)PlatformTypeEnum.NuoNuo)
                {
                    if (areaParams.EInvoiceAccount == null || string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account))
                    {
                        return new ResResult((int)Enums.ErrorCode.Error, "未设置电子发票平台账号");
                    }
                    if (areaParams.EInvoiceAccount == null || string.IsNullOrEmpty(areaParams.EInvoiceAccount.Password))
                    {
                        return new ResResult((int)Enums.ErrorCode.Error, "未设置电子发票平台密码");
                    }
                }

                // Every platform that reaches here needs the parking goods code and name, because
                // they overwrite each goods line below.
                if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.ParkGoodsCode))
                {
                    return new ResResult((int)Enums.ErrorCode.Error, "未设置电子发票停车费的商品编码");
                }
                if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.ParkGoodsName))
                {
                    return new ResResult((int)Enums.ErrorCode.Error, "未设置电子发票停车费的商品名称");
                }

                // PrisaVikJiuFu additionally needs the seller address and phone text and the bank
                // account.
                if (areaParams.EInvoiceAccount.PlatformType == (int)Enums.PlatformTypeEnum.PrisaVikJiuFu)
                {
                    if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.SoldAddress))
                    {
                        return new ResResult((int)Enums.ErrorCode.Error, "未设置地址电话");
                    }
                    if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.SoldBankAccount))
                    {
                        return new ResResult((int)Enums.ErrorCode.Error, "未设置开户行及账号");
                    }
                }


                // NuoNuo requires a buyer email before the record is created.
                if (areaParams.EInvoiceAccount.PlatformType == (int)Enums.PlatformTypeEnum.NuoNuo)
                {
                    if (string.IsNullOrEmpty(einvoice.Email))
                    {
                        return new ResResult((int)Enums.ErrorCode.Error, "邮箱地址为空");
                    }
                }
                // From here the request is filled from the area's invoice account: tax type is
                // forced to None, and platform, account, seller fields, terminal and polling
                // settings are copied. EInvoiceNo comes from GuidToLongID, which can be negative,
                // so the text may start with a minus sign.
                einvoice.TaxType = (int)Enums.EInvoiceTaxTypeEnum.None;
                einvoice.TaxDiskType = areaParams.EInvoiceAccount.TaxDiskType;
                einvoice.PlatformType = areaParams.EInvoiceAccount.PlatformType;
                einvoice.Account = areaParams.EInvoiceAccount.Account;
                einvoice.Xfnsrsbh = areaParams.TaxPayerID;
                einvoice.Xfmc = areaParams.EInvoiceAccount.SoldName;
                //8字节
                einvoice.EInvoiceNo = GuidToLongID().ToString();
                //百望接口新增: 电子发票版面类型
                einvoice.TaxNoVersion = areaParams.EInvoiceAccount.TaxNoVersion;
                einvoice.SoldAddress = areaParams.EInvoiceAccount.SoldAddress;
                einvoice.SoldTel = areaParams.EInvoiceAccount.SoldTel;
                einvoice.SoldBank = areaParams.EInvoiceAccount.SoldBank;
                einvoice.SoldBankAccount = areaParams.EInvoiceAccount.SoldBankAccount;
                einvoice.Kpr = areaParams.EInvoiceAccount.Kpr;
                einvoice.Skr = areaParams.EInvoiceAccount.Skr;
                einvoice.Fhr = areaParams.EInvoiceAccount.Fhr;

                // Buyer fields and the email are passed through SqlUtil.RemoveSpace before the
                // record is saved and sent to the platform.
                einvoice.Gfmc = SqlUtil.RemoveSpace(einvoice.Gfmc);
                einvoice.Gfnsrsbh = SqlUtil.RemoveSpace(einvoice.Gfnsrsbh);
                einvoice.Gfyhmczh = SqlUtil.RemoveSpace(einvoice.Gfyhmczh);
                einvoice.Gfdzdh = SqlUtil.RemoveSpace(einvoice.Gfdzdh);
                einvoice.Email = SqlUtil.RemoveSpace(einvoice.Email);
                einvoice.TerminalCode = areaParams.EInvoiceAccount.TerminalCode;
                einvoice.EInvoicePollingTimes = areaParams.EInvoiceAccount.EInvoicePollingTimes;
                einvoice.EInvoicePollingInterval = areaParams.EInvoiceAccount.EInvoicePollingInterval;

                // Zero polling settings fall back to 3 times and an interval of 2; these values
                // drive the NuoNuo QueryEinvoice call below. Negative values are kept as they are.
                if (einvoice.EInvoicePollingTimes == 0)
                {
                    einvoice.EInvoicePollingTimes = 3;
                }

                if (einvoice.EInvoicePollingInterval == 0)
                {
                    einvoice.EInvoicePollingInterval = 2;
                }

                foreach (EInvoiceGoodsModel goods in einvoice.GoodsList)
                {
                    goods.Code = areaParams.EInvoiceAccount.ParkGoodsCode;
                    goods.Name = areaParams.EInvoiceAccount.ParkGoodsName;
                    // TaxAmount below is taken out of a tax-inclusive Amount as Amount / (TaxRate
                    // + 1) * TaxRate; for example Amount 106 at TaxRate 0.06 gives 106 / 1.06 *
                    // 0.06 = 6. Code, name and rate always come from the area account, whatever
                    // the caller sent.
                    goods.TaxRate = areaParams.EInvoiceAccount.ParkTaxRate;

                    //计算税额
                    goods.TaxAmount = goods.Amount / (goods.TaxRate + 1) * goods.TaxRate;
                }
                // The record is stored as Pending before any platform call. If it cannot be added,
                // result is not OK, the platform step is skipped, and AfterOpenEInvoice still runs
                // with the Pending status.
                einvoice.Status = (int)EInvoiceStatus.Pending;
                result = AddEInvoice(einvoice);
            }
            catch (Exception ex)
            {
                // Exceptions while filling or adding the record become a generic error; the
                // platform switch is then skipped because result is not OK.
                result = new ResResult((int)Enums.ErrorCode.Error, "完善电子发票记录时出现错误");
                Logger.GetRoot().Error("完善电子发票记录时出现错误", ex);
            }
            try
            {
                #region 开票
                if (result.ErrCode == (int)Enums.ErrorCode.OK)
                {
                    // This switch uses the PlatformType just copied from the account, so only the
                    // four platforms handled inline succeed here; any other value returns at once,
                    // without AfterOpenEInvoice, leaving the Pending record as added.
                    switch (einvoice.PlatformType)
                    {
                        #region
                        case (int)Enums.PlatformTypeEnum.TCIS:
                            //调用平台开具电子发票
                            TCISService tcisService = tordenia.os.Util.ObjectFactory.GetService<TCISService>();
                            // The request is built from the model and the response is mapped back
                            // by the util, which decides Status; anything but Success becomes an
                            // error carrying the platform message.
                            TCISResponse tcisResponse = tcisService.OpenEInvoice((TCISRequest)TCISUtil.ConvertToEInvoiceOpenRequest(einvoice));
                            TCISUtil.GetEInvoiceOpenResponse(tcisResponse, einvoice);
                            if (einvoice.Status != (int)Enums.EInvoiceStatus.Success)
                            {
                                result.ErrCode = (int)Enums.ErrorCode.Error;
                                result.ErrMsg = tcisResponse.ErrMsg;
                            }
                            break;

                        case (int)Enums.PlatformTypeEnum.Prisavik:
                            //调用平台开具电子发票
                            PrisavikService prisavikService = tordenia.os.Util.ObjectFactory.GetService<PrisavikService>();
                            // Same pattern as TCIS, using the Prisavik request type and util.
                            PrisavikResponse prisavikResponse = prisavikService.OpenEInvoice((Prisavik.PrisavikRequest)Prisavik.PrisavikUtil.ConvertToEInvoiceOpenRequest(einvoice));
                            Prisavik.PrisavikUtil.GetEInvoiceOpenResponse(prisavikResponse, einvoice);
                            if (einvoice.Status != (int)Enums.EInvoiceStatus.Success)
                            {
                                result.ErrCode = (int)Enums.ErrorCode.Error;
                                result.ErrMsg = prisavikResponse.ErrMsg;
                            }
                            break;
                        case (int)Enums.PlatformTypeEnum.PrisaVikJiuFu:
                            PrisaVikJiuFuService service = tordenia.os.Util.ObjectFactory.GetService<PrisaVikJiuFuService>();
                            // The request is built from the model by PrisaVikJiuFuUtil; a non-zero
                            // Code returns the platform's Msg as the error.
                            PrisaVikJiuFuEInvoiceOpenResponse response = service.OpenEInvoice((PrisaVikJiuFuRequest)PrisaVikJiuFuUtil.ConvertToEInvoiceOpenRequest(einvoice));
                            PrisaVikJiuFuUtil.GetEInvoiceOpenResponse(response, einvoice);
                            // For PrisaVikJiuFu, Code 0 is what sets Success here, whatever
                            // GetEInvoiceOpenResponse wrote into the model.
                            if (response.Code == 0)
                            {
                                einvoice.Status = (int)EInvoiceStatus.Success;
                                result.ErrCode = (int)Enums.ErrorCode.OK;
                            }
                            else
                            {
                                result.ErrCode = (int)Enums.ErrorCode.Error;
                                result.ErrMsg = response.Msg;
                            }
                            break;
                        case (int)Enums.PlatformTypeEnum.NuoNuo:
                            //调用平台开具电子发票
                            tordenia.os.CATone.Invoice.NuoNuo.NuoNuoService nuonuoService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.CATone.Invoice.NuoNuo.NuoNuoService>();
                            tordenia.os.CATone.Invoice.NuoNuo.NuoNuoEInvoiceOpenResponse nuonuoResponse = nuonuoService.OpenEInvoice(NuoNuoUtil.ConvertToEInvoiceOpenRequest(einvoice, areaParams.EInvoiceAccount.TerminalCode));
                            NuoNuoResponse nuonuoQueryReResponse = new NuoNuoResponse();
                            // Status "0000" only means the request was accepted. The invoice is
                            // then polled by the returned Fpqqlsh with the polling times and
                            // interval set above, and counts as opened only with Result "success",
                            // a non-empty CUrl and CStatus "2" on the first entry.
                            if (nuonuoResponse.Status == "0000")
                            {
                                nuonuoQueryReResponse = nuonuoService.QueryEinvoice(einvoice.Account, nuonuoResponse.Fpqqlsh, einvoice.EInvoicePollingTimes, einvoice.EInvoicePollingInterval);
                                if (nuonuoQueryReResponse.Result == "success" && !string.IsNullOrEmpty(nuonuoQueryReResponse.List[0].CUrl) && nuonuoQueryReResponse.List[0].CStatus == "2")
                                {
                                    tordenia.os.CATone.Invoice.NuoNuo.NuoNuoUtil.GetEInvoiceOpenResponse(nuonuoQueryReResponse, einvoice);
                                    einvoice.Status = (int)EInvoiceStatus.Success;
                                    result.ErrCode = (int)Enums.ErrorCode.OK;
                                }
                                else
                                {
                                    result.ErrCode = (int)Enums.ErrorCode.Error;
                                    result.ErrMsg = string.IsNullOrEmpty(nuonuoQueryReResponse.ErrorMsg) ? "开票失败" : nuonuoQueryReResponse.ErrorMsg;
                                }
                            }
                            else
                            {
                                result.ErrCode = (int)Enums.ErrorCode.Error;
                                result.ErrMsg = nuonuoResponse.Message;
                            }
                            break;
                        default:
                            return new ResResult((int)Enums.ErrorCode.Error, "不支持的发票平台");
                        #endregion
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // An exception during the platform call becomes a generic error; Status keeps
                // whatever value it had, and AfterOpenEInvoice decides from that value whether the
                // record is saved or deleted.
                result = new ResResult((int)Enums.ErrorCode.Error, "添加电子发票记录时出现错误");
                Logger.GetRoot().Error("添加电子发票记录时出现错误", ex);
            }
            // Runs on every path that reaches this point, successful or not. It sits outside both
            // try blocks, so the exception it throws when the remaining-count update fails leaves
            // this method.
            AfterOpenEInvoice(einvoice, areaParams, result);
            return result;
        }

#region 电子发票冲红
        /// <summary>
        /// 电子发票红冲
        /// </summary>
        /// <param name="eInvoice">发票信息</param>
        /// <param name="areaParams">分区参数</param>
        /// <param name="billid">订单号</param>
        /// <returns>操作结果</returns>
        private ResResult InvoiceRed(EInvoiceModel eInvoice, AreaParamsModel areaParams, string billid)
        {
            // Records a reversal, submits a red confirmation to NuoNuoSdk and, when accepted for a
            // stored invoice, leaves the follow-up to the polling thread in
            // QueryInvoiceRedConfirm. An OK result only means the confirmation was accepted, not
            // that the red invoice exists yet.
            ResResult result = new ResResult();
            tordenia.os.Park.Order.OrderService osvc = ObjectFactory.GetService<tordenia.os.Park.Order.OrderService>();
            try
            {
                //增加开票日志和发票关系
                RedEInvoiceModel redModel = new RedEInvoiceModel();
                redModel.EInvoiceID = eInvoice.EInvoiceID;
                redModel.Status = 0;
                redModel.BillId = eInvoice.OrderNos;
                redModel.CreateTime = DateTime.Now;
                // Without a bill id, one is looked up from the order service by area and invoice
                // id; it replaces the OrderNos value assigned just above.
                if (string.IsNullOrEmpty(billid))
                {
                    billid = osvc.GetOrderNoByEinvoiceId(areaParams.AreaID, eInvoice.EInvoiceID);
                }
                redModel.BillId = billid;
                redModel.EInvoiceCode = eInvoice.EInvoiceCode;
                redModel.EInvoiceNumber = eInvoice.EInvoiceNumber;
                redModel.LicensePlate = eInvoice.LicensePlate;
                // The reversal record is added before contacting the platform; if that fails,
                // nothing is submitted.
                result = AddRedEInvoice(redModel);
                if (result.ErrCode != (int)Enums.ErrorCode.OK)
                {
                    return result;
                }

                // The blue invoice is identified by its invoice number, the seller tax number is
                // the area account, and the line, source and reason fields are fixed values.
                NuoNuoSdkSaveInvoiceRedConfirmRequest param = new NuoNuoSdkSaveInvoiceRedConfirmRequest();
                param.BillId = billid;
                param.BlueInvoiceLine = "pc";
                param.ApplySource = "0";
                param.BlueElecInvoiceNumber = eInvoice.EInvoiceNumber;
                param.SellerTaxNo = areaParams.EInvoiceAccount.Account;
                param.SellerName = eInvoice.Xfmc;
                param.BuyerName = eInvoice.Gfmc;
                param.RedReason = "2";

                tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkService nuonuoSdkService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkService>();
                NuoNuoSdkSaveInvoiceRedConfirmResponse response = nuonuoSdkService.SaveInvoiceRedConfirm(param,
                                                                                            areaParams.EInvoiceAccount.Account,
                                                                                            areaParams.EInvoiceAccount.AppKey,
                                                                                            areaParams.EInvoiceAccount.AppSecret,
                                                                                            areaParams.EInvoiceAccount.AccessToken);
                // Polling starts only for a stored invoice (EInvoiceID above 0), using
                // response.Result as the bill id. An accepted confirmation for an invoice with id
                // 0 keeps the OK result from AddRedEInvoice and is never polled.
                if (response.Code == "E0000" && eInvoice.EInvoiceID > 0)
                {

                    QueryInvoiceRedConfirm(eInvoice,
                                           areaParams,
                                           response.Result,
                                           areaParams.EInvoiceAccount.Account);
                    result.ErrCode = (int)Enums.ErrorCode.OK;
                }
                else if (response.Code != "E0000")
                {
                    // A rejected confirmation leaves the reversal record in place with Status 0.
                    result.ErrCode = (int)Enums.ErrorCode.Error;
                    result.ErrMsg = "红冲确认单提交失败";
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including ones from the order lookup or a null response, become an
                // error carrying the exception message.
                result = new ResResult((int)Enums.ErrorCode.Error, ex.Message);
                Logger.GetRoot().Error("电子发票红冲时出现错误", ex);
            }
            return result;
        }
        /// <summary>
        /// 将源数据表中的发票进行红冲
        /// </summary>
        /// <returns></returns>
        public ResResult InvoiceRedFromSource(AreaParamsModel areaParams, string xfmc)
        {
            // Processes each pending source row in turn on the calling thread; a row is marked
            // done (status 1) only when InvoiceRed returns OK. With no rows, a fresh ResResult is
            // returned unchanged.
            ResResult result = new ResResult();
            try
            {
                List<InvoiceRedSourceModel> sources = this.InvoiceRedSourceDao.GetInvoiceRedSourceList();
                if (sources == null || sources.Count == 0)
                {
                    return result;
                }

                int count = 0;
                foreach (InvoiceRedSourceModel source in sources)
                {
                    count++;
                    EInvoiceModel eInvoice = null;
                    // The lookup is retried up to 100 times, 2000 ms apart, so a failing database
                    // can hold one row for about 200 seconds; when every attempt fails, eInvoice
                    // stays null.
                    int tryCount = 100;
                    while (tryCount > 0)
                    {
                        try
                        {
                            eInvoice = EInvoiceDao.GetEInvoiceByEInvoiceNumber(areaParams.AreaID, source.EInvoiceNumber);
                            break;
                        }
                        catch (Exception ex)
                        {
                            tryCount--;
                            Logger.GetRoot().Error(string.Format("获取已开票记录失败({0},{1}/{2})[{3}]", source.EInvoiceNumber, count, sources.Count, tryCount), ex);
                            Thread.Sleep(2000);
                        }
                    }

                    Logger.GetRoot().Info(string.Format("正在从数据源表中进行电子发票红冲...({0},{1}/{2})", source.EInvoiceNumber, count, sources.Count));
                    // When no stored invoice is available, a minimal model is built from the
                    // source row: EInvoiceID 0, a fresh UUID as OrderNos and the seller name
                    // passed in. With id 0, InvoiceRed still submits the confirmation but starts
                    // no polling.
                    if (eInvoice == null)
                    {
                        eInvoice = new EInvoiceModel();
                        eInvoice.EInvoiceID = 0;
                        eInvoice.OrderNos = ObjectFactory.NewUUIDWithFullChars();
                        eInvoice.EInvoiceNumber = source.EInvoiceNumber;
                        eInvoice.LicensePlate = null;
                        eInvoice.Xfmc = xfmc;
                        eInvoice.Gfmc = source.Gfmc;
                    }
                    // OrderNos is passed as the bill id, so InvoiceRed's order lookup runs only
                    // when OrderNos is empty.
                    ResResult invoiceResult = InvoiceRed(eInvoice, areaParams, eInvoice.OrderNos);
                    if (invoiceResult.ErrCode == (int)ErrorCode.OK)
                    {
                        Logger.GetRoot().Info(string.Format("从数据源表中进行电子发票红冲成功({0},{1}/{2})", source.EInvoiceNumber, count, sources.Count));
                        // The status update is retried the same way; if all 100 attempts fail, the
                        // row keeps its previous status.
                        tryCount = 100;
                        while (tryCount > 0)
                        {
                            //修改数据源的状态
                            try
                            {
                                this.InvoiceRedSourceDao.UpdateInvoiceRedSource(source.EInvoiceNumber, 1);
                                break;
                            }
                            catch (Exception ex)
                            {
                                tryCount--;
                                Logger.GetRoot().Error(string.Format("更新红冲发票数据源的状态失败({0},{1}/{2})[{3}]", source.EInvoiceNumber, count, sources.Count, tryCount), ex);
                                Thread.Sleep(2000);
                            }
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("从数据源表中进行电子发票红冲失败({0},{1}/{2})", source.EInvoiceNumber, count, sources.Count));
                    }
                    // Every row ends with a 50 ms pause, whether its reversal succeeded or not.
                    Thread.Sleep(50);
                }
            }
            catch (Exception ex)
            {
                // An exception outside the retry loops, such as while reading the source list,
                // stops the remaining rows; rows already handled keep their updated status.
                result = new ResResult((int)Enums.ErrorCode.Error, ex.Message);
                Logger.GetRoot().Error("从数据源表中进行电子发票红冲时出现错误", ex);
            }
            return result;
        }

        /// <summary>
        /// 电子发票红冲查询
        /// </summary>
        public void QueryInvoiceRedConfirm(EInvoiceModel einvoice, AreaParamsModel areaParams, string billId, string taxnum)
        {
            // The whole query runs on a background thread, so callers get no result; the outcome
            // shows only through UpdateRedEInvoice, UpdateEInvoiceRed, the model's Status and the
            // park notification. Any exception, such as an empty result list, is logged as a
            // warning and the red record is left unchanged.
            new Thread(() =>
            {
                try
                {
                    string billNo = "";
                    string billUuid = "";
                    tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkQueryResponse queryResponse = null;

                    // Polling defaults to 3 times at interval 2 and takes the account values only
                    // when they are positive, so zero or negative settings fall back here.
                    int pollingTimes = 3;
                    int polingInterval = 2;

                    if (areaParams.EInvoiceAccount.EInvoicePollingTimes > 0)
                    {
                        pollingTimes = areaParams.EInvoiceAccount.EInvoicePollingTimes;
                    }
                    if (areaParams.EInvoiceAccount.EInvoicePollingInterval > 0)
                    {
                        polingInterval = areaParams.EInvoiceAccount.EInvoicePollingInterval;
                    }

                    // The confirmation is looked up by bill id with the fixed Identity "0" and
                    // BillStatus "01", polled with the settings above.
                    NuoNuoSdkQueryInvoiceRedConfirmRequest request = new NuoNuoSdkQueryInvoiceRedConfirmRequest();
                    request.Identity = "0";
                    request.BillStatus = "01";
                    request.BillId = billId;

                    tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkService nuonuoSdkService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkService>();

                    NuoNuoSdkQueryInvoiceRedConfirmResponse response = nuonuoSdkService.QueryInvoiceRedConfirm(request,
                                                                                                               areaParams.EInvoiceAccount.AppKey,
                                                                                                               areaParams.EInvoiceAccount.AppSecret,
                                                                                                               areaParams.EInvoiceAccount.AccessToken,
                                                                                                               taxnum,
                                                                                                               pollingTimes,
                                                                                                               polingInterval);

                    NuoNuoSdkQueryRequest queryRequest = new NuoNuoSdkQueryRequest();
                    // An accepted confirmation with no invoice serial yet gets a fast-red request
                    // whose order number is "CA" plus the bill number, for example BillNo 123
                    // gives CA123. Only this branch fills billNo and billUuid for the later
                    // update.
                    if (response.Code == "E0000" && string.IsNullOrWhiteSpace(response.Result.List[0].InvoiceSerialNum))
                    {
                        tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkFastInvoiceRedRequest fastRedRequest = new NuoNuoSdkFastInvoiceRedRequest();
                        fastRedRequest.OrderNo = "CA" + response.Result.List[0].BillNo;
                        fastRedRequest.TaxNum = taxnum;
                        fastRedRequest.ElecInvoiceNumber = einvoice.EInvoiceNumber;
                        fastRedRequest.BillNo = response.Result.List[0].BillNo;
                        fastRedRequest.BillUuid = response.Result.List[0].BillUuid;
                        billNo = response.Result.List[0].BillNo;
                        billUuid = response.Result.List[0].BillUuid;

                        NuoNuoSdkOpenResponse fastRedResponse = nuonuoSdkService.FastInvoiceRed(fastRedRequest,
                                                                                             areaParams.EInvoiceAccount.AppKey,
                                                                                             areaParams.EInvoiceAccount.AppSecret,
                                                                                             areaParams.EInvoiceAccount.AccessToken);
                        // When the fast-red call returns a serial, that invoice is polled for its
                        // status.
                        if (fastRedResponse.Code == "E0000" && !string.IsNullOrWhiteSpace(fastRedResponse.Result.InvoiceSerialNum))
                        {
                            List<string> serialNos = new List<string>();
                            serialNos.Add(fastRedResponse.Result.InvoiceSerialNum);
                            queryRequest.SerialNos = serialNos;
                            queryRequest.IsOfferInvoiceDetail = "0";
                            queryResponse = nuonuoSdkService.QueryEinvoice(queryRequest,
                                                                           areaParams.EInvoiceAccount.AppKey,
                                                                           areaParams.EInvoiceAccount.AppSecret,
                                                                           areaParams.EInvoiceAccount.AccessToken,
                                                                           taxnum,
                                                                           pollingTimes,
                                                                           polingInterval);
                        }
                    }


                    // An accepted confirmation whose first entry has OpenStatus "1" is polled by
                    // its own serial; if both branches ran, this later query replaces the fast-red
                    // one.
                    if (response.Code == "E0000" && response.Result.List[0].OpenStatus == "1")
                    {
                        List<string> serialNos = new List<string>();
                        serialNos.Add(response.Result.List[0].InvoiceSerialNum);
                        queryRequest.SerialNos = serialNos;
                        queryRequest.IsOfferInvoiceDetail = "0";
                        queryResponse = nuonuoSdkService.QueryEinvoice(queryRequest,
                                                                       areaParams.EInvoiceAccount.AppKey,
                                                                       areaParams.EInvoiceAccount.AppSecret,
                                                                       areaParams.EInvoiceAccount.AccessToken,
                                                                       taxnum,
                                                                       pollingTimes,
                                                                       polingInterval);
                    }


                    // With no invoice query made, or a reply other than "E0000", the red record is
                    // set to status 2.
                    if (queryResponse != null)
                    {
                        if (queryResponse.Code == "E0000")
                        {
                            int status = 0;
                            // Platform status "2" gives red status 1, marks the model Success and
                            // flags the original invoice as reversed; "20" and "21" give 0 and
                            // Pending; "22" and "24" give 2 and RedFail; any other value gives 2
                            // and leaves the model status alone.
                            switch (queryResponse.Result[0].Status)
                            {
                                case "2":
                                    status = 1;
                                    einvoice.Status = (int)EInvoiceStatus.Success;
                                    UpdateEInvoiceRed(einvoice.EInvoiceID);
                                    break;
                                case "20":
                                case "21":
                                    status = 0;
                                    einvoice.Status = (int)EInvoiceStatus.Pending;
                                    break;
                                case "22":
                                case "24":
                                    einvoice.Status = (int)EInvoiceStatus.RedFail;
                                    status = 2;
                                    break;
                                default:
                                    status = 2;
                                    break;
                            }

                            // The park is notified only in this branch, and
                            // NotifyEinvoiceRedResult returns early when OrderNos is empty or the
                            // id is 0.
                            UpdateRedEInvoice(einvoice.EInvoiceID, areaParams.AreaID, status, billNo, billUuid);
                            NotifyEinvoiceRedResult(einvoice.OrderNos, Convert.ToInt32(einvoice.EInvoiceID), areaParams.AreaID);
                        }
                        else
                        {
                            UpdateRedEInvoice(einvoice.EInvoiceID, areaParams.AreaID, 2, billNo, billUuid);
                        }
                    }
                    else
                    {
                        UpdateRedEInvoice(einvoice.EInvoiceID, areaParams.AreaID, 2, billNo, billUuid);
                    }
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Warn(string.Format("车场【{0}】用户【{1}】发送开具电子发票成功通知到公众号、生活号、车安通APP时出现错误。", einvoice.AreaID, einvoice.UserID), e);
                }
            })
            { IsBackground = true }.Start();
        }
        #endregion


        #endregion

        #region 添加电子发票
        /// <summary>
        /// 更应发票状态
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ResResult UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber, int status)
        {
            // Pass-through to the cached service; NotifyParkOpenResult calls the same operation on
            // a service instance it obtains itself.
            return this.InvoiceService.UpdateEInvoiceNumber(einvoiceId, einvoiceCode, einvoiceNumber, status);
        }


        /// <summary>
        /// 获取GUID的高位Long型值
        /// </summary>
        /// <remarks>速度比Guid.NewGuid().ToString("N")方式快</remarks>
        /// <returns>GUID的高位Long型值</returns>
        public static long GuidToLongID()
        {
            // Reads the first 8 bytes of a new GUID's byte array as a long in the machine's byte
            // order, so the value is random and can be negative; OpenEInvoice uses its decimal
            // text as EInvoiceNo.
            byte[] buffer = Guid.NewGuid().ToByteArray();
            return BitConverter.ToInt64(buffer, 0);
        }
        #endregion

        #region 电子发票开具处理

        /// <summary>
        /// 提交电子发票开票结果
        /// </summary>
        /// <param name="einvoice">电子发票</param>
        /// <param name="areaParams">分区参数</param>
        /// <returns>操作结果</returns>
        public ResResult SubmitEInvoiceOpenResult(EInvoiceModel einvoice, AreaParamsModel areaParams)
        {
            // Lets a platform-specific flow hand in its final model: AfterOpenEInvoice saves or
            // deletes the record and fills this new ResResult.
            ResResult result = new ResResult();
            try
            {
                // AfterOpenEInvoice writes its outcome into this ResResult.
                AfterOpenEInvoice(einvoice, areaParams, result);
            }
            catch (Exception ex)
            {
                // Catches the exception AfterOpenEInvoice rethrows when the remaining-count update
                // fails, as well as any other, and returns it as an error.
                result = new ResResult((int)Enums.ErrorCode.Error, ex.Message);
                Logger.GetRoot().Error("提交开票结果时出现错误", ex);
            }
            return result;
        }

        /// <summary>
        /// 开票之后的处理
        /// </summary>
        /// <param name="einvoice">电子发票</param>
        /// <param name="result">操作结果接收</param>
        public void AfterOpenEInvoice(EInvoiceModel einvoice, AreaParamsModel areaParams, ResResult result)
        {
            // AreaService is only needed for decreasing the remaining invoice count below.
            tordenia.os.CATone.Area.AreaService areaService = ObjectFactory.GetService<tordenia.os.CATone.Area.AreaService>();
            // Success, SuccessPush and the three red states are kept and saved; every other status
            // leads to the record being deleted.
            if (einvoice.Status == (int)Enums.EInvoiceStatus.Success || einvoice.Status == (int)Enums.EInvoiceStatus.SuccessPush || einvoice.Status == (int)Enums.EInvoiceStatus.RedConfirm || einvoice.Status == (int)Enums.EInvoiceStatus.RedFail || einvoice.Status == (int)Enums.EInvoiceStatus.RedSuccess)
            {
                string message = result.ErrMsg;//开具之后的提示信息,推送时
                // The update outcome is copied into the ResResult object the caller passed in.
                ResResult updateResult = UpdateEInvoice(einvoice);
                // result is the caller's object, so its ErrCode and ErrMsg are overwritten with
                // the save outcome and Data2 is set to the model; the earlier message survives
                // only in the local copy.
                result.ErrCode = updateResult.ErrCode;
                result.ErrMsg = updateResult.ErrMsg;
                result.Data2 = einvoice;
                // For SuccessPush, a successful save is reported as ErrCodeOpeningDispose with the
                // earlier message, such as the wait-for-email text; since the code is then not OK,
                // the user notification at the end is skipped.
                if (einvoice.Status == (int)Enums.EInvoiceStatus.SuccessPush)
                {
                    //还是需要轮训
                    if (result.ErrCode == (int)Enums.ErrorCode.OK)
                    {
                        result.ErrCode = (int)Enums.ErrorCode.ErrCodeOpeningDispose;
                        result.ErrMsg = message;
                    }
                }


                try
                {
                    // The count is decreased only for a saved Success with reminders enabled and a
                    // positive count; the new value from AreaService.ReduceRemainNumber is stored
                    // on areaParams, which NofifyMessage then compares with RemindNumber.
                    if (einvoice.Status == (int)Enums.EInvoiceStatus.Success && result.ErrCode == (int)Enums.ErrorCode.OK
                          && areaParams.EInvoiceAccount.EnableRemainRemind && areaParams.EInvoiceAccount.RemainNumber > 0)
                    {
                        //开票成功时，如果启用了提醒，则剩余数自减
                        Logger.GetRoot().Debug(string.Format("开票成功并且启用电子发票余额提醒，电子发票剩余减1,RemainNumber={0}，areaParams.AreaID={1}", areaParams.EInvoiceAccount.RemainNumber, areaParams.AreaID));
                        areaParams.EInvoiceAccount.RemainNumber = areaService.ReduceRemainNumber(areaParams.AreaID);
                    }
                }
                catch (Exception ex)
                {
                    // A failure here is logged and rethrown as a plain Exception even though
                    // UpdateEInvoice already succeeded, so the notification below does not run.
                    Logger.GetRoot().Error("开票成功并且启用电子发票余额提醒时，更新电子发票剩余量出现错误：" + ex.Message);
                    throw new Exception("开票成功并且启用电子发票余额提醒时，更新电子发票剩余量出现错误：" + ex.Message);
                }
            }
            else
            {
                //删除该发票记录
                if (einvoice.EInvoiceID > 0)
                {
                    // Only stored records are deleted; EInvoiceID is reset to 0 so the returned
                    // model no longer points at the deleted row.
                    DeleteEInvoice(einvoice.EInvoiceID);
                    einvoice.EInvoiceID = 0;
                }
            }

            // The user is notified only for an OK result and a UserID above 0.
            if (result.ErrCode == (int)Enums.ErrorCode.OK && einvoice.UserID > 0)
            {
                NofifyMessage(einvoice, areaParams);
            }
        }

        #region 软件消息通知
        /// <summary>
        /// 软件消息通知
        /// </summary>
        /// <param name="einvoice"></param>
        /// <param name="areaParams"></param>
        public void NofifyMessage(EInvoiceModel einvoice, AreaParamsModel areaParams)
        {
            // Everything runs on a background thread and any exception ends in a warning log, so
            // the caller never sees notification failures. Steps run in order: template message,
            // message-list entry, then the remaining-count reminder; an exception stops the later
            // steps.
            new Thread(() =>
            {
                try
                {
                    #region 推送开票成功消息

                    // The template message is sent with the app key and secret of the fixed
                    // TordeNiaOS area, not the invoice's own area.
                    AreaParamsModel appParams = WSProxyFactory.GetAreaParams((int)EnumAreaNo.TordeNiaOS);

                    #region 发送公众号、生活号模板消息

                    // Goods models are joined with commas, so "A" and "B" give "A,B"; with no
                    // goods the value stays null, and a null GoodsList throws into the outer
                    // catch.
                    string goodsModel = null;
                    foreach (EInvoiceGoodsModel goods in einvoice.GoodsList)
                    {
                        if (!string.IsNullOrEmpty(goodsModel))
                        {
                            goodsModel += ",";
                        }
                        goodsModel += goods.Model;
                    }

                    tordenia.os.WSProxy.CatClientWebService.CatClientWebServiceSoapClient client = new tordenia.os.WSProxy.CatClientWebService.CatClientWebServiceSoapClient();

                    //开票成功向用户发送消息
                    tordenia.os.WSProxy.CatClientWebService.ResResult templateResult = client.SendEInvoiceOpenTemplateMsg(appParams.AppKey, appParams.AppSecret,
                                                          einvoice.AreaID,
                                                          einvoice.UserID,
                                                          einvoice.EInvoiceID,
                                                          einvoice.UpdateTime,
                                                          einvoice.EInvoiceCode,
                                                          einvoice.EInvoiceNumber,
                                                          einvoice.Xfmc,
                                                          einvoice.Gfmc,
                                                          einvoice.Amount,
                                                          goodsModel);
                    // A non-OK reply only logs a warning; the message list and reminder steps
                    // still run.
                    if (templateResult != null && templateResult.ErrCode != (int)Enums.ErrorCode.OK)
                    {
                        Logger.GetRoot().Warn(string.Format("车场【{0}】用户【{1}】发送开具电子发票成功通知到公众号和生活号时出现错误：{2}。", einvoice.AreaID, einvoice.UserID, templateResult.ErrMsg));
                    }
                    #endregion

                    #region 保存到消息列表

                    //保存到消息列表
                    MsgModel msg = MsgModel.GetFrom(areaParams, einvoice);
                    // The message is built from the area params and invoice by MsgModel.GetFrom
                    // and stored through the lazily created MsgDao.
                    MsgDao.AddMsg(msg);
                    #endregion

                    #region 发送消息提醒

                    Logger.GetRoot().Debug(string.Format("启用电子发票余额提醒,RemainNumber:{0} RemindNumber={1} RemindMobile={2}", areaParams.EInvoiceAccount.RemainNumber, areaParams.EInvoiceAccount.RemindNumber, areaParams.EInvoiceAccount.RemindMobile));
                    // The reminder fires when enabled and RemainNumber is at or below
                    // RemindNumber, for example 10 remaining with RemindNumber 20. RemainNumber is
                    // the value AfterOpenEInvoice updated when it ran first.
                    if (areaParams.EInvoiceAccount != null && areaParams.EInvoiceAccount.EnableRemainRemind &&
                             areaParams.EInvoiceAccount.RemainNumber <= areaParams.EInvoiceAccount.RemindNumber)
                    {
                        string account = "";
                        // The account is masked to its last four characters, so "1234567890"
                        // becomes "*****7890"; an account of four characters or fewer throws, the
                        // outer catch logs it, and no reminder is sent.
                        if (!string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account) && areaParams.EInvoiceAccount.Account.Length > 4)
                        {
                            account = "*****" + areaParams.EInvoiceAccount.Account.Substring(areaParams.EInvoiceAccount.Account.Length - 4);
                        }
                        else
                        {
                            throw new Exception(string.Format("分区【{0}】的电子发票平台账号为空或长度小于4", einvoice.AreaID));
                        }
                        // The administrator reminder goes through the web service first with the
                        // masked account; a non-OK reply is only logged.
                        tordenia.os.WSProxy.CatClientWebService.ResResult result = client.SendEInvoiceOpenRemindNumberMsg(appParams.AppKey, appParams.AppSecret,
                                                einvoice.AreaID,
                                                areaParams.AreaNo,
                                                Convert.ToInt32(areaParams.EInvoiceAccount.RemindUserID),
                                                areaParams.EInvoiceAccount.RemainNumber,
                                                DateTime.Now,
                                                account);

                        if (result != null && result.ErrCode != (int)Enums.ErrorCode.OK)
                        {
                            Logger.GetRoot().Warn(string.Format("车场【{0}】向管理员【{1}】发送当前车场的“电子发票剩余数”【{3}】提醒短信时出现错误：{2}。", areaParams.AreaNo, areaParams.EInvoiceAccount.RemindUserID, result.ErrMsg, areaParams.EInvoiceAccount.RemainNumber));
                        }

                        // The SMS is sent only when a mobile number is configured, and its failure
                        // is caught on its own so it does not reach the outer warning.
                        if (!string.IsNullOrEmpty(areaParams.EInvoiceAccount.RemindMobile))
                        {
                            //通过信产宝向管理员发送提示信息
                            try
                            {
                                //发送消息提醒
                                SmsManager.GetSmsManager().SendSms(areaParams.EInvoiceAccount.RemindMobile, SmsType.EInvoiceRemind, areaParams.AreaNo, account, Convert.ToString(areaParams.EInvoiceAccount.RemainNumber));
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error(string.Format("在发送当前车场的“电子发票剩余数”提醒短信时出现错误[{0}->{1}]：", areaParams.EInvoiceAccount.RemainNumber, areaParams.EInvoiceAccount.RemindMobile), ex);
                            }
                        }
                    }
                    #endregion

                    #endregion
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Warn(string.Format("车场【{0}】用户【{1}】发送开具电子发票成功通知到公众号、生活号、车安通APP时出现错误。", einvoice.AreaID, einvoice.UserID), e);
                }
            })
            { IsBackground = true }.Start();
        }
        #endregion
        /// <summary>
        /// 红冲之后的通知
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <param name="eInvoiceID">电子发票ID</param>
        /// <param name="areaId">分区编号</param>
        public void NotifyEinvoiceRedResult(string orderNo, int eInvoiceID, int areaId)
        {
            // Nothing is sent without an order number or with invoice id 0.
            if (string.IsNullOrEmpty(orderNo) || eInvoiceID == 0)
            {
                return;
            }

            try
            {
                // The park's center service URL is resolved from the area params; the call reuses
                // the open-result notification with only the order number and invoice id.
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                #region 通知车场

                ResJsonPacket resParam = CaCenterUtil.NotifyEinvoiceOpenResult(centerServiceUrl, orderNo, eInvoiceID, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);

                // The outcome is only logged; unlike NotifyParkOpenResult, no notice status is
                // stored and nothing is queued for a retry.
                if (resParam.Status)
                {
                    Logger.GetRoot().Info(string.Format("通知车场电子发票红冲结果,订单号={0},发票记录ID={1}，areaid={2}。", orderNo, eInvoiceID, areaParams.AreaID));
                }
                else
                {
                    Logger.GetRoot().Warn(string.Format("通知车场电子发票红冲结果失败,订单号={0},发票记录ID={1}，areaid={2}。", orderNo, eInvoiceID, areaParams.AreaID));
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("通知车场电子发票红冲结果时出现错误：", ex);
            }
        }
        /// <summary>
        /// 获取待通知发票抬头数据
        /// </summary>
        public List<EInvoiceModel> GetUnNoticeData()
        {
            // Read straight from EInvoiceDao rather than through InvoiceService.
            return EInvoiceDao.GetUnNoticeData();
        }
        /// <summary>
        /// 开票之后的通知
        /// </summary>
        /// <param name="einvoiceModel">电子发票信息</param>
        public void NotifyParkOpenResult(EInvoiceModel einvoiceModel)
        {
            try
            {
                // Uses its own InvoiceService instance instead of the cached property;
                // OpenEinvoiceAndNotify and UpdateEInvoiceOpenResult start it on background
                // threads.
                tordenia.os.Park.Invoice.InvoiceService invoiceService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Invoice.InvoiceService>();
                //获取分区参数信息
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(einvoiceModel.AreaID);
                string centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // Without stored order numbers the model rebuilds them through RefreshOrderNos; if
                // still empty, the notice status is set to 0 and the park is not contacted.
                if (string.IsNullOrEmpty(einvoiceModel.OrderNos))
                {
                    einvoiceModel.RefreshOrderNos();
                    if (string.IsNullOrEmpty(einvoiceModel.OrderNos))
                    {
                        invoiceService.UpdateNoticeResult(einvoiceModel.EInvoiceID, 0);
                        Logger.GetRoot().Warn(string.Format("缴费订单号未保存，无法通知车场电子发票开票结果,记录编号={0},发票代码={1},发票号码={2},areaid={3}。", einvoiceModel.EInvoiceNo, einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, areaParams.AreaID));
                        return;
                    }
                }

                //处理自动生成下单号的问题===开始===
                if (string.IsNullOrEmpty(einvoiceModel.EInvoiceCode))
                {
                    // An empty invoice code is replaced by a new GUID as 32 hex digits with the
                    // dashes removed, and saved with the current number and status before the park
                    // is notified.
                    einvoiceModel.EInvoiceCode = System.Guid.NewGuid().ToString().Replace("-", "");
                    invoiceService.UpdateEInvoiceNumber(einvoiceModel.EInvoiceID, einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, einvoiceModel.Status);
                }
                //处理自动生成下单号的问题===结束===

                #region 通知车场开票结果
                ResJsonPacket resInJson = CaCenterUtil.NotifyEinvoiceOpenResult(centerServiceUrl, einvoiceModel.Gfmc, einvoiceModel.Gfnsrsbh, einvoiceModel.Gfdzdh, einvoiceModel.Gfyhmczh, einvoiceModel.Email, einvoiceModel.Phone, einvoiceModel.Remark, einvoiceModel.CreateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), einvoiceModel.OrderNos, "", Convert.ToString(einvoiceModel.Amount), einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, einvoiceModel.URL, Convert.ToString(einvoiceModel.PlatformType), einvoiceModel.Account, einvoiceModel.Xfnsrsbh, einvoiceModel.Xfmc, einvoiceModel.EInvoiceType, Convert.ToString(einvoiceModel.TaxType), Convert.ToString(einvoiceModel.TaxDiskType), areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                // The park call carries buyer, seller, amount and invoice fields, with CreateTime
                // formatted as yyyy-MM-dd HH:mm:ss.fff. Success, or any of the three
                // warrant-failure codes from the park, counts as delivered and sets notice status
                // 1; a failed status update is only logged.
                if (resInJson.Status || resInJson.Code == (int)ErrorCode.ErrCodeParkProcessOrderWhenCaUseWarrantFail || resInJson.Code == (int)ErrorCode.ErrCodeParkProcessOrderWhenCaCallWarrantFail || resInJson.Code == (int)ErrorCode.ErrCodeParkProcessOrderWhenCallWarrantFail)
                {
                    Logger.GetRoot().Info(string.Format("通知车场电子发票开票结果成功,记录编号={0},发票代码={1},发票号码={2},areaid={3}。", einvoiceModel.EInvoiceNo, einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, areaParams.AreaID));
                    if (!invoiceService.UpdateNoticeResult(einvoiceModel.EInvoiceID, 1))
                    {
                        tordenia.os.Util.Logger.GetRoot().Error("更新电子发票记录中的通知状态失败");
                    }
                }
                else
                {
                    Logger.GetRoot().Warn(string.Format("通知车场电子发票开票结果失败,记录编号={0},发票代码={1},发票号码={2},areaid={3}：{4}", einvoiceModel.EInvoiceNo, einvoiceModel.EInvoiceCode, einvoiceModel.EInvoiceNumber, areaParams.AreaID, resInJson.Message));
                    // Any other reply sets notice status 2 once (skipped when already 2) and hands
                    // the model to AbnomalEInvoiceManager.
                    if (einvoiceModel.NoticeResult != 2)
                    {
                        einvoiceModel.NoticeResult = 2;
                        invoiceService.UpdateNoticeResult(einvoiceModel.EInvoiceID, 2);
                    }
                    AbnomalEInvoiceManager.GetManage().Add(einvoiceModel);
                }
                #endregion
            }
            catch (CAException ex)
            {
                // CAException is logged by its message only, other exceptions with their details;
                // neither changes the notice status.
                Logger.GetRoot().Error("通知车场开票结果时出现错误：" + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("通知车场开票结果时出现错误：", ex);
            }
        }
        #endregion
        #region 个人开票历史

        /// <summary>
        /// 获取电子发票买方历史
        /// </summary>
        /// <param name="autoId">历史记录自编号</param>
        /// <returns>操作结果，成功时Data为EInvoiceBuyerHistoryModel型</returns>
        public ResResult GetEInvoiceBuyerHistory(long autoId)
        {
            // Pass-through; per the summary, Data holds one EInvoiceBuyerHistoryModel on success.
            return this.InvoiceService.GetEInvoiceBuyerHistory(autoId);
        }
        /// <summary>
        /// 获取电子发票买方历史列表信息
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <returns>操作结果，成功时Data为EInvoiceBuyerHistoryModel型列表</returns>
        public ResResult GetEInvoiceBuyerHistoryListByUserID(int userId)
        {
            // Pass-through returning every buyer history entry of the given user.
            return this.InvoiceService.GetEInvoiceBuyerHistoryListByUserID(userId);
        }
        /// <summary>
        /// 保存电子发票买方历史
        /// </summary>
        /// <param name="einvoice">电子发票买方历史</param>
        /// <returns>操作结果</returns>
        public ResResult SaveEInvoiceBuyerHistory(EInvoiceModel einvoice)
        {
            // Stores the buyer details taken from the given invoice model; the two getters above
            // read these entries by id or by user.
            return this.InvoiceService.SaveEInvoiceBuyerHistory(einvoice);
        }
        #endregion

    }
}
