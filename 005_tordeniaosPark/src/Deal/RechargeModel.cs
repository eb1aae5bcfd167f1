/*
 * Holds one card recharge record as a serializable data contract and turns it into a DealModel
 * payment record. The fields are plain storage behind pass-through properties, and nothing is
 * validated or computed, so callers must keep the before, after and paid values consistent
 * themselves. Members marked DataMember travel through DataContractSerializer, while BuildType and
 * LicensePlate do not. ToPaymentModel is the only logic: it copies a subset of these values, plus
 * members inherited from RechargeBase, into a new DealModel.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// Card充值模型
    /// </summary>
    [DataContract]
    public class RechargeModel : RechargeBase
    {
        #region 成员变量
      
        /// <summary>
        /// 取值充值站点ID
        /// </summary>
        private Int32 _rechargeSiteID;

        /// <summary>
        /// 取值工作站名称
        /// </summary>

        private String _workStationName;

        /// <summary>
        /// 取值ID
        /// </summary>

        private Int32 _id;

        /// <summary>
        /// 取值现金额
        /// </summary>

        private Decimal _presentMoney;

        /// <summary>
        /// 取值实际额
        /// </summary>

        private Decimal _actualMoney;

        /// <summary>
        /// 取值充值前
        /// </summary>

        private Decimal _beforeMoney;

        /// <summary>
        /// 取值充值后
        /// </summary>

        private Decimal _afterMoney;

        /// <summary>
        /// 取值充值人员
        /// </summary>

        private Int32 _charger;

        /// <summary>
        /// 取值充值客户端工作站编码
        /// </summary>

        private String _chargeWorkStationNo;

        /// <summary>
        /// 取值充值备注
        /// </summary>

        private String _rechargeMemo;

        /// <summary>
        /// custCode
        /// </summary>
        private String _custCode;

        /// <summary>
        /// custName
        /// </summary>
        private String _custName;

        /// <summary>
        /// propertyCode
        /// </summary>
        private String _propertyCode;

        /// <summary>
        /// propertyName
        /// </summary>
        private String _propertyName;

        /// <summary>
        /// depositTypeId
        /// </summary>
        private String _depositTypeId;

        /// <summary>
        /// depositTypeName
        /// </summary>
        private String _depositTypeName;

        /// <summary>
        /// 取值充值来源
        /// </summary>

        private String _source;

        /// <summary>
        /// 取值建立金额
        /// </summary>

        private Decimal _buildMoney;

        /// <summary>
        /// payerPerNo
        /// </summary>
        private String _payerPerNo;

        /// <summary>
        /// payerDeptID
        /// </summary>
        private Int32 _payerDeptID;

        /// <summary>
        /// payerDeptName
        /// </summary>
        private String _payerDeptName;

        /// <summary>
        /// 取值挂卡充值人员组织ID
        /// </summary>

        private Int32 _cardSiteID = 0;

        /// <summary>
        /// 取值钱包ID
        /// </summary>

        private Int32 _walletID = 0;

        /// <summary>
        /// 取值实缴金额
        /// </summary>

        private Int32 _realAmount;

        /// <summary>
        /// 取值赠送金额
        /// </summary>

        private Int32 _presentAmount = 0;

        /// <summary>
        /// 取值充值前余额
        /// </summary>

        private Int32 _beforeAmount;

        /// <summary>
        /// 取值充后前余额
        /// </summary>

        private Int32 _afterAmount;

        /// <summary>
        /// 取值充值日前
        /// </summary>

        private DateTime _rechargeDate;

        /// <summary>
        /// 取值建帐日期
        /// </summary>

        private DateTime _buildDateTime;

        /// <summary>
        /// 取值充值备注
        /// </summary>

        private String _remark;

        /// <summary>
        /// 取值建立类型
        /// </summary>

        private Int32 _buildType = 0;

        /// <summary>
        /// 匿名账户（支付型）建户未产生交易支付方式
        /// </summary>
        private Nullable<Int32> _paymentType;

        /// <summary>
        /// A second set of storage for the lowercase custCode, custName, propertyCode,
        /// propertyName, depositTypeId and depositTypeName properties. These are separate from
        /// _custCode and the other PascalCase fields, so assigning CustCode leaves custCode
        /// unchanged and the two can hold different values.
        /// </summary>
        private String _lowerCustCode;

        private String _lowerCustName;

        private String _lowerPropertyCode;

        private String _lowerPropertyName;

        private String _lowerDepositTypeId;

        private String _lowerDepositTypeName;

        /// <summary>
        /// 建户时的车牌号码
        /// </summary>
        private String _licensePlate;

        #endregion

        /// <summary>
        /// Each member from here down to Remark is a plain get and set over its field. The
        /// DataMember attribute is what puts it into the serialized contract, so removing the
        /// attribute drops the value from the serialized form without any compile error.
        /// </summary>
        [DataMember]
        public Int32 RechargeSiteID
        {
            get { return _rechargeSiteID; }
            set { _rechargeSiteID = value; }
        }
        [DataMember]
        public String WorkStationName
        {
            get { return _workStationName; }
            set { _workStationName = value; }
        }
        [DataMember]
        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// None of the Decimal money members (PresentMoney, ActualMoney, BeforeMoney, AfterMoney,
        /// BuildMoney) is read by ToPaymentModel, which uses the Int32 amount members further down
        /// instead.
        /// </summary>
        [DataMember]
        public Decimal PresentMoney
        {
            get { return _presentMoney; }
            set { _presentMoney = value; }
        }
        [DataMember]
        public Decimal ActualMoney
        {
            get { return _actualMoney; }
            set { _actualMoney = value; }
        }
        [DataMember]
        public Decimal BeforeMoney
        {
            get { return _beforeMoney; }
            set { _beforeMoney = value; }
        }
        [DataMember]
        public Decimal AfterMoney
        {
            get { return _afterMoney; }
            set { _afterMoney = value; }
        }
        [DataMember]
        public Int32 Charger
        {
            get { return _charger; }
            set { _charger = value; }
        }
        [DataMember]
        public String ChargeWorkStationNo
        {
            get { return _chargeWorkStationNo; }
            set { _chargeWorkStationNo = value; }
        }
        [DataMember]
        public String RechargeMemo
        {
            get { return _rechargeMemo; }
            set { _rechargeMemo = value; }
        }
        [DataMember]
        public String CustCode
        {
            get { return _custCode; }
            set { _custCode = value; }
        }
        [DataMember]
        public String CustName
        {
            get { return _custName; }
            set { _custName = value; }
        }
        [DataMember]
        public String PropertyCode
        {
            get { return _propertyCode; }
            set { _propertyCode = value; }
        }
        [DataMember]
        public String PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }
        [DataMember]
        public String DepositTypeId
        {
            get { return _depositTypeId; }
            set { _depositTypeId = value; }
        }
        [DataMember]
        public String DepositTypeName
        {
            get { return _depositTypeName; }
            set { _depositTypeName = value; }
        }
        [DataMember]
        public String Source
        {
            get { return _source; }
            set { _source = value; }
        }
        [DataMember]
        public Decimal BuildMoney
        {
            get { return _buildMoney; }
            set { _buildMoney = value; }
        }
        [DataMember]
        public String PayerPerNo
        {
            get { return _payerPerNo; }
            set { _payerPerNo = value; }
        }
        [DataMember]
        public Int32 PayerDeptID
        {
            get { return _payerDeptID; }
            set { _payerDeptID = value; }
        }
        [DataMember]
        public String PayerDeptName
        {
            get { return _payerDeptName; }
            set { _payerDeptName = value; }
        }
        /// <summary>
        /// CardSiteID and WalletID start at 0 and are copied directly into the DealModel's
        /// CardSiteID and DealWalletID.
        /// </summary>
        [DataMember]
        public Int32 CardSiteID
        {
            get { return _cardSiteID; }
            set { _cardSiteID = value; }
        }
        [DataMember]
        public Int32 WalletID
        {
            get { return _walletID; }
            set { _walletID = value; }
        }
        /// <summary>
        /// RealAmount becomes DealAmount in ToPaymentModel, but PresentAmount is not copied. For
        /// example, with RealAmount 100 and PresentAmount 20, the payment record gets DealAmount
        /// 100.
        /// </summary>
        [DataMember]
        public Int32 RealAmount
        {
            get { return _realAmount; }
            set { _realAmount = value; }
        }
        [DataMember]
        public Int32 PresentAmount
        {
            get { return _presentAmount; }
            set { _presentAmount = value; }
        }
        [DataMember]
        public Int32 BeforeAmount
        {
            get { return _beforeAmount; }
            set { _beforeAmount = value; }
        }
        /// <summary>
        /// AfterAmount becomes CardBalance, so it must already hold the balance after the recharge
        /// when ToPaymentModel is called, because no arithmetic with BeforeAmount happens here.
        /// </summary>
        [DataMember]
        public Int32 AfterAmount
        {
            get { return _afterAmount; }
            set { _afterAmount = value; }
        }
        /// <summary>
        /// RechargeDate is a non-nullable DateTime. If it is never set, it stays DateTime.MinValue,
        /// and ToPaymentModel copies that value into both DealTime and RecTime.
        /// </summary>
        [DataMember]
        public DateTime RechargeDate
        {
            get { return _rechargeDate; }
            set { _rechargeDate = value; }
        }
        [DataMember]
        public DateTime BuildDateTime
        {
            get { return _buildDateTime; }
            set { _buildDateTime = value; }
        }
        [DataMember]
        public String Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// BuildType has no DataMember, so DataContractSerializer neither writes nor reads it, and
        /// a deserialized instance holds 0. The value still reaches the payment record because
        /// ToPaymentModel copies it into DealTypeID.
        /// </summary>
        public Int32 BuildType
        {
            get { return _buildType; }
            set { _buildType = value; }
        }
        /// <summary>
        /// 匿名账户（支付型）建户未产生交易支付方式
        /// </summary>
        [DataMember]
        public Nullable<Int32> PaymentType
        {
            // Null means no payment type was given, and the Nullable lets the serialized form
            // carry that absence separately from 0.
            get { return _paymentType; }
            set { _paymentType = value; }
        }

        /// <summary>
        /// These lowercase members differ from CustCode, CustName and the others only by case, so
        /// both spellings appear as separate names in the data contract. They read and write the
        /// _lower fields, so a payload may fill one spelling and leave the other null.
        /// </summary>
        [DataMember]
        public String custCode
        {
            get { return _lowerCustCode; }
            set { _lowerCustCode = value; }
        }
        [DataMember]
        public String custName
        {
            get { return _lowerCustName; }
            set { _lowerCustName = value; }
        }
        [DataMember]
        public String propertyCode
        {
            get { return _lowerPropertyCode; }
            set { _lowerPropertyCode = value; }
        }
        [DataMember]
        public String propertyName
        {
            get { return _lowerPropertyName; }
            set { _lowerPropertyName = value; }
        }
        [DataMember]
        public String depositTypeId
        {
            get { return _lowerDepositTypeId; }
            set { _lowerDepositTypeId = value; }
        }
        [DataMember]
        public String depositTypeName
        {
            get { return _lowerDepositTypeName; }
            set { _lowerDepositTypeName = value; }
        }

        /// <summary>
        /// 建户时的车牌号码
        /// </summary>
        public String LicensePlate
        {
            // LicensePlate also lacks DataMember, so it is dropped when the model is serialized,
            // and ToPaymentModel does not copy it either.
            get { return _licensePlate; }
            set { _licensePlate = value; }
        }

        /// <summary>
        /// 转换为支付记录
        /// </summary>
        /// <returns></returns>
        public DealModel ToPaymentModel()
        {
            // Builds a fresh DealModel on each call, and nothing links it back to this instance
            // afterwards. SeqNo, WorkStationNo, OperID, OperName, PayerID, PayerName and CardNo
            // are not declared in this class and come from RechargeBase. Payer values map to the
            // Acc side, RechargeSiteID maps to PaySiteID, and RechargeDate fills both DealTime and
            // RecTime. DealModel members not listed here keep whatever the DealModel constructor
            // gives them.
            return new DealModel()
            {
                SeqNo = this.SeqNo,
                PaySiteID = this.RechargeSiteID,
                WorkStationNo = this.WorkStationNo,
                WorkStationName = this.WorkStationName,
                CardSiteID = this.CardSiteID,
                OperID = this.OperID,
                OperName = this.OperName,
                AccID = this.PayerID,
                AccName = this.PayerName,
                AccPerNo = this.PayerPerNo,
                AccDeptID = this.PayerDeptID,
                AccDeptName = this.PayerDeptName,
                CardNo = this.CardNo,
                DealTypeID = this.BuildType,
                DealWalletID = this.WalletID,
                DealAmount = this.RealAmount,
                CardBalance = this.AfterAmount,
                DealTime = this.RechargeDate,
                RecTime = this.RechargeDate,
            };
        }
    }
}
