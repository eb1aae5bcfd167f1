using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;
using tordenia.os.Pub.Code;
using tordenia.os.Util;
using ParkOperatorDao = tordenia.os.Park.Operator.OperatorDao;

namespace tordenia.os.Custom.FENDEVIK
{
    /// <summary>
    /// Syncs the branches (分点, the Pub_Code rows) into the OS: each record is read from the branch's
    /// SubDBConnection and written to its DBConnection, as CardBusiness.SyncCardInfo does for cards, through the
    /// sync members of the park DAOs. Status 201 is success (ClientCommunicatorFENDEVIK's test).
    /// </summary>
    public class FENDEVIKBusiness : FENDEVIKService
    {
        private const int SUCCESS = 201;

        /// <summary>
        /// 中央收费记录: the branch's records not yet uploaded go to the OS (skipping those it holds), then are marked
        /// uploaded in the branch
        /// </summary>
        public WSResult SyncInOutChargeCenter(PubCodeModel pcModel)
        {
            try
            {
                InOutChargeCenterDao source = ObjectFactory.GetDao<InOutChargeCenterDao>(pcModel.SubDBConnection);
                InOutChargeCenterDao target = ObjectFactory.GetDao<InOutChargeCenterDao>(pcModel.DBConnection);
                List<InOutChargeCenterModel> list = source.GetUploadInOutChargeCenterRecord() ?? new List<InOutChargeCenterModel>();
                foreach (InOutChargeCenterModel model in list)
                {
                    if (!target.ExistInOutChargeCenter(model.AutoId, model.CardInId ?? 0))
                        target.SyncInOutChargeCenterRecord(model);
                    source.UpdateUploadInOutChargeCenterRecord(model.AutoId, model.CardInId ?? 0);
                }
                return new WSResult(SUCCESS, string.Format("同步分点【{0}】中央缴费数据{1}条", pcModel.Name, list.Count));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("同步中央缴费数据失败：", ex);
                return new WSResult(tordenia.os.Common.Constants.FAILURE, ex.Message);
            }
        }

        /// <summary>
        /// 出入场记录 (typeId 1 the current table, 2 the history table): at most SyncMaxData records and their
        /// details go to the OS (skipping those it holds), then the records are marked sent in the branch
        /// </summary>
        public WSResult SyncParkInOut(int typeId, PubCodeModel pcModel)
        {
            try
            {
                CarOutDao source = ObjectFactory.GetDao<CarOutDao>(pcModel.SubDBConnection);
                CarOutDao target = ObjectFactory.GetDao<CarOutDao>(pcModel.DBConnection);
                List<CarOutModel> list = source.GetUploadParkInOut(typeId, FENDEVIKConfig.SyncMaxData) ?? new List<CarOutModel>();
                List<int> ids = list.Select(m => (int)(m.CardInOutID ?? 0)).ToList();
                foreach (CarOutModel model in list)
                {
                    if (!target.ExistParkInOutByCardInOutID(typeId, (int)(model.CardInOutID ?? 0)))
                        target.SyncParkInOut(typeId, model);
                }
                if (ids.Count > 0)
                {
                    foreach (CarOutDetailModel detail in source.GetUploadParkInOutDetail(typeId, ids) ?? new List<CarOutDetailModel>())
                    {
                        if (!target.ExistParkInOutDetailByCardInOutID(typeId, (int)detail.AutoID))
                            target.SyncParkInOutDetail(typeId, detail);
                    }
                }
                foreach (int id in ids)
                    source.UpdateParkInOutUploadStatus(typeId, id);
                return new WSResult(SUCCESS, string.Format("同步分点【{0}】车辆出入场{1}数据{2}条", pcModel.Name, typeId == 1 ? "(当前表)" : "(历史表)", list.Count));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("同步车辆出入场数据失败：", ex);
                return new WSResult(tordenia.os.Common.Constants.FAILURE, ex.Message);
            }
        }

        /// <summary>
        /// 操作员: the branch's operator list replaces the OS's (OperatorDao.SetOperator); an empty branch list
        /// leaves the OS's in place and fails, as an empty card list does in SyncCardInfo
        /// </summary>
        public WSResult SyncOperator(PubCodeModel pcModel)
        {
            try
            {
                DataTable operators = ObjectFactory.GetDao<ParkOperatorDao>(pcModel.SubDBConnection).GetOperator();
                if (operators == null || operators.Rows.Count == 0)
                    return new WSResult(tordenia.os.Common.Constants.FAILURE, "未获取到需要同步的操作员");
                ObjectFactory.GetDao<ParkOperatorDao>(pcModel.DBConnection).SetOperator(operators);
                return new WSResult(SUCCESS, string.Format("同步分点【{0}】操作员{1}个", pcModel.Name, operators.Rows.Count));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("同步操作员数据失败：", ex);
                return new WSResult(tordenia.os.Common.Constants.FAILURE, ex.Message);
            }
        }

        /// <summary>
        /// The branches and their databases (Pub_Code), as a List&lt;PubCodeModel&gt; in Data
        /// </summary>
        public WSResult GetPubCode()
        {
            try
            {
                List<PubCodeModel> list = ObjectFactory.GetDao<PubCodeDao>().GetAllPubCode();
                return new WSResult(SUCCESS, "获取分点数据库配置成功") { Data = list };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取分点数据库配置失败：", ex);
                return new WSResult(tordenia.os.Common.Constants.FAILURE, ex.Message);
            }
        }
    }
}
