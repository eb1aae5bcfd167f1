using System;

namespace  TordeNia.Touch.Models
{
    /// <summary>
    /// 自助退款日志
    /// </summary>
    public class Park_SelfRefund
    {  
		///<summary>
		/// 记录自动号
		///</summary>
		private int recordAutoId;

		/// <summary>
		/// 卡号
		/// </summary>
		private string cardNo;

		/// <summary>
		/// 退款状态(0未退款，1已退款)
		/// </summary>
		private int refundState;

		/// <summary>
		/// 退款时间
		/// </summary>
		private DateTime refundTime;

		/// <summary>
		/// 操作员
		/// </summary>
		private string operatorName;

		/// <summary>
		/// 退款单号
		/// </summary>
		private string refundOrder;

		/// <summary>
		/// 退款金额
		/// </summary>
		private decimal refundMoney;


		/// <summary>
		/// 记录自动号
		///</summary>
		public int RecordAutoI
		{
            get {return recordAutoId;}
            set {recordAutoId=value;}
		}

		/// <summary>
		/// 卡号
		/// </summary>
		public string CardNo
		{
            get {return cardNo;}
            set {cardNo=value;}
		}

        		/// <summary>
		/// 退款状态(0未退款，1已退款)
		/// </summary>
		public int RefundState
		{
            get {return refundState;}
            set {refundState=value;}
		}

		/// <summary>
		/// 退款时间
		/// </summary>
		public DateTime RefundTime
		{
            get {return refundTime;}
            set {refundTime=value;}
		}

		/// <summary>
		/// 操作员
		/// </summary>
		public string Operator
		{
            get {return operatorName;}
            set {operatorName=value;}
		}

		/// <summary>
		/// 退款单号
		/// </summary>
		public string RefundOrder
		{
            get {return refundOrder;}
            set {refundOrder=value;}
		}

		/// <summary>
		/// 退款金额
		/// </summary>
		public decimal RefundMoney
		{
            get {return refundMoney;}
            set {refundMoney=value;}
		}

    }
 }
