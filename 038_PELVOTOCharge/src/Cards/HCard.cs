namespace PELVOTO.Charge.Cards
{
    /// <summary>
    /// 临时卡
    /// </summary>
    public class HCard : Card
    {
        /// <summary>
        /// 是否登记
        /// </summary>
        public bool IsRegisted { get; set; }

    }
}
