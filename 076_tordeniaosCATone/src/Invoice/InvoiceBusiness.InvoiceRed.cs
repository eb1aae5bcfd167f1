/*
 * Starts an electronic-invoice red reversal. It first saves a red record keyed by the order number
 * found for the invoice, then sends a red confirmation request through NuoNuoSdkService using the
 * area's e-invoice account. When that request returns E0000, the returned result goes to
 * QueryInvoiceRedConfirm. A failed save is returned as it is, and any exception becomes code 1 and
 * is logged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Park.Invoice;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.CATone.Msg;
using tordenia.os.Park.Area;
using tordenia.os.CATone.Area;
using tordenia.os.WSProxy;
using tordenia.os.Park.Order;
using System.Threading;
using System.Data.SqlClient;
using System.Data;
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
    public partial class InvoiceBusiness : InvoiceService
    {

        private tordenia.os.CATone.Msg.MsgDao _msgDao;

#region 电子发票

      

        /// <summary>
        /// 红冲功能接口
        /// </summary>
        /// <param name="eInvoice">eInvoice</param>
        /// <param name="areaParams">areaParams</param>
        /// <returns></returns>
        public ResResult InvoiceRed(EInvoiceModel eInvoice, AreaParamsModel areaParams)
        {
            // The result starts empty, is replaced by AddRedEInvoice's result, and is returned as
            // it stands unless an exception occurs.
            var result = new ResResult();
            var orderService = ObjectFactory.GetService<OrderService>();
            try
            {                
                // 插入红冲表
                RedEInvoiceModel redModel = new RedEInvoiceModel();
                redModel.EInvoiceID = eInvoice.EInvoiceID;
                // A new red record always starts with status 0.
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
                // A failed save ends the reversal before anything is sent to the platform.
                if (result.ErrCode != 0)
                {
                    return result;
                }

                #region 开具红冲申请单
                NuoNuoSdkSaveInvoiceRedConfirmRequest saveReq = new NuoNuoSdkSaveInvoiceRedConfirmRequest();
                saveReq.BillId = orderNo;
                // These are fixed values sent with every request. The seller tax number is the
                // area account's Account value, and the buyer and seller names come from the
                // invoice.
                saveReq.BlueInvoiceLine = "pc";
                saveReq.ApplySource = "0";
                saveReq.BlueElecInvoiceNumber = eInvoice.EInvoiceNumber;
                saveReq.SellerTaxNo = areaParams.EInvoiceAccount.Account;
                saveReq.SellerName = eInvoice.Xfmc;
                saveReq.BuyerName = eInvoice.Gfmc;
                saveReq.RedReason = "2";

                var nuoNuoSdkService = ObjectFactory.GetService<NuoNuoSdkService>();
                // The account, app key, app secret and access token all come from the area's
                // e-invoice account.
                var nuoNuoSdkSaveRes = nuoNuoSdkService.SaveInvoiceRedConfirm(saveReq,
                    areaParams.EInvoiceAccount.Account,
                    areaParams.EInvoiceAccount.AppKey, areaParams.EInvoiceAccount.AppSecret,
                    areaParams.EInvoiceAccount.AccessToken);

                // Polling for the red confirmation starts only when the request is accepted;
                // otherwise result keeps the save outcome, which is code 0.
                if (nuoNuoSdkSaveRes.Code == "E0000")
                {
                    // The Result from the save call is passed on together with the same account.
                    QueryInvoiceRedConfirm(eInvoice, areaParams, nuoNuoSdkSaveRes.Result, areaParams.EInvoiceAccount.Account);
                    result.ErrCode = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including a null EInvoiceAccount, becomes code 1 with its message
                // and is logged.
                result = new ResResult(1, ex.Message);
                Logger.GetRoot().Error("电子发票红冲时出现错误", ex);
            }
            return result;
        }

#endregion
#region 发票记录编号
#endregion
#region 开票结果处理
#endregion
#region 电子发票抬头历史记录
        #endregion
    }
}
