namespace PELVOTO.Entity
{
    /// <summary>
    /// 折扣优惠方案
    /// </summary>
    public class QueryDistinct
    {
        /// <summary>
        /// 优惠方案
        /// </summary>
        public int AutoId { get; set; }

        /// <summary>
        /// 商家ID
        /// </summary>
        public int BusinessId { get; set; }

        /// <summary>
        /// 折扣ID
        /// </summary>
        public int DiscountId { get; set; }

        /// <summary>
        /// 商家名称
        /// </summary>
        public string BusinessName { get; set; }

        /// <summary>
        /// ССИцил▒ИУ├Ч
        /// </summary>
        public string DeivceName { get; set; }

        /// <summary>
        /// ХлучИцил▒ид
        /// </summary>
        public string DiscountName { get; set; }

        /// <summary>
        /// ХлучТ
        /// </summary>
        public decimal DiscountRate { get; set; }

        /// <summary>
        /// UндУоцїв
        /// </summary>
        public int PresentType { get; set; }

        /// <summary>
        /// ХлучСЗ─П▓
        /// </summary>
        public decimal DiscountParkTime { get; set; }

        /// <summary>
        /// ХлучСЗ─Пъ
        /// </summary>
        public decimal DiscountMoney { get; set; }

        /// <summary>
        /// IsФьи
        /// </summary>
        public bool IsFree { get; set; }

        /// <summary>
        /// Uиню
        /// </summary>
        public string Present { get; set; }
        
        /// <summary>
        /// \ж╜╗по╗едп
        /// </summary>
        public int TollDevId { get; set; }

        /// <summary>
        /// 设备ID
        /// </summary>
        public int DeviceId { get; set; }

    }
}
