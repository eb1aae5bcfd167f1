/*
 * Acts as the deal-side business layer over eight data-access objects: monthly card payments,
 * recharges, entry and exit reports to the payment center, platform payment statements, platform
 * bills, car-out details and payment cancellations. Each DAO is fetched from ObjectFactory the
 * first time its private property is read, then reused for the life of this instance. Nearly every
 * public method forwards its arguments to one DAO and returns that DAO's result unchanged. Three
 * kinds of method do more: GetDealList merges two DAO queries into one list, and the platform
 * statement and bill add/update methods fill in the model from parking records before saving it.
 */
using tordenia.os.Common;
using tordenia.os.Park.Car;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// Its only fields are the DAO caches below, so nothing else is kept between calls.
    /// </summary>
    public class DealBusiness : DealService
    {
        #region DAO 对象
        /// <summary>
        /// Backing cache for the MonthlyPaymentDao property; it stays null until that property is
        /// first read, so methods go through the property rather than this field.
        /// </summary>
        private MonthlyPaymentDao _monthlyPaymentDao;
        /// <summary>
        /// Lazy accessor: the first read asks ObjectFactory for the DAO, and every later read
        /// returns the same cached object.
        /// </summary>
        private MonthlyPaymentDao MonthlyPaymentDao
        {
            get
            {
                // Only a null field triggers creation, so the factory is called at most once per
                // cached value on this instance.
                if (this._monthlyPaymentDao == null)
                {
                    this._monthlyPaymentDao = ObjectFactory.GetDao<MonthlyPaymentDao>();
                }
                return this._monthlyPaymentDao;
            }
        }

        /// <summary>
        /// Cache for the recharge DAO; read it only through the RechargeDao property, which fills
        /// it on demand.
        /// </summary>
        private RechargeDao _rechargeDao;
        private RechargeDao RechargeDao
        {
            get
            {
                if (this._rechargeDao == null)
                {
                    this._rechargeDao = ObjectFactory.GetDao<RechargeDao>();
                }
                return this._rechargeDao;
            }
        }
        
        /// <summary>
        /// Cache for the entry-record DAO used by the payment-center methods and by the platform
        /// statement and bill lookups.
        /// </summary>
        private InChargeCenterDao _inChargeCenterDao;
        private InChargeCenterDao InChargeCenterDao
        {
            get
            {
                if (this._inChargeCenterDao == null)
                {
                    this._inChargeCenterDao = ObjectFactory.GetDao<InChargeCenterDao>();
                }
                return this._inChargeCenterDao;
            }
        }

        /// <summary>
        /// Cache for the DAO behind the exit (in-out) payment-center reporting methods.
        /// </summary>
        private InOutChargeCenterDao _inOutChargeCenterDao;
        private InOutChargeCenterDao InOutChargeCenterDao
        {
            get
            {
                if (this._inOutChargeCenterDao == null)
                {
                    this._inOutChargeCenterDao = ObjectFactory.GetDao<InOutChargeCenterDao>();
                }
                return this._inOutChargeCenterDao;
            }
        }
        
        /// <summary>
        /// Cache for the platform payment statement DAO, created on first use like the others.
        /// </summary>
        private PlatformPaymentStatementDao _platformPaymentStatementDao;

        private PlatformPaymentStatementDao PlatformPaymentStatementDao
        {
            get
            {
                if (this._platformPaymentStatementDao == null)
                {
                    this._platformPaymentStatementDao = ObjectFactory.GetDao<PlatformPaymentStatementDao>();
                }
                return this._platformPaymentStatementDao;
            }
        }

        /// <summary>
        /// Cache for the platform bill DAO, created on first use.
        /// </summary>
        private PlatformBillDao _platformBillDao;

        private PlatformBillDao PlatformBillDao
        {
            get
            {
                if (this._platformBillDao == null)
                {
                    this._platformBillDao = ObjectFactory.GetDao<PlatformBillDao>();
                }
                return this._platformBillDao;
            }
        }

        /// <summary>
        /// Cache for the car-out DAO, used only as the fallback lookup when a platform statement or
        /// bill has no matching entry record.
        /// </summary>
        private CarOutDao _carOutDao;
        private CarOutDao CarOutDao
        {
            get
            {
                if (this._carOutDao == null)
                {
                    this._carOutDao = ObjectFactory.GetDao<CarOutDao>();
                }
                return this._carOutDao;
            }
        }

        /// <summary>
        /// Cache for the cancellation DAO; its accessor below is named CancelPayDao, not
        /// ParkCancelPayDao.
        /// </summary>
        private ParkCancelPayDao _parkCancelPayDao;
        private ParkCancelPayDao CancelPayDao
        {
            get
            {
                if (this._parkCancelPayDao == null)
                {
                    this._parkCancelPayDao = ObjectFactory.GetDao<ParkCancelPayDao>();
                }
                return this._parkCancelPayDao;
            }
        }
        #endregion

        #region 缴费服务
        #region 月卡

        /// <summary>
        /// 查询对象
        /// </summary>
        /// <param name="seqNo">流水号</param>
        /// <returns>月卡缴费对象</returns>
        public MonthlyPaymentModel GetMonthlyPayment(long seqNo)
        {
            // Passes the sequence number straight through; what comes back when no record matches
            // is decided by the DAO.
            return this.MonthlyPaymentDao.GetMonthlyPayment(seqNo);
        }

        /// <summary>
        /// 根据卡号获取最近的一条缴费记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>月卡缴费</returns>
        public MonthlyPaymentModel GetLastMonthlyPaymentByCardNo(string cardNo)
        {
            // The lookup by card number and the choice of "latest" record both happen in the DAO.
            return this.MonthlyPaymentDao.GetLastMonthlyPaymentByCardNo(cardNo);
        }

        /// <summary>
        /// 获取月卡缴费列表
        /// </summary>
        /// <param name="maxCount">查询最大值</param>
        /// <returns>月卡缴费列表</returns>
        public List<MonthlyPaymentModel> GetMonthlyPaymentList(int maxCount)
        {
            // maxCount goes to the DAO unchecked, so zero or negative values reach the query as
            // given.
            return this.MonthlyPaymentDao.GetMonthlyPaymentList(maxCount);
        }

        /// <summary>
        /// 修改月卡缴费对象
        /// </summary>
        /// <param name="ids">流水号列表</param>
        public bool UpdateMonthlyPaymentStatus(List<long> ids)
        {
            // Returns the DAO's boolean result; an empty or null id list is not screened here.
            return this.MonthlyPaymentDao.UpdateMonthlyPaymentStatus(ids); ;
        }

        /// <summary>
        /// 查看月卡缴费记录
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>月卡缴费记录列表</returns>
        public List<MonthlyPaymentModel> GetMonthlyPaymentList(MonthlyPaymentConditionModel condition)
        {
            // The same DAO query also serves GetDealList below, where the condition is converted
            // from a DealConditionModel first.
            return this.MonthlyPaymentDao.GetMonthlyPaymentList(condition);
        }

        /// <summary>
        /// 添加月卡对象
        /// </summary>
        /// <param name="model">月卡对象</param>
        /// <returns>受影响行数</returns>
        public int AddMonthlyCharge(MonthlyPaymentModel model)
        {
            // Returns the DAO's affected-row count, so 0 means nothing was inserted.
            return this.MonthlyPaymentDao.AddMonthlyCharge(model);
        }
        #endregion

        #region 充值卡

        /// <summary>
        /// 根据流水号查询对象
        /// </summary>
        /// <param name="seqNo">流水号</param>
        /// <returns>充值卡对象</returns>
        public RechargeModel GetRecharge(long seqNo)
        {
            // Forwards the sequence number to the recharge DAO unchanged.
            return this.RechargeDao.GetRecharge(seqNo);
        }

        /// <summary>
        /// 根据卡号获取最近的一条缴费记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>临时卡</returns>
        public RechargeModel GetLastRechargeByCardNo(string cardNo)
        {
            // Goes through the RechargeDao property, so the DAO is created on first call like
            // everywhere else.
            return RechargeDao.GetLastRechargeByCardNo(cardNo);
        }

        /// <summary>
        /// 根据用户ID获取最近的一条缴费记录
        /// </summary>
        /// <param name="payerID">用户ID</param>
        /// <returns>临时卡</returns>
        public RechargeModel GetLastRechargeByPayerID(int payerID)
        {
            // The payer id is forwarded without a range check.
            return this.RechargeDao.GetLastRechargeByPayerID(payerID);
        }
        
        /// <summary>
        /// 查看充值记录
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>充值记录列表</returns>
        public List<RechargeModel> GetRechargeList(RechargeConditionModel condition)
        {
            // This is the condition-based recharge query; GetDealList uses a separate
            // RechargeDao.GetDealList query instead.
            return this.RechargeDao.GetRechargeList(condition);
        }

        /// <summary>
        /// Passes the recharge record to the DAO and returns its int result unchanged.
        /// </summary>
        public int Recharge(RechargeModel model)
        {
            return this.RechargeDao.Recharge(model);
        }
        #endregion

        #region 缴费中心上报专用
        /// <summary>
        /// Callers that omit buildType send 2 to the DAO; how the value filters the rows is decided
        /// there.
        /// </summary>
        public List<RechargeModel> GetUploadRechargeData(int buildType = 2)
        {
            // Data fetched here is normally marked as reported afterwards through
            // UpdateRechargeDataStatus or UpdateUploadRechargeData.
            return this.RechargeDao.GetUploadRechargeData(buildType);
        }

        /// <summary>
        /// 上报成功修改数据
        /// </summary>
        /// <param name="ids">流水号列表</param>
        /// <returns>受影响行数</returns>
        public int UpdateRechargeDataStatus(List<long> ids)
        {
            // Takes the ids as a list of longs and returns the DAO's affected-row count.
            return this.RechargeDao.UpdateRechargeDataStatus(ids);
        }

        public int UpdateUploadRechargeData(string strId)
        {
            // Same purpose as the list overload, but the ids arrive as one string whose format the
            // DAO defines.
            return this.RechargeDao.UpdateUploadRechargeData(strId);
        }
        #endregion

        #region 手机端App查询余额

        /// <summary>
        /// 通过临时卡卡号，查询卡内余额
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>余额（厘）</returns>
        public int GetRechargeBalanceByCardNo(string cardNo)
        {
            // The balance comes back as an int in the unit named in the summary, exactly as the
            // DAO computes it.
            return this.RechargeDao.GetRechargeBalanceByCardNo(cardNo);
        }

        /// <summary>
        /// Generalises the card-number lookup: idType tells the DAO how to read id.
        /// </summary>
        public int GetRechargeBalanceByID(string id, IDType idType)
        {
            return this.RechargeDao.GetRechargeBalanceByID(id, idType);
        }
        #endregion

        #region 财务查询
        /// <summary>
        /// 查询缴费记录，包括月卡缴费、充值、临时停车收费
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>缴费记录列表</returns>
        public List<DealModel> GetDealList(DealConditionModel condition)
        {
            // Converted once up front because the guard below needs its PayerID and the monthly
            // query needs the same object; a null condition stays null.
            MonthlyPaymentConditionModel mCondition = (condition == null ? null : condition.ToMonthlyPaymentConditionModel());
            // Returns null, not an empty list, when an ID type is set but no usable ID is given.
            // Example: IDType = UserNo, ID = "abc", and a converted PayerID of 0 returns null
            // before any DAO call. With IDType Undefined, or a null condition, the guard is
            // skipped and both queries run.
            if (condition != null && condition.IDType != IDType.Undefined
                && (string.IsNullOrEmpty(condition.ID) || (condition.IDType == IDType.UserNo && mCondition != null && mCondition.PayerID <= 0)))
                return null;

            // Monthly records go in first, then recharge records; no sorting is applied, so each
            // group keeps its DAO order.
            List<DealModel> list = new List<DealModel>();

            // A null list from the DAO is tolerated and just adds nothing.
            List<MonthlyPaymentModel> mList = this.MonthlyPaymentDao.GetMonthlyPaymentList(mCondition);
            if (mList != null)
            {
                DealModel deal;
                foreach (MonthlyPaymentModel mModel in mList)
                {
                    // Each monthly payment is converted to the shared DealModel shape so both
                    // sources can sit in one list.
                    deal = mModel.ToPaymentModel();
                    list.Add(deal);
                }
            }

            // Builds the recharge condition inline and calls the recharge DAO's deal-specific
            // query, not GetRechargeList.
            List<RechargeModel> rList = this.RechargeDao.GetDealList(condition == null ? null : condition.ToRechargeConditionModel());
            if (rList != null)
            {
                DealModel deal;
                foreach (RechargeModel rModel in rList)
                {
                    // Recharge rows are converted through their own ToPaymentModel into the same
                    // DealModel type.
                    deal = rModel.ToPaymentModel();
                    list.Add(deal);
                }
            }

            // Past the guard the result is never null, though it may be empty.
            return list;
        }
        #endregion
        #endregion

        #region 缴费中心服务
        #region v2
        /// <summary>
        /// 查询车辆未出场费用信息
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns>入场对象</returns>
        public List<InOutChargeCenterModel> GetUnopenedParkChargeList4SHHQV2(string licensePlate)
        {
            // Served by the entry DAO even though it returns the combined in-out model; the plate
            // string is forwarded unchanged.
            return this.InChargeCenterDao.GetUnopenedParkChargeList4SHHQV2(licensePlate);
        }

        #endregion

        #region 1.0

        /// <summary>
        /// 插入用来上报来缴费中心的临停入场记录
        /// </summary>
        public bool InsertInChargeCenterRecords(InChargeCenterModel inChargeModel)
        {
            // Returns the DAO's success flag for the insert of one entry record.
            return InChargeCenterDao.InsertInChargeCenterRecords(inChargeModel);
        }

        /// <summary>
        /// 获取临停入场上报数据
        /// </summary>
        public List<InChargeCenterModel> GetInChargeCenterRecord()
        {
            // Takes no arguments, so which rows count as pending is decided entirely in the DAO.
            return InChargeCenterDao.GetInChargeCenterRecord();
        }

        /// <summary>
        /// 修改上报状态
        /// </summary>
        public Int32 UpdateUploadInChargeCenterRecord(string strId)
        {
            // The id string is passed as is; the returned int is the DAO's affected-row count.
            return InChargeCenterDao.UpdateUploadInChargeCenterRecord(strId);
        }
        #endregion

        #region 2.0

        /// <summary>
        /// 获取临停入场上报数据(2.0)
        /// </summary>
        public List<InChargeCenterModel> GetUploadInChargeCenterRecord()
        {
            // Parameterless like the 1.0 fetch; the rows it selects are chosen by a different DAO
            // query.
            return InChargeCenterDao.GetUploadInChargeCenterRecord();
        }

        /// <summary>
        /// 获取临停入场上报数据(2.0.0)
        /// </summary>
        public List<InChargeCenterModel> GetUploadInChargeCenterDataList(int count)
        {
            // count is forwarded unchanged as the batch size.
            return InChargeCenterDao.GetUploadInChargeCenterDataList(count);
        }

        /// <summary>
        /// 获取临停入场上报数据(2.0.0)
        /// </summary>
        public List<InChargeCenterModel> GetUploadInChargeCenterDataListByTime(int count, DateTime startTime,
            DateTime endTime)
        {
            // Despite its different name, this calls the time-range overload of
            // GetUploadInChargeCenterDataList.
            return InChargeCenterDao.GetUploadInChargeCenterDataList(count, startTime, endTime);
        }

        /// <summary>
        /// 获取临停入场上报数据(2.2.0)
        /// </summary>
        public List<InChargeCenterModel> GetInChargeCenterDataList(bool isTemporary, int count)
        {
            // isTemporary selects temporary versus fixed vehicles, as the parameter docs below
            // describe.
            return InChargeCenterDao.GetInChargeCenterDataList(isTemporary, count);
        }

        /// <summary>
        /// 根据命令获取进入缴费中心上报数据，用于主动接口
        /// </summary>
        /// <param name="isTemporary">临时车/固定车，必要参数</param>
        /// <param name="count">条数，必要参数</param>
        /// <param name="startDate">时间范围起始时间，非必要可为空</param>
        /// <param name="endDate">时间范围结束时间，非必要可为空</param>
        /// <returns>入场对象</returns>
        public List<InChargeCenterModel> GetInChargeCenterDataListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate)
        {
            // The nullable dates are forwarded as is, so leaving both null leaves the range choice
            // to the DAO; task goes along as well.
            return InChargeCenterDao.GetInChargeCenterDataListByTask(task, isTemporary, count, startDate, endDate);
        }

        /// <summary>
        /// 根据命令获取进入缴费中心上报数据，用于主动接口
        /// </summary>
        /// <param name="task">下行队列命令</param>
        /// <param name="isTemporary">临时车/固定车，必要参数</param>
        /// <param name="recordIds">记录ids，必要参数</param>
        /// <returns>入场记录</returns>
        public List<InChargeCenterModel> GetInChargeCenterDataListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds)
        {
            // Selects by explicit record ids instead of a count or time window.
            return InChargeCenterDao.GetInChargeCenterDataListByIds(task, isTemporary, recordIds);
        }

        /// <summary>
        /// 更新入场记录云支付订单信息
        /// </summary>
        public bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, DateTime cloudPayTime, string tempPayName)
        {
            // Writes the cloud order number, pay time and pay name onto the entry identified by
            // cardInId, and returns the DAO's flag.
            return InChargeCenterDao.UpdateCloudOrderInfo(cardInId, parkOrderNo, cloudOrderNo, cloudPayTime, tempPayName);
        }

        /// <summary>
        /// 获取完整的临停入场上报数据(实时上报)
        /// </summary>
        public List<InOutChargeCenterModel> GetUploadInChargeCenterDataListByView(int count)
        {
            // Returns the combined in-out model from the view, limited by count.
            return InChargeCenterDao.GetUploadInChargeCenterDataListByView(count);
        }

        /// <summary>
        /// 获取完整的临停入场上报数据，根据入场流水号
        /// </summary>
        public List<InOutChargeCenterModel> GetInChargeCenterDataListByView(long cardInId)
        {
            // Can return several rows for one entry sequence number, hence the list.
            return InChargeCenterDao.GetInChargeCenterDataListByView(cardInId);
        }

        /// <summary>
        /// 获取完整的临停入场上报数据，根据订单SN
        /// </summary>
        public InOutChargeCenterModel GetInChargeCenterByView(string billSN)
        {
            // Single-row view lookup by bill SN; the platform statement and bill methods below
            // call the DAO version of it with an order number.
            return InChargeCenterDao.GetInChargeCenterByView(billSN);
        }

        /// <summary>
        /// No parameters, so the day window is fixed inside the DAO.
        /// </summary>
        public List<InChargeCenterModel> GetInChargeCenterBeforeDayRecord()
        {
            return InChargeCenterDao.GetInChargeCenterBeforeDayRecord();
        }
        #endregion
        #endregion

        #region 缴费中心服务
        /// <summary>
        /// 修改上报状态
        /// </summary>
        public Int32 UpdateUploadInOutChargeCenterRecord(string strId)
        {
            // Same string-id pattern as the entry version, but on the exit-report table.
            return InOutChargeCenterDao.UpdateUploadInOutChargeCenterRecord(strId);
        }


        /// <summary>
        /// Here the entry id arrives as a string, while other methods take cardInId as a long.
        /// </summary>
        public int UpdateUploadInOutChargeCenter(string cardInId, DateTime chargeDatetime)
        {
            return InOutChargeCenterDao.UpdateUploadInOutChargeCenter(cardInId, chargeDatetime);
        }
        /// <summary>
        /// 修改上报状态
        /// </summary>
        public bool UpdateUploadInOutChargeCenterRecordExt(long id)
        {
            // Single-id variant that returns a success flag instead of a row count.
            return InOutChargeCenterDao.UpdateUploadInOutChargeCenterRecordExt(id);
        }

        /// <summary>
        /// 获取完整的临停出场上报消息数据
        /// </summary>
        public List<InOutChargeCenterModel> GetUploadInOutChargeCenterRecord()
        {
            // Parameterless; the selection of pending exit reports lives in the DAO.
            return InOutChargeCenterDao.GetUploadInOutChargeCenterRecord();
        }

        #region v2.2.0
        /// <summary>
        /// 获取临停离场上报数据(2.0.0)
        /// </summary>
        public List<InOutChargeCenterModel> GetUploadInOutChargeCenterDataList(int count)
        {
            // count is forwarded unchanged as the batch size.
            return InOutChargeCenterDao.GetUploadInOutChargeCenterDataList(count);
        }

        /// <summary>
        /// 获取离场停车记录
        /// </summary>
        public List<InOutChargeCenterModel> GetInOutChargeCenterDataList(bool isTemporary, int count)
        {
            // Same temporary/fixed split as the entry-side method, applied to exit records.
            return InOutChargeCenterDao.GetInOutChargeCenterDataList(isTemporary, count);
        }

        /// <summary>
        /// 根据命令获取进入缴费中心上报数据，用于主动接口
        /// </summary>
        /// <param name="isTemporary">临时车/固定车，必要参数</param>
        /// <param name="count">条数，必要参数</param>
        /// <param name="startDate">时间范围起始时间，非必要可为空</param>
        /// <param name="endDate">时间范围结束时间，非必要可为空</param>
        /// <returns>离场记录</returns>
        public List<InOutChargeCenterModel> GetInOutChargeCenterDataListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate)
        {
            // Nullable dates and the task go through unchanged, mirroring the entry-side task
            // query.
            return InOutChargeCenterDao.GetInOutChargeCenterDataListByTask(task, isTemporary, count, startDate, endDate);
        }

        /// <summary>
        /// 根据命令获取进入缴费中心上报数据，用于主动接口
        /// </summary>
        /// <param name="task">下行队列命令</param>
        /// <param name="isTemporary">临时车/固定车，必要参数</param>
        /// <param name="recordIds">记录ids，必要参数</param>
        /// <returns>离场记录</returns>
        public List<InOutChargeCenterModel> GetInOutChargeCenterDataListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds)
        {
            // Selects exit records by explicit ids.
            return InOutChargeCenterDao.GetInOutChargeCenterDataListByIds(task, isTemporary, recordIds);
        }

        /// <summary>
        /// 更改上传状态
        /// </summary>
        /// <param name="autoIds">流水号</param>
        /// <returns>更改影响行数</returns>
        public int UpdateUploadInOutChargeCenterStatus(List<long> autoIds)
        {
            // Bulk status update by numeric ids; returns the affected-row count.
            return InOutChargeCenterDao.UpdateUploadInOutChargeCenterStatus(autoIds);
        }

        /// <summary>
        /// 获取离场停车记录
        /// </summary>
        public List<InOutChargeCenterModel> GetUploadInOutChargeCenterDataListByTime(int count, DateTime startTime, DateTime endTime)
        {
            // Calls the time-range overload of GetUploadInOutChargeCenterDataList.
            return InOutChargeCenterDao.GetUploadInOutChargeCenterDataList(count, startTime, endTime);
        }

        /// <summary>
        /// 获取所有重新上报前一天需要上报的数据
        /// 用于将丢失数据更新到非断线记录上报中
        /// </summary>
        public List<InOutChargeCenterModel> GetInOutChargeCenterBeforDayRecord()
        {
            // Parameterless; the day boundary is set inside the DAO.
            return InOutChargeCenterDao.GetInOutChargeCenterBeforDayRecord();
        }

        /// <summary>
        /// 根据入场流水号查询最近的一条出场上报记录
        /// </summary>
        /// <param name="cardInId">入场流水号</param>
        /// <returns>出场上报记录</returns>
        public InOutChargeCenterModel GetLastOutChargeCenter(long cardInId)
        {
            // Which record counts as latest is decided by the DAO's ordering.
            return InOutChargeCenterDao.GetLastOutChargeCenter(cardInId);
        }
        #endregion
        #endregion

        #region 平台流水服务

        #region PlatformPaymentStatement(PPS)
        /// <summary>
        /// 查找是否已经存储平台流水
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <returns>存在/不存在</returns>
        public bool ExistPlatformPaymentStatement(string orderNo)
        {
            // Lets callers test before choosing between AddPlatformPaymentStatement and
            // UpdatePlatformPaymentStatement.
            return PlatformPaymentStatementDao.ExistPlatformPaymentStatement(orderNo);
        }

        /// <summary>
        /// 查找平台流水信息
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <returns>平台流水信息</returns>
        public PlatformPaymentStatementModel GetPlatformPaymentStatementByOrderNo(string orderNo)
        {
            // Returns whatever the DAO gives for an unknown order number.
            return PlatformPaymentStatementDao.GetPlatformPaymentStatementByOrderNo(orderNo);
        }

        /// <summary>
        /// 添加平台流水信息
        /// </summary>
        /// <param name="model">平台流水信息</param>
        /// <returns>添加成功/失败</returns>
        public bool AddPlatformPaymentStatement(PlatformPaymentStatementModel model)
        {
            // The order number is looked up first as a bill SN in the entry view.
            InOutChargeCenterModel inModel = InChargeCenterDao.GetInChargeCenterByView(model.OrderNo);

            if (inModel != null)
            {
                // When an entry record is found, it is handed to DealUtil together with the
                // statement before saving, and the car-out lookup is skipped.
                DealUtil.ConvertToPlatformPaymentStatement(inModel, model);
            }
            else
            {
                // Fallback used only when the view has no match: the same order number is looked
                // up in the car-out details.
                CarOutDetailModel outModel = CarOutDao.GetCarOutDetail(model.OrderNo);

                if (outModel != null)
                {
                    DealUtil.ConvertToPlatformPaymentStatement(outModel, model);
                }
            }

            // The insert runs even when neither lookup found anything; the statement is then saved
            // with the values the caller supplied.
            return PlatformPaymentStatementDao.AddPlatformPaymentStatement(model);
        }

        /// <summary>
        /// 更新平台流水信息
        /// </summary>
        /// <param name="model">平台流水信息</param>
        /// <returns>更新成功/失败</returns>
        public bool UpdatePlatformPaymentStatement(PlatformPaymentStatementModel model)
        {
            // Same entry-then-exit lookup as the add path, so updates are filled from records in
            // the same way.
            InOutChargeCenterModel inModel = InChargeCenterDao.GetInChargeCenterByView(model.OrderNo);

            if (inModel != null)
            {
                DealUtil.ConvertToPlatformPaymentStatement(inModel, model);
            }
            else
            {
                CarOutDetailModel outModel = CarOutDao.GetCarOutDetail(model.OrderNo);

                if (outModel != null)
                {
                    DealUtil.ConvertToPlatformPaymentStatement(outModel, model);
                }
            }

            // Runs whether or not either lookup matched.
            return PlatformPaymentStatementDao.UpdatePlatformPaymentStatement(model);
        }
        #endregion

        #region PlatformBill(PB)
        /// <summary>
        /// 查找是否已经存储平台账单
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <returns>存在/不存在</returns>
        public bool ExistPlatformBill(string orderNo)
        {
            // Existence check used to choose between AddPlatformBill and UpdatePlatformBill.
            return PlatformBillDao.ExistPlatformBill(orderNo);
        }

        /// <summary>
        /// 查找平台账单信息
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <returns>平台账单信息</returns>
        public PlatformBillModel GetPlatformBillByOrderNo(string orderNo)
        {
            // Forwards the order number to the bill DAO unchanged.
            return PlatformBillDao.GetPlatformBillByOrderNo(orderNo);
        }

        /// <summary>
        /// 添加平台账单
        /// </summary>
        /// <param name="model">平台账单详情</param>
        /// <returns>添加成功/失败</returns>
        public bool AddPlatformBill(PlatformBillModel model)
        {
            // For bills only the licence plate is taken from the parking records; the entry view
            // is tried first.
            InOutChargeCenterModel inModel = InChargeCenterDao.GetInChargeCenterByView(model.OrderNo);

            if (inModel != null)
            {
                // This overwrites any plate the caller set whenever an entry record exists.
                model.LicensePlate = inModel.LicensePlate;
            }
            else
            {
                // Consulted only when no entry record matched; if this also finds nothing, the
                // caller's plate is kept.
                CarOutDetailModel outModel = CarOutDao.GetCarOutDetail(model.OrderNo);

                if (outModel != null)
                {
                    model.LicensePlate = outModel.LicensePlate;
                }
            }

            // Saves the bill whether or not a plate was found.
            return PlatformBillDao.AddPlatformBill(model);
        }

        /// <summary>
        /// 更新平台账单详情
        /// </summary>
        /// <param name="model">平台账单详情</param>
        /// <returns>更新成功/失败</returns>
        public bool UpdatePlatformBill(PlatformBillModel model)
        {
            // Same plate lookup as AddPlatformBill, with the entry record taking precedence over
            // car-out details.
            InOutChargeCenterModel inModel = InChargeCenterDao.GetInChargeCenterByView(model.OrderNo);

            if (inModel != null)
            {
                model.LicensePlate = inModel.LicensePlate;
            }
            else
            {
                CarOutDetailModel outModel = CarOutDao.GetCarOutDetail(model.OrderNo);

                if (outModel != null)
                {
                    model.LicensePlate = outModel.LicensePlate;
                }
            }

            // Saves the bill even when both lookups miss.
            return PlatformBillDao.UpdatePlatformBill(model);
        }

        #endregion
        #endregion

        #region v2.2接口
        #region 获取未上报成功的月卡支付记录列表
        /// <summary>
        /// 获取未上报成功的月卡支付记录列表
        /// </summary>
        /// <param name="count">上报条数</param>
        /// <returns>月卡支付记录</returns>
        public List<MonthlyPaymentModel> GetUnuploadMonthlyChargeList(int count)
        {
            // count caps how many not-yet-reported monthly payments the DAO returns.
            return this.MonthlyPaymentDao.GetUnuploadMonthlyChargeList(count);
        }

        /// <summary>
        /// 更改月卡续期支付账单上传状态
        /// </summary>
        /// <param name="chargeId">续费流水号</param>
        /// <returns>影响行数</returns>
        public int UpdateMonthlyChargeUploadStatus(int chargeId)
        {
            // Takes an int id, whereas the other monthly payment updates use long ids.
            return this.MonthlyPaymentDao.UpdateMonthlyChargeUploadStatus(chargeId);
        }

        /// <summary>
        /// 根据命令获取月卡续费上报数据，用于主动接口
        /// </summary>
        /// <param name="task">下行队列命令</param>
        /// <param name="count">条数，必要参数</param>
        /// <param name="startDate">时间范围起始时间，非必要可为空</param>
        /// <param name="endDate">时间范围结束时间，非必要可为空</param>
        /// <returns>月卡续费记录List</returns>
        public List<MonthlyPaymentModel> GetMonthlyPaymentListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate)
        {
            // The optional dates are forwarded unchanged with the task and count.
            return this.MonthlyPaymentDao.GetMonthlyPaymentListByTask(task, count, startDate, endDate);
        }

        /// <summary>
        /// 根据命令获取月卡续费上报数据，用于主动接口
        /// </summary>
        /// <param name="task">下行队列命令</param>
        /// <param name="recordIds">记录ids，必要参数</param>
        /// <returns>月卡续费记录List</returns>
        public List<MonthlyPaymentModel> GetMonthlyPaymentListByIds(MQCommandGetTaskModel task, List<string> recordIds)
        {
            // Id-based selection for the same monthly renewal data.
            return this.MonthlyPaymentDao.GetMonthlyPaymentListByIds(task, recordIds);
        }
        #endregion

        /// <summary>
        /// 根据命令获取续费冲正，用于主动接口
        /// </summary>
        public List<ParkCancelPayModel> GetParkCancelPayListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate)
        {
            // Time-window query for cancellations, same argument shape as the monthly renewal
            // version.
            return CancelPayDao.GetParkCancelPayListByTask(task, count, startDate, endDate);
        }

        /// <summary>
        /// 根据命令获取续费冲正数据
        /// </summary>
        /// <param name="task">下行队列命令</param>
        /// <param name="recordIds">记录ids，必要参数</param>
        /// <returns>续费冲正记录List</returns>
        public List<ParkCancelPayModel> GetParkCancelPayListByIds(MQCommandGetTaskModel task, List<string> recordIds)
        {
            // Id-based query for cancellation records.
            return CancelPayDao.GetParkCancelPayListByIds(task, recordIds);
        }

        /// <summary>
        /// 续费冲正上传状态修改
        /// </summary>
        /// <returns>修改成功/失败</returns>
        public bool UpdateParkCancelPayUploadStatus(long autoId, int uploadStatus)
        {
            // The new status value is passed through unchecked.
            return CancelPayDao.UpdateParkCancelPayUploadStatus(autoId, uploadStatus);
        }

        public List<ParkCancelPayModel> GetParkCancelPayList(ParkCancelPayConditionModel condition)
        {
            // Condition-based query with no task argument.
            return CancelPayDao.GetParkCancelPayList(condition);
        }
        #endregion
    }
}
