/*
 * Plain property bag holding a card id, an order number, an exit time, two calc fields and two
 * decimal amounts. It has no logic of its own, so any rule on these values lives in the code that
 * fills or reads it.
 */
using System;
namespace tordenia.os.Custom.RENROFEN
{
    public class ParkWaitPostPack
    {
        public int CalcType { get; set; }

        public DateTime OutDateTime { get; set; }

        /// <summary>
        /// 卡片编号
        /// </summary>
        public string CardId { get; set; }

        public int CalcID { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal Aeceivable { get; set; }

    }

  
}
