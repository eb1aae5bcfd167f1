using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// WCF contract for deals. Only members marked OperationContract are callable by remote
    /// clients. The unmarked members, including the platform stored-value region and
    /// GetInChargeCenterByView, work in process only.
    /// </summary>
    [ServiceContract]
    public interface DealService
    {
        #region 包月缴费相关

        /// <summary>
        /// 依据唯一序列号查询包月缴费记录
        /// </summary>
        /// <param name="seqNo">唯一序列号</param>
        [OperationContract]
        MonthlyPaymentModel GetMonthlyPayment(long seqNo);

        /// <summary>
        /// 依据卡号查询最后的一次包月缴费记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        [OperationContract]
        MonthlyPaymentModel GetLastMonthlyPaymentByCardNo(string cardNo);


        /// <summary>
        /// 获取未上传的包月缴费记录
        /// </summary>
        /// <param name="maxCount">查询总数</param>
        /// <returns>包月缴费记录列表</returns>
        List<MonthlyPaymentModel> GetMonthlyPaymentList(int maxCount);

        /// <summary>
        /// 批量更新包月缴费状态
        /// </summary>
        /// <param name="ids">自动ID列表</param>
        /// <returns>更新结果</returns>
        [OperationContract]
        bool UpdateMonthlyPaymentStatus(List<long> ids);

        /// <summary>
        /// 按条件查询包月缴费记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        [OperationContract]
        List<MonthlyPaymentModel> GetMonthlyPaymentList(MonthlyPaymentConditionModel condition);

        /// <summary>
        /// 包月缴费
        /// </summary>
        /// <param name="model">包月缴费记录</param>
        [OperationContract]
        int AddMonthlyCharge(MonthlyPaymentModel model);

        #endregion 包月缴费相关

        #region 充值、缴费、冲正相关

        /// <summary>
        /// 依据唯一序列号查询充值记录
        /// </summary>
        /// <param name="seqNo">唯一序列号</param>
        [OperationContract]
        RechargeModel GetRecharge(long seqNo);

        /// <summary>
        /// 依据卡号查询最后的一次充值记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        [OperationContract]
        RechargeModel GetLastRechargeByCardNo(string cardNo);

        /// <summary>
        /// 依据证件ID查询最后的一次充值记录
        /// </summary>
        /// <param name="payerID">证件ID</param>
        [OperationContract]
        RechargeModel GetLastRechargeByPayerID(int payerID);

        /// <summary>
        /// 按条件查询充值记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        [OperationContract]
        List<RechargeModel> GetRechargeList(RechargeConditionModel condition);

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="model">充值记录</param>
        [OperationContract]
        int Recharge(RechargeModel model);

        /// <summary>
        /// 获取储值上传数据
        /// </summary>
        /// <param name="buildType">Builder转发方式</param>
        [OperationContract]
        List<RechargeModel> GetUploadRechargeData(int buildType = 2);

        /// <summary>
        /// 批量更新充值记录状态
        /// </summary>
        /// <param name="ids">自动ID列表</param>
        /// <returns>更新结果</returns>
        [OperationContract]
        int UpdateRechargeDataStatus(List<long> ids);

        /// <summary>
        /// 更新充值上报数据(针对外部调用)
        /// </summary>
        /// <param name="strId">储值记录流水号（多条以分号分隔）</param>
        [OperationContract]
        int UpdateUploadRechargeData(string strId);

        /// <summary>
        /// 查询卡余额
        /// </summary>
        /// <param name="cardNo">卡号</param>
        [OperationContract]
        int GetRechargeBalanceByCardNo(string cardNo);

        /// <summary>
        /// 查询余额
        /// </summary>
        /// <param name="id">可以为卡号、证件号、手机号</param>
        /// <param name="idType">0 卡号 1 证件号 2 手机号</param>
        [OperationContract]
        int GetRechargeBalanceByID(string id, IDType idType);

        /// <summary>
        /// 查询交易记录
        /// </summary>
        [OperationContract]
        List<DealModel> GetDealList(DealConditionModel condition);

        #endregion 充值、缴费、冲正相关

        #region 中央收费相关

        /// <summary>
        /// 根据车牌号，获取未缴费的临时车记录
        /// </summary>
        [OperationContract]
        List<InOutChargeCenterModel> GetUnopenedParkChargeList4SHHQV2(string licensePlate);


        /// <summary>
        /// 插入中央收费记录
        /// </summary>
        [OperationContract]
        bool InsertInChargeCenterRecords(InChargeCenterModel inChargeModel);

        /// <summary>
        /// 获取中央收费记录
        /// </summary>
        [OperationContract]
        List<InChargeCenterModel> GetInChargeCenterRecord();

        /// <summary>
        /// 修改中央收费记录上传状态
        /// </summary>
        /// <param name="strId">中央收费记录流水号,多条以分号分隔</param>
        [OperationContract]
        int UpdateUploadInChargeCenterRecord(string strId);

        /// <summary>
        /// 取出当前日期前2天的数据
        /// </summary>
        [OperationContract]
        List<InChargeCenterModel> GetInChargeCenterBeforeDayRecord();

        /// <summary>
        /// 获取待上传的中央收费记录（非集合）
        /// </summary>
        [OperationContract]
        List<InChargeCenterModel> GetUploadInChargeCenterRecord();

        /// <summary>
        /// 获取未上报的中央收费数据
        /// </summary>
        /// <param name="count">上报数</param>
        [OperationContract]
        List<InChargeCenterModel> GetUploadInChargeCenterDataList(int count);

        /// <summary>
        /// 获取未上报的中央收费数据
        /// </summary>
        /// <param name="count">上报数</param>
        [OperationContract]
        List<InChargeCenterModel> GetUploadInChargeCenterDataListByTime(int count, DateTime startTime, DateTime endTime);
        /// <summary>
        /// 临停待补单
        /// </summary>
        [OperationContract]
        List<InChargeCenterModel> GetInChargeCenterDataList(bool isTemporary, int count);

        /// <summary>
        /// 获取特定时间之间的数据/按任务/临停待补单
        /// </summary>
        [OperationContract]
        List<InChargeCenterModel> GetInChargeCenterDataListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 获取特定ID中央收费数据/按任务/临停待补单
        /// </summary>
        [OperationContract]
        List<InChargeCenterModel> GetInChargeCenterDataListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds);

        /// <summary>
        /// 获取未上报的中央收费数据
        /// </summary>
        /// <param name="count">上报数</param>
        [OperationContract]
        List<InOutChargeCenterModel> GetUploadInChargeCenterDataListByView(int count);

        /// <summary>
        /// 获取未上报的中央收费数据(按卡入场编号ID查询)
        /// </summary>
        /// <param name="cardInId">卡入编号</param>
        [OperationContract]
        List<InOutChargeCenterModel> GetInChargeCenterDataListByView(long cardInId);

        /// <summary>
        /// Has no OperationContract, so remote clients cannot look up a record by bill serial
        /// number. It is used in process only.
        /// </summary>
        InOutChargeCenterModel GetInChargeCenterByView(string billSN);

        #endregion 中央收费相关

        #region 中央收费 - 出入口收费记录数据同步

        /// <summary>
        /// 修改中央收费记录上传状态
        /// </summary>
        /// <param name="strId">出入口收费记录流水号,多条以分号分隔</param>
        [OperationContract]
        int UpdateUploadInOutChargeCenterRecord(string strId);

        /// <summary>
        /// 出场上报更新
        /// </summary>
        /// <param name="cardInId">卡入编号</param>
        /// <param name="chargeDatetime">收费时间</param>
        [OperationContract]
        int UpdateUploadInOutChargeCenter(string cardInId, System.DateTime chargeDatetime);

        /// <summary>
        /// Marks a single in-out charge record by its ID. The string overload above takes several
        /// serial numbers separated by semicolons.
        /// </summary>
        [OperationContract]
        bool UpdateUploadInOutChargeCenterRecordExt(long id);
        /// <summary>
        /// 获取待上传的中央收费记录（集合形式）
        /// </summary>
        [OperationContract]
        List<InOutChargeCenterModel> GetUploadInOutChargeCenterRecord();

        /// <summary>
        /// 获取未上报的中央收费数据
        /// </summary>
        /// <param name="count">上报数</param>
        [OperationContract]
        List<InOutChargeCenterModel> GetUploadInOutChargeCenterDataList(int count);

        /// <summary>
        /// 临停待补单
        /// </summary>
        [OperationContract]
        List<InOutChargeCenterModel> GetInOutChargeCenterDataList(bool isTemporary, int count);

        /// <summary>
        /// 获取特定时间之间的数据/按任务/临停待补单
        /// </summary>
        [OperationContract]
        List<InOutChargeCenterModel> GetInOutChargeCenterDataListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 获取特定ID出入口收费数据/按任务/临停待补单
        /// </summary>
        [OperationContract]
        List<InOutChargeCenterModel> GetInOutChargeCenterDataListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds);

        /// <summary>
        /// 修改出入口收费记录上传状态
        /// </summary>
        /// <param name="autoIds">自动ID列表</param>
        /// <returns>更新结果</returns>
        [OperationContract]
        int UpdateUploadInOutChargeCenterStatus(List<long> autoIds);

        /// <summary>
        /// 获取未上报的中央收费数据
        /// </summary>
        /// <param name="count">上报数</param>
        [OperationContract]
        List<InOutChargeCenterModel> GetUploadInOutChargeCenterDataListByTime(int count, DateTime startTime, DateTime endTime);

        /// <summary>
        /// 取出当前日期前5天的数据
        /// </summary>
        [OperationContract]
        List<InOutChargeCenterModel> GetInOutChargeCenterBeforDayRecord();

        /// <summary>
        /// 获取缴费记录（查询最后一条出场缴费记录）
        /// </summary>
        /// <param name="cardInId">卡入场ID</param>
        [OperationContract]
        InOutChargeCenterModel GetLastOutChargeCenter(long cardInId);

        /// <summary>
        /// 修改出入口收费记录中的云订单号等订单信息
        /// </summary>
        /// <param name="cardInId">出入口收费id</param>
        /// <param name="parkOrderNo">中间平台交易流水</param>
        /// <param name="cloudOrderNo">云平台使用的订单号</param>
        /// <param name="cloudPayTime">云平台订单付费时间</param>
        /// <param name="tempPayName">场内缴费方式</param>
        [OperationContract]
        bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, DateTime cloudPayTime, string tempPayName);

        #endregion 中央收费 - 出入口收费记录数据同步

        #region 包月缴费记录数据同步

        /// <summary>
        /// 获取待上传的包月缴费记录
        /// </summary>
        [OperationContract]
        List<MonthlyPaymentModel> GetUnuploadMonthlyChargeList(int count);

        /// <summary>
        /// 获取特定时间之间的数据(每次获取指定数量，每天执行，推送异常授权等数据)
        /// </summary>
        [OperationContract]
        List<MonthlyPaymentModel> GetMonthlyPaymentListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 获取特定Id包月缴费记录
        /// </summary>
        [OperationContract]
        List<MonthlyPaymentModel> GetMonthlyPaymentListByIds(MQCommandGetTaskModel task, List<string> recordIds);

        /// <summary>
        /// 修改包月缴费记录同步状态
        /// </summary>
        [OperationContract]
        int UpdateMonthlyChargeUploadStatus(int chargeId);

        #endregion 包月缴费记录数据同步

        #region 平台储值相关

        /// <summary>
        /// 判断子订单是否已存储
        /// </summary>
        /// <param name="orderNo">子订单</param>
        bool ExistPlatformPaymentStatement(string orderNo);

        /// <summary>
        /// 根据订单号获取储值/扣费记录
        /// </summary>
        PlatformPaymentStatementModel GetPlatformPaymentStatementByOrderNo(string orderNo);

        /// <summary>
        /// 入库储值/扣费记录
        /// </summary>
        /// <param name="model">交易记录</param>
        bool AddPlatformPaymentStatement(PlatformPaymentStatementModel model);

        /// <summary>
        /// 修改储值/扣费记录
        /// </summary>
        /// <param name="model">交易记录</param>
        bool UpdatePlatformPaymentStatement(PlatformPaymentStatementModel model);

        /// <summary>
        /// 判断订单数据是否已存储
        /// </summary>
        /// <param name="orderNo">订单</param>
        bool ExistPlatformBill(string orderNo);

        /// <summary>
        /// 根据订单号订单数据
        /// </summary>
        PlatformBillModel GetPlatformBillByOrderNo(string orderNo);

        /// <summary>
        /// 入库订单数据
        /// </summary>
        /// <param name="model">订单数据</param>
        bool AddPlatformBill(PlatformBillModel model);

        /// <summary>
        /// 修改订单数据
        /// </summary>
        /// <param name="model">订单数据</param>
        bool UpdatePlatformBill(PlatformBillModel model);

        #endregion 平台储值相关

        #region 停车缴费取消记录相关

        /// <summary>
        /// 获取特定时间之间的数据(每次获取指定数量，每天执行，推送异常授权等数据)
        /// </summary>
        [OperationContract]
        List<ParkCancelPayModel> GetParkCancelPayListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 获取特定Id停车缴费取消记录
        /// </summary>
        [OperationContract]
        List<ParkCancelPayModel> GetParkCancelPayListByIds(MQCommandGetTaskModel task, List<string> recordIds);

        /// <summary>
        /// 修改停车缴费取消记录为已上传状态
        /// </summary>
        [OperationContract]
        bool UpdateParkCancelPayUploadStatus(long autoId, int uploadStatus);

        /// <summary>
        /// Condition-based query for cancelled parking payments. The task-based and ID-based
        /// variants above serve the sync jobs.
        /// </summary>
        [OperationContract]
        List<ParkCancelPayModel> GetParkCancelPayList(ParkCancelPayConditionModel condition);

        #endregion 停车缴费取消记录相关
    }
}
