namespace tordenia.os.Custom.Altevik
{
    /// <summary>
    /// 剩余泊位数信息 (the class was missing; written from its caller, ClientCommunicatorAltevik.UploadParkingLot): the
    /// car park (comId, set from AltevikConfig as every other Altevik request sets it), its total and its free spaces.
    /// The platform's names for the two counts are not in the tree: they take the names the caller reads them under
    /// (HstParkingSpotModel.TotBerthNum, TotRemainNum), in the camelCase of the other requests; signed as ParkingHeart is.
    /// </summary>
    public class ParkingLot : SignBase
    {
        /// <summary>
        /// 停车场编号
        /// </summary>
        public string comId { get; set; }

        /// <summary>
        /// 停车场总泊位数
        /// </summary>
        public int totBerthNum { get; set; }

        /// <summary>
        /// 停车场剩余泊位数
        /// </summary>
        public int totRemainNum { get; set; }

        public void From(int totBerthNum, int totRemainNum)
        {
            comId = AltevikConfig.ComId;
            this.totBerthNum = totBerthNum;
            this.totRemainNum = totRemainNum;
        }

        public override void SetSign()
        {
            sign = AltevikHelper.GetSign(this, true);
        }
    }
}
