/*
 * Turns pending charge records of four model types into DataTemporaryCharge upload entries, and
 * runs the background loop that sends unuploaded monthly-card payments. GetTemporaryChargeList
 * checks each item's runtime type and fills one entry per matched item: operator, times, plate,
 * payment state, amounts in cents and a reduction description. For each item it also calls
 * UploadImageToOSS. When that returns 0, it calls ReuploadImageAddress, and a Status of 1 from
 * that call clears the item's ChargeExtra sync-abnormal record. UploadTenantChargeProcess polls
 * Status in short sleeps, fetches a small batch of monthly payments with UploadStatus 0 and passes
 * them to UploadTenantCharge until the communicator is Closed.
 */
using tordenia.os.Park.Car;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Communicator.Communicate;
using System.Threading;
using tordenia.os.Util;
using System.Net.Http;
using tordenia.os.Park.Deal;
using tordenia.os.Custom.PELDEDEX;
using tordenia.os.Pub.Operator;
using Newtonsoft.Json;
using RestSharp;
using tordenia.os.WSProxy;

namespace tordenia.WSConsole
{
    public partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        /// <summary>
        /// 获取上传列表
        /// </summary>
        /// <param name="records">未上传记录</param>
        /// <returns></returns>
        private List<DataTemporaryCharge> GetTemporaryChargeList<T>(IList<T> records)
        {
            // The result is always a new list, never null. A null or empty input returns it empty.
            // Because the type test runs per item, a mixed list such as IList<object> works, and
            // items of any other type are skipped without adding an entry.
            List<DataTemporaryCharge> uploadRecords = new List<DataTemporaryCharge>();

            if (records == null ||records.Count==0)
                return uploadRecords;
            
            // This variable is shared across iterations, but each branch assigns a new instance
            // before filling it, so the list never holds the same object twice.
            DataTemporaryCharge _dataTemporaryCharge = null;
            //外面测传递过来的数据格式
            foreach (T item in records)
            {
                //出场表数据
                if (item is CarOutDetailModel)
                {
                    CarOutDetailModel _carInOutDetail = item as CarOutDetailModel;
                    // A null Charger converts to 0 here, so the lookup then runs with ID 0. If no
                    // operator comes back, the else branch below supplies the fallback values.
                    var operInfo = ObjectFactory.GetService<OperatorService>().GetOperatorByID(Convert.ToInt32(_carInOutDetail.Charger));
                    _dataTemporaryCharge = new DataTemporaryCharge();
                    if (operInfo != null)
                    {
                        // An operator without an OperNo is reported under the generic platform
                        // cashier account name rather than an empty string.
                        _dataTemporaryCharge.operatorAccount = string.IsNullOrEmpty(operInfo.OperNo) ? "平台缴费员" : operInfo.OperNo;
                        _dataTemporaryCharge.operatorId = operInfo.OperID.ToString();
                    }
                    else
                    {
                        _dataTemporaryCharge.operatorAccount = "平台缴费员";
                        // With no operator found, operatorId falls back to the raw Charger value,
                        // or "0" when Charger is null.
                        _dataTemporaryCharge.operatorId = _carInOutDetail.Charger == null ? "0" : _carInOutDetail.Charger.ToString();
                    }
                    // For out-detail records, the in and out record ids both come from
                    // CardInOutID, so they are always equal.
                    _dataTemporaryCharge.inRecordId = _carInOutDetail.CardInOutID.ToString();
                    _dataTemporaryCharge.inTime = SELSAREXConfig.GetDateTimeFormat(_carInOutDetail.InDate);
                    _dataTemporaryCharge.outRecordId = _carInOutDetail.CardInOutID.ToString();
                    _dataTemporaryCharge.outTime = SELSAREXConfig.GetDateTimeFormat(_carInOutDetail.OutDate);
                    _dataTemporaryCharge.outed = 0;
                    // Only WXPay maps to channel 1. Every other PayType value is sent as channel
                    // 4.
                    _dataTemporaryCharge.paymentChannel = _carInOutDetail.PayType == (int)os.Common.PayType.WXPay ? 1 : 4;                    
                    _dataTemporaryCharge.paymentErrorDesc = "";
                    // PostDateTime wins when present. Otherwise ChargeDateTime must have a value,
                    // because .Value on an empty nullable throws InvalidOperationException and
                    // stops the whole list build.
                    _dataTemporaryCharge.paymentTime = SELSAREXConfig.GetDateTimeFormat(_carInOutDetail.PostDateTime==null? _carInOutDetail.ChargeDateTime.Value: _carInOutDetail.PostDateTime.Value);
                    _dataTemporaryCharge.plateNumber = _carInOutDetail.InLicensePlate;
                    // The record id is the type name plus the in/out id, for example CardInOutID
                    // 123 gives "CarOutDetailModel_123". This keeps ids from different source
                    // tables distinct.
                    _dataTemporaryCharge.recordId = string.Format("{0}_{1}", typeof(CarOutDetailModel).Name, _carInOutDetail.CardInOutID);
                    // There are three outcomes. A free record is paid with all amounts 0. A record
                    // where Charge equals Amount is treated as fully paid. Anything else is state
                    // 0, with Remark copied into paymentErrorDesc.
                    if (_carInOutDetail.IsFree)
                    {
                        _dataTemporaryCharge.paymentState = 1;
                        _dataTemporaryCharge.receiptsAmount = 0;
                        _dataTemporaryCharge.receivablAmount = 0;                       
                        _dataTemporaryCharge.reductionAmount = 0;
                        _dataTemporaryCharge.reductionDesc = "免费";
                    }
                    else if (_carInOutDetail.Charge == _carInOutDetail.Amount)
                    {
                        _dataTemporaryCharge.paymentState = 1;
                        // Amounts are sent as integer cents, for example Amount 12.5 gives 1250.
                        // Convert.ToInt32 rounds a half-way fraction to the nearest even integer.
                        _dataTemporaryCharge.receiptsAmount = Convert.ToInt32(_carInOutDetail.Amount * 100);
                        _dataTemporaryCharge.receivablAmount = Convert.ToInt32(_carInOutDetail.Aeceivable * 100);
                        // The reduction is receivable minus charge, for example Aeceivable 20 and
                        // Charge 15 give 500 cents. It can go negative if Charge exceeds
                        // Aeceivable.
                        _dataTemporaryCharge.reductionAmount = Convert.ToInt32((_carInOutDetail.Aeceivable - _carInOutDetail.Charge) * 100);                       
                        //优惠理由
                        StringBuilder sbr = new StringBuilder();
                        sbr.Append(_carInOutDetail.Discount > 0 ? ",折扣" : "");
                        sbr.Append(_carInOutDetail.ScoreDiscount > 0 ? ",会员卡折扣" : "");
                        sbr.Append(_carInOutDetail.ShoppingBillDiscount > 0 ? ",购物小票" : "");
                        // Each reason is appended with a leading comma, which Remove(0, 1) strips.
                        // For example, Discount and ShoppingBillDiscount both set give ",折扣,购物小票",
                        // which becomes "折扣,购物小票". With no reason, the builder is empty and the
                        // generic discount text is used.
                        _dataTemporaryCharge.reductionDesc = sbr.Length > 1 ? sbr.ToString().Remove(0, 1) : "优惠折扣";
                    }
                    else
                    {
                        // This branch leaves reductionDesc unassigned, so the entry keeps whatever
                        // DataTemporaryCharge initializes it to.
                        _dataTemporaryCharge.paymentState = 0;
                        _dataTemporaryCharge.paymentErrorDesc = _carInOutDetail.Remark;
                        _dataTemporaryCharge.receiptsAmount = Convert.ToInt32(_carInOutDetail.Amount * 100);
                        _dataTemporaryCharge.receivablAmount = Convert.ToInt32(_carInOutDetail.Aeceivable * 100);
                        _dataTemporaryCharge.reductionAmount = Convert.ToInt32((_carInOutDetail.Aeceivable - _carInOutDetail.Charge) * 100);
                    }
                    _dataTemporaryCharge.remark = _carInOutDetail.Remark;
                    // The cast drops any fractional part of ParkTime, so 45.9 becomes 45. A null
                    // ParkTime becomes 0.
                    _dataTemporaryCharge.stayMinutes = _carInOutDetail.ParkTime==null?0:(int)_carInOutDetail.ParkTime.Value;

                    string ossPaths = "", ossPathsLC = "";
                    // The entry's image fields are passed in before this method assigns them. The
                    // returned out paths overwrite them a few lines below.
                    int uploadRst =  UploadImageToOSS(typeof(CarOutDetailModel).Name, _carInOutDetail.AutoID, DataSyncType.ChargeExtra, _dataTemporaryCharge.imageUrl, _dataTemporaryCharge.plateImageUrl, _carInOutDetail.ChargeDateTime.Value, "chargeExtra", out ossPaths, out ossPathsLC);
                    // Only a result of 0 leads to the address refresh. With any other result, or a
                    // refresh Status other than 1, the ChargeExtra abnormal record stays in place
                    // for a later attempt.
                    if (uploadRst == 0)
                    {
                        //成功了则刷新数据库地址、失败 继续缓存
                        ResponseUploadResult _refreshUploadRst = ReuploadImageAddress("out", _carInOutDetail.AutoID.ToString(),ossPaths,ossPathsLC );
                        // Deleting the abnormal record depends on both the upload and the address
                        // refresh succeeding, in that order.
                        if (_refreshUploadRst.Status == 1)
                        {
                            ObjectFactory.GetService<CarService>().DeleteDataSyncAbnormalRecord(DataSyncType.ChargeExtra, _carInOutDetail.AutoID);
                        }
                    }
                    // These assignments run whatever uploadRst was, so the entry carries the paths
                    // UploadImageToOSS returned through its out parameters.
                    _dataTemporaryCharge.imageUrl = ossPaths;
                    _dataTemporaryCharge.plateImageUrl = ossPathsLC;
                    // Entries are added in input order, one per matched item.
                    uploadRecords.Add(_dataTemporaryCharge);
                }
                //包期临时缴费
                else if (item is InOutChargeCenterModel)
                {
                    InOutChargeCenterModel _centerModel = item as InOutChargeCenterModel;
                    // The same operator lookup and fallback rules as the out-detail branch apply
                    // to these center records.
                    var operInfo = ObjectFactory.GetService<OperatorService>().GetOperatorByID(Convert.ToInt32(_centerModel.Charger));
                    _dataTemporaryCharge = new DataTemporaryCharge();
                    if (operInfo != null)
                    {
                        _dataTemporaryCharge.operatorAccount = string.IsNullOrEmpty(operInfo.OperNo) ? "平台缴费员" : operInfo.OperNo;
                        _dataTemporaryCharge.operatorId = operInfo.OperID.ToString();
                    }
                    else
                    {
                        _dataTemporaryCharge.operatorAccount = "平台缴费员";
                        _dataTemporaryCharge.operatorId = _centerModel.Charger == null ? "0" : _centerModel.Charger.ToString();
                    }
                    // Center records take both record ids from CardInId and both times from
                    // ChargeInDateTime and ChargeOutDateTime. Both times must have values, or
                    // .Value throws.
                    _dataTemporaryCharge.inRecordId = _centerModel.CardInId.ToString();
                    _dataTemporaryCharge.inTime = SELSAREXConfig.GetDateTimeFormat(_centerModel.ChargeInDateTime.Value);
                    _dataTemporaryCharge.outRecordId = _centerModel.CardInId.ToString();
                    _dataTemporaryCharge.outTime = SELSAREXConfig.GetDateTimeFormat(_centerModel.ChargeOutDateTime.Value);
                    _dataTemporaryCharge.outed = 0;
                    _dataTemporaryCharge.paymentChannel = _centerModel.PayType == (int)os.Common.PayType.WXPay ? 1 : 4;
                    _dataTemporaryCharge.paymentErrorDesc = "";
                    // PostDateTime is preferred, and ChargeDateTime is used directly as the
                    // fallback.
                    _dataTemporaryCharge.paymentTime = SELSAREXConfig.GetDateTimeFormat(_centerModel.PostDateTime == null ? _centerModel.ChargeDateTime : _centerModel.PostDateTime.Value);
                    // For center records, the plate number comes from CardNo rather than an
                    // in-plate field.
                    _dataTemporaryCharge.plateNumber = _centerModel.CardNo;
                    // Unlike the out-detail branch, the id suffix here is AutoId, for example
                    // "InOutChargeCenterModel_7".
                    _dataTemporaryCharge.recordId = string.Format("{0}_{1}", typeof(InOutChargeCenterModel).Name, _centerModel.AutoId);
                    // IsFree is nullable here, and null counts as not free, so such a record falls
                    // through to the Charge and Amount comparison.
                    if (_centerModel.IsFree.HasValue && _centerModel.IsFree.Value)
                    {
                        _dataTemporaryCharge.paymentState = 1;
                        _dataTemporaryCharge.receiptsAmount = 0;
                        _dataTemporaryCharge.receivablAmount = 0;
                        _dataTemporaryCharge.reductionAmount = 0;
                        _dataTemporaryCharge.reductionDesc = "免费";
                    }
                    else if (_centerModel.Charge == _centerModel.Amount)
                    {
                        _dataTemporaryCharge.paymentState = 1;
                        _dataTemporaryCharge.receiptsAmount = Convert.ToInt32(_centerModel.Amount * 100);
                        _dataTemporaryCharge.receivablAmount = Convert.ToInt32(_centerModel.Aeceivable * 100);
                        _dataTemporaryCharge.reductionAmount = Convert.ToInt32((_centerModel.Aeceivable - _centerModel.Charge) * 100);
                        //优惠理由
                        StringBuilder sbr = new StringBuilder();
                        sbr.Append(_centerModel.Discount > 0 ? ",折扣" : "");
                        sbr.Append(_centerModel.ScoreDiscount > 0 ? ",会员卡折扣" : "");
                        sbr.Append(_centerModel.ShoppingBillDiscount > 0 ? ",购物小票" : "");
                        _dataTemporaryCharge.reductionDesc = sbr.Length > 1 ? sbr.ToString().Remove(0, 1) : "优惠折扣";
                    }
                    else
                    {
                        _dataTemporaryCharge.paymentState = 0;
                        _dataTemporaryCharge.paymentErrorDesc = _centerModel.Remark;
                        _dataTemporaryCharge.receiptsAmount = Convert.ToInt32(_centerModel.Amount * 100);
                        _dataTemporaryCharge.receivablAmount = Convert.ToInt32(_centerModel.Aeceivable * 100);
                        _dataTemporaryCharge.reductionAmount = Convert.ToInt32((_centerModel.Aeceivable - _centerModel.Charge) * 100);
                    }
                    _dataTemporaryCharge.remark = _centerModel.Remark;
                    _dataTemporaryCharge.stayMinutes = _centerModel.ParkTime == null ? 0 : (int)_centerModel.ParkTime.Value;

                    string ossPaths = "", ossPathsLC = "";
                    // Image handling is keyed by AutoId, the same value used in recordId, and it
                    // follows the same success chain as the out-detail branch.
                    int uploadRst = UploadImageToOSS(typeof(InOutChargeCenterModel).Name, _centerModel.AutoId, DataSyncType.ChargeExtra, _dataTemporaryCharge.imageUrl, _dataTemporaryCharge.plateImageUrl, _centerModel.ChargeDateTime, "chargeExtra", out ossPaths, out ossPathsLC);
                    if (uploadRst == 0)
                    {
                        //成功了则刷新数据库地址、失败 继续缓存
                        ResponseUploadResult _refreshUploadRst = ReuploadImageAddress("out", _centerModel.AutoId.ToString(), ossPaths, ossPathsLC);
                        if (_refreshUploadRst.Status == 1)
                        {
                            ObjectFactory.GetService<CarService>().DeleteDataSyncAbnormalRecord(DataSyncType.ChargeExtra, _centerModel.AutoId);
                        }
                    }
                    _dataTemporaryCharge.imageUrl = ossPaths;
                    _dataTemporaryCharge.plateImageUrl = ossPathsLC;
                    uploadRecords.Add(_dataTemporaryCharge);
                }
                //包期缓存中心月卡缴费表
                else if (item is InChargeCenterModel)
                {
                    InChargeCenterModel _InCenterModel = item as InChargeCenterModel;
                    // Monthly-card center records repeat the operator fallback, so a missing
                    // operator still yields an account and an id.
                    var operInfo = ObjectFactory.GetService<OperatorService>().GetOperatorByID(Convert.ToInt32(_InCenterModel.Charger));
                    _dataTemporaryCharge = new DataTemporaryCharge();
                    if (operInfo != null)
                    {
                        _dataTemporaryCharge.operatorAccount = string.IsNullOrEmpty(operInfo.OperNo) ? "平台缴费员" : operInfo.OperNo;
                        _dataTemporaryCharge.operatorId = operInfo.OperID.ToString();
                    }
                    else
                    {
                        _dataTemporaryCharge.operatorAccount = "平台缴费员";
                        _dataTemporaryCharge.operatorId = _InCenterModel.Charger == null ? "0" : _InCenterModel.Charger.ToString();
                    }
                    _dataTemporaryCharge.inRecordId = _InCenterModel.CardInId.ToString();
                    // ChargeInDateTime and ChargeOutDateTime must both have values, or .Value
                    // throws.
                    _dataTemporaryCharge.inTime = SELSAREXConfig.GetDateTimeFormat(_InCenterModel.ChargeInDateTime.Value);
                    _dataTemporaryCharge.outRecordId = _InCenterModel.CardInId.ToString();
                    _dataTemporaryCharge.outTime = SELSAREXConfig.GetDateTimeFormat(_InCenterModel.ChargeOutDateTime.Value);
                    _dataTemporaryCharge.outed = 0;
                    _dataTemporaryCharge.paymentChannel = _InCenterModel.PayType == (int)os.Common.PayType.WXPay ? 1 : 4;
                    _dataTemporaryCharge.paymentErrorDesc = "";
                    // This type has no PostDateTime fallback. The payment time is always
                    // ChargeDateTime.
                    _dataTemporaryCharge.paymentTime = SELSAREXConfig.GetDateTimeFormat(_InCenterModel.ChargeDateTime);
                    _dataTemporaryCharge.plateNumber = _InCenterModel.CardNo;
                    // The type name prefix keeps these ids apart from InOutChargeCenterModel ids
                    // that may share the same AutoId.
                    _dataTemporaryCharge.recordId = string.Format("{0}_{1}", typeof(InChargeCenterModel).Name, _InCenterModel.AutoId);
                    // IsFree is a plain bool on this model, so there is no null case to handle.
                    if (_InCenterModel.IsFree)
                    {
                        _dataTemporaryCharge.paymentState = 1;
                        _dataTemporaryCharge.receiptsAmount = 0;
                        _dataTemporaryCharge.receivablAmount = 0;
                        _dataTemporaryCharge.reductionAmount = 0;
                        _dataTemporaryCharge.reductionDesc = "免费";
                    }
                    else if (_InCenterModel.Charge == _InCenterModel.Amount)
                    {
                        _dataTemporaryCharge.paymentState = 1;
                        _dataTemporaryCharge.receiptsAmount = Convert.ToInt32(_InCenterModel.Amount * 100);
                        _dataTemporaryCharge.receivablAmount = Convert.ToInt32(_InCenterModel.Aeceivable * 100);
                        _dataTemporaryCharge.reductionAmount = Convert.ToInt32((_InCenterModel.Aeceivable - _InCenterModel.Charge) * 100);
                        //优惠理由
                        StringBuilder sbr = new StringBuilder();
                        sbr.Append(_InCenterModel.Discount > 0 ? ",折扣" : "");
                        sbr.Append(_InCenterModel.ScoreDiscount > 0 ? ",会员卡折扣" : "");
                        sbr.Append(_InCenterModel.ShoppingBillDiscount > 0 ? ",购物小票" : "");
                        _dataTemporaryCharge.reductionDesc = sbr.Length > 1 ? sbr.ToString().Remove(0, 1) : "优惠折扣";
                    }
                    else
                    {
                        _dataTemporaryCharge.paymentState = 0;
                        _dataTemporaryCharge.paymentErrorDesc = _InCenterModel.Remark;
                        _dataTemporaryCharge.receiptsAmount = Convert.ToInt32(_InCenterModel.Amount * 100);
                        _dataTemporaryCharge.receivablAmount = Convert.ToInt32(_InCenterModel.Aeceivable * 100);
                        _dataTemporaryCharge.reductionAmount = Convert.ToInt32((_InCenterModel.Aeceivable - _InCenterModel.Charge) * 100);
                    }
                    _dataTemporaryCharge.remark = _InCenterModel.Remark;
                    _dataTemporaryCharge.stayMinutes = _InCenterModel.ParkTime == null ? 0 : (int)_InCenterModel.ParkTime.Value;

                    string ossPaths = "", ossPathsLC = "";
                    // The image result is handled exactly as in the other branches. Only a 0
                    // result followed by a refresh Status of 1 clears the abnormal record.
                    int uploadRst = UploadImageToOSS(typeof(InChargeCenterModel).Name, _InCenterModel.AutoId, DataSyncType.ChargeExtra, _dataTemporaryCharge.imageUrl, _dataTemporaryCharge.plateImageUrl, _InCenterModel.ChargeDateTime, "chargeExtra", out ossPaths, out ossPathsLC);
                    if (uploadRst == 0)
                    {
                        //成功了则刷新数据库地址、失败 继续缓存
                        ResponseUploadResult _refreshUploadRst = ReuploadImageAddress("out", _InCenterModel.AutoId.ToString(), ossPaths, ossPathsLC);
                        if (_refreshUploadRst.Status == 1)
                        {
                            ObjectFactory.GetService<CarService>().DeleteDataSyncAbnormalRecord(DataSyncType.ChargeExtra, _InCenterModel.AutoId);
                        }
                    }
                    _dataTemporaryCharge.imageUrl = ossPaths;
                    _dataTemporaryCharge.plateImageUrl = ossPathsLC;
                    uploadRecords.Add(_dataTemporaryCharge);
                }
                //取消出场表
                else if (item is ParkCancelPayModel)
                {
                    ParkCancelPayModel _parkCancelpayM = item as ParkCancelPayModel;

                    // Cancelled payments also resolve the operator. Here the fallback compares
                    // Charger with 0 instead of null.
                    var operInfo = ObjectFactory.GetService<OperatorService>().GetOperatorByID(Convert.ToInt32(_parkCancelpayM.Charger));
                    _dataTemporaryCharge = new DataTemporaryCharge();
                    if (operInfo != null)
                    {
                        _dataTemporaryCharge.operatorAccount = string.IsNullOrEmpty(operInfo.OperNo) ? "平台缴费员" : operInfo.OperNo;
                        _dataTemporaryCharge.operatorId = operInfo.OperID.ToString();
                    }
                    else
                    {
                        _dataTemporaryCharge.operatorAccount = "平台缴费员";
                        _dataTemporaryCharge.operatorId = _parkCancelpayM.Charger == 0 ? "0" : _parkCancelpayM.Charger.ToString();
                    }
                    _dataTemporaryCharge.inRecordId = _parkCancelpayM.CardInId.ToString();
                    // The cancel model's in and out times are passed directly, without .Value, so
                    // no nullable unwrap can throw here.
                    _dataTemporaryCharge.inTime = SELSAREXConfig.GetDateTimeFormat(_parkCancelpayM.ChargeInDateTime);
                    _dataTemporaryCharge.outRecordId = _parkCancelpayM.CardInId.ToString();
                    _dataTemporaryCharge.outTime = SELSAREXConfig.GetDateTimeFormat(_parkCancelpayM.ChargeOutDateTime);
                    // A cancellation is the only case sent with outed 1 and paymentState 2,
                    // together with a fixed cancel-exception description.
                    _dataTemporaryCharge.outed = 1;
                    _dataTemporaryCharge.paymentChannel = _parkCancelpayM.PayType == (int)os.Common.PayType.WXPay ? 1 : 4;
                    _dataTemporaryCharge.paymentErrorDesc = "取消收费异常";
                    _dataTemporaryCharge.paymentState = 2;
                    // The payment time for a cancellation is the cancel moment, not the charge
                    // time.
                    _dataTemporaryCharge.paymentTime = SELSAREXConfig.GetDateTimeFormat(_parkCancelpayM.CancelTime);
                    _dataTemporaryCharge.plateNumber = _parkCancelpayM.CardNo;
                    // Nothing counts as received for a cancellation. The receivable is still
                    // reported in cents, for example Aeceivable 8 gives 800.
                    _dataTemporaryCharge.receiptsAmount = 0;
                    _dataTemporaryCharge.receivablAmount = Convert.ToInt32(_parkCancelpayM.Aeceivable * 100);
                    // A literal "ParkCancelPay" prefix is used instead of the type name, for
                    // example AutoId 5 gives "ParkCancelPay_5". The same text is passed to
                    // UploadImageToOSS below.
                    _dataTemporaryCharge.recordId = string.Format("{0}_{1}", "ParkCancelPay", _parkCancelpayM.AutoId);
                    _dataTemporaryCharge.reductionAmount =0;
                    _dataTemporaryCharge.reductionDesc = "";
                    _dataTemporaryCharge.remark = _parkCancelpayM.Remark;
                    // The cast truncates ParkTime, and there is no null check here, unlike the
                    // other branches.
                    _dataTemporaryCharge.stayMinutes = (int) _parkCancelpayM.ParkTime;
                    string ossPaths = "", ossPathsLC = "";
                    // Cancelled records use the same ChargeExtra image flow, keyed by AutoId and
                    // ChargeDateTime.
                    int uploadRst = UploadImageToOSS("ParkCancelPay", _parkCancelpayM.AutoId, DataSyncType.ChargeExtra, _dataTemporaryCharge.imageUrl, _dataTemporaryCharge.plateImageUrl, _parkCancelpayM.ChargeDateTime, "chargeExtra", out ossPaths, out ossPathsLC);
                    if (uploadRst == 0)
                    {
                        //成功了则刷新数据库地址、失败 继续缓存
                        ResponseUploadResult _refreshUploadRst = ReuploadImageAddress("out", _parkCancelpayM.AutoId.ToString(), ossPaths, ossPathsLC);
                        if (_refreshUploadRst.Status == 1)
                        {
                            ObjectFactory.GetService<CarService>().DeleteDataSyncAbnormalRecord(DataSyncType.ChargeExtra, _parkCancelpayM.AutoId);
                        }
                    }
                    _dataTemporaryCharge.imageUrl = ossPaths;
                    _dataTemporaryCharge.plateImageUrl = ossPathsLC;
                    // Image paths are stored whatever the upload result was, and the entry is
                    // always added.
                    uploadRecords.Add(_dataTemporaryCharge);
                }
            }
            return uploadRecords;
        }

