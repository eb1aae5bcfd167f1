/*
 * Builds the query criteria for two kinds of lookup from one deal condition: monthly-ticket
 * payment records and recharge records. Both conversions map ID onto a single identity field
 * chosen by IDType. They copy the workstation and operator fields that the class inherits from
 * DealBase, and they carry the deal date range over as the payment or recharge date range. When
 * IDType is a user number, ID is resolved to an operator ID through an OperatorDao lookup. The
 * result is cached on the instance, so calling both conversions performs at most one successful
 * lookup.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// 交易查询条件
    /// </summary>
    [DataContract]
    public class DealConditionModel : DealBase
    {
        /// <summary>
        /// 车卡号码或身份证号码
        /// </summary>
        [DataMember]
        public string ID
        {
            get; set;
        }
        /// <summary>
        /// 证件类型
        /// </summary>
        [DataMember]
        public tordenia.os.Common.IDType IDType
        {
            get; set;
        }
        /// <summary>
        /// 交易时间起（以精确到日期即可，如2013-06-01）
        /// </summary>
        [DataMember]
        public DateTime DealTimeStart
        {
            get; set;
        }
        /// <summary>
        /// 交易时间止（以精确到日期即可，如2013-06-09）
        /// </summary>
        [DataMember]
        public DateTime DealTimeEnd
        {
            get; set;
        }
        /// <summary>
        /// Cache for the operator ID that GetPayerIDByUserNo resolves from ID; null means not yet
        /// found. Once set, it is never cleared, so changing ID afterwards still returns the first
        /// result.
        /// </summary>
        private int? _payerID = null;
        /// <summary>
        /// 转换成月票缴费记录查询得查询实体
        /// </summary>
        /// <returns></returns>
        public MonthlyPaymentConditionModel ToMonthlyPaymentConditionModel()
        {
            // 查询条件
            MonthlyPaymentConditionModel queryModel = new MonthlyPaymentConditionModel();
            // Only these four IDType values fill an identity field; any other value leaves all of
            // them unset on the query model.
            switch (IDType)
            {
                case tordenia.os.Common.IDType.UserNo:
                    {
                        // PayerID becomes 0 when ID is empty or matches no operator.
                        queryModel.PayerID = GetPayerIDByUserNo();
                    }
                    break;
                case tordenia.os.Common.IDType.CardNo:
                    {
                        queryModel.CardNo = ID;
                    }
                    break;
                case tordenia.os.Common.IDType.CardCode:
                    {
                        queryModel.CardCode = ID;
                    }
                    break;
                case tordenia.os.Common.IDType.PersonNo:
                    {
                        queryModel.PayerPerNo = ID;
                    }
                    break;
            }
            // WorkStationNo and OperID come from the inherited DealBase part of this condition.
            queryModel.WorkStationNo = WorkStationNo;
            queryModel.OperID = OperID;
            queryModel.PayDateStart = DealTimeStart;
            queryModel.PayDateEnd = DealTimeEnd;
            return queryModel;
        }

        /// <summary>
        /// 转换成限免充值查询得查询实体
        /// </summary>
        /// <returns></returns>
        public RechargeConditionModel ToRechargeConditionModel()
        {
            // 查询条件
            RechargeConditionModel queryModel = new RechargeConditionModel();
            // Same identity mapping as ToMonthlyPaymentConditionModel; only the date properties on
            // the target differ.
            switch (IDType)
            {
                case tordenia.os.Common.IDType.UserNo:
                    {
                        queryModel.PayerID = GetPayerIDByUserNo();
                    }
                    break;
                case tordenia.os.Common.IDType.CardNo:
                    {
                        queryModel.CardNo = ID;
                    }
                    break;
                case tordenia.os.Common.IDType.CardCode:
                    {
                        queryModel.CardCode = ID;
                    }
                    break;
                case tordenia.os.Common.IDType.PersonNo:
                    {
                        queryModel.PayerPerNo = ID;
                    }
                    break;
            }
            queryModel.WorkStationNo = WorkStationNo;
            queryModel.OperID = OperID;
            queryModel.RechargeDateStart = DealTimeStart;
            queryModel.RechargeDateEnd = DealTimeEnd;
            return queryModel;
        }

        /// <summary>
        /// 根据用户编号取得付款人ID，设备号为查询用途、不考虑安全控制
        /// </summary>
        /// <returns></returns>
        private int GetPayerIDByUserNo()
        {
            // 缓存为空并且用户编号不为空时取得数据
            // 如果传递无效的用户编号，则每次都会关联查询从而影响性能
            if (_payerID == null && !string.IsNullOrEmpty(ID))
            {
                tordenia.os.Pub.Operator.OperatorDao dao = ObjectFactory.GetDao<tordenia.os.Pub.Operator.OperatorDao>();
                tordenia.os.Pub.Operator.OperatorConditionModel queryModel = new tordenia.os.Pub.Operator.OperatorConditionModel();
                queryModel.UserNo = ID;
                // If several operators share the user number, the first in the returned list is
                // used.
                List<tordenia.os.Pub.Operator.OperatorModel> list = dao.GetOperatorList(queryModel);
                if (list != null && list.Count > 0)
                {
                    _payerID = list[0].OperID;
                }
            }
            // Yields the cached operator ID, or 0 when nothing was found, e.g. ID "" skips the
            // lookup and returns 0.
            return (_payerID != null && _payerID != null) ? _payerID.Value : 0;
        }


        
    }
}
