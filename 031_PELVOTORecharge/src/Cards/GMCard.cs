namespace PELVOTO.Recharge.Cards
{
    /// <summary>
    /// 月租卡信息
    /// </summary>
    public class GMCard : MCard
    {
        /// <summary>
        /// 组ID
        /// </summary>
        public int GroupId { get; set; }
    }
}
