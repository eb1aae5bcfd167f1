namespace PELVOTO.Charge.Cards
{
    /// <summary>
    /// 时卡模型
    /// </summary>
    public class TCard : MCard, IFixedCarType
    {
        /// <summary>
        /// 固定车型
        /// </summary>
        public int CarType { get; set; }
    }
}
