namespace PELVOTO.Charge.Cards
{
    /// <summary>
    /// 卡模型
    /// </summary>
    public abstract class Card
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string CardNo { get; set; }

        /// <summary>
        /// 卡编号
        /// </summary>
        public virtual string NumNo { get; set; }

        /// <summary>
        /// 卡标识
        /// </summary>
        public virtual string CardId { get; set; }
        /// <summary>
        /// 卡物理介质
        /// </summary>
        public int CardMaterial { get; set; }
    }
}
