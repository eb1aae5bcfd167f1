/*
 * Describes one recorded card transaction: sequence number, payment and card sites, workstation
 * and operator, accounting entry, subject and department, card number and type, deal type and
 * wallet, amount, resulting balance, and the deal and record times. It extends DealBase and adds
 * each of these as a [DataMember] property over a private field, so the data contract serializer
 * carries them. No member computes or validates anything. Relations between fields, such as the
 * balance after the amount or names matching IDs, hold only if whoever fills the object sets them
 * that way.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    [DataContract]
    public class DealModel : DealBase
    {
        /// <summary>
        /// long rather than int, so the sequence can pass int.MaxValue (2,147,483,647) without
        /// overflowing.
        /// </summary>
        private long _SeqNo;
        /// <summary>
        /// 记录流水序号
        /// </summary>
        [DataMember]
        public long SeqNo
        {
            get { return _SeqNo; }
            set { _SeqNo = value; }
        }

        private int _PaySiteID;
        /// <summary>
        /// 缴费收费点ID
        /// </summary>
        [DataMember]
        public int PaySiteID
        {
            get { return _PaySiteID; }
            set { _PaySiteID = value; }
        }

        private string _WorkStationName;
        /// <summary>
        /// 操作员岗位名称
        /// </summary>
        [DataMember]
        public string WorkStationName
        {
            get { return _WorkStationName; }
            set { _WorkStationName = value; }
        }

        /// <summary>
        /// PaySiteID records where the fee was paid and CardSiteID where the card was made or
        /// issued. The two are stored separately and may differ.
        /// </summary>
        private int _CardSiteID;
        /// <summary>
        /// 制卡发卡收费点ID
        /// </summary>
        [DataMember]
        public int CardSiteID
        {
            get { return _CardSiteID; }
            set { _CardSiteID = value; }
        }

        private string _OperName;
        /// <summary>
        /// 操作员名称
        /// </summary>
        [DataMember]
        public string OperName
        {
            get { return _OperName; }
            set { _OperName = value; }
        }




        /// <summary>
        /// The accounting ID, name, subject number, department ID and department name are set
        /// independently. No name is looked up from its ID here, so an ID and its name must be
        /// updated together.
        /// </summary>
        private int _AccID;
        /// <summary>
        /// 会计分录ID
        /// </summary>
        [DataMember]
        public int AccID
        {
            get { return _AccID; }
            set { _AccID = value; }
        }
        private string _AccName;
        /// <summary>
        /// 会计分录名称
        /// </summary>
        [DataMember]
        public string AccName
        {
            get { return _AccName; }
            set { _AccName = value; }
        }

        private string _AccPerNo;
        /// <summary>
        /// 会计科目编号
        /// </summary>
        [DataMember]
        public string AccPerNo
        {
            get { return _AccPerNo; }
            set { _AccPerNo = value; }
        }


        private int _AccDeptID;
        /// <summary>
        /// 会计部门ID
        /// </summary>
        [DataMember]
        public int AccDeptID
        {
            get { return _AccDeptID; }
            set { _AccDeptID = value; }
        }

        private string _AccDeptName;
        /// <summary>
        /// 会计部门名称
        /// </summary>
        [DataMember]
        public string AccDeptName
        {
            get { return _AccDeptName; }
            set { _AccDeptName = value; }
        }



        private string _CardNo;
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; }
        }


        private int _ParkCardTypeID;
        /// <summary>
        /// 卡类型
        /// </summary>
        [DataMember]
        public int ParkCardTypeID
        {
            get { return _ParkCardTypeID; }
            set { _ParkCardTypeID = value; }
        }

        private int _DealTypeID;
        /// <summary>
        /// 交易类型
        /// </summary>
        [DataMember]
        public int DealTypeID
        {
            get { return _DealTypeID; }
            set { _DealTypeID = value; }
        }

        /// <summary>
        /// The doc comment gives a range of 1 to 10, but the setter accepts any int. An object
        /// never assigned a wallet reads 0.
        /// </summary>
        private int _DealWalletID;
        /// <summary>
        /// 交易卡钱包1-10
        /// </summary>
        [DataMember]
        public int DealWalletID
        {
            get { return _DealWalletID; }
            set { _DealWalletID = value; }
        }


        /// <summary>
        /// Stored as a whole int with no unit conversion or sign rules applied here.
        /// </summary>
        private int _DealAmount;
        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember]
        public int DealAmount
        {
            get { return _DealAmount; }
            set { _DealAmount = value; }
        }


        /// <summary>
        /// Not computed from DealAmount. Whatever post-deal balance the writer supplies is kept
        /// unchanged.
        /// </summary>
        private int _CardBalance;
        /// <summary>
        /// 卡交易后余额
        /// </summary>
        [DataMember]
        public int CardBalance
        {
            get { return _CardBalance; }
            set { _CardBalance = value; }
        }


        /// <summary>
        /// DealTime is when the deal happened and RecTime when it was recorded. Neither is filled
        /// in automatically, so each reads DateTime.MinValue until set.
        /// </summary>
        private DateTime _DealTime;
        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember]
        public DateTime DealTime
        {
            get { return _DealTime; }
            set { _DealTime = value; }
        }

        private DateTime _RecTime;
        /// <summary>
        /// 记录时间
        /// </summary>
        [DataMember]
        public DateTime RecTime
        {
            get { return _RecTime; }
            set { _RecTime = value; }
        }

    }
}
