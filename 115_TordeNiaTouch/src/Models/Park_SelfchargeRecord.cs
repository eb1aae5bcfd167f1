/*
 * Carries one self-service charge record as a plain mutable bag of values: every property reads
 * and writes its own private backing field with no checks, conversion or derived value, so the
 * object holds exactly what the caller last set. Callers fill it and hand it on; in this document
 * PrintClass copies several of its fields into ticket text and IDataService.insertPark_Record
 * accepts it for storage. Unset members keep the language defaults: null strings, zero numbers and
 * DateTime.MinValue for ChargeTime.
 */
using System;

namespace TordeNia.Touch.Models
{
    /// <summary>
    ///*****充值记录*****
    /// </summary>
    public class Park_SelfchargeRecord 
    {
         /// <summary>
         /// The backing fields mix decimal (_Aeceivable, _ScoreDiscount, _Aeceivable2) with double
         /// for the other money values, so in C# any arithmetic that combines the two groups needs
         /// an explicit cast.
         /// </summary>
         private string _CardNo;
         private string _CardID;
         private string _WorkStationNo;
         private decimal _Aeceivable;
         private DateTime _ChargeTime;
         private double _FeeAmount;
         private double _ActAmount;
         private double _DipenseAmount;
         private double _ActDispenseAmount;
         private int _flag;
         private int _PayType;
         private decimal _ScoreDiscount;
         private string _Park_InDatadetailAutoID;
         /// <summary>
         /// The seven InCash counters, the two InCoin counters and, below them, the two OutCash and
         /// two OutCoin counters are plain ints. The class ties none of them to the amount fields,
         /// so any agreement between counts and amounts is up to the code that fills them.
         /// </summary>
         private int _InCash100;
         private int _InCash50;
         private int _InCash20;
         private int _InCash10;
         private int _InCash5;
         private int _InCash2;
         private int _InCash1;
         private int _InCoin1;
         private int _InCoin2;
         private int _OutCash1;
         private int _OutCash2;
         private int _OutCoin1;
         private int _OutCoin2;
         private string _RecordOrder;
         private decimal _Aeceivable2;
         private double _FeeAmount2;
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; }
        }
        /// <summary>
        /// 卡类型
        /// </summary>
        public string CardID
        {
            get { return _CardID; }
            set { _CardID = value; }
        }
        /// <summary>
        /// 工作站号
        /// </summary>
        public string WorkStationNo
        {
            get { return _WorkStationNo; }
            set { _WorkStationNo = value; }
        }
        /// <summary>
        /// 应收
        /// </summary>
        public decimal Aeceivable
        {
            // Aeceivable is held as decimal, while the paid and change amounts below are double;
            // the PrintClass constructor does not read this value.
            get { return _Aeceivable; }
            set { _Aeceivable = value; }
        }
       /// <summary>
        /// 充值时间
       /// </summary>
        public DateTime ChargeTime
        {
            // PrintClass renders this as text with the pattern yyyy-MM-dd HH:mm:ss. A time of
            // 9:05:07 in the evening therefore appears as 21:05:07, and fractions of a second are
            // dropped. Left unset, it prints the DateTime.MinValue value.
            get { return _ChargeTime; }
            set { _ChargeTime = value; }
        }
        /// <summary>
        /// 充值金额
        /// </summary>
        public double FeeAmount
        {
            get { return _FeeAmount; }
            set { _FeeAmount = value; }
        }

        /// <summary>
        /// 实际充值金额
        /// </summary>
        public double ActAmount
        {
            // PrintClass copies this into ReceivablesPrice via double.ToString(), which follows
            // the current culture: 12.5 prints as 12.5, or as 12,5 where the culture uses a
            // decimal comma.
            get { return _ActAmount; }
            set { _ActAmount = value; }
        }
        /// <summary>
        /// 找零
        /// </summary>
        public double DipenseAmount
        {
            // PrintClass puts this value into ShouldPrice and ActDispenseAmount into RealPrice, so
            // swapping or renaming these changes what the ticket shows.
            get { return _DipenseAmount; }
            set { _DipenseAmount = value; }
        }

        /// <summary>
        /// 实际找零金额
        /// </summary>
        public double ActDispenseAmount
        {
            get { return _ActDispenseAmount; }
            set { _ActDispenseAmount = value; }
        }

        /// <summary>
        /// 是否有流转
        /// </summary>
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        /// <summary>
        /// 支付类型
        /// </summary>
        public int PayType
        {
            // PayType is a bare int, and this class defines no valid range or named values for it;
            // the same holds for flag above.
            get
            {
                return _PayType;
            }
            set
            {
                _PayType = value;
            }
        }

        public decimal ScoreDiscount
        {
            get
            {
                return _ScoreDiscount;
            }
            set
            {
                _ScoreDiscount = value;
            }
        }

        /// <summary>
        /// The id is kept as a string rather than a number, and the class does no parsing or format
        /// check on it.
        /// </summary>
        public string Park_InDatadetailAutoID
        {
            get
            {
                return _Park_InDatadetailAutoID;
            }
            set
            {
                _Park_InDatadetailAutoID = value;
            }
        }

        public int InCash100
        {
            get
            {
                return _InCash100;
            }
            set
            {
                _InCash100 = value;
            }
        }

        public int InCash50
        {
            get
            {
                return _InCash50;
            }
            set
            {
                _InCash50 = value;
            }
        }

        public int InCash20
        {
            get
            {
                return _InCash20;
            }
            set
            {
                _InCash20 = value;
            }
        }

        public int InCash10
        {
            get
            {
                return _InCash10;
            }
            set
            {
                _InCash10 = value;
            }
        }

        public int InCash5
        {
            get
            {
                return _InCash5;
            }
            set
            {
                _InCash5 = value;
            }
        }

        public int InCash2
        {
            get
            {
                return _InCash2;
            }
            set
            {
                _InCash2 = value;
            }
        }

        public int InCash1
        {
            get
            {
                return _InCash1;
            }
            set
            {
                _InCash1 = value;
            }
        }

        public int InCoin1
        {
            get
            {
                return _InCoin1;
            }
            set
            {
                _InCoin1 = value;
            }
        }

        public int InCoin2
        {
            get
            {
                return _InCoin2;
            }
            set
            {
                _InCoin2 = value;
            }
        }

        public int OutCash1
        {
            get
            {
                return _OutCash1;
            }
            set
            {
                _OutCash1 = value;
            }
        }

        public int OutCash2
        {
            get
            {
                return _OutCash2;
            }
            set
            {
                _OutCash2 = value;
            }
        }

        public int OutCoin1
        {
            get
            {
                return _OutCoin1;
            }
            set
            {
                _OutCoin1 = value;
            }
        }

        public int OutCoin2
        {
            get
            {
                return _OutCoin2;
            }
            set
            {
                _OutCoin2 = value;
            }
        }

        public string RecordOrder
        {
            get
            {
                return _RecordOrder;
            }
            set
            {
                _RecordOrder = value;
            }
        }
        /// <summary>
        /// Aeceivable2 and FeeAmount2 repeat the decimal/double split of Aeceivable and FeeAmount.
        /// They are independent fields, and nothing here keeps either pair in step.
        /// </summary>
        public decimal Aeceivable2
        {
            get
            {
                return _Aeceivable2;
            }
            set
            {
                _Aeceivable2 = value;
            }
        }
        public double FeeAmount2
        {
            get
            {
                return _FeeAmount2;
            }
            set
            {
                _FeeAmount2 = value;
            }
        }
    }
}
