namespace tordenia.AlipayServices.Parking
{
    /// <summary>
    /// 代扣协议签约及解约接口返回参数实体
    /// </summary>   
    public class AgreementResultEntity : ResultEntity
    {
        /// <summary>
        /// 签约协议或者解约的状态
        /// </summary>
        public string agreement_status = string.Empty;
    }
}