        /// <summary>
        /// 上传月卡缴费记录进程体
        /// </summary>
        private void UploadTenantChargeProcess()
        {
            // Startup waits three seconds before the first poll.
            Thread.Sleep(3000);
           
            // The first pass skips the interval wait, so the first batch is queried right after
            // the startup delay.
            bool _first = true;

            //上传月卡缴费记录时间间隔
            int _interval = SELSAREXConfig.UploadLowInterval * 1000;
            // This counter accumulates the sleep between passes and is reset after each wait.
            int _sleeptime = 0;
            while (this.Status != CommunicatorStatus.Closed)
            {
                // Sleeping in 200 ms slices and rechecking Status lets a Close end the wait within
                // about 200 ms instead of a full interval.
                while (!_first && this.Status != CommunicatorStatus.Closed && _sleeptime < _interval)
                {
                    Thread.Sleep(200);
                    _sleeptime += 200;
                }

                // This check stops the thread before another batch query once the communicator is
                // Closed.
                if (this.Status == CommunicatorStatus.Closed)
                    break;

                _sleeptime = 0;

                //第一次进入
                _first = false;

                //查询月卡未上传缴费记录
                var _chargeRecords = ObjectFactory.GetService<DealService>().GetMonthlyPaymentList(new MonthlyPaymentConditionModel() { UploadStatus=0,TopCount=5 });

                // The query asks for records with UploadStatus 0 and a TopCount of 5.
                // UploadTenantCharge runs only when at least one comes back, so an empty or null
                // result just waits for the next pass.
                if (_chargeRecords != null && _chargeRecords.Count > 0)
                {
                    //上传租户缴费记录
                    UploadTenantCharge(_chargeRecords);
                }

                // The extra 500 ms sleep makes each cycle roughly the interval plus 500 ms plus
                // the upload time.
                Thread.Sleep(500);
            }

            // This debug line is logged only when the loop ends, which happens once Status reads
            // Closed.
            Logger.GetRoot().Debug("退出线程UploadTenantChargeProcess");
        }
    }
}
