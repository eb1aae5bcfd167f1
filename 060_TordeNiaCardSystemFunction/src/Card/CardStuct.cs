namespace TordeNia.CardSystem.Function.Card
{
    /// <summary>
    /// 卡片结构
    /// </summary>
    public class CardStuct
    {
        /* CardVer     
         * CardType    
         * CardFuncType
         * CardID      
         * CardGroup   
         * ExpiryDateTime
         * PW
         */
        /// <summary>
        /// 卡片版本号
        /// </summary>
        public byte CardVer;
        /// <summary>
        /// 卡类型
        /// </summary>
        public byte CardType;
        /// <summary>
        /// 功能卡类型
        /// </summary>
        public byte CardFuncType;
        /// <summary>
        /// 卡序列号
        /// </summary>
        public byte[] CardID = new byte[4];//卡ID 
        /// <summary>
        /// 卡组号
        /// </summary>
        public byte[] CardGroup = new byte[2];
        /// <summary>
        /// 期限
        /// </summary>
        public byte[] ExpiryDateTime = new byte[2];
        /// <summary>
        /// 密码
        /// </summary>
        public byte[] PW = new byte[3];
    }
}
